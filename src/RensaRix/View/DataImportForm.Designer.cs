namespace RensaRix.View
{
    partial class DataImportForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelFileName = new System.Windows.Forms.Label();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.uiLabelPassword = new System.Windows.Forms.Label();
            this.uiTextPassword = new System.Windows.Forms.TextBox();
            this.uiButtonConfirm = new System.Windows.Forms.Button();
            this.uiButtonImport = new System.Windows.Forms.Button();
            this.uiLabelInformationTitle01 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue01 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle02 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue02 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle03 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue03 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle04 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue04 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle05 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue05 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle06 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue06 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle07 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue07 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle08 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue08 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle09 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue09 = new System.Windows.Forms.Label();
            this.uiLabelInformationTitle10 = new System.Windows.Forms.Label();
            this.uiLabelInformationValue10 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(400, 33);
            this.uiLabelTitle.TabIndex = 0;
            this.uiLabelTitle.Text = "データ取込";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(880, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelFileName
            // 
            this.uiLabelFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFileName.Location = new System.Drawing.Point(15, 70);
            this.uiLabelFileName.Name = "uiLabelFileName";
            this.uiLabelFileName.Size = new System.Drawing.Size(150, 27);
            this.uiLabelFileName.TabIndex = 2;
            this.uiLabelFileName.Text = "取込ファイル";
            this.uiLabelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(170, 70);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(560, 27);
            this.uiTextFileName.TabIndex = 3;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.Location = new System.Drawing.Point(740, 66);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(130, 34);
            this.uiButtonSelectFile.TabIndex = 4;
            this.uiButtonSelectFile.Text = "参照";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // uiLabelPassword
            // 
            this.uiLabelPassword.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword.Location = new System.Drawing.Point(15, 110);
            this.uiLabelPassword.Name = "uiLabelPassword";
            this.uiLabelPassword.Size = new System.Drawing.Size(150, 27);
            this.uiLabelPassword.TabIndex = 5;
            this.uiLabelPassword.Text = "パスワード";
            this.uiLabelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextPassword
            // 
            this.uiTextPassword.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword.Location = new System.Drawing.Point(170, 110);
            this.uiTextPassword.PasswordChar = '*';
            this.uiTextPassword.Name = "uiTextPassword";
            this.uiTextPassword.Size = new System.Drawing.Size(300, 27);
            this.uiTextPassword.TabIndex = 6;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.Location = new System.Drawing.Point(600, 150);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(130, 40);
            this.uiButtonConfirm.TabIndex = 7;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // uiButtonImport
            // 
            this.uiButtonImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonImport.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonImport.Location = new System.Drawing.Point(740, 150);
            this.uiButtonImport.Enabled = false;
            this.uiButtonImport.Name = "uiButtonImport";
            this.uiButtonImport.Size = new System.Drawing.Size(130, 40);
            this.uiButtonImport.TabIndex = 8;
            this.uiButtonImport.Text = "取込";
            this.uiButtonImport.UseVisualStyleBackColor = false;
            this.uiButtonImport.Click += new System.EventHandler(this.UiButtonImport_Click);
            // 
            // uiLabelInformationTitle01
            // 
            this.uiLabelInformationTitle01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle01.Location = new System.Drawing.Point(15, 200);
            this.uiLabelInformationTitle01.Name = "uiLabelInformationTitle01";
            this.uiLabelInformationTitle01.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle01.TabIndex = 9;
            this.uiLabelInformationTitle01.Text = "";
            this.uiLabelInformationTitle01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue01
            // 
            this.uiLabelInformationValue01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue01.Location = new System.Drawing.Point(270, 200);
            this.uiLabelInformationValue01.Name = "uiLabelInformationValue01";
            this.uiLabelInformationValue01.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue01.TabIndex = 10;
            this.uiLabelInformationValue01.Text = "";
            this.uiLabelInformationValue01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle02
            // 
            this.uiLabelInformationTitle02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle02.Location = new System.Drawing.Point(15, 232);
            this.uiLabelInformationTitle02.Name = "uiLabelInformationTitle02";
            this.uiLabelInformationTitle02.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle02.TabIndex = 11;
            this.uiLabelInformationTitle02.Text = "";
            this.uiLabelInformationTitle02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue02
            // 
            this.uiLabelInformationValue02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue02.Location = new System.Drawing.Point(270, 232);
            this.uiLabelInformationValue02.Name = "uiLabelInformationValue02";
            this.uiLabelInformationValue02.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue02.TabIndex = 12;
            this.uiLabelInformationValue02.Text = "";
            this.uiLabelInformationValue02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle03
            // 
            this.uiLabelInformationTitle03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle03.Location = new System.Drawing.Point(15, 264);
            this.uiLabelInformationTitle03.Name = "uiLabelInformationTitle03";
            this.uiLabelInformationTitle03.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle03.TabIndex = 13;
            this.uiLabelInformationTitle03.Text = "";
            this.uiLabelInformationTitle03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue03
            // 
            this.uiLabelInformationValue03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue03.Location = new System.Drawing.Point(270, 264);
            this.uiLabelInformationValue03.Name = "uiLabelInformationValue03";
            this.uiLabelInformationValue03.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue03.TabIndex = 14;
            this.uiLabelInformationValue03.Text = "";
            this.uiLabelInformationValue03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle04
            // 
            this.uiLabelInformationTitle04.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle04.Location = new System.Drawing.Point(15, 296);
            this.uiLabelInformationTitle04.Name = "uiLabelInformationTitle04";
            this.uiLabelInformationTitle04.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle04.TabIndex = 15;
            this.uiLabelInformationTitle04.Text = "";
            this.uiLabelInformationTitle04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue04
            // 
            this.uiLabelInformationValue04.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue04.Location = new System.Drawing.Point(270, 296);
            this.uiLabelInformationValue04.Name = "uiLabelInformationValue04";
            this.uiLabelInformationValue04.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue04.TabIndex = 16;
            this.uiLabelInformationValue04.Text = "";
            this.uiLabelInformationValue04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle05
            // 
            this.uiLabelInformationTitle05.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle05.Location = new System.Drawing.Point(15, 328);
            this.uiLabelInformationTitle05.Name = "uiLabelInformationTitle05";
            this.uiLabelInformationTitle05.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle05.TabIndex = 17;
            this.uiLabelInformationTitle05.Text = "";
            this.uiLabelInformationTitle05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue05
            // 
            this.uiLabelInformationValue05.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue05.Location = new System.Drawing.Point(270, 328);
            this.uiLabelInformationValue05.Name = "uiLabelInformationValue05";
            this.uiLabelInformationValue05.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue05.TabIndex = 18;
            this.uiLabelInformationValue05.Text = "";
            this.uiLabelInformationValue05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle06
            // 
            this.uiLabelInformationTitle06.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle06.Location = new System.Drawing.Point(15, 360);
            this.uiLabelInformationTitle06.Name = "uiLabelInformationTitle06";
            this.uiLabelInformationTitle06.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle06.TabIndex = 19;
            this.uiLabelInformationTitle06.Text = "";
            this.uiLabelInformationTitle06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue06
            // 
            this.uiLabelInformationValue06.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue06.Location = new System.Drawing.Point(270, 360);
            this.uiLabelInformationValue06.Name = "uiLabelInformationValue06";
            this.uiLabelInformationValue06.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue06.TabIndex = 20;
            this.uiLabelInformationValue06.Text = "";
            this.uiLabelInformationValue06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle07
            // 
            this.uiLabelInformationTitle07.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle07.Location = new System.Drawing.Point(15, 392);
            this.uiLabelInformationTitle07.Name = "uiLabelInformationTitle07";
            this.uiLabelInformationTitle07.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle07.TabIndex = 21;
            this.uiLabelInformationTitle07.Text = "";
            this.uiLabelInformationTitle07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue07
            // 
            this.uiLabelInformationValue07.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue07.Location = new System.Drawing.Point(270, 392);
            this.uiLabelInformationValue07.Name = "uiLabelInformationValue07";
            this.uiLabelInformationValue07.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue07.TabIndex = 22;
            this.uiLabelInformationValue07.Text = "";
            this.uiLabelInformationValue07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle08
            // 
            this.uiLabelInformationTitle08.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle08.Location = new System.Drawing.Point(15, 424);
            this.uiLabelInformationTitle08.Name = "uiLabelInformationTitle08";
            this.uiLabelInformationTitle08.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle08.TabIndex = 23;
            this.uiLabelInformationTitle08.Text = "";
            this.uiLabelInformationTitle08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue08
            // 
            this.uiLabelInformationValue08.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue08.Location = new System.Drawing.Point(270, 424);
            this.uiLabelInformationValue08.Name = "uiLabelInformationValue08";
            this.uiLabelInformationValue08.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue08.TabIndex = 24;
            this.uiLabelInformationValue08.Text = "";
            this.uiLabelInformationValue08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle09
            // 
            this.uiLabelInformationTitle09.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle09.Location = new System.Drawing.Point(15, 456);
            this.uiLabelInformationTitle09.Name = "uiLabelInformationTitle09";
            this.uiLabelInformationTitle09.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle09.TabIndex = 25;
            this.uiLabelInformationTitle09.Text = "";
            this.uiLabelInformationTitle09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue09
            // 
            this.uiLabelInformationValue09.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue09.Location = new System.Drawing.Point(270, 456);
            this.uiLabelInformationValue09.Name = "uiLabelInformationValue09";
            this.uiLabelInformationValue09.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue09.TabIndex = 26;
            this.uiLabelInformationValue09.Text = "";
            this.uiLabelInformationValue09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationTitle10
            // 
            this.uiLabelInformationTitle10.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationTitle10.Location = new System.Drawing.Point(15, 488);
            this.uiLabelInformationTitle10.Name = "uiLabelInformationTitle10";
            this.uiLabelInformationTitle10.Size = new System.Drawing.Size(250, 27);
            this.uiLabelInformationTitle10.TabIndex = 27;
            this.uiLabelInformationTitle10.Text = "";
            this.uiLabelInformationTitle10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelInformationValue10
            // 
            this.uiLabelInformationValue10.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformationValue10.Location = new System.Drawing.Point(270, 488);
            this.uiLabelInformationValue10.Name = "uiLabelInformationValue10";
            this.uiLabelInformationValue10.Size = new System.Drawing.Size(600, 27);
            this.uiLabelInformationValue10.TabIndex = 28;
            this.uiLabelInformationValue10.Text = "";
            this.uiLabelInformationValue10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DataImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 530);
            this.Controls.Add(this.uiLabelInformationValue10);
            this.Controls.Add(this.uiLabelInformationTitle10);
            this.Controls.Add(this.uiLabelInformationValue09);
            this.Controls.Add(this.uiLabelInformationTitle09);
            this.Controls.Add(this.uiLabelInformationValue08);
            this.Controls.Add(this.uiLabelInformationTitle08);
            this.Controls.Add(this.uiLabelInformationValue07);
            this.Controls.Add(this.uiLabelInformationTitle07);
            this.Controls.Add(this.uiLabelInformationValue06);
            this.Controls.Add(this.uiLabelInformationTitle06);
            this.Controls.Add(this.uiLabelInformationValue05);
            this.Controls.Add(this.uiLabelInformationTitle05);
            this.Controls.Add(this.uiLabelInformationValue04);
            this.Controls.Add(this.uiLabelInformationTitle04);
            this.Controls.Add(this.uiLabelInformationValue03);
            this.Controls.Add(this.uiLabelInformationTitle03);
            this.Controls.Add(this.uiLabelInformationValue02);
            this.Controls.Add(this.uiLabelInformationTitle02);
            this.Controls.Add(this.uiLabelInformationValue01);
            this.Controls.Add(this.uiLabelInformationTitle01);
            this.Controls.Add(this.uiButtonImport);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.uiTextPassword);
            this.Controls.Add(this.uiLabelPassword);
            this.Controls.Add(this.uiButtonSelectFile);
            this.Controls.Add(this.uiTextFileName);
            this.Controls.Add(this.uiLabelFileName);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "DataImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - データ取込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataImportForm_FormClosing);
            this.Load += new System.EventHandler(this.DataImportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelFileName;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.Label uiLabelPassword;
        private System.Windows.Forms.TextBox uiTextPassword;
        private System.Windows.Forms.Button uiButtonConfirm;
        private System.Windows.Forms.Button uiButtonImport;
        private System.Windows.Forms.Label uiLabelInformationTitle01;
        private System.Windows.Forms.Label uiLabelInformationValue01;
        private System.Windows.Forms.Label uiLabelInformationTitle02;
        private System.Windows.Forms.Label uiLabelInformationValue02;
        private System.Windows.Forms.Label uiLabelInformationTitle03;
        private System.Windows.Forms.Label uiLabelInformationValue03;
        private System.Windows.Forms.Label uiLabelInformationTitle04;
        private System.Windows.Forms.Label uiLabelInformationValue04;
        private System.Windows.Forms.Label uiLabelInformationTitle05;
        private System.Windows.Forms.Label uiLabelInformationValue05;
        private System.Windows.Forms.Label uiLabelInformationTitle06;
        private System.Windows.Forms.Label uiLabelInformationValue06;
        private System.Windows.Forms.Label uiLabelInformationTitle07;
        private System.Windows.Forms.Label uiLabelInformationValue07;
        private System.Windows.Forms.Label uiLabelInformationTitle08;
        private System.Windows.Forms.Label uiLabelInformationValue08;
        private System.Windows.Forms.Label uiLabelInformationTitle09;
        private System.Windows.Forms.Label uiLabelInformationValue09;
        private System.Windows.Forms.Label uiLabelInformationTitle10;
        private System.Windows.Forms.Label uiLabelInformationValue10;
    }
}
