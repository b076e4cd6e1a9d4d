namespace RensaRix.View.Ver2010
{
    partial class DataSharingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vb.net用変数名設定
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton uiRadioConstruction;
        private System.Windows.Forms.RadioButton uiRadioWorkingHistory;
        private System.Windows.Forms.Panel uiPanelGroup;

        // 共有工事1
        private System.Windows.Forms.TextBox uiTextConstructionName1;
        private System.Windows.Forms.Button uiButtonSelectConstruction1;
        private System.Windows.Forms.Button uiButtonClearConstruction1;
        // 共有工事2
        private System.Windows.Forms.TextBox uiTextConstructionName2;
        private System.Windows.Forms.Button uiButtonSelectConstruction2;
        private System.Windows.Forms.Button uiButtonClearConstruction2;
        // 共有工事3
        private System.Windows.Forms.TextBox uiTextConstructionName3;
        private System.Windows.Forms.Button uiButtonSelectConstruction3;
        private System.Windows.Forms.Button uiButtonClearConstruction3;
        // 共有工事4
        private System.Windows.Forms.TextBox uiTextConstructionName4;
        private System.Windows.Forms.Button uiButtonSelectConstruction4;
        private System.Windows.Forms.Button uiButtonClearConstruction4;
        // 共有工事5
        private System.Windows.Forms.TextBox uiTextConstructionName5;
        private System.Windows.Forms.Button uiButtonSelectConstruction5;
        private System.Windows.Forms.Button uiButtonClearConstruction5;

        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.TextBox uiTextInformation03Value;
        private System.Windows.Forms.TextBox uiTextInformation02Value;
        private System.Windows.Forms.TextBox uiTextInformation01Value;
        private System.Windows.Forms.Label uiLabelInformation03Title;
        private System.Windows.Forms.Label uiLabelInformation02Title;
        private System.Windows.Forms.Label uiLabelInformation01Title;
        private System.Windows.Forms.Label uiLabelContents;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.Button uiButtonExecute;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Button uiButtonConfirm;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Panel uiPanelDropDown;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label uiLabelDropArea;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Button uiButtonGenerate;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.PictureBox uiPictEye2;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.TextBox uiTextPassword;
        private System.Windows.Forms.Label uiLabelPassword;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox uiTextInformation05Value;
        private System.Windows.Forms.TextBox uiTextInformation04Value;
        private System.Windows.Forms.Label uiLabelInformation04Title;
        private System.Windows.Forms.Label uiLabelInformation05Title;

        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;

        //タブコントロール
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox uiPictEye1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox uiTextPassword2;
        private System.Windows.Forms.Label uiLabelPassword2;
        private System.Windows.Forms.TextBox uiTextPassword1;
        private System.Windows.Forms.Label uiLabelPassword1;
        private System.Windows.Forms.Button uiButtonSelectCompany;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSharingForm));
            this.label25 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiRadioWorkingHistory = new System.Windows.Forms.RadioButton();
            this.uiRadioConstruction = new System.Windows.Forms.RadioButton();
            this.uiPanelGroup = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.uiTextConstructionName1 = new System.Windows.Forms.TextBox();
            this.uiButtonSelectConstruction1 = new System.Windows.Forms.Button();
            this.uiTextConstructionName2 = new System.Windows.Forms.TextBox();
            this.uiButtonSelectConstruction2 = new System.Windows.Forms.Button();
            this.uiTextConstructionName4 = new System.Windows.Forms.TextBox();
            this.uiButtonSelectConstruction4 = new System.Windows.Forms.Button();
            this.uiTextConstructionName3 = new System.Windows.Forms.TextBox();
            this.uiButtonSelectConstruction3 = new System.Windows.Forms.Button();
            this.uiTextConstructionName5 = new System.Windows.Forms.TextBox();
            this.uiButtonSelectConstruction5 = new System.Windows.Forms.Button();
            this.uiButtonClearConstruction5 = new System.Windows.Forms.Button();
            this.uiButtonClearConstruction4 = new System.Windows.Forms.Button();
            this.uiButtonClearConstruction3 = new System.Windows.Forms.Button();
            this.uiButtonClearConstruction2 = new System.Windows.Forms.Button();
            this.uiButtonClearConstruction1 = new System.Windows.Forms.Button();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiTextInformation03Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation02Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation01Value = new System.Windows.Forms.TextBox();
            this.uiLabelInformation03Title = new System.Windows.Forms.Label();
            this.uiLabelInformation02Title = new System.Windows.Forms.Label();
            this.uiLabelInformation01Title = new System.Windows.Forms.Label();
            this.uiLabelContents = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiButtonExecute = new System.Windows.Forms.Button();
            this.label77 = new System.Windows.Forms.Label();
            this.uiButtonConfirm = new System.Windows.Forms.Button();
            this.label76 = new System.Windows.Forms.Label();
            this.uiPanelDropDown = new System.Windows.Forms.Panel();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiLabelDropArea = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiPictEye2 = new System.Windows.Forms.PictureBox();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiTextPassword = new System.Windows.Forms.TextBox();
            this.uiLabelPassword = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.uiTextInformation05Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation04Value = new System.Windows.Forms.TextBox();
            this.uiLabelInformation04Title = new System.Windows.Forms.Label();
            this.uiLabelInformation05Title = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.uiPictEye1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiTextPassword2 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword2 = new System.Windows.Forms.Label();
            this.uiTextPassword1 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.uiButtonSelectCompany = new System.Windows.Forms.Button();
            this.uiPanelGroup.SuspendLayout();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 250;
            this.label25.UseMnemonic = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.ForeColor = System.Drawing.Color.Black;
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
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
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
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(257, 33);
            this.uiLabelTitle.TabIndex = 249;
            this.uiLabelTitle.Text = "本支店データ共有";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(178, 74);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(314, 21);
            this.uiTextReportingCompany.TabIndex = 1;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(17, 74);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 252;
            this.uiLabelReportingCompany.Text = "報告元会社";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(13, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 21);
            this.label1.TabIndex = 427;
            this.label1.Text = "共有種別";
            // 
            // uiRadioWorkingHistory
            // 
            this.uiRadioWorkingHistory.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioWorkingHistory.Location = new System.Drawing.Point(15, 67);
            this.uiRadioWorkingHistory.Name = "uiRadioWorkingHistory";
            this.uiRadioWorkingHistory.Size = new System.Drawing.Size(226, 30);
            this.uiRadioWorkingHistory.TabIndex = 5;
            this.uiRadioWorkingHistory.TabStop = true;
            this.uiRadioWorkingHistory.Text = "就労実績情報の共有";
            this.uiRadioWorkingHistory.UseVisualStyleBackColor = true;
            this.uiRadioWorkingHistory.CheckedChanged += new System.EventHandler(this.UiRadioWorkingHistory_CheckedChanged);
            // 
            // uiRadioConstruction
            // 
            this.uiRadioConstruction.AutoSize = true;
            this.uiRadioConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioConstruction.Location = new System.Drawing.Point(15, 3);
            this.uiRadioConstruction.Name = "uiRadioConstruction";
            this.uiRadioConstruction.Size = new System.Drawing.Size(171, 25);
            this.uiRadioConstruction.TabIndex = 4;
            this.uiRadioConstruction.TabStop = true;
            this.uiRadioConstruction.Text = "工事情報の共有";
            this.uiRadioConstruction.UseVisualStyleBackColor = true;
            this.uiRadioConstruction.CheckedChanged += new System.EventHandler(this.UiRadioConstruction_CheckedChanged);
            // 
            // uiPanelGroup
            // 
            this.uiPanelGroup.Controls.Add(this.label5);
            this.uiPanelGroup.Controls.Add(this.label4);
            this.uiPanelGroup.Controls.Add(this.uiRadioWorkingHistory);
            this.uiPanelGroup.Controls.Add(this.uiRadioConstruction);
            this.uiPanelGroup.Location = new System.Drawing.Point(130, 49);
            this.uiPanelGroup.Name = "uiPanelGroup";
            this.uiPanelGroup.Size = new System.Drawing.Size(277, 125);
            this.uiPanelGroup.TabIndex = 2;
            this.uiPanelGroup.TabStop = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(41, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(174, 16);
            this.label5.TabIndex = 254;
            this.label5.Text = "（工事の選択は不要です）";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(41, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(170, 16);
            this.label4.TabIndex = 253;
            this.label4.Text = "（工事を選択してください）";
            // 
            // uiTextConstructionName1
            // 
            this.uiTextConstructionName1.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName1.Location = new System.Drawing.Point(466, 54);
            this.uiTextConstructionName1.Name = "uiTextConstructionName1";
            this.uiTextConstructionName1.ReadOnly = true;
            this.uiTextConstructionName1.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName1.TabIndex = 23;
            this.uiTextConstructionName1.TabStop = false;
            this.uiTextConstructionName1.Text = "123456789012345 ○×橋";
            // 
            // uiButtonSelectConstruction1
            // 
            this.uiButtonSelectConstruction1.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectConstruction1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectConstruction1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction1.Location = new System.Drawing.Point(1047, 50);
            this.uiButtonSelectConstruction1.Name = "uiButtonSelectConstruction1";
            this.uiButtonSelectConstruction1.Size = new System.Drawing.Size(70, 30);
            this.uiButtonSelectConstruction1.TabIndex = 6;
            this.uiButtonSelectConstruction1.Text = "選択";
            this.uiButtonSelectConstruction1.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction1.Click += new System.EventHandler(this.UiButtonSelectConstruction1_Click);
            // 
            // uiTextConstructionName2
            // 
            this.uiTextConstructionName2.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName2.Location = new System.Drawing.Point(466, 88);
            this.uiTextConstructionName2.Name = "uiTextConstructionName2";
            this.uiTextConstructionName2.ReadOnly = true;
            this.uiTextConstructionName2.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName2.TabIndex = 27;
            this.uiTextConstructionName2.TabStop = false;
            this.uiTextConstructionName2.Text = "123456789012345 ○×橋";
            // 
            // uiButtonSelectConstruction2
            // 
            this.uiButtonSelectConstruction2.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectConstruction2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectConstruction2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction2.Location = new System.Drawing.Point(1047, 84);
            this.uiButtonSelectConstruction2.Name = "uiButtonSelectConstruction2";
            this.uiButtonSelectConstruction2.Size = new System.Drawing.Size(70, 30);
            this.uiButtonSelectConstruction2.TabIndex = 28;
            this.uiButtonSelectConstruction2.Text = "選択";
            this.uiButtonSelectConstruction2.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction2.Click += new System.EventHandler(this.UiButtonSelectConstruction2_Click);
            // 
            // uiTextConstructionName4
            // 
            this.uiTextConstructionName4.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName4.Location = new System.Drawing.Point(466, 156);
            this.uiTextConstructionName4.Name = "uiTextConstructionName4";
            this.uiTextConstructionName4.ReadOnly = true;
            this.uiTextConstructionName4.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName4.TabIndex = 33;
            this.uiTextConstructionName4.TabStop = false;
            this.uiTextConstructionName4.Text = "123456789012345 ○×橋";
            // 
            // uiButtonSelectConstruction4
            // 
            this.uiButtonSelectConstruction4.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectConstruction4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectConstruction4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction4.Location = new System.Drawing.Point(1047, 152);
            this.uiButtonSelectConstruction4.Name = "uiButtonSelectConstruction4";
            this.uiButtonSelectConstruction4.Size = new System.Drawing.Size(70, 30);
            this.uiButtonSelectConstruction4.TabIndex = 34;
            this.uiButtonSelectConstruction4.Text = "選択";
            this.uiButtonSelectConstruction4.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction4.Click += new System.EventHandler(this.UiButtonSelectConstruction4_Click);
            // 
            // uiTextConstructionName3
            // 
            this.uiTextConstructionName3.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName3.Location = new System.Drawing.Point(466, 122);
            this.uiTextConstructionName3.Name = "uiTextConstructionName3";
            this.uiTextConstructionName3.ReadOnly = true;
            this.uiTextConstructionName3.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName3.TabIndex = 30;
            this.uiTextConstructionName3.TabStop = false;
            this.uiTextConstructionName3.Text = "123456789012345 ○×橋";
            // 
            // uiButtonSelectConstruction3
            // 
            this.uiButtonSelectConstruction3.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectConstruction3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectConstruction3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction3.Location = new System.Drawing.Point(1047, 118);
            this.uiButtonSelectConstruction3.Name = "uiButtonSelectConstruction3";
            this.uiButtonSelectConstruction3.Size = new System.Drawing.Size(70, 30);
            this.uiButtonSelectConstruction3.TabIndex = 31;
            this.uiButtonSelectConstruction3.Text = "選択";
            this.uiButtonSelectConstruction3.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction3.Click += new System.EventHandler(this.UiButtonSelectConstruction3_Click);
            // 
            // uiTextConstructionName5
            // 
            this.uiTextConstructionName5.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName5.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName5.Location = new System.Drawing.Point(466, 190);
            this.uiTextConstructionName5.Name = "uiTextConstructionName5";
            this.uiTextConstructionName5.ReadOnly = true;
            this.uiTextConstructionName5.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName5.TabIndex = 36;
            this.uiTextConstructionName5.TabStop = false;
            this.uiTextConstructionName5.Text = "123456789012345 ○×橋";
            // 
            // uiButtonSelectConstruction5
            // 
            this.uiButtonSelectConstruction5.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectConstruction5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectConstruction5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction5.Location = new System.Drawing.Point(1047, 186);
            this.uiButtonSelectConstruction5.Name = "uiButtonSelectConstruction5";
            this.uiButtonSelectConstruction5.Size = new System.Drawing.Size(70, 30);
            this.uiButtonSelectConstruction5.TabIndex = 37;
            this.uiButtonSelectConstruction5.Text = "選択";
            this.uiButtonSelectConstruction5.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction5.Click += new System.EventHandler(this.UiButtonSelectConstruction5_Click);
            // 
            // uiButtonClearConstruction5
            // 
            this.uiButtonClearConstruction5.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClearConstruction5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClearConstruction5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClearConstruction5.Location = new System.Drawing.Point(1123, 186);
            this.uiButtonClearConstruction5.Name = "uiButtonClearConstruction5";
            this.uiButtonClearConstruction5.Size = new System.Drawing.Size(70, 30);
            this.uiButtonClearConstruction5.TabIndex = 38;
            this.uiButtonClearConstruction5.Text = "クリア";
            this.uiButtonClearConstruction5.UseVisualStyleBackColor = false;
            this.uiButtonClearConstruction5.Click += new System.EventHandler(this.UiButtonClearConstruction5_Click);
            // 
            // uiButtonClearConstruction4
            // 
            this.uiButtonClearConstruction4.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClearConstruction4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClearConstruction4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClearConstruction4.Location = new System.Drawing.Point(1123, 152);
            this.uiButtonClearConstruction4.Name = "uiButtonClearConstruction4";
            this.uiButtonClearConstruction4.Size = new System.Drawing.Size(70, 30);
            this.uiButtonClearConstruction4.TabIndex = 35;
            this.uiButtonClearConstruction4.Text = "クリア";
            this.uiButtonClearConstruction4.UseVisualStyleBackColor = false;
            this.uiButtonClearConstruction4.Click += new System.EventHandler(this.UiButtonClearConstruction4_Click);
            // 
            // uiButtonClearConstruction3
            // 
            this.uiButtonClearConstruction3.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClearConstruction3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClearConstruction3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClearConstruction3.Location = new System.Drawing.Point(1123, 118);
            this.uiButtonClearConstruction3.Name = "uiButtonClearConstruction3";
            this.uiButtonClearConstruction3.Size = new System.Drawing.Size(70, 30);
            this.uiButtonClearConstruction3.TabIndex = 32;
            this.uiButtonClearConstruction3.Text = "クリア";
            this.uiButtonClearConstruction3.UseVisualStyleBackColor = false;
            this.uiButtonClearConstruction3.Click += new System.EventHandler(this.UiButtonClearConstruction3_Click);
            // 
            // uiButtonClearConstruction2
            // 
            this.uiButtonClearConstruction2.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClearConstruction2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClearConstruction2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClearConstruction2.Location = new System.Drawing.Point(1123, 84);
            this.uiButtonClearConstruction2.Name = "uiButtonClearConstruction2";
            this.uiButtonClearConstruction2.Size = new System.Drawing.Size(70, 30);
            this.uiButtonClearConstruction2.TabIndex = 29;
            this.uiButtonClearConstruction2.Text = "クリア";
            this.uiButtonClearConstruction2.UseVisualStyleBackColor = false;
            this.uiButtonClearConstruction2.Click += new System.EventHandler(this.UiButtonClearConstruction2_Click);
            // 
            // uiButtonClearConstruction1
            // 
            this.uiButtonClearConstruction1.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClearConstruction1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClearConstruction1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClearConstruction1.Location = new System.Drawing.Point(1123, 50);
            this.uiButtonClearConstruction1.Name = "uiButtonClearConstruction1";
            this.uiButtonClearConstruction1.Size = new System.Drawing.Size(70, 30);
            this.uiButtonClearConstruction1.TabIndex = 25;
            this.uiButtonClearConstruction1.Text = "クリア";
            this.uiButtonClearConstruction1.UseVisualStyleBackColor = false;
            this.uiButtonClearConstruction1.Click += new System.EventHandler(this.UiButtonClearConstruction1_Click);
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(831, 43);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide10.TabIndex = 467;
            this.uiLabelGuide10.Text = "ファイルの内容はこの欄に表示されます。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiTextInformation03Value
            // 
            this.uiTextInformation03Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation03Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation03Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation03Value.Location = new System.Drawing.Point(831, 204);
            this.uiTextInformation03Value.Name = "uiTextInformation03Value";
            this.uiTextInformation03Value.ReadOnly = true;
            this.uiTextInformation03Value.Size = new System.Drawing.Size(362, 21);
            this.uiTextInformation03Value.TabIndex = 63;
            this.uiTextInformation03Value.TabStop = false;
            // 
            // uiTextInformation02Value
            // 
            this.uiTextInformation02Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation02Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation02Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new System.Drawing.Point(831, 158);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new System.Drawing.Size(362, 21);
            this.uiTextInformation02Value.TabIndex = 62;
            this.uiTextInformation02Value.TabStop = false;
            // 
            // uiTextInformation01Value
            // 
            this.uiTextInformation01Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation01Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation01Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new System.Drawing.Point(831, 112);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new System.Drawing.Size(362, 21);
            this.uiTextInformation01Value.TabIndex = 61;
            this.uiTextInformation01Value.TabStop = false;
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new System.Drawing.Point(626, 207);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new System.Drawing.Size(115, 21);
            this.uiLabelInformation03Title.TabIndex = 466;
            this.uiLabelInformation03Title.Text = "作成会社名";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new System.Drawing.Point(626, 161);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new System.Drawing.Size(89, 21);
            this.uiLabelInformation02Title.TabIndex = 465;
            this.uiLabelInformation02Title.Text = "バージョン";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new System.Drawing.Point(626, 115);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new System.Drawing.Size(110, 21);
            this.uiLabelInformation01Title.TabIndex = 464;
            this.uiLabelInformation01Title.Text = "ファイル種別";
            // 
            // uiLabelContents
            // 
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new System.Drawing.Point(596, 60);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new System.Drawing.Size(110, 21);
            this.uiLabelContents.TabIndex = 463;
            this.uiLabelContents.Text = "ファイル内容";
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(266, 43);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(262, 68);
            this.uiLabelGuide05.TabIndex = 459;
            this.uiLabelGuide05.Text = "ファイル選択ボタンをクリックするか、\r\n本支店データ共有ファイル（Zip）を\r\nドラッグアンドドロップしてください。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(234, 326);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide09.TabIndex = 461;
            this.uiLabelGuide09.Text = "ファイル取り込みを実行します。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(234, 267);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide08.TabIndex = 460;
            this.uiLabelGuide08.Text = "ファイルの内容を右欄に表示します。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiButtonExecute
            // 
            this.uiButtonExecute.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecute.ForeColor = System.Drawing.Color.Black;
            this.uiButtonExecute.Location = new System.Drawing.Point(74, 318);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecute.TabIndex = 56;
            this.uiButtonExecute.Text = "取込実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new System.EventHandler(this.UiButtonExecute_Click);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label77.Location = new System.Drawing.Point(23, 326);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(31, 21);
            this.label77.TabIndex = 458;
            this.label77.Text = "④";
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = System.Drawing.Color.Black;
            this.uiButtonConfirm.Location = new System.Drawing.Point(74, 259);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(121, 37);
            this.uiButtonConfirm.TabIndex = 55;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label76.Location = new System.Drawing.Point(23, 267);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(31, 21);
            this.label76.TabIndex = 457;
            this.label76.Text = "③";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(60, 60);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(476, 141);
            this.uiPanelDropDown.TabIndex = 51;
            this.uiPanelDropDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.BackColor = System.Drawing.Color.White;
            this.uiTextFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(160, 27);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(276, 28);
            this.uiTextFileName.TabIndex = 53;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new System.Drawing.Point(48, 75);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new System.Drawing.Size(358, 51);
            this.uiLabelDropArea.TabIndex = 24;
            this.uiLabelDropArea.Text = "または、ここへファイルをドラッグアンドドロップ";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectFile.Location = new System.Drawing.Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 52;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RensaRix.Properties.Resources.square_kadomaru_01;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(468, 131);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label70.Location = new System.Drawing.Point(23, 90);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(31, 21);
            this.label70.TabIndex = 456;
            this.label70.Text = "①";
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(323, 387);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(232, 24);
            this.uiLabelGuide04.TabIndex = 455;
            this.uiLabelGuide04.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(757, 339);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide03.TabIndex = 454;
            this.uiLabelGuide03.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = System.Drawing.Color.Black;
            this.uiButtonGenerate.Location = new System.Drawing.Point(174, 380);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(139, 35);
            this.uiButtonGenerate.TabIndex = 45;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(323, 336);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(426, 28);
            this.uiTextOutputFolder.TabIndex = 44;
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(13, 339);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 453;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(174, 332);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 43;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiPictEye2
            // 
            this.uiPictEye2.Image = ((System.Drawing.Image)(resources.GetObject("uiPictEye2.Image")));
            this.uiPictEye2.Location = new System.Drawing.Point(505, 213);
            this.uiPictEye2.Name = "uiPictEye2";
            this.uiPictEye2.Size = new System.Drawing.Size(20, 20);
            this.uiPictEye2.TabIndex = 473;
            this.uiPictEye2.TabStop = false;
            this.uiPictEye2.Click += new System.EventHandler(this.UiPictEye2_Click);
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(534, 204);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(200, 40);
            this.uiLabelGuide07.TabIndex = 472;
            this.uiLabelGuide07.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(234, 181);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(262, 37);
            this.uiLabelGuide06.TabIndex = 471;
            this.uiLabelGuide06.Text = "Zipファイルを解凍するパスワードを\r\n入力します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiTextPassword
            // 
            this.uiTextPassword.BackColor = System.Drawing.Color.White;
            this.uiTextPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword.Location = new System.Drawing.Point(220, 209);
            this.uiTextPassword.Name = "uiTextPassword";
            this.uiTextPassword.PasswordChar = '*';
            this.uiTextPassword.Size = new System.Drawing.Size(308, 28);
            this.uiTextPassword.TabIndex = 54;
            // 
            // uiLabelPassword
            // 
            this.uiLabelPassword.AutoSize = true;
            this.uiLabelPassword.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword.Location = new System.Drawing.Point(70, 212);
            this.uiLabelPassword.Name = "uiLabelPassword";
            this.uiLabelPassword.Size = new System.Drawing.Size(133, 21);
            this.uiLabelPassword.TabIndex = 470;
            this.uiLabelPassword.Text = "パスワード入力";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label74.Location = new System.Drawing.Point(23, 212);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(31, 21);
            this.label74.TabIndex = 469;
            this.label74.Text = "②";
            // 
            // uiTextInformation05Value
            // 
            this.uiTextInformation05Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation05Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation05Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation05Value.Location = new System.Drawing.Point(831, 296);
            this.uiTextInformation05Value.Name = "uiTextInformation05Value";
            this.uiTextInformation05Value.ReadOnly = true;
            this.uiTextInformation05Value.Size = new System.Drawing.Size(362, 21);
            this.uiTextInformation05Value.TabIndex = 65;
            this.uiTextInformation05Value.TabStop = false;
            // 
            // uiTextInformation04Value
            // 
            this.uiTextInformation04Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation04Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation04Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation04Value.Location = new System.Drawing.Point(831, 250);
            this.uiTextInformation04Value.Name = "uiTextInformation04Value";
            this.uiTextInformation04Value.ReadOnly = true;
            this.uiTextInformation04Value.Size = new System.Drawing.Size(362, 21);
            this.uiTextInformation04Value.TabIndex = 64;
            this.uiTextInformation04Value.TabStop = false;
            // 
            // uiLabelInformation04Title
            // 
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new System.Drawing.Point(626, 253);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation04Title.TabIndex = 477;
            this.uiLabelInformation04Title.Text = "作成日時";
            // 
            // uiLabelInformation05Title
            // 
            this.uiLabelInformation05Title.AutoSize = true;
            this.uiLabelInformation05Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation05Title.Location = new System.Drawing.Point(626, 299);
            this.uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            this.uiLabelInformation05Title.Size = new System.Drawing.Size(110, 21);
            this.uiLabelInformation05Title.TabIndex = 476;
            this.uiLabelInformation05Title.Text = "ファイル容量";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(111, 170);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(321, 65);
            this.uiLabelGuide01.TabIndex = 478;
            this.uiLabelGuide01.Text = "共有する情報を選択します。\r\n工事情報は本店から支店へ、\r\n就労実績情報は支店から本店へ共有します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(740, 10);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(301, 67);
            this.uiLabelGuide02.TabIndex = 479;
            this.uiLabelGuide02.Text = "共有する工事情報を選択します。\r\n1つのファイルに含めることができるのは、\r\n最大5工事までです。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.ItemSize = new System.Drawing.Size(300, 27);
            this.tabControl1.Location = new System.Drawing.Point(19, 117);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1231, 533);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.uiPictEye1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.uiTextPassword2);
            this.tabPage1.Controls.Add(this.uiLabelPassword2);
            this.tabPage1.Controls.Add(this.uiTextPassword1);
            this.tabPage1.Controls.Add(this.uiLabelPassword1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.uiLabelGuide02);
            this.tabPage1.Controls.Add(this.uiLabelGuide01);
            this.tabPage1.Controls.Add(this.uiPanelGroup);
            this.tabPage1.Controls.Add(this.uiButtonSelectConstruction1);
            this.tabPage1.Controls.Add(this.uiTextConstructionName1);
            this.tabPage1.Controls.Add(this.uiButtonSelectConstruction2);
            this.tabPage1.Controls.Add(this.uiTextConstructionName2);
            this.tabPage1.Controls.Add(this.uiButtonSelectConstruction3);
            this.tabPage1.Controls.Add(this.uiTextConstructionName3);
            this.tabPage1.Controls.Add(this.uiButtonSelectConstruction4);
            this.tabPage1.Controls.Add(this.uiTextConstructionName4);
            this.tabPage1.Controls.Add(this.uiButtonSelectConstruction5);
            this.tabPage1.Controls.Add(this.uiTextConstructionName5);
            this.tabPage1.Controls.Add(this.uiButtonClearConstruction1);
            this.tabPage1.Controls.Add(this.uiButtonClearConstruction2);
            this.tabPage1.Controls.Add(this.uiButtonClearConstruction3);
            this.tabPage1.Controls.Add(this.uiButtonClearConstruction4);
            this.tabPage1.Controls.Add(this.uiButtonClearConstruction5);
            this.tabPage1.Controls.Add(this.uiButtonSelectFolder);
            this.tabPage1.Controls.Add(this.uiLabelOutputFolder);
            this.tabPage1.Controls.Add(this.uiTextOutputFolder);
            this.tabPage1.Controls.Add(this.uiButtonGenerate);
            this.tabPage1.Controls.Add(this.uiLabelGuide03);
            this.tabPage1.Controls.Add(this.uiLabelGuide04);
            this.tabPage1.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage1.ForeColor = System.Drawing.Color.Black;
            this.tabPage1.Location = new System.Drawing.Point(4, 31);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1223, 498);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "共有ファイル作成";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(480, 240);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Size = new System.Drawing.Size(200, 40);
            this.label2.TabIndex = 486;
            this.label2.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            // 
            // uiPictEye1
            // 
            this.uiPictEye1.Image = ((System.Drawing.Image)(resources.GetObject("uiPictEye1.Image")));
            this.uiPictEye1.Location = new System.Drawing.Point(451, 249);
            this.uiPictEye1.Name = "uiPictEye1";
            this.uiPictEye1.Size = new System.Drawing.Size(20, 20);
            this.uiPictEye1.TabIndex = 485;
            this.uiPictEye1.TabStop = false;
            this.uiPictEye1.Click += new System.EventHandler(this.UiPictEye1_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(323, 283);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Size = new System.Drawing.Size(304, 40);
            this.label3.TabIndex = 484;
            this.label3.Text = "zip形式の場合のパスワードを設定します。\r\n英数20文字まで。";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Visible = false;
            // 
            // uiTextPassword2
            // 
            this.uiTextPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword2.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword2.Location = new System.Drawing.Point(174, 288);
            this.uiTextPassword2.MaxLength = 20;
            this.uiTextPassword2.Name = "uiTextPassword2";
            this.uiTextPassword2.PasswordChar = '*';
            this.uiTextPassword2.Size = new System.Drawing.Size(300, 28);
            this.uiTextPassword2.TabIndex = 42;
            this.uiTextPassword2.Text = "abcde7";
            // 
            // uiLabelPassword2
            // 
            this.uiLabelPassword2.AutoSize = true;
            this.uiLabelPassword2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword2.Location = new System.Drawing.Point(13, 291);
            this.uiLabelPassword2.Name = "uiLabelPassword2";
            this.uiLabelPassword2.Size = new System.Drawing.Size(150, 21);
            this.uiLabelPassword2.TabIndex = 483;
            this.uiLabelPassword2.Text = "パスワードの確認";
            // 
            // uiTextPassword1
            // 
            this.uiTextPassword1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword1.Location = new System.Drawing.Point(174, 245);
            this.uiTextPassword1.MaxLength = 20;
            this.uiTextPassword1.Name = "uiTextPassword1";
            this.uiTextPassword1.PasswordChar = '*';
            this.uiTextPassword1.Size = new System.Drawing.Size(300, 28);
            this.uiTextPassword1.TabIndex = 41;
            this.uiTextPassword1.Text = "abcde7";
            // 
            // uiLabelPassword1
            // 
            this.uiLabelPassword1.AutoSize = true;
            this.uiLabelPassword1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword1.Location = new System.Drawing.Point(13, 248);
            this.uiLabelPassword1.Name = "uiLabelPassword1";
            this.uiLabelPassword1.Size = new System.Drawing.Size(91, 21);
            this.uiLabelPassword1.TabIndex = 482;
            this.uiLabelPassword1.Text = "パスワード";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.uiLabelGuide06);
            this.tabPage2.Controls.Add(this.uiLabelGuide05);
            this.tabPage2.Controls.Add(this.uiTextInformation05Value);
            this.tabPage2.Controls.Add(this.label70);
            this.tabPage2.Controls.Add(this.uiTextInformation04Value);
            this.tabPage2.Controls.Add(this.uiPanelDropDown);
            this.tabPage2.Controls.Add(this.uiLabelInformation04Title);
            this.tabPage2.Controls.Add(this.label76);
            this.tabPage2.Controls.Add(this.uiLabelInformation05Title);
            this.tabPage2.Controls.Add(this.uiButtonConfirm);
            this.tabPage2.Controls.Add(this.uiPictEye2);
            this.tabPage2.Controls.Add(this.label77);
            this.tabPage2.Controls.Add(this.uiLabelGuide07);
            this.tabPage2.Controls.Add(this.uiButtonExecute);
            this.tabPage2.Controls.Add(this.uiLabelGuide08);
            this.tabPage2.Controls.Add(this.uiTextPassword);
            this.tabPage2.Controls.Add(this.uiLabelGuide09);
            this.tabPage2.Controls.Add(this.uiLabelPassword);
            this.tabPage2.Controls.Add(this.label74);
            this.tabPage2.Controls.Add(this.uiLabelContents);
            this.tabPage2.Controls.Add(this.uiLabelGuide10);
            this.tabPage2.Controls.Add(this.uiLabelInformation01Title);
            this.tabPage2.Controls.Add(this.uiTextInformation03Value);
            this.tabPage2.Controls.Add(this.uiLabelInformation02Title);
            this.tabPage2.Controls.Add(this.uiTextInformation02Value);
            this.tabPage2.Controls.Add(this.uiLabelInformation03Title);
            this.tabPage2.Controls.Add(this.uiTextInformation01Value);
            this.tabPage2.ForeColor = System.Drawing.Color.Black;
            this.tabPage2.Location = new System.Drawing.Point(4, 31);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1223, 498);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "共有ファイル取込";
            // 
            // uiButtonSelectCompany
            // 
            this.uiButtonSelectCompany.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectCompany.Location = new System.Drawing.Point(499, 72);
            this.uiButtonSelectCompany.Name = "uiButtonSelectCompany";
            this.uiButtonSelectCompany.Size = new System.Drawing.Size(70, 30);
            this.uiButtonSelectCompany.TabIndex = 2;
            this.uiButtonSelectCompany.Text = "選択";
            this.uiButtonSelectCompany.UseVisualStyleBackColor = false;
            this.uiButtonSelectCompany.Click += new System.EventHandler(this.UiButtonSelectCompany_Click);
            // 
            // DataSharingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiButtonSelectCompany);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataSharingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "本支店データ共有";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataSharingForm_FormClosing);
            this.Load += new System.EventHandler(this.DataSharingForm_Load);
            this.uiPanelGroup.ResumeLayout(false);
            this.uiPanelGroup.PerformLayout();
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye2)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
