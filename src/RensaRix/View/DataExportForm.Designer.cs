namespace RensaRix.View
{
    partial class DataExportForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportForm));
            this.uiLabelPrimeContractor = new System.Windows.Forms.Label();
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiLabelBusinessType = new System.Windows.Forms.Label();
            this.uiLabelDate = new System.Windows.Forms.Label();
            this.uiComboStartDate = new System.Windows.Forms.ComboBox();
            this.uiLabelSendTo = new System.Windows.Forms.Label();
            this.uiComboUpperCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelPassword1 = new System.Windows.Forms.Label();
            this.uiTextPassword1 = new System.Windows.Forms.TextBox();
            this.uiTextOutputType = new System.Windows.Forms.Label();
            this.uiComboOutputType = new System.Windows.Forms.ComboBox();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiComboEndDate = new System.Windows.Forms.ComboBox();
            this.uiLabelDateSeparator = new System.Windows.Forms.Label();
            this.uiTextMainContractCompanyName = new System.Windows.Forms.TextBox();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.uiLabelPassword2 = new System.Windows.Forms.Label();
            this.uiTextPassword2 = new System.Windows.Forms.TextBox();
            this.uiComboReportType = new System.Windows.Forms.ComboBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiTextConstructionStartingDate = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionPeriod = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextConstructionCompletionDate = new System.Windows.Forms.TextBox();
            this.uiComboFirstCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelFirstConstructor = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiPictEye = new System.Windows.Forms.PictureBox();
            this.uiLabelReporType = new System.Windows.Forms.Label();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiLabelNotNecessary1 =  new System.Windows.Forms.Label();
            this.uiLabelNotNecessary3 =  new System.Windows.Forms.Label();
            this.uiLabelNotNecessary2 =  new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelSourceUnit = new System.Windows.Forms.Label();
            this.uiComboSourceUnit = new System.Windows.Forms.ComboBox();
            this.uiCheckBoxFirstCompany = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxSourceUnit = new System.Windows.Forms.CheckBox();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeContractor.Location = new System.Drawing.Point(69, 188);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 36;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.AutoSize = true;
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(69, 150);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(73, 21);
            this.uiLabelConstruction.TabIndex = 38;
            this.uiLabelConstruction.Text = "工事名";
            // 
            // uiLabelBusinessType
            // 
            this.uiLabelBusinessType.AutoSize = true;
            this.uiLabelBusinessType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBusinessType.Location = new System.Drawing.Point(69, 74);
            this.uiLabelBusinessType.Name = "uiLabelBusinessType";
            this.uiLabelBusinessType.Size = new System.Drawing.Size(94, 21);
            this.uiLabelBusinessType.TabIndex = 40;
            this.uiLabelBusinessType.Text = "業務種別";
            // 
            // uiLabelDate
            // 
            this.uiLabelDate.AutoSize = true;
            this.uiLabelDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDate.Location = new System.Drawing.Point(69, 264);
            this.uiLabelDate.Name = "uiLabelDate";
            this.uiLabelDate.Size = new System.Drawing.Size(115, 21);
            this.uiLabelDate.TabIndex = 42;
            this.uiLabelDate.Text = "対象年月日";
            // 
            // uiComboStartDate
            // 
            this.uiComboStartDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboStartDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboStartDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboStartDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboStartDate.FormattingEnabled = true;
            this.uiComboStartDate.IntegralHeight = false;
            this.uiComboStartDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboStartDate.Location = new System.Drawing.Point(230, 261);
            this.uiComboStartDate.Name = "uiComboStartDate";
            this.uiComboStartDate.Size = new System.Drawing.Size(139, 29);
            this.uiComboStartDate.TabIndex = 3;
            // 
            // uiLabelSendTo
            // 
            this.uiLabelSendTo.AutoSize = true;
            this.uiLabelSendTo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSendTo.Location = new System.Drawing.Point(69, 302);
            this.uiLabelSendTo.Name = "uiLabelSendTo";
            this.uiLabelSendTo.Size = new System.Drawing.Size(73, 21);
            this.uiLabelSendTo.TabIndex = 44;
            this.uiLabelSendTo.Text = "提出先";
            // 
            // uiComboUpperCompanyName
            // 
            this.uiComboUpperCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboUpperCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboUpperCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboUpperCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboUpperCompanyName.FormattingEnabled = true;
            this.uiComboUpperCompanyName.IntegralHeight = false;
            this.uiComboUpperCompanyName.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboUpperCompanyName.Location = new System.Drawing.Point(230, 299);
            this.uiComboUpperCompanyName.MaxDropDownItems = 5;
            this.uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            this.uiComboUpperCompanyName.Size = new System.Drawing.Size(575, 29);
            this.uiComboUpperCompanyName.TabIndex = 5;
            this.uiComboUpperCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboUpperCompanyName_SelectedIndexChanged);
            // 
            // uiLabelPassword1
            // 
            this.uiLabelPassword1.AutoSize = true;
            this.uiLabelPassword1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword1.Location = new System.Drawing.Point(69, 454);
            this.uiLabelPassword1.Name = "uiLabelPassword1";
            this.uiLabelPassword1.Size = new System.Drawing.Size(91, 21);
            this.uiLabelPassword1.TabIndex = 46;
            this.uiLabelPassword1.Text = "パスワード";
            // 
            // uiTextPassword1
            // 
            this.uiTextPassword1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword1.Location = new System.Drawing.Point(230, 451);
            this.uiTextPassword1.MaxLength = 20;
            this.uiTextPassword1.Name = "uiTextPassword1";
            this.uiTextPassword1.PasswordChar = '*';
            this.uiTextPassword1.Size = new System.Drawing.Size(300, 28);
            this.uiTextPassword1.TabIndex = 11;
            this.uiTextPassword1.Text = "abcde7";
            // 
            // uiTextOutputType
            // 
            this.uiTextOutputType.AutoSize = true;
            this.uiTextOutputType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputType.Location = new System.Drawing.Point(69, 416);
            this.uiTextOutputType.Name = "uiTextOutputType";
            this.uiTextOutputType.Size = new System.Drawing.Size(94, 21);
            this.uiTextOutputType.TabIndex = 48;
            this.uiTextOutputType.Text = "作成種別";
            // 
            // uiComboOutputType
            // 
            this.uiComboOutputType.AutoCompleteCustomSource.AddRange(new string[] {
            "就労報告作成ツール形式（Zipファイル）",
            "PDF/Excel形式"});
            this.uiComboOutputType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboOutputType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboOutputType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboOutputType.FormattingEnabled = true;
            this.uiComboOutputType.IntegralHeight = false;
            this.uiComboOutputType.Items.AddRange(new object[] {
            "就労報告作成ツール形式（Zipファイル）",
            "事務受託様式（２、４、５）、共済契約者別一覧 Excel",
            "事務受託様式（２、４、５）、共済契約者別一覧 PDF"});
            this.uiComboOutputType.Location = new System.Drawing.Point(230, 413);
            this.uiComboOutputType.Name = "uiComboOutputType";
            this.uiComboOutputType.Size = new System.Drawing.Size(575, 29);
            this.uiComboOutputType.TabIndex = 10;
            this.uiComboOutputType.SelectedIndexChanged += new System.EventHandler(this.UiComboOutputType_SelectedIndexChanged);
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(230, 523);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 13;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(69, 530);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 51;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(379, 527);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(426, 28);
            this.uiTextOutputFolder.TabIndex = 14;
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = System.Drawing.Color.White;
            this.uiButtonGenerate.Location = new System.Drawing.Point(230, 564);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(139, 35);
            this.uiButtonGenerate.TabIndex = 15;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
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
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.HotPink;
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(241, 33);
            this.uiLabelTitle.TabIndex = 186;
            this.uiLabelTitle.Text = "外部ファイル作成";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.HotPink;
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 210;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(69, 112);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 212;
            this.uiLabelReportingCompany.Text = "報告元会社";
            // 
            // uiComboEndDate
            // 
            this.uiComboEndDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboEndDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboEndDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboEndDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboEndDate.FormattingEnabled = true;
            this.uiComboEndDate.IntegralHeight = false;
            this.uiComboEndDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboEndDate.Location = new System.Drawing.Point(412, 261);
            this.uiComboEndDate.Name = "uiComboEndDate";
            this.uiComboEndDate.Size = new System.Drawing.Size(142, 29);
            this.uiComboEndDate.TabIndex = 4;
            // 
            // uiLabelDateSeparator
            // 
            this.uiLabelDateSeparator.AutoSize = true;
            this.uiLabelDateSeparator.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDateSeparator.Location = new System.Drawing.Point(375, 264);
            this.uiLabelDateSeparator.Name = "uiLabelDateSeparator";
            this.uiLabelDateSeparator.Size = new System.Drawing.Size(31, 21);
            this.uiLabelDateSeparator.TabIndex = 214;
            this.uiLabelDateSeparator.Text = "～";
            // 
            // uiTextMainContractCompanyName
            // 
            this.uiTextMainContractCompanyName.BackColor = System.Drawing.Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMainContractCompanyName.Location = new System.Drawing.Point(230, 188);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new System.Drawing.Size(575, 21);
            this.uiTextMainContractCompanyName.TabIndex = 15;
            this.uiTextMainContractCompanyName.TabStop = false;
            this.uiTextMainContractCompanyName.Text = "1004567 000 あいうえお建設";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(230, 147);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName.TabIndex = 13;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "123456789012345 ○×橋";
            // 
            // uiLabelPassword2
            // 
            this.uiLabelPassword2.AutoSize = true;
            this.uiLabelPassword2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword2.Location = new System.Drawing.Point(69, 492);
            this.uiLabelPassword2.Name = "uiLabelPassword2";
            this.uiLabelPassword2.Size = new System.Drawing.Size(150, 21);
            this.uiLabelPassword2.TabIndex = 341;
            this.uiLabelPassword2.Text = "パスワードの確認";
            // 
            // uiTextPassword2
            // 
            this.uiTextPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword2.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword2.Location = new System.Drawing.Point(230, 489);
            this.uiTextPassword2.MaxLength = 20;
            this.uiTextPassword2.Name = "uiTextPassword2";
            this.uiTextPassword2.PasswordChar = '*';
            this.uiTextPassword2.Size = new System.Drawing.Size(300, 28);
            this.uiTextPassword2.TabIndex = 12;
            this.uiTextPassword2.Text = "abcde7";
            // 
            // uiComboReportType
            // 
            this.uiComboReportType.AutoCompleteCustomSource.AddRange(new string[] {
            "就労報告作成",
            "工事情報配布"});
            this.uiComboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboReportType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboReportType.FormattingEnabled = true;
            this.uiComboReportType.IntegralHeight = false;
            this.uiComboReportType.Items.AddRange(new object[] {
            "就労報告作成",
            "工事情報配布",
            "事務受託様式作成"});
            this.uiComboReportType.Location = new System.Drawing.Point(1049, 71);
            this.uiComboReportType.Name = "uiComboReportType";
            this.uiComboReportType.Size = new System.Drawing.Size(201, 29);
            this.uiComboReportType.TabIndex = 2;
            this.uiComboReportType.Visible = false;
            this.uiComboReportType.SelectedIndexChanged += new System.EventHandler(this.UiComboReportType_SelectedIndexChanged);
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(561, 74);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(280, 24);
            this.uiLabelGuide01.TabIndex = 343;
            this.uiLabelGuide01.Text = "作成するファイルの種類を表示します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(230, 112);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(575, 21);
            this.uiTextReportingCompany.TabIndex = 12;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.Location = new System.Drawing.Point(230, 226);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.ReadOnly = true;
            this.uiTextConstructionStartingDate.Size = new System.Drawing.Size(139, 21);
            this.uiTextConstructionStartingDate.TabIndex = 16;
            this.uiTextConstructionStartingDate.TabStop = false;
            this.uiTextConstructionStartingDate.Text = "2018/01/21";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new System.Drawing.Point(69, 226);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 345;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(375, 226);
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
            this.uiTextConstructionCompletionDate.Location = new System.Drawing.Point(412, 226);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.ReadOnly = true;
            this.uiTextConstructionCompletionDate.Size = new System.Drawing.Size(139, 21);
            this.uiTextConstructionCompletionDate.TabIndex = 17;
            this.uiTextConstructionCompletionDate.TabStop = false;
            this.uiTextConstructionCompletionDate.Text = "2018/01/21";
            // 
            // uiComboFirstCompanyName
            // 
            this.uiComboFirstCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboFirstCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboFirstCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboFirstCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboFirstCompanyName.FormattingEnabled = true;
            this.uiComboFirstCompanyName.IntegralHeight = false;
            this.uiComboFirstCompanyName.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboFirstCompanyName.Location = new System.Drawing.Point(230, 337);
            this.uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            this.uiComboFirstCompanyName.Size = new System.Drawing.Size(575, 29);
            this.uiComboFirstCompanyName.TabIndex = 7;
            this.uiComboFirstCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboFirstCompanyName_SelectedIndexChanged);
            // 
            // uiLabelFirstConstructor
            // 
            this.uiLabelFirstConstructor.AutoSize = true;
            this.uiLabelFirstConstructor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstConstructor.Location = new System.Drawing.Point(69, 340);
            this.uiLabelFirstConstructor.Name = "uiLabelFirstConstructor";
            this.uiLabelFirstConstructor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelFirstConstructor.TabIndex = 350;
            this.uiLabelFirstConstructor.Text = "一次会社";
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(561, 256);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(414, 40);
            this.uiLabelGuide03.TabIndex = 352;
            this.uiLabelGuide03.Text = "就労報告期間を選択します。\r\n年月を変更することにより、複数月の情報を作成できます。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(813, 340);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide04.TabIndex = 353;
            this.uiLabelGuide04.Text = "提出先の一次会社を選択します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(474, 302);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide05.TabIndex = 354;
            this.uiLabelGuide05.Text = "ファイルの提出先を選択します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(813, 414);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide06.TabIndex = 355;
            this.uiLabelGuide06.Text = "作成するファイルの形式を選択します。\r\n業務種別と連動しています。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(379, 492);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide07.TabIndex = 356;
            this.uiLabelGuide07.Text = "zip形式の場合のパスワードを設定します。\r\n英数20文字まで。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(813, 529);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide08.TabIndex = 357;
            this.uiLabelGuide08.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(379, 571);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(232, 24);
            this.uiLabelGuide09.TabIndex = 358;
            this.uiLabelGuide09.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiPictEye
            // 
            this.uiPictEye.Image = ((System.Drawing.Image)(resources.GetObject("uiPictEye.Image")));
            this.uiPictEye.Location = new System.Drawing.Point(507, 455);
            this.uiPictEye.Name = "uiPictEye";
            this.uiPictEye.Size = new System.Drawing.Size(20, 20);
            this.uiPictEye.TabIndex = 359;
            this.uiPictEye.TabStop = false;
            this.uiPictEye.Click += new System.EventHandler(this.UiPictEye_Click);
            // 
            // uiLabelReporType
            // 
            this.uiLabelReporType.AutoSize = true;
            this.uiLabelReporType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReporType.Location = new System.Drawing.Point(226, 74);
            this.uiLabelReporType.Name = "uiLabelReporType";
            this.uiLabelReporType.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReporType.TabIndex = 11;
            this.uiLabelReporType.Text = "業務種別名";
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(536, 446);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(200, 40);
            this.uiLabelGuide10.TabIndex = 410;
            this.uiLabelGuide10.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiLabelNotNecessary1
            // 
            this.uiLabelNotNecessary1.AutoSize = true;
            this.uiLabelNotNecessary1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNotNecessary1.Location = new System.Drawing.Point(1123, 207);
            this.uiLabelNotNecessary1.Name = "uiLabelNotNecessary1";
            this.uiLabelNotNecessary1.Size = new System.Drawing.Size(116, 21);
            this.uiLabelNotNecessary1.TabIndex = 413;
            this.uiLabelNotNecessary1.Text = "（選択不要）";
            this.uiLabelNotNecessary1.Visible = false;
            // 
            // uiLabelNotNecessary3
            // 
            this.uiLabelNotNecessary3.AutoSize = true;
            this.uiLabelNotNecessary3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNotNecessary3.Location = new System.Drawing.Point(1123, 269);
            this.uiLabelNotNecessary3.Name = "uiLabelNotNecessary3";
            this.uiLabelNotNecessary3.Size = new System.Drawing.Size(116, 21);
            this.uiLabelNotNecessary3.TabIndex = 415;
            this.uiLabelNotNecessary3.Text = "（選択不要）";
            this.uiLabelNotNecessary3.Visible = false;
            // 
            // uiLabelNotNecessary2
            // 
            this.uiLabelNotNecessary2.AutoSize = true;
            this.uiLabelNotNecessary2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNotNecessary2.Location = new System.Drawing.Point(1123, 238);
            this.uiLabelNotNecessary2.Name = "uiLabelNotNecessary2";
            this.uiLabelNotNecessary2.Size = new System.Drawing.Size(116, 21);
            this.uiLabelNotNecessary2.TabIndex = 416;
            this.uiLabelNotNecessary2.Text = "（選択不要）";
            this.uiLabelNotNecessary2.Visible = false;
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
            // uiLabelSourceUnit
            // 
            this.uiLabelSourceUnit.AutoSize = true;
            this.uiLabelSourceUnit.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSourceUnit.Location = new System.Drawing.Point(69, 378);
            this.uiLabelSourceUnit.Name = "uiLabelSourceUnit";
            this.uiLabelSourceUnit.Size = new System.Drawing.Size(94, 21);
            this.uiLabelSourceUnit.TabIndex = 417;
            this.uiLabelSourceUnit.Text = "作成単位";
            // 
            // uiComboSourceUnit
            // 
            this.uiComboSourceUnit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboSourceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSourceUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboSourceUnit.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSourceUnit.FormattingEnabled = true;
            this.uiComboSourceUnit.IntegralHeight = false;
            this.uiComboSourceUnit.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboSourceUnit.Location = new System.Drawing.Point(230, 375);
            this.uiComboSourceUnit.Name = "uiComboSourceUnit";
            this.uiComboSourceUnit.Size = new System.Drawing.Size(575, 29);
            this.uiComboSourceUnit.TabIndex = 9;
            this.uiComboSourceUnit.SelectedIndexChanged += new System.EventHandler(this.UiComboSourceUnit_SelectedIndexChanged);
            //
            // uiCheckBoxFirstCompany
            //
            this.uiCheckBoxFirstCompany.AutoSize = true;
            this.uiCheckBoxFirstCompany.Location = new System.Drawing.Point(209, 347);
            this.uiCheckBoxFirstCompany.Name = "uiCheckBoxFirstCompany";
            this.uiCheckBoxFirstCompany.Size = new System.Drawing.Size(15, 14);
            this.uiCheckBoxFirstCompany.TabIndex = 6;
            this.uiCheckBoxFirstCompany.UseVisualStyleBackColor = true;
            this.uiCheckBoxFirstCompany.CheckedChanged += new System.EventHandler(this.UiCheckBoxFirstCompany_CheckedChanged);
            //
            // uiCheckBoxSourceUnit
            //
            this.uiCheckBoxSourceUnit.AutoSize = true;
            this.uiCheckBoxSourceUnit.Location = new System.Drawing.Point(209, 385);
            this.uiCheckBoxSourceUnit.Name = "uiCheckBoxSourceUnit";
            this.uiCheckBoxSourceUnit.Size = new System.Drawing.Size(15, 14);
            this.uiCheckBoxSourceUnit.TabIndex = 8;
            this.uiCheckBoxSourceUnit.UseVisualStyleBackColor = true;
            this.uiCheckBoxSourceUnit.CheckedChanged += new System.EventHandler(this.UiCheckBoxSourceUnit_CheckedChanged);
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(474, 377);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide11.Size = new System.Drawing.Size(518, 24);
            this.uiLabelGuide11.TabIndex = 418;
            this.uiLabelGuide11.Text = "作成単位にチェックを入れると、会社ごとに様式を出力することができます。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // DataExportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiCheckBoxSourceUnit);
            this.Controls.Add(this.uiCheckBoxFirstCompany);
            this.Controls.Add(this.uiComboSourceUnit);
            this.Controls.Add(this.uiLabelSourceUnit);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelNotNecessary2);
            this.Controls.Add(this.uiLabelNotNecessary3);
            this.Controls.Add(this.uiLabelNotNecessary1);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiLabelReporType);
            this.Controls.Add(this.uiPictEye);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiComboFirstCompanyName);
            this.Controls.Add(this.uiLabelFirstConstructor);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiTextPassword2);
            this.Controls.Add(this.uiLabelPassword2);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextMainContractCompanyName);
            this.Controls.Add(this.uiLabelDateSeparator);
            this.Controls.Add(this.uiComboEndDate);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiComboOutputType);
            this.Controls.Add(this.uiTextOutputType);
            this.Controls.Add(this.uiTextPassword1);
            this.Controls.Add(this.uiLabelPassword1);
            this.Controls.Add(this.uiComboUpperCompanyName);
            this.Controls.Add(this.uiLabelSendTo);
            this.Controls.Add(this.uiComboStartDate);
            this.Controls.Add(this.uiLabelDate);
            this.Controls.Add(this.uiComboReportType);
            this.Controls.Add(this.uiLabelBusinessType);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataExportForm";
            this.Text = "就労報告書作成ツール - 外部ファイル作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataExportForm_FormClosing);
            this.Load += new System.EventHandler(this.DataExportForm_Load);
            this.VisibleChanged += new System.EventHandler(this.DataExportForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelPrimeContractor;
        private System.Windows.Forms.Label uiLabelConstruction;
        private System.Windows.Forms.Label uiLabelBusinessType;
        private System.Windows.Forms.Label uiLabelDate;
        private System.Windows.Forms.ComboBox uiComboStartDate;
        private System.Windows.Forms.Label uiLabelSendTo;
        private System.Windows.Forms.ComboBox uiComboUpperCompanyName;
        private System.Windows.Forms.Label uiLabelPassword1;
        private System.Windows.Forms.TextBox uiTextPassword1;
        private System.Windows.Forms.Label uiTextOutputType;
        private System.Windows.Forms.ComboBox uiComboOutputType;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Button uiButtonGenerate;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.ComboBox uiComboEndDate;
        private System.Windows.Forms.Label uiLabelDateSeparator;
        private System.Windows.Forms.TextBox uiTextMainContractCompanyName;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.Label uiLabelPassword2;
        private System.Windows.Forms.TextBox uiTextPassword2;
        private System.Windows.Forms.ComboBox uiComboReportType;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.TextBox uiTextConstructionStartingDate;
        private System.Windows.Forms.Label uiLabelConstructionPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uiTextConstructionCompletionDate;
        private System.Windows.Forms.ComboBox uiComboFirstCompanyName;
        private System.Windows.Forms.Label uiLabelFirstConstructor;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.PictureBox uiPictEye;
        private System.Windows.Forms.Label uiLabelReporType;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.Label uiLabelNotNecessary1;
        private System.Windows.Forms.Label uiLabelNotNecessary3;
        private System.Windows.Forms.Label uiLabelNotNecessary2;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiLabelSourceUnit;
        private System.Windows.Forms.ComboBox uiComboSourceUnit;
        private System.Windows.Forms.CheckBox uiCheckBoxFirstCompany;
        private System.Windows.Forms.CheckBox uiCheckBoxSourceUnit;
        private System.Windows.Forms.Label uiLabelGuide11;
    }
}
