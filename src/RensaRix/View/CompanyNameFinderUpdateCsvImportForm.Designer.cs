namespace RensaRix.View
{
  partial class CompanyNameFinderUpdateCsvImportForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyNameFinderUpdateCsvImportForm));
      this.uiLabelContents = new System.Windows.Forms.Label();
      this.uiButtonExecute = new System.Windows.Forms.Button();
      this.uiButtonConfirm = new System.Windows.Forms.Button();
      this.label76 = new System.Windows.Forms.Label();
      this.label74 = new System.Windows.Forms.Label();
      this.uiPanelDropDown = new System.Windows.Forms.Panel();
      this.uiTextFileName = new System.Windows.Forms.TextBox();
      this.uiLabelDropArea = new System.Windows.Forms.Label();
      this.uiButtonSelectFile = new System.Windows.Forms.Button();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label70 = new System.Windows.Forms.Label();
      this.uiButtonClose = new System.Windows.Forms.Button();
      this.uiLabelTitle = new System.Windows.Forms.Label();
      this.label25 = new System.Windows.Forms.Label();
      this.uiLabelDescription = new System.Windows.Forms.Label();
      this.uiLabelGuide01 = new System.Windows.Forms.Label();
      this.uiLabelInformation01Title = new System.Windows.Forms.Label();
      this.uiLabelInformation02Title = new System.Windows.Forms.Label();
      this.uiTextInformation01Value = new System.Windows.Forms.TextBox();
      this.uiLabelGuide05 = new System.Windows.Forms.Label();
      this.uiLabelGuide06 = new System.Windows.Forms.Label();
      this.uiLabelGuide02 = new System.Windows.Forms.Label();
      this.uiButtonManual = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.uiButtonKentaikyo = new System.Windows.Forms.Button();
      this.uiPanelDropDown.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // uiLabelContents
      // 
      this.uiLabelContents.AutoSize = true;
      this.uiLabelContents.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelContents.Location = new System.Drawing.Point(633, 140);
      this.uiLabelContents.Name = "uiLabelContents";
      this.uiLabelContents.Size = new System.Drawing.Size(110, 21);
      this.uiLabelContents.TabIndex = 53;
      this.uiLabelContents.Text = "ファイル内容";
      this.uiLabelContents.Visible = false;
      // 
      // uiButtonExecute
      // 
      this.uiButtonExecute.BackColor = System.Drawing.Color.Gainsboro;
      this.uiButtonExecute.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiButtonExecute.ForeColor = System.Drawing.SystemColors.ControlText;
      this.uiButtonExecute.Location = new System.Drawing.Point(101, 563);
      this.uiButtonExecute.Name = "uiButtonExecute";
      this.uiButtonExecute.Size = new System.Drawing.Size(121, 37);
      this.uiButtonExecute.TabIndex = 15;
      this.uiButtonExecute.Text = "取込実行";
      this.uiButtonExecute.UseVisualStyleBackColor = false;
      this.uiButtonExecute.Click += new System.EventHandler(this.UiButtonExecute_Click);
      // 
      // uiButtonConfirm
      // 
      this.uiButtonConfirm.BackColor = System.Drawing.Color.Gainsboro;
      this.uiButtonConfirm.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiButtonConfirm.ForeColor = System.Drawing.SystemColors.ControlText;
      this.uiButtonConfirm.Location = new System.Drawing.Point(101, 472);
      this.uiButtonConfirm.Name = "uiButtonConfirm";
      this.uiButtonConfirm.Size = new System.Drawing.Size(121, 37);
      this.uiButtonConfirm.TabIndex = 14;
      this.uiButtonConfirm.Text = "内容確認";
      this.uiButtonConfirm.UseVisualStyleBackColor = false;
      this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
      // 
      // label76
      // 
      this.label76.AutoSize = true;
      this.label76.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label76.Location = new System.Drawing.Point(50, 571);
      this.label76.Name = "label76";
      this.label76.Size = new System.Drawing.Size(31, 21);
      this.label76.TabIndex = 50;
      this.label76.Text = "④";
      // 
      // label74
      // 
      this.label74.AutoSize = true;
      this.label74.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label74.Location = new System.Drawing.Point(50, 480);
      this.label74.Name = "label74";
      this.label74.Size = new System.Drawing.Size(31, 21);
      this.label74.TabIndex = 46;
      this.label74.Text = "③";
      // 
      // uiPanelDropDown
      // 
      this.uiPanelDropDown.AllowDrop = true;
      this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
      this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
      this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
      this.uiPanelDropDown.Controls.Add(this.pictureBox1);
      this.uiPanelDropDown.Location = new System.Drawing.Point(87, 291);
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
      this.uiTextFileName.TabIndex = 13;
      this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
      // 
      // uiLabelDropArea
      // 
      this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelDropArea.Location = new System.Drawing.Point(48, 75);
      this.uiLabelDropArea.Name = "uiLabelDropArea";
      this.uiLabelDropArea.Size = new System.Drawing.Size(350, 51);
      this.uiLabelDropArea.TabIndex = 24;
      this.uiLabelDropArea.Text = "または、ここへファイル（update.csv）をドラッグアンドドロップ";
      // 
      // uiButtonSelectFile
      // 
      this.uiButtonSelectFile.BackColor = System.Drawing.Color.Gainsboro;
      this.uiButtonSelectFile.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiButtonSelectFile.ForeColor = System.Drawing.Color.Black;
      this.uiButtonSelectFile.Location = new System.Drawing.Point(14, 22);
      this.uiButtonSelectFile.Name = "uiButtonSelectFile";
      this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
      this.uiButtonSelectFile.TabIndex = 12;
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
      this.label70.Location = new System.Drawing.Point(50, 321);
      this.label70.Name = "label70";
      this.label70.Size = new System.Drawing.Size(31, 21);
      this.label70.TabIndex = 44;
      this.label70.Text = "②";
      // 
      // uiButtonClose
      // 
      this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
      this.uiButtonClose.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
      this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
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
      this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
      this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
      this.uiLabelTitle.Name = "uiLabelTitle";
      this.uiLabelTitle.Size = new System.Drawing.Size(422, 33);
      this.uiLabelTitle.TabIndex = 187;
      this.uiLabelTitle.Text = "加入事業所検索用データ更新";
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
      this.label25.TabIndex = 210;
      this.label25.UseMnemonic = false;
      // 
      // uiLabelDescription
      // 
      this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelDescription.Location = new System.Drawing.Point(50, 66);
      this.uiLabelDescription.Name = "uiLabelDescription";
      this.uiLabelDescription.Size = new System.Drawing.Size(548, 140);
      this.uiLabelDescription.TabIndex = 211;
      this.uiLabelDescription.Text = "会社情報登録・編集画面で共済契約者番号の入力時に自動検索する共済契約者名のリストを更新します。\r\n\r\n建退共のダウンロード用ページから最新版の加入事業所検索用データ（update.csv）をダウンロードし、ファイルを取り込んでください。";
      // 
      // uiLabelGuide01
      // 
      this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
      this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelGuide01.Location = new System.Drawing.Point(261, 302);
      this.uiLabelGuide01.Name = "uiLabelGuide01";
      this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.uiLabelGuide01.Size = new System.Drawing.Size(262, 48);
      this.uiLabelGuide01.TabIndex = 392;
      this.uiLabelGuide01.Text = "取り込むファイルを選択します。\r\n取り込み対象は、update.csv です。";
      this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.uiLabelGuide01.Visible = false;
      // 
      // uiLabelInformation01Title
      // 
      this.uiLabelInformation01Title.AutoSize = true;
      this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelInformation01Title.Location = new System.Drawing.Point(633, 480);
      this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
      this.uiLabelInformation01Title.Size = new System.Drawing.Size(73, 21);
      this.uiLabelInformation01Title.TabIndex = 54;
      this.uiLabelInformation01Title.Text = "作成日";
      // 
      // uiLabelInformation02Title
      // 
      this.uiLabelInformation02Title.BackColor = System.Drawing.Color.White;
      this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelInformation02Title.ForeColor = System.Drawing.Color.Red;
      this.uiLabelInformation02Title.Location = new System.Drawing.Point(633, 522);
      this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
      this.uiLabelInformation02Title.Size = new System.Drawing.Size(589, 49);
      this.uiLabelInformation02Title.TabIndex = 58;
      this.uiLabelInformation02Title.Text = "ツールのリリース日より古いファイルです。加入事業所検索データを更新できません。";
      // 
      // uiTextInformation01Value
      // 
      this.uiTextInformation01Value.BackColor = System.Drawing.Color.White;
      this.uiTextInformation01Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.uiTextInformation01Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiTextInformation01Value.Location = new System.Drawing.Point(838, 477);
      this.uiTextInformation01Value.Name = "uiTextInformation01Value";
      this.uiTextInformation01Value.ReadOnly = true;
      this.uiTextInformation01Value.Size = new System.Drawing.Size(390, 21);
      this.uiTextInformation01Value.TabIndex = 41;
      this.uiTextInformation01Value.TabStop = false;
      // 
      // uiLabelGuide05
      // 
      this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
      this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelGuide05.Location = new System.Drawing.Point(261, 479);
      this.uiLabelGuide05.Name = "uiLabelGuide05";
      this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.uiLabelGuide05.Size = new System.Drawing.Size(262, 24);
      this.uiLabelGuide05.TabIndex = 406;
      this.uiLabelGuide05.Text = "ファイルの内容を右欄に表示します。";
      this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.uiLabelGuide05.Visible = false;
      // 
      // uiLabelGuide06
      // 
      this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
      this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelGuide06.Location = new System.Drawing.Point(261, 571);
      this.uiLabelGuide06.Name = "uiLabelGuide06";
      this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.uiLabelGuide06.Size = new System.Drawing.Size(262, 24);
      this.uiLabelGuide06.TabIndex = 407;
      this.uiLabelGuide06.Text = "ファイル取り込みを実行します。";
      this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.uiLabelGuide06.Visible = false;
      // 
      // uiLabelGuide02
      // 
      this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
      this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiLabelGuide02.Location = new System.Drawing.Point(838, 441);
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
      this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
      this.uiButtonManual.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
      this.uiButtonManual.ForeColor = System.Drawing.Color.Black;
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
      this.label1.Location = new System.Drawing.Point(50, 229);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(31, 21);
      this.label1.TabIndex = 409;
      this.label1.Text = "①";
      // 
      // uiButtonKentaikyo
      // 
      this.uiButtonKentaikyo.BackColor = System.Drawing.Color.Gainsboro;
      this.uiButtonKentaikyo.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.uiButtonKentaikyo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.uiButtonKentaikyo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.uiButtonKentaikyo.ForeColor = System.Drawing.Color.Black;
      this.uiButtonKentaikyo.Location = new System.Drawing.Point(101, 221);
      this.uiButtonKentaikyo.Name = "uiButtonKentaikyo";
      this.uiButtonKentaikyo.Size = new System.Drawing.Size(280, 37);
      this.uiButtonKentaikyo.TabIndex = 11;
      this.uiButtonKentaikyo.Text = "建退共ダウンロード用ページへ";
      this.uiButtonKentaikyo.UseVisualStyleBackColor = false;
      this.uiButtonKentaikyo.Click += new System.EventHandler(this.UiButtonKentaikyo_Click);
      // 
      // CompanyNameFinderUpdateCsvImportForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(1264, 661);
      this.Controls.Add(this.uiButtonKentaikyo);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.uiButtonManual);
      this.Controls.Add(this.uiLabelGuide02);
      this.Controls.Add(this.uiLabelGuide06);
      this.Controls.Add(this.uiLabelGuide05);
      this.Controls.Add(this.uiLabelGuide01);
      this.Controls.Add(this.uiTextInformation01Value);
      this.Controls.Add(this.uiLabelDescription);
      this.Controls.Add(this.label25);
      this.Controls.Add(this.uiLabelTitle);
      this.Controls.Add(this.uiButtonClose);
      this.Controls.Add(this.uiLabelInformation02Title);
      this.Controls.Add(this.uiLabelInformation01Title);
      this.Controls.Add(this.uiLabelContents);
      this.Controls.Add(this.uiButtonExecute);
      this.Controls.Add(this.uiButtonConfirm);
      this.Controls.Add(this.label76);
      this.Controls.Add(this.label74);
      this.Controls.Add(this.uiPanelDropDown);
      this.Controls.Add(this.label70);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "CompanyNameFinderUpdateCsvImportForm";
      this.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.Text = "就労報告書作成ツール - 加入事業所検索用データ更新";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompanyNameFinderUpdateCsvImportForm_FormClosing);
      this.Load += new System.EventHandler(this.CompanyNameFinderUpdateCsvImportForm_Load);
      this.uiPanelDropDown.ResumeLayout(false);
      this.uiPanelDropDown.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label uiLabelInformation02Title;
    private System.Windows.Forms.Label uiLabelInformation01Title;
    private System.Windows.Forms.Label uiLabelContents;
    private System.Windows.Forms.Button uiButtonExecute;
    private System.Windows.Forms.Button uiButtonConfirm;
    private System.Windows.Forms.Label label76;
    private System.Windows.Forms.Label label74;
    private System.Windows.Forms.Panel uiPanelDropDown;
    private System.Windows.Forms.TextBox uiTextFileName;
    private System.Windows.Forms.Label uiLabelDropArea;
    private System.Windows.Forms.Button uiButtonSelectFile;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label70;
    private System.Windows.Forms.Button uiButtonClose;
    private System.Windows.Forms.Label uiLabelTitle;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label uiLabelDescription;
    private System.Windows.Forms.Label uiLabelGuide01;
    private System.Windows.Forms.TextBox uiTextInformation01Value;
    private System.Windows.Forms.Label uiLabelGuide05;
    private System.Windows.Forms.Label uiLabelGuide06;
    private System.Windows.Forms.Label uiLabelGuide02;
    private System.Windows.Forms.Button uiButtonManual;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button uiButtonKentaikyo;
  }
}
