namespace RensaRix.View.Ver2103
{
    partial class Migration2103Form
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Migration2103Form));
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
            this.uiLabelDescription.Text = "Version 2010 または Version 2103から Version 2103 にデータを移行します。\r\n\r\n①\u3000ファイル選択ボタンをクリック後、移行元の 「\u3000\u3000 就労実績報告作成ツール」アイコンを選択してください。\r\n\r\n②\u3000ファイル内容がすべて表示されましたら、移行開始ボタンをクリックしてください。";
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
            // Migration2103Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 662);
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
            this.Name = "Migration2103Form";
            this.Text = "就労実績報告作成ツール - Version 2103 データ移行";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Migration2103Form_FormClosing);
            this.Load += new System.EventHandler(this.Migration2103Form_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button uiButtonCancel;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Panel uiPanelDropDown;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label uiLabelDropArea;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Button uiButtonMigration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox uiPictureBoxIcon;
        private System.Windows.Forms.TextBox uiTextInformation03Value;
        private System.Windows.Forms.TextBox uiTextInformation02Value;
        private System.Windows.Forms.TextBox uiTextInformation01Value;
        private System.Windows.Forms.Label uiLabelInformation03Title;
        private System.Windows.Forms.Label uiLabelInformation02Title;
        private System.Windows.Forms.Label uiLabelInformation01Title;
        private System.Windows.Forms.Label uiLabelContents;
        private System.Windows.Forms.TextBox uiTextInformation04Value;
        private System.Windows.Forms.Label uiLabelInformation04Title;
    }
}
