namespace RensaRix.View.Ver2207
{
    partial class CorporateNumberInputForm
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorporateNumberInputForm));
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.uiButtonDisplayImportAvailability = new System.Windows.Forms.Button();
            this.uiGridCorporateNumberInput = new System.Windows.Forms.DataGridView();
            this.uiCheckBoxImportMethodExtension = new System.Windows.Forms.CheckBox();
            this.uiGroupBoxButtons = new System.Windows.Forms.GroupBox();
            this.uiButtonAllInputNumber = new System.Windows.Forms.Button();
            this.uiButtonAllImportToPrime = new System.Windows.Forms.Button();
            this.uiButtionAllNonTargetImport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCorporateNumberInput)).BeginInit();
            this.uiGroupBoxButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(1092, 12);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 25);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSave.Location = new System.Drawing.Point(949, 12);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 25);
            this.uiButtonSave.TabIndex = 0;
            this.uiButtonSave.Text = "一時保存";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(1, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1040, 122);
            this.label2.TabIndex = 18;
            this.label2.Text = "事業者情報に共済契約者番号が無いものがありました。\r\nこの事業者を取り込む場合は、次のいずれかを入力してください。\r\n・法人番号 (半角数字13桁)\r\n・共済契約者番号 (半角数字7桁)\r\n\r\n取込を行わない事業者や一人親方（個人名）がいる場合は、「取込方法を拡張する」にチェックを入れて選択項目を追加表示してください。";
            // 
            // uiButtonDisplayImportAvailability
            // 
            this.uiButtonDisplayImportAvailability.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonDisplayImportAvailability.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDisplayImportAvailability.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDisplayImportAvailability.ForeColor = System.Drawing.Color.Black;
            this.uiButtonDisplayImportAvailability.Location = new System.Drawing.Point(12, 166);
            this.uiButtonDisplayImportAvailability.Name = "uiButtonDisplayImportAvailability";
            this.uiButtonDisplayImportAvailability.Size = new System.Drawing.Size(130, 25);
            this.uiButtonDisplayImportAvailability.TabIndex = 2;
            this.uiButtonDisplayImportAvailability.Text = "取込可否再表示";
            this.uiButtonDisplayImportAvailability.UseVisualStyleBackColor = false;
            this.uiButtonDisplayImportAvailability.Click += new System.EventHandler(this.UiButtonDisplayImportAvailability_Click);
            // 
            // uiGridCorporateNumberInput
            // 
            this.uiGridCorporateNumberInput.AllowUserToAddRows = false;
            this.uiGridCorporateNumberInput.AllowUserToDeleteRows = false;
            this.uiGridCorporateNumberInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridCorporateNumberInput.ColumnHeadersHeight = 28;
            this.uiGridCorporateNumberInput.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridCorporateNumberInput.Location = new System.Drawing.Point(12, 200);
            this.uiGridCorporateNumberInput.MultiSelect = false;
            this.uiGridCorporateNumberInput.Name = "uiGridCorporateNumberInput";
            this.uiGridCorporateNumberInput.RowHeadersWidth = 28;
            this.uiGridCorporateNumberInput.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridCorporateNumberInput.RowTemplate.Height = 30;
            this.uiGridCorporateNumberInput.Size = new System.Drawing.Size(1240, 449);
            this.uiGridCorporateNumberInput.TabIndex = 3;
            this.uiGridCorporateNumberInput.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridCorporateNumberInput_CellContentClick);
            this.uiGridCorporateNumberInput.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.UiGridCorporateNumberInput_CellPainting);
            this.uiGridCorporateNumberInput.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridCorporateNumberInput_CellValueChanged);
            this.uiGridCorporateNumberInput.CurrentCellDirtyStateChanged += new System.EventHandler(this.UiGridCorporateNumberInput_CurrentCellDirtyStateChanged);
            // 
            // uiCheckBoxImportMethodExtension
            // 
            this.uiCheckBoxImportMethodExtension.AutoSize = true;
            this.uiCheckBoxImportMethodExtension.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxImportMethodExtension.Location = new System.Drawing.Point(21, 134);
            this.uiCheckBoxImportMethodExtension.Name = "uiCheckBoxImportMethodExtension";
            this.uiCheckBoxImportMethodExtension.Size = new System.Drawing.Size(161, 20);
            this.uiCheckBoxImportMethodExtension.TabIndex = 24;
            this.uiCheckBoxImportMethodExtension.Text = "取込方法を拡張する";
            this.uiCheckBoxImportMethodExtension.UseVisualStyleBackColor = true;
            this.uiCheckBoxImportMethodExtension.CheckedChanged += new System.EventHandler(this.UiCheckBoxImportMethodExtension_CheckedChanged);
            // 
            // uiGroupBoxButtons
            // 
            this.uiGroupBoxButtons.Controls.Add(this.uiButtonAllInputNumber);
            this.uiGroupBoxButtons.Controls.Add(this.uiButtonAllImportToPrime);
            this.uiGroupBoxButtons.Controls.Add(this.uiButtionAllNonTargetImport);
            this.uiGroupBoxButtons.Location = new System.Drawing.Point(704, 150);
            this.uiGroupBoxButtons.Name = "uiGroupBoxButtons";
            this.uiGroupBoxButtons.Size = new System.Drawing.Size(518, 44);
            this.uiGroupBoxButtons.TabIndex = 28;
            this.uiGroupBoxButtons.TabStop = false;
            // 
            // uiButtonAllInputNumber
            // 
            this.uiButtonAllInputNumber.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAllInputNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAllInputNumber.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAllInputNumber.ForeColor = System.Drawing.Color.Black;
            this.uiButtonAllInputNumber.Location = new System.Drawing.Point(339, 12);
            this.uiButtonAllInputNumber.Name = "uiButtonAllInputNumber";
            this.uiButtonAllInputNumber.Size = new System.Drawing.Size(170, 25);
            this.uiButtonAllInputNumber.TabIndex = 30;
            this.uiButtonAllInputNumber.Text = "すべて番号入力する";
            this.uiButtonAllInputNumber.UseVisualStyleBackColor = false;
            this.uiButtonAllInputNumber.Click += new System.EventHandler(this.UiButtonAllInputNumber_Click);
            // 
            // uiButtonAllImportToPrime
            // 
            this.uiButtonAllImportToPrime.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAllImportToPrime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAllImportToPrime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAllImportToPrime.ForeColor = System.Drawing.Color.Black;
            this.uiButtonAllImportToPrime.Location = new System.Drawing.Point(165, 12);
            this.uiButtonAllImportToPrime.Name = "uiButtonAllImportToPrime";
            this.uiButtonAllImportToPrime.Size = new System.Drawing.Size(170, 25);
            this.uiButtonAllImportToPrime.TabIndex = 29;
            this.uiButtonAllImportToPrime.Text = "すべて元請に紐づける";
            this.uiButtonAllImportToPrime.UseVisualStyleBackColor = false;
            this.uiButtonAllImportToPrime.Click += new System.EventHandler(this.UiButtonAllImportToPrime_Click);
            // 
            // uiButtionAllNonTargetImport
            // 
            this.uiButtionAllNonTargetImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtionAllNonTargetImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtionAllNonTargetImport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtionAllNonTargetImport.ForeColor = System.Drawing.Color.Black;
            this.uiButtionAllNonTargetImport.Location = new System.Drawing.Point(9, 12);
            this.uiButtionAllNonTargetImport.Name = "uiButtionAllNonTargetImport";
            this.uiButtionAllNonTargetImport.Size = new System.Drawing.Size(152, 25);
            this.uiButtionAllNonTargetImport.TabIndex = 28;
            this.uiButtionAllNonTargetImport.Text = "すべて取込対象外";
            this.uiButtionAllNonTargetImport.UseVisualStyleBackColor = false;
            this.uiButtionAllNonTargetImport.Click += new System.EventHandler(this.UiButtionAllNonTargetImport_Click);
            // 
            // CorporateNumberInputForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiGroupBoxButtons);
            this.Controls.Add(this.uiCheckBoxImportMethodExtension);
            this.Controls.Add(this.uiGridCorporateNumberInput);
            this.Controls.Add(this.uiButtonDisplayImportAvailability);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CorporateNumberInputForm";
            this.Text = "事業者取込方法選択";
            this.Load += new System.EventHandler(this.CorporateNumberInputForm_Load);
            this.Shown += new System.EventHandler(this.CorporateNumberInputForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCorporateNumberInput)).EndInit();
            this.uiGroupBoxButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button uiButtonDisplayImportAvailability;
        private System.Windows.Forms.DataGridView uiGridCorporateNumberInput;
        private System.Windows.Forms.CheckBox uiCheckBoxImportMethodExtension;
        private System.Windows.Forms.GroupBox uiGroupBoxButtons;
        private System.Windows.Forms.Button uiButtonAllInputNumber;
        private System.Windows.Forms.Button uiButtonAllImportToPrime;
        private System.Windows.Forms.Button uiButtionAllNonTargetImport;
    }
}
