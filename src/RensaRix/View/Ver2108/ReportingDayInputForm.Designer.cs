using System;
using System.Windows.Forms;

using NLog;

namespace RensaRix.View.Ver2108
{
    public class ReportingDayInputForm : Ver2207.SizableBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button uiButtonOutputFile;
        private Label uiLabelReportingDate;
        public DateTimePicker uiDtReporting_date;

        public DateTime? ReportingDay { get; set; }
        #region constructors

        /// <summary>
        /// 個別入力フォーム画面のインスタンスを作成する
        /// </summary>
        public ReportingDayInputForm()
        {
            InitializeComponent();
            ReportingDay = null;
        }

        #endregion

        #region private methods

        #region event handers

        #region form event methods

        /// <summary>
        /// 画面初期表示
        /// </summary>
        private void ReportingDayInputForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ReportingDayInputForm.ReportingDayInputForm_Load ");

            uiDtReporting_date.Value = DateTime.Today;

        }

        #endregion

        #region control event methods

        /// <summary>
        /// ファイル作成ボタンがクリックされました・
        /// </summary>
        private void UiButtonOutputFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ReportingDayInputForm.UiButtonOutputFile_Click ");

            ReportingDay = uiDtReporting_date.Value;

            Close();
        }

        #endregion


        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //ログ用
        private static readonly Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportingDayInputForm));
            this.uiButtonOutputFile = new System.Windows.Forms.Button();
            this.uiLabelReportingDate = new System.Windows.Forms.Label();
            this.uiDtReporting_date = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // uiButtonOutputFile
            // 
            this.uiButtonOutputFile.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonOutputFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonOutputFile.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonOutputFile.ForeColor = System.Drawing.Color.Black;
            this.uiButtonOutputFile.Location = new System.Drawing.Point(316, 32);
            this.uiButtonOutputFile.Name = "uiButtonOutputFile";
            this.uiButtonOutputFile.Size = new System.Drawing.Size(130, 25);
            this.uiButtonOutputFile.TabIndex = 317;
            this.uiButtonOutputFile.Text = "ファイル作成";
            this.uiButtonOutputFile.UseVisualStyleBackColor = false;
            this.uiButtonOutputFile.Click += new System.EventHandler(this.UiButtonOutputFile_Click);
            // 
            // uiLabelReportingDate
            // 
            this.uiLabelReportingDate.AutoSize = true;
            this.uiLabelReportingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingDate.Location = new System.Drawing.Point(14, 34);
            this.uiLabelReportingDate.Name = "uiLabelReportingDate";
            this.uiLabelReportingDate.Size = new System.Drawing.Size(73, 21);
            this.uiLabelReportingDate.TabIndex = 428;
            this.uiLabelReportingDate.Text = "報告日";
            // 
            // uiDtReporting_date
            // 
            this.uiDtReporting_date.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtReporting_date.Location = new System.Drawing.Point(98, 30);
            this.uiDtReporting_date.Name = "uiDtReporting_date";
            this.uiDtReporting_date.Size = new System.Drawing.Size(192, 28);
            this.uiDtReporting_date.TabIndex = 429;
            this.uiDtReporting_date.Value = new System.DateTime(2021, 1, 15, 0, 0, 0, 0);
            // 
            // ReportingDayInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(457, 92);
            this.Controls.Add(this.uiDtReporting_date);
            this.Controls.Add(this.uiLabelReportingDate);
            this.Controls.Add(this.uiButtonOutputFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportingDayInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "報告日を指定してください";
            this.Load += new System.EventHandler(this.ReportingDayInputForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
