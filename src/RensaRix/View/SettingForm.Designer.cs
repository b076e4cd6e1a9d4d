namespace RensaRix.View
{
    partial class SettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.label25 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.UiButtonClose = new System.Windows.Forms.Button();
            this.uiTextRegisteredCompanyName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.UiButtonSelectKyosaiKeiyakuCode = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.uiRadioCirleOnCcus = new System.Windows.Forms.RadioButton();
            this.uiRadioCircleOnManualInput = new System.Windows.Forms.RadioButton();
            this.uiRadioPasswordPrevious = new System.Windows.Forms.RadioButton();
            this.uiRadioPasswordEachTime = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.uiRadioRerportNone = new System.Windows.Forms.RadioButton();
            this.uiRadioReportItself = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.uiTextRegisteredDate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.UiButtonSaveData = new System.Windows.Forms.Button();
            this.test01Button = new System.Windows.Forms.Button();
            this.test02Button = new System.Windows.Forms.Button();
            this.testButton03 = new System.Windows.Forms.Button();
            this.testButton04 = new System.Windows.Forms.Button();
            this.uiPanelGroup1 = new System.Windows.Forms.Panel();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiPanelGroup2 = new System.Windows.Forms.Panel();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiPanelGroup3 = new System.Windows.Forms.Panel();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.Stabbutton1 = new System.Windows.Forms.Button();
            this.Stabbutton2 = new System.Windows.Forms.Button();
            this.Stabbutton3 = new System.Windows.Forms.Button();
            this.testButton05 = new System.Windows.Forms.Button();
            this.testButton06 = new System.Windows.Forms.Button();
            this.Stabbutton4 = new System.Windows.Forms.Button();
            this.Stabbutton5 = new System.Windows.Forms.Button();
            this.Stabbutton6 = new System.Windows.Forms.Button();
            this.Stabbutton7 = new System.Windows.Forms.Button();
            this.Stabbutton8 = new System.Windows.Forms.Button();
            this.Stabbutton9 = new System.Windows.Forms.Button();
            this.uiTextWorkerCode = new System.Windows.Forms.TextBox();
            this.uiLabelWorkerCode = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiButtonWorker = new System.Windows.Forms.Button();
            this.uiButtonCompany = new System.Windows.Forms.Button();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonSetting2 = new System.Windows.Forms.Button();
            this.uiButtonDev = new System.Windows.Forms.Button();
            this.uiTextPwdForDev = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.uiTabForDev = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.uiGridDbVersion = new System.Windows.Forms.DataGridView();
            this.uiTextRevision = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.uiTextTemporaryDbVersion = new System.Windows.Forms.TextBox();
            this.uiTextConstructionDbVersion = new System.Windows.Forms.TextBox();
            this.uiTextCompanyDbVersion = new System.Windows.Forms.TextBox();
            this.uiTextIndexDbVersion = new System.Windows.Forms.TextBox();
            this.uiTextSelectedFileDbVersion = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.uiButtonSetDbVersion = new System.Windows.Forms.Button();
            this.uiTextNewDbVersion = new System.Windows.Forms.TextBox();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.uiPanelForDev = new System.Windows.Forms.Panel();
            this.uiPanelGroup1.SuspendLayout();
            this.uiPanelGroup2.SuspendLayout();
            this.uiPanelGroup3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.uiTabForDev.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridDbVersion)).BeginInit();
            this.uiPanelForDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // label25
            // 
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 210;
            this.label25.UseMnemonic = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label4.Location = new System.Drawing.Point(15, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(257, 33);
            this.label4.TabIndex = 212;
            this.label4.Text = "設定の確認・変更";
            // 
            // UiButtonClose
            // 
            this.UiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.UiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.UiButtonClose.Name = "UiButtonClose";
            this.UiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.UiButtonClose.TabIndex = 2;
            this.UiButtonClose.Text = "戻る";
            this.UiButtonClose.UseVisualStyleBackColor = false;
            this.UiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiTextRegisteredCompanyName
            // 
            this.uiTextRegisteredCompanyName.BackColor = System.Drawing.Color.White;
            this.uiTextRegisteredCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextRegisteredCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRegisteredCompanyName.Location = new System.Drawing.Point(237, 88);
            this.uiTextRegisteredCompanyName.Multiline = true;
            this.uiTextRegisteredCompanyName.Name = "uiTextRegisteredCompanyName";
            this.uiTextRegisteredCompanyName.ReadOnly = true;
            this.uiTextRegisteredCompanyName.Size = new System.Drawing.Size(371, 49);
            this.uiTextRegisteredCompanyName.TabIndex = 31;
            this.uiTextRegisteredCompanyName.Text = "1234567 000 株式会社テスト建設";
            this.uiTextRegisteredCompanyName.Visible = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(89, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(129, 48);
            this.label10.TabIndex = 335;
            this.label10.Text = "登録会社";
            this.label10.Visible = false;
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(157, 83);
            this.uiTextKyosaiKeiyakuName.Multiline = true;
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(371, 48);
            this.uiTextKyosaiKeiyakuName.TabIndex = 21;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "1234567 000 株式会社テスト建設";
            this.uiTextKyosaiKeiyakuName.TextChanged += new System.EventHandler(this.UiTextKyosaiKeiyakuName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(35, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 21);
            this.label1.TabIndex = 337;
            this.label1.Text = "報告元会社";
            // 
            // UiButtonSelectKyosaiKeiyakuCode
            // 
            this.UiButtonSelectKyosaiKeiyakuCode.BackColor = System.Drawing.Color.Gainsboro;
            this.UiButtonSelectKyosaiKeiyakuCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UiButtonSelectKyosaiKeiyakuCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UiButtonSelectKyosaiKeiyakuCode.Location = new System.Drawing.Point(534, 83);
            this.UiButtonSelectKyosaiKeiyakuCode.Name = "UiButtonSelectKyosaiKeiyakuCode";
            this.UiButtonSelectKyosaiKeiyakuCode.Size = new System.Drawing.Size(60, 24);
            this.UiButtonSelectKyosaiKeiyakuCode.TabIndex = 22;
            this.UiButtonSelectKyosaiKeiyakuCode.Text = "選択";
            this.UiButtonSelectKyosaiKeiyakuCode.UseVisualStyleBackColor = false;
            this.UiButtonSelectKyosaiKeiyakuCode.Visible = false;
            this.UiButtonSelectKyosaiKeiyakuCode.Click += new System.EventHandler(this.UiButtonSelectKyosaiKeiyakuCode_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(35, 152);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 21);
            this.label2.TabIndex = 351;
            this.label2.Text = "就労報告";
            this.label2.Visible = false;
            // 
            // uiRadioCirleOnCcus
            // 
            this.uiRadioCirleOnCcus.AutoSize = true;
            this.uiRadioCirleOnCcus.Enabled = false;
            this.uiRadioCirleOnCcus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioCirleOnCcus.Location = new System.Drawing.Point(22, 13);
            this.uiRadioCirleOnCcus.Name = "uiRadioCirleOnCcus";
            this.uiRadioCirleOnCcus.Size = new System.Drawing.Size(302, 25);
            this.uiRadioCirleOnCcus.TabIndex = 24;
            this.uiRadioCirleOnCcus.TabStop = true;
            this.uiRadioCirleOnCcus.Text = "CCUS連携データを丸数字にする";
            this.uiRadioCirleOnCcus.UseVisualStyleBackColor = true;
            this.uiRadioCirleOnCcus.Visible = false;
            this.uiRadioCirleOnCcus.CheckedChanged += new System.EventHandler(this.UiRadioCirleOnCcus_CheckedChanged);
            // 
            // uiRadioCircleOnManualInput
            // 
            this.uiRadioCircleOnManualInput.AutoSize = true;
            this.uiRadioCircleOnManualInput.Enabled = false;
            this.uiRadioCircleOnManualInput.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioCircleOnManualInput.Location = new System.Drawing.Point(22, 44);
            this.uiRadioCircleOnManualInput.Name = "uiRadioCircleOnManualInput";
            this.uiRadioCircleOnManualInput.Size = new System.Drawing.Size(220, 25);
            this.uiRadioCircleOnManualInput.TabIndex = 25;
            this.uiRadioCircleOnManualInput.TabStop = true;
            this.uiRadioCircleOnManualInput.Text = "手入力を丸数字にする";
            this.uiRadioCircleOnManualInput.UseVisualStyleBackColor = true;
            this.uiRadioCircleOnManualInput.Visible = false;
            this.uiRadioCircleOnManualInput.CheckedChanged += new System.EventHandler(this.UiRadioCircleOnManualInput_CheckedChanged);
            // 
            // uiRadioPasswordPrevious
            // 
            this.uiRadioPasswordPrevious.AutoSize = true;
            this.uiRadioPasswordPrevious.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioPasswordPrevious.Location = new System.Drawing.Point(22, 36);
            this.uiRadioPasswordPrevious.Name = "uiRadioPasswordPrevious";
            this.uiRadioPasswordPrevious.Size = new System.Drawing.Size(260, 25);
            this.uiRadioPasswordPrevious.TabIndex = 28;
            this.uiRadioPasswordPrevious.TabStop = true;
            this.uiRadioPasswordPrevious.Text = "前回のパスワードを使用する";
            this.uiRadioPasswordPrevious.UseVisualStyleBackColor = true;
            this.uiRadioPasswordPrevious.CheckedChanged += new System.EventHandler(this.UiRadioPasswordPrevious_CheckedChanged);
            // 
            // uiRadioPasswordEachTime
            // 
            this.uiRadioPasswordEachTime.AutoSize = true;
            this.uiRadioPasswordEachTime.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioPasswordEachTime.Location = new System.Drawing.Point(22, 5);
            this.uiRadioPasswordEachTime.Name = "uiRadioPasswordEachTime";
            this.uiRadioPasswordEachTime.Size = new System.Drawing.Size(298, 25);
            this.uiRadioPasswordEachTime.TabIndex = 27;
            this.uiRadioPasswordEachTime.TabStop = true;
            this.uiRadioPasswordEachTime.Text = "毎回異なるパスワードを作成する";
            this.uiRadioPasswordEachTime.UseVisualStyleBackColor = true;
            this.uiRadioPasswordEachTime.CheckedChanged += new System.EventHandler(this.UiRadioPasswordEachTime_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(35, 233);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 21);
            this.label3.TabIndex = 354;
            this.label3.Text = "パスワード";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(89, 171);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 48);
            this.label5.TabIndex = 357;
            this.label5.Text = "就労報告入力区分";
            this.label5.Visible = false;
            // 
            // uiRadioRerportNone
            // 
            this.uiRadioRerportNone.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioRerportNone.Location = new System.Drawing.Point(18, 37);
            this.uiRadioRerportNone.Name = "uiRadioRerportNone";
            this.uiRadioRerportNone.Size = new System.Drawing.Size(306, 56);
            this.uiRadioRerportNone.TabIndex = 34;
            this.uiRadioRerportNone.TabStop = true;
            this.uiRadioRerportNone.Text = "自社の就労報告書を作成しない（事務組合等）";
            this.uiRadioRerportNone.UseVisualStyleBackColor = true;
            this.uiRadioRerportNone.Visible = false;
            // 
            // uiRadioReportItself
            // 
            this.uiRadioReportItself.AutoSize = true;
            this.uiRadioReportItself.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioReportItself.Location = new System.Drawing.Point(18, 6);
            this.uiRadioReportItself.Name = "uiRadioReportItself";
            this.uiRadioReportItself.Size = new System.Drawing.Size(284, 25);
            this.uiRadioReportItself.TabIndex = 33;
            this.uiRadioReportItself.TabStop = true;
            this.uiRadioReportItself.Text = "自社の就労報告書を作成する";
            this.uiRadioReportItself.UseVisualStyleBackColor = true;
            this.uiRadioReportItself.Visible = false;
            this.uiRadioReportItself.CheckedChanged += new System.EventHandler(this.UiRadioReportItself_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(89, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(292, 24);
            this.label6.TabIndex = 360;
            this.label6.Text = "報告書作成ツール初期登録情報";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(63, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(586, 302);
            this.label7.TabIndex = 361;
            this.label7.Visible = false;
            // 
            // uiTextRegisteredDate
            // 
            this.uiTextRegisteredDate.BackColor = System.Drawing.Color.White;
            this.uiTextRegisteredDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextRegisteredDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRegisteredDate.Location = new System.Drawing.Point(237, 274);
            this.uiTextRegisteredDate.Multiline = true;
            this.uiTextRegisteredDate.Name = "uiTextRegisteredDate";
            this.uiTextRegisteredDate.ReadOnly = true;
            this.uiTextRegisteredDate.Size = new System.Drawing.Size(371, 31);
            this.uiTextRegisteredDate.TabIndex = 35;
            this.uiTextRegisteredDate.Text = "2018/10/02";
            this.uiTextRegisteredDate.Visible = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(89, 275);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(129, 48);
            this.label8.TabIndex = 362;
            this.label8.Text = "登録日時";
            this.label8.Visible = false;
            // 
            // UiButtonSaveData
            // 
            this.UiButtonSaveData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.UiButtonSaveData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UiButtonSaveData.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UiButtonSaveData.Location = new System.Drawing.Point(840, 8);
            this.UiButtonSaveData.Name = "UiButtonSaveData";
            this.UiButtonSaveData.Size = new System.Drawing.Size(130, 40);
            this.UiButtonSaveData.TabIndex = 0;
            this.UiButtonSaveData.Text = "保存する";
            this.UiButtonSaveData.UseVisualStyleBackColor = false;
            this.UiButtonSaveData.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // test01Button
            // 
            this.test01Button.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.test01Button.Location = new System.Drawing.Point(25, 131);
            this.test01Button.Name = "test01Button";
            this.test01Button.Size = new System.Drawing.Size(129, 28);
            this.test01Button.TabIndex = 374;
            this.test01Button.Text = "プログレスバー";
            this.test01Button.UseVisualStyleBackColor = true;
            this.test01Button.Visible = false;
            this.test01Button.Click += new System.EventHandler(this.Test01Button_Click);
            // 
            // test02Button
            // 
            this.test02Button.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.test02Button.Location = new System.Drawing.Point(160, 131);
            this.test02Button.Name = "test02Button";
            this.test02Button.Size = new System.Drawing.Size(129, 28);
            this.test02Button.TabIndex = 375;
            this.test02Button.Text = "メッセージ";
            this.test02Button.UseVisualStyleBackColor = true;
            this.test02Button.Visible = false;
            this.test02Button.Click += new System.EventHandler(this.Test02Button_Click);
            // 
            // testButton03
            // 
            this.testButton03.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.testButton03.Location = new System.Drawing.Point(295, 131);
            this.testButton03.Name = "testButton03";
            this.testButton03.Size = new System.Drawing.Size(129, 28);
            this.testButton03.TabIndex = 376;
            this.testButton03.Text = "XML書込";
            this.testButton03.UseVisualStyleBackColor = true;
            this.testButton03.Visible = false;
            this.testButton03.Click += new System.EventHandler(this.TestButton03_Click);
            // 
            // testButton04
            // 
            this.testButton04.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.testButton04.Location = new System.Drawing.Point(430, 131);
            this.testButton04.Name = "testButton04";
            this.testButton04.Size = new System.Drawing.Size(129, 28);
            this.testButton04.TabIndex = 377;
            this.testButton04.Text = "XML読込";
            this.testButton04.UseVisualStyleBackColor = true;
            this.testButton04.Visible = false;
            this.testButton04.Click += new System.EventHandler(this.TestButton04_Click);
            // 
            // uiPanelGroup1
            // 
            this.uiPanelGroup1.Controls.Add(this.uiLabelGuide02);
            this.uiPanelGroup1.Controls.Add(this.uiRadioCirleOnCcus);
            this.uiPanelGroup1.Controls.Add(this.uiRadioCircleOnManualInput);
            this.uiPanelGroup1.Location = new System.Drawing.Point(135, 137);
            this.uiPanelGroup1.Name = "uiPanelGroup1";
            this.uiPanelGroup1.Size = new System.Drawing.Size(429, 77);
            this.uiPanelGroup1.TabIndex = 23;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(109, 2);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(300, 72);
            this.uiLabelGuide02.TabIndex = 378;
            this.uiLabelGuide02.Text = "建設キャリアアップシステム(CCUS)のデータと混在させた場合に区別ができるように、どちらか一方のデータを丸数字で表すよう設定します。（現在は無効です）";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiPanelGroup2
            // 
            this.uiPanelGroup2.Controls.Add(this.uiRadioPasswordPrevious);
            this.uiPanelGroup2.Controls.Add(this.uiRadioPasswordEachTime);
            this.uiPanelGroup2.Location = new System.Drawing.Point(135, 226);
            this.uiPanelGroup2.Name = "uiPanelGroup2";
            this.uiPanelGroup2.Size = new System.Drawing.Size(429, 70);
            this.uiPanelGroup2.TabIndex = 26;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(461, 231);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(300, 60);
            this.uiLabelGuide03.TabIndex = 380;
            this.uiLabelGuide03.Text = "外部ファイルを作成する際に毎回異なるパスワードを使用するか、前回と同じパスワードを使用するかを設定します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiPanelGroup3
            // 
            this.uiPanelGroup3.Controls.Add(this.uiRadioRerportNone);
            this.uiPanelGroup3.Controls.Add(this.uiRadioReportItself);
            this.uiPanelGroup3.Location = new System.Drawing.Point(219, 163);
            this.uiPanelGroup3.Name = "uiPanelGroup3";
            this.uiPanelGroup3.Size = new System.Drawing.Size(415, 105);
            this.uiPanelGroup3.TabIndex = 32;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(244, 62);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(300, 67);
            this.uiLabelGuide01.TabIndex = 379;
            this.uiLabelGuide01.Text = "報告書を作成する会社を選択します。\r\n基本は自社ですが、他社の代理で入力する際にはその会社を選択します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(385, 232);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Size = new System.Drawing.Size(254, 69);
            this.uiLabelGuide04.TabIndex = 382;
            this.uiLabelGuide04.Text = "事務組合は就労実績を作成しないため、会社情報選択画面では表示対象外となります。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // Stabbutton1
            // 
            this.Stabbutton1.Location = new System.Drawing.Point(25, 17);
            this.Stabbutton1.Name = "Stabbutton1";
            this.Stabbutton1.Size = new System.Drawing.Size(148, 32);
            this.Stabbutton1.TabIndex = 383;
            this.Stabbutton1.Text = "様式５(Excelブック出力)";
            this.Stabbutton1.UseVisualStyleBackColor = true;
            this.Stabbutton1.Visible = false;
            this.Stabbutton1.Click += new System.EventHandler(this.Stabbutton1_Click);
            // 
            // Stabbutton2
            // 
            this.Stabbutton2.Location = new System.Drawing.Point(25, 55);
            this.Stabbutton2.Name = "Stabbutton2";
            this.Stabbutton2.Size = new System.Drawing.Size(148, 29);
            this.Stabbutton2.TabIndex = 384;
            this.Stabbutton2.Text = "様式５（Pdfファイル出力）";
            this.Stabbutton2.UseVisualStyleBackColor = true;
            this.Stabbutton2.Visible = false;
            this.Stabbutton2.Click += new System.EventHandler(this.Stabbutton2_Click);
            // 
            // Stabbutton3
            // 
            this.Stabbutton3.Location = new System.Drawing.Point(25, 90);
            this.Stabbutton3.Name = "Stabbutton3";
            this.Stabbutton3.Size = new System.Drawing.Size(148, 28);
            this.Stabbutton3.TabIndex = 385;
            this.Stabbutton3.Text = "様式５(Excel,Pdf出力)";
            this.Stabbutton3.UseVisualStyleBackColor = true;
            this.Stabbutton3.Visible = false;
            this.Stabbutton3.Click += new System.EventHandler(this.Stabbutton3_Click);
            // 
            // testButton05
            // 
            this.testButton05.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.testButton05.Location = new System.Drawing.Point(25, 165);
            this.testButton05.Name = "testButton05";
            this.testButton05.Size = new System.Drawing.Size(129, 28);
            this.testButton05.TabIndex = 386;
            this.testButton05.Text = "Conditionログ書込み";
            this.testButton05.UseVisualStyleBackColor = true;
            this.testButton05.Visible = false;
            this.testButton05.Click += new System.EventHandler(this.testButton05_Click);
            // 
            // testButton06
            // 
            this.testButton06.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.testButton06.Location = new System.Drawing.Point(160, 165);
            this.testButton06.Name = "testButton06";
            this.testButton06.Size = new System.Drawing.Size(129, 28);
            this.testButton06.TabIndex = 387;
            this.testButton06.Text = "XML再読込";
            this.testButton06.UseVisualStyleBackColor = true;
            this.testButton06.Visible = false;
            this.testButton06.Click += new System.EventHandler(this.testButton06_Click);
            // 
            // Stabbutton4
            // 
            this.Stabbutton4.Location = new System.Drawing.Point(181, 17);
            this.Stabbutton4.Name = "Stabbutton4";
            this.Stabbutton4.Size = new System.Drawing.Size(147, 32);
            this.Stabbutton4.TabIndex = 388;
            this.Stabbutton4.Text = "様式４（Excelブック出力）";
            this.Stabbutton4.UseVisualStyleBackColor = true;
            this.Stabbutton4.Visible = false;
            this.Stabbutton4.Click += new System.EventHandler(this.Stabbutton4_Click);
            // 
            // Stabbutton5
            // 
            this.Stabbutton5.Location = new System.Drawing.Point(181, 55);
            this.Stabbutton5.Name = "Stabbutton5";
            this.Stabbutton5.Size = new System.Drawing.Size(147, 29);
            this.Stabbutton5.TabIndex = 389;
            this.Stabbutton5.Text = "様式４（Pdfファイル出力）";
            this.Stabbutton5.UseVisualStyleBackColor = true;
            this.Stabbutton5.Visible = false;
            this.Stabbutton5.Click += new System.EventHandler(this.Stabbutton5_Click);
            // 
            // Stabbutton6
            // 
            this.Stabbutton6.Location = new System.Drawing.Point(181, 90);
            this.Stabbutton6.Name = "Stabbutton6";
            this.Stabbutton6.Size = new System.Drawing.Size(147, 28);
            this.Stabbutton6.TabIndex = 390;
            this.Stabbutton6.Text = "様式４(Excel,Pdf出力)";
            this.Stabbutton6.UseVisualStyleBackColor = true;
            this.Stabbutton6.Visible = false;
            this.Stabbutton6.Click += new System.EventHandler(this.Stabbutton6_Click);
            // 
            // Stabbutton7
            // 
            this.Stabbutton7.Location = new System.Drawing.Point(337, 17);
            this.Stabbutton7.Name = "Stabbutton7";
            this.Stabbutton7.Size = new System.Drawing.Size(142, 32);
            this.Stabbutton7.TabIndex = 391;
            this.Stabbutton7.Text = "様式２（Excelブック出力）";
            this.Stabbutton7.UseVisualStyleBackColor = true;
            this.Stabbutton7.Visible = false;
            this.Stabbutton7.Click += new System.EventHandler(this.Stabbutton7_Click);
            // 
            // Stabbutton8
            // 
            this.Stabbutton8.Location = new System.Drawing.Point(337, 55);
            this.Stabbutton8.Name = "Stabbutton8";
            this.Stabbutton8.Size = new System.Drawing.Size(142, 29);
            this.Stabbutton8.TabIndex = 392;
            this.Stabbutton8.Text = "様式２（Pdfファイル出力）";
            this.Stabbutton8.UseVisualStyleBackColor = true;
            this.Stabbutton8.Visible = false;
            this.Stabbutton8.Click += new System.EventHandler(this.Stabbutton8_Click);
            // 
            // Stabbutton9
            // 
            this.Stabbutton9.Location = new System.Drawing.Point(337, 90);
            this.Stabbutton9.Name = "Stabbutton9";
            this.Stabbutton9.Size = new System.Drawing.Size(142, 28);
            this.Stabbutton9.TabIndex = 393;
            this.Stabbutton9.Text = "様式２(Excel,Pdf出力)";
            this.Stabbutton9.UseVisualStyleBackColor = true;
            this.Stabbutton9.Visible = false;
            this.Stabbutton9.Click += new System.EventHandler(this.Stabbutton9_Click);
            // 
            // uiTextWorkerCode
            // 
            this.uiTextWorkerCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWorkerCode.Location = new System.Drawing.Point(496, 34);
            this.uiTextWorkerCode.Name = "uiTextWorkerCode";
            this.uiTextWorkerCode.Size = new System.Drawing.Size(150, 28);
            this.uiTextWorkerCode.TabIndex = 394;
            this.uiTextWorkerCode.Visible = false;
            this.uiTextWorkerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // uiLabelWorkerCode
            // 
            this.uiLabelWorkerCode.AutoSize = true;
            this.uiLabelWorkerCode.Location = new System.Drawing.Point(494, 25);
            this.uiLabelWorkerCode.Name = "uiLabelWorkerCode";
            this.uiLabelWorkerCode.Size = new System.Drawing.Size(89, 24);
            this.uiLabelWorkerCode.TabIndex = 395;
            this.uiLabelWorkerCode.Text = "被共済契約番号\r\nチェック";
            this.uiLabelWorkerCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.uiLabelWorkerCode.Visible = false;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(59, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(230, 21);
            this.label9.TabIndex = 396;
            this.label9.Text = "初期設定";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(301, 217);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(179, 40);
            this.uiLabelGuide06.TabIndex = 400;
            this.uiLabelGuide06.Text = "被共済者情報の追加・\r\n編集をします。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(301, 116);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(179, 40);
            this.uiLabelGuide05.TabIndex = 399;
            this.uiLabelGuide05.Text = "会社情報の追加・編集をします。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiButtonWorker
            // 
            this.uiButtonWorker.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonWorker.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonWorker.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonWorker.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonWorker.Location = new System.Drawing.Point(59, 195);
            this.uiButtonWorker.Name = "uiButtonWorker";
            this.uiButtonWorker.Size = new System.Drawing.Size(230, 80);
            this.uiButtonWorker.TabIndex = 12;
            this.uiButtonWorker.Text = "被共済者情報";
            this.uiButtonWorker.UseVisualStyleBackColor = false;
            this.uiButtonWorker.Visible = false;
            this.uiButtonWorker.Click += new System.EventHandler(this.UiButtonWorker_Click);
            // 
            // uiButtonCompany
            // 
            this.uiButtonCompany.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCompany.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCompany.Location = new System.Drawing.Point(59, 94);
            this.uiButtonCompany.Name = "uiButtonCompany";
            this.uiButtonCompany.Size = new System.Drawing.Size(230, 80);
            this.uiButtonCompany.TabIndex = 11;
            this.uiButtonCompany.Text = "会社情報";
            this.uiButtonCompany.UseVisualStyleBackColor = false;
            this.uiButtonCompany.Visible = false;
            this.uiButtonCompany.Click += new System.EventHandler(this.UiButtonCompany_Click);
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiButtonSetting2
            // 
            this.uiButtonSetting2.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSetting2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSetting2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSetting2.Location = new System.Drawing.Point(21, 335);
            this.uiButtonSetting2.Name = "uiButtonSetting2";
            this.uiButtonSetting2.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSetting2.TabIndex = 401;
            this.uiButtonSetting2.Text = "詳細設定";
            this.uiButtonSetting2.UseVisualStyleBackColor = false;
            this.uiButtonSetting2.Visible = false;
            this.uiButtonSetting2.Click += new System.EventHandler(this.UiButtonSetting2_Click);
            // 
            // uiButtonDev
            // 
            this.uiButtonDev.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonDev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDev.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDev.Location = new System.Drawing.Point(318, 341);
            this.uiButtonDev.Name = "uiButtonDev";
            this.uiButtonDev.Size = new System.Drawing.Size(130, 28);
            this.uiButtonDev.TabIndex = 502;
            this.uiButtonDev.Text = "開発モード";
            this.uiButtonDev.UseVisualStyleBackColor = false;
            this.uiButtonDev.Visible = false;
            this.uiButtonDev.Click += new System.EventHandler(this.UiButtonDev_Click);
            // 
            // uiTextPwdForDev
            // 
            this.uiTextPwdForDev.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPwdForDev.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPwdForDev.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPwdForDev.Location = new System.Drawing.Point(173, 341);
            this.uiTextPwdForDev.Name = "uiTextPwdForDev";
            this.uiTextPwdForDev.PasswordChar = '*';
            this.uiTextPwdForDev.Size = new System.Drawing.Size(139, 28);
            this.uiTextPwdForDev.TabIndex = 501;
            this.uiTextPwdForDev.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(840, 152);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1213, 398);
            this.tabControl1.TabIndex = 404;
            this.tabControl1.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.Stabbutton1);
            this.tabPage1.Controls.Add(this.test01Button);
            this.tabPage1.Controls.Add(this.test02Button);
            this.tabPage1.Controls.Add(this.testButton03);
            this.tabPage1.Controls.Add(this.testButton04);
            this.tabPage1.Controls.Add(this.Stabbutton2);
            this.tabPage1.Controls.Add(this.Stabbutton3);
            this.tabPage1.Controls.Add(this.testButton05);
            this.tabPage1.Controls.Add(this.testButton06);
            this.tabPage1.Controls.Add(this.Stabbutton4);
            this.tabPage1.Controls.Add(this.Stabbutton5);
            this.tabPage1.Controls.Add(this.uiLabelWorkerCode);
            this.tabPage1.Controls.Add(this.Stabbutton6);
            this.tabPage1.Controls.Add(this.uiTextWorkerCode);
            this.tabPage1.Controls.Add(this.Stabbutton7);
            this.tabPage1.Controls.Add(this.Stabbutton9);
            this.tabPage1.Controls.Add(this.Stabbutton8);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1205, 372);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.uiLabelGuide04);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.uiPanelGroup3);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.uiTextRegisteredDate);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.uiTextRegisteredCompanyName);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1205, 372);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.uiButtonWorker);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.uiButtonCompany);
            this.tabPage3.Controls.Add(this.uiLabelGuide05);
            this.tabPage3.Controls.Add(this.uiLabelGuide06);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1205, 372);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1205, 372);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // uiTabForDev
            // 
            this.uiTabForDev.Controls.Add(this.tabPage5);
            this.uiTabForDev.Controls.Add(this.tabPage6);
            this.uiTabForDev.Location = new System.Drawing.Point(9, 3);
            this.uiTabForDev.Name = "uiTabForDev";
            this.uiTabForDev.SelectedIndex = 0;
            this.uiTabForDev.Size = new System.Drawing.Size(740, 268);
            this.uiTabForDev.TabIndex = 601;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.uiGridDbVersion);
            this.tabPage5.Controls.Add(this.uiTextRevision);
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Controls.Add(this.uiTextTemporaryDbVersion);
            this.tabPage5.Controls.Add(this.uiTextConstructionDbVersion);
            this.tabPage5.Controls.Add(this.uiTextCompanyDbVersion);
            this.tabPage5.Controls.Add(this.uiTextIndexDbVersion);
            this.tabPage5.Controls.Add(this.uiTextSelectedFileDbVersion);
            this.tabPage5.Controls.Add(this.label16);
            this.tabPage5.Controls.Add(this.uiButtonSetDbVersion);
            this.tabPage5.Controls.Add(this.uiTextNewDbVersion);
            this.tabPage5.Controls.Add(this.uiTextFileName);
            this.tabPage5.Controls.Add(this.label15);
            this.tabPage5.Controls.Add(this.uiButtonSelectFile);
            this.tabPage5.Controls.Add(this.label14);
            this.tabPage5.Controls.Add(this.label13);
            this.tabPage5.Controls.Add(this.label12);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(732, 242);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "DBファイルVersion";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // uiGridDbVersion
            // 
            this.uiGridDbVersion.AllowUserToAddRows = false;
            this.uiGridDbVersion.AllowUserToDeleteRows = false;
            this.uiGridDbVersion.AllowUserToOrderColumns = true;
            this.uiGridDbVersion.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.uiGridDbVersion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridDbVersion.Location = new System.Drawing.Point(32, 130);
            this.uiGridDbVersion.Name = "uiGridDbVersion";
            this.uiGridDbVersion.ReadOnly = true;
            this.uiGridDbVersion.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.uiGridDbVersion.RowTemplate.Height = 21;
            this.uiGridDbVersion.RowTemplate.ReadOnly = true;
            this.uiGridDbVersion.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.uiGridDbVersion.ShowCellErrors = false;
            this.uiGridDbVersion.ShowCellToolTips = false;
            this.uiGridDbVersion.ShowEditingIcon = false;
            this.uiGridDbVersion.ShowRowErrors = false;
            this.uiGridDbVersion.Size = new System.Drawing.Size(270, 106);
            this.uiGridDbVersion.TabIndex = 627;
            // 
            // uiTextRevision
            // 
            this.uiTextRevision.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextRevision.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRevision.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextRevision.Location = new System.Drawing.Point(175, 20);
            this.uiTextRevision.Name = "uiTextRevision";
            this.uiTextRevision.ReadOnly = true;
            this.uiTextRevision.Size = new System.Drawing.Size(109, 12);
            this.uiTextRevision.TabIndex = 611;
            this.uiTextRevision.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(30, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 12);
            this.label17.TabIndex = 415;
            this.label17.Text = "Application Revision";
            // 
            // uiTextTemporaryDbVersion
            // 
            this.uiTextTemporaryDbVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextTemporaryDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTemporaryDbVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextTemporaryDbVersion.Location = new System.Drawing.Point(175, 100);
            this.uiTextTemporaryDbVersion.Name = "uiTextTemporaryDbVersion";
            this.uiTextTemporaryDbVersion.ReadOnly = true;
            this.uiTextTemporaryDbVersion.Size = new System.Drawing.Size(109, 12);
            this.uiTextTemporaryDbVersion.TabIndex = 615;
            this.uiTextTemporaryDbVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiTextConstructionDbVersion
            // 
            this.uiTextConstructionDbVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionDbVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextConstructionDbVersion.Location = new System.Drawing.Point(175, 80);
            this.uiTextConstructionDbVersion.Name = "uiTextConstructionDbVersion";
            this.uiTextConstructionDbVersion.ReadOnly = true;
            this.uiTextConstructionDbVersion.Size = new System.Drawing.Size(109, 12);
            this.uiTextConstructionDbVersion.TabIndex = 614;
            this.uiTextConstructionDbVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiTextCompanyDbVersion
            // 
            this.uiTextCompanyDbVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextCompanyDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompanyDbVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextCompanyDbVersion.Location = new System.Drawing.Point(175, 60);
            this.uiTextCompanyDbVersion.Name = "uiTextCompanyDbVersion";
            this.uiTextCompanyDbVersion.ReadOnly = true;
            this.uiTextCompanyDbVersion.Size = new System.Drawing.Size(109, 12);
            this.uiTextCompanyDbVersion.TabIndex = 613;
            this.uiTextCompanyDbVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiTextIndexDbVersion
            // 
            this.uiTextIndexDbVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextIndexDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextIndexDbVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextIndexDbVersion.Location = new System.Drawing.Point(175, 40);
            this.uiTextIndexDbVersion.Name = "uiTextIndexDbVersion";
            this.uiTextIndexDbVersion.ReadOnly = true;
            this.uiTextIndexDbVersion.Size = new System.Drawing.Size(109, 12);
            this.uiTextIndexDbVersion.TabIndex = 612;
            this.uiTextIndexDbVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiTextSelectedFileDbVersion
            // 
            this.uiTextSelectedFileDbVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextSelectedFileDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSelectedFileDbVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextSelectedFileDbVersion.Location = new System.Drawing.Point(604, 48);
            this.uiTextSelectedFileDbVersion.Name = "uiTextSelectedFileDbVersion";
            this.uiTextSelectedFileDbVersion.ReadOnly = true;
            this.uiTextSelectedFileDbVersion.Size = new System.Drawing.Size(109, 12);
            this.uiTextSelectedFileDbVersion.TabIndex = 623;
            this.uiTextSelectedFileDbVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(430, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(144, 12);
            this.label16.TabIndex = 409;
            this.label16.Text = "選択したファイルのDbVersion";
            // 
            // uiButtonSetDbVersion
            // 
            this.uiButtonSetDbVersion.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSetDbVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSetDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSetDbVersion.Location = new System.Drawing.Point(604, 117);
            this.uiButtonSetDbVersion.Name = "uiButtonSetDbVersion";
            this.uiButtonSetDbVersion.Size = new System.Drawing.Size(109, 23);
            this.uiButtonSetDbVersion.TabIndex = 626;
            this.uiButtonSetDbVersion.Text = "Versionを更新する";
            this.uiButtonSetDbVersion.UseVisualStyleBackColor = true;
            this.uiButtonSetDbVersion.Click += new System.EventHandler(this.UiButtonSetDbVersion_Click);
            // 
            // uiTextNewDbVersion
            // 
            this.uiTextNewDbVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextNewDbVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextNewDbVersion.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextNewDbVersion.Location = new System.Drawing.Point(604, 76);
            this.uiTextNewDbVersion.Name = "uiTextNewDbVersion";
            this.uiTextNewDbVersion.Size = new System.Drawing.Size(109, 19);
            this.uiTextNewDbVersion.TabIndex = 625;
            this.uiTextNewDbVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextFileName.Location = new System.Drawing.Point(432, 17);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.ReadOnly = true;
            this.uiTextFileName.Size = new System.Drawing.Size(281, 12);
            this.uiTextFileName.TabIndex = 622;
            this.uiTextFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(430, 78);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(171, 12);
            this.label15.TabIndex = 404;
            this.label15.Text = "新しいDbVersionの値（半角数値）";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.Location = new System.Drawing.Point(337, 12);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(79, 23);
            this.uiButtonSelectFile.TabIndex = 621;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = true;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(30, 100);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 12);
            this.label14.TabIndex = 3;
            this.label14.Text = "tempoorary.sqlite3";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(30, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(104, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "construction.sqlite3";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(30, 60);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "company.sqlite3";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(30, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "index.sqlite3";
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(732, 242);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // uiPanelForDev
            // 
            this.uiPanelForDev.Controls.Add(this.uiTabForDev);
            this.uiPanelForDev.Location = new System.Drawing.Point(15, 381);
            this.uiPanelForDev.Name = "uiPanelForDev";
            this.uiPanelForDev.Size = new System.Drawing.Size(800, 274);
            this.uiPanelForDev.TabIndex = 503;
            this.uiPanelForDev.Visible = false;
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiPanelForDev);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.uiTextPwdForDev);
            this.Controls.Add(this.uiButtonDev);
            this.Controls.Add(this.uiButtonSetting2);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.UiButtonSaveData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.UiButtonSelectKyosaiKeiyakuCode);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.UiButtonClose);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiPanelGroup1);
            this.Controls.Add(this.uiPanelGroup2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 設定の確認・変更";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingForm_FormClosing);
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.VisibleChanged += new System.EventHandler(this.SettingForm_VisibleChanged);
            this.uiPanelGroup1.ResumeLayout(false);
            this.uiPanelGroup1.PerformLayout();
            this.uiPanelGroup2.ResumeLayout(false);
            this.uiPanelGroup2.PerformLayout();
            this.uiPanelGroup3.ResumeLayout(false);
            this.uiPanelGroup3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.uiTabForDev.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridDbVersion)).EndInit();
            this.uiPanelForDev.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button UiButtonClose;
        private System.Windows.Forms.TextBox uiTextRegisteredCompanyName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button UiButtonSelectKyosaiKeiyakuCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton uiRadioCirleOnCcus;
        private System.Windows.Forms.RadioButton uiRadioCircleOnManualInput;
        private System.Windows.Forms.RadioButton uiRadioPasswordPrevious;
        private System.Windows.Forms.RadioButton uiRadioPasswordEachTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton uiRadioRerportNone;
        private System.Windows.Forms.RadioButton uiRadioReportItself;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox uiTextRegisteredDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button UiButtonSaveData;
        private System.Windows.Forms.Button test01Button;
        private System.Windows.Forms.Button test02Button;
        private System.Windows.Forms.Button testButton03;
        private System.Windows.Forms.Button testButton04;
        private System.Windows.Forms.Panel uiPanelGroup1;
        private System.Windows.Forms.Panel uiPanelGroup2;
        private System.Windows.Forms.Panel uiPanelGroup3;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Button Stabbutton1;
        private System.Windows.Forms.Button Stabbutton2;
        private System.Windows.Forms.Button Stabbutton3;
        private System.Windows.Forms.Button testButton05;
        private System.Windows.Forms.Button testButton06;
        private System.Windows.Forms.Button Stabbutton4;
        private System.Windows.Forms.Button Stabbutton5;
        private System.Windows.Forms.Button Stabbutton6;
        private System.Windows.Forms.Button Stabbutton7;
        private System.Windows.Forms.Button Stabbutton8;
        private System.Windows.Forms.Button Stabbutton9;
        private System.Windows.Forms.TextBox uiTextWorkerCode;
        private System.Windows.Forms.Label uiLabelWorkerCode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Button uiButtonWorker;
        private System.Windows.Forms.Button uiButtonCompany;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Button uiButtonSetting2;
        private System.Windows.Forms.Button uiButtonDev;
        private System.Windows.Forms.TextBox uiTextPwdForDev;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabControl uiTabForDev;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TextBox uiTextTemporaryDbVersion;
        private System.Windows.Forms.TextBox uiTextConstructionDbVersion;
        private System.Windows.Forms.TextBox uiTextCompanyDbVersion;
        private System.Windows.Forms.TextBox uiTextIndexDbVersion;
        private System.Windows.Forms.TextBox uiTextSelectedFileDbVersion;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button uiButtonSetDbVersion;
        private System.Windows.Forms.TextBox uiTextNewDbVersion;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Panel uiPanelForDev;
        private System.Windows.Forms.TextBox uiTextRevision;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DataGridView uiGridDbVersion;
    }
}
