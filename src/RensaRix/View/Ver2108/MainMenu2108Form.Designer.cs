namespace RensaRix.View.Ver2108
{
    partial class MainMenu2108Form
    {
        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        /// <remarks>
        /// コントロールのフィールドは MainMenu2108Form.cs で宣言している。
        /// 配置していない label・pictureBox のフィールドはどのコードからも使われない。
        /// </remarks>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiPictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiLabelVersion = new System.Windows.Forms.Label();
            this.uiLabelRunMode = new System.Windows.Forms.Label();
            this.uiLabelAppEnv = new System.Windows.Forms.Label();
            this.uiLabelWarning = new System.Windows.Forms.Label();
            this.uiPicturePosition = new System.Windows.Forms.PictureBox();
            this.uiPictureCcus = new System.Windows.Forms.PictureBox();
            this.uiLabelInstitution = new System.Windows.Forms.Label();
            this.uiTextReporter = new System.Windows.Forms.TextBox();
            this.uiTextConstruction = new System.Windows.Forms.TextBox();
            this.uiButtonShowMenuTypeSelect = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.uiButtonSelectCompany = new System.Windows.Forms.Button();
            this.uiTextSelectedCompany = new System.Windows.Forms.TextBox();
            this.uiButtonSelectConstruction = new System.Windows.Forms.Button();
            this.uiTextSelectedConstruction = new System.Windows.Forms.TextBox();
            this.uiLabelSelfConstruction = new System.Windows.Forms.Label();
            this.uiLabelPrimeConstruction = new System.Windows.Forms.Label();
            this.uiLabelFirstConstruction = new System.Windows.Forms.Label();
            this.uiLabelSecondConstruction = new System.Windows.Forms.Label();
            this.uiLabelEPoint = new System.Windows.Forms.Label();
            this.uiLabelStamp = new System.Windows.Forms.Label();
            this.uiButtonConvertCcusCsvToExcel = new System.Windows.Forms.Button();
            this.uiLable10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uiTextBranchCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiTextBranchBusinessCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uiTextRegisteredAt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.uiTextActionHistory = new System.Windows.Forms.TextBox();
            this.uiButtonCompany = new System.Windows.Forms.Button();
            this.uiButtonConstruction = new System.Windows.Forms.Button();
            this.uiButtonSelectWorker = new System.Windows.Forms.Button();
            this.uiButtonConstructionTree = new System.Windows.Forms.Button();
            this.uiButtonWorkingHistory = new System.Windows.Forms.Button();
            this.uiButtonWorkingHistoryAnalysys = new System.Windows.Forms.Button();
            this.uiButtonDenshiEntry = new System.Windows.Forms.Button();
            this.uiPictureDenshi = new System.Windows.Forms.PictureBox();
            this.uiButtonDenshiFile = new System.Windows.Forms.Button();
            this.uiPictureProrate = new System.Windows.Forms.PictureBox();
            this.uiButtonDenshiProrate = new System.Windows.Forms.Button();
            this.uiButtonDenshiSite = new System.Windows.Forms.Button();
            this.uiButtonKentaikyo = new System.Windows.Forms.Button();
            this.uiLinkCCUS = new System.Windows.Forms.LinkLabel();
            this.uiLabelExplain = new System.Windows.Forms.Label();
            this.uiPanelButtonsDenshiFile = new System.Windows.Forms.Panel();
            this.uiButtonCreateFile = new System.Windows.Forms.Button();
            this.uiButtonCreateFile2 = new System.Windows.Forms.Button();
            this.uiButtonConfirmError = new System.Windows.Forms.Button();
            this.uiButtonCreateFileMikanyu = new System.Windows.Forms.Button();
            this.uiButtonCreateFileMikanyu2 = new System.Windows.Forms.Button();
            this.uiPanelButtonsDenshiProrate = new System.Windows.Forms.Panel();
            this.uiButtonCcusProrate = new System.Windows.Forms.Button();
            this.uiButtonJvProrate = new System.Windows.Forms.Button();
            this.uiButtonConstructionViewer = new System.Windows.Forms.Button();
            this.uiButtonWorkingHistoryViewer = new System.Windows.Forms.Button();
            this.uiPanelInfoDenshiFile = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.uiPanelInfoConfirmError = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.uiPanelInfoMikanyuMotouke = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.uiPanelInfoMikanyuMotouke2 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.uiButtonSettingMenu = new System.Windows.Forms.Button();
            this.uiButtonFileHistory = new System.Windows.Forms.Button();
            this.uiButtonBackup = new System.Windows.Forms.Button();
            this.uiButtonShareData = new System.Windows.Forms.Button();
            this.uiButtonUpdateMemberData = new System.Windows.Forms.Button();
            this.uiButtonShowMenuTypeSelect2 = new System.Windows.Forms.Button();
            this.uiLabelSettingExplain = new System.Windows.Forms.Label();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPictureBoxIcon
            // 
            this.uiPictureBoxIcon.Location = new System.Drawing.Point(12, 10);
            this.uiPictureBoxIcon.Name = "uiPictureBoxIcon";
            this.uiPictureBoxIcon.Size = new System.Drawing.Size(48, 48);
            this.uiPictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.uiPictureBoxIcon.TabStop = false;
            this.uiPictureBoxIcon.TabIndex = 0;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.Location = new System.Drawing.Point(66, 10);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(360, 30);
            this.uiLabelTitle.Text = "就労実績報告作成ツール";
            this.uiLabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.uiLabelTitle.TabIndex = 1;
            // 
            // uiLabelVersion
            // 
            this.uiLabelVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelVersion.Location = new System.Drawing.Point(68, 44);
            this.uiLabelVersion.Name = "uiLabelVersion";
            this.uiLabelVersion.Size = new System.Drawing.Size(360, 16);
            this.uiLabelVersion.Text = "";
            this.uiLabelVersion.ForeColor = System.Drawing.Color.Navy;
            this.uiLabelVersion.TabIndex = 2;
            // 
            // uiLabelRunMode
            // 
            this.uiLabelRunMode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRunMode.Location = new System.Drawing.Point(440, 14);
            this.uiLabelRunMode.Name = "uiLabelRunMode";
            this.uiLabelRunMode.Size = new System.Drawing.Size(80, 20);
            this.uiLabelRunMode.Text = "通常版";
            this.uiLabelRunMode.Click += new System.EventHandler(this.UiLabelRunMode_Click);
            this.uiLabelRunMode.TabIndex = 3;
            // 
            // uiLabelAppEnv
            // 
            this.uiLabelAppEnv.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAppEnv.Location = new System.Drawing.Point(440, 40);
            this.uiLabelAppEnv.Name = "uiLabelAppEnv";
            this.uiLabelAppEnv.Size = new System.Drawing.Size(160, 16);
            this.uiLabelAppEnv.Text = "";
            this.uiLabelAppEnv.Visible = false;
            this.uiLabelAppEnv.TabIndex = 4;
            // 
            // uiLabelWarning
            // 
            this.uiLabelWarning.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWarning.Location = new System.Drawing.Point(600, 40);
            this.uiLabelWarning.Name = "uiLabelWarning";
            this.uiLabelWarning.Size = new System.Drawing.Size(420, 16);
            this.uiLabelWarning.Text = "";
            this.uiLabelWarning.Visible = false;
            this.uiLabelWarning.TabIndex = 5;
            // 
            // uiPicturePosition
            // 
            this.uiPicturePosition.Location = new System.Drawing.Point(600, 8);
            this.uiPicturePosition.Name = "uiPicturePosition";
            this.uiPicturePosition.Size = new System.Drawing.Size(28, 28);
            this.uiPicturePosition.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.uiPicturePosition.TabStop = false;
            this.uiPicturePosition.TabIndex = 6;
            // 
            // uiPictureCcus
            // 
            this.uiPictureCcus.Location = new System.Drawing.Point(632, 8);
            this.uiPictureCcus.Name = "uiPictureCcus";
            this.uiPictureCcus.Size = new System.Drawing.Size(28, 28);
            this.uiPictureCcus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.uiPictureCcus.TabStop = false;
            this.uiPictureCcus.TabIndex = 7;
            // 
            // uiLabelInstitution
            // 
            this.uiLabelInstitution.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInstitution.Location = new System.Drawing.Point(664, 12);
            this.uiLabelInstitution.Name = "uiLabelInstitution";
            this.uiLabelInstitution.Size = new System.Drawing.Size(22, 20);
            this.uiLabelInstitution.Text = "";
            this.uiLabelInstitution.ForeColor = System.Drawing.Color.White;
            this.uiLabelInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.uiLabelInstitution.TabIndex = 8;
            // 
            // uiTextReporter
            // 
            this.uiTextReporter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReporter.Location = new System.Drawing.Point(690, 10);
            this.uiTextReporter.Name = "uiTextReporter";
            this.uiTextReporter.Size = new System.Drawing.Size(260, 23);
            this.uiTextReporter.ReadOnly = true;
            this.uiTextReporter.TabStop = false;
            this.uiTextReporter.TabIndex = 9;
            // 
            // uiTextConstruction
            // 
            this.uiTextConstruction.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstruction.Location = new System.Drawing.Point(954, 10);
            this.uiTextConstruction.Name = "uiTextConstruction";
            this.uiTextConstruction.Size = new System.Drawing.Size(200, 23);
            this.uiTextConstruction.ReadOnly = true;
            this.uiTextConstruction.TabStop = false;
            this.uiTextConstruction.TabIndex = 10;
            // 
            // uiButtonShowMenuTypeSelect
            // 
            this.uiButtonShowMenuTypeSelect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonShowMenuTypeSelect.Location = new System.Drawing.Point(1160, 8);
            this.uiButtonShowMenuTypeSelect.Name = "uiButtonShowMenuTypeSelect";
            this.uiButtonShowMenuTypeSelect.Size = new System.Drawing.Size(92, 28);
            this.uiButtonShowMenuTypeSelect.Text = "メニュー選択";
            this.uiButtonShowMenuTypeSelect.UseVisualStyleBackColor = true;
            this.uiButtonShowMenuTypeSelect.Click += new System.EventHandler(this.UiButtonShowMenuTypeSelect_Click);
            this.uiButtonShowMenuTypeSelect.TabIndex = 11;
            // 
            // tabControl1
            // 
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(12, 66);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(1240, 584);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.ItemSize = new System.Drawing.Size(160, 30);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControl1_DrawItem);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            this.tabControl1.TabIndex = 12;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1232, 546);
            this.tabPage1.Text = "ホーム";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.TabIndex = 13;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 34);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1232, 546);
            this.tabPage2.Text = "報告作成";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.TabIndex = 14;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 34);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1232, 546);
            this.tabPage3.Text = "就労履歴";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.TabIndex = 15;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 34);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1232, 546);
            this.tabPage4.Text = "電子申請";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.TabIndex = 16;
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 34);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1232, 546);
            this.tabPage5.Text = "各種設定";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.TabIndex = 17;
            // 
            // uiButtonSelectCompany
            // 
            this.uiButtonSelectCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectCompany.Location = new System.Drawing.Point(20, 20);
            this.uiButtonSelectCompany.Name = "uiButtonSelectCompany";
            this.uiButtonSelectCompany.Size = new System.Drawing.Size(180, 36);
            this.uiButtonSelectCompany.Text = "会社を選択";
            this.uiButtonSelectCompany.UseVisualStyleBackColor = true;
            this.uiButtonSelectCompany.Click += new System.EventHandler(this.UiButtonSelectCompany_Click);
            this.uiButtonSelectCompany.TabIndex = 0;
            // 
            // uiTextSelectedCompany
            // 
            this.uiTextSelectedCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSelectedCompany.Location = new System.Drawing.Point(210, 26);
            this.uiTextSelectedCompany.Name = "uiTextSelectedCompany";
            this.uiTextSelectedCompany.Size = new System.Drawing.Size(600, 23);
            this.uiTextSelectedCompany.ReadOnly = true;
            this.uiTextSelectedCompany.TabIndex = 1;
            // 
            // uiButtonSelectConstruction
            // 
            this.uiButtonSelectConstruction.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction.Location = new System.Drawing.Point(20, 66);
            this.uiButtonSelectConstruction.Name = "uiButtonSelectConstruction";
            this.uiButtonSelectConstruction.Size = new System.Drawing.Size(180, 36);
            this.uiButtonSelectConstruction.Text = "現場を選択";
            this.uiButtonSelectConstruction.UseVisualStyleBackColor = true;
            this.uiButtonSelectConstruction.Click += new System.EventHandler(this.UiButtonSelectConstruction_Click);
            this.uiButtonSelectConstruction.TabIndex = 2;
            // 
            // uiTextSelectedConstruction
            // 
            this.uiTextSelectedConstruction.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSelectedConstruction.Location = new System.Drawing.Point(210, 72);
            this.uiTextSelectedConstruction.Name = "uiTextSelectedConstruction";
            this.uiTextSelectedConstruction.Size = new System.Drawing.Size(600, 23);
            this.uiTextSelectedConstruction.ReadOnly = true;
            this.uiTextSelectedConstruction.TabIndex = 3;
            // 
            // uiLabelSelfConstruction
            // 
            this.uiLabelSelfConstruction.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSelfConstruction.Location = new System.Drawing.Point(820, 74);
            this.uiLabelSelfConstruction.Name = "uiLabelSelfConstruction";
            this.uiLabelSelfConstruction.Size = new System.Drawing.Size(120, 18);
            this.uiLabelSelfConstruction.Text = "自社工事";
            this.uiLabelSelfConstruction.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelSelfConstruction.Visible = false;
            this.uiLabelSelfConstruction.TabIndex = 4;
            // 
            // uiLabelPrimeConstruction
            // 
            this.uiLabelPrimeConstruction.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeConstruction.Location = new System.Drawing.Point(820, 74);
            this.uiLabelPrimeConstruction.Name = "uiLabelPrimeConstruction";
            this.uiLabelPrimeConstruction.Size = new System.Drawing.Size(120, 18);
            this.uiLabelPrimeConstruction.Text = "元請工事";
            this.uiLabelPrimeConstruction.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelPrimeConstruction.Visible = false;
            this.uiLabelPrimeConstruction.TabIndex = 5;
            // 
            // uiLabelFirstConstruction
            // 
            this.uiLabelFirstConstruction.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstConstruction.Location = new System.Drawing.Point(820, 74);
            this.uiLabelFirstConstruction.Name = "uiLabelFirstConstruction";
            this.uiLabelFirstConstruction.Size = new System.Drawing.Size(120, 18);
            this.uiLabelFirstConstruction.Text = "一次下請工事";
            this.uiLabelFirstConstruction.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelFirstConstruction.Visible = false;
            this.uiLabelFirstConstruction.TabIndex = 6;
            // 
            // uiLabelSecondConstruction
            // 
            this.uiLabelSecondConstruction.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSecondConstruction.Location = new System.Drawing.Point(820, 74);
            this.uiLabelSecondConstruction.Name = "uiLabelSecondConstruction";
            this.uiLabelSecondConstruction.Size = new System.Drawing.Size(120, 18);
            this.uiLabelSecondConstruction.Text = "二次以下下請工事";
            this.uiLabelSecondConstruction.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelSecondConstruction.Visible = false;
            this.uiLabelSecondConstruction.TabIndex = 7;
            // 
            // uiLabelEPoint
            // 
            this.uiLabelEPoint.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelEPoint.Location = new System.Drawing.Point(950, 74);
            this.uiLabelEPoint.Name = "uiLabelEPoint";
            this.uiLabelEPoint.Size = new System.Drawing.Size(100, 18);
            this.uiLabelEPoint.Text = "電子申請";
            this.uiLabelEPoint.Visible = false;
            this.uiLabelEPoint.TabIndex = 8;
            // 
            // uiLabelStamp
            // 
            this.uiLabelStamp.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelStamp.Location = new System.Drawing.Point(1050, 74);
            this.uiLabelStamp.Name = "uiLabelStamp";
            this.uiLabelStamp.Size = new System.Drawing.Size(100, 18);
            this.uiLabelStamp.Text = "証紙";
            this.uiLabelStamp.Visible = false;
            this.uiLabelStamp.TabIndex = 9;
            // 
            // uiButtonConvertCcusCsvToExcel
            // 
            this.uiButtonConvertCcusCsvToExcel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConvertCcusCsvToExcel.Location = new System.Drawing.Point(20, 112);
            this.uiButtonConvertCcusCsvToExcel.Name = "uiButtonConvertCcusCsvToExcel";
            this.uiButtonConvertCcusCsvToExcel.Size = new System.Drawing.Size(300, 36);
            this.uiButtonConvertCcusCsvToExcel.Text = "CCUS就業履歴CSV → Excel5号様式変換";
            this.uiButtonConvertCcusCsvToExcel.UseVisualStyleBackColor = true;
            this.uiButtonConvertCcusCsvToExcel.Click += new System.EventHandler(this.UiButtonConvertCcusCsvToExcel_Click);
            this.uiButtonConvertCcusCsvToExcel.TabIndex = 10;
            // 
            // uiLable10
            // 
            this.uiLable10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLable10.Location = new System.Drawing.Point(20, 170);
            this.uiLable10.Name = "uiLable10";
            this.uiLable10.Size = new System.Drawing.Size(300, 20);
            this.uiLable10.Text = "登録している会社（自社）";
            this.uiLable10.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(40, 203);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 18);
            this.label1.Text = "共済契約者番号";
            this.label1.TabIndex = 12;
            // 
            // uiTextKyosaiKeiyakuCode
            // 
            this.uiTextKyosaiKeiyakuCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuCode.Location = new System.Drawing.Point(210, 200);
            this.uiTextKyosaiKeiyakuCode.Name = "uiTextKyosaiKeiyakuCode";
            this.uiTextKyosaiKeiyakuCode.Size = new System.Drawing.Size(160, 23);
            this.uiTextKyosaiKeiyakuCode.ReadOnly = true;
            this.uiTextKyosaiKeiyakuCode.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(40, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 18);
            this.label2.Text = "支店コード";
            this.label2.TabIndex = 14;
            // 
            // uiTextBranchCode
            // 
            this.uiTextBranchCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchCode.Location = new System.Drawing.Point(210, 230);
            this.uiTextBranchCode.Name = "uiTextBranchCode";
            this.uiTextBranchCode.Size = new System.Drawing.Size(60, 23);
            this.uiTextBranchCode.ReadOnly = true;
            this.uiTextBranchCode.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(40, 263);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 18);
            this.label3.Text = "業者事業所コード";
            this.label3.TabIndex = 16;
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(210, 260);
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(100, 23);
            this.uiTextBranchBusinessCode.ReadOnly = true;
            this.uiTextBranchBusinessCode.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(40, 293);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 18);
            this.label4.Text = "事業所名称";
            this.label4.TabIndex = 18;
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(210, 290);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(400, 23);
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(40, 323);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 18);
            this.label5.Text = "登録日時";
            this.label5.TabIndex = 20;
            // 
            // uiTextRegisteredAt
            // 
            this.uiTextRegisteredAt.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRegisteredAt.Location = new System.Drawing.Point(210, 320);
            this.uiTextRegisteredAt.Name = "uiTextRegisteredAt";
            this.uiTextRegisteredAt.Size = new System.Drawing.Size(200, 23);
            this.uiTextRegisteredAt.ReadOnly = true;
            this.uiTextRegisteredAt.TabIndex = 21;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(20, 360);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(300, 20);
            this.label6.Text = "本日の操作履歴";
            this.label6.TabIndex = 22;
            // 
            // uiTextActionHistory
            // 
            this.uiTextActionHistory.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextActionHistory.Location = new System.Drawing.Point(40, 386);
            this.uiTextActionHistory.Name = "uiTextActionHistory";
            this.uiTextActionHistory.Size = new System.Drawing.Size(1000, 140);
            this.uiTextActionHistory.Multiline = true;
            this.uiTextActionHistory.ReadOnly = true;
            this.uiTextActionHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.uiTextActionHistory.TabIndex = 23;
            // 
            // uiButtonCompany
            // 
            this.uiButtonCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCompany.Location = new System.Drawing.Point(20, 20);
            this.uiButtonCompany.Name = "uiButtonCompany";
            this.uiButtonCompany.Size = new System.Drawing.Size(260, 50);
            this.uiButtonCompany.Text = "会社情報";
            this.uiButtonCompany.UseVisualStyleBackColor = true;
            this.uiButtonCompany.Click += new System.EventHandler(this.UiButtonCompany_Click);
            this.uiButtonCompany.TabIndex = 0;
            // 
            // uiButtonConstruction
            // 
            this.uiButtonConstruction.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstruction.Location = new System.Drawing.Point(20, 80);
            this.uiButtonConstruction.Name = "uiButtonConstruction";
            this.uiButtonConstruction.Size = new System.Drawing.Size(260, 50);
            this.uiButtonConstruction.Text = "現場情報";
            this.uiButtonConstruction.UseVisualStyleBackColor = true;
            this.uiButtonConstruction.Click += new System.EventHandler(this.UiButtonConstruction_Click);
            this.uiButtonConstruction.TabIndex = 1;
            // 
            // uiButtonSelectWorker
            // 
            this.uiButtonSelectWorker.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectWorker.Location = new System.Drawing.Point(20, 140);
            this.uiButtonSelectWorker.Name = "uiButtonSelectWorker";
            this.uiButtonSelectWorker.Size = new System.Drawing.Size(260, 50);
            this.uiButtonSelectWorker.Text = "工事・労働者";
            this.uiButtonSelectWorker.UseVisualStyleBackColor = true;
            this.uiButtonSelectWorker.Click += new System.EventHandler(this.UiButtonSelectWorker_Click);
            this.uiButtonSelectWorker.TabIndex = 2;
            // 
            // uiButtonConstructionTree
            // 
            this.uiButtonConstructionTree.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionTree.Location = new System.Drawing.Point(20, 200);
            this.uiButtonConstructionTree.Name = "uiButtonConstructionTree";
            this.uiButtonConstructionTree.Size = new System.Drawing.Size(260, 50);
            this.uiButtonConstructionTree.Text = "施工体制確認";
            this.uiButtonConstructionTree.UseVisualStyleBackColor = true;
            this.uiButtonConstructionTree.Click += new System.EventHandler(this.UiButtonConstructionTree_Click);
            this.uiButtonConstructionTree.TabIndex = 3;
            // 
            // uiButtonWorkingHistory
            // 
            this.uiButtonWorkingHistory.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonWorkingHistory.Location = new System.Drawing.Point(20, 20);
            this.uiButtonWorkingHistory.Name = "uiButtonWorkingHistory";
            this.uiButtonWorkingHistory.Size = new System.Drawing.Size(260, 50);
            this.uiButtonWorkingHistory.Text = "就労実績";
            this.uiButtonWorkingHistory.UseVisualStyleBackColor = true;
            this.uiButtonWorkingHistory.Click += new System.EventHandler(this.UiButtonWorkingHistory_Click);
            this.uiButtonWorkingHistory.TabIndex = 0;
            // 
            // uiButtonWorkingHistoryAnalysys
            // 
            this.uiButtonWorkingHistoryAnalysys.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonWorkingHistoryAnalysys.Location = new System.Drawing.Point(20, 80);
            this.uiButtonWorkingHistoryAnalysys.Name = "uiButtonWorkingHistoryAnalysys";
            this.uiButtonWorkingHistoryAnalysys.Size = new System.Drawing.Size(260, 50);
            this.uiButtonWorkingHistoryAnalysys.Text = "就労実績分析";
            this.uiButtonWorkingHistoryAnalysys.UseVisualStyleBackColor = true;
            this.uiButtonWorkingHistoryAnalysys.Click += new System.EventHandler(this.UiButtonWorkingHistoryAnalysys_Click);
            this.uiButtonWorkingHistoryAnalysys.TabIndex = 1;
            // 
            // uiButtonDenshiEntry
            // 
            this.uiButtonDenshiEntry.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDenshiEntry.Location = new System.Drawing.Point(20, 20);
            this.uiButtonDenshiEntry.Name = "uiButtonDenshiEntry";
            this.uiButtonDenshiEntry.Size = new System.Drawing.Size(260, 50);
            this.uiButtonDenshiEntry.Text = "電子申請利用申込書";
            this.uiButtonDenshiEntry.UseVisualStyleBackColor = true;
            this.uiButtonDenshiEntry.Click += new System.EventHandler(this.UiButtonDenshiEntry_Click);
            this.uiButtonDenshiEntry.MouseEnter += new System.EventHandler(this.UiButtonDenshiEntry_MouseEnter);
            this.uiButtonDenshiEntry.Enter += new System.EventHandler(this.UiButtonDenshiEntry_Enter);
            this.uiButtonDenshiEntry.TabIndex = 0;
            // 
            // uiPictureDenshi
            // 
            this.uiPictureDenshi.Location = new System.Drawing.Point(284, 88);
            this.uiPictureDenshi.Name = "uiPictureDenshi";
            this.uiPictureDenshi.Size = new System.Drawing.Size(16, 16);
            this.uiPictureDenshi.TabStop = false;
            this.uiPictureDenshi.TabIndex = 1;
            // 
            // uiButtonDenshiFile
            // 
            this.uiButtonDenshiFile.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDenshiFile.Location = new System.Drawing.Point(20, 80);
            this.uiButtonDenshiFile.Name = "uiButtonDenshiFile";
            this.uiButtonDenshiFile.Size = new System.Drawing.Size(260, 50);
            this.uiButtonDenshiFile.Text = "電子申請データ作成";
            this.uiButtonDenshiFile.UseVisualStyleBackColor = true;
            this.uiButtonDenshiFile.MouseEnter += new System.EventHandler(this.UiButtonDenshiFile_MouseEnter);
            this.uiButtonDenshiFile.Enter += new System.EventHandler(this.UiButtonDenshiFile_Enter);
            this.uiButtonDenshiFile.TabIndex = 2;
            // 
            // uiPictureProrate
            // 
            this.uiPictureProrate.Location = new System.Drawing.Point(284, 148);
            this.uiPictureProrate.Name = "uiPictureProrate";
            this.uiPictureProrate.Size = new System.Drawing.Size(16, 16);
            this.uiPictureProrate.TabStop = false;
            this.uiPictureProrate.TabIndex = 3;
            // 
            // uiButtonDenshiProrate
            // 
            this.uiButtonDenshiProrate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDenshiProrate.Location = new System.Drawing.Point(20, 140);
            this.uiButtonDenshiProrate.Name = "uiButtonDenshiProrate";
            this.uiButtonDenshiProrate.Size = new System.Drawing.Size(260, 50);
            this.uiButtonDenshiProrate.Text = "按分・ビューア";
            this.uiButtonDenshiProrate.UseVisualStyleBackColor = true;
            this.uiButtonDenshiProrate.MouseEnter += new System.EventHandler(this.UiButtonDenshiProrate_MouseEnter);
            this.uiButtonDenshiProrate.Enter += new System.EventHandler(this.UiButtonDenshiProrate_Enter);
            this.uiButtonDenshiProrate.TabIndex = 4;
            // 
            // uiButtonDenshiSite
            // 
            this.uiButtonDenshiSite.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDenshiSite.Location = new System.Drawing.Point(20, 200);
            this.uiButtonDenshiSite.Name = "uiButtonDenshiSite";
            this.uiButtonDenshiSite.Size = new System.Drawing.Size(260, 50);
            this.uiButtonDenshiSite.Text = "電子申請専用サイト";
            this.uiButtonDenshiSite.UseVisualStyleBackColor = true;
            this.uiButtonDenshiSite.Click += new System.EventHandler(this.UiButtonDenshiSite_Click);
            this.uiButtonDenshiSite.MouseEnter += new System.EventHandler(this.UiButtonDenshiSite_MouseEnter);
            this.uiButtonDenshiSite.Enter += new System.EventHandler(this.UiButtonDenshiSite_Enter);
            this.uiButtonDenshiSite.TabIndex = 5;
            // 
            // uiButtonKentaikyo
            // 
            this.uiButtonKentaikyo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonKentaikyo.Location = new System.Drawing.Point(20, 260);
            this.uiButtonKentaikyo.Name = "uiButtonKentaikyo";
            this.uiButtonKentaikyo.Size = new System.Drawing.Size(260, 50);
            this.uiButtonKentaikyo.Text = "建退共ホームページ";
            this.uiButtonKentaikyo.UseVisualStyleBackColor = true;
            this.uiButtonKentaikyo.Click += new System.EventHandler(this.UiButtonKentaikyo_Click);
            this.uiButtonKentaikyo.MouseEnter += new System.EventHandler(this.UiButtonKentaikyo_MouseEnter);
            this.uiButtonKentaikyo.Enter += new System.EventHandler(this.UiButtonKentaikyo_Enter);
            this.uiButtonKentaikyo.TabIndex = 6;
            // 
            // uiLinkCCUS
            // 
            this.uiLinkCCUS.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLinkCCUS.Location = new System.Drawing.Point(20, 326);
            this.uiLinkCCUS.Name = "uiLinkCCUS";
            this.uiLinkCCUS.Size = new System.Drawing.Size(260, 20);
            this.uiLinkCCUS.Text = "建設キャリアアップシステム";
            this.uiLinkCCUS.TabStop = true;
            this.uiLinkCCUS.Click += new System.EventHandler(this.UiLabelLinkCCUS_Click);
            this.uiLinkCCUS.MouseEnter += new System.EventHandler(this.UiLabelLinkCCUS_MouseEnter);
            this.uiLinkCCUS.Enter += new System.EventHandler(this.UiLinkCCUS_Enter);
            this.uiLinkCCUS.TabIndex = 7;
            // 
            // uiLabelExplain
            // 
            this.uiLabelExplain.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain.Location = new System.Drawing.Point(850, 400);
            this.uiLabelExplain.Name = "uiLabelExplain";
            this.uiLabelExplain.Size = new System.Drawing.Size(370, 120);
            this.uiLabelExplain.Text = "";
            this.uiLabelExplain.Visible = false;
            this.uiLabelExplain.TabIndex = 8;
            // 
            // uiPanelButtonsDenshiFile
            // 
            this.uiPanelButtonsDenshiFile.Location = new System.Drawing.Point(440, 30);
            this.uiPanelButtonsDenshiFile.Name = "uiPanelButtonsDenshiFile";
            this.uiPanelButtonsDenshiFile.Size = new System.Drawing.Size(400, 330);
            this.uiPanelButtonsDenshiFile.Visible = false;
            this.uiPanelButtonsDenshiFile.Controls.Add(this.uiButtonCreateFile);
            this.uiPanelButtonsDenshiFile.Controls.Add(this.uiButtonCreateFile2);
            this.uiPanelButtonsDenshiFile.Controls.Add(this.uiButtonConfirmError);
            this.uiPanelButtonsDenshiFile.Controls.Add(this.uiButtonCreateFileMikanyu);
            this.uiPanelButtonsDenshiFile.Controls.Add(this.uiButtonCreateFileMikanyu2);
            this.uiPanelButtonsDenshiFile.TabIndex = 9;
            // 
            // uiButtonCreateFile
            // 
            this.uiButtonCreateFile.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCreateFile.Location = new System.Drawing.Point(0, 0);
            this.uiButtonCreateFile.Name = "uiButtonCreateFile";
            this.uiButtonCreateFile.Size = new System.Drawing.Size(400, 50);
            this.uiButtonCreateFile.Text = "工事情報ファイル作成";
            this.uiButtonCreateFile.UseVisualStyleBackColor = true;
            this.uiButtonCreateFile.Click += new System.EventHandler(this.UiButtonCreateFile_Click);
            this.uiButtonCreateFile.MouseEnter += new System.EventHandler(this.UiButtonCreateFile_MouseEnter);
            this.uiButtonCreateFile.Enter += new System.EventHandler(this.UiButtonCreateFile_Enter);
            this.uiButtonCreateFile.TabIndex = 0;
            // 
            // uiButtonCreateFile2
            // 
            this.uiButtonCreateFile2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCreateFile2.Location = new System.Drawing.Point(0, 60);
            this.uiButtonCreateFile2.Name = "uiButtonCreateFile2";
            this.uiButtonCreateFile2.Size = new System.Drawing.Size(400, 50);
            this.uiButtonCreateFile2.Text = "就労実績ファイル作成";
            this.uiButtonCreateFile2.UseVisualStyleBackColor = true;
            this.uiButtonCreateFile2.Click += new System.EventHandler(this.UiButtonCreateFile2_Click);
            this.uiButtonCreateFile2.MouseEnter += new System.EventHandler(this.UiButtonCreateFile2_MouseEnter);
            this.uiButtonCreateFile2.Enter += new System.EventHandler(this.UiButtonCreateFile2_Enter);
            this.uiButtonCreateFile2.TabIndex = 1;
            // 
            // uiButtonConfirmError
            // 
            this.uiButtonConfirmError.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirmError.Location = new System.Drawing.Point(0, 120);
            this.uiButtonConfirmError.Name = "uiButtonConfirmError";
            this.uiButtonConfirmError.Size = new System.Drawing.Size(400, 50);
            this.uiButtonConfirmError.Text = "エラー内容確認";
            this.uiButtonConfirmError.UseVisualStyleBackColor = true;
            this.uiButtonConfirmError.Click += new System.EventHandler(this.UiButtonConfirmError_Click);
            this.uiButtonConfirmError.MouseEnter += new System.EventHandler(this.UiButtonConfirmError_MouseEnter);
            this.uiButtonConfirmError.Enter += new System.EventHandler(this.UiButtonConfirmError_Enter);
            this.uiButtonConfirmError.TabIndex = 2;
            // 
            // uiButtonCreateFileMikanyu
            // 
            this.uiButtonCreateFileMikanyu.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCreateFileMikanyu.Location = new System.Drawing.Point(0, 180);
            this.uiButtonCreateFileMikanyu.Name = "uiButtonCreateFileMikanyu";
            this.uiButtonCreateFileMikanyu.Size = new System.Drawing.Size(400, 50);
            this.uiButtonCreateFileMikanyu.Text = "未加入元請 工事情報ファイル作成";
            this.uiButtonCreateFileMikanyu.UseVisualStyleBackColor = true;
            this.uiButtonCreateFileMikanyu.Click += new System.EventHandler(this.UiButtonCreateFileMikanyu_Click);
            this.uiButtonCreateFileMikanyu.MouseEnter += new System.EventHandler(this.UiButtonCreateFileMikanyu_MouseEnter);
            this.uiButtonCreateFileMikanyu.Enter += new System.EventHandler(this.UiButtonCreateFileMikanyu_Enter);
            this.uiButtonCreateFileMikanyu.TabIndex = 3;
            // 
            // uiButtonCreateFileMikanyu2
            // 
            this.uiButtonCreateFileMikanyu2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCreateFileMikanyu2.Location = new System.Drawing.Point(0, 240);
            this.uiButtonCreateFileMikanyu2.Name = "uiButtonCreateFileMikanyu2";
            this.uiButtonCreateFileMikanyu2.Size = new System.Drawing.Size(400, 50);
            this.uiButtonCreateFileMikanyu2.Text = "未加入元請 就労実績ファイル作成";
            this.uiButtonCreateFileMikanyu2.UseVisualStyleBackColor = true;
            this.uiButtonCreateFileMikanyu2.Click += new System.EventHandler(this.UiButtonCreateFileMikanyu2_Click);
            this.uiButtonCreateFileMikanyu2.MouseEnter += new System.EventHandler(this.UiButtonCreateFileMikanyu2_MouseEnter);
            this.uiButtonCreateFileMikanyu2.Enter += new System.EventHandler(this.UiButtonCreateFileMikanyu2_Enter);
            this.uiButtonCreateFileMikanyu2.TabIndex = 4;
            // 
            // uiPanelButtonsDenshiProrate
            // 
            this.uiPanelButtonsDenshiProrate.Location = new System.Drawing.Point(440, 0);
            this.uiPanelButtonsDenshiProrate.Name = "uiPanelButtonsDenshiProrate";
            this.uiPanelButtonsDenshiProrate.Size = new System.Drawing.Size(400, 330);
            this.uiPanelButtonsDenshiProrate.Visible = false;
            this.uiPanelButtonsDenshiProrate.Controls.Add(this.uiButtonCcusProrate);
            this.uiPanelButtonsDenshiProrate.Controls.Add(this.uiButtonJvProrate);
            this.uiPanelButtonsDenshiProrate.Controls.Add(this.uiButtonConstructionViewer);
            this.uiPanelButtonsDenshiProrate.Controls.Add(this.uiButtonWorkingHistoryViewer);
            this.uiPanelButtonsDenshiProrate.TabIndex = 10;
            // 
            // uiButtonCcusProrate
            // 
            this.uiButtonCcusProrate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCcusProrate.Location = new System.Drawing.Point(0, 0);
            this.uiButtonCcusProrate.Name = "uiButtonCcusProrate";
            this.uiButtonCcusProrate.Size = new System.Drawing.Size(400, 50);
            this.uiButtonCcusProrate.Text = "CCUS按分";
            this.uiButtonCcusProrate.UseVisualStyleBackColor = true;
            this.uiButtonCcusProrate.Click += new System.EventHandler(this.UiButtonCcusProrate_Click);
            this.uiButtonCcusProrate.MouseEnter += new System.EventHandler(this.UiButtonCcusProrate_MouseEnter);
            this.uiButtonCcusProrate.Enter += new System.EventHandler(this.UiButtonCcusProrate_Enter);
            this.uiButtonCcusProrate.TabIndex = 0;
            // 
            // uiButtonJvProrate
            // 
            this.uiButtonJvProrate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonJvProrate.Location = new System.Drawing.Point(0, 60);
            this.uiButtonJvProrate.Name = "uiButtonJvProrate";
            this.uiButtonJvProrate.Size = new System.Drawing.Size(400, 50);
            this.uiButtonJvProrate.Text = "JV按分";
            this.uiButtonJvProrate.UseVisualStyleBackColor = true;
            this.uiButtonJvProrate.Click += new System.EventHandler(this.UiButtonJvProrate_Click);
            this.uiButtonJvProrate.MouseEnter += new System.EventHandler(this.UiButtonJvProrate_MouseEnter);
            this.uiButtonJvProrate.Enter += new System.EventHandler(this.UiButtonJvProrate_Enter);
            this.uiButtonJvProrate.TabIndex = 1;
            // 
            // uiButtonConstructionViewer
            // 
            this.uiButtonConstructionViewer.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionViewer.Location = new System.Drawing.Point(0, 120);
            this.uiButtonConstructionViewer.Name = "uiButtonConstructionViewer";
            this.uiButtonConstructionViewer.Size = new System.Drawing.Size(400, 50);
            this.uiButtonConstructionViewer.Text = "工事情報ビューア";
            this.uiButtonConstructionViewer.UseVisualStyleBackColor = true;
            this.uiButtonConstructionViewer.Click += new System.EventHandler(this.UiButtonConstructionViewer_Click);
            this.uiButtonConstructionViewer.MouseEnter += new System.EventHandler(this.UiButtonConstructionViewer_MouseEnter);
            this.uiButtonConstructionViewer.Enter += new System.EventHandler(this.UiButtonConstructionViewer_Enter);
            this.uiButtonConstructionViewer.TabIndex = 2;
            // 
            // uiButtonWorkingHistoryViewer
            // 
            this.uiButtonWorkingHistoryViewer.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonWorkingHistoryViewer.Location = new System.Drawing.Point(0, 180);
            this.uiButtonWorkingHistoryViewer.Name = "uiButtonWorkingHistoryViewer";
            this.uiButtonWorkingHistoryViewer.Size = new System.Drawing.Size(400, 50);
            this.uiButtonWorkingHistoryViewer.Text = "就労実績情報ビューア";
            this.uiButtonWorkingHistoryViewer.UseVisualStyleBackColor = true;
            this.uiButtonWorkingHistoryViewer.Click += new System.EventHandler(this.UiButtonWorkingHistoryViewer_Click);
            this.uiButtonWorkingHistoryViewer.MouseEnter += new System.EventHandler(this.UiButtonWorkingHistoryViewer_MouseEnter);
            this.uiButtonWorkingHistoryViewer.Enter += new System.EventHandler(this.UiButtonWorkingHistoryViewer_Enter);
            this.uiButtonWorkingHistoryViewer.TabIndex = 3;
            // 
            // uiPanelInfoDenshiFile
            // 
            this.uiPanelInfoDenshiFile.Location = new System.Drawing.Point(850, 50);
            this.uiPanelInfoDenshiFile.Name = "uiPanelInfoDenshiFile";
            this.uiPanelInfoDenshiFile.Size = new System.Drawing.Size(370, 300);
            this.uiPanelInfoDenshiFile.Visible = false;
            this.uiPanelInfoDenshiFile.Controls.Add(this.label7);
            this.uiPanelInfoDenshiFile.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(370, 300);
            this.label7.Text = "電子申請専用サイトにアップロードするファイルを作成します。";
            this.label7.TabIndex = 0;
            // 
            // uiPanelInfoConfirmError
            // 
            this.uiPanelInfoConfirmError.Location = new System.Drawing.Point(850, 50);
            this.uiPanelInfoConfirmError.Name = "uiPanelInfoConfirmError";
            this.uiPanelInfoConfirmError.Size = new System.Drawing.Size(370, 300);
            this.uiPanelInfoConfirmError.Visible = false;
            this.uiPanelInfoConfirmError.Controls.Add(this.label8);
            this.uiPanelInfoConfirmError.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(370, 300);
            this.label8.Text = "電子申請専用サイトの予約結果報告ファイルからエラー内容を確認します。";
            this.label8.TabIndex = 0;
            // 
            // uiPanelInfoMikanyuMotouke
            // 
            this.uiPanelInfoMikanyuMotouke.Location = new System.Drawing.Point(850, 50);
            this.uiPanelInfoMikanyuMotouke.Name = "uiPanelInfoMikanyuMotouke";
            this.uiPanelInfoMikanyuMotouke.Size = new System.Drawing.Size(370, 300);
            this.uiPanelInfoMikanyuMotouke.Visible = false;
            this.uiPanelInfoMikanyuMotouke.Controls.Add(this.label9);
            this.uiPanelInfoMikanyuMotouke.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(370, 300);
            this.label9.Text = "建退共に加入していない元請の工事情報ファイルを作成します。";
            this.label9.TabIndex = 0;
            // 
            // uiPanelInfoMikanyuMotouke2
            // 
            this.uiPanelInfoMikanyuMotouke2.Location = new System.Drawing.Point(850, 50);
            this.uiPanelInfoMikanyuMotouke2.Name = "uiPanelInfoMikanyuMotouke2";
            this.uiPanelInfoMikanyuMotouke2.Size = new System.Drawing.Size(370, 300);
            this.uiPanelInfoMikanyuMotouke2.Visible = false;
            this.uiPanelInfoMikanyuMotouke2.Controls.Add(this.label10);
            this.uiPanelInfoMikanyuMotouke2.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(370, 300);
            this.label10.Text = "建退共に加入していない元請の就労実績ファイルを作成します。";
            this.label10.TabIndex = 0;
            // 
            // uiButtonSettingMenu
            // 
            this.uiButtonSettingMenu.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSettingMenu.Location = new System.Drawing.Point(20, 20);
            this.uiButtonSettingMenu.Name = "uiButtonSettingMenu";
            this.uiButtonSettingMenu.Size = new System.Drawing.Size(300, 50);
            this.uiButtonSettingMenu.Text = "環境設定";
            this.uiButtonSettingMenu.UseVisualStyleBackColor = true;
            this.uiButtonSettingMenu.Click += new System.EventHandler(this.UiButtonSettingMenu_Click);
            this.uiButtonSettingMenu.MouseEnter += new System.EventHandler(this.UiButtonSettingMenu_MouseEnter);
            this.uiButtonSettingMenu.Enter += new System.EventHandler(this.UiButtonSettingMenu_Enter);
            this.uiButtonSettingMenu.TabIndex = 0;
            // 
            // uiButtonFileHistory
            // 
            this.uiButtonFileHistory.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonFileHistory.Location = new System.Drawing.Point(20, 80);
            this.uiButtonFileHistory.Name = "uiButtonFileHistory";
            this.uiButtonFileHistory.Size = new System.Drawing.Size(300, 50);
            this.uiButtonFileHistory.Text = "ファイル履歴";
            this.uiButtonFileHistory.UseVisualStyleBackColor = true;
            this.uiButtonFileHistory.Click += new System.EventHandler(this.UiButtonFileHistory_Click);
            this.uiButtonFileHistory.MouseEnter += new System.EventHandler(this.UiButtonFileHistory_MouseEnter);
            this.uiButtonFileHistory.Enter += new System.EventHandler(this.UiButtonFileHistory_Enter);
            this.uiButtonFileHistory.TabIndex = 1;
            // 
            // uiButtonBackup
            // 
            this.uiButtonBackup.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBackup.Location = new System.Drawing.Point(20, 140);
            this.uiButtonBackup.Name = "uiButtonBackup";
            this.uiButtonBackup.Size = new System.Drawing.Size(300, 50);
            this.uiButtonBackup.Text = "データバックアップ";
            this.uiButtonBackup.UseVisualStyleBackColor = true;
            this.uiButtonBackup.Click += new System.EventHandler(this.UiButtonBackup_Click);
            this.uiButtonBackup.MouseEnter += new System.EventHandler(this.UiButtonBackup_MouseEnter);
            this.uiButtonBackup.Enter += new System.EventHandler(this.UiButtonBackup_Enter);
            this.uiButtonBackup.TabIndex = 2;
            // 
            // uiButtonShareData
            // 
            this.uiButtonShareData.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonShareData.Location = new System.Drawing.Point(20, 200);
            this.uiButtonShareData.Name = "uiButtonShareData";
            this.uiButtonShareData.Size = new System.Drawing.Size(300, 50);
            this.uiButtonShareData.Text = "データ共有（本支店連携）";
            this.uiButtonShareData.UseVisualStyleBackColor = true;
            this.uiButtonShareData.Click += new System.EventHandler(this.UiButtonShareData_Click);
            this.uiButtonShareData.MouseEnter += new System.EventHandler(this.UiButtonShareData_MouseEnter);
            this.uiButtonShareData.Enter += new System.EventHandler(this.UiButtonShareData_Enter);
            this.uiButtonShareData.TabIndex = 3;
            // 
            // uiButtonUpdateMemberData
            // 
            this.uiButtonUpdateMemberData.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonUpdateMemberData.Location = new System.Drawing.Point(20, 260);
            this.uiButtonUpdateMemberData.Name = "uiButtonUpdateMemberData";
            this.uiButtonUpdateMemberData.Size = new System.Drawing.Size(300, 50);
            this.uiButtonUpdateMemberData.Text = "加入事業所データ更新";
            this.uiButtonUpdateMemberData.UseVisualStyleBackColor = true;
            this.uiButtonUpdateMemberData.Click += new System.EventHandler(this.UiButtonUpdateMemberData_Click);
            this.uiButtonUpdateMemberData.MouseEnter += new System.EventHandler(this.UiButtonUpdateMemberData_MouseEnter);
            this.uiButtonUpdateMemberData.Enter += new System.EventHandler(this.UiButtonUpdateMemberData_Enter);
            this.uiButtonUpdateMemberData.TabIndex = 4;
            // 
            // uiButtonShowMenuTypeSelect2
            // 
            this.uiButtonShowMenuTypeSelect2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonShowMenuTypeSelect2.Location = new System.Drawing.Point(20, 330);
            this.uiButtonShowMenuTypeSelect2.Name = "uiButtonShowMenuTypeSelect2";
            this.uiButtonShowMenuTypeSelect2.Size = new System.Drawing.Size(300, 50);
            this.uiButtonShowMenuTypeSelect2.Text = "メニュータイプ選択";
            this.uiButtonShowMenuTypeSelect2.UseVisualStyleBackColor = true;
            this.uiButtonShowMenuTypeSelect2.Click += new System.EventHandler(this.UiButtonShowMenuTypeSelect2_Click);
            this.uiButtonShowMenuTypeSelect2.TabIndex = 5;
            // 
            // uiLabelSettingExplain
            // 
            this.uiLabelSettingExplain.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSettingExplain.Location = new System.Drawing.Point(360, 20);
            this.uiLabelSettingExplain.Name = "uiLabelSettingExplain";
            this.uiLabelSettingExplain.Size = new System.Drawing.Size(600, 200);
            this.uiLabelSettingExplain.Text = "";
            this.uiLabelSettingExplain.TabIndex = 6;
            this.tabPage1.Controls.Add(this.uiButtonSelectCompany);
            this.tabPage1.Controls.Add(this.uiTextSelectedCompany);
            this.tabPage1.Controls.Add(this.uiButtonSelectConstruction);
            this.tabPage1.Controls.Add(this.uiTextSelectedConstruction);
            this.tabPage1.Controls.Add(this.uiLabelSelfConstruction);
            this.tabPage1.Controls.Add(this.uiLabelPrimeConstruction);
            this.tabPage1.Controls.Add(this.uiLabelFirstConstruction);
            this.tabPage1.Controls.Add(this.uiLabelSecondConstruction);
            this.tabPage1.Controls.Add(this.uiLabelEPoint);
            this.tabPage1.Controls.Add(this.uiLabelStamp);
            this.tabPage1.Controls.Add(this.uiButtonConvertCcusCsvToExcel);
            this.tabPage1.Controls.Add(this.uiLable10);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.uiTextKyosaiKeiyakuCode);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.uiTextBranchCode);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.uiTextBranchBusinessCode);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.uiTextRegisteredAt);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.uiTextActionHistory);
            this.tabPage2.Controls.Add(this.uiButtonCompany);
            this.tabPage2.Controls.Add(this.uiButtonConstruction);
            this.tabPage2.Controls.Add(this.uiButtonSelectWorker);
            this.tabPage2.Controls.Add(this.uiButtonConstructionTree);
            this.tabPage3.Controls.Add(this.uiButtonWorkingHistory);
            this.tabPage3.Controls.Add(this.uiButtonWorkingHistoryAnalysys);
            this.tabPage4.Controls.Add(this.uiButtonDenshiEntry);
            this.tabPage4.Controls.Add(this.uiPictureDenshi);
            this.tabPage4.Controls.Add(this.uiButtonDenshiFile);
            this.tabPage4.Controls.Add(this.uiPictureProrate);
            this.tabPage4.Controls.Add(this.uiButtonDenshiProrate);
            this.tabPage4.Controls.Add(this.uiButtonDenshiSite);
            this.tabPage4.Controls.Add(this.uiButtonKentaikyo);
            this.tabPage4.Controls.Add(this.uiLinkCCUS);
            this.tabPage4.Controls.Add(this.uiLabelExplain);
            this.tabPage4.Controls.Add(this.uiPanelButtonsDenshiFile);
            this.tabPage4.Controls.Add(this.uiPanelButtonsDenshiProrate);
            this.tabPage4.Controls.Add(this.uiPanelInfoDenshiFile);
            this.tabPage4.Controls.Add(this.uiPanelInfoConfirmError);
            this.tabPage4.Controls.Add(this.uiPanelInfoMikanyuMotouke);
            this.tabPage4.Controls.Add(this.uiPanelInfoMikanyuMotouke2);
            this.tabPage5.Controls.Add(this.uiButtonSettingMenu);
            this.tabPage5.Controls.Add(this.uiButtonFileHistory);
            this.tabPage5.Controls.Add(this.uiButtonBackup);
            this.tabPage5.Controls.Add(this.uiButtonShareData);
            this.tabPage5.Controls.Add(this.uiButtonUpdateMemberData);
            this.tabPage5.Controls.Add(this.uiButtonShowMenuTypeSelect2);
            this.tabPage5.Controls.Add(this.uiLabelSettingExplain);
            // 
            // MainMenu2108Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiPictureBoxIcon);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiLabelVersion);
            this.Controls.Add(this.uiLabelRunMode);
            this.Controls.Add(this.uiLabelAppEnv);
            this.Controls.Add(this.uiLabelWarning);
            this.Controls.Add(this.uiPicturePosition);
            this.Controls.Add(this.uiPictureCcus);
            this.Controls.Add(this.uiLabelInstitution);
            this.Controls.Add(this.uiTextReporter);
            this.Controls.Add(this.uiTextConstruction);
            this.Controls.Add(this.uiButtonShowMenuTypeSelect);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.Name = "MainMenu2108Form";
            this.Text = "就労実績報告作成ツール";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiFormMainMenu_Closing);
            this.Load += new System.EventHandler(this.UiFormMainMenu_Load);
            this.Shown += new System.EventHandler(this.MainMenu2108Form_Shown);
            this.VisibleChanged += new System.EventHandler(this.MainMenu2108Form_VisibleChanged);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
