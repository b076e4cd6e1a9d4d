namespace RensaRix.View.Ver2010
{
    partial class IoFileHistoryForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoFileHistoryForm));
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.uiComboIoClass = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiComboFileClass = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uiComboReporter = new System.Windows.Forms.ComboBox();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.uiGridIoFileHistory = new System.Windows.Forms.DataGridView();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridIoFileHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(324, 33);
            this.uiLabelTitle.TabIndex = 212;
            this.uiLabelTitle.Text = "ファイル作成・取込履歴";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(17, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(115, 21);
            this.label10.TabIndex = 235;
            this.label10.Text = "入出力区分";
            // 
            // uiComboIoClass
            // 
            this.uiComboIoClass.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboIoClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboIoClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboIoClass.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboIoClass.FormattingEnabled = true;
            this.uiComboIoClass.Location = new System.Drawing.Point(138, 77);
            this.uiComboIoClass.Name = "uiComboIoClass";
            this.uiComboIoClass.Size = new System.Drawing.Size(91, 29);
            this.uiComboIoClass.TabIndex = 2;
            this.uiComboIoClass.SelectedIndexChanged += new System.EventHandler(this.UiComboIoClass_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(246, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 21);
            this.label1.TabIndex = 237;
            this.label1.Text = "ファイル種別";
            // 
            // uiComboFileClass
            // 
            this.uiComboFileClass.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboFileClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboFileClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboFileClass.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboFileClass.FormattingEnabled = true;
            this.uiComboFileClass.Location = new System.Drawing.Point(365, 77);
            this.uiComboFileClass.Name = "uiComboFileClass";
            this.uiComboFileClass.Size = new System.Drawing.Size(345, 29);
            this.uiComboFileClass.TabIndex = 3;
            this.uiComboFileClass.SelectedIndexChanged += new System.EventHandler(this.UiComboFileClass_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(728, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 21);
            this.label2.TabIndex = 239;
            this.label2.Text = "操作した会社";
            // 
            // uiComboReporter
            // 
            this.uiComboReporter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboReporter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboReporter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboReporter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboReporter.FormattingEnabled = true;
            this.uiComboReporter.Location = new System.Drawing.Point(862, 78);
            this.uiComboReporter.Name = "uiComboReporter";
            this.uiComboReporter.Size = new System.Drawing.Size(380, 29);
            this.uiComboReporter.TabIndex = 4;
            this.uiComboReporter.SelectedIndexChanged += new System.EventHandler(this.UiComboReporter_SelectedIndexChanged);
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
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
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 242;
            this.label25.UseMnemonic = false;
            // 
            // uiGridIoFileHistory
            // 
            this.uiGridIoFileHistory.AllowUserToAddRows = false;
            this.uiGridIoFileHistory.AllowUserToDeleteRows = false;
            this.uiGridIoFileHistory.ColumnHeadersHeight = 28;
            this.uiGridIoFileHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiGridIoFileHistory.DefaultCellStyle = dataGridViewCellStyle1;
            this.uiGridIoFileHistory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiGridIoFileHistory.Location = new System.Drawing.Point(13, 128);
            this.uiGridIoFileHistory.Name = "uiGridIoFileHistory";
            this.uiGridIoFileHistory.ReadOnly = true;
            this.uiGridIoFileHistory.RowHeadersWidth = 25;
            this.uiGridIoFileHistory.RowTemplate.Height = 28;
            this.uiGridIoFileHistory.Size = new System.Drawing.Size(1229, 522);
            this.uiGridIoFileHistory.TabIndex = 5;
            this.uiGridIoFileHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridIoFileHistory_CellContentClick);
            this.uiGridIoFileHistory.Sorted += new System.EventHandler(this.UiGridIoFileHistory_Sorted);
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(15, 474);
            this.uiLabelGuide01.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(391, 110);
            this.uiLabelGuide01.TabIndex = 393;
            this.uiLabelGuide01.Text = "作成・取込日時\r\n\u3000ファイルを作成したり、取り込んだりした日時です。\r\n入出力区分\r\n\u3000作成または取込のどちらかを表します。\r\nファイル種別\r\n\u3000どのようなファイルを操作したかを表します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(412, 462);
            this.uiLabelGuide02.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(413, 156);
            this.uiLabelGuide02.TabIndex = 394;
            this.uiLabelGuide02.Text = "操作した会社\r\n\u3000ファイルの作成・取込を実施した会社名です。\r\n宛先\r\n\u3000就労実績情報に類するファイルの場合、宛先(提出先)を\r\n\u3000表示します。\r\n概要\r\n\u3000工事に関するファイルの場合、工事情報を表示します。\r\nサイズ\r\n\u3000ファイルの大きさをキロバイト単位で表示します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(828, 399);
            this.uiLabelGuide03.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(413, 219);
            this.uiLabelGuide03.TabIndex = 395;
            this.uiLabelGuide03.Text = resources.GetString("uiLabelGuide03.Text");
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // IoFileHistoryForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiGridIoFileHistory);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiComboReporter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiComboFileClass);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.uiComboIoClass);
            this.Controls.Add(this.uiLabelTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IoFileHistoryForm";
            this.Text = "就労実績報告作成ツール - ファイル作成・取込履歴";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IOFileHistoryForm_FormClosing);
            this.Load += new System.EventHandler(this.IOFileHistoryForm_Load);
            this.Resize += new System.EventHandler(this.IoFileHistoryForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridIoFileHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox uiComboIoClass;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox uiComboFileClass;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox uiComboReporter;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DataGridView uiGridIoFileHistory;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
    }
}
