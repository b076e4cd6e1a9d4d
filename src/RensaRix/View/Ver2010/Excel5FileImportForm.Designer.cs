namespace RensaRix.View.Ver2010
{
    partial class Excel5FileImportForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Excel5FileImportForm));
            this.uiLabelContents = new System.Windows.Forms.Label();
            this.uiButtonExecute = new System.Windows.Forms.Button();
            this.label77 = new System.Windows.Forms.Label();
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
            this.uiLabelInformation03Title = new System.Windows.Forms.Label();
            this.uiLabelInformation04Title = new System.Windows.Forms.Label();
            this.uiLabelInformation05Title = new System.Windows.Forms.Label();
            this.uiLabelInformation06Title = new System.Windows.Forms.Label();
            this.uiLabelInformation07Title = new System.Windows.Forms.Label();
            this.uiLabelInformation08Title = new System.Windows.Forms.Label();
            this.uiLabelInformation09Title = new System.Windows.Forms.Label();
            this.uiLabelInformation10Title = new System.Windows.Forms.Label();
            this.uiTextInformation01Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation02Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation03Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation04Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation05Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation06Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation07Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation08Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation09Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation10Value = new System.Windows.Forms.TextBox();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiComboUpperCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelSendTo = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiComboFirstCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelFirstConstructor = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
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
            // 
            // uiButtonExecute
            // 
            this.uiButtonExecute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonExecute.FlatAppearance.BorderSize = 0;
            this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecute.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecute.Location = new System.Drawing.Point(101, 542);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecute.TabIndex = 34;
            this.uiButtonExecute.Text = "取込実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new System.EventHandler(this.UiButtonExecute_Click);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label77.Location = new System.Drawing.Point(50, 550);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(31, 21);
            this.label77.TabIndex = 52;
            this.label77.Text = "⑤";
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonConfirm.FlatAppearance.BorderSize = 0;
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = System.Drawing.Color.White;
            this.uiButtonConfirm.Location = new System.Drawing.Point(101, 302);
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
            this.label76.Location = new System.Drawing.Point(50, 390);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(31, 21);
            this.label76.TabIndex = 50;
            this.label76.Text = "③";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label74.Location = new System.Drawing.Point(50, 310);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(31, 21);
            this.label74.TabIndex = 46;
            this.label74.Text = "②";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(87, 129);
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
            this.uiLabelDropArea.Text = "または、ここへExcel５号様式(Excel)を\r\nドラッグアンドドロップ";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectFile.FlatAppearance.BorderSize = 0;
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
            this.label70.Location = new System.Drawing.Point(50, 159);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(31, 21);
            this.label70.TabIndex = 44;
            this.label70.Text = "①";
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
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(280, 33);
            this.uiLabelTitle.TabIndex = 187;
            this.uiLabelTitle.Text = "Excel５号様式取込";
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
            this.uiLabelDescription.Text = "Excel５号様式(Excel)で入力した就労実績を取り込み\r\n登録することができます。";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(261, 79);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(262, 109);
            this.uiLabelGuide01.TabIndex = 392;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか\r\n入力様式(Excel)をドラッグアンド\r\nドロップしてください。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new System.Drawing.Point(633, 195);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation01Title.TabIndex = 54;
            this.uiLabelInformation01Title.Text = "業務種別";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new System.Drawing.Point(633, 237);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new System.Drawing.Size(73, 21);
            this.uiLabelInformation02Title.TabIndex = 58;
            this.uiLabelInformation02Title.Text = "報告元";
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new System.Drawing.Point(633, 279);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation03Title.TabIndex = 62;
            this.uiLabelInformation03Title.Text = "工事情報";
            // 
            // uiLabelInformation04Title
            // 
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new System.Drawing.Point(633, 321);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation04Title.TabIndex = 56;
            this.uiLabelInformation04Title.Text = "元請会社";
            // 
            // uiLabelInformation05Title
            // 
            this.uiLabelInformation05Title.AutoSize = true;
            this.uiLabelInformation05Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation05Title.Location = new System.Drawing.Point(633, 363);
            this.uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            this.uiLabelInformation05Title.Size = new System.Drawing.Size(53, 21);
            this.uiLabelInformation05Title.TabIndex = 55;
            this.uiLabelInformation05Title.Text = "60日";
            // 
            // uiLabelInformation06Title
            // 
            this.uiLabelInformation06Title.AutoSize = true;
            this.uiLabelInformation06Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation06Title.Location = new System.Drawing.Point(633, 405);
            this.uiLabelInformation06Title.Name = "uiLabelInformation06Title";
            this.uiLabelInformation06Title.Size = new System.Drawing.Size(53, 21);
            this.uiLabelInformation06Title.TabIndex = 57;
            this.uiLabelInformation06Title.Text = "15人";
            // 
            // uiLabelInformation07Title
            // 
            this.uiLabelInformation07Title.AutoSize = true;
            this.uiLabelInformation07Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation07Title.Location = new System.Drawing.Point(634, 447);
            this.uiLabelInformation07Title.Name = "uiLabelInformation07Title";
            this.uiLabelInformation07Title.Size = new System.Drawing.Size(94, 21);
            this.uiLabelInformation07Title.TabIndex = 59;
            this.uiLabelInformation07Title.Text = "取込状況";
            // 
            // uiLabelInformation08Title
            // 
            this.uiLabelInformation08Title.AutoSize = true;
            this.uiLabelInformation08Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation08Title.Location = new System.Drawing.Point(633, 489);
            this.uiLabelInformation08Title.Name = "uiLabelInformation08Title";
            this.uiLabelInformation08Title.Size = new System.Drawing.Size(0, 21);
            this.uiLabelInformation08Title.TabIndex = 60;
            // 
            // uiLabelInformation09Title
            // 
            this.uiLabelInformation09Title.AutoSize = true;
            this.uiLabelInformation09Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation09Title.Location = new System.Drawing.Point(634, 531);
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
            // uiTextInformation01Value
            // 
            this.uiTextInformation01Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation01Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation01Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new System.Drawing.Point(838, 192);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation01Value.TabIndex = 41;
            this.uiTextInformation01Value.TabStop = false;
            // 
            // uiTextInformation02Value
            // 
            this.uiTextInformation02Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation02Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation02Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new System.Drawing.Point(838, 234);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation02Value.TabIndex = 42;
            this.uiTextInformation02Value.TabStop = false;
            // 
            // uiTextInformation03Value
            // 
            this.uiTextInformation03Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation03Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation03Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation03Value.Location = new System.Drawing.Point(838, 276);
            this.uiTextInformation03Value.Name = "uiTextInformation03Value";
            this.uiTextInformation03Value.ReadOnly = true;
            this.uiTextInformation03Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation03Value.TabIndex = 43;
            this.uiTextInformation03Value.TabStop = false;
            // 
            // uiTextInformation04Value
            // 
            this.uiTextInformation04Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation04Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation04Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation04Value.Location = new System.Drawing.Point(838, 318);
            this.uiTextInformation04Value.Name = "uiTextInformation04Value";
            this.uiTextInformation04Value.ReadOnly = true;
            this.uiTextInformation04Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation04Value.TabIndex = 44;
            this.uiTextInformation04Value.TabStop = false;
            // 
            // uiTextInformation05Value
            // 
            this.uiTextInformation05Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation05Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation05Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation05Value.Location = new System.Drawing.Point(838, 360);
            this.uiTextInformation05Value.Name = "uiTextInformation05Value";
            this.uiTextInformation05Value.ReadOnly = true;
            this.uiTextInformation05Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation05Value.TabIndex = 45;
            this.uiTextInformation05Value.TabStop = false;
            // 
            // uiTextInformation06Value
            // 
            this.uiTextInformation06Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation06Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation06Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation06Value.Location = new System.Drawing.Point(838, 402);
            this.uiTextInformation06Value.Name = "uiTextInformation06Value";
            this.uiTextInformation06Value.ReadOnly = true;
            this.uiTextInformation06Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation06Value.TabIndex = 46;
            this.uiTextInformation06Value.TabStop = false;
            // 
            // uiTextInformation07Value
            // 
            this.uiTextInformation07Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation07Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation07Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation07Value.Location = new System.Drawing.Point(838, 444);
            this.uiTextInformation07Value.Name = "uiTextInformation07Value";
            this.uiTextInformation07Value.ReadOnly = true;
            this.uiTextInformation07Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation07Value.TabIndex = 47;
            this.uiTextInformation07Value.TabStop = false;
            // 
            // uiTextInformation08Value
            // 
            this.uiTextInformation08Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation08Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation08Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation08Value.Location = new System.Drawing.Point(838, 486);
            this.uiTextInformation08Value.Name = "uiTextInformation08Value";
            this.uiTextInformation08Value.ReadOnly = true;
            this.uiTextInformation08Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation08Value.TabIndex = 48;
            this.uiTextInformation08Value.TabStop = false;
            // 
            // uiTextInformation09Value
            // 
            this.uiTextInformation09Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation09Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation09Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation09Value.Location = new System.Drawing.Point(838, 528);
            this.uiTextInformation09Value.Name = "uiTextInformation09Value";
            this.uiTextInformation09Value.ReadOnly = true;
            this.uiTextInformation09Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation09Value.TabIndex = 49;
            this.uiTextInformation09Value.TabStop = false;
            // 
            // uiTextInformation10Value
            // 
            this.uiTextInformation10Value.BackColor = System.Drawing.Color.White;
            this.uiTextInformation10Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation10Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation10Value.Location = new System.Drawing.Point(838, 570);
            this.uiTextInformation10Value.Name = "uiTextInformation10Value";
            this.uiTextInformation10Value.ReadOnly = true;
            this.uiTextInformation10Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation10Value.TabIndex = 50;
            this.uiTextInformation10Value.TabStop = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(261, 310);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide03.TabIndex = 406;
            this.uiLabelGuide03.Text = "ファイルの内容を右欄に表示します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(261, 550);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide05.TabIndex = 407;
            this.uiLabelGuide05.Text = "ファイル取り込みを実行します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(856, 113);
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
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(261, 411);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(262, 24);
            this.uiLabelGuide04.TabIndex = 411;
            this.uiLabelGuide04.Text = "取込対象の提出先を選択します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiComboUpperCompanyName
            // 
            this.uiComboUpperCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboUpperCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboUpperCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboUpperCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboUpperCompanyName.FormattingEnabled = true;
            this.uiComboUpperCompanyName.IntegralHeight = false;
            this.uiComboUpperCompanyName.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboUpperCompanyName.Location = new System.Drawing.Point(261, 387);
            this.uiComboUpperCompanyName.MaxDropDownItems = 5;
            this.uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            this.uiComboUpperCompanyName.Size = new System.Drawing.Size(302, 29);
            this.uiComboUpperCompanyName.TabIndex = 33;
            this.uiComboUpperCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboUpperCompanyName_SelectedIndexChanged);
            // 
            // uiLabelSendTo
            // 
            this.uiLabelSendTo.AutoSize = true;
            this.uiLabelSendTo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSendTo.Location = new System.Drawing.Point(107, 390);
            this.uiLabelSendTo.Name = "uiLabelSendTo";
            this.uiLabelSendTo.Size = new System.Drawing.Size(73, 21);
            this.uiLabelSendTo.TabIndex = 410;
            this.uiLabelSendTo.Text = "提出先";
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(262, 493);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(301, 24);
            this.uiLabelGuide06.TabIndex = 414;
            this.uiLabelGuide06.Text = "提出先の一次会社を選択します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiComboFirstCompanyName
            // 
            this.uiComboFirstCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboFirstCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboFirstCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboFirstCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboFirstCompanyName.FormattingEnabled = true;
            this.uiComboFirstCompanyName.IntegralHeight = false;
            this.uiComboFirstCompanyName.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboFirstCompanyName.Location = new System.Drawing.Point(261, 467);
            this.uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            this.uiComboFirstCompanyName.Size = new System.Drawing.Size(302, 29);
            this.uiComboFirstCompanyName.TabIndex = 412;
            this.uiComboFirstCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboFirstCompanyName_SelectedIndexChanged);
            // 
            // uiLabelFirstConstructor
            // 
            this.uiLabelFirstConstructor.AutoSize = true;
            this.uiLabelFirstConstructor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstConstructor.Location = new System.Drawing.Point(107, 470);
            this.uiLabelFirstConstructor.Name = "uiLabelFirstConstructor";
            this.uiLabelFirstConstructor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelFirstConstructor.TabIndex = 413;
            this.uiLabelFirstConstructor.Text = "一次会社";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(50, 470);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 52;
            this.label1.Text = "④";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox1.Location = new System.Drawing.Point(640, 493);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(250, 25);
            this.checkBox1.TabIndex = 415;
            this.checkBox1.Text = "事務組合用として取り込む";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // Excel5FileImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiComboFirstCompanyName);
            this.Controls.Add(this.uiLabelFirstConstructor);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiComboUpperCompanyName);
            this.Controls.Add(this.uiLabelSendTo);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextInformation10Value);
            this.Controls.Add(this.uiTextInformation09Value);
            this.Controls.Add(this.uiTextInformation08Value);
            this.Controls.Add(this.uiTextInformation07Value);
            this.Controls.Add(this.uiTextInformation06Value);
            this.Controls.Add(this.uiTextInformation05Value);
            this.Controls.Add(this.uiTextInformation04Value);
            this.Controls.Add(this.uiTextInformation03Value);
            this.Controls.Add(this.uiTextInformation02Value);
            this.Controls.Add(this.uiTextInformation01Value);
            this.Controls.Add(this.uiLabelInformation10Title);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelInformation03Title);
            this.Controls.Add(this.uiLabelInformation09Title);
            this.Controls.Add(this.uiLabelInformation08Title);
            this.Controls.Add(this.uiLabelInformation07Title);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation06Title);
            this.Controls.Add(this.uiLabelInformation04Title);
            this.Controls.Add(this.uiLabelInformation05Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelContents);
            this.Controls.Add(this.uiButtonExecute);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label77);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.label70);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Excel5FileImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Excel５号様式取込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Excel5FileImportForm_FormClosing);
            this.Load += new System.EventHandler(this.Excel5FileImportForm_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelInformation03Title;
        private System.Windows.Forms.Label uiLabelInformation09Title;
        private System.Windows.Forms.Label uiLabelInformation08Title;
        private System.Windows.Forms.Label uiLabelInformation07Title;
        private System.Windows.Forms.Label uiLabelInformation02Title;
        private System.Windows.Forms.Label uiLabelInformation06Title;
        private System.Windows.Forms.Label uiLabelInformation04Title;
        private System.Windows.Forms.Label uiLabelInformation05Title;
        private System.Windows.Forms.Label uiLabelInformation01Title;
        private System.Windows.Forms.Label uiLabelContents;
        private System.Windows.Forms.Button uiButtonExecute;
        private System.Windows.Forms.Label label77;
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
        private System.Windows.Forms.Label uiLabelInformation10Title;
        private System.Windows.Forms.TextBox uiTextInformation01Value;
        private System.Windows.Forms.TextBox uiTextInformation02Value;
        private System.Windows.Forms.TextBox uiTextInformation03Value;
        private System.Windows.Forms.TextBox uiTextInformation04Value;
        private System.Windows.Forms.TextBox uiTextInformation05Value;
        private System.Windows.Forms.TextBox uiTextInformation06Value;
        private System.Windows.Forms.TextBox uiTextInformation07Value;
        private System.Windows.Forms.TextBox uiTextInformation08Value;
        private System.Windows.Forms.TextBox uiTextInformation09Value;
        private System.Windows.Forms.TextBox uiTextInformation10Value;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.ComboBox uiComboUpperCompanyName;
        private System.Windows.Forms.Label uiLabelSendTo;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.ComboBox uiComboFirstCompanyName;
        private System.Windows.Forms.Label uiLabelFirstConstructor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
