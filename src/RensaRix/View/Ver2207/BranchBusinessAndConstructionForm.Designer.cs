namespace RensaRix.View.Ver2207
{
    public partial class BranchBusinessAndConstructionForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BranchBusinessAndConstructionForm));
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelBranchBusinessCode = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiGridConstructionList = new System.Windows.Forms.DataGridView();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelBranchBusinessName = new System.Windows.Forms.Label();
            this.uiLabelConstructionCount = new System.Windows.Forms.Label();
            this.uiTextBranchBusinessCode = new System.Windows.Forms.TextBox();
            this.uiTextBranchBusinessName = new System.Windows.Forms.TextBox();
            this.uiTextConstructionCount = new System.Windows.Forms.TextBox();
            this.uiButtonSelectBranchBusiness = new System.Windows.Forms.Button();
            this.uiButtonAllBranchBusiness = new System.Windows.Forms.Button();
            this.uiCheckUseCompletion = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(155, 605);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(208, 24);
            this.uiLabelGuide05.TabIndex = 361;
            this.uiLabelGuide05.Text = "左右にスクロールできます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(49, 285);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(144, 71);
            this.uiLabelGuide03.TabIndex = 357;
            this.uiLabelGuide03.Text = "チェックを外すと、工期終了を迎えている工事を追加表示します。\r\n";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(680, 316);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(240, 40);
            this.uiLabelGuide04.TabIndex = 356;
            this.uiLabelGuide04.Text = "列名をクリックすると昇順・降順で並べ替えます。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(302, 123);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(319, 67);
            this.uiLabelGuide01.TabIndex = 355;
            this.uiLabelGuide01.Text = "表示する対象の支店事業情報を選択します。\r\n選択した支店事業情報に紐づいている、\r\n報告元会社が元請の工事を表示します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelBranchBusinessCode
            // 
            this.uiLabelBranchBusinessCode.AutoSize = true;
            this.uiLabelBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusinessCode.Location = new System.Drawing.Point(52, 95);
            this.uiLabelBranchBusinessCode.Name = "uiLabelBranchBusinessCode";
            this.uiLabelBranchBusinessCode.Size = new System.Drawing.Size(141, 21);
            this.uiLabelBranchBusinessCode.TabIndex = 353;
            this.uiLabelBranchBusinessCode.Text = "支店事業コード";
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
            this.uiLabelTitle.Size = new System.Drawing.Size(444, 33);
            this.uiLabelTitle.TabIndex = 351;
            this.uiLabelTitle.Text = "支店事業情報別工事情報一覧";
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
            // uiGridConstructionList
            // 
            this.uiGridConstructionList.AllowUserToAddRows = false;
            this.uiGridConstructionList.AllowUserToDeleteRows = false;
            this.uiGridConstructionList.ColumnHeadersHeight = 28;
            this.uiGridConstructionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridConstructionList.Location = new System.Drawing.Point(32, 288);
            this.uiGridConstructionList.MultiSelect = false;
            this.uiGridConstructionList.Name = "uiGridConstructionList";
            this.uiGridConstructionList.ReadOnly = true;
            this.uiGridConstructionList.RowHeadersWidth = 30;
            this.uiGridConstructionList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstructionList.RowTemplate.Height = 28;
            this.uiGridConstructionList.Size = new System.Drawing.Size(1200, 360);
            this.uiGridConstructionList.TabIndex = 5;
            this.uiGridConstructionList.Sorted += new System.EventHandler(this.UiGridConstructionList_Sorted);
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(575, 66);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(296, 50);
            this.uiLabelGuide02.TabIndex = 369;
            this.uiLabelGuide02.Text = "支店事業情報を選択せず、報告元会社が元請の工事をすべて表示します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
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
            // uiLabelBranchBusinessName
            // 
            this.uiLabelBranchBusinessName.AutoSize = true;
            this.uiLabelBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusinessName.Location = new System.Drawing.Point(52, 144);
            this.uiLabelBranchBusinessName.Name = "uiLabelBranchBusinessName";
            this.uiLabelBranchBusinessName.Size = new System.Drawing.Size(115, 21);
            this.uiLabelBranchBusinessName.TabIndex = 370;
            this.uiLabelBranchBusinessName.Text = "支店事業名";
            // 
            // uiLabelConstructionCount
            // 
            this.uiLabelConstructionCount.AutoSize = true;
            this.uiLabelConstructionCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCount.Location = new System.Drawing.Point(52, 195);
            this.uiLabelConstructionCount.Name = "uiLabelConstructionCount";
            this.uiLabelConstructionCount.Size = new System.Drawing.Size(115, 21);
            this.uiLabelConstructionCount.TabIndex = 371;
            this.uiLabelConstructionCount.Text = "対象工事数";
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(215, 95);
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.ReadOnly = true;
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(81, 21);
            this.uiTextBranchBusinessCode.TabIndex = 375;
            this.uiTextBranchBusinessCode.TabStop = false;
            this.uiTextBranchBusinessCode.Text = "1234567";
            // 
            // uiTextBranchBusinessName
            // 
            this.uiTextBranchBusinessName.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessName.Location = new System.Drawing.Point(215, 144);
            this.uiTextBranchBusinessName.Name = "uiTextBranchBusinessName";
            this.uiTextBranchBusinessName.ReadOnly = true;
            this.uiTextBranchBusinessName.Size = new System.Drawing.Size(81, 21);
            this.uiTextBranchBusinessName.TabIndex = 376;
            this.uiTextBranchBusinessName.TabStop = false;
            this.uiTextBranchBusinessName.Text = "本店";
            // 
            // uiTextConstructionCount
            // 
            this.uiTextConstructionCount.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCount.Location = new System.Drawing.Point(215, 195);
            this.uiTextConstructionCount.Name = "uiTextConstructionCount";
            this.uiTextConstructionCount.ReadOnly = true;
            this.uiTextConstructionCount.Size = new System.Drawing.Size(81, 21);
            this.uiTextConstructionCount.TabIndex = 377;
            this.uiTextConstructionCount.TabStop = false;
            this.uiTextConstructionCount.Text = "3";
            // 
            // uiButtonSelectBranchBusiness
            // 
            this.uiButtonSelectBranchBusiness.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectBranchBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectBranchBusiness.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectBranchBusiness.Location = new System.Drawing.Point(375, 95);
            this.uiButtonSelectBranchBusiness.Name = "uiButtonSelectBranchBusiness";
            this.uiButtonSelectBranchBusiness.Size = new System.Drawing.Size(60, 25);
            this.uiButtonSelectBranchBusiness.TabIndex = 1002;
            this.uiButtonSelectBranchBusiness.Text = "選択";
            this.uiButtonSelectBranchBusiness.UseVisualStyleBackColor = false;
            this.uiButtonSelectBranchBusiness.Click += new System.EventHandler(this.UiButtonSelectBranchBusiness_Click);
            // 
            // uiButtonAllBranchBusiness
            // 
            this.uiButtonAllBranchBusiness.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAllBranchBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAllBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAllBranchBusiness.ForeColor = System.Drawing.Color.Black;
            this.uiButtonAllBranchBusiness.Location = new System.Drawing.Point(498, 95);
            this.uiButtonAllBranchBusiness.Name = "uiButtonAllBranchBusiness";
            this.uiButtonAllBranchBusiness.Size = new System.Drawing.Size(60, 25);
            this.uiButtonAllBranchBusiness.TabIndex = 1003;
            this.uiButtonAllBranchBusiness.Text = "すべて";
            this.uiButtonAllBranchBusiness.UseVisualStyleBackColor = false;
            this.uiButtonAllBranchBusiness.Click += new System.EventHandler(this.UiButtonAllBranchBusiness_Click);
            // 
            // uiCheckUseCompletion
            // 
            this.uiCheckUseCompletion.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckUseCompletion.Location = new System.Drawing.Point(32, 252);
            this.uiCheckUseCompletion.Name = "uiCheckUseCompletion";
            this.uiCheckUseCompletion.Size = new System.Drawing.Size(195, 30);
            this.uiCheckUseCompletion.TabIndex = 1004;
            this.uiCheckUseCompletion.Text = "完成工事を非表示";
            this.uiCheckUseCompletion.UseVisualStyleBackColor = true;
            this.uiCheckUseCompletion.CheckedChanged += new System.EventHandler(this.UiCheckUseCompletion_CheckedChanged);
            // 
            // BranchBusinessAndConstructionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiCheckUseCompletion);
            this.Controls.Add(this.uiButtonAllBranchBusiness);
            this.Controls.Add(this.uiButtonSelectBranchBusiness);
            this.Controls.Add(this.uiTextConstructionCount);
            this.Controls.Add(this.uiTextBranchBusinessName);
            this.Controls.Add(this.uiLabelConstructionCount);
            this.Controls.Add(this.uiLabelBranchBusinessName);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelBranchBusinessCode);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiGridConstructionList);
            this.Controls.Add(this.uiTextBranchBusinessCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BranchBusinessAndConstructionForm";
            this.Text = "就労報告書作成ツール - 支店事業情報別工事情報一覧";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BranchBusinessAndConstructionForm_FormClosing);
            this.Load += new System.EventHandler(this.BranchBusinessAndConstructionForm_Load);
            this.Resize += new System.EventHandler(this.BranchBusinessAndConstructionForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.DataGridView uiGridConstructionList;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiLabelBranchBusinessName;
        private System.Windows.Forms.Label uiLabelConstructionCount;
        private System.Windows.Forms.Label uiLabelBranchBusinessCode;
        private System.Windows.Forms.TextBox uiTextBranchBusinessCode;
        private System.Windows.Forms.TextBox uiTextBranchBusinessName;
        private System.Windows.Forms.TextBox uiTextConstructionCount;
        private System.Windows.Forms.Button uiButtonSelectBranchBusiness;
        private System.Windows.Forms.Button uiButtonAllBranchBusiness;
        private System.Windows.Forms.CheckBox uiCheckUseCompletion;
    }
}
