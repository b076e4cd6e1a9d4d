namespace RensaRix.View.Ver2010
{
    partial class DenshiResultReportForm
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
            this.uiLabelFileName = new System.Windows.Forms.Label();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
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
            this.uiLabelTitle.Text = "予約結果報告ファイル取込";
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
            // uiLabelFileName
            // 
            this.uiLabelFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFileName.Location = new System.Drawing.Point(15, 70);
            this.uiLabelFileName.Name = "uiLabelFileName";
            this.uiLabelFileName.Size = new System.Drawing.Size(150, 27);
            this.uiLabelFileName.TabIndex = 2;
            this.uiLabelFileName.Text = "取込ファイル";
            this.uiLabelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(170, 70);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(560, 27);
            this.uiTextFileName.TabIndex = 3;
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.Location = new System.Drawing.Point(740, 66);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(130, 34);
            this.uiButtonSelectFile.TabIndex = 4;
            this.uiButtonSelectFile.Text = "参照";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(15, 110);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(150, 27);
            this.uiLabelOutputFolder.TabIndex = 5;
            this.uiLabelOutputFolder.Text = "保存先";
            this.uiLabelOutputFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(170, 110);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(560, 27);
            this.uiTextOutputFolder.TabIndex = 6;
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(740, 106);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(130, 34);
            this.uiButtonSelectFolder.TabIndex = 7;
            this.uiButtonSelectFolder.Text = "参照";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.Location = new System.Drawing.Point(740, 160);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(130, 40);
            this.uiButtonGenerate.TabIndex = 8;
            this.uiButtonGenerate.Text = "作成";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // DenshiResultReportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 220);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFile);
            this.Controls.Add(this.uiTextFileName);
            this.Controls.Add(this.uiLabelFileName);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "DenshiResultReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 予約結果報告ファイル取込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DenshiResultReportForm_FormClosing);
            this.Load += new System.EventHandler(this.DenshiResultReportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelFileName;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.Button uiButtonGenerate;
    }
}
