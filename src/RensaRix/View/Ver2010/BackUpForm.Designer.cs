namespace RensaRix.View.Ver2010
{
    partial class BackUpForm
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
            this.uiLabelBackUp = new System.Windows.Forms.Label();
            this.uiButtonBackUp = new System.Windows.Forms.Button();
            this.uiLabelRestore = new System.Windows.Forms.Label();
            this.uiButtonRestore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(165, 33);
            this.uiLabelTitle.TabIndex = 0;
            this.uiLabelTitle.Text = "バックアップ";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(620, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 3;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelBackUp
            // 
            this.uiLabelBackUp.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBackUp.Location = new System.Drawing.Point(20, 80);
            this.uiLabelBackUp.Name = "uiLabelBackUp";
            this.uiLabelBackUp.Size = new System.Drawing.Size(560, 50);
            this.uiLabelBackUp.TabIndex = 4;
            this.uiLabelBackUp.Text = "登録したデータをファイルに保存します。";
            this.uiLabelBackUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiButtonBackUp
            // 
            this.uiButtonBackUp.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonBackUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonBackUp.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBackUp.Location = new System.Drawing.Point(590, 85);
            this.uiButtonBackUp.Name = "uiButtonBackUp";
            this.uiButtonBackUp.Size = new System.Drawing.Size(160, 40);
            this.uiButtonBackUp.TabIndex = 1;
            this.uiButtonBackUp.Text = "バックアップ";
            this.uiButtonBackUp.UseVisualStyleBackColor = false;
            this.uiButtonBackUp.Click += new System.EventHandler(this.UiButtonBackUp_Click);
            // 
            // uiLabelRestore
            // 
            this.uiLabelRestore.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRestore.Location = new System.Drawing.Point(20, 150);
            this.uiLabelRestore.Name = "uiLabelRestore";
            this.uiLabelRestore.Size = new System.Drawing.Size(560, 50);
            this.uiLabelRestore.TabIndex = 5;
            this.uiLabelRestore.Text = "保存したファイルからデータを元に戻します。";
            this.uiLabelRestore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiButtonRestore
            // 
            this.uiButtonRestore.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonRestore.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonRestore.Location = new System.Drawing.Point(590, 155);
            this.uiButtonRestore.Name = "uiButtonRestore";
            this.uiButtonRestore.Size = new System.Drawing.Size(160, 40);
            this.uiButtonRestore.TabIndex = 2;
            this.uiButtonRestore.Text = "復元";
            this.uiButtonRestore.UseVisualStyleBackColor = false;
            this.uiButtonRestore.Click += new System.EventHandler(this.UiButtonRestore_Click);
            // 
            // BackUpForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(764, 221);
            this.Controls.Add(this.uiButtonRestore);
            this.Controls.Add(this.uiLabelRestore);
            this.Controls.Add(this.uiButtonBackUp);
            this.Controls.Add(this.uiLabelBackUp);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "BackUpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - バックアップ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackUpForm_FormClosing);
            this.Load += new System.EventHandler(this.BackUpForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelBackUp;
        private System.Windows.Forms.Button uiButtonBackUp;
        private System.Windows.Forms.Label uiLabelRestore;
        private System.Windows.Forms.Button uiButtonRestore;
    }
}
