namespace RensaRix.View.Ver2010
{
    partial class CertificateStampReportForm : RensaRix.View.Ver2207.SizableBaseForm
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
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiLabelReportingPeriod = new System.Windows.Forms.Label();
            this.uiButtonSelectPreviousMonth = new System.Windows.Forms.Button();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.uiButtonSelectNextMonth = new System.Windows.Forms.Button();
            this.uiButtonReload = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uiTextKouki = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uiDtConstruction_completion_date = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuNameUnder = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.uiTextReporting_month = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.uiDtReporting_date = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.uiTextSumWorkers = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.uiTextSumWorkingDay = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.uiComboPage = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date01 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps01 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date01 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name01 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number01 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps01 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date01 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number01 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps01 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number01 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date02 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps02 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date02 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name02 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number02 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps02 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date02 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number02 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps02 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number02 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date03 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps03 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date03 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name03 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number03 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps03 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date03 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number03 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps03 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number03 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date04 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps04 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date04 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name04 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number04 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps04 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date04 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number04 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps04 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number04 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date05 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps05 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date05 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name05 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number05 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps05 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date05 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number05 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps05 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number05 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date06 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps06 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date06 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name06 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number06 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps06 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date06 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number06 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps06 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number06 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date07 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps07 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date07 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name07 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number07 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps07 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date07 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number07 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps07 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number07 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date08 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps08 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date08 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name08 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number08 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps08 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date08 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number08 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps08 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number08 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date09 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps09 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date09 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name09 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number09 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps09 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date09 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number09 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps09 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number09 = new System.Windows.Forms.Label();
            this.uiDtAcceptance_date10 = new System.Windows.Forms.DateTimePicker();
            this.uiTextAcceptance_stamps10 = new System.Windows.Forms.TextBox();
            this.uiDtPasting_date10 = new System.Windows.Forms.DateTimePicker();
            this.uiTextSubcontract_name10 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_kyosai_worker_number10 = new System.Windows.Forms.TextBox();
            this.uiTextPasting_stamps10 = new System.Windows.Forms.TextBox();
            this.uiDtPayout_date10 = new System.Windows.Forms.DateTimePicker();
            this.uiTextPayout_kyosai_worker_number10 = new System.Windows.Forms.TextBox();
            this.uiTextPayout_stamps10 = new System.Windows.Forms.TextBox();
            this.uiLabelCertificate_stamp_remaining_number10 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.uiLabelSumAcceptance_stamps = new System.Windows.Forms.Label();
            this.uiLabelSumPasting_kyosai_worker_number = new System.Windows.Forms.Label();
            this.uiLabelSumPasting_stamps = new System.Windows.Forms.Label();
            this.uiLabelSumPayout_kyosai_worker_number = new System.Windows.Forms.Label();
            this.uiLabelSumPayout_stamps = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiButtonExcel = new System.Windows.Forms.Button();
            this.uiButtonPdf = new System.Windows.Forms.Button();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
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
            this.uiLabelTitle.Text = "証紙貼付状況報告書";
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
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.AutoSize = false;
            this.uiLabelReportingCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(15, 72);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(110, 20);
            this.uiLabelReportingCompany.TabIndex = 4;
            this.uiLabelReportingCompany.Text = "報告事業主";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.Location = new System.Drawing.Point(130, 70);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.Size = new System.Drawing.Size(330, 23);
            this.uiTextReportingCompany.TabIndex = 5;
            // 
            // uiLabelReportingPeriod
            // 
            this.uiLabelReportingPeriod.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingPeriod.AutoSize = false;
            this.uiLabelReportingPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelReportingPeriod.Location = new System.Drawing.Point(480, 72);
            this.uiLabelReportingPeriod.Name = "uiLabelReportingPeriod";
            this.uiLabelReportingPeriod.Size = new System.Drawing.Size(80, 20);
            this.uiLabelReportingPeriod.TabIndex = 6;
            this.uiLabelReportingPeriod.Text = "対象期間";
            // 
            // uiButtonSelectPreviousMonth
            // 
            this.uiButtonSelectPreviousMonth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectPreviousMonth.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectPreviousMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectPreviousMonth.UseVisualStyleBackColor = false;
            this.uiButtonSelectPreviousMonth.Location = new System.Drawing.Point(565, 69);
            this.uiButtonSelectPreviousMonth.Name = "uiButtonSelectPreviousMonth";
            this.uiButtonSelectPreviousMonth.Size = new System.Drawing.Size(40, 25);
            this.uiButtonSelectPreviousMonth.TabIndex = 7;
            this.uiButtonSelectPreviousMonth.Text = "◀";
            this.uiButtonSelectPreviousMonth.Click += new System.EventHandler(this.UiButtonSelectPreviousMonth_Click);
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.FormattingEnabled = true;
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(610, 70);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(250, 24);
            this.uiComboSelectableSpan.TabIndex = 8;
            this.uiComboSelectableSpan.SelectedIndexChanged += new System.EventHandler(this.UiComboSelectableSpan_SelectedIndexChanged);
            // 
            // uiButtonSelectNextMonth
            // 
            this.uiButtonSelectNextMonth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectNextMonth.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectNextMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectNextMonth.UseVisualStyleBackColor = false;
            this.uiButtonSelectNextMonth.Location = new System.Drawing.Point(865, 69);
            this.uiButtonSelectNextMonth.Name = "uiButtonSelectNextMonth";
            this.uiButtonSelectNextMonth.Size = new System.Drawing.Size(40, 25);
            this.uiButtonSelectNextMonth.TabIndex = 9;
            this.uiButtonSelectNextMonth.Text = "▶";
            this.uiButtonSelectNextMonth.Click += new System.EventHandler(this.UiButtonSelectNextMonth_Click);
            // 
            // uiButtonReload
            // 
            this.uiButtonReload.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonReload.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonReload.UseVisualStyleBackColor = false;
            this.uiButtonReload.Location = new System.Drawing.Point(915, 69);
            this.uiButtonReload.Name = "uiButtonReload";
            this.uiButtonReload.Size = new System.Drawing.Size(160, 25);
            this.uiButtonReload.TabIndex = 10;
            this.uiButtonReload.Text = "月別実績から再取得";
            this.uiButtonReload.Click += new System.EventHandler(this.UiButtonReload_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.AutoSize = false;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(15, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "元請事業主";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(130, 105);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(330, 23);
            this.uiTextKyosaiKeiyakuName.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.AutoSize = false;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(480, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "工事名";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.Location = new System.Drawing.Point(565, 105);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.Size = new System.Drawing.Size(510, 23);
            this.uiTextConstructionName.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.AutoSize = false;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(15, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.TabIndex = 15;
            this.label3.Text = "工事番号";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.Location = new System.Drawing.Point(130, 140);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.Size = new System.Drawing.Size(200, 23);
            this.uiTextConstructionCode.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.AutoSize = false;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(340, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 20);
            this.label4.TabIndex = 17;
            this.label4.Text = "工期";
            // 
            // uiTextKouki
            // 
            this.uiTextKouki.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKouki.ReadOnly = true;
            this.uiTextKouki.BackColor = System.Drawing.Color.White;
            this.uiTextKouki.Location = new System.Drawing.Point(395, 140);
            this.uiTextKouki.Name = "uiTextKouki";
            this.uiTextKouki.Size = new System.Drawing.Size(250, 23);
            this.uiTextKouki.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.AutoSize = false;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(660, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 20);
            this.label5.TabIndex = 19;
            this.label5.Text = "工事完了日";
            // 
            // uiDtConstruction_completion_date
            // 
            this.uiDtConstruction_completion_date.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtConstruction_completion_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtConstruction_completion_date.Location = new System.Drawing.Point(775, 140);
            this.uiDtConstruction_completion_date.Name = "uiDtConstruction_completion_date";
            this.uiDtConstruction_completion_date.Size = new System.Drawing.Size(150, 23);
            this.uiDtConstruction_completion_date.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.AutoSize = false;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(15, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 20);
            this.label6.TabIndex = 21;
            this.label6.Text = "共済契約者番号";
            // 
            // uiTextKyosaiKeiyakuCode
            // 
            this.uiTextKyosaiKeiyakuCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuCode.ReadOnly = true;
            this.uiTextKyosaiKeiyakuCode.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuCode.Location = new System.Drawing.Point(130, 175);
            this.uiTextKyosaiKeiyakuCode.Name = "uiTextKyosaiKeiyakuCode";
            this.uiTextKyosaiKeiyakuCode.Size = new System.Drawing.Size(200, 23);
            this.uiTextKyosaiKeiyakuCode.TabIndex = 22;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.AutoSize = false;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Location = new System.Drawing.Point(340, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 20);
            this.label7.TabIndex = 23;
            this.label7.Text = "名称";
            // 
            // uiTextKyosaiKeiyakuNameUnder
            // 
            this.uiTextKyosaiKeiyakuNameUnder.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuNameUnder.ReadOnly = true;
            this.uiTextKyosaiKeiyakuNameUnder.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuNameUnder.Location = new System.Drawing.Point(395, 175);
            this.uiTextKyosaiKeiyakuNameUnder.Name = "uiTextKyosaiKeiyakuNameUnder";
            this.uiTextKyosaiKeiyakuNameUnder.Size = new System.Drawing.Size(250, 23);
            this.uiTextKyosaiKeiyakuNameUnder.TabIndex = 24;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.AutoSize = false;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Location = new System.Drawing.Point(660, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 20);
            this.label8.TabIndex = 25;
            this.label8.Text = "報告月";
            // 
            // uiTextReporting_month
            // 
            this.uiTextReporting_month.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReporting_month.Location = new System.Drawing.Point(725, 175);
            this.uiTextReporting_month.Name = "uiTextReporting_month";
            this.uiTextReporting_month.Size = new System.Drawing.Size(40, 23);
            this.uiTextReporting_month.TabIndex = 26;
            this.uiTextReporting_month.Validating += new System.ComponentModel.CancelEventHandler(this.UiTextReporting_month_Validating);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.AutoSize = false;
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.Location = new System.Drawing.Point(770, 177);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 20);
            this.label9.TabIndex = 27;
            this.label9.Text = "月分";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.AutoSize = false;
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Location = new System.Drawing.Point(815, 177);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 20);
            this.label10.TabIndex = 28;
            this.label10.Text = "報告日";
            // 
            // uiDtReporting_date
            // 
            this.uiDtReporting_date.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtReporting_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtReporting_date.Location = new System.Drawing.Point(880, 175);
            this.uiDtReporting_date.Name = "uiDtReporting_date";
            this.uiDtReporting_date.Size = new System.Drawing.Size(150, 23);
            this.uiDtReporting_date.TabIndex = 29;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.AutoSize = false;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Location = new System.Drawing.Point(15, 212);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 20);
            this.label11.TabIndex = 30;
            this.label11.Text = "就労者数";
            // 
            // uiTextSumWorkers
            // 
            this.uiTextSumWorkers.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSumWorkers.Location = new System.Drawing.Point(130, 210);
            this.uiTextSumWorkers.Name = "uiTextSumWorkers";
            this.uiTextSumWorkers.Size = new System.Drawing.Size(80, 23);
            this.uiTextSumWorkers.TabIndex = 31;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.AutoSize = false;
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Location = new System.Drawing.Point(230, 212);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 20);
            this.label12.TabIndex = 32;
            this.label12.Text = "就労日数";
            // 
            // uiTextSumWorkingDay
            // 
            this.uiTextSumWorkingDay.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSumWorkingDay.Location = new System.Drawing.Point(315, 210);
            this.uiTextSumWorkingDay.Name = "uiTextSumWorkingDay";
            this.uiTextSumWorkingDay.Size = new System.Drawing.Size(80, 23);
            this.uiTextSumWorkingDay.TabIndex = 33;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.AutoSize = false;
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Location = new System.Drawing.Point(880, 212);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(60, 20);
            this.label13.TabIndex = 34;
            this.label13.Text = "ページ";
            // 
            // uiComboPage
            // 
            this.uiComboPage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboPage.FormattingEnabled = true;
            this.uiComboPage.Location = new System.Drawing.Point(945, 210);
            this.uiComboPage.Name = "uiComboPage";
            this.uiComboPage.Size = new System.Drawing.Size(130, 24);
            this.uiComboPage.TabIndex = 35;
            this.uiComboPage.SelectedIndexChanged += new System.EventHandler(this.UiComboPage_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label30.AutoSize = false;
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label30.Location = new System.Drawing.Point(15, 245);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(205, 20);
            this.label30.TabIndex = 36;
            this.label30.Text = "受入";
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label31.AutoSize = false;
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label31.Location = new System.Drawing.Point(225, 245);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(480, 20);
            this.label31.TabIndex = 37;
            this.label31.Text = "貼付";
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label32.AutoSize = false;
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label32.Location = new System.Drawing.Point(715, 245);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(280, 20);
            this.label32.TabIndex = 38;
            this.label32.Text = "払出";
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label33.AutoSize = false;
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label33.Location = new System.Drawing.Point(1000, 245);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(70, 20);
            this.label33.TabIndex = 39;
            this.label33.Text = "残";
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.AutoSize = false;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label14.Location = new System.Drawing.Point(15, 268);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(130, 20);
            this.label14.TabIndex = 40;
            this.label14.Text = "受払日";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.AutoSize = false;
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label15.Location = new System.Drawing.Point(150, 268);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(70, 20);
            this.label15.TabIndex = 41;
            this.label15.Text = "受入枚数";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label17.AutoSize = false;
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.Location = new System.Drawing.Point(225, 268);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(130, 20);
            this.label17.TabIndex = 42;
            this.label17.Text = "貼付日";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label19.AutoSize = false;
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label19.Location = new System.Drawing.Point(360, 268);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(200, 20);
            this.label19.TabIndex = 43;
            this.label19.Text = "下請事業主名";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label23.AutoSize = false;
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label23.Location = new System.Drawing.Point(565, 268);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(70, 20);
            this.label23.TabIndex = 44;
            this.label23.Text = "貼付人数";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label24.AutoSize = false;
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label24.Location = new System.Drawing.Point(640, 268);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(70, 20);
            this.label24.TabIndex = 45;
            this.label24.Text = "貼付枚数";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.AutoSize = false;
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label25.Location = new System.Drawing.Point(715, 268);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(130, 20);
            this.label25.TabIndex = 46;
            this.label25.Text = "払出日";
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label26.AutoSize = false;
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label26.Location = new System.Drawing.Point(850, 268);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(70, 20);
            this.label26.TabIndex = 47;
            this.label26.Text = "払出人数";
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label27.AutoSize = false;
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label27.Location = new System.Drawing.Point(925, 268);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(70, 20);
            this.label27.TabIndex = 48;
            this.label27.Text = "払出枚数";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label28.AutoSize = false;
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label28.Location = new System.Drawing.Point(1000, 268);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(70, 20);
            this.label28.TabIndex = 49;
            this.label28.Text = "残枚数";
            // 
            // uiDtAcceptance_date01
            // 
            this.uiDtAcceptance_date01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date01.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date01.Location = new System.Drawing.Point(15, 292);
            this.uiDtAcceptance_date01.Name = "uiDtAcceptance_date01";
            this.uiDtAcceptance_date01.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date01.TabIndex = 50;
            // 
            // uiTextAcceptance_stamps01
            // 
            this.uiTextAcceptance_stamps01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps01.Location = new System.Drawing.Point(150, 292);
            this.uiTextAcceptance_stamps01.Name = "uiTextAcceptance_stamps01";
            this.uiTextAcceptance_stamps01.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps01.TabIndex = 51;
            // 
            // uiDtPasting_date01
            // 
            this.uiDtPasting_date01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date01.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date01.Location = new System.Drawing.Point(225, 292);
            this.uiDtPasting_date01.Name = "uiDtPasting_date01";
            this.uiDtPasting_date01.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date01.TabIndex = 52;
            // 
            // uiTextSubcontract_name01
            // 
            this.uiTextSubcontract_name01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name01.Location = new System.Drawing.Point(360, 292);
            this.uiTextSubcontract_name01.Name = "uiTextSubcontract_name01";
            this.uiTextSubcontract_name01.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name01.TabIndex = 53;
            // 
            // uiTextPasting_kyosai_worker_number01
            // 
            this.uiTextPasting_kyosai_worker_number01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number01.Location = new System.Drawing.Point(565, 292);
            this.uiTextPasting_kyosai_worker_number01.Name = "uiTextPasting_kyosai_worker_number01";
            this.uiTextPasting_kyosai_worker_number01.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number01.TabIndex = 54;
            // 
            // uiTextPasting_stamps01
            // 
            this.uiTextPasting_stamps01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps01.Location = new System.Drawing.Point(640, 292);
            this.uiTextPasting_stamps01.Name = "uiTextPasting_stamps01";
            this.uiTextPasting_stamps01.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps01.TabIndex = 55;
            // 
            // uiDtPayout_date01
            // 
            this.uiDtPayout_date01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date01.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date01.Location = new System.Drawing.Point(715, 292);
            this.uiDtPayout_date01.Name = "uiDtPayout_date01";
            this.uiDtPayout_date01.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date01.TabIndex = 56;
            // 
            // uiTextPayout_kyosai_worker_number01
            // 
            this.uiTextPayout_kyosai_worker_number01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number01.Location = new System.Drawing.Point(850, 292);
            this.uiTextPayout_kyosai_worker_number01.Name = "uiTextPayout_kyosai_worker_number01";
            this.uiTextPayout_kyosai_worker_number01.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number01.TabIndex = 57;
            // 
            // uiTextPayout_stamps01
            // 
            this.uiTextPayout_stamps01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps01.Location = new System.Drawing.Point(925, 292);
            this.uiTextPayout_stamps01.Name = "uiTextPayout_stamps01";
            this.uiTextPayout_stamps01.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps01.TabIndex = 58;
            // 
            // uiLabelCertificate_stamp_remaining_number01
            // 
            this.uiLabelCertificate_stamp_remaining_number01.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number01.Location = new System.Drawing.Point(1000, 292);
            this.uiLabelCertificate_stamp_remaining_number01.Name = "uiLabelCertificate_stamp_remaining_number01";
            this.uiLabelCertificate_stamp_remaining_number01.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number01.TabIndex = 59;
            // 
            // uiDtAcceptance_date02
            // 
            this.uiDtAcceptance_date02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date02.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date02.Location = new System.Drawing.Point(15, 319);
            this.uiDtAcceptance_date02.Name = "uiDtAcceptance_date02";
            this.uiDtAcceptance_date02.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date02.TabIndex = 60;
            // 
            // uiTextAcceptance_stamps02
            // 
            this.uiTextAcceptance_stamps02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps02.Location = new System.Drawing.Point(150, 319);
            this.uiTextAcceptance_stamps02.Name = "uiTextAcceptance_stamps02";
            this.uiTextAcceptance_stamps02.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps02.TabIndex = 61;
            // 
            // uiDtPasting_date02
            // 
            this.uiDtPasting_date02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date02.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date02.Location = new System.Drawing.Point(225, 319);
            this.uiDtPasting_date02.Name = "uiDtPasting_date02";
            this.uiDtPasting_date02.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date02.TabIndex = 62;
            // 
            // uiTextSubcontract_name02
            // 
            this.uiTextSubcontract_name02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name02.Location = new System.Drawing.Point(360, 319);
            this.uiTextSubcontract_name02.Name = "uiTextSubcontract_name02";
            this.uiTextSubcontract_name02.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name02.TabIndex = 63;
            // 
            // uiTextPasting_kyosai_worker_number02
            // 
            this.uiTextPasting_kyosai_worker_number02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number02.Location = new System.Drawing.Point(565, 319);
            this.uiTextPasting_kyosai_worker_number02.Name = "uiTextPasting_kyosai_worker_number02";
            this.uiTextPasting_kyosai_worker_number02.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number02.TabIndex = 64;
            // 
            // uiTextPasting_stamps02
            // 
            this.uiTextPasting_stamps02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps02.Location = new System.Drawing.Point(640, 319);
            this.uiTextPasting_stamps02.Name = "uiTextPasting_stamps02";
            this.uiTextPasting_stamps02.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps02.TabIndex = 65;
            // 
            // uiDtPayout_date02
            // 
            this.uiDtPayout_date02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date02.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date02.Location = new System.Drawing.Point(715, 319);
            this.uiDtPayout_date02.Name = "uiDtPayout_date02";
            this.uiDtPayout_date02.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date02.TabIndex = 66;
            // 
            // uiTextPayout_kyosai_worker_number02
            // 
            this.uiTextPayout_kyosai_worker_number02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number02.Location = new System.Drawing.Point(850, 319);
            this.uiTextPayout_kyosai_worker_number02.Name = "uiTextPayout_kyosai_worker_number02";
            this.uiTextPayout_kyosai_worker_number02.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number02.TabIndex = 67;
            // 
            // uiTextPayout_stamps02
            // 
            this.uiTextPayout_stamps02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps02.Location = new System.Drawing.Point(925, 319);
            this.uiTextPayout_stamps02.Name = "uiTextPayout_stamps02";
            this.uiTextPayout_stamps02.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps02.TabIndex = 68;
            // 
            // uiLabelCertificate_stamp_remaining_number02
            // 
            this.uiLabelCertificate_stamp_remaining_number02.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number02.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number02.Location = new System.Drawing.Point(1000, 319);
            this.uiLabelCertificate_stamp_remaining_number02.Name = "uiLabelCertificate_stamp_remaining_number02";
            this.uiLabelCertificate_stamp_remaining_number02.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number02.TabIndex = 69;
            // 
            // uiDtAcceptance_date03
            // 
            this.uiDtAcceptance_date03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date03.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date03.Location = new System.Drawing.Point(15, 346);
            this.uiDtAcceptance_date03.Name = "uiDtAcceptance_date03";
            this.uiDtAcceptance_date03.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date03.TabIndex = 70;
            // 
            // uiTextAcceptance_stamps03
            // 
            this.uiTextAcceptance_stamps03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps03.Location = new System.Drawing.Point(150, 346);
            this.uiTextAcceptance_stamps03.Name = "uiTextAcceptance_stamps03";
            this.uiTextAcceptance_stamps03.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps03.TabIndex = 71;
            // 
            // uiDtPasting_date03
            // 
            this.uiDtPasting_date03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date03.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date03.Location = new System.Drawing.Point(225, 346);
            this.uiDtPasting_date03.Name = "uiDtPasting_date03";
            this.uiDtPasting_date03.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date03.TabIndex = 72;
            // 
            // uiTextSubcontract_name03
            // 
            this.uiTextSubcontract_name03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name03.Location = new System.Drawing.Point(360, 346);
            this.uiTextSubcontract_name03.Name = "uiTextSubcontract_name03";
            this.uiTextSubcontract_name03.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name03.TabIndex = 73;
            // 
            // uiTextPasting_kyosai_worker_number03
            // 
            this.uiTextPasting_kyosai_worker_number03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number03.Location = new System.Drawing.Point(565, 346);
            this.uiTextPasting_kyosai_worker_number03.Name = "uiTextPasting_kyosai_worker_number03";
            this.uiTextPasting_kyosai_worker_number03.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number03.TabIndex = 74;
            // 
            // uiTextPasting_stamps03
            // 
            this.uiTextPasting_stamps03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps03.Location = new System.Drawing.Point(640, 346);
            this.uiTextPasting_stamps03.Name = "uiTextPasting_stamps03";
            this.uiTextPasting_stamps03.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps03.TabIndex = 75;
            // 
            // uiDtPayout_date03
            // 
            this.uiDtPayout_date03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date03.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date03.Location = new System.Drawing.Point(715, 346);
            this.uiDtPayout_date03.Name = "uiDtPayout_date03";
            this.uiDtPayout_date03.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date03.TabIndex = 76;
            // 
            // uiTextPayout_kyosai_worker_number03
            // 
            this.uiTextPayout_kyosai_worker_number03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number03.Location = new System.Drawing.Point(850, 346);
            this.uiTextPayout_kyosai_worker_number03.Name = "uiTextPayout_kyosai_worker_number03";
            this.uiTextPayout_kyosai_worker_number03.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number03.TabIndex = 77;
            // 
            // uiTextPayout_stamps03
            // 
            this.uiTextPayout_stamps03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps03.Location = new System.Drawing.Point(925, 346);
            this.uiTextPayout_stamps03.Name = "uiTextPayout_stamps03";
            this.uiTextPayout_stamps03.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps03.TabIndex = 78;
            // 
            // uiLabelCertificate_stamp_remaining_number03
            // 
            this.uiLabelCertificate_stamp_remaining_number03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number03.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number03.Location = new System.Drawing.Point(1000, 346);
            this.uiLabelCertificate_stamp_remaining_number03.Name = "uiLabelCertificate_stamp_remaining_number03";
            this.uiLabelCertificate_stamp_remaining_number03.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number03.TabIndex = 79;
            // 
            // uiDtAcceptance_date04
            // 
            this.uiDtAcceptance_date04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date04.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date04.Location = new System.Drawing.Point(15, 373);
            this.uiDtAcceptance_date04.Name = "uiDtAcceptance_date04";
            this.uiDtAcceptance_date04.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date04.TabIndex = 80;
            // 
            // uiTextAcceptance_stamps04
            // 
            this.uiTextAcceptance_stamps04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps04.Location = new System.Drawing.Point(150, 373);
            this.uiTextAcceptance_stamps04.Name = "uiTextAcceptance_stamps04";
            this.uiTextAcceptance_stamps04.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps04.TabIndex = 81;
            // 
            // uiDtPasting_date04
            // 
            this.uiDtPasting_date04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date04.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date04.Location = new System.Drawing.Point(225, 373);
            this.uiDtPasting_date04.Name = "uiDtPasting_date04";
            this.uiDtPasting_date04.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date04.TabIndex = 82;
            // 
            // uiTextSubcontract_name04
            // 
            this.uiTextSubcontract_name04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name04.Location = new System.Drawing.Point(360, 373);
            this.uiTextSubcontract_name04.Name = "uiTextSubcontract_name04";
            this.uiTextSubcontract_name04.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name04.TabIndex = 83;
            // 
            // uiTextPasting_kyosai_worker_number04
            // 
            this.uiTextPasting_kyosai_worker_number04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number04.Location = new System.Drawing.Point(565, 373);
            this.uiTextPasting_kyosai_worker_number04.Name = "uiTextPasting_kyosai_worker_number04";
            this.uiTextPasting_kyosai_worker_number04.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number04.TabIndex = 84;
            // 
            // uiTextPasting_stamps04
            // 
            this.uiTextPasting_stamps04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps04.Location = new System.Drawing.Point(640, 373);
            this.uiTextPasting_stamps04.Name = "uiTextPasting_stamps04";
            this.uiTextPasting_stamps04.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps04.TabIndex = 85;
            // 
            // uiDtPayout_date04
            // 
            this.uiDtPayout_date04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date04.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date04.Location = new System.Drawing.Point(715, 373);
            this.uiDtPayout_date04.Name = "uiDtPayout_date04";
            this.uiDtPayout_date04.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date04.TabIndex = 86;
            // 
            // uiTextPayout_kyosai_worker_number04
            // 
            this.uiTextPayout_kyosai_worker_number04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number04.Location = new System.Drawing.Point(850, 373);
            this.uiTextPayout_kyosai_worker_number04.Name = "uiTextPayout_kyosai_worker_number04";
            this.uiTextPayout_kyosai_worker_number04.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number04.TabIndex = 87;
            // 
            // uiTextPayout_stamps04
            // 
            this.uiTextPayout_stamps04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps04.Location = new System.Drawing.Point(925, 373);
            this.uiTextPayout_stamps04.Name = "uiTextPayout_stamps04";
            this.uiTextPayout_stamps04.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps04.TabIndex = 88;
            // 
            // uiLabelCertificate_stamp_remaining_number04
            // 
            this.uiLabelCertificate_stamp_remaining_number04.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number04.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number04.Location = new System.Drawing.Point(1000, 373);
            this.uiLabelCertificate_stamp_remaining_number04.Name = "uiLabelCertificate_stamp_remaining_number04";
            this.uiLabelCertificate_stamp_remaining_number04.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number04.TabIndex = 89;
            // 
            // uiDtAcceptance_date05
            // 
            this.uiDtAcceptance_date05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date05.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date05.Location = new System.Drawing.Point(15, 400);
            this.uiDtAcceptance_date05.Name = "uiDtAcceptance_date05";
            this.uiDtAcceptance_date05.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date05.TabIndex = 90;
            // 
            // uiTextAcceptance_stamps05
            // 
            this.uiTextAcceptance_stamps05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps05.Location = new System.Drawing.Point(150, 400);
            this.uiTextAcceptance_stamps05.Name = "uiTextAcceptance_stamps05";
            this.uiTextAcceptance_stamps05.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps05.TabIndex = 91;
            // 
            // uiDtPasting_date05
            // 
            this.uiDtPasting_date05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date05.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date05.Location = new System.Drawing.Point(225, 400);
            this.uiDtPasting_date05.Name = "uiDtPasting_date05";
            this.uiDtPasting_date05.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date05.TabIndex = 92;
            // 
            // uiTextSubcontract_name05
            // 
            this.uiTextSubcontract_name05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name05.Location = new System.Drawing.Point(360, 400);
            this.uiTextSubcontract_name05.Name = "uiTextSubcontract_name05";
            this.uiTextSubcontract_name05.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name05.TabIndex = 93;
            // 
            // uiTextPasting_kyosai_worker_number05
            // 
            this.uiTextPasting_kyosai_worker_number05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number05.Location = new System.Drawing.Point(565, 400);
            this.uiTextPasting_kyosai_worker_number05.Name = "uiTextPasting_kyosai_worker_number05";
            this.uiTextPasting_kyosai_worker_number05.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number05.TabIndex = 94;
            // 
            // uiTextPasting_stamps05
            // 
            this.uiTextPasting_stamps05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps05.Location = new System.Drawing.Point(640, 400);
            this.uiTextPasting_stamps05.Name = "uiTextPasting_stamps05";
            this.uiTextPasting_stamps05.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps05.TabIndex = 95;
            // 
            // uiDtPayout_date05
            // 
            this.uiDtPayout_date05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date05.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date05.Location = new System.Drawing.Point(715, 400);
            this.uiDtPayout_date05.Name = "uiDtPayout_date05";
            this.uiDtPayout_date05.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date05.TabIndex = 96;
            // 
            // uiTextPayout_kyosai_worker_number05
            // 
            this.uiTextPayout_kyosai_worker_number05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number05.Location = new System.Drawing.Point(850, 400);
            this.uiTextPayout_kyosai_worker_number05.Name = "uiTextPayout_kyosai_worker_number05";
            this.uiTextPayout_kyosai_worker_number05.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number05.TabIndex = 97;
            // 
            // uiTextPayout_stamps05
            // 
            this.uiTextPayout_stamps05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps05.Location = new System.Drawing.Point(925, 400);
            this.uiTextPayout_stamps05.Name = "uiTextPayout_stamps05";
            this.uiTextPayout_stamps05.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps05.TabIndex = 98;
            // 
            // uiLabelCertificate_stamp_remaining_number05
            // 
            this.uiLabelCertificate_stamp_remaining_number05.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number05.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number05.Location = new System.Drawing.Point(1000, 400);
            this.uiLabelCertificate_stamp_remaining_number05.Name = "uiLabelCertificate_stamp_remaining_number05";
            this.uiLabelCertificate_stamp_remaining_number05.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number05.TabIndex = 99;
            // 
            // uiDtAcceptance_date06
            // 
            this.uiDtAcceptance_date06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date06.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date06.Location = new System.Drawing.Point(15, 427);
            this.uiDtAcceptance_date06.Name = "uiDtAcceptance_date06";
            this.uiDtAcceptance_date06.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date06.TabIndex = 100;
            // 
            // uiTextAcceptance_stamps06
            // 
            this.uiTextAcceptance_stamps06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps06.Location = new System.Drawing.Point(150, 427);
            this.uiTextAcceptance_stamps06.Name = "uiTextAcceptance_stamps06";
            this.uiTextAcceptance_stamps06.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps06.TabIndex = 101;
            // 
            // uiDtPasting_date06
            // 
            this.uiDtPasting_date06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date06.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date06.Location = new System.Drawing.Point(225, 427);
            this.uiDtPasting_date06.Name = "uiDtPasting_date06";
            this.uiDtPasting_date06.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date06.TabIndex = 102;
            // 
            // uiTextSubcontract_name06
            // 
            this.uiTextSubcontract_name06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name06.Location = new System.Drawing.Point(360, 427);
            this.uiTextSubcontract_name06.Name = "uiTextSubcontract_name06";
            this.uiTextSubcontract_name06.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name06.TabIndex = 103;
            // 
            // uiTextPasting_kyosai_worker_number06
            // 
            this.uiTextPasting_kyosai_worker_number06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number06.Location = new System.Drawing.Point(565, 427);
            this.uiTextPasting_kyosai_worker_number06.Name = "uiTextPasting_kyosai_worker_number06";
            this.uiTextPasting_kyosai_worker_number06.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number06.TabIndex = 104;
            // 
            // uiTextPasting_stamps06
            // 
            this.uiTextPasting_stamps06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps06.Location = new System.Drawing.Point(640, 427);
            this.uiTextPasting_stamps06.Name = "uiTextPasting_stamps06";
            this.uiTextPasting_stamps06.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps06.TabIndex = 105;
            // 
            // uiDtPayout_date06
            // 
            this.uiDtPayout_date06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date06.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date06.Location = new System.Drawing.Point(715, 427);
            this.uiDtPayout_date06.Name = "uiDtPayout_date06";
            this.uiDtPayout_date06.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date06.TabIndex = 106;
            // 
            // uiTextPayout_kyosai_worker_number06
            // 
            this.uiTextPayout_kyosai_worker_number06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number06.Location = new System.Drawing.Point(850, 427);
            this.uiTextPayout_kyosai_worker_number06.Name = "uiTextPayout_kyosai_worker_number06";
            this.uiTextPayout_kyosai_worker_number06.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number06.TabIndex = 107;
            // 
            // uiTextPayout_stamps06
            // 
            this.uiTextPayout_stamps06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps06.Location = new System.Drawing.Point(925, 427);
            this.uiTextPayout_stamps06.Name = "uiTextPayout_stamps06";
            this.uiTextPayout_stamps06.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps06.TabIndex = 108;
            // 
            // uiLabelCertificate_stamp_remaining_number06
            // 
            this.uiLabelCertificate_stamp_remaining_number06.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number06.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number06.Location = new System.Drawing.Point(1000, 427);
            this.uiLabelCertificate_stamp_remaining_number06.Name = "uiLabelCertificate_stamp_remaining_number06";
            this.uiLabelCertificate_stamp_remaining_number06.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number06.TabIndex = 109;
            // 
            // uiDtAcceptance_date07
            // 
            this.uiDtAcceptance_date07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date07.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date07.Location = new System.Drawing.Point(15, 454);
            this.uiDtAcceptance_date07.Name = "uiDtAcceptance_date07";
            this.uiDtAcceptance_date07.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date07.TabIndex = 110;
            // 
            // uiTextAcceptance_stamps07
            // 
            this.uiTextAcceptance_stamps07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps07.Location = new System.Drawing.Point(150, 454);
            this.uiTextAcceptance_stamps07.Name = "uiTextAcceptance_stamps07";
            this.uiTextAcceptance_stamps07.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps07.TabIndex = 111;
            // 
            // uiDtPasting_date07
            // 
            this.uiDtPasting_date07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date07.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date07.Location = new System.Drawing.Point(225, 454);
            this.uiDtPasting_date07.Name = "uiDtPasting_date07";
            this.uiDtPasting_date07.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date07.TabIndex = 112;
            // 
            // uiTextSubcontract_name07
            // 
            this.uiTextSubcontract_name07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name07.Location = new System.Drawing.Point(360, 454);
            this.uiTextSubcontract_name07.Name = "uiTextSubcontract_name07";
            this.uiTextSubcontract_name07.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name07.TabIndex = 113;
            // 
            // uiTextPasting_kyosai_worker_number07
            // 
            this.uiTextPasting_kyosai_worker_number07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number07.Location = new System.Drawing.Point(565, 454);
            this.uiTextPasting_kyosai_worker_number07.Name = "uiTextPasting_kyosai_worker_number07";
            this.uiTextPasting_kyosai_worker_number07.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number07.TabIndex = 114;
            // 
            // uiTextPasting_stamps07
            // 
            this.uiTextPasting_stamps07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps07.Location = new System.Drawing.Point(640, 454);
            this.uiTextPasting_stamps07.Name = "uiTextPasting_stamps07";
            this.uiTextPasting_stamps07.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps07.TabIndex = 115;
            // 
            // uiDtPayout_date07
            // 
            this.uiDtPayout_date07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date07.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date07.Location = new System.Drawing.Point(715, 454);
            this.uiDtPayout_date07.Name = "uiDtPayout_date07";
            this.uiDtPayout_date07.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date07.TabIndex = 116;
            // 
            // uiTextPayout_kyosai_worker_number07
            // 
            this.uiTextPayout_kyosai_worker_number07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number07.Location = new System.Drawing.Point(850, 454);
            this.uiTextPayout_kyosai_worker_number07.Name = "uiTextPayout_kyosai_worker_number07";
            this.uiTextPayout_kyosai_worker_number07.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number07.TabIndex = 117;
            // 
            // uiTextPayout_stamps07
            // 
            this.uiTextPayout_stamps07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps07.Location = new System.Drawing.Point(925, 454);
            this.uiTextPayout_stamps07.Name = "uiTextPayout_stamps07";
            this.uiTextPayout_stamps07.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps07.TabIndex = 118;
            // 
            // uiLabelCertificate_stamp_remaining_number07
            // 
            this.uiLabelCertificate_stamp_remaining_number07.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number07.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number07.Location = new System.Drawing.Point(1000, 454);
            this.uiLabelCertificate_stamp_remaining_number07.Name = "uiLabelCertificate_stamp_remaining_number07";
            this.uiLabelCertificate_stamp_remaining_number07.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number07.TabIndex = 119;
            // 
            // uiDtAcceptance_date08
            // 
            this.uiDtAcceptance_date08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date08.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date08.Location = new System.Drawing.Point(15, 481);
            this.uiDtAcceptance_date08.Name = "uiDtAcceptance_date08";
            this.uiDtAcceptance_date08.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date08.TabIndex = 120;
            // 
            // uiTextAcceptance_stamps08
            // 
            this.uiTextAcceptance_stamps08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps08.Location = new System.Drawing.Point(150, 481);
            this.uiTextAcceptance_stamps08.Name = "uiTextAcceptance_stamps08";
            this.uiTextAcceptance_stamps08.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps08.TabIndex = 121;
            // 
            // uiDtPasting_date08
            // 
            this.uiDtPasting_date08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date08.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date08.Location = new System.Drawing.Point(225, 481);
            this.uiDtPasting_date08.Name = "uiDtPasting_date08";
            this.uiDtPasting_date08.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date08.TabIndex = 122;
            // 
            // uiTextSubcontract_name08
            // 
            this.uiTextSubcontract_name08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name08.Location = new System.Drawing.Point(360, 481);
            this.uiTextSubcontract_name08.Name = "uiTextSubcontract_name08";
            this.uiTextSubcontract_name08.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name08.TabIndex = 123;
            // 
            // uiTextPasting_kyosai_worker_number08
            // 
            this.uiTextPasting_kyosai_worker_number08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number08.Location = new System.Drawing.Point(565, 481);
            this.uiTextPasting_kyosai_worker_number08.Name = "uiTextPasting_kyosai_worker_number08";
            this.uiTextPasting_kyosai_worker_number08.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number08.TabIndex = 124;
            // 
            // uiTextPasting_stamps08
            // 
            this.uiTextPasting_stamps08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps08.Location = new System.Drawing.Point(640, 481);
            this.uiTextPasting_stamps08.Name = "uiTextPasting_stamps08";
            this.uiTextPasting_stamps08.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps08.TabIndex = 125;
            // 
            // uiDtPayout_date08
            // 
            this.uiDtPayout_date08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date08.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date08.Location = new System.Drawing.Point(715, 481);
            this.uiDtPayout_date08.Name = "uiDtPayout_date08";
            this.uiDtPayout_date08.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date08.TabIndex = 126;
            // 
            // uiTextPayout_kyosai_worker_number08
            // 
            this.uiTextPayout_kyosai_worker_number08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number08.Location = new System.Drawing.Point(850, 481);
            this.uiTextPayout_kyosai_worker_number08.Name = "uiTextPayout_kyosai_worker_number08";
            this.uiTextPayout_kyosai_worker_number08.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number08.TabIndex = 127;
            // 
            // uiTextPayout_stamps08
            // 
            this.uiTextPayout_stamps08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps08.Location = new System.Drawing.Point(925, 481);
            this.uiTextPayout_stamps08.Name = "uiTextPayout_stamps08";
            this.uiTextPayout_stamps08.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps08.TabIndex = 128;
            // 
            // uiLabelCertificate_stamp_remaining_number08
            // 
            this.uiLabelCertificate_stamp_remaining_number08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number08.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number08.Location = new System.Drawing.Point(1000, 481);
            this.uiLabelCertificate_stamp_remaining_number08.Name = "uiLabelCertificate_stamp_remaining_number08";
            this.uiLabelCertificate_stamp_remaining_number08.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number08.TabIndex = 129;
            // 
            // uiDtAcceptance_date09
            // 
            this.uiDtAcceptance_date09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date09.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date09.Location = new System.Drawing.Point(15, 508);
            this.uiDtAcceptance_date09.Name = "uiDtAcceptance_date09";
            this.uiDtAcceptance_date09.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date09.TabIndex = 130;
            // 
            // uiTextAcceptance_stamps09
            // 
            this.uiTextAcceptance_stamps09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps09.Location = new System.Drawing.Point(150, 508);
            this.uiTextAcceptance_stamps09.Name = "uiTextAcceptance_stamps09";
            this.uiTextAcceptance_stamps09.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps09.TabIndex = 131;
            // 
            // uiDtPasting_date09
            // 
            this.uiDtPasting_date09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date09.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date09.Location = new System.Drawing.Point(225, 508);
            this.uiDtPasting_date09.Name = "uiDtPasting_date09";
            this.uiDtPasting_date09.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date09.TabIndex = 132;
            // 
            // uiTextSubcontract_name09
            // 
            this.uiTextSubcontract_name09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name09.Location = new System.Drawing.Point(360, 508);
            this.uiTextSubcontract_name09.Name = "uiTextSubcontract_name09";
            this.uiTextSubcontract_name09.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name09.TabIndex = 133;
            // 
            // uiTextPasting_kyosai_worker_number09
            // 
            this.uiTextPasting_kyosai_worker_number09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number09.Location = new System.Drawing.Point(565, 508);
            this.uiTextPasting_kyosai_worker_number09.Name = "uiTextPasting_kyosai_worker_number09";
            this.uiTextPasting_kyosai_worker_number09.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number09.TabIndex = 134;
            // 
            // uiTextPasting_stamps09
            // 
            this.uiTextPasting_stamps09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps09.Location = new System.Drawing.Point(640, 508);
            this.uiTextPasting_stamps09.Name = "uiTextPasting_stamps09";
            this.uiTextPasting_stamps09.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps09.TabIndex = 135;
            // 
            // uiDtPayout_date09
            // 
            this.uiDtPayout_date09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date09.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date09.Location = new System.Drawing.Point(715, 508);
            this.uiDtPayout_date09.Name = "uiDtPayout_date09";
            this.uiDtPayout_date09.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date09.TabIndex = 136;
            // 
            // uiTextPayout_kyosai_worker_number09
            // 
            this.uiTextPayout_kyosai_worker_number09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number09.Location = new System.Drawing.Point(850, 508);
            this.uiTextPayout_kyosai_worker_number09.Name = "uiTextPayout_kyosai_worker_number09";
            this.uiTextPayout_kyosai_worker_number09.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number09.TabIndex = 137;
            // 
            // uiTextPayout_stamps09
            // 
            this.uiTextPayout_stamps09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps09.Location = new System.Drawing.Point(925, 508);
            this.uiTextPayout_stamps09.Name = "uiTextPayout_stamps09";
            this.uiTextPayout_stamps09.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps09.TabIndex = 138;
            // 
            // uiLabelCertificate_stamp_remaining_number09
            // 
            this.uiLabelCertificate_stamp_remaining_number09.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number09.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number09.Location = new System.Drawing.Point(1000, 508);
            this.uiLabelCertificate_stamp_remaining_number09.Name = "uiLabelCertificate_stamp_remaining_number09";
            this.uiLabelCertificate_stamp_remaining_number09.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number09.TabIndex = 139;
            // 
            // uiDtAcceptance_date10
            // 
            this.uiDtAcceptance_date10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtAcceptance_date10.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtAcceptance_date10.Location = new System.Drawing.Point(15, 535);
            this.uiDtAcceptance_date10.Name = "uiDtAcceptance_date10";
            this.uiDtAcceptance_date10.Size = new System.Drawing.Size(130, 23);
            this.uiDtAcceptance_date10.TabIndex = 140;
            // 
            // uiTextAcceptance_stamps10
            // 
            this.uiTextAcceptance_stamps10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAcceptance_stamps10.Location = new System.Drawing.Point(150, 535);
            this.uiTextAcceptance_stamps10.Name = "uiTextAcceptance_stamps10";
            this.uiTextAcceptance_stamps10.Size = new System.Drawing.Size(70, 23);
            this.uiTextAcceptance_stamps10.TabIndex = 141;
            // 
            // uiDtPasting_date10
            // 
            this.uiDtPasting_date10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPasting_date10.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPasting_date10.Location = new System.Drawing.Point(225, 535);
            this.uiDtPasting_date10.Name = "uiDtPasting_date10";
            this.uiDtPasting_date10.Size = new System.Drawing.Size(130, 23);
            this.uiDtPasting_date10.TabIndex = 142;
            // 
            // uiTextSubcontract_name10
            // 
            this.uiTextSubcontract_name10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSubcontract_name10.Location = new System.Drawing.Point(360, 535);
            this.uiTextSubcontract_name10.Name = "uiTextSubcontract_name10";
            this.uiTextSubcontract_name10.Size = new System.Drawing.Size(200, 23);
            this.uiTextSubcontract_name10.TabIndex = 143;
            // 
            // uiTextPasting_kyosai_worker_number10
            // 
            this.uiTextPasting_kyosai_worker_number10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_kyosai_worker_number10.Location = new System.Drawing.Point(565, 535);
            this.uiTextPasting_kyosai_worker_number10.Name = "uiTextPasting_kyosai_worker_number10";
            this.uiTextPasting_kyosai_worker_number10.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_kyosai_worker_number10.TabIndex = 144;
            // 
            // uiTextPasting_stamps10
            // 
            this.uiTextPasting_stamps10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPasting_stamps10.Location = new System.Drawing.Point(640, 535);
            this.uiTextPasting_stamps10.Name = "uiTextPasting_stamps10";
            this.uiTextPasting_stamps10.Size = new System.Drawing.Size(70, 23);
            this.uiTextPasting_stamps10.TabIndex = 145;
            // 
            // uiDtPayout_date10
            // 
            this.uiDtPayout_date10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtPayout_date10.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.uiDtPayout_date10.Location = new System.Drawing.Point(715, 535);
            this.uiDtPayout_date10.Name = "uiDtPayout_date10";
            this.uiDtPayout_date10.Size = new System.Drawing.Size(130, 23);
            this.uiDtPayout_date10.TabIndex = 146;
            // 
            // uiTextPayout_kyosai_worker_number10
            // 
            this.uiTextPayout_kyosai_worker_number10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_kyosai_worker_number10.Location = new System.Drawing.Point(850, 535);
            this.uiTextPayout_kyosai_worker_number10.Name = "uiTextPayout_kyosai_worker_number10";
            this.uiTextPayout_kyosai_worker_number10.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_kyosai_worker_number10.TabIndex = 147;
            // 
            // uiTextPayout_stamps10
            // 
            this.uiTextPayout_stamps10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPayout_stamps10.Location = new System.Drawing.Point(925, 535);
            this.uiTextPayout_stamps10.Name = "uiTextPayout_stamps10";
            this.uiTextPayout_stamps10.Size = new System.Drawing.Size(70, 23);
            this.uiTextPayout_stamps10.TabIndex = 148;
            // 
            // uiLabelCertificate_stamp_remaining_number10
            // 
            this.uiLabelCertificate_stamp_remaining_number10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCertificate_stamp_remaining_number10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelCertificate_stamp_remaining_number10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelCertificate_stamp_remaining_number10.Location = new System.Drawing.Point(1000, 535);
            this.uiLabelCertificate_stamp_remaining_number10.Name = "uiLabelCertificate_stamp_remaining_number10";
            this.uiLabelCertificate_stamp_remaining_number10.Size = new System.Drawing.Size(70, 23);
            this.uiLabelCertificate_stamp_remaining_number10.TabIndex = 149;
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label29.AutoSize = false;
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label29.Location = new System.Drawing.Point(15, 564);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(130, 20);
            this.label29.TabIndex = 150;
            this.label29.Text = "合計";
            // 
            // uiLabelSumAcceptance_stamps
            // 
            this.uiLabelSumAcceptance_stamps.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSumAcceptance_stamps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelSumAcceptance_stamps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelSumAcceptance_stamps.Location = new System.Drawing.Point(150, 562);
            this.uiLabelSumAcceptance_stamps.Name = "uiLabelSumAcceptance_stamps";
            this.uiLabelSumAcceptance_stamps.Size = new System.Drawing.Size(70, 23);
            this.uiLabelSumAcceptance_stamps.TabIndex = 151;
            // 
            // uiLabelSumPasting_kyosai_worker_number
            // 
            this.uiLabelSumPasting_kyosai_worker_number.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSumPasting_kyosai_worker_number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelSumPasting_kyosai_worker_number.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelSumPasting_kyosai_worker_number.Location = new System.Drawing.Point(565, 562);
            this.uiLabelSumPasting_kyosai_worker_number.Name = "uiLabelSumPasting_kyosai_worker_number";
            this.uiLabelSumPasting_kyosai_worker_number.Size = new System.Drawing.Size(70, 23);
            this.uiLabelSumPasting_kyosai_worker_number.TabIndex = 152;
            // 
            // uiLabelSumPasting_stamps
            // 
            this.uiLabelSumPasting_stamps.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSumPasting_stamps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelSumPasting_stamps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelSumPasting_stamps.Location = new System.Drawing.Point(640, 562);
            this.uiLabelSumPasting_stamps.Name = "uiLabelSumPasting_stamps";
            this.uiLabelSumPasting_stamps.Size = new System.Drawing.Size(70, 23);
            this.uiLabelSumPasting_stamps.TabIndex = 153;
            // 
            // uiLabelSumPayout_kyosai_worker_number
            // 
            this.uiLabelSumPayout_kyosai_worker_number.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSumPayout_kyosai_worker_number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelSumPayout_kyosai_worker_number.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelSumPayout_kyosai_worker_number.Location = new System.Drawing.Point(850, 562);
            this.uiLabelSumPayout_kyosai_worker_number.Name = "uiLabelSumPayout_kyosai_worker_number";
            this.uiLabelSumPayout_kyosai_worker_number.Size = new System.Drawing.Size(70, 23);
            this.uiLabelSumPayout_kyosai_worker_number.TabIndex = 154;
            // 
            // uiLabelSumPayout_stamps
            // 
            this.uiLabelSumPayout_stamps.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSumPayout_stamps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelSumPayout_stamps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uiLabelSumPayout_stamps.Location = new System.Drawing.Point(925, 562);
            this.uiLabelSumPayout_stamps.Name = "uiLabelSumPayout_stamps";
            this.uiLabelSumPayout_stamps.Size = new System.Drawing.Size(70, 23);
            this.uiLabelSumPayout_stamps.TabIndex = 155;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label34.AutoSize = false;
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label34.Location = new System.Drawing.Point(1000, 564);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(70, 20);
            this.label34.TabIndex = 156;
            this.label34.Text = "（枚）";
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Location = new System.Drawing.Point(15, 602);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 30);
            this.uiButtonSave.TabIndex = 157;
            this.uiButtonSave.Text = "保存";
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiButtonExcel
            // 
            this.uiButtonExcel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExcel.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExcel.UseVisualStyleBackColor = false;
            this.uiButtonExcel.Location = new System.Drawing.Point(795, 602);
            this.uiButtonExcel.Name = "uiButtonExcel";
            this.uiButtonExcel.Size = new System.Drawing.Size(130, 30);
            this.uiButtonExcel.TabIndex = 158;
            this.uiButtonExcel.Text = "Excel作成";
            this.uiButtonExcel.Click += new System.EventHandler(this.UiButtonExcel_Click);
            // 
            // uiButtonPdf
            // 
            this.uiButtonPdf.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonPdf.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonPdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonPdf.UseVisualStyleBackColor = false;
            this.uiButtonPdf.Location = new System.Drawing.Point(945, 602);
            this.uiButtonPdf.Name = "uiButtonPdf";
            this.uiButtonPdf.Size = new System.Drawing.Size(130, 30);
            this.uiButtonPdf.TabIndex = 159;
            this.uiButtonPdf.Text = "PDF作成";
            this.uiButtonPdf.Click += new System.EventHandler(this.UiButtonPdf_Click);
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide01.Visible = false;
            this.uiLabelGuide01.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(610, 95);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide01.TabIndex = 160;
            this.uiLabelGuide01.Text = "報告する期間を選択します";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide02.Visible = false;
            this.uiLabelGuide02.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(775, 163);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide02.TabIndex = 161;
            this.uiLabelGuide02.Text = "工事が完了した場合は完了日を入力します";
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide03.Visible = false;
            this.uiLabelGuide03.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(15, 235);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(400, 14);
            this.uiLabelGuide03.TabIndex = 162;
            this.uiLabelGuide03.Text = "受入・貼付・払出の日付と枚数を入力します";
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide04.Visible = false;
            this.uiLabelGuide04.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(15, 635);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Size = new System.Drawing.Size(300, 14);
            this.uiLabelGuide04.TabIndex = 163;
            this.uiLabelGuide04.Text = "入力内容を保存します";
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide05.Visible = false;
            this.uiLabelGuide05.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(795, 635);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(280, 14);
            this.uiLabelGuide05.TabIndex = 164;
            this.uiLabelGuide05.Text = "報告書をExcel/PDFで作成します";
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.ForeColor = System.Drawing.Color.Red;
            this.uiLabelGuide06.Visible = false;
            this.uiLabelGuide06.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(915, 95);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(160, 14);
            this.uiLabelGuide06.TabIndex = 165;
            this.uiLabelGuide06.Text = "月別実績から再取得します";
            // 
            // CertificateStampReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1100, 657);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiButtonPdf);
            this.Controls.Add(this.uiButtonExcel);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.uiLabelSumPayout_stamps);
            this.Controls.Add(this.uiLabelSumPayout_kyosai_worker_number);
            this.Controls.Add(this.uiLabelSumPasting_stamps);
            this.Controls.Add(this.uiLabelSumPasting_kyosai_worker_number);
            this.Controls.Add(this.uiLabelSumAcceptance_stamps);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number10);
            this.Controls.Add(this.uiTextPayout_stamps10);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number10);
            this.Controls.Add(this.uiDtPayout_date10);
            this.Controls.Add(this.uiTextPasting_stamps10);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number10);
            this.Controls.Add(this.uiTextSubcontract_name10);
            this.Controls.Add(this.uiDtPasting_date10);
            this.Controls.Add(this.uiTextAcceptance_stamps10);
            this.Controls.Add(this.uiDtAcceptance_date10);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number09);
            this.Controls.Add(this.uiTextPayout_stamps09);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number09);
            this.Controls.Add(this.uiDtPayout_date09);
            this.Controls.Add(this.uiTextPasting_stamps09);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number09);
            this.Controls.Add(this.uiTextSubcontract_name09);
            this.Controls.Add(this.uiDtPasting_date09);
            this.Controls.Add(this.uiTextAcceptance_stamps09);
            this.Controls.Add(this.uiDtAcceptance_date09);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number08);
            this.Controls.Add(this.uiTextPayout_stamps08);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number08);
            this.Controls.Add(this.uiDtPayout_date08);
            this.Controls.Add(this.uiTextPasting_stamps08);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number08);
            this.Controls.Add(this.uiTextSubcontract_name08);
            this.Controls.Add(this.uiDtPasting_date08);
            this.Controls.Add(this.uiTextAcceptance_stamps08);
            this.Controls.Add(this.uiDtAcceptance_date08);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number07);
            this.Controls.Add(this.uiTextPayout_stamps07);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number07);
            this.Controls.Add(this.uiDtPayout_date07);
            this.Controls.Add(this.uiTextPasting_stamps07);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number07);
            this.Controls.Add(this.uiTextSubcontract_name07);
            this.Controls.Add(this.uiDtPasting_date07);
            this.Controls.Add(this.uiTextAcceptance_stamps07);
            this.Controls.Add(this.uiDtAcceptance_date07);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number06);
            this.Controls.Add(this.uiTextPayout_stamps06);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number06);
            this.Controls.Add(this.uiDtPayout_date06);
            this.Controls.Add(this.uiTextPasting_stamps06);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number06);
            this.Controls.Add(this.uiTextSubcontract_name06);
            this.Controls.Add(this.uiDtPasting_date06);
            this.Controls.Add(this.uiTextAcceptance_stamps06);
            this.Controls.Add(this.uiDtAcceptance_date06);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number05);
            this.Controls.Add(this.uiTextPayout_stamps05);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number05);
            this.Controls.Add(this.uiDtPayout_date05);
            this.Controls.Add(this.uiTextPasting_stamps05);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number05);
            this.Controls.Add(this.uiTextSubcontract_name05);
            this.Controls.Add(this.uiDtPasting_date05);
            this.Controls.Add(this.uiTextAcceptance_stamps05);
            this.Controls.Add(this.uiDtAcceptance_date05);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number04);
            this.Controls.Add(this.uiTextPayout_stamps04);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number04);
            this.Controls.Add(this.uiDtPayout_date04);
            this.Controls.Add(this.uiTextPasting_stamps04);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number04);
            this.Controls.Add(this.uiTextSubcontract_name04);
            this.Controls.Add(this.uiDtPasting_date04);
            this.Controls.Add(this.uiTextAcceptance_stamps04);
            this.Controls.Add(this.uiDtAcceptance_date04);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number03);
            this.Controls.Add(this.uiTextPayout_stamps03);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number03);
            this.Controls.Add(this.uiDtPayout_date03);
            this.Controls.Add(this.uiTextPasting_stamps03);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number03);
            this.Controls.Add(this.uiTextSubcontract_name03);
            this.Controls.Add(this.uiDtPasting_date03);
            this.Controls.Add(this.uiTextAcceptance_stamps03);
            this.Controls.Add(this.uiDtAcceptance_date03);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number02);
            this.Controls.Add(this.uiTextPayout_stamps02);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number02);
            this.Controls.Add(this.uiDtPayout_date02);
            this.Controls.Add(this.uiTextPasting_stamps02);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number02);
            this.Controls.Add(this.uiTextSubcontract_name02);
            this.Controls.Add(this.uiDtPasting_date02);
            this.Controls.Add(this.uiTextAcceptance_stamps02);
            this.Controls.Add(this.uiDtAcceptance_date02);
            this.Controls.Add(this.uiLabelCertificate_stamp_remaining_number01);
            this.Controls.Add(this.uiTextPayout_stamps01);
            this.Controls.Add(this.uiTextPayout_kyosai_worker_number01);
            this.Controls.Add(this.uiDtPayout_date01);
            this.Controls.Add(this.uiTextPasting_stamps01);
            this.Controls.Add(this.uiTextPasting_kyosai_worker_number01);
            this.Controls.Add(this.uiTextSubcontract_name01);
            this.Controls.Add(this.uiDtPasting_date01);
            this.Controls.Add(this.uiTextAcceptance_stamps01);
            this.Controls.Add(this.uiDtAcceptance_date01);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.uiComboPage);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.uiTextSumWorkingDay);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.uiTextSumWorkers);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.uiDtReporting_date);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.uiTextReporting_month);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.uiTextKyosaiKeiyakuNameUnder);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.uiTextKyosaiKeiyakuCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.uiDtConstruction_completion_date);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.uiTextKouki);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiButtonReload);
            this.Controls.Add(this.uiButtonSelectNextMonth);
            this.Controls.Add(this.uiComboSelectableSpan);
            this.Controls.Add(this.uiButtonSelectPreviousMonth);
            this.Controls.Add(this.uiLabelReportingPeriod);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "CertificateStampReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "証紙貼付状況報告書";
            this.Load += new System.EventHandler(this.CertificateStampReportForm_Load);
            this.Shown += new System.EventHandler(this.CertificateStampReportForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CertificateStampReportForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
