namespace RensaRix.View.Ver2207
{
    partial class BranchBusinessListForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BranchBusinessListForm));
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonAddBranchBusiness = new System.Windows.Forms.Button();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelFilter = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonDeleteBranchBusiness = new System.Windows.Forms.Button();
            this.uiGridBranchBusinessList = new System.Windows.Forms.DataGridView();
            this.uiLabelRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridBranchBusinessList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(1084, 66);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(166, 40);
            this.uiLabelGuide02.TabIndex = 367;
            this.uiLabelGuide02.Text = "チェックした支店事業情報を削除します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiButtonAddBranchBusiness
            // 
            this.uiButtonAddBranchBusiness.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAddBranchBusiness.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonAddBranchBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAddBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAddBranchBusiness.Location = new System.Drawing.Point(990, 118);
            this.uiButtonAddBranchBusiness.Name = "uiButtonAddBranchBusiness";
            this.uiButtonAddBranchBusiness.Size = new System.Drawing.Size(120, 30);
            this.uiButtonAddBranchBusiness.TabIndex = 3;
            this.uiButtonAddBranchBusiness.Text = "新規作成";
            this.uiButtonAddBranchBusiness.UseVisualStyleBackColor = false;
            this.uiButtonAddBranchBusiness.Click += new System.EventHandler(this.UiButtonAddBranchBusiness_Click);
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(522, 111);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide03.TabIndex = 365;
            this.uiLabelGuide03.Text = "件数を表示します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(155, 605);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(208, 24);
            this.uiLabelGuide06.TabIndex = 361;
            this.uiLabelGuide06.Text = "左右にスクロールできます。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelFilter
            // 
            this.uiLabelFilter.AutoSize = true;
            this.uiLabelFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFilter.Location = new System.Drawing.Point(540, 123);
            this.uiLabelFilter.Name = "uiLabelFilter";
            this.uiLabelFilter.Size = new System.Drawing.Size(94, 21);
            this.uiLabelFilter.TabIndex = 359;
            this.uiLabelFilter.Text = "表示区分";
            this.uiLabelFilter.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(932, 66);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(144, 40);
            this.uiLabelGuide01.TabIndex = 357;
            this.uiLabelGuide01.Text = "支店事業情報を\r\n手動で追加します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(836, 182);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(240, 40);
            this.uiLabelGuide05.TabIndex = 356;
            this.uiLabelGuide05.Text = "列名をクリックすると昇順・降順で並べ替えます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.AutoSize = true;
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(28, 70);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(327, 21);
            this.uiLabelDescription.TabIndex = 353;
            this.uiLabelDescription.Text = "支店事業情報の追加・編集をします。";
            // 
            // label25
            // 
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 352;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(279, 33);
            this.uiLabelTitle.TabIndex = 351;
            this.uiLabelTitle.Text = "支店事業情報一覧";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 7;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonDeleteBranchBusiness
            // 
            this.uiButtonDeleteBranchBusiness.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDeleteBranchBusiness.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonDeleteBranchBusiness.FlatAppearance.BorderSize = 0;
            this.uiButtonDeleteBranchBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteBranchBusiness.ForeColor = System.Drawing.Color.White;
            this.uiButtonDeleteBranchBusiness.Location = new System.Drawing.Point(1132, 118);
            this.uiButtonDeleteBranchBusiness.Name = "uiButtonDeleteBranchBusiness";
            this.uiButtonDeleteBranchBusiness.Size = new System.Drawing.Size(100, 30);
            this.uiButtonDeleteBranchBusiness.TabIndex = 4;
            this.uiButtonDeleteBranchBusiness.Text = "削除";
            this.uiButtonDeleteBranchBusiness.UseVisualStyleBackColor = false;
            this.uiButtonDeleteBranchBusiness.Click += new System.EventHandler(this.UiButtonDeleteBranchBusiness_Click);
            // 
            // uiGridBranchBusinessList
            // 
            this.uiGridBranchBusinessList.AllowUserToAddRows = false;
            this.uiGridBranchBusinessList.AllowUserToDeleteRows = false;
            this.uiGridBranchBusinessList.ColumnHeadersHeight = 28;
            this.uiGridBranchBusinessList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridBranchBusinessList.Location = new System.Drawing.Point(32, 158);
            this.uiGridBranchBusinessList.MultiSelect = false;
            this.uiGridBranchBusinessList.Name = "uiGridBranchBusinessList";
            this.uiGridBranchBusinessList.ReadOnly = true;
            this.uiGridBranchBusinessList.RowHeadersWidth = 30;
            this.uiGridBranchBusinessList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridBranchBusinessList.RowTemplate.Height = 28;
            this.uiGridBranchBusinessList.Size = new System.Drawing.Size(1200, 490);
            this.uiGridBranchBusinessList.TabIndex = 5;
            this.uiGridBranchBusinessList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridBranchBusinessList_CellDoubleClick);
            this.uiGridBranchBusinessList.Sorted += new System.EventHandler(this.UiGridBranchBusinessList_Sorted);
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(470, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 371;
            this.label1.Text = "件";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(155, 232);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(329, 40);
            this.uiLabelGuide04.TabIndex = 372;
            this.uiLabelGuide04.Text = "各セルをダブルクリックすると、\r\n「支店事業情報登録・編集」画面を表示します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 6;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // BranchBusinessListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelRecordCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiButtonAddBranchBusiness);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelFilter);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonDeleteBranchBusiness);
            this.Controls.Add(this.uiGridBranchBusinessList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BranchBusinessListForm";
            this.Text = "就労報告書作成ツール - 支店事業情報一覧";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BranchBusinessListForm_FormClosing);
            this.Load += new System.EventHandler(this.BranchBusinessListForm_Load);
            this.Resize += new System.EventHandler(this.BranchBusinessListForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridBranchBusinessList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Button uiButtonAddBranchBusiness;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelFilter;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonDeleteBranchBusiness;
        private System.Windows.Forms.DataGridView uiGridBranchBusinessList;
        private System.Windows.Forms.Label uiLabelRecordCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Button uiButtonManual;
    }
}
