namespace RensaRix.View
{
    partial class ConstructionListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionListForm));
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiButtonAddConstruction = new System.Windows.Forms.Button();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelFilter = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonDeleteConstruction = new System.Windows.Forms.Button();
            this.uiGridConstructionList = new System.Windows.Forms.DataGridView();
            this.uiButtonSearch = new System.Windows.Forms.Button();
            this.uiTextWordFilter = new System.Windows.Forms.TextBox();
            this.uiButtonImportData = new System.Windows.Forms.Button();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(1106, 66);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(144, 40);
            this.uiLabelGuide08.TabIndex = 367;
            this.uiLabelGuide08.Text = "チェックした工事を削除します。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiButtonAddConstruction
            // 
            this.uiButtonAddConstruction.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAddConstruction.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonAddConstruction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAddConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAddConstruction.Location = new System.Drawing.Point(990, 118);
            this.uiButtonAddConstruction.Name = "uiButtonAddConstruction";
            this.uiButtonAddConstruction.Size = new System.Drawing.Size(120, 30);
            this.uiButtonAddConstruction.TabIndex = 3;
            this.uiButtonAddConstruction.Text = "新規作成";
            this.uiButtonAddConstruction.UseVisualStyleBackColor = false;
            this.uiButtonAddConstruction.Click += new System.EventHandler(this.UiButtonAddConstruction_Click);
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(522, 111);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide07.TabIndex = 365;
            this.uiLabelGuide07.Text = "検索した件数を表示します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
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
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(956, 66);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(144, 40);
            this.uiLabelGuide03.TabIndex = 357;
            this.uiLabelGuide03.Text = "工事情報を手動で追加します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(836, 182);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(240, 40);
            this.uiLabelGuide02.TabIndex = 356;
            this.uiLabelGuide02.Text = "列名をクリックすると昇順・降順で並べ替えます。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(83, 91);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide01.TabIndex = 355;
            this.uiLabelGuide01.Text = "入力した文字列で工事情報を検索します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.AutoSize = true;
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(28, 70);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(285, 21);
            this.uiLabelDescription.TabIndex = 353;
            this.uiLabelDescription.Text = "工事情報の追加・編集をします。";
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
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 351;
            this.uiLabelTitle.Text = "工事情報一覧";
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
            // uiButtonDeleteConstruction
            // 
            this.uiButtonDeleteConstruction.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDeleteConstruction.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonDeleteConstruction.FlatAppearance.BorderSize = 0;
            this.uiButtonDeleteConstruction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteConstruction.ForeColor = System.Drawing.Color.White;
            this.uiButtonDeleteConstruction.Location = new System.Drawing.Point(1132, 118);
            this.uiButtonDeleteConstruction.Name = "uiButtonDeleteConstruction";
            this.uiButtonDeleteConstruction.Size = new System.Drawing.Size(100, 30);
            this.uiButtonDeleteConstruction.TabIndex = 4;
            this.uiButtonDeleteConstruction.Text = "削除";
            this.uiButtonDeleteConstruction.UseVisualStyleBackColor = false;
            this.uiButtonDeleteConstruction.Click += new System.EventHandler(this.UiButtonDeleteConstruction_Click);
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
            this.uiGridConstructionList.RowHeadersWidth = 30;
            this.uiGridConstructionList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstructionList.RowTemplate.Height = 28;
            this.uiGridConstructionList.Size = new System.Drawing.Size(1200, 490);
            this.uiGridConstructionList.TabIndex = 5;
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
            this.uiButtonSearch.TabIndex = 1;
            this.uiButtonSearch.Text = "検索";
            this.uiButtonSearch.UseVisualStyleBackColor = false;
            this.uiButtonSearch.Click += new System.EventHandler(this.UiButtonCompanySearch_Click);
            // 
            // uiTextWordFilter
            // 
            this.uiTextWordFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextWordFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWordFilter.Location = new System.Drawing.Point(32, 120);
            this.uiTextWordFilter.Name = "uiTextWordFilter";
            this.uiTextWordFilter.Size = new System.Drawing.Size(269, 28);
            this.uiTextWordFilter.TabIndex = 0;
            // 
            // uiButtonImportData
            // 
            this.uiButtonImportData.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonImportData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonImportData.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonImportData.Location = new System.Drawing.Point(717, 118);
            this.uiButtonImportData.Name = "uiButtonImportData";
            this.uiButtonImportData.Size = new System.Drawing.Size(250, 30);
            this.uiButtonImportData.TabIndex = 2;
            this.uiButtonImportData.Text = "工事情報ファイルを取り込む";
            this.uiButtonImportData.UseVisualStyleBackColor = false;
            this.uiButtonImportData.Click += new System.EventHandler(this.UiButtonImportData_Click);
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(720, 66);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(168, 40);
            this.uiLabelGuide06.TabIndex = 369;
            this.uiLabelGuide06.Text = "配布された工事情報を取り込みます。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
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
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(155, 232);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(296, 40);
            this.uiLabelGuide09.TabIndex = 372;
            this.uiLabelGuide09.Text = "各セルをダブルクリックすると、\r\n「工事情報登録・編集」画面を表示します。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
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
            // ConstructionListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelRecordCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiButtonImportData);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiButtonAddConstruction);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelFilter);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonDeleteConstruction);
            this.Controls.Add(this.uiGridConstructionList);
            this.Controls.Add(this.uiButtonSearch);
            this.Controls.Add(this.uiTextWordFilter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConstructionListForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 工事情報一覧";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructionListForm_FormClosing);
            this.Load += new System.EventHandler(this.ConstructionListForm_Load);
            this.VisibleChanged += new System.EventHandler(this.ConstructionListForm_VisibleChanged);
            this.Resize += new System.EventHandler(this.ConstructionListForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows フォーム デザイナーで生成されたコード
    }
}
