namespace RensaRix.View
{
    partial class CompanySelectForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView uiGridCompanyList;
        private System.Windows.Forms.Button uiButtonFilter;
        private System.Windows.Forms.TextBox uiTextWordFilter;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitleCommentary;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelRecordCount;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button uiButtonSelect;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.Button uiButtonManual;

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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanySelectForm));
            this.uiGridCompanyList = new System.Windows.Forms.DataGridView();
            this.uiButtonFilter = new System.Windows.Forms.Button();
            this.uiTextWordFilter = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitleCommentary = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelRecordCount = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiButtonSelect = new System.Windows.Forms.Button();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCompanyList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiGridCompanyList
            // 
            this.uiGridCompanyList.AllowUserToAddRows = false;
            this.uiGridCompanyList.AllowUserToDeleteRows = false;
            this.uiGridCompanyList.ColumnHeadersHeight = 28;
            this.uiGridCompanyList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridCompanyList.Location = new System.Drawing.Point(32, 158);
            this.uiGridCompanyList.MultiSelect = false;
            this.uiGridCompanyList.Name = "uiGridCompanyList";
            this.uiGridCompanyList.RowHeadersWidth = 28;
            this.uiGridCompanyList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridCompanyList.RowTemplate.Height = 30;
            this.uiGridCompanyList.Size = new System.Drawing.Size(GridWidth, GridHeight);
            this.uiGridCompanyList.TabIndex = 21;
            this.uiGridCompanyList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridCompanyList_CellDoubleClick);
            this.uiGridCompanyList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.UiGridCompanyList_ColumnHeaderMouseClick);
            this.uiGridCompanyList.Sorted += new System.EventHandler(this.UiGridCompanyList_Sorted);
            // 
            // uiButtonFilter
            // 
            this.uiButtonFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonFilter.Location = new System.Drawing.Point(307, 121);
            this.uiButtonFilter.Name = "uiButtonFilter";
            this.uiButtonFilter.Size = new System.Drawing.Size(80, 26);
            this.uiButtonFilter.TabIndex = 12;
            this.uiButtonFilter.Text = "検索";
            this.uiButtonFilter.UseVisualStyleBackColor = true;
            this.uiButtonFilter.Click += new System.EventHandler(this.UiButtonFilter_Click);
            // 
            // uiTextWordFilter
            // 
            this.uiTextWordFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextWordFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWordFilter.Location = new System.Drawing.Point(32, 120);
            this.uiTextWordFilter.Name = "uiTextWordFilter";
            this.uiTextWordFilter.Size = new System.Drawing.Size(269, 28);
            this.uiTextWordFilter.TabIndex = 11;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 212;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 211;
            this.uiLabelTitle.Text = "会社情報選択";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitleCommentary
            // 
            this.uiLabelTitleCommentary.AutoSize = true;
            this.uiLabelTitleCommentary.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitleCommentary.Location = new System.Drawing.Point(28, 70);
            this.uiLabelTitleCommentary.Name = "uiLabelTitleCommentary";
            this.uiLabelTitleCommentary.Size = new System.Drawing.Size(214, 21);
            this.uiLabelTitleCommentary.TabIndex = 213;
            this.uiLabelTitleCommentary.Text = "会社を選択してください。";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(393, 182);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(229, 40);
            this.uiLabelGuide02.TabIndex = 334;
            this.uiLabelGuide02.Text = "列名をクリックすると昇順・降順でソートします。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(158, 76);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(230, 40);
            this.uiLabelGuide01.TabIndex = 333;
            this.uiLabelGuide01.Text = "入力した文字列で会社情報を検索します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(661, 614);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(208, 25);
            this.uiLabelGuide05.TabIndex = 339;
            this.uiLabelGuide05.Text = "左右にスクロールできます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelRecordCount
            // 
            this.uiLabelRecordCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRecordCount.Location = new System.Drawing.Point(393, 123);
            this.uiLabelRecordCount.Name = "uiLabelRecordCount";
            this.uiLabelRecordCount.Size = new System.Drawing.Size(84, 21);
            this.uiLabelRecordCount.TabIndex = 13;
            this.uiLabelRecordCount.Text = "999,999";
            this.uiLabelRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(393, 76);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide07.TabIndex = 343;
            this.uiLabelGuide07.Text = "検索した件数を表示します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(470, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 350;
            this.label1.Text = "社";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiButtonSelect
            // 
            this.uiButtonSelect.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelect.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelect.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelect.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSelect.Name = "uiButtonSelect";
            this.uiButtonSelect.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSelect.TabIndex = 0;
            this.uiButtonSelect.Text = "選択";
            this.uiButtonSelect.UseVisualStyleBackColor = false;
            this.uiButtonSelect.Click += new System.EventHandler(this.UiButtonSelect_Click);
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(566, 12);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(303, 41);
            this.uiLabelGuide06.TabIndex = 342;
            this.uiLabelGuide06.Text = "選択ボタンをクリックすると、選択している会社を前の画面にセットします。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(285, 325);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Size = new System.Drawing.Size(236, 64);
            this.uiLabelGuide09.TabIndex = 346;
            this.uiLabelGuide09.Text = "セルをダブルクリックすると、選択ボタンのクリックと同じ動作をします。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.ForeColor = System.Drawing.Color.Black;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // CompanySelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiButtonSelect);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelRecordCount);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelTitleCommentary);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonFilter);
            this.Controls.Add(this.uiTextWordFilter);
            this.Controls.Add(this.uiGridCompanyList);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompanySelectForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "就労報告書作成ツール - 会社一覧";
            this.Load += new System.EventHandler(this.UiFormCompanyForm_Load);
            this.Resize += new System.EventHandler(this.CompanySelectForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCompanyList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
