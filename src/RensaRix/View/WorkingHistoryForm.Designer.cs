namespace RensaRix.View
{
    partial class WorkingHistoryForm
    {

        /// <summary>
        /// Windows フォーム デザイナーで生成されたコード
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingHistoryForm));
            this.label8 = new System.Windows.Forms.Label();
            this.uiTextMainContractCompanyName = new System.Windows.Forms.TextBox();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiTextConstructionCompletionDate = new System.Windows.Forms.TextBox();
            this.uiTextConstructionStartingDate = new System.Windows.Forms.TextBox();
            this.label106 = new System.Windows.Forms.Label();
            this.uiLabelUpperCompanyName = new System.Windows.Forms.Label();
            this.uiLabelFirstCompanyName = new System.Windows.Forms.Label();
            this.uiLabelRemarksToReceptor = new System.Windows.Forms.Label();
            this.uiTextRemarksToReceptor = new System.Windows.Forms.TextBox();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonPreviousMonth = new System.Windows.Forms.Button();
            this.uiButtonNextMonth = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.uiComboOperationList = new System.Windows.Forms.ComboBox();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiGridWorkingHistory = new System.Windows.Forms.DataGridView();
            this.label13 = new System.Windows.Forms.Label();
            this.uiComboChangeCondition = new System.Windows.Forms.ComboBox();
            this.search1Label = new System.Windows.Forms.Label();
            this.border2Label = new System.Windows.Forms.Label();
            this.uiButtonDetailFilter = new System.Windows.Forms.Button();
            this.search2Label = new System.Windows.Forms.Label();
            this.uiTextDetailFilter = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.uiCheckBoxOwnCompany = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxUpperCompany = new System.Windows.Forms.CheckBox();
            this.uiLabelSum01 = new System.Windows.Forms.Label();
            this.uiLabelSum02 = new System.Windows.Forms.Label();
            this.uiLabelSum07 = new System.Windows.Forms.Label();
            this.uiLabelSum10 = new System.Windows.Forms.Label();
            this.uiLabelSum09 = new System.Windows.Forms.Label();
            this.uiLabelSum05 = new System.Windows.Forms.Label();
            this.uiLabelSum03 = new System.Windows.Forms.Label();
            this.uiLabelSum04 = new System.Windows.Forms.Label();
            this.uiCheckBoxRemarks = new System.Windows.Forms.CheckBox();
            this.uiLabelSum08 = new System.Windows.Forms.Label();
            this.uiLabelSum06 = new System.Windows.Forms.Label();
            this.operationPanel = new System.Windows.Forms.Panel();
            this.uiCheckBoxMemo = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxPositionName = new System.Windows.Forms.CheckBox();
            this.uiLabelGuide22 = new System.Windows.Forms.Label();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiCheckBoxShowAll = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxRegisteredAt = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxTechnicianId = new System.Windows.Forms.CheckBox();
            this.uiButtonToOne = new System.Windows.Forms.Button();
            this.uiCheckBoxDifference = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiCheckBoxCanUpdateLower = new System.Windows.Forms.CheckBox();
            this.uiButtonToZero = new System.Windows.Forms.Button();
            this.dateLabel = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiUpDownDay = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.uiButtonDelete = new System.Windows.Forms.Button();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.uiButtonDetailFilterOff = new System.Windows.Forms.Button();
            this.uiLabelSum11 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.sumPanel = new System.Windows.Forms.Panel();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.smaller01Button = new System.Windows.Forms.Button();
            this.bigger01Button = new System.Windows.Forms.Button();
            this.base01Panel = new System.Windows.Forms.Panel();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.base02Panel = new System.Windows.Forms.Panel();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide13 = new System.Windows.Forms.Label();
            this.uiLabelGuide20 = new System.Windows.Forms.Label();
            this.uiLabelGuide17 = new System.Windows.Forms.Label();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.uiLabelGuide16 = new System.Windows.Forms.Label();
            this.uiLabelGuide12 = new System.Windows.Forms.Label();
            this.uiLabelGuide14 = new System.Windows.Forms.Label();
            this.uiLabelGuide18 = new System.Windows.Forms.Label();
            this.uiLabelGuide15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.uiButtonReport = new System.Windows.Forms.Button();
            this.uiComboFirstCompanyName = new System.Windows.Forms.ComboBox();
            this.uiComboUpperCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide19 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelGuide21 = new System.Windows.Forms.Label();
            this.uiButtonUndoGrid = new BrisaTra.UndoControls.UndoGridButton();
            this.uiLabelGuide23 = new System.Windows.Forms.Label();
            this.uiButtonSabunCsv = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistory)).BeginInit();
            this.operationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiUpDownDay)).BeginInit();
            this.searchPanel.SuspendLayout();
            this.sumPanel.SuspendLayout();
            this.base01Panel.SuspendLayout();
            this.base02Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(12, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 21);
            this.label8.TabIndex = 187;
            this.label8.Text = "元請会社";
            // 
            // uiTextMainContractCompanyName
            // 
            this.uiTextMainContractCompanyName.BackColor = System.Drawing.Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMainContractCompanyName.Location = new System.Drawing.Point(158, 7);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new System.Drawing.Size(377, 21);
            this.uiTextMainContractCompanyName.TabIndex = 0;
            this.uiTextMainContractCompanyName.TabStop = false;
            this.uiTextMainContractCompanyName.Text = "1234567 000 ○×建設本社 ";
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.White;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(346, 33);
            this.uiLabelTitle.TabIndex = 210;
            this.uiLabelTitle.Text = "就労実績入力（工事別）";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(179, 66);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(377, 21);
            this.uiTextConstructionName.TabIndex = 7;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "1234567012345 ○×橋";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(33, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 21);
            this.label1.TabIndex = 211;
            this.label1.Text = "工事情報";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(33, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 21);
            this.label2.TabIndex = 213;
            this.label2.Text = "工事期間";
            // 
            // uiTextConstructionCompletionDate
            // 
            this.uiTextConstructionCompletionDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCompletionDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCompletionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCompletionDate.Location = new System.Drawing.Point(334, 99);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.ReadOnly = true;
            this.uiTextConstructionCompletionDate.Size = new System.Drawing.Size(140, 21);
            this.uiTextConstructionCompletionDate.TabIndex = 10;
            this.uiTextConstructionCompletionDate.TabStop = false;
            this.uiTextConstructionCompletionDate.Text = "2019/03/20";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.Location = new System.Drawing.Point(179, 98);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.ReadOnly = true;
            this.uiTextConstructionStartingDate.Size = new System.Drawing.Size(119, 21);
            this.uiTextConstructionStartingDate.TabIndex = 8;
            this.uiTextConstructionStartingDate.TabStop = false;
            this.uiTextConstructionStartingDate.Text = "2018/10/01";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label106.Location = new System.Drawing.Point(294, 99);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(31, 21);
            this.label106.TabIndex = 9;
            this.label106.Text = "～";
            // 
            // uiLabelUpperCompanyName
            // 
            this.uiLabelUpperCompanyName.AutoSize = true;
            this.uiLabelUpperCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelUpperCompanyName.Location = new System.Drawing.Point(672, 66);
            this.uiLabelUpperCompanyName.Name = "uiLabelUpperCompanyName";
            this.uiLabelUpperCompanyName.Size = new System.Drawing.Size(73, 21);
            this.uiLabelUpperCompanyName.TabIndex = 219;
            this.uiLabelUpperCompanyName.Text = "提出先";
            // 
            // uiLabelFirstCompanyName
            // 
            this.uiLabelFirstCompanyName.AutoSize = true;
            this.uiLabelFirstCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstCompanyName.Location = new System.Drawing.Point(672, 97);
            this.uiLabelFirstCompanyName.Name = "uiLabelFirstCompanyName";
            this.uiLabelFirstCompanyName.Size = new System.Drawing.Size(94, 21);
            this.uiLabelFirstCompanyName.TabIndex = 218;
            this.uiLabelFirstCompanyName.Text = "一次会社";
            // 
            // uiLabelRemarksToReceptor
            // 
            this.uiLabelRemarksToReceptor.AutoSize = true;
            this.uiLabelRemarksToReceptor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRemarksToReceptor.Location = new System.Drawing.Point(651, 7);
            this.uiLabelRemarksToReceptor.Name = "uiLabelRemarksToReceptor";
            this.uiLabelRemarksToReceptor.Size = new System.Drawing.Size(115, 21);
            this.uiLabelRemarksToReceptor.TabIndex = 1;
            this.uiLabelRemarksToReceptor.Text = "提出先備考";
            // 
            // uiTextRemarksToReceptor
            // 
            this.uiTextRemarksToReceptor.BackColor = System.Drawing.Color.White;
            this.uiTextRemarksToReceptor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextRemarksToReceptor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRemarksToReceptor.Location = new System.Drawing.Point(788, 3);
            this.uiTextRemarksToReceptor.MaxLength = 50;
            this.uiTextRemarksToReceptor.Name = "uiTextRemarksToReceptor";
            this.uiTextRemarksToReceptor.Size = new System.Drawing.Size(427, 28);
            this.uiTextRemarksToReceptor.TabIndex = 1;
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
            this.uiButtonClose.TabIndex = 6;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonPreviousMonth
            // 
            this.uiButtonPreviousMonth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonPreviousMonth.FlatAppearance.BorderSize = 0;
            this.uiButtonPreviousMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonPreviousMonth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonPreviousMonth.ForeColor = System.Drawing.Color.White;
            this.uiButtonPreviousMonth.Location = new System.Drawing.Point(457, 8);
            this.uiButtonPreviousMonth.Name = "uiButtonPreviousMonth";
            this.uiButtonPreviousMonth.Size = new System.Drawing.Size(60, 25);
            this.uiButtonPreviousMonth.TabIndex = 1;
            this.uiButtonPreviousMonth.Text = "前月";
            this.uiButtonPreviousMonth.UseVisualStyleBackColor = false;
            this.uiButtonPreviousMonth.Click += new System.EventHandler(this.UiButtonPreviousMonth_Click);
            // 
            // uiButtonNextMonth
            // 
            this.uiButtonNextMonth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonNextMonth.FlatAppearance.BorderSize = 0;
            this.uiButtonNextMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonNextMonth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonNextMonth.ForeColor = System.Drawing.Color.White;
            this.uiButtonNextMonth.Location = new System.Drawing.Point(522, 8);
            this.uiButtonNextMonth.Name = "uiButtonNextMonth";
            this.uiButtonNextMonth.Size = new System.Drawing.Size(60, 25);
            this.uiButtonNextMonth.TabIndex = 2;
            this.uiButtonNextMonth.Text = "次月";
            this.uiButtonNextMonth.UseVisualStyleBackColor = false;
            this.uiButtonNextMonth.Click += new System.EventHandler(this.UiButtonNextMonth_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(653, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 21);
            this.label10.TabIndex = 233;
            this.label10.Text = "一括処理";
            // 
            // uiComboOperationList
            // 
            this.uiComboOperationList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboOperationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboOperationList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboOperationList.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboOperationList.FormattingEnabled = true;
            this.uiComboOperationList.Items.AddRange(new object[] {
            "日付選択",
            "すべての日を",
            "月～金を",
            "月～土を",
            "------",
            "チェックした行を",
            "削除した行を",
            "すべての行を"});
            this.uiComboOperationList.Location = new System.Drawing.Point(788, 2);
            this.uiComboOperationList.Name = "uiComboOperationList";
            this.uiComboOperationList.Size = new System.Drawing.Size(204, 29);
            this.uiComboOperationList.TabIndex = 2;
            this.uiComboOperationList.SelectedIndexChanged += new System.EventHandler(this.UiComboOperationList_SelectedIndexChanged);
            this.uiComboOperationList.SelectedValueChanged += new System.EventHandler(this.OperationCombo_SelectedValueChanged);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonSave.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSave.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 4;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 239;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiGridWorkingHistory
            // 
            this.uiGridWorkingHistory.AllowUserToAddRows = false;
            this.uiGridWorkingHistory.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistory.ColumnHeadersHeight = 28;
            this.uiGridWorkingHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiGridWorkingHistory.DefaultCellStyle = dataGridViewCellStyle2;
            this.uiGridWorkingHistory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiGridWorkingHistory.Location = new System.Drawing.Point(21, 311);
            this.uiGridWorkingHistory.Name = "uiGridWorkingHistory";
            this.uiGridWorkingHistory.ReadOnly = true;
            this.uiGridWorkingHistory.RowHeadersWidth = 25;
            this.uiGridWorkingHistory.RowTemplate.Height = 28;
            this.uiGridWorkingHistory.Size = new System.Drawing.Size(1229, 346);
            this.uiGridWorkingHistory.TabIndex = 15;
            this.uiGridWorkingHistory.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkingHistory_CellClick);
            this.uiGridWorkingHistory.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkingHistory_CellEnter);
            this.uiGridWorkingHistory.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkingHistory_CellValidated);
            this.uiGridWorkingHistory.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.UiGridWorkingHistory_CellValidating);
            this.uiGridWorkingHistory.Sorted += new System.EventHandler(this.UiGridWorkingHistory_Sorted);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(24, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(73, 21);
            this.label13.TabIndex = 0;
            this.label13.Text = "表示月";
            // 
            // uiComboChangeCondition
            // 
            this.uiComboChangeCondition.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboChangeCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboChangeCondition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboChangeCondition.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboChangeCondition.ForeColor = System.Drawing.Color.Black;
            this.uiComboChangeCondition.FormattingEnabled = true;
            this.uiComboChangeCondition.Items.AddRange(new object[] {
            "自社のみ表示",
            "他社も表示"});
            this.uiComboChangeCondition.Location = new System.Drawing.Point(158, 1);
            this.uiComboChangeCondition.Name = "uiComboChangeCondition";
            this.uiComboChangeCondition.Size = new System.Drawing.Size(148, 29);
            this.uiComboChangeCondition.TabIndex = 0;
            this.uiComboChangeCondition.SelectedIndexChanged += new System.EventHandler(this.UiComboChangeCondition_SelectedIndexChanged);
            // 
            // search1Label
            // 
            this.search1Label.AutoSize = true;
            this.search1Label.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.search1Label.Location = new System.Drawing.Point(7, 6);
            this.search1Label.Name = "search1Label";
            this.search1Label.Size = new System.Drawing.Size(94, 21);
            this.search1Label.TabIndex = 0;
            this.search1Label.Text = "詳細検索";
            // 
            // border2Label
            // 
            this.border2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.border2Label.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.border2Label.Location = new System.Drawing.Point(12, 1);
            this.border2Label.Name = "border2Label";
            this.border2Label.Size = new System.Drawing.Size(1229, 66);
            this.border2Label.TabIndex = 0;
            // 
            // uiButtonDetailFilter
            // 
            this.uiButtonDetailFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonDetailFilter.FlatAppearance.BorderSize = 0;
            this.uiButtonDetailFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDetailFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDetailFilter.ForeColor = System.Drawing.Color.White;
            this.uiButtonDetailFilter.Location = new System.Drawing.Point(456, 1);
            this.uiButtonDetailFilter.Name = "uiButtonDetailFilter";
            this.uiButtonDetailFilter.Size = new System.Drawing.Size(60, 30);
            this.uiButtonDetailFilter.TabIndex = 1;
            this.uiButtonDetailFilter.Text = "絞る";
            this.uiButtonDetailFilter.UseVisualStyleBackColor = false;
            this.uiButtonDetailFilter.Click += new System.EventHandler(this.UiButtonDetailFilter_Click);
            // 
            // search2Label
            // 
            this.search2Label.AutoSize = true;
            this.search2Label.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.search2Label.Location = new System.Drawing.Point(423, 6);
            this.search2Label.Name = "search2Label";
            this.search2Label.Size = new System.Drawing.Size(27, 21);
            this.search2Label.TabIndex = 344;
            this.search2Label.Text = "で";
            // 
            // uiTextDetailFilter
            // 
            this.uiTextDetailFilter.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextDetailFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextDetailFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextDetailFilter.Location = new System.Drawing.Point(142, 4);
            this.uiTextDetailFilter.Name = "uiTextDetailFilter";
            this.uiTextDetailFilter.ReadOnly = true;
            this.uiTextDetailFilter.Size = new System.Drawing.Size(275, 28);
            this.uiTextDetailFilter.TabIndex = 0;
            this.uiTextDetailFilter.Text = "1234567 ○×株式会社";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label16.Location = new System.Drawing.Point(12, 4);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(94, 21);
            this.label16.TabIndex = 346;
            this.label16.Text = "表示切替";
            // 
            // uiCheckBoxOwnCompany
            // 
            this.uiCheckBoxOwnCompany.AutoSize = true;
            this.uiCheckBoxOwnCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxOwnCompany.Location = new System.Drawing.Point(389, 38);
            this.uiCheckBoxOwnCompany.Name = "uiCheckBoxOwnCompany";
            this.uiCheckBoxOwnCompany.Size = new System.Drawing.Size(91, 20);
            this.uiCheckBoxOwnCompany.TabIndex = 10;
            this.uiCheckBoxOwnCompany.Text = "雇用会社";
            this.uiCheckBoxOwnCompany.UseVisualStyleBackColor = true;
            this.uiCheckBoxOwnCompany.CheckedChanged += new System.EventHandler(this.UiCheckBoxCompany01_CheckedChanged);
            // 
            // uiCheckBoxUpperCompany
            // 
            this.uiCheckBoxUpperCompany.AutoSize = true;
            this.uiCheckBoxUpperCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxUpperCompany.Location = new System.Drawing.Point(486, 39);
            this.uiCheckBoxUpperCompany.Name = "uiCheckBoxUpperCompany";
            this.uiCheckBoxUpperCompany.Size = new System.Drawing.Size(75, 20);
            this.uiCheckBoxUpperCompany.TabIndex = 11;
            this.uiCheckBoxUpperCompany.Text = "提出先";
            this.uiCheckBoxUpperCompany.UseVisualStyleBackColor = true;
            this.uiCheckBoxUpperCompany.CheckedChanged += new System.EventHandler(this.UiCheckBoxCompany02_CheckedChanged);
            // 
            // uiLabelSum01
            // 
            this.uiLabelSum01.AutoSize = true;
            this.uiLabelSum01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum01.Location = new System.Drawing.Point(12, 7);
            this.uiLabelSum01.Name = "uiLabelSum01";
            this.uiLabelSum01.Size = new System.Drawing.Size(56, 16);
            this.uiLabelSum01.TabIndex = 351;
            this.uiLabelSum01.Text = "就労者";
            // 
            // uiLabelSum02
            // 
            this.uiLabelSum02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum02.Location = new System.Drawing.Point(82, 8);
            this.uiLabelSum02.Name = "uiLabelSum02";
            this.uiLabelSum02.Size = new System.Drawing.Size(67, 16);
            this.uiLabelSum02.TabIndex = 35;
            this.uiLabelSum02.Text = "99,999人";
            this.uiLabelSum02.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelSum07
            // 
            this.uiLabelSum07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum07.Location = new System.Drawing.Point(200, 41);
            this.uiLabelSum07.Name = "uiLabelSum07";
            this.uiLabelSum07.Size = new System.Drawing.Size(67, 16);
            this.uiLabelSum07.TabIndex = 353;
            this.uiLabelSum07.Text = "99,999人";
            this.uiLabelSum07.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelSum10
            // 
            this.uiLabelSum10.AutoSize = true;
            this.uiLabelSum10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum10.Location = new System.Drawing.Point(444, 41);
            this.uiLabelSum10.Name = "uiLabelSum10";
            this.uiLabelSum10.Size = new System.Drawing.Size(72, 16);
            this.uiLabelSum10.TabIndex = 5;
            this.uiLabelSum10.Text = "雇用会社";
            // 
            // uiLabelSum09
            // 
            this.uiLabelSum09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum09.Location = new System.Drawing.Point(362, 41);
            this.uiLabelSum09.Name = "uiLabelSum09";
            this.uiLabelSum09.Size = new System.Drawing.Size(67, 16);
            this.uiLabelSum09.TabIndex = 357;
            this.uiLabelSum09.Text = "99,999枚";
            this.uiLabelSum09.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelSum05
            // 
            this.uiLabelSum05.AutoSize = true;
            this.uiLabelSum05.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum05.Location = new System.Drawing.Point(7, 37);
            this.uiLabelSum05.Name = "uiLabelSum05";
            this.uiLabelSum05.Size = new System.Drawing.Size(94, 21);
            this.uiLabelSum05.TabIndex = 4;
            this.uiLabelSum05.Text = "検索結果";
            // 
            // uiLabelSum03
            // 
            this.uiLabelSum03.AutoSize = true;
            this.uiLabelSum03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum03.Location = new System.Drawing.Point(175, 8);
            this.uiLabelSum03.Name = "uiLabelSum03";
            this.uiLabelSum03.Size = new System.Drawing.Size(72, 16);
            this.uiLabelSum03.TabIndex = 362;
            this.uiLabelSum03.Text = "証紙合計";
            // 
            // uiLabelSum04
            // 
            this.uiLabelSum04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum04.Location = new System.Drawing.Point(253, 7);
            this.uiLabelSum04.Name = "uiLabelSum04";
            this.uiLabelSum04.Size = new System.Drawing.Size(67, 16);
            this.uiLabelSum04.TabIndex = 36;
            this.uiLabelSum04.Text = "99,999枚";
            this.uiLabelSum04.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiCheckBoxRemarks
            // 
            this.uiCheckBoxRemarks.AutoSize = true;
            this.uiCheckBoxRemarks.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxRemarks.Location = new System.Drawing.Point(567, 39);
            this.uiCheckBoxRemarks.Name = "uiCheckBoxRemarks";
            this.uiCheckBoxRemarks.Size = new System.Drawing.Size(59, 20);
            this.uiCheckBoxRemarks.TabIndex = 12;
            this.uiCheckBoxRemarks.Text = "備考";
            this.uiCheckBoxRemarks.UseVisualStyleBackColor = true;
            this.uiCheckBoxRemarks.CheckedChanged += new System.EventHandler(this.UiCheckBoxRemarks_CheckedChanged);
            // 
            // uiLabelSum08
            // 
            this.uiLabelSum08.AutoSize = true;
            this.uiLabelSum08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum08.Location = new System.Drawing.Point(284, 41);
            this.uiLabelSum08.Name = "uiLabelSum08";
            this.uiLabelSum08.Size = new System.Drawing.Size(72, 16);
            this.uiLabelSum08.TabIndex = 366;
            this.uiLabelSum08.Text = "証紙合計";
            // 
            // uiLabelSum06
            // 
            this.uiLabelSum06.AutoSize = true;
            this.uiLabelSum06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum06.Location = new System.Drawing.Point(139, 41);
            this.uiLabelSum06.Name = "uiLabelSum06";
            this.uiLabelSum06.Size = new System.Drawing.Size(56, 16);
            this.uiLabelSum06.TabIndex = 45;
            this.uiLabelSum06.Text = "就労者";
            // 
            // operationPanel
            // 
            this.operationPanel.Controls.Add(this.uiCheckBoxMemo);
            this.operationPanel.Controls.Add(this.uiCheckBoxPositionName);
            this.operationPanel.Controls.Add(this.uiLabelGuide22);
            this.operationPanel.Controls.Add(this.uiLabelGuide10);
            this.operationPanel.Controls.Add(this.uiCheckBoxShowAll);
            this.operationPanel.Controls.Add(this.uiCheckBoxRegisteredAt);
            this.operationPanel.Controls.Add(this.uiCheckBoxTechnicianId);
            this.operationPanel.Controls.Add(this.uiButtonToOne);
            this.operationPanel.Controls.Add(this.uiCheckBoxDifference);
            this.operationPanel.Controls.Add(this.label3);
            this.operationPanel.Controls.Add(this.uiCheckBoxCanUpdateLower);
            this.operationPanel.Controls.Add(this.uiButtonToZero);
            this.operationPanel.Controls.Add(this.dateLabel);
            this.operationPanel.Controls.Add(this.uiLabelGuide09);
            this.operationPanel.Controls.Add(this.uiUpDownDay);
            this.operationPanel.Controls.Add(this.label16);
            this.operationPanel.Controls.Add(this.label10);
            this.operationPanel.Controls.Add(this.uiComboOperationList);
            this.operationPanel.Controls.Add(this.uiCheckBoxRemarks);
            this.operationPanel.Controls.Add(this.uiCheckBoxOwnCompany);
            this.operationPanel.Controls.Add(this.uiCheckBoxUpperCompany);
            this.operationPanel.Controls.Add(this.uiComboChangeCondition);
            this.operationPanel.Controls.Add(this.label15);
            this.operationPanel.Controls.Add(this.uiButtonDelete);
            this.operationPanel.ForeColor = System.Drawing.Color.Black;
            this.operationPanel.Location = new System.Drawing.Point(12, 77);
            this.operationPanel.Name = "operationPanel";
            this.operationPanel.Size = new System.Drawing.Size(1229, 65);
            this.operationPanel.TabIndex = 5;
            // 
            // uiCheckBoxMemo
            // 
            this.uiCheckBoxMemo.AutoSize = true;
            this.uiCheckBoxMemo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxMemo.Location = new System.Drawing.Point(729, 39);
            this.uiCheckBoxMemo.Name = "uiCheckBoxMemo";
            this.uiCheckBoxMemo.Size = new System.Drawing.Size(50, 20);
            this.uiCheckBoxMemo.TabIndex = 14;
            this.uiCheckBoxMemo.Text = "メモ";
            this.uiCheckBoxMemo.UseVisualStyleBackColor = true;
            this.uiCheckBoxMemo.CheckedChanged += new System.EventHandler(this.UiCheckBoxMemo_CheckedChanged);
            // 
            // uiCheckBoxPositionName
            // 
            this.uiCheckBoxPositionName.AutoSize = true;
            this.uiCheckBoxPositionName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxPositionName.Location = new System.Drawing.Point(259, 40);
            this.uiCheckBoxPositionName.Name = "uiCheckBoxPositionName";
            this.uiCheckBoxPositionName.Size = new System.Drawing.Size(59, 20);
            this.uiCheckBoxPositionName.TabIndex = 8;
            this.uiCheckBoxPositionName.Text = "立場";
            this.uiCheckBoxPositionName.UseVisualStyleBackColor = true;
            this.uiCheckBoxPositionName.CheckedChanged += new System.EventHandler(this.UiCheckBoxPositionName_CheckedChanged);
            // 
            // uiLabelGuide22
            // 
            this.uiLabelGuide22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide22.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide22.Location = new System.Drawing.Point(360, 2);
            this.uiLabelGuide22.Name = "uiLabelGuide22";
            this.uiLabelGuide22.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide22.Size = new System.Drawing.Size(256, 28);
            this.uiLabelGuide22.TabIndex = 396;
            this.uiLabelGuide22.Text = "他社データの編集制限を切り替えます";
            this.uiLabelGuide22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide22.Visible = false;
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(426, 40);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(232, 24);
            this.uiLabelGuide10.TabIndex = 379;
            this.uiLabelGuide10.Text = "列の表示を切り替えます。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiCheckBoxShowAll
            // 
            this.uiCheckBoxShowAll.AutoSize = true;
            this.uiCheckBoxShowAll.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxShowAll.Location = new System.Drawing.Point(785, 38);
            this.uiCheckBoxShowAll.Name = "uiCheckBoxShowAll";
            this.uiCheckBoxShowAll.Size = new System.Drawing.Size(67, 20);
            this.uiCheckBoxShowAll.TabIndex = 14;
            this.uiCheckBoxShowAll.Text = "すべて";
            this.uiCheckBoxShowAll.UseVisualStyleBackColor = true;
            this.uiCheckBoxShowAll.CheckedChanged += new System.EventHandler(this.UiCheckBoxShowAll_CheckedChanged);
            // 
            // uiCheckBoxRegisteredAt
            // 
            this.uiCheckBoxRegisteredAt.AutoSize = true;
            this.uiCheckBoxRegisteredAt.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxRegisteredAt.Location = new System.Drawing.Point(632, 39);
            this.uiCheckBoxRegisteredAt.Name = "uiCheckBoxRegisteredAt";
            this.uiCheckBoxRegisteredAt.Size = new System.Drawing.Size(91, 20);
            this.uiCheckBoxRegisteredAt.TabIndex = 13;
            this.uiCheckBoxRegisteredAt.Text = "登録日時";
            this.uiCheckBoxRegisteredAt.UseVisualStyleBackColor = true;
            this.uiCheckBoxRegisteredAt.CheckedChanged += new System.EventHandler(this.UiCheckBoxRegisteredAt_CheckedChanged);
            // 
            // uiCheckBoxTechnicianId
            // 
            this.uiCheckBoxTechnicianId.AutoSize = true;
            this.uiCheckBoxTechnicianId.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxTechnicianId.Location = new System.Drawing.Point(164, 39);
            this.uiCheckBoxTechnicianId.Name = "uiCheckBoxTechnicianId";
            this.uiCheckBoxTechnicianId.Size = new System.Drawing.Size(89, 20);
            this.uiCheckBoxTechnicianId.TabIndex = 7;
            this.uiCheckBoxTechnicianId.Text = "技能者ID";
            this.uiCheckBoxTechnicianId.UseVisualStyleBackColor = true;
            this.uiCheckBoxTechnicianId.CheckedChanged += new System.EventHandler(this.UiCheckBoxTechnicianId_CheckedChanged);
            // 
            // uiButtonToOne
            // 
            this.uiButtonToOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonToOne.FlatAppearance.BorderSize = 0;
            this.uiButtonToOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonToOne.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonToOne.ForeColor = System.Drawing.Color.White;
            this.uiButtonToOne.Location = new System.Drawing.Point(1094, 1);
            this.uiButtonToOne.Name = "uiButtonToOne";
            this.uiButtonToOne.Size = new System.Drawing.Size(64, 30);
            this.uiButtonToOne.TabIndex = 4;
            this.uiButtonToOne.Text = "1にする";
            this.uiButtonToOne.UseVisualStyleBackColor = false;
            this.uiButtonToOne.Click += new System.EventHandler(this.UiButtonToOne_Click);
            // 
            // uiCheckBoxDifference
            // 
            this.uiCheckBoxDifference.AutoSize = true;
            this.uiCheckBoxDifference.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxDifference.Location = new System.Drawing.Point(324, 39);
            this.uiCheckBoxDifference.Name = "uiCheckBoxDifference";
            this.uiCheckBoxDifference.Size = new System.Drawing.Size(59, 20);
            this.uiCheckBoxDifference.TabIndex = 9;
            this.uiCheckBoxDifference.Text = "差分";
            this.uiCheckBoxDifference.UseVisualStyleBackColor = true;
            this.uiCheckBoxDifference.CheckedChanged += new System.EventHandler(this.UiCheckBoxDifference_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(346, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 21);
            this.label3.TabIndex = 397;
            this.label3.Text = "編集範囲";
            // 
            // uiCheckBoxCanUpdateLower
            // 
            this.uiCheckBoxCanUpdateLower.AutoSize = true;
            this.uiCheckBoxCanUpdateLower.Checked = true;
            this.uiCheckBoxCanUpdateLower.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uiCheckBoxCanUpdateLower.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxCanUpdateLower.Location = new System.Drawing.Point(446, 6);
            this.uiCheckBoxCanUpdateLower.Name = "uiCheckBoxCanUpdateLower";
            this.uiCheckBoxCanUpdateLower.Size = new System.Drawing.Size(123, 20);
            this.uiCheckBoxCanUpdateLower.TabIndex = 1;
            this.uiCheckBoxCanUpdateLower.Text = "他社編集可能";
            this.uiCheckBoxCanUpdateLower.UseVisualStyleBackColor = true;
            this.uiCheckBoxCanUpdateLower.CheckedChanged += new System.EventHandler(this.UiCheckBoxCanUpdateLower_CheckedChanged);
            // 
            // uiButtonToZero
            // 
            this.uiButtonToZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonToZero.FlatAppearance.BorderSize = 0;
            this.uiButtonToZero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonToZero.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonToZero.ForeColor = System.Drawing.Color.White;
            this.uiButtonToZero.Location = new System.Drawing.Point(1160, 1);
            this.uiButtonToZero.Name = "uiButtonToZero";
            this.uiButtonToZero.Size = new System.Drawing.Size(64, 30);
            this.uiButtonToZero.TabIndex = 5;
            this.uiButtonToZero.Text = "0にする";
            this.uiButtonToZero.UseVisualStyleBackColor = false;
            this.uiButtonToZero.Click += new System.EventHandler(this.UiButtonToZero_Click);
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dateLabel.Location = new System.Drawing.Point(1047, 5);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(47, 21);
            this.dateLabel.TabIndex = 368;
            this.dateLabel.Text = "日を";
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(4, 12);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(232, 24);
            this.uiLabelGuide09.TabIndex = 381;
            this.uiLabelGuide09.Text = "就労者の表示を切り替えます。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiUpDownDay
            // 
            this.uiUpDownDay.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiUpDownDay.Location = new System.Drawing.Point(998, 2);
            this.uiUpDownDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.uiUpDownDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uiUpDownDay.Name = "uiUpDownDay";
            this.uiUpDownDay.Size = new System.Drawing.Size(49, 28);
            this.uiUpDownDay.TabIndex = 3;
            this.uiUpDownDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.uiUpDownDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.Location = new System.Drawing.Point(160, 34);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(698, 28);
            this.label15.TabIndex = 382;
            // 
            // uiButtonDelete
            // 
            this.uiButtonDelete.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDelete.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonDelete.FlatAppearance.BorderSize = 0;
            this.uiButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDelete.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonDelete.ForeColor = System.Drawing.Color.White;
            this.uiButtonDelete.Location = new System.Drawing.Point(1102, 2);
            this.uiButtonDelete.Name = "uiButtonDelete";
            this.uiButtonDelete.Size = new System.Drawing.Size(100, 30);
            this.uiButtonDelete.TabIndex = 6;
            this.uiButtonDelete.Text = "削除";
            this.uiButtonDelete.UseVisualStyleBackColor = false;
            this.uiButtonDelete.Visible = false;
            this.uiButtonDelete.Click += new System.EventHandler(this.UiButtonDelete_Click);
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.uiButtonDetailFilterOff);
            this.searchPanel.Controls.Add(this.uiLabelSum11);
            this.searchPanel.Controls.Add(this.uiLabelSum08);
            this.searchPanel.Controls.Add(this.uiLabelSum06);
            this.searchPanel.Controls.Add(this.uiLabelSum05);
            this.searchPanel.Controls.Add(this.uiLabelSum09);
            this.searchPanel.Controls.Add(this.uiLabelSum10);
            this.searchPanel.Controls.Add(this.uiLabelSum07);
            this.searchPanel.Controls.Add(this.uiTextDetailFilter);
            this.searchPanel.Controls.Add(this.search2Label);
            this.searchPanel.Controls.Add(this.uiButtonDetailFilter);
            this.searchPanel.Controls.Add(this.search1Label);
            this.searchPanel.Location = new System.Drawing.Point(658, 3);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(581, 63);
            this.searchPanel.TabIndex = 3;
            // 
            // uiButtonDetailFilterOff
            // 
            this.uiButtonDetailFilterOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonDetailFilterOff.FlatAppearance.BorderSize = 0;
            this.uiButtonDetailFilterOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDetailFilterOff.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDetailFilterOff.ForeColor = System.Drawing.Color.White;
            this.uiButtonDetailFilterOff.Location = new System.Drawing.Point(518, 1);
            this.uiButtonDetailFilterOff.Name = "uiButtonDetailFilterOff";
            this.uiButtonDetailFilterOff.Size = new System.Drawing.Size(60, 30);
            this.uiButtonDetailFilterOff.TabIndex = 2;
            this.uiButtonDetailFilterOff.Text = "解除";
            this.uiButtonDetailFilterOff.UseVisualStyleBackColor = false;
            this.uiButtonDetailFilterOff.Click += new System.EventHandler(this.UiButtonDetailFilterOff_Click);
            // 
            // uiLabelSum11
            // 
            this.uiLabelSum11.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSum11.Location = new System.Drawing.Point(522, 41);
            this.uiLabelSum11.Name = "uiLabelSum11";
            this.uiLabelSum11.Size = new System.Drawing.Size(59, 16);
            this.uiLabelSum11.TabIndex = 6;
            this.uiLabelSum11.Text = "9,999社";
            this.uiLabelSum11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(755, 39);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(320, 24);
            this.uiLabelGuide08.TabIndex = 385;
            this.uiLabelGuide08.Text = "現在表示されているデータに関する数です。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(755, 8);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(320, 24);
            this.uiLabelGuide05.TabIndex = 1;
            this.uiLabelGuide05.Text = "表示されている内容で行を絞ります。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // sumPanel
            // 
            this.sumPanel.Controls.Add(this.uiLabelSum03);
            this.sumPanel.Controls.Add(this.uiLabelSum04);
            this.sumPanel.Controls.Add(this.uiLabelSum01);
            this.sumPanel.Controls.Add(this.uiLabelSum02);
            this.sumPanel.Location = new System.Drawing.Point(155, 34);
            this.sumPanel.Name = "sumPanel";
            this.sumPanel.Size = new System.Drawing.Size(362, 32);
            this.sumPanel.TabIndex = 3;
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.ForeColor = System.Drawing.Color.Black;
            this.uiComboSelectableSpan.FormattingEnabled = true;
            this.uiComboSelectableSpan.IntegralHeight = false;
            this.uiComboSelectableSpan.Items.AddRange(new object[] {
            "日付選択",
            "すべての日を",
            "月～金を",
            "月～土を",
            "------",
            "チェックした行を",
            "削除した行を",
            "すべての行を"});
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(170, 5);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(281, 29);
            this.uiComboSelectableSpan.TabIndex = 0;
            this.uiComboSelectableSpan.SelectedIndexChanged += new System.EventHandler(this.UiComboSelectableSpan_SelectedIndexChanged);
            // 
            // smaller01Button
            // 
            this.smaller01Button.BackColor = System.Drawing.SystemColors.Control;
            this.smaller01Button.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.smaller01Button.Image = global::RensaRix.Properties.Resources.icon_smaller_16;
            this.smaller01Button.Location = new System.Drawing.Point(628, 14);
            this.smaller01Button.Name = "smaller01Button";
            this.smaller01Button.Size = new System.Drawing.Size(30, 30);
            this.smaller01Button.TabIndex = 2;
            this.smaller01Button.UseVisualStyleBackColor = false;
            this.smaller01Button.Click += new System.EventHandler(this.UiButtonSmaller01_Click);
            // 
            // bigger01Button
            // 
            this.bigger01Button.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bigger01Button.Image = global::RensaRix.Properties.Resources.icon_bigger_16;
            this.bigger01Button.Location = new System.Drawing.Point(628, 14);
            this.bigger01Button.Name = "bigger01Button";
            this.bigger01Button.Size = new System.Drawing.Size(30, 30);
            this.bigger01Button.TabIndex = 2;
            this.bigger01Button.UseVisualStyleBackColor = true;
            this.bigger01Button.Visible = false;
            this.bigger01Button.Click += new System.EventHandler(this.UiButtonBigger01_Click);
            // 
            // base01Panel
            // 
            this.base01Panel.Controls.Add(this.label8);
            this.base01Panel.Controls.Add(this.uiLabelGuide04);
            this.base01Panel.Controls.Add(this.uiTextMainContractCompanyName);
            this.base01Panel.Controls.Add(this.uiLabelRemarksToReceptor);
            this.base01Panel.Controls.Add(this.uiTextRemarksToReceptor);
            this.base01Panel.Location = new System.Drawing.Point(21, 123);
            this.base01Panel.Name = "base01Panel";
            this.base01Panel.Size = new System.Drawing.Size(1231, 37);
            this.base01Panel.TabIndex = 11;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(873, 6);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(248, 24);
            this.uiLabelGuide04.TabIndex = 384;
            this.uiLabelGuide04.Text = "提出先への注意点を記入します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // base02Panel
            // 
            this.base02Panel.Controls.Add(this.uiLabelGuide06);
            this.base02Panel.Controls.Add(this.uiLabelGuide08);
            this.base02Panel.Controls.Add(this.uiLabelGuide05);
            this.base02Panel.Controls.Add(this.uiComboSelectableSpan);
            this.base02Panel.Controls.Add(this.uiLabelGuide07);
            this.base02Panel.Controls.Add(this.sumPanel);
            this.base02Panel.Controls.Add(this.operationPanel);
            this.base02Panel.Controls.Add(this.label13);
            this.base02Panel.Controls.Add(this.uiButtonNextMonth);
            this.base02Panel.Controls.Add(this.uiButtonPreviousMonth);
            this.base02Panel.Controls.Add(this.searchPanel);
            this.base02Panel.Controls.Add(this.border2Label);
            this.base02Panel.Location = new System.Drawing.Point(9, 163);
            this.base02Panel.Name = "base02Panel";
            this.base02Panel.Size = new System.Drawing.Size(1252, 149);
            this.base02Panel.TabIndex = 14;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(16, 37);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(232, 24);
            this.uiLabelGuide06.TabIndex = 386;
            this.uiLabelGuide06.Text = "表示月での件数を表示します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(504, 21);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(144, 40);
            this.uiLabelGuide07.TabIndex = 387;
            this.uiLabelGuide07.Text = "工事期間の範囲で\r\n月を移動できます。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide13
            // 
            this.uiLabelGuide13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide13.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide13.Location = new System.Drawing.Point(526, 38);
            this.uiLabelGuide13.Name = "uiLabelGuide13";
            this.uiLabelGuide13.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide13.Size = new System.Drawing.Size(188, 40);
            this.uiLabelGuide13.TabIndex = 382;
            this.uiLabelGuide13.Text = "情報や処理ボタンの表示領域を切り替えます。";
            this.uiLabelGuide13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide13.Visible = false;
            // 
            // uiLabelGuide20
            // 
            this.uiLabelGuide20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide20.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide20.Location = new System.Drawing.Point(164, 622);
            this.uiLabelGuide20.Name = "uiLabelGuide20";
            this.uiLabelGuide20.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide20.Size = new System.Drawing.Size(240, 20);
            this.uiLabelGuide20.TabIndex = 380;
            this.uiLabelGuide20.Text = "左右にスクロールできます。";
            this.uiLabelGuide20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide20.Visible = false;
            // 
            // uiLabelGuide17
            // 
            this.uiLabelGuide17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide17.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide17.Location = new System.Drawing.Point(383, 417);
            this.uiLabelGuide17.Name = "uiLabelGuide17";
            this.uiLabelGuide17.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide17.Size = new System.Drawing.Size(296, 60);
            this.uiLabelGuide17.TabIndex = 378;
            this.uiLabelGuide17.Text = "セイ、メイ、雇用会社、提出先、備考、状態のセルをクリックすると、詳細検索の条件に使用できます。";
            this.uiLabelGuide17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide17.Visible = false;
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(84, 308);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide11.Size = new System.Drawing.Size(241, 40);
            this.uiLabelGuide11.TabIndex = 377;
            this.uiLabelGuide11.Text = "列名をクリックすると昇順・降順で並び替えます。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // uiLabelGuide16
            // 
            this.uiLabelGuide16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide16.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide16.Location = new System.Drawing.Point(894, 78);
            this.uiLabelGuide16.Name = "uiLabelGuide16";
            this.uiLabelGuide16.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide16.Size = new System.Drawing.Size(248, 40);
            this.uiLabelGuide16.TabIndex = 383;
            this.uiLabelGuide16.Text = "提出先が複数ある場合に\r\n選択することができます。";
            this.uiLabelGuide16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide16.Visible = false;
            // 
            // uiLabelGuide12
            // 
            this.uiLabelGuide12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide12.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide12.Location = new System.Drawing.Point(438, 315);
            this.uiLabelGuide12.Name = "uiLabelGuide12";
            this.uiLabelGuide12.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide12.Size = new System.Drawing.Size(344, 40);
            this.uiLabelGuide12.TabIndex = 384;
            this.uiLabelGuide12.Text = "列の境界線をクリックしたままマウスを動かすと、\r\n列の幅を変更することができます。";
            this.uiLabelGuide12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide12.Visible = false;
            // 
            // uiLabelGuide14
            // 
            this.uiLabelGuide14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide14.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide14.Location = new System.Drawing.Point(788, 278);
            this.uiLabelGuide14.Name = "uiLabelGuide14";
            this.uiLabelGuide14.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide14.Size = new System.Drawing.Size(448, 40);
            this.uiLabelGuide14.TabIndex = 385;
            this.uiLabelGuide14.Text = "複数行を対象に、一括処理の選択肢を組み合わせて、１・０にすることができます。\r\n";
            this.uiLabelGuide14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide14.Visible = false;
            // 
            // uiLabelGuide18
            // 
            this.uiLabelGuide18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide18.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide18.Location = new System.Drawing.Point(894, 417);
            this.uiLabelGuide18.Name = "uiLabelGuide18";
            this.uiLabelGuide18.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide18.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide18.TabIndex = 386;
            this.uiLabelGuide18.Text = "日付列のセルをクリックすると、就労実績を０～３の間で変更できます。";
            this.uiLabelGuide18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide18.Visible = false;
            // 
            // uiLabelGuide15
            // 
            this.uiLabelGuide15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide15.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide15.Location = new System.Drawing.Point(37, 417);
            this.uiLabelGuide15.Name = "uiLabelGuide15";
            this.uiLabelGuide15.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide15.Size = new System.Drawing.Size(288, 60);
            this.uiLabelGuide15.TabIndex = 387;
            this.uiLabelGuide15.Text = "就労者を削除するときはチェックをして、右側にある一括処理の「チェックした行を」と「削除する」を選択します。";
            this.uiLabelGuide15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide15.Visible = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Blue;
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(626, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 34);
            this.label12.TabIndex = 2;
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiButtonReport
            // 
            this.uiButtonReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonReport.FlatAppearance.BorderSize = 0;
            this.uiButtonReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonReport.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonReport.ForeColor = System.Drawing.Color.White;
            this.uiButtonReport.Location = new System.Drawing.Point(670, 8);
            this.uiButtonReport.Name = "uiButtonReport";
            this.uiButtonReport.Size = new System.Drawing.Size(160, 40);
            this.uiButtonReport.TabIndex = 3;
            this.uiButtonReport.Text = "様式で確認する";
            this.uiButtonReport.UseVisualStyleBackColor = false;
            this.uiButtonReport.Click += new System.EventHandler(this.ReportFormButton_Click);
            // 
            // uiComboFirstCompanyName
            // 
            this.uiComboFirstCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboFirstCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboFirstCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboFirstCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboFirstCompanyName.ForeColor = System.Drawing.Color.Black;
            this.uiComboFirstCompanyName.FormattingEnabled = true;
            this.uiComboFirstCompanyName.Items.AddRange(new object[] {
            "日付選択",
            "すべての日を",
            "月～金を",
            "月～土を",
            "------",
            "チェックした行を",
            "削除した行を",
            "すべての行を"});
            this.uiComboFirstCompanyName.Location = new System.Drawing.Point(809, 95);
            this.uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            this.uiComboFirstCompanyName.Size = new System.Drawing.Size(429, 29);
            this.uiComboFirstCompanyName.TabIndex = 12;
            this.uiComboFirstCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboFirstCompanyName_SelectedIndexChanged);
            // 
            // uiComboUpperCompanyName
            // 
            this.uiComboUpperCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboUpperCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboUpperCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboUpperCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboUpperCompanyName.ForeColor = System.Drawing.Color.Black;
            this.uiComboUpperCompanyName.FormattingEnabled = true;
            this.uiComboUpperCompanyName.Items.AddRange(new object[] {
            "日付選択",
            "すべての日を",
            "月～金を",
            "月～土を",
            "------",
            "チェックした行を",
            "削除した行を",
            "すべての行を"});
            this.uiComboUpperCompanyName.Location = new System.Drawing.Point(809, 63);
            this.uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            this.uiComboUpperCompanyName.Size = new System.Drawing.Size(429, 29);
            this.uiComboUpperCompanyName.TabIndex = 11;
            this.uiComboUpperCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboUpperCompanyName_SelectedIndexChanged);
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(721, 26);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(120, 40);
            this.uiLabelGuide03.TabIndex = 393;
            this.uiLabelGuide03.Text = "様式確認画面を表示します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide19
            // 
            this.uiLabelGuide19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide19.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide19.Location = new System.Drawing.Point(895, 478);
            this.uiLabelGuide19.Name = "uiLabelGuide19";
            this.uiLabelGuide19.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide19.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide19.TabIndex = 389;
            this.uiLabelGuide19.Text = "○付数字はCCUSデータ、○なし数字は手入力データを意味します。";
            this.uiLabelGuide19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide19.Visible = false;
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
            this.uiButtonManual.TabIndex = 5;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiLabelGuide21
            // 
            this.uiLabelGuide21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide21.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide21.Location = new System.Drawing.Point(194, 38);
            this.uiLabelGuide21.Name = "uiLabelGuide21";
            this.uiLabelGuide21.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide21.Size = new System.Drawing.Size(327, 24);
            this.uiLabelGuide21.TabIndex = 395;
            this.uiLabelGuide21.Text = "１つ前の操作で、変更した内容を元に戻します。";
            this.uiLabelGuide21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide21.Visible = false;
            // 
            // uiButtonUndoGrid
            // 
            this.uiButtonUndoGrid.BackColor = System.Drawing.Color.White;
            this.uiButtonUndoGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiButtonUndoGrid.BackgroundImage")));
            this.uiButtonUndoGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.uiButtonUndoGrid.Enabled = false;
            this.uiButtonUndoGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonUndoGrid.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonUndoGrid.ForeColor = System.Drawing.Color.Black;
            this.uiButtonUndoGrid.Location = new System.Drawing.Point(489, 9);
            this.uiButtonUndoGrid.Name = "uiButtonUndoGrid";
            this.uiButtonUndoGrid.Size = new System.Drawing.Size(130, 40);
            this.uiButtonUndoGrid.TabIndex = 1;
            this.uiButtonUndoGrid.TabStop = false;
            this.uiButtonUndoGrid.UseVisualStyleBackColor = false;
            this.uiButtonUndoGrid.Click += new System.EventHandler(this.UiButtonUndoGrid_Click);
            // 
            // uiLabelGuide23
            // 
            this.uiLabelGuide23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide23.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide23.Location = new System.Drawing.Point(826, 602);
            this.uiLabelGuide23.Name = "uiLabelGuide23";
            this.uiLabelGuide23.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide23.Size = new System.Drawing.Size(410, 40);
            this.uiLabelGuide23.TabIndex = 396;
            this.uiLabelGuide23.Text = "画面サイズを変更し、表示範囲を広くすることができます。\r\n画面右上にある最大化ボタンを使用できます。";
            this.uiLabelGuide23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide23.Visible = false;
            // 
            // uiButtonSabunCsv
            // 
            this.uiButtonSabunCsv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSabunCsv.FlatAppearance.BorderSize = 0;
            this.uiButtonSabunCsv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSabunCsv.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSabunCsv.ForeColor = System.Drawing.Color.White;
            this.uiButtonSabunCsv.Location = new System.Drawing.Point(353, 9);
            this.uiButtonSabunCsv.Name = "uiButtonSabunCsv";
            this.uiButtonSabunCsv.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSabunCsv.TabIndex = 0;
            this.uiButtonSabunCsv.Text = "電子申請用\r\n差分CSV出力";
            this.uiButtonSabunCsv.UseVisualStyleBackColor = false;
            this.uiButtonSabunCsv.Click += new System.EventHandler(this.UiButtonSabunCsv_Click);
            // 
            // WorkingHistoryForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiLabelGuide21);
            this.Controls.Add(this.uiButtonSabunCsv);
            this.Controls.Add(this.uiLabelGuide23);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide16);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiComboUpperCompanyName);
            this.Controls.Add(this.uiComboFirstCompanyName);
            this.Controls.Add(this.uiLabelGuide13);
            this.Controls.Add(this.uiButtonReport);
            this.Controls.Add(this.uiLabelGuide19);
            this.Controls.Add(this.smaller01Button);
            this.Controls.Add(this.bigger01Button);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.uiLabelGuide17);
            this.Controls.Add(this.uiLabelGuide14);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiLabelGuide15);
            this.Controls.Add(this.uiLabelGuide18);
            this.Controls.Add(this.uiLabelGuide12);
            this.Controls.Add(this.uiLabelGuide20);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelUpperCompanyName);
            this.Controls.Add(this.uiLabelFirstCompanyName);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.label106);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.base01Panel);
            this.Controls.Add(this.uiGridWorkingHistory);
            this.Controls.Add(this.base02Panel);
            this.Controls.Add(this.uiButtonUndoGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WorkingHistoryForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 就労実績 - 工事別就労実績入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkingHistoryForm_FormClosing);
            this.Load += new System.EventHandler(this.WorkingHistoryForm_Load);
            this.VisibleChanged += new System.EventHandler(this.WorkingHistoryForm_VisibleChanged);
            this.Resize += new System.EventHandler(this.WorkingHistoryForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistory)).EndInit();
            this.operationPanel.ResumeLayout(false);
            this.operationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiUpDownDay)).EndInit();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.sumPanel.ResumeLayout(false);
            this.sumPanel.PerformLayout();
            this.base01Panel.ResumeLayout(false);
            this.base01Panel.PerformLayout();
            this.base02Panel.ResumeLayout(false);
            this.base02Panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
