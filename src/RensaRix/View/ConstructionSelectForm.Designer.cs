namespace RensaRix.View
{
    partial class ConstructionSelectForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionSelectForm));
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelConstructionCount = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiGridConstructionList = new System.Windows.Forms.DataGridView();
            this.uiButtonSearch = new System.Windows.Forms.Button();
            this.uiTextSearchWord = new System.Windows.Forms.TextBox();
            this.uiButtonSelect = new System.Windows.Forms.Button();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(393, 78);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide03.TabIndex = 365;
            this.uiLabelGuide03.Text = "検索した件数を表示します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelConstructionCount
            // 
            this.uiLabelConstructionCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCount.Location = new System.Drawing.Point(393, 123);
            this.uiLabelConstructionCount.Name = "uiLabelConstructionCount";
            this.uiLabelConstructionCount.Size = new System.Drawing.Size(101, 21);
            this.uiLabelConstructionCount.TabIndex = 13;
            this.uiLabelConstructionCount.Text = "999,999件";
            this.uiLabelConstructionCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(680, 609);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(222, 28);
            this.uiLabelGuide06.TabIndex = 361;
            this.uiLabelGuide06.Text = "左右にスクロールできます。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(836, 179);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(229, 40);
            this.uiLabelGuide05.TabIndex = 356;
            this.uiLabelGuide05.Text = "列名をクリックすると昇順・降順でソートします。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(155, 78);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(232, 40);
            this.uiLabelGuide02.TabIndex = 355;
            this.uiLabelGuide02.Text = "入力した文字列で工事情報を検索します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.AutoSize = true;
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(28, 70);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(242, 21);
            this.uiLabelDescription.TabIndex = 353;
            this.uiLabelDescription.Text = "工事情報を選択してください";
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
            this.label25.TabIndex = 352;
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
            this.uiLabelTitle.TabIndex = 351;
            this.uiLabelTitle.Text = "工事情報選択";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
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
            this.uiGridConstructionList.Location = new System.Drawing.Point(32, 158);
            this.uiGridConstructionList.MultiSelect = false;
            this.uiGridConstructionList.Name = "uiGridConstructionList";
            this.uiGridConstructionList.ReadOnly = true;
            this.uiGridConstructionList.RowHeadersWidth = 28;
            this.uiGridConstructionList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstructionList.RowTemplate.Height = 28;
            this.uiGridConstructionList.Size = new System.Drawing.Size(1200, 490);
            this.uiGridConstructionList.TabIndex = 21;
            this.uiGridConstructionList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridConstructionList_CellDoubleClick);
            this.uiGridConstructionList.Sorted += new System.EventHandler(this.UiGridConstructionList_Sorted);
            // 
            // uiButtonSearch
            // 
            this.uiButtonSearch.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSearch.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSearch.Location = new System.Drawing.Point(307, 118);
            this.uiButtonSearch.Name = "uiButtonSearch";
            this.uiButtonSearch.Size = new System.Drawing.Size(80, 30);
            this.uiButtonSearch.TabIndex = 12;
            this.uiButtonSearch.Text = "検索";
            this.uiButtonSearch.UseVisualStyleBackColor = false;
            this.uiButtonSearch.Click += new System.EventHandler(this.UiCompanySearchButton_Click);
            // 
            // uiTextSearchWord
            // 
            this.uiTextSearchWord.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSearchWord.Location = new System.Drawing.Point(32, 120);
            this.uiTextSearchWord.Name = "uiTextSearchWord";
            this.uiTextSearchWord.Size = new System.Drawing.Size(269, 28);
            this.uiTextSearchWord.TabIndex = 11;
            // 
            // uiButtonSelect
            // 
            this.uiButtonSelect.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelect.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelect.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSelect.Name = "uiButtonSelect";
            this.uiButtonSelect.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSelect.TabIndex = 0;
            this.uiButtonSelect.Text = "選択";
            this.uiButtonSelect.UseVisualStyleBackColor = false;
            this.uiButtonSelect.Click += new System.EventHandler(this.UiButtonSelect_Click);
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(855, 447);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(340, 80);
            this.uiLabelGuide07.TabIndex = 374;
            this.uiLabelGuide07.Text = "【データ区分】\r\n\u3000空欄：外部ファイル取込での作成を表します。\r\n\u3000手動：工事情報を手動で追加・編集したことを\r\n\u3000\u3000\u3000\u3000 表します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // ConstructionSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiButtonSelect);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelConstructionCount);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiGridConstructionList);
            this.Controls.Add(this.uiButtonSearch);
            this.Controls.Add(this.uiTextSearchWord);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConstructionSelectForm";
            this.Text = "就労報告書作成ツール - 工事情報一覧";
            this.Load += new System.EventHandler(this.ConstructionSelectForm_Load);
            this.Resize += new System.EventHandler(this.ConstructionSelectForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelConstructionCount;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.DataGridView uiGridConstructionList;
        private System.Windows.Forms.Button uiButtonSearch;
        private System.Windows.Forms.TextBox uiTextSearchWord;
        private System.Windows.Forms.Button uiButtonSelect;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Button uiButtonManual;
    }
}
