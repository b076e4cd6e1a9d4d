using System.ComponentModel;
using System.Windows.Forms;

namespace RensaRix.View
{
    partial class StartingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiLabelMessage = new System.Windows.Forms.Label();
            this.uiLabelVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.uiLabelTitle.Location = new System.Drawing.Point(30, 30);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(380, 33);
            this.uiLabelTitle.TabIndex = 0;
            this.uiLabelTitle.Text = "就労実績報告作成ツール";
            // 
            // uiLabelMessage
            // 
            this.uiLabelMessage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelMessage.Location = new System.Drawing.Point(30, 100);
            this.uiLabelMessage.Name = "uiLabelMessage";
            this.uiLabelMessage.Size = new System.Drawing.Size(440, 20);
            this.uiLabelMessage.TabIndex = 1;
            // 
            // uiLabelVersion
            // 
            this.uiLabelVersion.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelVersion.Location = new System.Drawing.Point(12, 170);
            this.uiLabelVersion.Name = "uiLabelVersion";
            this.uiLabelVersion.Size = new System.Drawing.Size(300, 18);
            this.uiLabelVersion.TabIndex = 2;
            // 
            // StartingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.ControlBox = false;
            this.Controls.Add(this.uiLabelVersion);
            this.Controls.Add(this.uiLabelMessage);
            this.Controls.Add(this.uiLabelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "就労実績報告作成ツール";
            this.Load += new System.EventHandler(this.StartingForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StartingForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label uiLabelMessage;
        private System.Windows.Forms.Label uiLabelVersion;
    }
}
