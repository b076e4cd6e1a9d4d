namespace RensaRix.View.Ver2207
{
    partial class CcusBulkImportFirstForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///  true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcusBulkImportFirstForm));
            this.uiButtonExecute = new System.Windows.Forms.Button();
            this.label77 = new System.Windows.Forms.Label();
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
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.uiLabelInformation01Title = new System.Windows.Forms.Label();
            this.uiLabelInformation05Title = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uiLabelInformation02Title = new System.Windows.Forms.Label();
            this.uiLabelInformation03Title = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiButtonToBackup = new System.Windows.Forms.Button();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiLabelInformation07Title = new System.Windows.Forms.Label();
            this.uiLabelInformation08Title = new System.Windows.Forms.Label();
            this.uiLabelInformation04Title = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelCountWorking = new System.Windows.Forms.Label();
            this.uiLabelCountConstruction = new System.Windows.Forms.Label();
            this.uiLabelCountCompany = new System.Windows.Forms.Label();
            this.uiLabelCountTree = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelStatusUnknown = new System.Windows.Forms.Label();
            this.uiLabelCountUnknown = new System.Windows.Forms.Label();
            this.uiLabelInformation06Title = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelStatusTree = new System.Windows.Forms.Label();
            this.uiLabelStatusWorking = new System.Windows.Forms.Label();
            this.uiLabelStatusConstruction = new System.Windows.Forms.Label();
            this.uiLabelStatusCompany = new System.Windows.Forms.Label();
            this.uiLabelFileCreationDateTime = new System.Windows.Forms.Label();
            this.uiButtonCorporateNumberInput = new System.Windows.Forms.Button();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiPanelGroup2 = new System.Windows.Forms.Panel();
            this.uiRadioNotUseTraceBack = new System.Windows.Forms.RadioButton();
            this.uiRadioUseTraceBack = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.uiPanelGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiButtonExecute
            // 
            this.uiButtonExecute.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecute.ForeColor = System.Drawing.Color.Black;
            this.uiButtonExecute.Location = new System.Drawing.Point(101, 599);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecute.TabIndex = 9;
            this.uiButtonExecute.Text = "取込実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new System.EventHandler(this.UiButtonExecute_Click);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label77.Location = new System.Drawing.Point(50, 607);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(31, 21);
            this.label77.TabIndex = 52;
            this.label77.Text = "⑤";
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = System.Drawing.Color.Black;
            this.uiButtonConfirm.Location = new System.Drawing.Point(101, 399);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(121, 37);
            this.uiButtonConfirm.TabIndex = 4;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label76.Location = new System.Drawing.Point(50, 509);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(31, 21);
            this.label76.TabIndex = 50;
            this.label76.Text = "④";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(87, 246);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(476, 141);
            this.uiPanelDropDown.TabIndex = 3;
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
            this.uiTextFileName.TabIndex = 1;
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
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectFile.Location = new System.Drawing.Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 0;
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
            this.label70.Location = new System.Drawing.Point(50, 276);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(31, 21);
            this.label70.TabIndex = 44;
            this.label70.Text = "①";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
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
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(426, 33);
            this.uiLabelTitle.TabIndex = 187;
            this.uiLabelTitle.Text = "CCUS一次下請用ファイル取込";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            this.uiLabelDescription.Size = new System.Drawing.Size(733, 60);
            this.uiLabelDescription.TabIndex = 211;
            this.uiLabelDescription.Text = "CCUSからダウンロードした一次下請一括ファイルを取り込むことができます。\r\n";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new System.Drawing.Point(633, 220);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new System.Drawing.Size(152, 21);
            this.uiLabelInformation01Title.TabIndex = 58;
            this.uiLabelInformation01Title.Text = "ファイル作成日時";
            // 
            // uiLabelInformation05Title
            // 
            this.uiLabelInformation05Title.AutoSize = true;
            this.uiLabelInformation05Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation05Title.Location = new System.Drawing.Point(633, 495);
            this.uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            this.uiLabelInformation05Title.Size = new System.Drawing.Size(136, 21);
            this.uiLabelInformation05Title.TabIndex = 60;
            this.uiLabelInformation05Title.Text = "就業履歴情報";
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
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
            this.label1.Location = new System.Drawing.Point(50, 405);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 410;
            this.label1.Text = "②";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new System.Drawing.Point(633, 366);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new System.Drawing.Size(115, 21);
            this.uiLabelInformation02Title.TabIndex = 447;
            this.uiLabelInformation02Title.Text = "事業者情報";
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new System.Drawing.Point(633, 409);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation03Title.TabIndex = 449;
            this.uiLabelInformation03Title.Text = "現場情報";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(47, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 21);
            this.label2.TabIndex = 451;
            this.label2.Text = "取込前に、バックアップしておくことを強くおすすめします。";
            // 
            // uiButtonToBackup
            // 
            this.uiButtonToBackup.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonToBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonToBackup.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonToBackup.ForeColor = System.Drawing.Color.Black;
            this.uiButtonToBackup.Location = new System.Drawing.Point(101, 129);
            this.uiButtonToBackup.Name = "uiButtonToBackup";
            this.uiButtonToBackup.Size = new System.Drawing.Size(133, 37);
            this.uiButtonToBackup.TabIndex = 2;
            this.uiButtonToBackup.Text = "バックアップへ";
            this.uiButtonToBackup.UseVisualStyleBackColor = false;
            this.uiButtonToBackup.Click += new System.EventHandler(this.UiButtonToBackup_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(247, 535);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(380, 28);
            this.uiTextOutputFolder.TabIndex = 8;
            this.uiTextOutputFolder.TextChanged += new System.EventHandler(this.UiTextOutputFolder_TextChanged);
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(103, 509);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(222, 21);
            this.uiLabelOutputFolder.TabIndex = 454;
            this.uiLabelOutputFolder.Text = "取込結果レポート保存先";
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(101, 531);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 7;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiLabelInformation07Title
            // 
            this.uiLabelInformation07Title.AutoSize = true;
            this.uiLabelInformation07Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation07Title.Location = new System.Drawing.Point(862, 291);
            this.uiLabelInformation07Title.Name = "uiLabelInformation07Title";
            this.uiLabelInformation07Title.Size = new System.Drawing.Size(52, 21);
            this.uiLabelInformation07Title.TabIndex = 456;
            this.uiLabelInformation07Title.Text = "件数";
            this.uiLabelInformation07Title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelInformation08Title
            // 
            this.uiLabelInformation08Title.AutoSize = true;
            this.uiLabelInformation08Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation08Title.Location = new System.Drawing.Point(1017, 291);
            this.uiLabelInformation08Title.Name = "uiLabelInformation08Title";
            this.uiLabelInformation08Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation08Title.TabIndex = 457;
            this.uiLabelInformation08Title.Text = "確認結果";
            this.uiLabelInformation08Title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelInformation04Title
            // 
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new System.Drawing.Point(633, 452);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new System.Drawing.Size(136, 21);
            this.uiLabelInformation04Title.TabIndex = 450;
            this.uiLabelInformation04Title.Text = "施工体制情報";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(280, 222);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(262, 55);
            this.uiLabelGuide01.TabIndex = 495;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか\r\n一次下請一括ファイルをドラッグアンドドロップしてください。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(231, 602);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide04.TabIndex = 497;
            this.uiLabelGuide04.Text = "ファイル取り込みを実行します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(107, 390);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide02.TabIndex = 496;
            this.uiLabelGuide02.Text = "ファイルの内容を右欄に表示します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelCountWorking
            // 
            this.uiLabelCountWorking.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCountWorking.Location = new System.Drawing.Point(795, 495);
            this.uiLabelCountWorking.Name = "uiLabelCountWorking";
            this.uiLabelCountWorking.Size = new System.Drawing.Size(119, 21);
            this.uiLabelCountWorking.TabIndex = 500;
            this.uiLabelCountWorking.Text = "50件";
            this.uiLabelCountWorking.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelCountConstruction
            // 
            this.uiLabelCountConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCountConstruction.Location = new System.Drawing.Point(795, 409);
            this.uiLabelCountConstruction.Name = "uiLabelCountConstruction";
            this.uiLabelCountConstruction.Size = new System.Drawing.Size(119, 21);
            this.uiLabelCountConstruction.TabIndex = 499;
            this.uiLabelCountConstruction.Text = "1件";
            this.uiLabelCountConstruction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelCountCompany
            // 
            this.uiLabelCountCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCountCompany.Location = new System.Drawing.Point(795, 366);
            this.uiLabelCountCompany.Name = "uiLabelCountCompany";
            this.uiLabelCountCompany.Size = new System.Drawing.Size(119, 21);
            this.uiLabelCountCompany.TabIndex = 498;
            this.uiLabelCountCompany.Text = "4件";
            this.uiLabelCountCompany.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelCountTree
            // 
            this.uiLabelCountTree.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCountTree.Location = new System.Drawing.Point(795, 452);
            this.uiLabelCountTree.Name = "uiLabelCountTree";
            this.uiLabelCountTree.Size = new System.Drawing.Size(119, 21);
            this.uiLabelCountTree.TabIndex = 504;
            this.uiLabelCountTree.Text = "4件";
            this.uiLabelCountTree.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(352, 509);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(268, 42);
            this.uiLabelGuide03.TabIndex = 507;
            this.uiLabelGuide03.Text = "取込結果レポートの保存先を指定してください。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelStatusUnknown
            // 
            this.uiLabelStatusUnknown.AutoSize = true;
            this.uiLabelStatusUnknown.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelStatusUnknown.ForeColor = System.Drawing.Color.Green;
            this.uiLabelStatusUnknown.Location = new System.Drawing.Point(1069, 539);
            this.uiLabelStatusUnknown.Name = "uiLabelStatusUnknown";
            this.uiLabelStatusUnknown.Size = new System.Drawing.Size(40, 21);
            this.uiLabelStatusUnknown.TabIndex = 521;
            this.uiLabelStatusUnknown.Text = "OK";
            this.uiLabelStatusUnknown.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelCountUnknown
            // 
            this.uiLabelCountUnknown.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCountUnknown.Location = new System.Drawing.Point(795, 539);
            this.uiLabelCountUnknown.Name = "uiLabelCountUnknown";
            this.uiLabelCountUnknown.Size = new System.Drawing.Size(119, 21);
            this.uiLabelCountUnknown.TabIndex = 520;
            this.uiLabelCountUnknown.Text = "0件";
            this.uiLabelCountUnknown.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelInformation06Title
            // 
            this.uiLabelInformation06Title.AutoSize = true;
            this.uiLabelInformation06Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation06Title.Location = new System.Drawing.Point(632, 539);
            this.uiLabelInformation06Title.Name = "uiLabelInformation06Title";
            this.uiLabelInformation06Title.Size = new System.Drawing.Size(73, 21);
            this.uiLabelInformation06Title.TabIndex = 519;
            this.uiLabelInformation06Title.Text = "不明行";
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(825, 259);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide05.TabIndex = 522;
            this.uiLabelGuide05.Text = "内容確認の結果はこの欄に表示されます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelStatusTree
            // 
            this.uiLabelStatusTree.AutoSize = true;
            this.uiLabelStatusTree.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelStatusTree.ForeColor = System.Drawing.Color.Green;
            this.uiLabelStatusTree.Location = new System.Drawing.Point(1068, 452);
            this.uiLabelStatusTree.Name = "uiLabelStatusTree";
            this.uiLabelStatusTree.Size = new System.Drawing.Size(40, 21);
            this.uiLabelStatusTree.TabIndex = 530;
            this.uiLabelStatusTree.Text = "OK";
            this.uiLabelStatusTree.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelStatusWorking
            // 
            this.uiLabelStatusWorking.AutoSize = true;
            this.uiLabelStatusWorking.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelStatusWorking.ForeColor = System.Drawing.Color.Red;
            this.uiLabelStatusWorking.Location = new System.Drawing.Point(1069, 495);
            this.uiLabelStatusWorking.Name = "uiLabelStatusWorking";
            this.uiLabelStatusWorking.Size = new System.Drawing.Size(39, 21);
            this.uiLabelStatusWorking.TabIndex = 529;
            this.uiLabelStatusWorking.Text = "NG";
            this.uiLabelStatusWorking.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelStatusConstruction
            // 
            this.uiLabelStatusConstruction.AutoSize = true;
            this.uiLabelStatusConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelStatusConstruction.ForeColor = System.Drawing.Color.Green;
            this.uiLabelStatusConstruction.Location = new System.Drawing.Point(1069, 409);
            this.uiLabelStatusConstruction.Name = "uiLabelStatusConstruction";
            this.uiLabelStatusConstruction.Size = new System.Drawing.Size(40, 21);
            this.uiLabelStatusConstruction.TabIndex = 528;
            this.uiLabelStatusConstruction.Text = "OK";
            this.uiLabelStatusConstruction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelStatusCompany
            // 
            this.uiLabelStatusCompany.AutoSize = true;
            this.uiLabelStatusCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelStatusCompany.ForeColor = System.Drawing.Color.Green;
            this.uiLabelStatusCompany.Location = new System.Drawing.Point(1069, 366);
            this.uiLabelStatusCompany.Name = "uiLabelStatusCompany";
            this.uiLabelStatusCompany.Size = new System.Drawing.Size(40, 21);
            this.uiLabelStatusCompany.TabIndex = 527;
            this.uiLabelStatusCompany.Text = "OK";
            this.uiLabelStatusCompany.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uiLabelFileCreationDateTime
            // 
            this.uiLabelFileCreationDateTime.AutoSize = true;
            this.uiLabelFileCreationDateTime.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFileCreationDateTime.Location = new System.Drawing.Point(866, 220);
            this.uiLabelFileCreationDateTime.Name = "uiLabelFileCreationDateTime";
            this.uiLabelFileCreationDateTime.Size = new System.Drawing.Size(200, 21);
            this.uiLabelFileCreationDateTime.TabIndex = 532;
            this.uiLabelFileCreationDateTime.Text = "2021/10/10 10:10:10";
            // 
            // uiButtonCorporateNumberInput
            // 
            this.uiButtonCorporateNumberInput.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCorporateNumberInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCorporateNumberInput.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCorporateNumberInput.ForeColor = System.Drawing.Color.Black;
            this.uiButtonCorporateNumberInput.Location = new System.Drawing.Point(233, 399);
            this.uiButtonCorporateNumberInput.Name = "uiButtonCorporateNumberInput";
            this.uiButtonCorporateNumberInput.Size = new System.Drawing.Size(217, 37);
            this.uiButtonCorporateNumberInput.TabIndex = 5;
            this.uiButtonCorporateNumberInput.Text = "事業者取込方法選択";
            this.uiButtonCorporateNumberInput.UseVisualStyleBackColor = false;
            this.uiButtonCorporateNumberInput.Click += new System.EventHandler(this.UiButtonCorporateNumberInput_Click);
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(405, 440);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(333, 60);
            this.uiLabelGuide07.TabIndex = 541;
            this.uiLabelGuide07.Text = "過去就労分の就業履歴情報がある場合に、\r\n取込対象月の調整欄に追加するか、追加しないかを設定します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiPanelGroup2
            // 
            this.uiPanelGroup2.Controls.Add(this.uiRadioNotUseTraceBack);
            this.uiPanelGroup2.Controls.Add(this.uiRadioUseTraceBack);
            this.uiPanelGroup2.Location = new System.Drawing.Point(94, 469);
            this.uiPanelGroup2.Name = "uiPanelGroup2";
            this.uiPanelGroup2.Size = new System.Drawing.Size(305, 31);
            this.uiPanelGroup2.TabIndex = 6;
            // 
            // uiRadioNotUseTraceBack
            // 
            this.uiRadioNotUseTraceBack.AutoSize = true;
            this.uiRadioNotUseTraceBack.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioNotUseTraceBack.Location = new System.Drawing.Point(164, 3);
            this.uiRadioNotUseTraceBack.Name = "uiRadioNotUseTraceBack";
            this.uiRadioNotUseTraceBack.Size = new System.Drawing.Size(134, 25);
            this.uiRadioNotUseTraceBack.TabIndex = 1;
            this.uiRadioNotUseTraceBack.Text = "取り込まない";
            this.uiRadioNotUseTraceBack.UseVisualStyleBackColor = true;
            // 
            // uiRadioUseTraceBack
            // 
            this.uiRadioUseTraceBack.AutoSize = true;
            this.uiRadioUseTraceBack.Checked = true;
            this.uiRadioUseTraceBack.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiRadioUseTraceBack.Location = new System.Drawing.Point(21, 3);
            this.uiRadioUseTraceBack.Name = "uiRadioUseTraceBack";
            this.uiRadioUseTraceBack.Size = new System.Drawing.Size(100, 25);
            this.uiRadioUseTraceBack.TabIndex = 0;
            this.uiRadioUseTraceBack.TabStop = true;
            this.uiRadioUseTraceBack.Text = "取り込む";
            this.uiRadioUseTraceBack.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(103, 449);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(204, 21);
            this.label3.TabIndex = 539;
            this.label3.Text = "過去就労分の取り扱い";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(50, 449);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 21);
            this.label4.TabIndex = 538;
            this.label4.Text = "③";
            // 
            // CcusBulkImportFirstForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiPanelGroup2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiButtonCorporateNumberInput);
            this.Controls.Add(this.uiLabelFileCreationDateTime);
            this.Controls.Add(this.uiLabelStatusTree);
            this.Controls.Add(this.uiLabelStatusWorking);
            this.Controls.Add(this.uiLabelStatusConstruction);
            this.Controls.Add(this.uiLabelStatusCompany);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelStatusUnknown);
            this.Controls.Add(this.uiLabelCountUnknown);
            this.Controls.Add(this.uiLabelInformation06Title);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelCountTree);
            this.Controls.Add(this.uiLabelCountWorking);
            this.Controls.Add(this.uiLabelCountConstruction);
            this.Controls.Add(this.uiLabelCountCompany);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelInformation08Title);
            this.Controls.Add(this.uiLabelInformation07Title);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiButtonToBackup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiLabelInformation04Title);
            this.Controls.Add(this.uiLabelInformation03Title);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelInformation05Title);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonExecute);
            this.Controls.Add(this.label77);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.label70);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CcusBulkImportFirstForm";
            this.Text = "就労報告書作成ツール - CCUS一次下請用ファイル取込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CcusBulkImportFirstForm_FormClosing);
            this.Load += new System.EventHandler(this.CcusBulkImportFirstForm_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.uiPanelGroup2.ResumeLayout(false);
            this.uiPanelGroup2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button uiButtonExecute;
        private System.Windows.Forms.Label label77;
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
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelDescription;
        public System.Windows.Forms.Label uiLabelInformation05Title;
        public System.Windows.Forms.Label uiLabelInformation01Title;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label uiLabelInformation02Title;
        public System.Windows.Forms.Label uiLabelInformation03Title;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button uiButtonToBackup;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        public System.Windows.Forms.Label uiLabelInformation07Title;
        public System.Windows.Forms.Label uiLabelInformation08Title;
        public System.Windows.Forms.Label uiLabelInformation04Title;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide02;
        public System.Windows.Forms.Label uiLabelCountWorking;
        public System.Windows.Forms.Label uiLabelCountConstruction;
        public System.Windows.Forms.Label uiLabelCountCompany;
        public System.Windows.Forms.Label uiLabelCountTree;
        private System.Windows.Forms.Label uiLabelGuide03;
        public System.Windows.Forms.Label uiLabelStatusUnknown;
        public System.Windows.Forms.Label uiLabelCountUnknown;
        public System.Windows.Forms.Label uiLabelInformation06Title;
        private System.Windows.Forms.Label uiLabelGuide05;
        public System.Windows.Forms.Label uiLabelStatusTree;
        public System.Windows.Forms.Label uiLabelStatusWorking;
        public System.Windows.Forms.Label uiLabelStatusConstruction;
        public System.Windows.Forms.Label uiLabelStatusCompany;
        public System.Windows.Forms.Label uiLabelFileCreationDateTime;
        private System.Windows.Forms.Button uiButtonCorporateNumberInput;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Panel uiPanelGroup2;
        private System.Windows.Forms.RadioButton uiRadioNotUseTraceBack;
        private System.Windows.Forms.RadioButton uiRadioUseTraceBack;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
