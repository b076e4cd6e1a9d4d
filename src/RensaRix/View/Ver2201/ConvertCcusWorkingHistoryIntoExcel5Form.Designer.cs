namespace RensaRix.View.Ver2201
{
    partial class ConvertCcusWorkingHistoryIntoExcel5Form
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertCcusWorkingHistoryIntoExcel5Form));
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.uiPanelDropDown = new System.Windows.Forms.Panel();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiLabelDropArea = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uiButtonConfirm = new System.Windows.Forms.Button();
            this.uiGridWorkingHistoryDetailDaily = new System.Windows.Forms.DataGridView();
            this.uiButtonExecuteConvert = new System.Windows.Forms.Button();
            this.uiTextWorkingYearMonth = new System.Windows.Forms.TextBox();
            this.uiTextRecordCount = new System.Windows.Forms.TextBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.uiCheckBoxShowAll = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxSummaryStamps = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxSiteId = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxPrimeCcusCompanyId = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxPrimeCompanyName = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxSiteName = new System.Windows.Forms.CheckBox();
            this.uiCheckBoxPrimeKyosaiKeiyakuCode = new System.Windows.Forms.CheckBox();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryDetailDaily)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 240;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 243;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 241;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.White;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(608, 33);
            this.uiLabelTitle.TabIndex = 242;
            this.uiLabelTitle.Text = "CCUS就業履歴一覧ファイル変換(Excel5号)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(24, 283);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 21);
            this.label6.TabIndex = 437;
            this.label6.Text = "変換対象年月";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.BackColor = System.Drawing.Color.Transparent;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(12, 76);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(851, 141);
            this.uiPanelDropDown.TabIndex = 440;
            this.uiPanelDropDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.BackColor = System.Drawing.Color.White;
            this.uiTextFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(161, 26);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(276, 28);
            this.uiTextFileName.TabIndex = 26;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new System.Drawing.Point(47, 61);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new System.Drawing.Size(757, 64);
            this.uiLabelDropArea.TabIndex = 28;
            this.uiLabelDropArea.Text = "または、建設キャリアアップシステムからの2-4 就業履歴一覧（月別カレンダー）CSVファイルを\r\nドラッグアンドドロップしてください。対象工事に月末以外の締日が設定されている場合でも、\r\n当該月の就労実績については月末まで承認した上でのダウンロードを推奨します";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFile.Location = new System.Drawing.Point(15, 21);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 25;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RensaRix.Properties.Resources.square_kadomaru_01;
            this.pictureBox1.Location = new System.Drawing.Point(1, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(848, 132);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = System.Drawing.Color.White;
            this.uiButtonConfirm.Location = new System.Drawing.Point(28, 225);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(121, 37);
            this.uiButtonConfirm.TabIndex = 441;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // uiGridWorkingHistoryDetailDaily
            // 
            this.uiGridWorkingHistoryDetailDaily.AllowUserToAddRows = false;
            this.uiGridWorkingHistoryDetailDaily.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistoryDetailDaily.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridWorkingHistoryDetailDaily.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiGridWorkingHistoryDetailDaily.DefaultCellStyle = dataGridViewCellStyle1;
            this.uiGridWorkingHistoryDetailDaily.Location = new System.Drawing.Point(27, 411);
            this.uiGridWorkingHistoryDetailDaily.Name = "uiGridWorkingHistoryDetailDaily";
            this.uiGridWorkingHistoryDetailDaily.ReadOnly = true;
            this.uiGridWorkingHistoryDetailDaily.RowHeadersWidth = 25;
            this.uiGridWorkingHistoryDetailDaily.RowTemplate.Height = 24;
            this.uiGridWorkingHistoryDetailDaily.Size = new System.Drawing.Size(1210, 223);
            this.uiGridWorkingHistoryDetailDaily.TabIndex = 442;
            this.uiGridWorkingHistoryDetailDaily.Sorted += new System.EventHandler(this.UiGridWorkingHistoryDetailDaily_Sorted);
            // 
            // uiButtonExecuteConvert
            // 
            this.uiButtonExecuteConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonExecuteConvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecuteConvert.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecuteConvert.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecuteConvert.Location = new System.Drawing.Point(28, 328);
            this.uiButtonExecuteConvert.Name = "uiButtonExecuteConvert";
            this.uiButtonExecuteConvert.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecuteConvert.TabIndex = 445;
            this.uiButtonExecuteConvert.Text = "変換実行";
            this.uiButtonExecuteConvert.UseVisualStyleBackColor = false;
            this.uiButtonExecuteConvert.Click += new System.EventHandler(this.UiButtonExecuteImport_Click);
            // 
            // uiTextWorkingYearMonth
            // 
            this.uiTextWorkingYearMonth.BackColor = System.Drawing.Color.White;
            this.uiTextWorkingYearMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextWorkingYearMonth.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWorkingYearMonth.Location = new System.Drawing.Point(174, 283);
            this.uiTextWorkingYearMonth.Name = "uiTextWorkingYearMonth";
            this.uiTextWorkingYearMonth.ReadOnly = true;
            this.uiTextWorkingYearMonth.Size = new System.Drawing.Size(344, 21);
            this.uiTextWorkingYearMonth.TabIndex = 448;
            this.uiTextWorkingYearMonth.TabStop = false;
            this.uiTextWorkingYearMonth.Text = "2021年02月分";
            // 
            // uiTextRecordCount
            // 
            this.uiTextRecordCount.BackColor = System.Drawing.Color.White;
            this.uiTextRecordCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextRecordCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRecordCount.Location = new System.Drawing.Point(174, 336);
            this.uiTextRecordCount.Name = "uiTextRecordCount";
            this.uiTextRecordCount.ReadOnly = true;
            this.uiTextRecordCount.Size = new System.Drawing.Size(500, 21);
            this.uiTextRecordCount.TabIndex = 449;
            this.uiTextRecordCount.TabStop = false;
            this.uiTextRecordCount.Text = "15 / 20　（変換可能件数／全体件数）";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(701, 66);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(348, 64);
            this.uiLabelGuide01.TabIndex = 543;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか、\r\n建設キャリアアップシステムからのCSVファイルを\r\nドラッグアンドドロップしてください。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(154, 228);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(243, 31);
            this.uiLabelGuide02.TabIndex = 544;
            this.uiLabelGuide02.Text = "ファイルの内容を下に表示します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(37, 356);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(195, 26);
            this.uiLabelGuide05.TabIndex = 547;
            this.uiLabelGuide05.Text = "ファイル変換を実行します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(1012, 504);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Size = new System.Drawing.Size(224, 45);
            this.uiLabelGuide11.TabIndex = 553;
            this.uiLabelGuide11.Text = "対象月の1ヶ月分の合計枚数が表示されます。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // uiCheckBoxShowAll
            // 
            this.uiCheckBoxShowAll.AutoSize = true;
            this.uiCheckBoxShowAll.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxShowAll.Location = new System.Drawing.Point(717, 385);
            this.uiCheckBoxShowAll.Name = "uiCheckBoxShowAll";
            this.uiCheckBoxShowAll.Size = new System.Drawing.Size(67, 20);
            this.uiCheckBoxShowAll.TabIndex = 560;
            this.uiCheckBoxShowAll.Text = "すべて";
            this.uiCheckBoxShowAll.UseVisualStyleBackColor = true;
            this.uiCheckBoxShowAll.CheckedChanged += new System.EventHandler(this.UiCheckBoxShowAll_CheckedChanged);
            // 
            // uiCheckBoxSummaryStamps
            // 
            this.uiCheckBoxSummaryStamps.AutoSize = true;
            this.uiCheckBoxSummaryStamps.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxSummaryStamps.Location = new System.Drawing.Point(620, 385);
            this.uiCheckBoxSummaryStamps.Name = "uiCheckBoxSummaryStamps";
            this.uiCheckBoxSummaryStamps.Size = new System.Drawing.Size(91, 20);
            this.uiCheckBoxSummaryStamps.TabIndex = 559;
            this.uiCheckBoxSummaryStamps.Text = "日数合計";
            this.uiCheckBoxSummaryStamps.UseVisualStyleBackColor = true;
            this.uiCheckBoxSummaryStamps.CheckedChanged += new System.EventHandler(this.UiCheckBoxSummaryStamps_CheckedChanged);
            // 
            // uiCheckBoxSiteId
            // 
            this.uiCheckBoxSiteId.AutoSize = true;
            this.uiCheckBoxSiteId.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxSiteId.Location = new System.Drawing.Point(27, 385);
            this.uiCheckBoxSiteId.Name = "uiCheckBoxSiteId";
            this.uiCheckBoxSiteId.Size = new System.Drawing.Size(73, 20);
            this.uiCheckBoxSiteId.TabIndex = 554;
            this.uiCheckBoxSiteId.Text = "現場ID";
            this.uiCheckBoxSiteId.UseVisualStyleBackColor = true;
            this.uiCheckBoxSiteId.CheckedChanged += new System.EventHandler(this.UiCheckBoxSiteId_CheckedChanged);
            // 
            // uiCheckBoxPrimeCcusCompanyId
            // 
            this.uiCheckBoxPrimeCcusCompanyId.AutoSize = true;
            this.uiCheckBoxPrimeCcusCompanyId.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxPrimeCcusCompanyId.Location = new System.Drawing.Point(187, 385);
            this.uiCheckBoxPrimeCcusCompanyId.Name = "uiCheckBoxPrimeCcusCompanyId";
            this.uiCheckBoxPrimeCcusCompanyId.Size = new System.Drawing.Size(121, 20);
            this.uiCheckBoxPrimeCcusCompanyId.TabIndex = 556;
            this.uiCheckBoxPrimeCcusCompanyId.Text = "元請事業者ID";
            this.uiCheckBoxPrimeCcusCompanyId.UseVisualStyleBackColor = true;
            this.uiCheckBoxPrimeCcusCompanyId.CheckedChanged += new System.EventHandler(this.UiCheckBoxPrimeCcusCompanyId_CheckedChanged);
            // 
            // uiCheckBoxPrimeCompanyName
            // 
            this.uiCheckBoxPrimeCompanyName.AutoSize = true;
            this.uiCheckBoxPrimeCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxPrimeCompanyName.Location = new System.Drawing.Point(491, 385);
            this.uiCheckBoxPrimeCompanyName.Name = "uiCheckBoxPrimeCompanyName";
            this.uiCheckBoxPrimeCompanyName.Size = new System.Drawing.Size(123, 20);
            this.uiCheckBoxPrimeCompanyName.TabIndex = 558;
            this.uiCheckBoxPrimeCompanyName.Text = "元請事業者名";
            this.uiCheckBoxPrimeCompanyName.UseVisualStyleBackColor = true;
            this.uiCheckBoxPrimeCompanyName.CheckedChanged += new System.EventHandler(this.UiCheckBoxPrimeCompanyName_CheckedChanged);
            // 
            // uiCheckBoxSiteName
            // 
            this.uiCheckBoxSiteName.AutoSize = true;
            this.uiCheckBoxSiteName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxSiteName.Location = new System.Drawing.Point(106, 385);
            this.uiCheckBoxSiteName.Name = "uiCheckBoxSiteName";
            this.uiCheckBoxSiteName.Size = new System.Drawing.Size(75, 20);
            this.uiCheckBoxSiteName.TabIndex = 555;
            this.uiCheckBoxSiteName.Text = "現場名";
            this.uiCheckBoxSiteName.UseVisualStyleBackColor = true;
            this.uiCheckBoxSiteName.CheckedChanged += new System.EventHandler(this.UiCheckBoxSiteName_CheckedChanged);
            // 
            // uiCheckBoxPrimeKyosaiKeiyakuCode
            // 
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.AutoSize = true;
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.Location = new System.Drawing.Point(314, 385);
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.Name = "uiCheckBoxPrimeKyosaiKeiyakuCode";
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.Size = new System.Drawing.Size(171, 20);
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.TabIndex = 557;
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.Text = "元請共済契約者番号";
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.UseVisualStyleBackColor = true;
            this.uiCheckBoxPrimeKyosaiKeiyakuCode.CheckedChanged += new System.EventHandler(this.UiCheckBoxPrimeKyosaiKeiyakuCode_CheckedChanged);
            // 
            // ConvertCcusWorkingHistoryIntoExcel5Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiCheckBoxShowAll);
            this.Controls.Add(this.uiCheckBoxSummaryStamps);
            this.Controls.Add(this.uiCheckBoxSiteId);
            this.Controls.Add(this.uiCheckBoxPrimeCcusCompanyId);
            this.Controls.Add(this.uiCheckBoxPrimeCompanyName);
            this.Controls.Add(this.uiCheckBoxSiteName);
            this.Controls.Add(this.uiCheckBoxPrimeKyosaiKeiyakuCode);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextRecordCount);
            this.Controls.Add(this.uiButtonExecuteConvert);
            this.Controls.Add(this.uiGridWorkingHistoryDetailDaily);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.uiTextWorkingYearMonth);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConvertCcusWorkingHistoryIntoExcel5Form";
            this.Text = "CCUS就業履歴一覧ファイル変換(Excel5号)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CcusWorkingHistoryCsvImportForm_FormClosing);
            this.Load += new System.EventHandler(this.CcusWorkingHistoryCsvImportForm_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryDetailDaily)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel uiPanelDropDown;
        private System.Windows.Forms.Button uiButtonConfirm;
        internal System.Windows.Forms.DataGridView uiGridWorkingHistoryDetailDaily;
        private System.Windows.Forms.Button uiButtonExecuteConvert;
        private System.Windows.Forms.TextBox uiTextWorkingYearMonth;
        private System.Windows.Forms.TextBox uiTextRecordCount;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide11;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label uiLabelDropArea;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox uiCheckBoxShowAll;
        private System.Windows.Forms.CheckBox uiCheckBoxSummaryStamps;
        private System.Windows.Forms.CheckBox uiCheckBoxSiteId;
        private System.Windows.Forms.CheckBox uiCheckBoxPrimeCcusCompanyId;
        private System.Windows.Forms.CheckBox uiCheckBoxPrimeCompanyName;
        private System.Windows.Forms.CheckBox uiCheckBoxSiteName;
        private System.Windows.Forms.CheckBox uiCheckBoxPrimeKyosaiKeiyakuCode;
    }
}
