using System.Drawing;
using System.Windows.Forms;
using RensaRix.View.Helper;

namespace RensaRix.View
{
    partial class ConstructionAndCompanyForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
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
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionAndCompanyForm));
            this.label5 = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonSearch = new System.Windows.Forms.Button();
            this.uiTextSearchWord = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uiButtonDeleteFirst = new System.Windows.Forms.Button();
            this.uiButtonAddFirst = new System.Windows.Forms.Button();
            this.uiLabelFirstTitle = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.uiGridFirstCompany = new System.Windows.Forms.DataGridView();
            this.uiGridCompanySelect = new System.Windows.Forms.DataGridView();
            this.uiTextConstructionEnd = new System.Windows.Forms.TextBox();
            this.uiTextConstructionStart = new System.Windows.Forms.TextBox();
            this.label106 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiTextConstructionInfo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextSelectedCompany = new System.Windows.Forms.TextBox();
            this.uiButtonSelectCompany = new System.Windows.Forms.Button();
            this.uiLabelUpperTitle = new System.Windows.Forms.Label();
            this.uiGridUpperCompany = new System.Windows.Forms.DataGridView();
            this.uiButtonAddUpper = new System.Windows.Forms.Button();
            this.uiButtonDeleteUpper = new System.Windows.Forms.Button();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiCheckUseSame = new System.Windows.Forms.CheckBox();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiPanelGroup1 = new System.Windows.Forms.Panel();
            this.uiRadioCircleForAllowNoInputFirst = new System.Windows.Forms.RadioButton();
            this.uiRadioCircleForOthers = new System.Windows.Forms.RadioButton();
            this.uiRadioCircleForPrimary = new System.Windows.Forms.RadioButton();
            this.uiRadioCircleForFirst = new System.Windows.Forms.RadioButton();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelCoverForFirst = new RensaRix.View.Helper.CustomLabel();
            this.uiLabelCoverForUpper = new RensaRix.View.Helper.CustomLabel();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridFirstCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCompanySelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridUpperCompany)).BeginInit();
            this.uiPanelGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.HotPink;
            this.label5.Location = new System.Drawing.Point(15, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(345, 33);
            this.label5.TabIndex = 209;
            this.label5.Text = "就労報告書提出先登録";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // uiButtonSearch
            // 
            this.uiButtonSearch.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonSearch.FlatAppearance.BorderSize = 0;
            this.uiButtonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSearch.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSearch.ForeColor = System.Drawing.Color.White;
            this.uiButtonSearch.Location = new System.Drawing.Point(516, 176);
            this.uiButtonSearch.Name = "uiButtonSearch";
            this.uiButtonSearch.Size = new System.Drawing.Size(60, 30);
            this.uiButtonSearch.TabIndex = 32;
            this.uiButtonSearch.Text = "検索";
            this.uiButtonSearch.UseVisualStyleBackColor = false;
            this.uiButtonSearch.Click += new System.EventHandler(this.UiButtonSearch_Click);
            // 
            // uiTextSearchWord
            // 
            this.uiTextSearchWord.BackColor = System.Drawing.Color.White;
            this.uiTextSearchWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextSearchWord.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSearchWord.ForeColor = System.Drawing.Color.Black;
            this.uiTextSearchWord.Location = new System.Drawing.Point(163, 178);
            this.uiTextSearchWord.Name = "uiTextSearchWord";
            this.uiTextSearchWord.Size = new System.Drawing.Size(347, 28);
            this.uiTextSearchWord.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(21, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 21);
            this.label4.TabIndex = 216;
            this.label4.Text = "検索文字列";
            // 
            // uiButtonDeleteFirst
            // 
            this.uiButtonDeleteFirst.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDeleteFirst.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonDeleteFirst.FlatAppearance.BorderSize = 0;
            this.uiButtonDeleteFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteFirst.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteFirst.ForeColor = System.Drawing.Color.White;
            this.uiButtonDeleteFirst.Location = new System.Drawing.Point(588, 576);
            this.uiButtonDeleteFirst.Name = "uiButtonDeleteFirst";
            this.uiButtonDeleteFirst.Size = new System.Drawing.Size(100, 30);
            this.uiButtonDeleteFirst.TabIndex = 45;
            this.uiButtonDeleteFirst.Text = "＜　削除";
            this.uiButtonDeleteFirst.UseVisualStyleBackColor = false;
            this.uiButtonDeleteFirst.Click += new System.EventHandler(this.UiButtonDeleteFirst_Click);
            // 
            // uiButtonAddFirst
            // 
            this.uiButtonAddFirst.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonAddFirst.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonAddFirst.FlatAppearance.BorderSize = 0;
            this.uiButtonAddFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAddFirst.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAddFirst.ForeColor = System.Drawing.Color.White;
            this.uiButtonAddFirst.Location = new System.Drawing.Point(588, 520);
            this.uiButtonAddFirst.Name = "uiButtonAddFirst";
            this.uiButtonAddFirst.Size = new System.Drawing.Size(100, 30);
            this.uiButtonAddFirst.TabIndex = 44;
            this.uiButtonAddFirst.Text = "追加　＞";
            this.uiButtonAddFirst.UseVisualStyleBackColor = false;
            this.uiButtonAddFirst.Click += new System.EventHandler(this.UiButtonAddFirst_Click);
            // 
            // uiLabelFirstTitle
            // 
            this.uiLabelFirstTitle.AutoSize = true;
            this.uiLabelFirstTitle.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstTitle.Location = new System.Drawing.Point(709, 459);
            this.uiLabelFirstTitle.Name = "uiLabelFirstTitle";
            this.uiLabelFirstTitle.Size = new System.Drawing.Size(136, 21);
            this.uiLabelFirstTitle.TabIndex = 223;
            this.uiLabelFirstTitle.Text = "一次会社一覧";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(862, 428);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0, 16);
            this.label8.TabIndex = 224;
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSave.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 0;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.HotPink;
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 232;
            this.label25.UseMnemonic = false;
            // 
            // uiGridFirstCompany
            // 
            this.uiGridFirstCompany.AllowUserToAddRows = false;
            this.uiGridFirstCompany.AllowUserToDeleteRows = false;
            this.uiGridFirstCompany.ColumnHeadersHeight = 28;
            this.uiGridFirstCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridFirstCompany.Location = new System.Drawing.Point(709, 493);
            this.uiGridFirstCompany.Name = "uiGridFirstCompany";
            this.uiGridFirstCompany.ReadOnly = true;
            this.uiGridFirstCompany.RowTemplate.Height = 28;
            this.uiGridFirstCompany.Size = new System.Drawing.Size(520, 150);
            this.uiGridFirstCompany.TabIndex = 52;
            this.uiGridFirstCompany.TabStop = false;
            this.uiGridFirstCompany.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridFirstCompany_CellContentDoubleClick);
            this.uiGridFirstCompany.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridFirstCompany_CellDoubleClick);
            this.uiGridFirstCompany.Sorted += new System.EventHandler(this.UiGridFirstCompany_Sorted);
            // 
            // uiGridCompanySelect
            // 
            this.uiGridCompanySelect.AllowUserToAddRows = false;
            this.uiGridCompanySelect.AllowUserToDeleteRows = false;
            this.uiGridCompanySelect.ColumnHeadersHeight = 28;
            this.uiGridCompanySelect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridCompanySelect.Location = new System.Drawing.Point(21, 212);
            this.uiGridCompanySelect.Name = "uiGridCompanySelect";
            this.uiGridCompanySelect.ReadOnly = true;
            this.uiGridCompanySelect.RowTemplate.Height = 28;
            this.uiGridCompanySelect.Size = new System.Drawing.Size(546, 431);
            this.uiGridCompanySelect.TabIndex = 33;
            this.uiGridCompanySelect.TabStop = false;
            this.uiGridCompanySelect.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridrCompanySelect_CellContentDoubleClick);
            this.uiGridCompanySelect.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridrCompanySelect_CellDoubleClick);
            this.uiGridCompanySelect.Sorted += new System.EventHandler(this.UiGridCompanySelect_Sorted);
            // 
            // uiTextConstructionEnd
            // 
            this.uiTextConstructionEnd.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionEnd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionEnd.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionEnd.Location = new System.Drawing.Point(326, 100);
            this.uiTextConstructionEnd.Name = "uiTextConstructionEnd";
            this.uiTextConstructionEnd.ReadOnly = true;
            this.uiTextConstructionEnd.Size = new System.Drawing.Size(140, 21);
            this.uiTextConstructionEnd.TabIndex = 14;
            this.uiTextConstructionEnd.TabStop = false;
            this.uiTextConstructionEnd.Text = "2018/03/20";
            // 
            // uiTextConstructionStart
            // 
            this.uiTextConstructionStart.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStart.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStart.Location = new System.Drawing.Point(163, 100);
            this.uiTextConstructionStart.Name = "uiTextConstructionStart";
            this.uiTextConstructionStart.ReadOnly = true;
            this.uiTextConstructionStart.Size = new System.Drawing.Size(119, 21);
            this.uiTextConstructionStart.TabIndex = 13;
            this.uiTextConstructionStart.TabStop = false;
            this.uiTextConstructionStart.Text = "2018/10/01";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label106.Location = new System.Drawing.Point(285, 100);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(31, 21);
            this.label106.TabIndex = 339;
            this.label106.Text = "～";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(21, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 21);
            this.label2.TabIndex = 338;
            this.label2.Text = "工事期間";
            // 
            // uiTextConstructionInfo
            // 
            this.uiTextConstructionInfo.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionInfo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionInfo.Location = new System.Drawing.Point(163, 70);
            this.uiTextConstructionInfo.Name = "uiTextConstructionInfo";
            this.uiTextConstructionInfo.ReadOnly = true;
            this.uiTextConstructionInfo.Size = new System.Drawing.Size(347, 21);
            this.uiTextConstructionInfo.TabIndex = 11;
            this.uiTextConstructionInfo.TabStop = false;
            this.uiTextConstructionInfo.Text = "1234567012345 ○×橋";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.Location = new System.Drawing.Point(21, 70);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(94, 21);
            this.label14.TabIndex = 336;
            this.label14.Text = "工事情報";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(21, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 21);
            this.label1.TabIndex = 343;
            this.label1.Text = "報告元会社";
            // 
            // uiTextSelectedCompany
            // 
            this.uiTextSelectedCompany.BackColor = System.Drawing.Color.White;
            this.uiTextSelectedCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextSelectedCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSelectedCompany.Location = new System.Drawing.Point(163, 130);
            this.uiTextSelectedCompany.Name = "uiTextSelectedCompany";
            this.uiTextSelectedCompany.ReadOnly = true;
            this.uiTextSelectedCompany.Size = new System.Drawing.Size(347, 21);
            this.uiTextSelectedCompany.TabIndex = 15;
            this.uiTextSelectedCompany.TabStop = false;
            this.uiTextSelectedCompany.Text = "1234567 000 サンプル建設本社";
            // 
            // uiButtonSelectCompany
            // 
            this.uiButtonSelectCompany.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonSelectCompany.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectCompany.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectCompany.Location = new System.Drawing.Point(516, 128);
            this.uiButtonSelectCompany.Name = "uiButtonSelectCompany";
            this.uiButtonSelectCompany.Size = new System.Drawing.Size(60, 26);
            this.uiButtonSelectCompany.TabIndex = 16;
            this.uiButtonSelectCompany.Text = "選択";
            this.uiButtonSelectCompany.UseVisualStyleBackColor = false;
            this.uiButtonSelectCompany.Visible = false;
            this.uiButtonSelectCompany.Click += new System.EventHandler(this.UiButtonSelectCompany_Click);
            // 
            // uiLabelUpperTitle
            // 
            this.uiLabelUpperTitle.AutoSize = true;
            this.uiLabelUpperTitle.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelUpperTitle.Location = new System.Drawing.Point(709, 174);
            this.uiLabelUpperTitle.Name = "uiLabelUpperTitle";
            this.uiLabelUpperTitle.Size = new System.Drawing.Size(220, 21);
            this.uiLabelUpperTitle.TabIndex = 347;
            this.uiLabelUpperTitle.Text = "就労報告書提出先一覧";
            // 
            // uiGridUpperCompany
            // 
            this.uiGridUpperCompany.AllowUserToAddRows = false;
            this.uiGridUpperCompany.AllowUserToDeleteRows = false;
            this.uiGridUpperCompany.ColumnHeadersHeight = 28;
            this.uiGridUpperCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridUpperCompany.Location = new System.Drawing.Point(709, 212);
            this.uiGridUpperCompany.Name = "uiGridUpperCompany";
            this.uiGridUpperCompany.ReadOnly = true;
            this.uiGridUpperCompany.RowTemplate.Height = 28;
            this.uiGridUpperCompany.Size = new System.Drawing.Size(520, 188);
            this.uiGridUpperCompany.TabIndex = 51;
            this.uiGridUpperCompany.TabStop = false;
            this.uiGridUpperCompany.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridUpperCompany_CellContentDoubleClick);
            this.uiGridUpperCompany.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridUpperCompany_CellDoubleClick);
            this.uiGridUpperCompany.Sorted += new System.EventHandler(this.UiGridUpperCompany_Sorted);
            // 
            // uiButtonAddUpper
            // 
            this.uiButtonAddUpper.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonAddUpper.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonAddUpper.FlatAppearance.BorderSize = 0;
            this.uiButtonAddUpper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAddUpper.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAddUpper.ForeColor = System.Drawing.Color.White;
            this.uiButtonAddUpper.Location = new System.Drawing.Point(588, 261);
            this.uiButtonAddUpper.Name = "uiButtonAddUpper";
            this.uiButtonAddUpper.Size = new System.Drawing.Size(100, 30);
            this.uiButtonAddUpper.TabIndex = 41;
            this.uiButtonAddUpper.Text = "追加　＞";
            this.uiButtonAddUpper.UseVisualStyleBackColor = false;
            this.uiButtonAddUpper.Click += new System.EventHandler(this.UiButtonAddUpper_Click);
            // 
            // uiButtonDeleteUpper
            // 
            this.uiButtonDeleteUpper.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDeleteUpper.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonDeleteUpper.FlatAppearance.BorderSize = 0;
            this.uiButtonDeleteUpper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteUpper.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteUpper.ForeColor = System.Drawing.Color.White;
            this.uiButtonDeleteUpper.Location = new System.Drawing.Point(588, 319);
            this.uiButtonDeleteUpper.Name = "uiButtonDeleteUpper";
            this.uiButtonDeleteUpper.Size = new System.Drawing.Size(100, 30);
            this.uiButtonDeleteUpper.TabIndex = 42;
            this.uiButtonDeleteUpper.Text = "＜　削除";
            this.uiButtonDeleteUpper.UseVisualStyleBackColor = false;
            this.uiButtonDeleteUpper.Click += new System.EventHandler(this.UiButtonDeleteUpper_Click);
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(116, 343);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Size = new System.Drawing.Size(294, 81);
            this.uiLabelGuide08.TabIndex = 350;
            this.uiLabelGuide08.Text = "選択元となる会社一覧です。\r\n対象会社がない場合は「会社情報登録」を行ってください。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiCheckUseSame
            // 
            this.uiCheckUseSame.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckUseSame.Location = new System.Drawing.Point(587, 459);
            this.uiCheckUseSame.Name = "uiCheckUseSame";
            this.uiCheckUseSame.Size = new System.Drawing.Size(116, 46);
            this.uiCheckUseSame.TabIndex = 43;
            this.uiCheckUseSame.Text = "提出先と同じにする";
            this.uiCheckUseSame.UseVisualStyleBackColor = true;
            this.uiCheckUseSame.CheckedChanged += new System.EventHandler(this.UiCheckUseSame_CheckedChanged);
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(282, 196);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(213, 40);
            this.uiLabelGuide02.TabIndex = 404;
            this.uiLabelGuide02.Text = "入力した文字列で共済契約者を検索します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(694, 239);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Size = new System.Drawing.Size(206, 60);
            this.uiLabelGuide04.TabIndex = 405;
            this.uiLabelGuide04.Text = "会社一覧で選択した会社を就労報告書提出先一覧に登録します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(694, 311);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(206, 60);
            this.uiLabelGuide05.TabIndex = 406;
            this.uiLabelGuide05.Text = "就労報告書提出先一覧で選択した会社の登録を取り消します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(694, 568);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(206, 60);
            this.uiLabelGuide07.TabIndex = 408;
            this.uiLabelGuide07.Text = "一次会社一覧で選択した会社の登録を取り消します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(694, 498);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(206, 60);
            this.uiLabelGuide06.TabIndex = 407;
            this.uiLabelGuide06.Text = "会社一覧で選択した会社を一次会社一覧に登録します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(905, 450);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Size = new System.Drawing.Size(324, 40);
            this.uiLabelGuide09.TabIndex = 409;
            this.uiLabelGuide09.Text = "当該工事の一次会社を登録してください。不明な場合は、提出先の会社に確認してください。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(587, 384);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(228, 80);
            this.uiLabelGuide03.TabIndex = 410;
            this.uiLabelGuide03.Text = "一次会社と報告書提出会社が同じ場合には一次会社の設定を省略できます。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(905, 166);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Size = new System.Drawing.Size(324, 40);
            this.uiLabelGuide10.TabIndex = 411;
            this.uiLabelGuide10.Text = "当該工事の提出先を登録してください。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiPanelGroup1
            // 
            this.uiPanelGroup1.Controls.Add(this.uiRadioCircleForAllowNoInputFirst);
            this.uiPanelGroup1.Controls.Add(this.uiRadioCircleForOthers);
            this.uiPanelGroup1.Controls.Add(this.uiRadioCircleForPrimary);
            this.uiPanelGroup1.Controls.Add(this.uiRadioCircleForFirst);
            this.uiPanelGroup1.Location = new System.Drawing.Point(682, 68);
            this.uiPanelGroup1.Name = "uiPanelGroup1";
            this.uiPanelGroup1.Size = new System.Drawing.Size(568, 77);
            this.uiPanelGroup1.TabIndex = 412;
            // 
            // uiRadioCircleForAllowNoInputFirst
            // 
            this.uiRadioCircleForAllowNoInputFirst.AutoSize = true;
            this.uiRadioCircleForAllowNoInputFirst.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioCircleForAllowNoInputFirst.Location = new System.Drawing.Point(267, 13);
            this.uiRadioCircleForAllowNoInputFirst.Name = "uiRadioCircleForAllowNoInputFirst";
            this.uiRadioCircleForAllowNoInputFirst.Size = new System.Drawing.Size(203, 25);
            this.uiRadioCircleForAllowNoInputFirst.TabIndex = 18;
            this.uiRadioCircleForAllowNoInputFirst.TabStop = true;
            this.uiRadioCircleForAllowNoInputFirst.Text = "提出先のみ編集する";
            this.uiRadioCircleForAllowNoInputFirst.UseVisualStyleBackColor = true;
            this.uiRadioCircleForAllowNoInputFirst.CheckedChanged += new System.EventHandler(this.UiRadioCirleForAllowNoInputFirst_CheckedChanged);
            // 
            // uiRadioCircleForOthers
            // 
            this.uiRadioCircleForOthers.AutoSize = true;
            this.uiRadioCircleForOthers.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioCircleForOthers.Location = new System.Drawing.Point(267, 44);
            this.uiRadioCircleForOthers.Name = "uiRadioCircleForOthers";
            this.uiRadioCircleForOthers.Size = new System.Drawing.Size(280, 25);
            this.uiRadioCircleForOthers.TabIndex = 20;
            this.uiRadioCircleForOthers.TabStop = true;
            this.uiRadioCircleForOthers.Text = "提出先と一次会社を編集する";
            this.uiRadioCircleForOthers.UseVisualStyleBackColor = true;
            this.uiRadioCircleForOthers.CheckedChanged += new System.EventHandler(this.UiRadioCirleForOthers_CheckedChanged);
            // 
            // uiRadioCircleForPrimary
            // 
            this.uiRadioCircleForPrimary.AutoSize = true;
            this.uiRadioCircleForPrimary.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioCircleForPrimary.Location = new System.Drawing.Point(27, 13);
            this.uiRadioCircleForPrimary.Name = "uiRadioCircleForPrimary";
            this.uiRadioCircleForPrimary.Size = new System.Drawing.Size(150, 25);
            this.uiRadioCircleForPrimary.TabIndex = 17;
            this.uiRadioCircleForPrimary.TabStop = true;
            this.uiRadioCircleForPrimary.Text = "報告元が元請";
            this.uiRadioCircleForPrimary.UseVisualStyleBackColor = true;
            // 
            // uiRadioCircleForFirst
            // 
            this.uiRadioCircleForFirst.AutoSize = true;
            this.uiRadioCircleForFirst.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioCircleForFirst.Location = new System.Drawing.Point(27, 44);
            this.uiRadioCircleForFirst.Name = "uiRadioCircleForFirst";
            this.uiRadioCircleForFirst.Size = new System.Drawing.Size(192, 25);
            this.uiRadioCircleForFirst.TabIndex = 19;
            this.uiRadioCircleForFirst.TabStop = true;
            this.uiRadioCircleForFirst.Text = "報告元が一次会社";
            this.uiRadioCircleForFirst.UseVisualStyleBackColor = true;
            this.uiRadioCircleForFirst.CheckedChanged += new System.EventHandler(this.UiRadioCirleForFirst_CheckedChanged);
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(682, 48);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Size = new System.Drawing.Size(324, 40);
            this.uiLabelGuide11.TabIndex = 417;
            this.uiLabelGuide11.Text = "当該工事の請負種別または就労報告書提出先と一次会社の編集方法を選択します。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiLabelCoverForFirst
            // 
            this.uiLabelCoverForFirst.BackColor = System.Drawing.Color.Transparent;
            this.uiLabelCoverForFirst.CoverBackColor = System.Drawing.Color.Empty;
            this.uiLabelCoverForFirst.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCoverForFirst.Location = new System.Drawing.Point(912, 412);
            this.uiLabelCoverForFirst.Name = "uiLabelCoverForFirst";
            this.uiLabelCoverForFirst.Opacity = 0D;
            this.uiLabelCoverForFirst.Size = new System.Drawing.Size(202, 32);
            this.uiLabelCoverForFirst.TabIndex = 416;
            this.uiLabelCoverForFirst.Text = "一次会社カバー";
            // 
            // uiLabelCoverForUpper
            // 
            this.uiLabelCoverForUpper.BackColor = System.Drawing.Color.Transparent;
            this.uiLabelCoverForUpper.CoverBackColor = System.Drawing.Color.Empty;
            this.uiLabelCoverForUpper.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCoverForUpper.Location = new System.Drawing.Point(709, 412);
            this.uiLabelCoverForUpper.Name = "uiLabelCoverForUpper";
            this.uiLabelCoverForUpper.Opacity = 0D;
            this.uiLabelCoverForUpper.Size = new System.Drawing.Size(202, 32);
            this.uiLabelCoverForUpper.TabIndex = 415;
            this.uiLabelCoverForUpper.Text = "提出先カバー";
            // 
            // ConstructionAndCompanyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1254, 662);
            this.ControlBox = false;
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelCoverForFirst);
            this.Controls.Add(this.uiPanelGroup1);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiCheckUseSame);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiButtonDeleteUpper);
            this.Controls.Add(this.uiButtonAddUpper);
            this.Controls.Add(this.uiGridUpperCompany);
            this.Controls.Add(this.uiLabelUpperTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextSelectedCompany);
            this.Controls.Add(this.uiButtonSelectCompany);
            this.Controls.Add(this.uiTextConstructionEnd);
            this.Controls.Add(this.uiTextConstructionStart);
            this.Controls.Add(this.label106);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextConstructionInfo);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.uiGridFirstCompany);
            this.Controls.Add(this.uiGridCompanySelect);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.uiLabelFirstTitle);
            this.Controls.Add(this.uiButtonDeleteFirst);
            this.Controls.Add(this.uiButtonAddFirst);
            this.Controls.Add(this.uiButtonSearch);
            this.Controls.Add(this.uiTextSearchWord);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.uiLabelCoverForUpper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConstructionAndCompanyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 工事情報 - 就労報告書提出先登録";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructionAndCompanyForm_FormClosing);
            this.Load += new System.EventHandler(this.ConstructionAndCompanyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridFirstCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCompanySelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridUpperCompany)).EndInit();
            this.uiPanelGroup1.ResumeLayout(false);
            this.uiPanelGroup1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonSearch;
        private System.Windows.Forms.TextBox uiTextSearchWord;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button uiButtonDeleteFirst;
        private System.Windows.Forms.Button uiButtonAddFirst;
        private System.Windows.Forms.Label uiLabelFirstTitle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DataGridView uiGridFirstCompany;
        private System.Windows.Forms.DataGridView uiGridCompanySelect;
        private System.Windows.Forms.TextBox uiTextConstructionEnd;
        private System.Windows.Forms.TextBox uiTextConstructionStart;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox uiTextConstructionInfo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uiTextSelectedCompany;
        private System.Windows.Forms.Button uiButtonSelectCompany;
        private System.Windows.Forms.Label uiLabelUpperTitle;
        private System.Windows.Forms.DataGridView uiGridUpperCompany;
        private System.Windows.Forms.Button uiButtonAddUpper;
        private System.Windows.Forms.Button uiButtonDeleteUpper;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.CheckBox uiCheckUseSame;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.Panel uiPanelGroup1;
        private System.Windows.Forms.RadioButton uiRadioCircleForPrimary;
        private System.Windows.Forms.RadioButton uiRadioCircleForFirst;
        private System.Windows.Forms.RadioButton uiRadioCircleForAllowNoInputFirst;
        private System.Windows.Forms.RadioButton uiRadioCircleForOthers;
        private RensaRix.View.Helper.CustomLabel uiLabelCoverForUpper;
        private RensaRix.View.Helper.CustomLabel uiLabelCoverForFirst;
        private System.Windows.Forms.Label uiLabelGuide11;
        private System.Windows.Forms.Button uiButtonManual;
    }
}
