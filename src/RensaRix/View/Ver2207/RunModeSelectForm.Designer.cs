using System.ComponentModel;
using System.Windows.Forms;

namespace RensaRix.View.Ver2207
{
    partial class RunModeSelectForm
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
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.uiButtonNormalMode = new System.Windows.Forms.Button();
            this.uiButtonCcusMode = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(300, 33);
            this.uiLabelTitle.TabIndex = 10;
            this.uiLabelTitle.Text = "ツール利用方式選択";
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(20, 70);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(600, 50);
            this.uiLabelDescription.TabIndex = 11;
            this.uiLabelDescription.Text = "作成ツールの利用方式を選択してください。\r\nCCUSの就業履歴を一括で取り込む場合は「一括版」を選択してください。";
            // 
            // uiButtonNormalMode
            // 
            this.uiButtonNormalMode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonNormalMode.Location = new System.Drawing.Point(40, 140);
            this.uiButtonNormalMode.Name = "uiButtonNormalMode";
            this.uiButtonNormalMode.Size = new System.Drawing.Size(250, 60);
            this.uiButtonNormalMode.TabIndex = 0;
            this.uiButtonNormalMode.Text = "通常版";
            this.uiButtonNormalMode.UseVisualStyleBackColor = true;
            this.uiButtonNormalMode.Click += new System.EventHandler(this.UiButtonNormalMode_Click);
            // 
            // uiButtonCcusMode
            // 
            this.uiButtonCcusMode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCcusMode.Location = new System.Drawing.Point(350, 140);
            this.uiButtonCcusMode.Name = "uiButtonCcusMode";
            this.uiButtonCcusMode.Size = new System.Drawing.Size(250, 60);
            this.uiButtonCcusMode.TabIndex = 1;
            this.uiButtonCcusMode.Text = "一括版（CCUS）";
            this.uiButtonCcusMode.UseVisualStyleBackColor = true;
            this.uiButtonCcusMode.Click += new System.EventHandler(this.UiButtonCcusMode_Click);
            // 
            // RunModeSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 230);
            this.Controls.Add(this.uiButtonCcusMode);
            this.Controls.Add(this.uiButtonNormalMode);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiLabelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RunModeSelectForm";
            this.Text = "ツール利用方式選択";
            this.Load += new System.EventHandler(this.RunModeSelectForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RunModeSelectForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Button uiButtonNormalMode;
        private System.Windows.Forms.Button uiButtonCcusMode;
    }
}
