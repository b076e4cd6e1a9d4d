namespace RensaRix.View.Ver2207
{
    partial class OwnConstructionStartingDateEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OwnConstructionStartingDateEditForm));
            this.uiLabel01 = new System.Windows.Forms.Label();
            this.uiLabelConstructionStartingDate = new System.Windows.Forms.Label();
            this.uiLabel02 = new System.Windows.Forms.Label();
            this.uiButtonOK = new System.Windows.Forms.Button();
            this.uiLabel03 = new System.Windows.Forms.Label();
            this.uiTextConstructionStartingDate = new System.Windows.Forms.TextBox();
            this.uiCalenderStartingDate = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // uiLabel01
            // 
            this.uiLabel01.AutoEllipsis = true;
            this.uiLabel01.BackColor = System.Drawing.Color.White;
            this.uiLabel01.Font = new System.Drawing.Font("MS UI Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabel01.Location = new System.Drawing.Point(12, 12);
            this.uiLabel01.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabel01.Name = "uiLabel01";
            this.uiLabel01.Size = new System.Drawing.Size(731, 29);
            this.uiLabel01.TabIndex = 0;
            this.uiLabel01.Text = "自社工事の開始日を設定してください。";
            // 
            // uiLabelConstructionStartingDate
            // 
            this.uiLabelConstructionStartingDate.AutoEllipsis = true;
            this.uiLabelConstructionStartingDate.BackColor = System.Drawing.Color.White;
            this.uiLabelConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionStartingDate.Location = new System.Drawing.Point(97, 227);
            this.uiLabelConstructionStartingDate.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabelConstructionStartingDate.Name = "uiLabelConstructionStartingDate";
            this.uiLabelConstructionStartingDate.Size = new System.Drawing.Size(136, 19);
            this.uiLabelConstructionStartingDate.TabIndex = 5;
            this.uiLabelConstructionStartingDate.Text = "工事開始日";
            // 
            // uiLabel02
            // 
            this.uiLabel02.AutoEllipsis = true;
            this.uiLabel02.BackColor = System.Drawing.Color.White;
            this.uiLabel02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabel02.Location = new System.Drawing.Point(12, 80);
            this.uiLabel02.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabel02.Name = "uiLabel02";
            this.uiLabel02.Size = new System.Drawing.Size(780, 127);
            this.uiLabel02.TabIndex = 33;
            this.uiLabel02.Text = "自社工事とは自社の被共済者のみで行い、公共工事のように区別する必要のない工事です。\r\n雇用している被共済者の掛金を自社で負担する際に使用します。\r\n自社工事は、会社情報の登録完了と同時に自動作成されます。\r\n\r\n就労実績報告の開始日（初めて電子申請方式で掛金納付を行う日）に合わせて自社工事の開始日を設定してください。";
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonOK.ForeColor = System.Drawing.Color.Black;
            this.uiButtonOK.Location = new System.Drawing.Point(630, 355);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(130, 25);
            this.uiButtonOK.TabIndex = 13;
            this.uiButtonOK.Text = "OK";
            this.uiButtonOK.UseVisualStyleBackColor = false;
            this.uiButtonOK.Click += new System.EventHandler(this.UiButtonOK_Click);
            // 
            // uiLabel03
            // 
            this.uiLabel03.AutoEllipsis = true;
            this.uiLabel03.BackColor = System.Drawing.Color.White;
            this.uiLabel03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabel03.Location = new System.Drawing.Point(13, 276);
            this.uiLabel03.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabel03.Name = "uiLabel03";
            this.uiLabel03.Size = new System.Drawing.Size(779, 19);
            this.uiLabel03.TabIndex = 17;
            this.uiLabel03.Text = "※自社工事の利用予定が無い場合は、そのままOKボタンを押してください。";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.ForeColor = System.Drawing.Color.Black;
            this.uiTextConstructionStartingDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextConstructionStartingDate.Location = new System.Drawing.Point(248, 223);
            this.uiTextConstructionStartingDate.MaxLength = 10;
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.Size = new System.Drawing.Size(121, 28);
            this.uiTextConstructionStartingDate.TabIndex = 18;
            this.uiTextConstructionStartingDate.Click += new System.EventHandler(this.UiTextConstructionStartingDate_Click);
            // 
            // uiCalenderStartingDate
            // 
            this.uiCalenderStartingDate.Location = new System.Drawing.Point(247, 251);
            this.uiCalenderStartingDate.MaxSelectionCount = 1;
            this.uiCalenderStartingDate.MinDate = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            this.uiCalenderStartingDate.Name = "uiCalenderStartingDate";
            this.uiCalenderStartingDate.TabIndex = 32;
            this.uiCalenderStartingDate.Visible = false;
            this.uiCalenderStartingDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.UiCalenderStartingDate_DateSelected);
            // 
            // OwnConstructionStartingDateEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(804, 421);
            this.ControlBox = false;
            this.Controls.Add(this.uiCalenderStartingDate);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.uiLabel03);
            this.Controls.Add(this.uiButtonOK);
            this.Controls.Add(this.uiLabelConstructionStartingDate);
            this.Controls.Add(this.uiLabel01);
            this.Controls.Add(this.uiLabel02);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OwnConstructionStartingDateEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自社工事開始日設定";
            this.Load += new System.EventHandler(this.OwnConstructionStartingDateEditForm_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OwnConstructionStartingDateEditForm_MouseClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabel01;
        private System.Windows.Forms.Label uiLabelConstructionStartingDate;
        private System.Windows.Forms.Button uiButtonOK;
        private System.Windows.Forms.Label uiLabel03;
        private System.Windows.Forms.TextBox uiTextConstructionStartingDate;
        private System.Windows.Forms.MonthCalendar uiCalenderStartingDate;
        private System.Windows.Forms.Label uiLabel02;
    }
}
