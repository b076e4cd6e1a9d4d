namespace RensaRix.View
{
    partial class MessageBoxForm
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
            this.uiLabelMessage = new System.Windows.Forms.Label();
            this.uiButton1 = new System.Windows.Forms.Button();
            this.uiButton2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uiLabelMessage
            // 
            this.uiLabelMessage.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelMessage.Location = new System.Drawing.Point(15, 15);
            this.uiLabelMessage.Name = "uiLabelMessage";
            this.uiLabelMessage.Size = new System.Drawing.Size(470, 100);
            this.uiLabelMessage.TabIndex = 0;
            this.uiLabelMessage.Text = "";
            this.uiLabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiButton1
            // 
            this.uiButton1.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton1.Location = new System.Drawing.Point(95, 130);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Size = new System.Drawing.Size(190, 40);
            this.uiButton1.TabIndex = 1;
            this.uiButton1.Text = "";
            this.uiButton1.UseVisualStyleBackColor = false;
            this.uiButton1.Click += new System.EventHandler(this.UiButton1_Click);
            // 
            // uiButton2
            // 
            this.uiButton2.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton2.Location = new System.Drawing.Point(295, 130);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.Size = new System.Drawing.Size(190, 40);
            this.uiButton2.TabIndex = 2;
            this.uiButton2.Text = "";
            this.uiButton2.UseVisualStyleBackColor = false;
            this.uiButton2.Click += new System.EventHandler(this.UiButton2_Click);
            // 
            // MessageBoxForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 185);
            this.Controls.Add(this.uiButton2);
            this.Controls.Add(this.uiButton1);
            this.Controls.Add(this.uiLabelMessage);
            this.Name = "MessageBoxForm";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "就労報告書作成ツール";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelMessage;
        private System.Windows.Forms.Button uiButton1;
        private System.Windows.Forms.Button uiButton2;
    }
}
