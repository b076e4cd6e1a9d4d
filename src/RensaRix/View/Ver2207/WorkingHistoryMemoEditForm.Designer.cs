namespace RensaRix.View.Ver2207
{
    partial class WorkingHistoryMemoEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingHistoryMemoEditForm));
            this.uiLabel01 = new System.Windows.Forms.Label();
            this.uiLabelWorkerName = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelWorkerNumber = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextMemo = new BrisaTra.UndoControls.UndoTextBox();
            this.uiLabelWorkerCode = new System.Windows.Forms.Label();
            this.uiButtonOK = new System.Windows.Forms.Button();
            this.uiTextFirstName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextLastName = new BrisaTra.UndoControls.UndoTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uiTextTotalStamps = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextAdjustmentDays = new BrisaTra.UndoControls.UndoTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabel01
            // 
            this.uiLabel01.AutoEllipsis = true;
            this.uiLabel01.BackColor = System.Drawing.Color.White;
            this.uiLabel01.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabel01.Location = new System.Drawing.Point(12, 12);
            this.uiLabel01.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabel01.Name = "uiLabel01";
            this.uiLabel01.Size = new System.Drawing.Size(280, 19);
            this.uiLabel01.TabIndex = 0;
            this.uiLabel01.Text = "就労実績のメモを入力する";
            // 
            // uiLabelWorkerName
            // 
            this.uiLabelWorkerName.AutoEllipsis = true;
            this.uiLabelWorkerName.BackColor = System.Drawing.Color.White;
            this.uiLabelWorkerName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerName.Location = new System.Drawing.Point(31, 164);
            this.uiLabelWorkerName.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabelWorkerName.Name = "uiLabelWorkerName";
            this.uiLabelWorkerName.Size = new System.Drawing.Size(136, 19);
            this.uiLabelWorkerName.TabIndex = 5;
            this.uiLabelWorkerName.Text = "合計日数";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(531, 353);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 25);
            this.uiButtonClose.TabIndex = 14;
            this.uiButtonClose.Text = "キャンセル";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelWorkerNumber
            // 
            this.uiLabelWorkerNumber.BackColor = System.Drawing.Color.White;
            this.uiLabelWorkerNumber.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerNumber.Location = new System.Drawing.Point(219, 75);
            this.uiLabelWorkerNumber.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabelWorkerNumber.Name = "uiLabelWorkerNumber";
            this.uiLabelWorkerNumber.Size = new System.Drawing.Size(135, 19);
            this.uiLabelWorkerNumber.TabIndex = 2;
            this.uiLabelWorkerNumber.Text = "13-9000011";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(31, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "セイ\u3000メイ";
            // 
            // uiTextMemo
            // 
            this.uiTextMemo.BackColor = System.Drawing.Color.White;
            this.uiTextMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextMemo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMemo.ForeColor = System.Drawing.Color.Black;
            this.uiTextMemo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.uiTextMemo.Location = new System.Drawing.Point(219, 252);
            this.uiTextMemo.MaxLength = 200;
            this.uiTextMemo.Multiline = true;
            this.uiTextMemo.Name = "uiTextMemo";
            this.uiTextMemo.Size = new System.Drawing.Size(402, 84);
            this.uiTextMemo.TabIndex = 12;
            this.uiTextMemo.Text = "メモ";
            // 
            // uiLabelWorkerCode
            // 
            this.uiLabelWorkerCode.AutoSize = true;
            this.uiLabelWorkerCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerCode.Location = new System.Drawing.Point(31, 74);
            this.uiLabelWorkerCode.Name = "uiLabelWorkerCode";
            this.uiLabelWorkerCode.Size = new System.Drawing.Size(136, 21);
            this.uiLabelWorkerCode.TabIndex = 1;
            this.uiLabelWorkerCode.Text = "被共済者番号";
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonOK.ForeColor = System.Drawing.Color.Black;
            this.uiButtonOK.Location = new System.Drawing.Point(388, 353);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(130, 25);
            this.uiButtonOK.TabIndex = 13;
            this.uiButtonOK.Text = "OK";
            this.uiButtonOK.UseVisualStyleBackColor = false;
            this.uiButtonOK.Click += new System.EventHandler(this.UiButtonOK_Click);
            // 
            // uiTextFirstName
            // 
            this.uiTextFirstName.BackColor = System.Drawing.Color.White;
            this.uiTextFirstName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextFirstName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFirstName.ForeColor = System.Drawing.Color.Black;
            this.uiTextFirstName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextFirstName.Location = new System.Drawing.Point(449, 119);
            this.uiTextFirstName.MaxLength = 50;
            this.uiTextFirstName.Name = "uiTextFirstName";
            this.uiTextFirstName.Size = new System.Drawing.Size(172, 21);
            this.uiTextFirstName.TabIndex = 7;
            this.uiTextFirstName.TabStop = false;
            this.uiTextFirstName.Text = "イチロウ";
            // 
            // uiTextLastName
            // 
            this.uiTextLastName.BackColor = System.Drawing.Color.White;
            this.uiTextLastName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextLastName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextLastName.ForeColor = System.Drawing.Color.Black;
            this.uiTextLastName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextLastName.Location = new System.Drawing.Point(219, 119);
            this.uiTextLastName.MaxLength = 50;
            this.uiTextLastName.Name = "uiTextLastName";
            this.uiTextLastName.Size = new System.Drawing.Size(172, 21);
            this.uiTextLastName.TabIndex = 6;
            this.uiTextLastName.TabStop = false;
            this.uiTextLastName.Text = "サイタマ";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(31, 207);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "調整数";
            // 
            // uiTextTotalStamps
            // 
            this.uiTextTotalStamps.BackColor = System.Drawing.Color.White;
            this.uiTextTotalStamps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextTotalStamps.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTotalStamps.ForeColor = System.Drawing.Color.Black;
            this.uiTextTotalStamps.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextTotalStamps.Location = new System.Drawing.Point(219, 164);
            this.uiTextTotalStamps.MaxLength = 50;
            this.uiTextTotalStamps.Name = "uiTextTotalStamps";
            this.uiTextTotalStamps.Size = new System.Drawing.Size(172, 21);
            this.uiTextTotalStamps.TabIndex = 15;
            this.uiTextTotalStamps.TabStop = false;
            this.uiTextTotalStamps.Text = "999";
            // 
            // uiTextAdjustmentDays
            // 
            this.uiTextAdjustmentDays.BackColor = System.Drawing.Color.White;
            this.uiTextAdjustmentDays.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextAdjustmentDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdjustmentDays.ForeColor = System.Drawing.Color.Black;
            this.uiTextAdjustmentDays.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextAdjustmentDays.Location = new System.Drawing.Point(219, 207);
            this.uiTextAdjustmentDays.MaxLength = 50;
            this.uiTextAdjustmentDays.Name = "uiTextAdjustmentDays";
            this.uiTextAdjustmentDays.Size = new System.Drawing.Size(172, 21);
            this.uiTextAdjustmentDays.TabIndex = 16;
            this.uiTextAdjustmentDays.TabStop = false;
            this.uiTextAdjustmentDays.Text = "999";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(31, 252);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 19);
            this.label3.TabIndex = 17;
            this.label3.Text = "メモ";
            // 
            // WorkingHistoryMemoEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(684, 411);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiTextAdjustmentDays);
            this.Controls.Add(this.uiTextTotalStamps);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextFirstName);
            this.Controls.Add(this.uiTextLastName);
            this.Controls.Add(this.uiButtonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextMemo);
            this.Controls.Add(this.uiLabelWorkerCode);
            this.Controls.Add(this.uiLabelWorkerNumber);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelWorkerName);
            this.Controls.Add(this.uiLabel01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkingHistoryMemoEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "就労実績メモ入力";
            this.Load += new System.EventHandler(this.WorkingHistoryMemoEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabel01;
        private System.Windows.Forms.Label uiLabelWorkerName;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelWorkerNumber;
        private System.Windows.Forms.Label label1;
        private BrisaTra.UndoControls.UndoTextBox uiTextMemo;
        private System.Windows.Forms.Label uiLabelWorkerCode;
        private System.Windows.Forms.Button uiButtonOK;
        private BrisaTra.UndoControls.UndoTextBox uiTextFirstName;
        private BrisaTra.UndoControls.UndoTextBox uiTextLastName;
        private System.Windows.Forms.Label label2;
        private BrisaTra.UndoControls.UndoTextBox uiTextTotalStamps;
        private BrisaTra.UndoControls.UndoTextBox uiTextAdjustmentDays;
        private System.Windows.Forms.Label label3;
    }
}
