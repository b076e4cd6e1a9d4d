namespace RensaRix.View
{
    partial class ConfirmReportForm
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiTextConstruction = new System.Windows.Forms.TextBox();
            this.uiLabelSelectableSpan = new System.Windows.Forms.Label();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.uiLabelFormat = new System.Windows.Forms.Label();
            this.uiComboFormat = new System.Windows.Forms.ComboBox();
            this.uiLabelOutputType = new System.Windows.Forms.Label();
            this.uiComboOutputType = new System.Windows.Forms.ComboBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(400, 33);
            this.uiLabelTitle.TabIndex = 0;
            this.uiLabelTitle.Text = "就労実績報告作成";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(880, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(15, 70);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(150, 27);
            this.uiLabelConstruction.TabIndex = 2;
            this.uiLabelConstruction.Text = "工事";
            this.uiLabelConstruction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstruction
            // 
            this.uiTextConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstruction.Location = new System.Drawing.Point(170, 70);
            this.uiTextConstruction.ReadOnly = true;
            this.uiTextConstruction.Name = "uiTextConstruction";
            this.uiTextConstruction.Size = new System.Drawing.Size(700, 27);
            this.uiTextConstruction.TabIndex = 3;
            // 
            // uiLabelSelectableSpan
            // 
            this.uiLabelSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSelectableSpan.Location = new System.Drawing.Point(15, 110);
            this.uiLabelSelectableSpan.Name = "uiLabelSelectableSpan";
            this.uiLabelSelectableSpan.Size = new System.Drawing.Size(150, 27);
            this.uiLabelSelectableSpan.TabIndex = 4;
            this.uiLabelSelectableSpan.Text = "対象期間";
            this.uiLabelSelectableSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(170, 110);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(400, 27);
            this.uiComboSelectableSpan.TabIndex = 5;
            // 
            // uiLabelFormat
            // 
            this.uiLabelFormat.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFormat.Location = new System.Drawing.Point(15, 150);
            this.uiLabelFormat.Name = "uiLabelFormat";
            this.uiLabelFormat.Size = new System.Drawing.Size(150, 27);
            this.uiLabelFormat.TabIndex = 6;
            this.uiLabelFormat.Text = "様式";
            this.uiLabelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboFormat
            // 
            this.uiComboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboFormat.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboFormat.Location = new System.Drawing.Point(170, 150);
            this.uiComboFormat.Name = "uiComboFormat";
            this.uiComboFormat.Size = new System.Drawing.Size(400, 27);
            this.uiComboFormat.TabIndex = 7;
            // 
            // uiLabelOutputType
            // 
            this.uiLabelOutputType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputType.Location = new System.Drawing.Point(15, 190);
            this.uiLabelOutputType.Name = "uiLabelOutputType";
            this.uiLabelOutputType.Size = new System.Drawing.Size(150, 27);
            this.uiLabelOutputType.TabIndex = 8;
            this.uiLabelOutputType.Text = "ファイル形式";
            this.uiLabelOutputType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboOutputType
            // 
            this.uiComboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboOutputType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboOutputType.Location = new System.Drawing.Point(170, 190);
            this.uiComboOutputType.Name = "uiComboOutputType";
            this.uiComboOutputType.Size = new System.Drawing.Size(400, 27);
            this.uiComboOutputType.TabIndex = 9;
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(15, 230);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(150, 27);
            this.uiLabelOutputFolder.TabIndex = 10;
            this.uiLabelOutputFolder.Text = "保存先";
            this.uiLabelOutputFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(170, 230);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(560, 27);
            this.uiTextOutputFolder.TabIndex = 11;
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(740, 226);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(130, 34);
            this.uiButtonSelectFolder.TabIndex = 12;
            this.uiButtonSelectFolder.Text = "参照";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.Location = new System.Drawing.Point(740, 280);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(130, 40);
            this.uiButtonGenerate.TabIndex = 13;
            this.uiButtonGenerate.Text = "作成";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // ConfirmReportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 340);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiComboOutputType);
            this.Controls.Add(this.uiLabelOutputType);
            this.Controls.Add(this.uiComboFormat);
            this.Controls.Add(this.uiLabelFormat);
            this.Controls.Add(this.uiComboSelectableSpan);
            this.Controls.Add(this.uiLabelSelectableSpan);
            this.Controls.Add(this.uiTextConstruction);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "ConfirmReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 就労実績報告作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmReportForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfirmReportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelConstruction;
        private System.Windows.Forms.TextBox uiTextConstruction;
        private System.Windows.Forms.Label uiLabelSelectableSpan;
        private System.Windows.Forms.ComboBox uiComboSelectableSpan;
        private System.Windows.Forms.Label uiLabelFormat;
        private System.Windows.Forms.ComboBox uiComboFormat;
        private System.Windows.Forms.Label uiLabelOutputType;
        private System.Windows.Forms.ComboBox uiComboOutputType;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.Button uiButtonGenerate;
    }
}
