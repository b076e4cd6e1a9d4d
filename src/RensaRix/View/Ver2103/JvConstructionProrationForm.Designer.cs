namespace RensaRix.View.Ver2103
{
    partial class JvConstructionProrationForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.uiTextSiteId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionCodeKizon = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uiTextConstructionDate = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionDateKizon = new System.Windows.Forms.Label();
            this.uiLabelReportingPeriod = new System.Windows.Forms.Label();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uiTextSubCompany = new System.Windows.Forms.TextBox();
            this.uiButtonBranchSelection = new System.Windows.Forms.Button();
            this.uiLabelWorkingDayCount = new System.Windows.Forms.Label();
            this.uiTextTotalDays = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.uiTextProrationConstructionSelection = new System.Windows.Forms.TextBox();
            this.uiButtonProrationConstructionSelection = new System.Windows.Forms.Button();
            this.uiButtonProrationConstructionAdd = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.uiTextInputProrateStampsSum = new System.Windows.Forms.TextBox();
            this.uiGridDestinationConstructionTemp = new System.Windows.Forms.DataGridView();
            this.uiButtonDeleteRow = new System.Windows.Forms.Button();
            this.uiButtonUndoGrid = new BrisaTra.UndoControls.UndoGridButton();
            this.uiButtonSaveTemp = new System.Windows.Forms.Button();
            this.uiLabelPassword1 = new System.Windows.Forms.Label();
            this.uiTextPassword1 = new System.Windows.Forms.TextBox();
            this.uiPictEye = new System.Windows.Forms.PictureBox();
            this.uiLabelPassword2 = new System.Windows.Forms.Label();
            this.uiTextPassword2 = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiButtonExecuteProration = new System.Windows.Forms.Button();
            this.uiLabelComment = new System.Windows.Forms.Label();
            this.uiPanelBottom = new System.Windows.Forms.Panel();
            this.uiLabelWorkerList = new System.Windows.Forms.Label();
            this.uiButtonDisplay = new System.Windows.Forms.Button();
            this.uiPanelFirstCompanyList = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.uiGridLeft = new System.Windows.Forms.DataGridView();
            this.uiButtonAdd = new System.Windows.Forms.Button();
            this.uiButtonRemove = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.uiGridRight = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.uiTextSubCompanyName = new System.Windows.Forms.TextBox();
            this.uiTextSubCompanyDays = new System.Windows.Forms.TextBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.uiLabelGuide12 = new System.Windows.Forms.Label();
            this.uiLabelGuide13 = new System.Windows.Forms.Label();
            this.uiLabelGuide14 = new System.Windows.Forms.Label();
            this.uiLabelGuide15 = new System.Windows.Forms.Label();
            this.uiLabelGuide16 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridDestinationConstructionTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridRight)).BeginInit();
            this.uiPanelBottom.SuspendLayout();
            this.uiPanelFirstCompanyList.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(400, 33);
            this.uiLabelTitle.TabIndex = 0;
            this.uiLabelTitle.Text = "JV工事按分";
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1070, 2);
            this.uiTitleSeparater.TabIndex = 1;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Location = new System.Drawing.Point(810, 15);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 30);
            this.uiButtonManual.TabIndex = 2;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Location = new System.Drawing.Point(955, 15);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 30);
            this.uiButtonClose.TabIndex = 3;
            this.uiButtonClose.Text = "閉じる";
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.AutoSize = false;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(15, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "元請事業主";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(130, 70);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(400, 23);
            this.uiTextKyosaiKeiyakuName.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.AutoSize = false;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(560, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "現場ID";
            // 
            // uiTextSiteId
            // 
            this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSiteId.ReadOnly = true;
            this.uiTextSiteId.BackColor = System.Drawing.Color.White;
            this.uiTextSiteId.Location = new System.Drawing.Point(645, 70);
            this.uiTextSiteId.Name = "uiTextSiteId";
            this.uiTextSiteId.Size = new System.Drawing.Size(200, 23);
            this.uiTextSiteId.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.AutoSize = false;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(15, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "工事番号";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.Location = new System.Drawing.Point(130, 105);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.Size = new System.Drawing.Size(200, 23);
            this.uiTextConstructionCode.TabIndex = 9;
            // 
            // uiLabelConstructionCodeKizon
            // 
            this.uiLabelConstructionCodeKizon.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCodeKizon.AutoSize = false;
            this.uiLabelConstructionCodeKizon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelConstructionCodeKizon.Location = new System.Drawing.Point(335, 107);
            this.uiLabelConstructionCodeKizon.Name = "uiLabelConstructionCodeKizon";
            this.uiLabelConstructionCodeKizon.Size = new System.Drawing.Size(60, 20);
            this.uiLabelConstructionCodeKizon.TabIndex = 10;
            this.uiLabelConstructionCodeKizon.Text = "（既存）";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.AutoSize = false;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(400, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 20);
            this.label4.TabIndex = 11;
            this.label4.Text = "工事名";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.Location = new System.Drawing.Point(475, 105);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.Size = new System.Drawing.Size(600, 23);
            this.uiTextConstructionName.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.AutoSize = false;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(15, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "工期";
            // 
            // uiTextConstructionDate
            // 
            this.uiTextConstructionDate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionDate.ReadOnly = true;
            this.uiTextConstructionDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionDate.Location = new System.Drawing.Point(130, 140);
            this.uiTextConstructionDate.Name = "uiTextConstructionDate";
            this.uiTextConstructionDate.Size = new System.Drawing.Size(260, 23);
            this.uiTextConstructionDate.TabIndex = 14;
            // 
            // uiLabelConstructionDateKizon
            // 
            this.uiLabelConstructionDateKizon.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionDateKizon.AutoSize = false;
            this.uiLabelConstructionDateKizon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelConstructionDateKizon.Location = new System.Drawing.Point(395, 142);
            this.uiLabelConstructionDateKizon.Name = "uiLabelConstructionDateKizon";
            this.uiLabelConstructionDateKizon.Size = new System.Drawing.Size(60, 20);
            this.uiLabelConstructionDateKizon.TabIndex = 15;
            this.uiLabelConstructionDateKizon.Text = "（既存）";
            // 
            // uiLabelReportingPeriod
            // 
            this.uiLabelReportingPeriod.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingPeriod.AutoSize = false;
            this.uiLabelReportingPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelReportingPeriod.Location = new System.Drawing.Point(475, 142);
            this.uiLabelReportingPeriod.Name = "uiLabelReportingPeriod";
            this.uiLabelReportingPeriod.Size = new System.Drawing.Size(80, 20);
            this.uiLabelReportingPeriod.TabIndex = 16;
            this.uiLabelReportingPeriod.Text = "対象期間";
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.FormattingEnabled = true;
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(560, 140);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(250, 24);
            this.uiComboSelectableSpan.TabIndex = 17;
            this.uiComboSelectableSpan.SelectedIndexChanged += new System.EventHandler(this.UiComboSelectableSpan_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.AutoSize = false;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Location = new System.Drawing.Point(15, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 20);
            this.label7.TabIndex = 18;
            this.label7.Text = "下請事業主";
            // 
            // uiTextSubCompany
            // 
            this.uiTextSubCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubCompany.ReadOnly = true;
            this.uiTextSubCompany.BackColor = System.Drawing.Color.White;
            this.uiTextSubCompany.Location = new System.Drawing.Point(130, 180);
            this.uiTextSubCompany.Name = "uiTextSubCompany";
            this.uiTextSubCompany.Size = new System.Drawing.Size(400, 23);
            this.uiTextSubCompany.TabIndex = 19;
            // 
            // uiButtonBranchSelection
            // 
            this.uiButtonBranchSelection.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBranchSelection.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonBranchSelection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonBranchSelection.UseVisualStyleBackColor = false;
            this.uiButtonBranchSelection.Location = new System.Drawing.Point(535, 177);
            this.uiButtonBranchSelection.Name = "uiButtonBranchSelection";
            this.uiButtonBranchSelection.Size = new System.Drawing.Size(80, 28);
            this.uiButtonBranchSelection.TabIndex = 20;
            this.uiButtonBranchSelection.Text = "選択";
            this.uiButtonBranchSelection.Click += new System.EventHandler(this.UiButtonBranchSelection_Click);
            // 
            // uiLabelWorkingDayCount
            // 
            this.uiLabelWorkingDayCount.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkingDayCount.AutoSize = false;
            this.uiLabelWorkingDayCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelWorkingDayCount.Location = new System.Drawing.Point(640, 182);
            this.uiLabelWorkingDayCount.Name = "uiLabelWorkingDayCount";
            this.uiLabelWorkingDayCount.Size = new System.Drawing.Size(90, 20);
            this.uiLabelWorkingDayCount.TabIndex = 21;
            this.uiLabelWorkingDayCount.Text = "就労日数";
            // 
            // uiTextTotalDays
            // 
            this.uiTextTotalDays.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTotalDays.ReadOnly = true;
            this.uiTextTotalDays.BackColor = System.Drawing.Color.White;
            this.uiTextTotalDays.Location = new System.Drawing.Point(735, 180);
            this.uiTextTotalDays.Name = "uiTextTotalDays";
            this.uiTextTotalDays.Size = new System.Drawing.Size(100, 23);
            this.uiTextTotalDays.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.AutoSize = false;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Location = new System.Drawing.Point(15, 217);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 20);
            this.label8.TabIndex = 23;
            this.label8.Text = "按分先工事";
            // 
            // uiTextProrationConstructionSelection
            // 
            this.uiTextProrationConstructionSelection.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextProrationConstructionSelection.ReadOnly = true;
            this.uiTextProrationConstructionSelection.BackColor = System.Drawing.Color.White;
            this.uiTextProrationConstructionSelection.Location = new System.Drawing.Point(130, 215);
            this.uiTextProrationConstructionSelection.Name = "uiTextProrationConstructionSelection";
            this.uiTextProrationConstructionSelection.Size = new System.Drawing.Size(400, 23);
            this.uiTextProrationConstructionSelection.TabIndex = 24;
            // 
            // uiButtonProrationConstructionSelection
            // 
            this.uiButtonProrationConstructionSelection.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonProrationConstructionSelection.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonProrationConstructionSelection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonProrationConstructionSelection.UseVisualStyleBackColor = false;
            this.uiButtonProrationConstructionSelection.Location = new System.Drawing.Point(535, 212);
            this.uiButtonProrationConstructionSelection.Name = "uiButtonProrationConstructionSelection";
            this.uiButtonProrationConstructionSelection.Size = new System.Drawing.Size(80, 28);
            this.uiButtonProrationConstructionSelection.TabIndex = 25;
            this.uiButtonProrationConstructionSelection.Text = "選択";
            this.uiButtonProrationConstructionSelection.Click += new System.EventHandler(this.UiButtonProrationConstructionSelection_Click);
            // 
            // uiButtonProrationConstructionAdd
            // 
            this.uiButtonProrationConstructionAdd.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonProrationConstructionAdd.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonProrationConstructionAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonProrationConstructionAdd.UseVisualStyleBackColor = false;
            this.uiButtonProrationConstructionAdd.Location = new System.Drawing.Point(620, 212);
            this.uiButtonProrationConstructionAdd.Name = "uiButtonProrationConstructionAdd";
            this.uiButtonProrationConstructionAdd.Size = new System.Drawing.Size(80, 28);
            this.uiButtonProrationConstructionAdd.TabIndex = 26;
            this.uiButtonProrationConstructionAdd.Text = "追加";
            this.uiButtonProrationConstructionAdd.Click += new System.EventHandler(this.UiButtonProrationConstructionAdd_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.AutoSize = false;
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.Location = new System.Drawing.Point(720, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 20);
            this.label9.TabIndex = 27;
            this.label9.Text = "入力済／日数";
            // 
            // uiTextInputProrateStampsSum
            // 
            this.uiTextInputProrateStampsSum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInputProrateStampsSum.ReadOnly = true;
            this.uiTextInputProrateStampsSum.BackColor = System.Drawing.Color.White;
            this.uiTextInputProrateStampsSum.Location = new System.Drawing.Point(835, 215);
            this.uiTextInputProrateStampsSum.Name = "uiTextInputProrateStampsSum";
            this.uiTextInputProrateStampsSum.Size = new System.Drawing.Size(150, 23);
            this.uiTextInputProrateStampsSum.TabIndex = 28;
            // 
            // uiGridDestinationConstructionTemp
            // 
            this.uiGridDestinationConstructionTemp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridDestinationConstructionTemp.AllowUserToAddRows = false;
            this.uiGridDestinationConstructionTemp.AllowUserToDeleteRows = false;
            this.uiGridDestinationConstructionTemp.BackgroundColor = System.Drawing.Color.White;
            this.uiGridDestinationConstructionTemp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridDestinationConstructionTemp.RowTemplate.Height = 21;
            this.uiGridDestinationConstructionTemp.Location = new System.Drawing.Point(15, 250);
            this.uiGridDestinationConstructionTemp.Name = "uiGridDestinationConstructionTemp";
            this.uiGridDestinationConstructionTemp.Size = new System.Drawing.Size(1070, 200);
            this.uiGridDestinationConstructionTemp.TabIndex = 29;
            this.uiGridDestinationConstructionTemp.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.UiGridDestinationConstructionTemp_CellFormatting);
            this.uiGridDestinationConstructionTemp.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.UiGridDestinationConstructionTemp_EditingControlShowing);
            this.uiGridDestinationConstructionTemp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.UiGridDestinationConstructionTemp_CellValidating);
            this.uiGridDestinationConstructionTemp.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridDestinationConstructionTemp_CellValidated);
            this.uiGridDestinationConstructionTemp.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridDestinationConstructionTemp_RowEnter);
            // 
            // uiButtonDeleteRow
            // 
            this.uiButtonDeleteRow.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteRow.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonDeleteRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteRow.UseVisualStyleBackColor = false;
            this.uiButtonDeleteRow.Location = new System.Drawing.Point(15, 455);
            this.uiButtonDeleteRow.Name = "uiButtonDeleteRow";
            this.uiButtonDeleteRow.Size = new System.Drawing.Size(100, 28);
            this.uiButtonDeleteRow.TabIndex = 30;
            this.uiButtonDeleteRow.Text = "行削除";
            this.uiButtonDeleteRow.Click += new System.EventHandler(this.UiButtonDeleteRow_Click);
            // 
            // uiButtonUndoGrid
            // 
            this.uiButtonUndoGrid.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonUndoGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonUndoGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonUndoGrid.UseVisualStyleBackColor = false;
            this.uiButtonUndoGrid.Location = new System.Drawing.Point(120, 455);
            this.uiButtonUndoGrid.Name = "uiButtonUndoGrid";
            this.uiButtonUndoGrid.Size = new System.Drawing.Size(100, 28);
            this.uiButtonUndoGrid.TabIndex = 31;
            this.uiButtonUndoGrid.Text = "元に戻す";
            this.uiButtonUndoGrid.Click += new System.EventHandler(this.UiButtonUndoGrid_Click);
            // 
            // uiButtonSaveTemp
            // 
            this.uiButtonSaveTemp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSaveTemp.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSaveTemp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSaveTemp.UseVisualStyleBackColor = false;
            this.uiButtonSaveTemp.Location = new System.Drawing.Point(955, 455);
            this.uiButtonSaveTemp.Name = "uiButtonSaveTemp";
            this.uiButtonSaveTemp.Size = new System.Drawing.Size(130, 28);
            this.uiButtonSaveTemp.TabIndex = 32;
            this.uiButtonSaveTemp.Text = "一時保存";
            this.uiButtonSaveTemp.Click += new System.EventHandler(this.UiButtonSaveTemp_Click);
            // 
            // uiLabelPassword1
            // 
            this.uiLabelPassword1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword1.AutoSize = false;
            this.uiLabelPassword1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelPassword1.Location = new System.Drawing.Point(15, 497);
            this.uiLabelPassword1.Name = "uiLabelPassword1";
            this.uiLabelPassword1.Size = new System.Drawing.Size(110, 20);
            this.uiLabelPassword1.TabIndex = 33;
            this.uiLabelPassword1.Text = "パスワード";
            // 
            // uiTextPassword1
            // 
            this.uiTextPassword1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword1.UseSystemPasswordChar = true;
            this.uiTextPassword1.Location = new System.Drawing.Point(130, 495);
            this.uiTextPassword1.Name = "uiTextPassword1";
            this.uiTextPassword1.Size = new System.Drawing.Size(200, 23);
            this.uiTextPassword1.TabIndex = 34;
            // 
            // uiPictEye
            // 
            this.uiPictEye.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiPictEye.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.uiPictEye.Location = new System.Drawing.Point(335, 495);
            this.uiPictEye.Name = "uiPictEye";
            this.uiPictEye.Size = new System.Drawing.Size(23, 23);
            this.uiPictEye.TabIndex = 35;
            // 
            // uiLabelPassword2
            // 
            this.uiLabelPassword2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword2.AutoSize = false;
            this.uiLabelPassword2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelPassword2.Location = new System.Drawing.Point(380, 497);
            this.uiLabelPassword2.Name = "uiLabelPassword2";
            this.uiLabelPassword2.Size = new System.Drawing.Size(150, 20);
            this.uiLabelPassword2.TabIndex = 36;
            this.uiLabelPassword2.Text = "パスワード（確認）";
            // 
            // uiTextPassword2
            // 
            this.uiTextPassword2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword2.UseSystemPasswordChar = true;
            this.uiTextPassword2.Location = new System.Drawing.Point(535, 495);
            this.uiTextPassword2.Name = "uiTextPassword2";
            this.uiTextPassword2.Size = new System.Drawing.Size(200, 23);
            this.uiTextPassword2.TabIndex = 37;
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.AutoSize = false;
            this.uiLabelOutputFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(15, 532);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(110, 20);
            this.uiLabelOutputFolder.TabIndex = 38;
            this.uiLabelOutputFolder.Text = "出力先";
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.ReadOnly = true;
            this.uiTextOutputFolder.BackColor = System.Drawing.Color.White;
            this.uiTextOutputFolder.Location = new System.Drawing.Point(130, 530);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(605, 23);
            this.uiTextOutputFolder.TabIndex = 39;
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(740, 527);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(80, 28);
            this.uiButtonSelectFolder.TabIndex = 40;
            this.uiButtonSelectFolder.Text = "参照";
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiButtonExecuteProration
            // 
            this.uiButtonExecuteProration.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecuteProration.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExecuteProration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecuteProration.UseVisualStyleBackColor = false;
            this.uiButtonExecuteProration.Location = new System.Drawing.Point(955, 527);
            this.uiButtonExecuteProration.Name = "uiButtonExecuteProration";
            this.uiButtonExecuteProration.Size = new System.Drawing.Size(130, 28);
            this.uiButtonExecuteProration.TabIndex = 41;
            this.uiButtonExecuteProration.Text = "按分実行";
            this.uiButtonExecuteProration.Click += new System.EventHandler(this.UiButtonExecuteProration_Click);
            // 
            // uiLabelComment
            // 
            this.uiLabelComment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelComment.AutoSize = false;
            this.uiLabelComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelComment.Location = new System.Drawing.Point(15, 565);
            this.uiLabelComment.Name = "uiLabelComment";
            this.uiLabelComment.Size = new System.Drawing.Size(1070, 20);
            this.uiLabelComment.TabIndex = 42;
            // 
            // uiPanelBottom
            // 
            this.uiPanelBottom.Controls.Add(this.uiLabelWorkerList);
            this.uiPanelBottom.Controls.Add(this.uiButtonDisplay);
            this.uiPanelBottom.Controls.Add(this.uiPanelFirstCompanyList);
            this.uiPanelBottom.Controls.Add(this.uiLabelGuide14);
            this.uiPanelBottom.Controls.Add(this.uiLabelGuide15);
            this.uiPanelBottom.Controls.Add(this.uiLabelGuide16);
            this.uiPanelBottom.Location = new System.Drawing.Point(0, 590);
            this.uiPanelBottom.Name = "uiPanelBottom";
            this.uiPanelBottom.Size = new System.Drawing.Size(1100, 88);
            this.uiPanelBottom.TabIndex = 43;
            // 
            // uiLabelWorkerList
            // 
            this.uiLabelWorkerList.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerList.AutoSize = false;
            this.uiLabelWorkerList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelWorkerList.Location = new System.Drawing.Point(15, 12);
            this.uiLabelWorkerList.Name = "uiLabelWorkerList";
            this.uiLabelWorkerList.Size = new System.Drawing.Size(200, 20);
            this.uiLabelWorkerList.TabIndex = 44;
            this.uiLabelWorkerList.Text = "一次会社一覧";
            // 
            // uiButtonDisplay
            // 
            this.uiButtonDisplay.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDisplay.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDisplay.UseVisualStyleBackColor = false;
            this.uiButtonDisplay.Location = new System.Drawing.Point(220, 8);
            this.uiButtonDisplay.Name = "uiButtonDisplay";
            this.uiButtonDisplay.Size = new System.Drawing.Size(80, 28);
            this.uiButtonDisplay.TabIndex = 45;
            this.uiButtonDisplay.Text = "表示";
            this.uiButtonDisplay.Click += new System.EventHandler(this.UiButtonDisplay_Click);
            // 
            // uiPanelFirstCompanyList
            // 
            this.uiPanelFirstCompanyList.Visible = false;
            this.uiPanelFirstCompanyList.Controls.Add(this.label10);
            this.uiPanelFirstCompanyList.Controls.Add(this.uiGridLeft);
            this.uiPanelFirstCompanyList.Controls.Add(this.uiButtonAdd);
            this.uiPanelFirstCompanyList.Controls.Add(this.uiButtonRemove);
            this.uiPanelFirstCompanyList.Controls.Add(this.label5);
            this.uiPanelFirstCompanyList.Controls.Add(this.uiGridRight);
            this.uiPanelFirstCompanyList.Controls.Add(this.label11);
            this.uiPanelFirstCompanyList.Controls.Add(this.uiTextSubCompanyName);
            this.uiPanelFirstCompanyList.Controls.Add(this.uiTextSubCompanyDays);
            this.uiPanelFirstCompanyList.Location = new System.Drawing.Point(0, 45);
            this.uiPanelFirstCompanyList.Name = "uiPanelFirstCompanyList";
            this.uiPanelFirstCompanyList.Size = new System.Drawing.Size(1100, 390);
            this.uiPanelFirstCompanyList.TabIndex = 46;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.AutoSize = false;
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Location = new System.Drawing.Point(15, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 20);
            this.label10.TabIndex = 47;
            this.label10.Text = "一次会社";
            // 
            // uiGridLeft
            // 
            this.uiGridLeft.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridLeft.AllowUserToAddRows = false;
            this.uiGridLeft.AllowUserToDeleteRows = false;
            this.uiGridLeft.BackgroundColor = System.Drawing.Color.White;
            this.uiGridLeft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridLeft.RowTemplate.Height = 21;
            this.uiGridLeft.Location = new System.Drawing.Point(15, 30);
            this.uiGridLeft.Name = "uiGridLeft";
            this.uiGridLeft.Size = new System.Drawing.Size(460, 300);
            this.uiGridLeft.TabIndex = 48;
            this.uiGridLeft.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridLeft_CellDoubleClick);
            // 
            // uiButtonAdd
            // 
            this.uiButtonAdd.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAdd.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAdd.UseVisualStyleBackColor = false;
            this.uiButtonAdd.Location = new System.Drawing.Point(490, 120);
            this.uiButtonAdd.Name = "uiButtonAdd";
            this.uiButtonAdd.Size = new System.Drawing.Size(110, 28);
            this.uiButtonAdd.TabIndex = 49;
            this.uiButtonAdd.Text = "追加 →";
            this.uiButtonAdd.Click += new System.EventHandler(this.UiButtonAdd_Click);
            // 
            // uiButtonRemove
            // 
            this.uiButtonRemove.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonRemove.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonRemove.UseVisualStyleBackColor = false;
            this.uiButtonRemove.Location = new System.Drawing.Point(490, 160);
            this.uiButtonRemove.Name = "uiButtonRemove";
            this.uiButtonRemove.Size = new System.Drawing.Size(110, 28);
            this.uiButtonRemove.TabIndex = 50;
            this.uiButtonRemove.Text = "← 除外";
            this.uiButtonRemove.Click += new System.EventHandler(this.UiButtonRemove_Click);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.AutoSize = false;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(615, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(200, 20);
            this.label5.TabIndex = 51;
            this.label5.Text = "選択済み一次会社";
            // 
            // uiGridRight
            // 
            this.uiGridRight.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridRight.AllowUserToAddRows = false;
            this.uiGridRight.AllowUserToDeleteRows = false;
            this.uiGridRight.BackgroundColor = System.Drawing.Color.White;
            this.uiGridRight.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridRight.RowTemplate.Height = 21;
            this.uiGridRight.Location = new System.Drawing.Point(615, 30);
            this.uiGridRight.Name = "uiGridRight";
            this.uiGridRight.Size = new System.Drawing.Size(470, 300);
            this.uiGridRight.TabIndex = 52;
            this.uiGridRight.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridRight_CellDoubleClick);
            this.uiGridRight.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.UiGridRight_CellValidating);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.AutoSize = false;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Location = new System.Drawing.Point(15, 342);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 20);
            this.label11.TabIndex = 53;
            this.label11.Text = "下請事業主";
            // 
            // uiTextSubCompanyName
            // 
            this.uiTextSubCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubCompanyName.ReadOnly = true;
            this.uiTextSubCompanyName.BackColor = System.Drawing.Color.White;
            this.uiTextSubCompanyName.Location = new System.Drawing.Point(130, 340);
            this.uiTextSubCompanyName.Name = "uiTextSubCompanyName";
            this.uiTextSubCompanyName.Size = new System.Drawing.Size(400, 23);
            this.uiTextSubCompanyName.TabIndex = 54;
            // 
            // uiTextSubCompanyDays
            // 
            this.uiTextSubCompanyDays.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubCompanyDays.ReadOnly = true;
            this.uiTextSubCompanyDays.BackColor = System.Drawing.Color.White;
            this.uiTextSubCompanyDays.Location = new System.Drawing.Point(535, 340);
            this.uiTextSubCompanyDays.Name = "uiTextSubCompanyDays";
            this.uiTextSubCompanyDays.Size = new System.Drawing.Size(100, 23);
            this.uiTextSubCompanyDays.TabIndex = 55;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide01.Visible = false;
            this.uiLabelGuide01.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(560, 163);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide01.TabIndex = 56;
            this.uiLabelGuide01.Text = "按分する期間を選択します";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide02.Visible = false;
            this.uiLabelGuide02.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(130, 163);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide02.TabIndex = 57;
            this.uiLabelGuide02.Text = "工事の情報です";
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide03.Visible = false;
            this.uiLabelGuide03.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(620, 200);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide03.TabIndex = 58;
            this.uiLabelGuide03.Text = "下請事業主を選択します";
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide04.Visible = false;
            this.uiLabelGuide04.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(130, 238);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Size = new System.Drawing.Size(400, 14);
            this.uiLabelGuide04.TabIndex = 59;
            this.uiLabelGuide04.Text = "按分先の工事を選択し追加します";
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide05.Visible = false;
            this.uiLabelGuide05.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(230, 462);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(400, 14);
            this.uiLabelGuide05.TabIndex = 60;
            this.uiLabelGuide05.Text = "按分する日数をグリッドに入力します";
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide06.Visible = false;
            this.uiLabelGuide06.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(700, 462);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(250, 14);
            this.uiLabelGuide06.TabIndex = 61;
            this.uiLabelGuide06.Text = "入力内容を一時保存します";
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide07.Visible = false;
            this.uiLabelGuide07.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(130, 200);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide07.TabIndex = 62;
            this.uiLabelGuide07.Text = "下請事業主の就労日数を按分します";
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide08.Visible = false;
            this.uiLabelGuide08.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(740, 500);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Size = new System.Drawing.Size(200, 14);
            this.uiLabelGuide08.TabIndex = 63;
            this.uiLabelGuide08.Text = "パスワードを2回入力します";
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide09.Visible = false;
            this.uiLabelGuide09.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(360, 518);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Size = new System.Drawing.Size(200, 14);
            this.uiLabelGuide09.TabIndex = 64;
            this.uiLabelGuide09.Text = "パスワードの表示切替";
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide10.Visible = false;
            this.uiLabelGuide10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(825, 533);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Size = new System.Drawing.Size(120, 14);
            this.uiLabelGuide10.TabIndex = 65;
            this.uiLabelGuide10.Text = "出力先を選択します";
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide11.Visible = false;
            this.uiLabelGuide11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(955, 557);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Size = new System.Drawing.Size(130, 14);
            this.uiLabelGuide11.TabIndex = 66;
            this.uiLabelGuide11.Text = "按分を実行します";
            // 
            // uiLabelGuide12
            // 
            this.uiLabelGuide12.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide12.Visible = false;
            this.uiLabelGuide12.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide12.Location = new System.Drawing.Point(850, 72);
            this.uiLabelGuide12.Name = "uiLabelGuide12";
            this.uiLabelGuide12.Size = new System.Drawing.Size(230, 14);
            this.uiLabelGuide12.TabIndex = 67;
            this.uiLabelGuide12.Text = "現場IDは変更できません";
            // 
            // uiLabelGuide13
            // 
            this.uiLabelGuide13.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide13.Visible = false;
            this.uiLabelGuide13.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide13.Location = new System.Drawing.Point(840, 183);
            this.uiLabelGuide13.Name = "uiLabelGuide13";
            this.uiLabelGuide13.Size = new System.Drawing.Size(250, 14);
            this.uiLabelGuide13.TabIndex = 68;
            this.uiLabelGuide13.Text = "下請事業主の就労日数です";
            // 
            // uiLabelGuide14
            // 
            this.uiLabelGuide14.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide14.Visible = false;
            this.uiLabelGuide14.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide14.Location = new System.Drawing.Point(310, 55);
            this.uiLabelGuide14.Name = "uiLabelGuide14";
            this.uiLabelGuide14.Size = new System.Drawing.Size(400, 14);
            this.uiLabelGuide14.TabIndex = 69;
            this.uiLabelGuide14.Text = "一次会社を選択します";
            // 
            // uiLabelGuide15
            // 
            this.uiLabelGuide15.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide15.Visible = false;
            this.uiLabelGuide15.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide15.Location = new System.Drawing.Point(490, 100);
            this.uiLabelGuide15.Name = "uiLabelGuide15";
            this.uiLabelGuide15.Size = new System.Drawing.Size(120, 14);
            this.uiLabelGuide15.TabIndex = 70;
            this.uiLabelGuide15.Text = "選択を移動します";
            // 
            // uiLabelGuide16
            // 
            this.uiLabelGuide16.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide16.Visible = false;
            this.uiLabelGuide16.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide16.Location = new System.Drawing.Point(640, 385);
            this.uiLabelGuide16.Name = "uiLabelGuide16";
            this.uiLabelGuide16.Size = new System.Drawing.Size(400, 14);
            this.uiLabelGuide16.TabIndex = 71;
            this.uiLabelGuide16.Text = "表示順を入力します";
            // 
            // JvConstructionProrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1100, 678);
            this.Controls.Add(this.uiLabelGuide13);
            this.Controls.Add(this.uiLabelGuide12);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiPanelBottom);
            this.Controls.Add(this.uiLabelComment);
            this.Controls.Add(this.uiButtonExecuteProration);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiTextPassword2);
            this.Controls.Add(this.uiLabelPassword2);
            this.Controls.Add(this.uiPictEye);
            this.Controls.Add(this.uiTextPassword1);
            this.Controls.Add(this.uiLabelPassword1);
            this.Controls.Add(this.uiButtonSaveTemp);
            this.Controls.Add(this.uiButtonUndoGrid);
            this.Controls.Add(this.uiButtonDeleteRow);
            this.Controls.Add(this.uiGridDestinationConstructionTemp);
            this.Controls.Add(this.uiTextInputProrateStampsSum);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.uiButtonProrationConstructionAdd);
            this.Controls.Add(this.uiButtonProrationConstructionSelection);
            this.Controls.Add(this.uiTextProrationConstructionSelection);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.uiTextTotalDays);
            this.Controls.Add(this.uiLabelWorkingDayCount);
            this.Controls.Add(this.uiButtonBranchSelection);
            this.Controls.Add(this.uiTextSubCompany);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.uiComboSelectableSpan);
            this.Controls.Add(this.uiLabelReportingPeriod);
            this.Controls.Add(this.uiLabelConstructionDateKizon);
            this.Controls.Add(this.uiTextConstructionDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiLabelConstructionCodeKizon);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiTextSiteId);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelTitle);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "JvConstructionProrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JV工事按分";
            this.Load += new System.EventHandler(this.JvConstructionProrationForm_Load);
            this.Shown += new System.EventHandler(this.JvConstructionProrationForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JvConstructionProrationForm_FormClosing);
            this.SizeChanged += new System.EventHandler(this.JvConstructionProrationForm_SizeChanged);
            this.ResizeEnd += new System.EventHandler(this.JvConstructionProrationForm_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridDestinationConstructionTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridRight)).EndInit();
            this.uiPanelBottom.ResumeLayout(false);
            this.uiPanelBottom.PerformLayout();
            this.uiPanelFirstCompanyList.ResumeLayout(false);
            this.uiPanelFirstCompanyList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
