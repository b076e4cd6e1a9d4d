using System.ComponentModel;
using System.Windows.Forms;

namespace RensaRix.View.Ver2002
{
    partial class FirstOpeningForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstOpeningForm));
            this.uiLabelVersion = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonInitialRegistration = new System.Windows.Forms.Button();
            this.uiButtonMigration = new System.Windows.Forms.Button();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabelVersion
            // 
            this.uiLabelVersion.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelVersion.ForeColor = System.Drawing.Color.Navy;
            this.uiLabelVersion.Location = new System.Drawing.Point(245, 66);
            this.uiLabelVersion.Name = "uiLabelVersion";
            this.uiLabelVersion.Size = new System.Drawing.Size(400, 18);
            this.uiLabelVersion.TabIndex = 270;
            this.uiLabelVersion.Text = "Version 0.5.23.99　使用期限：2019/04/15";
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(520, 43);
            this.uiLabelTitle.TabIndex = 269;
            this.uiLabelTitle.Text = "就労実績報告作成ツール";
            // 
            // uiButtonInitialRegistration
            // 
            this.uiButtonInitialRegistration.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonInitialRegistration.Location = new System.Drawing.Point(238, 465);
            this.uiButtonInitialRegistration.Name = "uiButtonInitialRegistration";
            this.uiButtonInitialRegistration.Size = new System.Drawing.Size(268, 80);
            this.uiButtonInitialRegistration.TabIndex = 0;
            this.uiButtonInitialRegistration.Text = "新規登録から始める";
            this.uiButtonInitialRegistration.UseVisualStyleBackColor = true;
            this.uiButtonInitialRegistration.Click += new System.EventHandler(this.UiButtonInitialRegistration_Click);
            // 
            // uiButtonMigration
            // 
            this.uiButtonMigration.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonMigration.Location = new System.Drawing.Point(770, 465);
            this.uiButtonMigration.Name = "uiButtonMigration";
            this.uiButtonMigration.Size = new System.Drawing.Size(268, 80);
            this.uiButtonMigration.TabIndex = 1;
            this.uiButtonMigration.Text = "既存のデータから移行する";
            this.uiButtonMigration.UseVisualStyleBackColor = true;
            this.uiButtonMigration.Click += new System.EventHandler(this.UiButtonMigration_Click);
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(238, 171);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(800, 197);
            this.uiLabelDescription.TabIndex = 396;
            this.uiLabelDescription.Text = "このたびは「就労実績報告作成ツール」をご利用いただきまして、誠にありがとうございます。\r\n\r\n\r\n初めて「作成ツール」をお使いになる場合や、既存のデータをお使いにならない場合は、\r\n「新規登録から始める」をクリックしてください。\r\n\r\n既存のデータを引き続きお使いになる場合は、「既存のデータから移行する」をクリックしてください。\r\n";
            // 
            // FirstOpeningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiButtonMigration);
            this.Controls.Add(this.uiButtonInitialRegistration);
            this.Controls.Add(this.uiLabelVersion);
            this.Controls.Add(this.uiLabelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstOpeningForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "就労実績報告作成ツール";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FirstOpeningForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label uiLabelVersion;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonInitialRegistration;
        private System.Windows.Forms.Button uiButtonMigration;
        private Label uiLabelDescription;
    }
}
