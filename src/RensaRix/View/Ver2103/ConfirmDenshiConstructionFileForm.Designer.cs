namespace RensaRix.View.Ver2103
{
    partial class ConfirmDenshiConstructionFileForm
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
            this.uiLabelPassword = new System.Windows.Forms.Label();
            this.uiTextPassword = new System.Windows.Forms.TextBox();
            this.uiButtonConfirm = new System.Windows.Forms.Button();
            this.uiGridConstructionInfo = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionInfo)).BeginInit();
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
            this.uiLabelTitle.Text = "電子申請用工事情報ファイル確認";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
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
            this.uiLabelFileName.Text = "確認ファイル";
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
            // uiLabelPassword
            // 
            this.uiLabelPassword.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword.Location = new System.Drawing.Point(15, 110);
            this.uiLabelPassword.Name = "uiLabelPassword";
            this.uiLabelPassword.Size = new System.Drawing.Size(150, 27);
            this.uiLabelPassword.TabIndex = 5;
            this.uiLabelPassword.Text = "パスワード";
            this.uiLabelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextPassword
            // 
            this.uiTextPassword.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword.Location = new System.Drawing.Point(170, 110);
            this.uiTextPassword.PasswordChar = '*';
            this.uiTextPassword.Name = "uiTextPassword";
            this.uiTextPassword.Size = new System.Drawing.Size(300, 27);
            this.uiTextPassword.TabIndex = 6;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.Location = new System.Drawing.Point(740, 106);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(130, 40);
            this.uiButtonConfirm.TabIndex = 7;
            this.uiButtonConfirm.Text = "確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // uiGridConstructionInfo
            // 
            this.uiGridConstructionInfo.AllowUserToAddRows = false;
            this.uiGridConstructionInfo.AllowUserToDeleteRows = false;
            this.uiGridConstructionInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridConstructionInfo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridConstructionInfo.Location = new System.Drawing.Point(15, 160);
            this.uiGridConstructionInfo.ReadOnly = true;
            this.uiGridConstructionInfo.Name = "uiGridConstructionInfo";
            this.uiGridConstructionInfo.Size = new System.Drawing.Size(1235, 480);
            this.uiGridConstructionInfo.TabIndex = 8;
            // 
            // ConfirmDenshiConstructionFileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiGridConstructionInfo);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.uiTextPassword);
            this.Controls.Add(this.uiLabelPassword);
            this.Controls.Add(this.uiButtonSelectFile);
            this.Controls.Add(this.uiTextFileName);
            this.Controls.Add(this.uiLabelFileName);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "ConfirmDenshiConstructionFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 電子申請用工事情報ファイル確認";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmDenshiConstructionFileForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfirmDenshiConstructionFileForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelFileName;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.Label uiLabelPassword;
        private System.Windows.Forms.TextBox uiTextPassword;
        private System.Windows.Forms.Button uiButtonConfirm;
        private System.Windows.Forms.DataGridView uiGridConstructionInfo;
    }
}
