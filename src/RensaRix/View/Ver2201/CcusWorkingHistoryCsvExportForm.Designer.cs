using System;
using System.Windows.Forms;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using BrisaTra.UndoControls;


namespace RensaRix.View.Ver2201
{
    partial class CcusWorkingHistoryCsvExportForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcusWorkingHistoryCsvExportForm));
            this.uiLabelPrimeContractor = new System.Windows.Forms.Label();
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiLabelDate = new System.Windows.Forms.Label();
            this.uiComboStartDate = new System.Windows.Forms.ComboBox();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiComboEndDate = new System.Windows.Forms.ComboBox();
            this.uiLabelDateSeparator = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.uiTextConstruction = new System.Windows.Forms.TextBox();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiTextConstructionDate = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionPeriod = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiTextSiteId = new BrisaTra.UndoControls.UndoTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uiLabelTotalStampsSum = new System.Windows.Forms.Label();
            this.uiLabelTotalWorkersSum = new System.Windows.Forms.Label();
            this.uiGridWorkingHistorySummary = new System.Windows.Forms.DataGridView();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistorySummary)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeContractor.Location = new System.Drawing.Point(69, 209);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 36;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.AutoSize = true;
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(69, 127);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(73, 21);
            this.uiLabelConstruction.TabIndex = 38;
            this.uiLabelConstruction.Text = "工事名";
            // 
            // uiLabelDate
            // 
            this.uiLabelDate.AutoSize = true;
            this.uiLabelDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDate.Location = new System.Drawing.Point(69, 291);
            this.uiLabelDate.Name = "uiLabelDate";
            this.uiLabelDate.Size = new System.Drawing.Size(115, 21);
            this.uiLabelDate.TabIndex = 42;
            this.uiLabelDate.Text = "対象年月日";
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
            this.uiComboStartDate.Location = new System.Drawing.Point(230, 287);
            this.uiComboStartDate.Name = "uiComboStartDate";
            this.uiComboStartDate.Size = new System.Drawing.Size(139, 29);
            this.uiComboStartDate.TabIndex = 8;
            this.uiComboStartDate.SelectedIndexChanged += new System.EventHandler(this.UiComboStartDate_SelectedIndexChanged);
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
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(657, 33);
            this.uiLabelTitle.TabIndex = 186;
            this.uiLabelTitle.Text = "CCUS一覧データ登録方式ファイル（R方式）作成";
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
            this.uiTitleSeparater.TabIndex = 210;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(69, 86);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 212;
            this.uiLabelReportingCompany.Text = "報告元会社";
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
            this.uiComboEndDate.Location = new System.Drawing.Point(412, 287);
            this.uiComboEndDate.Name = "uiComboEndDate";
            this.uiComboEndDate.Size = new System.Drawing.Size(142, 29);
            this.uiComboEndDate.TabIndex = 9;
            this.uiComboEndDate.SelectedIndexChanged += new System.EventHandler(this.UiComboEndDate_SelectedIndexChanged);
            // 
            // uiLabelDateSeparator
            // 
            this.uiLabelDateSeparator.AutoSize = true;
            this.uiLabelDateSeparator.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDateSeparator.Location = new System.Drawing.Point(375, 291);
            this.uiLabelDateSeparator.Name = "uiLabelDateSeparator";
            this.uiLabelDateSeparator.Size = new System.Drawing.Size(31, 21);
            this.uiLabelDateSeparator.TabIndex = 214;
            this.uiLabelDateSeparator.Text = "～";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(230, 209);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(575, 21);
            this.uiTextKyosaiKeiyakuName.TabIndex = 5;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "1004567 000 あいうえお建設";
            // 
            // uiTextConstruction
            // 
            this.uiTextConstruction.BackColor = System.Drawing.Color.White;
            this.uiTextConstruction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstruction.Location = new System.Drawing.Point(230, 127);
            this.uiTextConstruction.Name = "uiTextConstruction";
            this.uiTextConstruction.ReadOnly = true;
            this.uiTextConstruction.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstruction.TabIndex = 3;
            this.uiTextConstruction.TabStop = false;
            this.uiTextConstruction.Text = "123456789012345 ○×橋";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(230, 86);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(575, 21);
            this.uiTextReportingCompany.TabIndex = 2;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 0000000 あいうえお建設";
            // 
            // uiTextConstructionDate
            // 
            this.uiTextConstructionDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionDate.Location = new System.Drawing.Point(230, 250);
            this.uiTextConstructionDate.Name = "uiTextConstructionDate";
            this.uiTextConstructionDate.ReadOnly = true;
            this.uiTextConstructionDate.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionDate.TabIndex = 6;
            this.uiTextConstructionDate.TabStop = false;
            this.uiTextConstructionDate.Text = "2018/01/21 ～ 2022/01/20";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new System.Drawing.Point(69, 250);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 345;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(561, 283);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(414, 40);
            this.uiLabelGuide01.TabIndex = 352;
            this.uiLabelGuide01.Text = "就労報告期間を選択します。\r\n年月を変更することにより、複数月の情報を作成できます。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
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
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiTextSiteId
            // 
            this.uiTextSiteId.BackColor = System.Drawing.Color.White;
            this.uiTextSiteId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSiteId.Location = new System.Drawing.Point(230, 168);
            this.uiTextSiteId.Name = "uiTextSiteId";
            this.uiTextSiteId.ReadOnly = true;
            this.uiTextSiteId.Size = new System.Drawing.Size(235, 21);
            this.uiTextSiteId.TabIndex = 4;
            this.uiTextSiteId.TabStop = false;
            this.uiTextSiteId.Text = "123456789012345";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(69, 168);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 21);
            this.label9.TabIndex = 416;
            this.label9.Text = "現場ID";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(69, 353);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 21);
            this.label2.TabIndex = 417;
            this.label2.Text = "延べ日数合計";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(366, 353);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 21);
            this.label3.TabIndex = 418;
            this.label3.Text = "延べ人数合計";
            // 
            // uiLabelTotalStampsSum
            // 
            this.uiLabelTotalStampsSum.AutoSize = true;
            this.uiLabelTotalStampsSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTotalStampsSum.Location = new System.Drawing.Point(226, 353);
            this.uiLabelTotalStampsSum.Name = "uiLabelTotalStampsSum";
            this.uiLabelTotalStampsSum.Size = new System.Drawing.Size(70, 21);
            this.uiLabelTotalStampsSum.TabIndex = 10;
            this.uiLabelTotalStampsSum.Text = "120 日";
            // 
            // uiLabelTotalWorkersSum
            // 
            this.uiLabelTotalWorkersSum.AutoSize = true;
            this.uiLabelTotalWorkersSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTotalWorkersSum.Location = new System.Drawing.Point(526, 353);
            this.uiLabelTotalWorkersSum.Name = "uiLabelTotalWorkersSum";
            this.uiLabelTotalWorkersSum.Size = new System.Drawing.Size(59, 21);
            this.uiLabelTotalWorkersSum.TabIndex = 11;
            this.uiLabelTotalWorkersSum.Text = "30 人";
            // 
            // uiGridWorkingHistorySummary
            // 
            this.uiGridWorkingHistorySummary.AllowUserToAddRows = false;
            this.uiGridWorkingHistorySummary.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistorySummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridWorkingHistorySummary.Location = new System.Drawing.Point(73, 379);
            this.uiGridWorkingHistorySummary.Name = "uiGridWorkingHistorySummary";
            this.uiGridWorkingHistorySummary.ReadOnly = true;
            this.uiGridWorkingHistorySummary.RowHeadersWidth = 25;
            this.uiGridWorkingHistorySummary.RowTemplate.Height = 24;
            this.uiGridWorkingHistorySummary.Size = new System.Drawing.Size(520, 273);
            this.uiGridWorkingHistorySummary.TabIndex = 12;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(922, 551);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(218, 29);
            this.uiLabelGuide03.TabIndex = 442;
            this.uiLabelGuide03.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(928, 520);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide02.TabIndex = 441;
            this.uiLabelGuide02.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = System.Drawing.Color.White;
            this.uiButtonGenerate.Location = new System.Drawing.Point(777, 545);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(139, 35);
            this.uiButtonGenerate.TabIndex = 15;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(922, 491);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(303, 28);
            this.uiTextOutputFolder.TabIndex = 14;
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(621, 494);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 440;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(777, 487);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 13;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // CcusWorkingHistoryCsvExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiGridWorkingHistorySummary);
            this.Controls.Add(this.uiLabelTotalWorkersSum);
            this.Controls.Add(this.uiLabelTotalStampsSum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextSiteId);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextConstructionDate);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiTextConstruction);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.uiLabelDateSeparator);
            this.Controls.Add(this.uiComboEndDate);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiComboStartDate);
            this.Controls.Add(this.uiLabelDate);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CcusWorkingHistoryCsvExportForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - CCUS一覧データ登録方式ファイル作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CcusWorkingHistoryCsvExportForm_FormClosing);
            this.Load += new System.EventHandler(this.CcusWorkingHistoryCsvExportForm_Load);
            this.Shown += new System.EventHandler(this.CcusWorkingHistoryCsvExportForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistorySummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelPrimeContractor;
        private System.Windows.Forms.Label uiLabelConstruction;
        private System.Windows.Forms.Label uiLabelDate;
        private System.Windows.Forms.ComboBox uiComboStartDate;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.ComboBox uiComboEndDate;
        private System.Windows.Forms.Label uiLabelDateSeparator;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.TextBox uiTextConstruction;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.TextBox uiTextConstructionDate;
        private System.Windows.Forms.Label uiLabelConstructionPeriod;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Button uiButtonManual;
        private UndoTextBox uiTextSiteId;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label uiLabelTotalStampsSum;
        private System.Windows.Forms.Label uiLabelTotalWorkersSum;
        internal System.Windows.Forms.DataGridView uiGridWorkingHistorySummary;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Button uiButtonGenerate;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
    }
}
