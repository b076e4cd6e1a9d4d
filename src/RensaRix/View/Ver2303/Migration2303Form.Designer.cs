namespace RensaRix.View.Ver2303
{
    partial class Migration2303Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// [移行しない]ボタン
        /// </summary>
        private System.Windows.Forms.Button uiButtonCancel;

        /// <summary>
        /// 説明項目
        /// </summary>
        private System.Windows.Forms.Label uiLabelDescription;

        /// <summary>
        /// ファイルドラッグ＆ドロップエリアの表示
        /// </summary>
        private System.Windows.Forms.Panel uiPanelDropDown;

        /// <summary>
        /// ファイルパス
        /// </summary>
        private System.Windows.Forms.TextBox uiTextFileName;

        /// <summary>
        /// ファイルドラッグ＆ドロップエリア表示項目
        /// </summary>
        private System.Windows.Forms.Label uiLabelDropArea;

        /// <summary>
        /// ファイル選択項目
        /// </summary>
        private System.Windows.Forms.Button uiButtonSelectFile;

        /// <summary>
        /// ドラッグ＆ドロップエリア 背景
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// ①
        /// </summary>
        private System.Windows.Forms.Label label70;

        /// <summary>
        /// アイコン
        /// </summary>
        private System.Windows.Forms.PictureBox uiPictureBoxIcon;

        /// <summary>
        /// [移行開始]ボタン
        /// </summary>
        private System.Windows.Forms.Button uiButtonMigration;

        /// <summary>
        /// ②
        /// </summary>
        private System.Windows.Forms.Label label1;

        #region 情報

        /// <summary>
        /// 最終更新日時
        /// </summary>
        private System.Windows.Forms.TextBox uiTextInformation03Value;

        /// <summary>
        /// 初回登録会社名
        /// </summary>
        private System.Windows.Forms.TextBox uiTextInformation02Value;

        /// <summary>
        /// バージョン
        /// </summary>
        private System.Windows.Forms.TextBox uiTextInformation01Value;

        /// <summary>
        /// 最終更新日時
        /// </summary>
        private System.Windows.Forms.Label uiLabelInformation03Title;

        /// <summary>
        /// 初回登録会社名
        /// </summary>
        private System.Windows.Forms.Label uiLabelInformation02Title;

        /// <summary>
        /// バージョン
        /// </summary>
        private System.Windows.Forms.Label uiLabelInformation01Title;

        /// <summary>
        /// ファイル内容
        /// </summary>
        private System.Windows.Forms.Label uiLabelContents;

        /// <summary>
        /// ファイル容量
        /// </summary>
        private System.Windows.Forms.TextBox uiTextInformation04Value;

        private System.Windows.Forms.Label uiLabelInformation04Title;

        private System.Windows.Forms.Label uiLabelInformation05Title;

        private System.Windows.Forms.TextBox uiTextInformation05Value;

        #endregion 情報
        #region Windows フォーム デザイナー

        /// <summary>
        /// Clean up any resources being used.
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Migration2303Form));
            this.uiButtonCancel = new System.Windows.Forms.Button();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.uiPanelDropDown = new System.Windows.Forms.Panel();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiLabelDropArea = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.uiButtonMigration = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uiPictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.uiTextInformation03Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation02Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation01Value = new System.Windows.Forms.TextBox();
            this.uiLabelInformation03Title = new System.Windows.Forms.Label();
            this.uiLabelInformation02Title = new System.Windows.Forms.Label();
            this.uiLabelInformation01Title = new System.Windows.Forms.Label();
            this.uiLabelContents = new System.Windows.Forms.Label();
            this.uiTextInformation04Value = new System.Windows.Forms.TextBox();
            this.uiLabelInformation04Title = new System.Windows.Forms.Label();
            this.uiLabelInformation05Title = new System.Windows.Forms.Label();
            this.uiTextInformation05Value = new System.Windows.Forms.TextBox();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCancel.Location = new System.Drawing.Point(1106, 24);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(120, 40);
            this.uiButtonCancel.TabIndex = 100;
            this.uiButtonCancel.Text = "移行しない";
            this.uiButtonCancel.UseVisualStyleBackColor = true;
            this.uiButtonCancel.Click += new System.EventHandler(this.UiButtonCancel_Click);
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(23, 24);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(979, 142);
            this.uiLabelDescription.TabIndex = 395;
            this.uiLabelDescription.Text = "Version 2108 以降から Version 2303 までのデータを Version 2303 にデータを移行します。\r\n\r\n①　ファ" +
    "イル選択ボタンをクリック後、移行元の 「　　 就労実績報告作成ツール」アイコンを選択してくださ" +
    "い。\r\n\r\n②　ファイル内容がすべて表示されましたら、移行開始ボタンをクリック" +
    "してください。";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(60, 199);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(476, 141);
            this.uiPanelDropDown.TabIndex = 0;
            this.uiPanelDropDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(160, 27);
            this.uiTextFileName.MaxLength = 1024;
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(276, 28);
            this.uiTextFileName.TabIndex = 2;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new System.Drawing.Point(35, 75);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new System.Drawing.Size(415, 51);
            this.uiLabelDropArea.TabIndex = 24;
            this.uiLabelDropArea.Text = "または、「就労実績報告作成ツール」アイコンをここへドラッグアンドドロップします";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.Location = new System.Drawing.Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 1;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = true;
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
            this.label70.Location = new System.Drawing.Point(23, 229);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(31, 21);
            this.label70.TabIndex = 394;
            this.label70.Text = "①";
            // 
            // uiButtonMigration
            // 
            this.uiButtonMigration.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonMigration.Location = new System.Drawing.Point(74, 403);
            this.uiButtonMigration.Name = "uiButtonMigration";
            this.uiButtonMigration.Size = new System.Drawing.Size(121, 37);
            this.uiButtonMigration.TabIndex = 3;
            this.uiButtonMigration.Text = "移行開始";
            this.uiButtonMigration.UseVisualStyleBackColor = true;
            this.uiButtonMigration.Click += new System.EventHandler(this.UiButtonMigration_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(23, 411);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 394;
            this.label1.Text = "②";
            // 
            // uiPictureBoxIcon
            // 
            this.uiPictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uiPictureBoxIcon.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxIcon.Image")));
            this.uiPictureBoxIcon.Location = new System.Drawing.Point(415, 64);
            this.uiPictureBoxIcon.Name = "uiPictureBoxIcon";
            this.uiPictureBoxIcon.Size = new System.Drawing.Size(30, 30);
            this.uiPictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uiPictureBoxIcon.TabIndex = 396;
            this.uiPictureBoxIcon.TabStop = false;
            // 
            // uiTextInformation03Value
            // 
            this.uiTextInformation03Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation03Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation03Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation03Value.Location = new System.Drawing.Point(834, 335);
            this.uiTextInformation03Value.Name = "uiTextInformation03Value";
            this.uiTextInformation03Value.ReadOnly = true;
            this.uiTextInformation03Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation03Value.TabIndex = 13;
            this.uiTextInformation03Value.TabStop = false;
            // 
            // uiTextInformation02Value
            // 
            this.uiTextInformation02Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation02Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation02Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new System.Drawing.Point(834, 293);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation02Value.TabIndex = 12;
            this.uiTextInformation02Value.TabStop = false;
            // 
            // uiTextInformation01Value
            // 
            this.uiTextInformation01Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation01Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation01Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new System.Drawing.Point(834, 251);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation01Value.TabIndex = 11;
            this.uiTextInformation01Value.TabStop = false;
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new System.Drawing.Point(629, 338);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new System.Drawing.Size(136, 21);
            this.uiLabelInformation03Title.TabIndex = 403;
            this.uiLabelInformation03Title.Text = "最終更新日時";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new System.Drawing.Point(629, 296);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new System.Drawing.Size(157, 21);
            this.uiLabelInformation02Title.TabIndex = 402;
            this.uiLabelInformation02Title.Text = "初回登録会社名";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new System.Drawing.Point(629, 254);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new System.Drawing.Size(89, 21);
            this.uiLabelInformation01Title.TabIndex = 401;
            this.uiLabelInformation01Title.Text = "バージョン";
            // 
            // uiLabelContents
            // 
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new System.Drawing.Point(629, 199);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new System.Drawing.Size(110, 21);
            this.uiLabelContents.TabIndex = 400;
            this.uiLabelContents.Text = "ファイル内容";
            // 
            // uiTextInformation04Value
            // 
            this.uiTextInformation04Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation04Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation04Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation04Value.Location = new System.Drawing.Point(834, 377);
            this.uiTextInformation04Value.Name = "uiTextInformation04Value";
            this.uiTextInformation04Value.ReadOnly = true;
            this.uiTextInformation04Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation04Value.TabIndex = 14;
            this.uiTextInformation04Value.TabStop = false;
            // 
            // uiLabelInformation04Title
            // 
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new System.Drawing.Point(629, 380);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new System.Drawing.Size(110, 21);
            this.uiLabelInformation04Title.TabIndex = 405;
            this.uiLabelInformation04Title.Text = "ファイル容量";
            // 
            // uiLabelInformation05Title
            // 
            this.uiLabelInformation05Title.AutoSize = true;
            this.uiLabelInformation05Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation05Title.Location = new System.Drawing.Point(629, 419);
            this.uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            this.uiLabelInformation05Title.Size = new System.Drawing.Size(110, 21);
            this.uiLabelInformation05Title.TabIndex = 406;
            this.uiLabelInformation05Title.Text = "選択ファイル";
            // 
            // uiTextInformation05Value
            // 
            this.uiTextInformation05Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation05Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation05Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation05Value.Location = new System.Drawing.Point(834, 419);
            this.uiTextInformation05Value.Multiline = true;
            this.uiTextInformation05Value.Name = "uiTextInformation05Value";
            this.uiTextInformation05Value.ReadOnly = true;
            this.uiTextInformation05Value.Size = new System.Drawing.Size(390, 42);
            this.uiTextInformation05Value.TabIndex = 407;
            this.uiTextInformation05Value.TabStop = false;
            // 
            // Migration2303Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiTextInformation05Value);
            this.Controls.Add(this.uiLabelInformation05Title);
            this.Controls.Add(this.uiTextInformation04Value);
            this.Controls.Add(this.uiLabelInformation04Title);
            this.Controls.Add(this.uiTextInformation03Value);
            this.Controls.Add(this.uiTextInformation02Value);
            this.Controls.Add(this.uiTextInformation01Value);
            this.Controls.Add(this.uiLabelInformation03Title);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelContents);
            this.Controls.Add(this.uiPictureBoxIcon);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.uiButtonMigration);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.uiButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Migration2303Form";
            this.Text = "就労実績報告作成ツール - Version 2303 データ移行";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Migration2303Form_FormClosing);
            this.Load += new System.EventHandler(this.Migration2303Form_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
