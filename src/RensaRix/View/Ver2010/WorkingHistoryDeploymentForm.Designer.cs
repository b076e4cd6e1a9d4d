namespace RensaRix.View.Ver2010
{
    partial class WorkingHistoryDeploymentForm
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingHistoryDeploymentForm));
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiComboFirstCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelFirstConstructor = new System.Windows.Forms.Label();
            this.uiTextConstructionCompletionDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextConstructionStartingDate = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionPeriod = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.uiTextMainContractCompanyName = new System.Windows.Forms.TextBox();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiComboUpperCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelSendTo = new System.Windows.Forms.Label();
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiLabelPrimeContractor = new System.Windows.Forms.Label();
            this.uiButtonExecute = new System.Windows.Forms.Button();
            this.uiTextSiteId = new System.Windows.Forms.TextBox();
            this.uiLabelSiteId = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(813, 339);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(405, 24);
            this.uiLabelGuide02.TabIndex = 439;
            this.uiLabelGuide02.Text = "就労実績情報を展開する会社を選択します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(813, 295);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(405, 24);
            this.uiLabelGuide01.TabIndex = 438;
            this.uiLabelGuide01.Text = "就労実績情報を展開する会社の一次会社を選択します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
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
            this.uiComboFirstCompanyName.Location = new System.Drawing.Point(230, 292);
            this.uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            this.uiComboFirstCompanyName.Size = new System.Drawing.Size(575, 29);
            this.uiComboFirstCompanyName.TabIndex = 21;
            // 
            // uiLabelFirstConstructor
            // 
            this.uiLabelFirstConstructor.AutoSize = true;
            this.uiLabelFirstConstructor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstConstructor.Location = new System.Drawing.Point(69, 295);
            this.uiLabelFirstConstructor.Name = "uiLabelFirstConstructor";
            this.uiLabelFirstConstructor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelFirstConstructor.TabIndex = 436;
            this.uiLabelFirstConstructor.Text = "一次会社";
            // 
            // uiTextConstructionCompletionDate
            // 
            this.uiTextConstructionCompletionDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCompletionDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCompletionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCompletionDate.Location = new System.Drawing.Point(412, 208);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.ReadOnly = true;
            this.uiTextConstructionCompletionDate.Size = new System.Drawing.Size(139, 21);
            this.uiTextConstructionCompletionDate.TabIndex = 15;
            this.uiTextConstructionCompletionDate.TabStop = false;
            this.uiTextConstructionCompletionDate.Text = "2018/01/21";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(375, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 435;
            this.label1.Text = "～";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.Location = new System.Drawing.Point(230, 208);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.ReadOnly = true;
            this.uiTextConstructionStartingDate.Size = new System.Drawing.Size(139, 21);
            this.uiTextConstructionStartingDate.TabIndex = 14;
            this.uiTextConstructionStartingDate.TabStop = false;
            this.uiTextConstructionStartingDate.Text = "2018/01/21";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new System.Drawing.Point(69, 208);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 434;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(230, 79);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(575, 21);
            this.uiTextReportingCompany.TabIndex = 11;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(230, 119);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName.TabIndex = 12;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "123456789012345 ○×橋";
            // 
            // uiTextMainContractCompanyName
            // 
            this.uiTextMainContractCompanyName.BackColor = System.Drawing.Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMainContractCompanyName.Location = new System.Drawing.Point(230, 165);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new System.Drawing.Size(575, 21);
            this.uiTextMainContractCompanyName.TabIndex = 13;
            this.uiTextMainContractCompanyName.TabStop = false;
            this.uiTextMainContractCompanyName.Text = "1004567 000 あいうえお建設";
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(69, 79);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 432;
            this.uiLabelReportingCompany.Text = "報告元会社";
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
            this.uiTitleSeparater.TabIndex = 431;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(279, 33);
            this.uiLabelTitle.TabIndex = 430;
            this.uiLabelTitle.Text = "就労実績情報展開";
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
            this.uiComboUpperCompanyName.Location = new System.Drawing.Point(230, 337);
            this.uiComboUpperCompanyName.MaxDropDownItems = 5;
            this.uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            this.uiComboUpperCompanyName.Size = new System.Drawing.Size(575, 29);
            this.uiComboUpperCompanyName.TabIndex = 22;
            // 
            // uiLabelSendTo
            // 
            this.uiLabelSendTo.AutoSize = true;
            this.uiLabelSendTo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSendTo.Location = new System.Drawing.Point(69, 340);
            this.uiLabelSendTo.Name = "uiLabelSendTo";
            this.uiLabelSendTo.Size = new System.Drawing.Size(115, 21);
            this.uiLabelSendTo.TabIndex = 428;
            this.uiLabelSendTo.Text = "展開先会社";
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.AutoSize = true;
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(69, 122);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(73, 21);
            this.uiLabelConstruction.TabIndex = 426;
            this.uiLabelConstruction.Text = "工事名";
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeContractor.Location = new System.Drawing.Point(69, 165);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 425;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiButtonExecute
            // 
            this.uiButtonExecute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonExecute.FlatAppearance.BorderSize = 0;
            this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecute.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecute.Location = new System.Drawing.Point(73, 537);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecute.TabIndex = 23;
            this.uiButtonExecute.Text = "実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new System.EventHandler(this.UiButtonExecute_Click);
            // 
            // uiTextSiteId
            // 
            this.uiTextSiteId.BackColor = System.Drawing.Color.White;
            this.uiTextSiteId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSiteId.Location = new System.Drawing.Point(230, 250);
            this.uiTextSiteId.Name = "uiTextSiteId";
            this.uiTextSiteId.ReadOnly = true;
            this.uiTextSiteId.Size = new System.Drawing.Size(575, 21);
            this.uiTextSiteId.TabIndex = 440;
            this.uiTextSiteId.TabStop = false;
            this.uiTextSiteId.Text = "12345678901234";
            // 
            // uiLabelSiteId
            // 
            this.uiLabelSiteId.AutoSize = true;
            this.uiLabelSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSiteId.Location = new System.Drawing.Point(69, 253);
            this.uiLabelSiteId.Name = "uiLabelSiteId";
            this.uiLabelSiteId.Size = new System.Drawing.Size(71, 21);
            this.uiLabelSiteId.TabIndex = 441;
            this.uiLabelSiteId.Text = "現場ID";
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(201, 537);
            this.uiLabelGuide03.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(301, 30);
            this.uiLabelGuide03.TabIndex = 442;
            this.uiLabelGuide03.Text = "就労実績情報の展開を開始します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // WorkingHistoryDeploymentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiTextSiteId);
            this.Controls.Add(this.uiLabelSiteId);
            this.Controls.Add(this.uiButtonExecute);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiComboFirstCompanyName);
            this.Controls.Add(this.uiLabelFirstConstructor);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextMainContractCompanyName);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiComboUpperCompanyName);
            this.Controls.Add(this.uiLabelSendTo);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WorkingHistoryDeploymentForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労実績情報展開";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkingHistoryDeploymentForm_FormClosing);
            this.Load += new System.EventHandler(this.WorkingHistoryDeploymentForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.ComboBox uiComboFirstCompanyName;
        private System.Windows.Forms.Label uiLabelFirstConstructor;
        private System.Windows.Forms.TextBox uiTextConstructionCompletionDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uiTextConstructionStartingDate;
        private System.Windows.Forms.Label uiLabelConstructionPeriod;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.TextBox uiTextMainContractCompanyName;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.ComboBox uiComboUpperCompanyName;
        private System.Windows.Forms.Label uiLabelSendTo;
        private System.Windows.Forms.Label uiLabelConstruction;
        private System.Windows.Forms.Label uiLabelPrimeContractor;
        private System.Windows.Forms.Button uiButtonExecute;
        private System.Windows.Forms.TextBox uiTextSiteId;
        private System.Windows.Forms.Label uiLabelSiteId;
        private System.Windows.Forms.Label uiLabelGuide03;
    }
}
