namespace RensaRix.View.Ver2207
{
    partial class MikanyuContractorDenshiFileExportForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MikanyuContractorDenshiFileExportForm));
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelDateSeparator = new System.Windows.Forms.Label();
            this.uiComboEndDate = new System.Windows.Forms.ComboBox();
            this.uiComboStartDate = new System.Windows.Forms.ComboBox();
            this.uiLabelDate = new System.Windows.Forms.Label();
            this.uiButtonFilter = new System.Windows.Forms.Button();
            this.uiGridConstructionList = new System.Windows.Forms.DataGridView();
            this.uiLabelConstructionList = new System.Windows.Forms.Label();
            this.uiCheckUseCompletion = new System.Windows.Forms.CheckBox();
            this.uiCheckUseAll = new System.Windows.Forms.CheckBox();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiPictEye = new System.Windows.Forms.PictureBox();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiTextPassword2 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword2 = new System.Windows.Forms.Label();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiTextPassword1 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword1 = new System.Windows.Forms.Label();
            this.uiLabelReportingDate = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiCalendarReportingDate = new System.Windows.Forms.MonthCalendar();
            this.uiTextReportingDate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOperationType = new System.Windows.Forms.Label();
            this.uiLabelGuide12 = new System.Windows.Forms.Label();
            this.uiLabelBranchBusiness = new System.Windows.Forms.Label();
            this.uiTextBranchBusinessCode = new System.Windows.Forms.TextBox();
            this.uiTextBranchBusinessName = new System.Windows.Forms.TextBox();
            this.uiButtonSelectBranchBusiness = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 200;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 214;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(778, 33);
            this.uiLabelTitle.TabIndex = 213;
            this.uiLabelTitle.Text = "建退共未加入元請用電子申請専用サイト用ファイル作成";
            this.uiLabelTitle.Click += new System.EventHandler(this.UiLabelTitle_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 201;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelDateSeparator
            // 
            this.uiLabelDateSeparator.AutoSize = true;
            this.uiLabelDateSeparator.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDateSeparator.Location = new System.Drawing.Point(335, 247);
            this.uiLabelDateSeparator.Name = "uiLabelDateSeparator";
            this.uiLabelDateSeparator.Size = new System.Drawing.Size(31, 21);
            this.uiLabelDateSeparator.TabIndex = 361;
            this.uiLabelDateSeparator.Text = "～";
            // 
            // uiComboEndDate
            // 
            this.uiComboEndDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboEndDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboEndDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboEndDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboEndDate.FormattingEnabled = true;
            this.uiComboEndDate.IntegralHeight = false;
            this.uiComboEndDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboEndDate.Location = new System.Drawing.Point(372, 242);
            this.uiComboEndDate.Name = "uiComboEndDate";
            this.uiComboEndDate.Size = new System.Drawing.Size(142, 29);
            this.uiComboEndDate.TabIndex = 2;
            this.uiComboEndDate.SelectedIndexChanged += new System.EventHandler(this.UiComboEndDate_SelectedIndexChanged);
            this.uiComboEndDate.Click += new System.EventHandler(this.UiComboEndDate_Click);
            // 
            // uiComboStartDate
            // 
            this.uiComboStartDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboStartDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboStartDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboStartDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboStartDate.FormattingEnabled = true;
            this.uiComboStartDate.IntegralHeight = false;
            this.uiComboStartDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboStartDate.Location = new System.Drawing.Point(188, 242);
            this.uiComboStartDate.Name = "uiComboStartDate";
            this.uiComboStartDate.Size = new System.Drawing.Size(139, 29);
            this.uiComboStartDate.TabIndex = 1;
            this.uiComboStartDate.SelectedIndexChanged += new System.EventHandler(this.UiComboStartDate_SelectedIndexChanged);
            this.uiComboStartDate.Click += new System.EventHandler(this.UiComboStartDate_Click);
            // 
            // uiLabelDate
            // 
            this.uiLabelDate.AutoSize = true;
            this.uiLabelDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDate.Location = new System.Drawing.Point(17, 245);
            this.uiLabelDate.Name = "uiLabelDate";
            this.uiLabelDate.Size = new System.Drawing.Size(136, 21);
            this.uiLabelDate.TabIndex = 360;
            this.uiLabelDate.Text = "作成年月範囲";
            this.uiLabelDate.Click += new System.EventHandler(this.UiLabelDate_Click);
            // 
            // uiButtonFilter
            // 
            this.uiButtonFilter.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonFilter.ForeColor = System.Drawing.Color.White;
            this.uiButtonFilter.Location = new System.Drawing.Point(188, 285);
            this.uiButtonFilter.Name = "uiButtonFilter";
            this.uiButtonFilter.Size = new System.Drawing.Size(80, 30);
            this.uiButtonFilter.TabIndex = 3;
            this.uiButtonFilter.Text = "検索";
            this.uiButtonFilter.UseVisualStyleBackColor = false;
            this.uiButtonFilter.Click += new System.EventHandler(this.UiButtonFilter_Click);
            // 
            // uiGridConstructionList
            // 
            this.uiGridConstructionList.AllowUserToAddRows = false;
            this.uiGridConstructionList.AllowUserToDeleteRows = false;
            this.uiGridConstructionList.ColumnHeadersHeight = 28;
            this.uiGridConstructionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridConstructionList.Location = new System.Drawing.Point(18, 361);
            this.uiGridConstructionList.MultiSelect = false;
            this.uiGridConstructionList.Name = "uiGridConstructionList";
            this.uiGridConstructionList.ReadOnly = true;
            this.uiGridConstructionList.RowHeadersWidth = 28;
            this.uiGridConstructionList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstructionList.RowTemplate.Height = 30;
            this.uiGridConstructionList.Size = new System.Drawing.Size(575, 285);
            this.uiGridConstructionList.TabIndex = 6;
            this.uiGridConstructionList.Sorted += new System.EventHandler(this.UiGridConstructionList_Sorted);
            // 
            // uiLabelConstructionList
            // 
            this.uiLabelConstructionList.AutoSize = true;
            this.uiLabelConstructionList.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionList.Location = new System.Drawing.Point(17, 332);
            this.uiLabelConstructionList.Name = "uiLabelConstructionList";
            this.uiLabelConstructionList.Size = new System.Drawing.Size(242, 21);
            this.uiLabelConstructionList.TabIndex = 365;
            this.uiLabelConstructionList.Text = "工事選択（複数選択可能）";
            this.uiLabelConstructionList.Click += new System.EventHandler(this.UiLabelConstructionList_Click);
            // 
            // uiCheckUseCompletion
            // 
            this.uiCheckUseCompletion.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckUseCompletion.Location = new System.Drawing.Point(265, 328);
            this.uiCheckUseCompletion.Name = "uiCheckUseCompletion";
            this.uiCheckUseCompletion.Size = new System.Drawing.Size(192, 30);
            this.uiCheckUseCompletion.TabIndex = 4;
            this.uiCheckUseCompletion.Text = "完成工事を非表示";
            this.uiCheckUseCompletion.UseVisualStyleBackColor = true;
            this.uiCheckUseCompletion.CheckedChanged += new System.EventHandler(this.UiCheckUseCompletion_CheckedChanged);
            // 
            // uiCheckUseAll
            // 
            this.uiCheckUseAll.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckUseAll.Location = new System.Drawing.Point(463, 328);
            this.uiCheckUseAll.Name = "uiCheckUseAll";
            this.uiCheckUseAll.Size = new System.Drawing.Size(130, 30);
            this.uiCheckUseAll.TabIndex = 5;
            this.uiCheckUseAll.Text = "すべて選択";
            this.uiCheckUseAll.UseVisualStyleBackColor = true;
            this.uiCheckUseAll.CheckedChanged += new System.EventHandler(this.UiCheckUseAll_CheckedChanged);
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(188, 126);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(389, 21);
            this.uiTextReportingCompany.TabIndex = 370;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            this.uiTextReportingCompany.Click += new System.EventHandler(this.UiTextReportingCompany_Click);
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(17, 125);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 371;
            this.uiLabelReportingCompany.Text = "報告元会社";
            this.uiLabelReportingCompany.Click += new System.EventHandler(this.UiLabelReportingCompany_Click);
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(1039, 367);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(203, 44);
            this.uiLabelGuide08.TabIndex = 423;
            this.uiLabelGuide08.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiPictEye
            // 
            this.uiPictEye.Image = ((System.Drawing.Image)(resources.GetObject("uiPictEye.Image")));
            this.uiPictEye.Location = new System.Drawing.Point(1012, 378);
            this.uiPictEye.Name = "uiPictEye";
            this.uiPictEye.Size = new System.Drawing.Size(20, 20);
            this.uiPictEye.TabIndex = 422;
            this.uiPictEye.TabStop = false;
            this.uiPictEye.Visible = false;
            this.uiPictEye.Click += new System.EventHandler(this.UiPictEye_Click);
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(938, 485);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide10.TabIndex = 420;
            this.uiLabelGuide10.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(670, 389);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide09.TabIndex = 419;
            this.uiLabelGuide09.Text = "zip形式の場合のパスワードを設定します。\r\n英数20文字まで。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiTextPassword2
            // 
            this.uiTextPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword2.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword2.Location = new System.Drawing.Point(793, 417);
            this.uiTextPassword2.MaxLength = 20;
            this.uiTextPassword2.Name = "uiTextPassword2";
            this.uiTextPassword2.PasswordChar = '*';
            this.uiTextPassword2.Size = new System.Drawing.Size(242, 28);
            this.uiTextPassword2.TabIndex = 104;
            this.uiTextPassword2.Visible = false;
            this.uiTextPassword2.Click += new System.EventHandler(this.UiTextPassword2_Click);
            // 
            // uiLabelPassword2
            // 
            this.uiLabelPassword2.AutoSize = true;
            this.uiLabelPassword2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword2.Location = new System.Drawing.Point(637, 420);
            this.uiLabelPassword2.Name = "uiLabelPassword2";
            this.uiLabelPassword2.Size = new System.Drawing.Size(150, 21);
            this.uiLabelPassword2.TabIndex = 418;
            this.uiLabelPassword2.Text = "パスワードの確認";
            this.uiLabelPassword2.Visible = false;
            this.uiLabelPassword2.Click += new System.EventHandler(this.UiLabelPassword2_Click);
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = System.Drawing.Color.White;
            this.uiButtonGenerate.Location = new System.Drawing.Point(793, 514);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(139, 35);
            this.uiButtonGenerate.TabIndex = 107;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(938, 460);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(303, 28);
            this.uiTextOutputFolder.TabIndex = 106;
            this.uiTextOutputFolder.Click += new System.EventHandler(this.UiTextOutputFolder_Click);
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(637, 463);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 417;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            this.uiLabelOutputFolder.Click += new System.EventHandler(this.UiLabelOutputFolder_Click);
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(793, 456);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 105;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiTextPassword1
            // 
            this.uiTextPassword1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword1.Location = new System.Drawing.Point(793, 374);
            this.uiTextPassword1.MaxLength = 20;
            this.uiTextPassword1.Name = "uiTextPassword1";
            this.uiTextPassword1.PasswordChar = '*';
            this.uiTextPassword1.Size = new System.Drawing.Size(242, 28);
            this.uiTextPassword1.TabIndex = 102;
            this.uiTextPassword1.Visible = false;
            this.uiTextPassword1.Click += new System.EventHandler(this.UiTextPassword1_Click);
            // 
            // uiLabelPassword1
            // 
            this.uiLabelPassword1.AutoSize = true;
            this.uiLabelPassword1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword1.Location = new System.Drawing.Point(637, 377);
            this.uiLabelPassword1.Name = "uiLabelPassword1";
            this.uiLabelPassword1.Size = new System.Drawing.Size(91, 21);
            this.uiLabelPassword1.TabIndex = 416;
            this.uiLabelPassword1.Text = "パスワード";
            this.uiLabelPassword1.Visible = false;
            this.uiLabelPassword1.Click += new System.EventHandler(this.UiLabelPassword1_Click);
            // 
            // uiLabelReportingDate
            // 
            this.uiLabelReportingDate.AutoSize = true;
            this.uiLabelReportingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingDate.Location = new System.Drawing.Point(637, 336);
            this.uiLabelReportingDate.Name = "uiLabelReportingDate";
            this.uiLabelReportingDate.Size = new System.Drawing.Size(73, 21);
            this.uiLabelReportingDate.TabIndex = 425;
            this.uiLabelReportingDate.Text = "報告日";
            this.uiLabelReportingDate.Click += new System.EventHandler(this.UiLabelReportingDate_Click);
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(310, 72);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(283, 30);
            this.uiLabelGuide02.TabIndex = 427;
            this.uiLabelGuide02.Text = "作成するファイルの種別を表わします。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(520, 234);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(271, 55);
            this.uiLabelGuide03.TabIndex = 428;
            this.uiLabelGuide03.Text = "工事期間を範囲で選択します。\r\n締日が月末以外の場合、前月もしくは次月分も作成対象となります。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(249, 297);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(314, 26);
            this.uiLabelGuide04.TabIndex = 429;
            this.uiLabelGuide04.Text = "指定した内容で工事情報を検索します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(884, 309);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(357, 27);
            this.uiLabelGuide07.TabIndex = 430;
            this.uiLabelGuide07.Text = "指定した報告日が直接ファイルに出力されます。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(182, 355);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(400, 119);
            this.uiLabelGuide05.TabIndex = 431;
            this.uiLabelGuide05.Text = "【完成工事を非表示】\r\n\u3000\u3000チェックを外すと、工期終了を迎えている工事を追加\r\n\u3000\u3000表示します。\r\n【すべて選択】\r\n\u3000\u3000表示されている工事すべてに対して、一括でチェックを\r\n\u3000\u3000付与または解除を行います。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(48, 520);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(359, 26);
            this.uiLabelGuide06.TabIndex = 432;
            this.uiLabelGuide06.Text = "ファイルを作成する対象の工事をチェックします。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiCalendarReportingDate
            // 
            this.uiCalendarReportingDate.Location = new System.Drawing.Point(793, 358);
            this.uiCalendarReportingDate.MaxSelectionCount = 1;
            this.uiCalendarReportingDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.uiCalendarReportingDate.Name = "uiCalendarReportingDate";
            this.uiCalendarReportingDate.TabIndex = 103;
            this.uiCalendarReportingDate.Visible = false;
            this.uiCalendarReportingDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.UiCalendarReportingDate_DateSelected);
            // 
            // uiTextReportingDate
            // 
            this.uiTextReportingDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextReportingDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uiTextReportingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiTextReportingDate.Location = new System.Drawing.Point(793, 330);
            this.uiTextReportingDate.MaxLength = 10;
            this.uiTextReportingDate.Name = "uiTextReportingDate";
            this.uiTextReportingDate.Size = new System.Drawing.Size(192, 28);
            this.uiTextReportingDate.TabIndex = 101;
            this.uiTextReportingDate.Click += new System.EventHandler(this.UiTextReportingDate_Click);
            this.uiTextReportingDate.Leave += new System.EventHandler(this.UiTextReportingDate_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(17, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 21);
            this.label2.TabIndex = 434;
            this.label2.Text = "作成ファイル種別";
            // 
            // lblOperationType
            // 
            this.lblOperationType.AutoSize = true;
            this.lblOperationType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOperationType.Location = new System.Drawing.Point(184, 75);
            this.lblOperationType.Name = "lblOperationType";
            this.lblOperationType.Size = new System.Drawing.Size(94, 21);
            this.lblOperationType.TabIndex = 435;
            this.lblOperationType.Text = "工事情報";
            // 
            // uiLabelGuide12
            // 
            this.uiLabelGuide12.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide12.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide12.Location = new System.Drawing.Point(834, 552);
            this.uiLabelGuide12.Name = "uiLabelGuide12";
            this.uiLabelGuide12.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide12.Size = new System.Drawing.Size(218, 29);
            this.uiLabelGuide12.TabIndex = 436;
            this.uiLabelGuide12.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide12.Visible = false;
            // 
            // uiLabelBranchBusiness
            // 
            this.uiLabelBranchBusiness.AutoSize = true;
            this.uiLabelBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusiness.Location = new System.Drawing.Point(17, 165);
            this.uiLabelBranchBusiness.Name = "uiLabelBranchBusiness";
            this.uiLabelBranchBusiness.Size = new System.Drawing.Size(136, 21);
            this.uiLabelBranchBusiness.TabIndex = 437;
            this.uiLabelBranchBusiness.Text = "支店事業情報";
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(188, 165);
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.ReadOnly = true;
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(81, 21);
            this.uiTextBranchBusinessCode.TabIndex = 438;
            this.uiTextBranchBusinessCode.TabStop = false;
            this.uiTextBranchBusinessCode.Text = "1234567";
            // 
            // uiTextBranchBusinessName
            // 
            this.uiTextBranchBusinessName.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessName.Location = new System.Drawing.Point(188, 205);
            this.uiTextBranchBusinessName.Name = "uiTextBranchBusinessName";
            this.uiTextBranchBusinessName.ReadOnly = true;
            this.uiTextBranchBusinessName.Size = new System.Drawing.Size(405, 21);
            this.uiTextBranchBusinessName.TabIndex = 439;
            this.uiTextBranchBusinessName.TabStop = false;
            this.uiTextBranchBusinessName.Text = "本店";
            // 
            // uiButtonSelectBranchBusiness
            // 
            this.uiButtonSelectBranchBusiness.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonSelectBranchBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectBranchBusiness.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectBranchBusiness.Location = new System.Drawing.Point(296, 161);
            this.uiButtonSelectBranchBusiness.Name = "uiButtonSelectBranchBusiness";
            this.uiButtonSelectBranchBusiness.Size = new System.Drawing.Size(80, 30);
            this.uiButtonSelectBranchBusiness.TabIndex = 1003;
            this.uiButtonSelectBranchBusiness.Text = "選択";
            this.uiButtonSelectBranchBusiness.UseVisualStyleBackColor = false;
            this.uiButtonSelectBranchBusiness.Click += new System.EventHandler(this.UiButtonSelectBranchBusiness_Click);
            // 
            // MikanyuContractorDenshiFileExportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonSelectBranchBusiness);
            this.Controls.Add(this.uiTextBranchBusinessName);
            this.Controls.Add(this.uiTextBranchBusinessCode);
            this.Controls.Add(this.uiLabelBranchBusiness);
            this.Controls.Add(this.uiLabelGuide12);
            this.Controls.Add(this.lblOperationType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiCalendarReportingDate);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelReportingDate);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiPictEye);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiTextPassword2);
            this.Controls.Add(this.uiLabelPassword2);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextPassword1);
            this.Controls.Add(this.uiLabelPassword1);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiCheckUseAll);
            this.Controls.Add(this.uiCheckUseCompletion);
            this.Controls.Add(this.uiLabelConstructionList);
            this.Controls.Add(this.uiGridConstructionList);
            this.Controls.Add(this.uiButtonFilter);
            this.Controls.Add(this.uiLabelDateSeparator);
            this.Controls.Add(this.uiComboEndDate);
            this.Controls.Add(this.uiComboStartDate);
            this.Controls.Add(this.uiLabelDate);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiTextReportingDate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MikanyuContractorDenshiFileExportForm";
            this.Text = "就労報告書作成ツール - 電子申請専用サイト用ファイル作成【1004567 000 あいうえお建設】";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DenshiFileExportForm_FormClosing);
            this.Load += new System.EventHandler(this.DenshiFileExportForm_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DenshiFileExportForm_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelDateSeparator;
        private System.Windows.Forms.ComboBox uiComboEndDate;
        private System.Windows.Forms.ComboBox uiComboStartDate;
        private System.Windows.Forms.Label uiLabelDate;
        private System.Windows.Forms.Button uiButtonFilter;
        private System.Windows.Forms.DataGridView uiGridConstructionList;
        private System.Windows.Forms.Label uiLabelConstructionList;
        private System.Windows.Forms.CheckBox uiCheckUseCompletion;
        private System.Windows.Forms.CheckBox uiCheckUseAll;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.PictureBox uiPictEye;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.TextBox uiTextPassword2;
        private System.Windows.Forms.Label uiLabelPassword2;
        private System.Windows.Forms.Button uiButtonGenerate;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.TextBox uiTextPassword1;
        private System.Windows.Forms.Label uiLabelPassword1;
        private System.Windows.Forms.Label uiLabelReportingDate;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.MonthCalendar uiCalendarReportingDate;
        private System.Windows.Forms.TextBox uiTextReportingDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOperationType;
        private System.Windows.Forms.Label uiLabelGuide12;
        private System.Windows.Forms.Label uiLabelBranchBusiness;
        private System.Windows.Forms.TextBox uiTextBranchBusinessCode;
        private System.Windows.Forms.TextBox uiTextBranchBusinessName;
        private System.Windows.Forms.Button uiButtonSelectBranchBusiness;
    }
}
