using System;
using System.Windows.Forms;

namespace RensaRix.View.Ver2201
{
    partial class OfficeAssociationExcelImportForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfficeAssociationExcelImportForm));
            this.uiLabelContents = new System.Windows.Forms.Label();
            this.uiButtonExecute = new System.Windows.Forms.Button();
            this.uiButtonConfirm = new System.Windows.Forms.Button();
            this.label76 = new System.Windows.Forms.Label();
            this.uiPanelDropDown = new System.Windows.Forms.Panel();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiLabelDropArea = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.uiLabelInformation01Title = new System.Windows.Forms.Label();
            this.uiLabelInformation02Title = new System.Windows.Forms.Label();
            this.uiLabelInformation03Title = new System.Windows.Forms.Label();
            this.uiLabelTotalStampsSum = new System.Windows.Forms.Label();
            this.uiLabelInformation09Title = new System.Windows.Forms.Label();
            this.uiLabelInformation10Title = new System.Windows.Forms.Label();
            this.uiTextYearMonth = new System.Windows.Forms.TextBox();
            this.uiTextTotalStampsSum = new System.Windows.Forms.TextBox();
            this.uiTextTotalWorkersSum = new System.Windows.Forms.TextBox();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uiLabelCompanyCount = new System.Windows.Forms.Label();
            this.uiLabelYearMonth = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.uiTextCompanyCount = new System.Windows.Forms.TextBox();
            this.uiLabelTotalWorkersSum = new System.Windows.Forms.Label();
            this.uiTextImportStatus = new System.Windows.Forms.TextBox();
            this.uiLabelImportStatus = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiButtonExportTemplate = new System.Windows.Forms.Button();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelContents
            // 
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new System.Drawing.Point(634, 134);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new System.Drawing.Size(110, 21);
            this.uiLabelContents.TabIndex = 53;
            this.uiLabelContents.Text = "ファイル内容";
            // 
            // uiButtonExecute
            // 
            this.uiButtonExecute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecute.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecute.Location = new System.Drawing.Point(101, 560);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecute.TabIndex = 33;
            this.uiButtonExecute.Text = "取込実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new System.EventHandler(this.UiButtonExecute_Click);
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = System.Drawing.Color.White;
            this.uiButtonConfirm.Location = new System.Drawing.Point(101, 433);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(121, 37);
            this.uiButtonConfirm.TabIndex = 32;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label76.Location = new System.Drawing.Point(50, 568);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(31, 21);
            this.label76.TabIndex = 50;
            this.label76.Text = "③";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(87, 260);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(476, 141);
            this.uiPanelDropDown.TabIndex = 21;
            this.uiPanelDropDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.BackColor = System.Drawing.Color.White;
            this.uiTextFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(160, 27);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(276, 28);
            this.uiTextFileName.TabIndex = 23;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new System.Drawing.Point(48, 75);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new System.Drawing.Size(358, 51);
            this.uiLabelDropArea.TabIndex = 24;
            this.uiLabelDropArea.Text = "または、ここへファイルをドラッグアンドドロップ";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFile.Location = new System.Drawing.Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 22;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RensaRix.Properties.Resources.square_kadomaru_01;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(468, 131);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label70.Location = new System.Drawing.Point(50, 290);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(31, 21);
            this.label70.TabIndex = 44;
            this.label70.Text = "①";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(609, 33);
            this.uiLabelTitle.TabIndex = 187;
            this.uiLabelTitle.Text = "事務組合専用就労実績入力様式作成取込";
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 210;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(50, 66);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(733, 60);
            this.uiLabelDescription.TabIndex = 211;
            this.uiLabelDescription.Text = "事務組合専用就労実績入力様式で入力した就労実績のファイルを取り込み、\r\n登録することができます。\r\n";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new System.Drawing.Point(50, 134);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation01Title.TabIndex = 54;
            this.uiLabelInformation01Title.Text = "事務組合";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new System.Drawing.Point(50, 177);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new System.Drawing.Size(99, 21);
            this.uiLabelInformation02Title.TabIndex = 58;
            this.uiLabelInformation02Title.Text = "工事コード";
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new System.Drawing.Point(50, 220);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new System.Drawing.Size(73, 21);
            this.uiLabelInformation03Title.TabIndex = 62;
            this.uiLabelInformation03Title.Text = "工事名";
            // 
            // uiLabelTotalStampsSum
            // 
            this.uiLabelTotalStampsSum.AutoSize = true;
            this.uiLabelTotalStampsSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTotalStampsSum.Location = new System.Drawing.Point(633, 360);
            this.uiLabelTotalStampsSum.Name = "uiLabelTotalStampsSum";
            this.uiLabelTotalStampsSum.Size = new System.Drawing.Size(90, 21);
            this.uiLabelTotalStampsSum.TabIndex = 60;
            this.uiLabelTotalStampsSum.Text = "延べ日数";
            // 
            // uiLabelInformation09Title
            // 
            this.uiLabelInformation09Title.AutoSize = true;
            this.uiLabelInformation09Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation09Title.Location = new System.Drawing.Point(634, 583);
            this.uiLabelInformation09Title.Name = "uiLabelInformation09Title";
            this.uiLabelInformation09Title.Size = new System.Drawing.Size(34, 21);
            this.uiLabelInformation09Title.TabIndex = 61;
            this.uiLabelInformation09Title.Text = "    ";
            // 
            // uiLabelInformation10Title
            // 
            this.uiLabelInformation10Title.AutoSize = true;
            this.uiLabelInformation10Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation10Title.Location = new System.Drawing.Point(634, 573);
            this.uiLabelInformation10Title.Name = "uiLabelInformation10Title";
            this.uiLabelInformation10Title.Size = new System.Drawing.Size(34, 21);
            this.uiLabelInformation10Title.TabIndex = 393;
            this.uiLabelInformation10Title.Text = "    ";
            // 
            // uiTextYearMonth
            // 
            this.uiTextYearMonth.BackColor = System.Drawing.Color.White;
            this.uiTextYearMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextYearMonth.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextYearMonth.Location = new System.Drawing.Point(825, 214);
            this.uiTextYearMonth.Name = "uiTextYearMonth";
            this.uiTextYearMonth.ReadOnly = true;
            this.uiTextYearMonth.Size = new System.Drawing.Size(390, 21);
            this.uiTextYearMonth.TabIndex = 43;
            this.uiTextYearMonth.TabStop = false;
            this.uiTextYearMonth.Text = "2021/11";
            // 
            // uiTextTotalStampsSum
            // 
            this.uiTextTotalStampsSum.BackColor = System.Drawing.Color.White;
            this.uiTextTotalStampsSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextTotalStampsSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTotalStampsSum.Location = new System.Drawing.Point(825, 360);
            this.uiTextTotalStampsSum.Name = "uiTextTotalStampsSum";
            this.uiTextTotalStampsSum.ReadOnly = true;
            this.uiTextTotalStampsSum.Size = new System.Drawing.Size(390, 21);
            this.uiTextTotalStampsSum.TabIndex = 46;
            this.uiTextTotalStampsSum.TabStop = false;
            this.uiTextTotalStampsSum.Text = "60日";
            // 
            // uiTextTotalWorkersSum
            // 
            this.uiTextTotalWorkersSum.BackColor = System.Drawing.Color.White;
            this.uiTextTotalWorkersSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextTotalWorkersSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTotalWorkersSum.Location = new System.Drawing.Point(825, 433);
            this.uiTextTotalWorkersSum.Name = "uiTextTotalWorkersSum";
            this.uiTextTotalWorkersSum.ReadOnly = true;
            this.uiTextTotalWorkersSum.Size = new System.Drawing.Size(390, 21);
            this.uiTextTotalWorkersSum.TabIndex = 47;
            this.uiTextTotalWorkersSum.TabStop = false;
            this.uiTextTotalWorkersSum.Text = "15人";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(814, 134);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(296, 24);
            this.uiLabelGuide02.TabIndex = 408;
            this.uiLabelGuide02.Text = "ファイルの内容はこの欄に表示されます。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(50, 439);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 410;
            this.label1.Text = "②";
            // 
            // uiLabelCompanyCount
            // 
            this.uiLabelCompanyCount.AutoSize = true;
            this.uiLabelCompanyCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompanyCount.Location = new System.Drawing.Point(633, 287);
            this.uiLabelCompanyCount.Name = "uiLabelCompanyCount";
            this.uiLabelCompanyCount.Size = new System.Drawing.Size(157, 21);
            this.uiLabelCompanyCount.TabIndex = 447;
            this.uiLabelCompanyCount.Text = "事務受託会社数";
            // 
            // uiLabelYearMonth
            // 
            this.uiLabelYearMonth.AutoSize = true;
            this.uiLabelYearMonth.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelYearMonth.Location = new System.Drawing.Point(633, 214);
            this.uiLabelYearMonth.Name = "uiLabelYearMonth";
            this.uiLabelYearMonth.Size = new System.Drawing.Size(94, 21);
            this.uiLabelYearMonth.TabIndex = 459;
            this.uiLabelYearMonth.Text = "対象年月";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(149, 134);
            this.uiTextKyosaiKeiyakuName.Multiline = true;
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(459, 22);
            this.uiTextKyosaiKeiyakuName.TabIndex = 460;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "123-4567 000 労働保険事務組合東京";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new System.Drawing.Point(149, 177);
            this.uiTextConstructionCode.Multiline = true;
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.Size = new System.Drawing.Size(377, 22);
            this.uiTextConstructionCode.TabIndex = 461;
            this.uiTextConstructionCode.TabStop = false;
            this.uiTextConstructionCode.Text = "W00012345";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(149, 220);
            this.uiTextConstructionName.Multiline = true;
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(377, 22);
            this.uiTextConstructionName.TabIndex = 462;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "池袋小学校改築";
            // 
            // uiTextCompanyCount
            // 
            this.uiTextCompanyCount.BackColor = System.Drawing.Color.White;
            this.uiTextCompanyCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextCompanyCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompanyCount.Location = new System.Drawing.Point(825, 287);
            this.uiTextCompanyCount.Name = "uiTextCompanyCount";
            this.uiTextCompanyCount.ReadOnly = true;
            this.uiTextCompanyCount.Size = new System.Drawing.Size(390, 21);
            this.uiTextCompanyCount.TabIndex = 463;
            this.uiTextCompanyCount.TabStop = false;
            this.uiTextCompanyCount.Text = "2件";
            // 
            // uiLabelTotalWorkersSum
            // 
            this.uiLabelTotalWorkersSum.AutoSize = true;
            this.uiLabelTotalWorkersSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTotalWorkersSum.Location = new System.Drawing.Point(633, 433);
            this.uiLabelTotalWorkersSum.Name = "uiLabelTotalWorkersSum";
            this.uiLabelTotalWorkersSum.Size = new System.Drawing.Size(90, 21);
            this.uiLabelTotalWorkersSum.TabIndex = 464;
            this.uiLabelTotalWorkersSum.Text = "延べ人数";
            // 
            // uiTextImportStatus
            // 
            this.uiTextImportStatus.BackColor = System.Drawing.Color.White;
            this.uiTextImportStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextImportStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextImportStatus.Location = new System.Drawing.Point(825, 506);
            this.uiTextImportStatus.Name = "uiTextImportStatus";
            this.uiTextImportStatus.ReadOnly = true;
            this.uiTextImportStatus.Size = new System.Drawing.Size(390, 21);
            this.uiTextImportStatus.TabIndex = 466;
            this.uiTextImportStatus.TabStop = false;
            this.uiTextImportStatus.Text = "対象年月で初めて取り込みます";
            // 
            // uiLabelImportStatus
            // 
            this.uiLabelImportStatus.AutoSize = true;
            this.uiLabelImportStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelImportStatus.Location = new System.Drawing.Point(633, 506);
            this.uiLabelImportStatus.Name = "uiLabelImportStatus";
            this.uiLabelImportStatus.Size = new System.Drawing.Size(94, 21);
            this.uiLabelImportStatus.TabIndex = 465;
            this.uiLabelImportStatus.Text = "取込状況";
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(228, 423);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide03.TabIndex = 467;
            this.uiLabelGuide03.Text = "ファイルの内容を右欄に表示します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(228, 544);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide04.TabIndex = 468;
            this.uiLabelGuide04.Text = "ファイル取り込みを実行します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(346, 245);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(262, 66);
            this.uiLabelGuide01.TabIndex = 469;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか\r\n入力様式(Excel)をドラッグアンド\r\nドロップしてください。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiButtonExportTemplate
            // 
            this.uiButtonExportTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonExportTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExportTemplate.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonExportTemplate.ForeColor = System.Drawing.Color.White;
            this.uiButtonExportTemplate.Location = new System.Drawing.Point(784, 8);
            this.uiButtonExportTemplate.Name = "uiButtonExportTemplate";
            this.uiButtonExportTemplate.Size = new System.Drawing.Size(187, 40);
            this.uiButtonExportTemplate.TabIndex = 470;
            this.uiButtonExportTemplate.Text = "入力様式テンプレート出力";
            this.uiButtonExportTemplate.UseVisualStyleBackColor = false;
            this.uiButtonExportTemplate.Click += new System.EventHandler(this.UiButtonExportTemplate_Click);
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(674, 32);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(279, 24);
            this.uiLabelGuide05.TabIndex = 471;
            this.uiLabelGuide05.Text = "入力様式(Excel)をここから出力します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // OfficeAssociationExcelImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiButtonExportTemplate);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiTextImportStatus);
            this.Controls.Add(this.uiLabelImportStatus);
            this.Controls.Add(this.uiLabelTotalWorkersSum);
            this.Controls.Add(this.uiTextCompanyCount);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.uiLabelYearMonth);
            this.Controls.Add(this.uiLabelCompanyCount);
            this.Controls.Add(this.uiLabelInformation03Title);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelContents);
            this.Controls.Add(this.uiLabelTotalStampsSum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiTextTotalWorkersSum);
            this.Controls.Add(this.uiTextTotalStampsSum);
            this.Controls.Add(this.uiTextYearMonth);
            this.Controls.Add(this.uiLabelInformation10Title);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelInformation09Title);
            this.Controls.Add(this.uiButtonExecute);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.label70);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OfficeAssociationExcelImportForm";
            this.Text = "就労報告書作成ツール - 事務組合専用就労実績入力様式";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataImportForm_FormClosing);
            this.Load += new System.EventHandler(this.OfficeAssociationExcelImportForm_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label uiLabelInformation03Title;
        private System.Windows.Forms.Label uiLabelInformation09Title;
        private System.Windows.Forms.Label uiLabelTotalStampsSum;
        private System.Windows.Forms.Label uiLabelInformation02Title;
        private System.Windows.Forms.Label uiLabelInformation01Title;
        private System.Windows.Forms.Label uiLabelContents;
        private System.Windows.Forms.Button uiButtonExecute;
        private System.Windows.Forms.Button uiButtonConfirm;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Panel uiPanelDropDown;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label uiLabelDropArea;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Label uiLabelInformation10Title;
        private System.Windows.Forms.TextBox uiTextYearMonth;
        private System.Windows.Forms.TextBox uiTextTotalStampsSum;
        private System.Windows.Forms.TextBox uiTextTotalWorkersSum;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label uiLabelCompanyCount;
        private System.Windows.Forms.Label uiLabelYearMonth;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.TextBox uiTextConstructionCode;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.TextBox uiTextCompanyCount;
        private System.Windows.Forms.Label uiLabelTotalWorkersSum;
        private System.Windows.Forms.TextBox uiTextImportStatus;
        private System.Windows.Forms.Label uiLabelImportStatus;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Button uiButtonExportTemplate;
        private System.Windows.Forms.Label uiLabelGuide05;
    }
}
