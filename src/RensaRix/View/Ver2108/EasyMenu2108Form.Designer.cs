using RensaRix.Common;

namespace RensaRix.View.Ver2108
{
    partial class EasyMenu2108Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を破棄しない場合は false</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyMenu2108Form));
            this.uiLabelVersion = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiPictureBoxPoster00 = new System.Windows.Forms.PictureBox();
            this.uiPictureCcus = new System.Windows.Forms.PictureBox();
            this.uiPicturePosition = new System.Windows.Forms.PictureBox();
            this.uiLabelInstitution = new System.Windows.Forms.Label();
            this.uiTextConstruction = new System.Windows.Forms.TextBox();
            this.uiTextReporter = new System.Windows.Forms.TextBox();
            this.uiButtonSelectCompany = new System.Windows.Forms.Button();
            this.uiButtonSelectConstruction = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiButtonBackup = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.uiLabelExplain02 = new System.Windows.Forms.Label();
            this.uiLabelExplain01 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.uiButton51 = new System.Windows.Forms.Button();
            this.uiButton52 = new System.Windows.Forms.Button();
            this.uiButton53 = new System.Windows.Forms.Button();
            this.uiButton54 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.uiPictureBoxPoster02a = new System.Windows.Forms.PictureBox();
            this.uiPanel05 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.uiLabelExplain03 = new System.Windows.Forms.Label();
            this.uiLabelExplain04 = new System.Windows.Forms.Label();
            this.uiLabelExplain05 = new System.Windows.Forms.Label();
            this.uiLabelExplain06 = new System.Windows.Forms.Label();
            this.uiPictureBoxPoster03a = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster03b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster02b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster01 = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster04b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster04a = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster06b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster06a = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster05 = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster07b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster07a = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster09b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster08b = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster09a = new System.Windows.Forms.PictureBox();
            this.uiPictureBoxPoster08a = new System.Windows.Forms.PictureBox();
            this.uiPanel01 = new System.Windows.Forms.Panel();
            this.uiButton13 = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.uiButton12 = new System.Windows.Forms.Button();
            this.uiButton11 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.uiPanel03 = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.uiButton34 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.uiButton33 = new System.Windows.Forms.Button();
            this.uiButton32 = new System.Windows.Forms.Button();
            this.uiButton31 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.uiPanel04 = new System.Windows.Forms.Panel();
            this.uiButton43 = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiButton42 = new System.Windows.Forms.Button();
            this.uiButton41 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.uiPanel06 = new System.Windows.Forms.Panel();
            this.uiButton63 = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.uiButton62 = new System.Windows.Forms.Button();
            this.uiButton61 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.uiPanel02 = new System.Windows.Forms.Panel();
            this.uiButton23 = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.uiButton22 = new System.Windows.Forms.Button();
            this.uiButton21 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.uiButtonConstructionTree = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureCcus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPicturePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster02a)).BeginInit();
            this.uiPanel05.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster03a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster03b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster02b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster04b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster04a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster06b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster06a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster07b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster07a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster09b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster08b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster09a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster08a)).BeginInit();
            this.uiPanel01.SuspendLayout();
            this.uiPanel03.SuspendLayout();
            this.uiPanel04.SuspendLayout();
            this.uiPanel06.SuspendLayout();
            this.uiPanel02.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiLabelVersion
            // 
            this.uiLabelVersion.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelVersion.Location = new System.Drawing.Point(44, 56);
            this.uiLabelVersion.Name = "uiLabelVersion";
            this.uiLabelVersion.Size = new System.Drawing.Size(374, 18);
            this.uiLabelVersion.TabIndex = 274;
            this.uiLabelVersion.Text = "Version 2106.0.300　使用期限 2022/05/31";
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(21, 18);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(325, 29);
            this.uiLabelTitle.TabIndex = 273;
            this.uiLabelTitle.Text = "就労実績報告作成ツール";
            // 
            // uiPictureBoxPoster00
            // 
            this.uiPictureBoxPoster00.Image = global::RensaRix.Properties.Resources.poster00;
            this.uiPictureBoxPoster00.Location = new System.Drawing.Point(12, 85);
            this.uiPictureBoxPoster00.Name = "uiPictureBoxPoster00";
            this.uiPictureBoxPoster00.Size = new System.Drawing.Size(650, 555);
            this.uiPictureBoxPoster00.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster00.TabIndex = 275;
            this.uiPictureBoxPoster00.TabStop = false;
            // 
            // uiPictureCcus
            // 
            this.uiPictureCcus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uiPictureCcus.Image = global::RensaRix.Properties.Resources.ccus;
            this.uiPictureCcus.Location = new System.Drawing.Point(366, 50);
            this.uiPictureCcus.Name = "uiPictureCcus";
            this.uiPictureCcus.Size = new System.Drawing.Size(24, 24);
            this.uiPictureCcus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uiPictureCcus.TabIndex = 426;
            this.uiPictureCcus.TabStop = false;
            // 
            // uiPicturePosition
            // 
            this.uiPicturePosition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uiPicturePosition.Image = global::RensaRix.Properties.Resources.prime;
            this.uiPicturePosition.Location = new System.Drawing.Point(399, 13);
            this.uiPicturePosition.Name = "uiPicturePosition";
            this.uiPicturePosition.Size = new System.Drawing.Size(30, 30);
            this.uiPicturePosition.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uiPicturePosition.TabIndex = 425;
            this.uiPicturePosition.TabStop = false;
            // 
            // uiLabelInstitution
            // 
            this.uiLabelInstitution.BackColor = System.Drawing.Color.HotPink;
            this.uiLabelInstitution.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiLabelInstitution.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInstitution.ForeColor = System.Drawing.Color.White;
            this.uiLabelInstitution.Location = new System.Drawing.Point(399, 47);
            this.uiLabelInstitution.Name = "uiLabelInstitution";
            this.uiLabelInstitution.Size = new System.Drawing.Size(30, 30);
            this.uiLabelInstitution.TabIndex = 424;
            this.uiLabelInstitution.Text = "証";
            this.uiLabelInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiTextConstruction
            // 
            this.uiTextConstruction.BackColor = System.Drawing.Color.White;
            this.uiTextConstruction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstruction.Location = new System.Drawing.Point(449, 50);
            this.uiTextConstruction.Name = "uiTextConstruction";
            this.uiTextConstruction.ReadOnly = true;
            this.uiTextConstruction.Size = new System.Drawing.Size(626, 21);
            this.uiTextConstruction.TabIndex = 423;
            this.uiTextConstruction.TabStop = false;
            this.uiTextConstruction.Text = "1234567012345 ○×橋";
            // 
            // uiTextReporter
            // 
            this.uiTextReporter.BackColor = System.Drawing.Color.White;
            this.uiTextReporter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReporter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReporter.Location = new System.Drawing.Point(449, 18);
            this.uiTextReporter.Name = "uiTextReporter";
            this.uiTextReporter.ReadOnly = true;
            this.uiTextReporter.Size = new System.Drawing.Size(626, 21);
            this.uiTextReporter.TabIndex = 422;
            this.uiTextReporter.TabStop = false;
            this.uiTextReporter.Text = "100-4567 000 1234567 YS建設本社";
            // 
            // uiButtonSelectCompany
            // 
            this.uiButtonSelectCompany.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectCompany.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectCompany.Location = new System.Drawing.Point(1134, 18);
            this.uiButtonSelectCompany.Name = "uiButtonSelectCompany";
            this.uiButtonSelectCompany.Size = new System.Drawing.Size(105, 25);
            this.uiButtonSelectCompany.TabIndex = 427;
            this.uiButtonSelectCompany.Text = "会社選択";
            this.uiButtonSelectCompany.UseVisualStyleBackColor = false;
            this.uiButtonSelectCompany.Click += new System.EventHandler(this.UiButtonSelectCompany_Click);
            // 
            // uiButtonSelectConstruction
            // 
            this.uiButtonSelectConstruction.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectConstruction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectConstruction.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectConstruction.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelectConstruction.Location = new System.Drawing.Point(1134, 51);
            this.uiButtonSelectConstruction.Name = "uiButtonSelectConstruction";
            this.uiButtonSelectConstruction.Size = new System.Drawing.Size(105, 25);
            this.uiButtonSelectConstruction.TabIndex = 428;
            this.uiButtonSelectConstruction.Text = "工事選択";
            this.uiButtonSelectConstruction.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction.Click += new System.EventHandler(this.UiButtonSelectConstruction_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label28.Location = new System.Drawing.Point(1092, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(37, 19);
            this.label28.TabIndex = 429;
            this.label28.Text = "(あ)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(1092, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 19);
            this.label1.TabIndex = 430;
            this.label1.Text = "(い)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(1092, 527);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 19);
            this.label2.TabIndex = 432;
            this.label2.Text = "(え)";
            // 
            // uiButtonBackup
            // 
            this.uiButtonBackup.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonBackup.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBackup.ForeColor = System.Drawing.Color.Black;
            this.uiButtonBackup.Location = new System.Drawing.Point(1134, 512);
            this.uiButtonBackup.Name = "uiButtonBackup";
            this.uiButtonBackup.Size = new System.Drawing.Size(105, 50);
            this.uiButtonBackup.TabIndex = 431;
            this.uiButtonBackup.Text = "バックアップ";
            this.uiButtonBackup.UseVisualStyleBackColor = false;
            this.uiButtonBackup.Click += new System.EventHandler(this.UiButtonBackup_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(1092, 606);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 19);
            this.label3.TabIndex = 434;
            this.label3.Text = "(お)";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Gainsboro;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(1134, 591);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 50);
            this.button2.TabIndex = 433;
            this.button2.Text = "メニュータイプ選択";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.UiButtonShowMenuTypeSelect_Click);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(677, 461);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(398, 180);
            this.label4.TabIndex = 432;
            // 
            // uiLabelExplain02
            // 
            this.uiLabelExplain02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain02.Location = new System.Drawing.Point(681, 498);
            this.uiLabelExplain02.Name = "uiLabelExplain02";
            this.uiLabelExplain02.Size = new System.Drawing.Size(389, 29);
            this.uiLabelExplain02.TabIndex = 435;
            this.uiLabelExplain02.Text = "②一次下請は、二次下請から受取った就労実績ファイルを取込み、確認。";
            this.uiLabelExplain02.Visible = false;
            // 
            // uiLabelExplain01
            // 
            this.uiLabelExplain01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain01.ForeColor = System.Drawing.Color.Red;
            this.uiLabelExplain01.Location = new System.Drawing.Point(681, 470);
            this.uiLabelExplain01.Name = "uiLabelExplain01";
            this.uiLabelExplain01.Size = new System.Drawing.Size(389, 26);
            this.uiLabelExplain01.TabIndex = 436;
            this.uiLabelExplain01.Text = "毎月実施する業務";
            this.uiLabelExplain01.Visible = false;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Font = new System.Drawing.Font("游ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(677, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(398, 350);
            this.label7.TabIndex = 432;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(17, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 19);
            this.label8.TabIndex = 438;
            this.label8.Text = "(ひ)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(17, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 19);
            this.label9.TabIndex = 437;
            this.label9.Text = "(は)";
            // 
            // uiButton51
            // 
            this.uiButton51.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton51.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton51.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton51.ForeColor = System.Drawing.Color.Black;
            this.uiButton51.Location = new System.Drawing.Point(65, 47);
            this.uiButton51.Name = "uiButton51";
            this.uiButton51.Size = new System.Drawing.Size(275, 50);
            this.uiButton51.TabIndex = 601;
            this.uiButton51.Text = "労働者（被共済者）を新規登録する";
            this.uiButton51.UseVisualStyleBackColor = false;
            this.uiButton51.Click += new System.EventHandler(this.UiButton51_Click);
            this.uiButton51.MouseEnter += new System.EventHandler(this.UiButton51_MouseEnter);
            this.uiButton51.MouseLeave += new System.EventHandler(this.UiButton51_MouseLeave);
            // 
            // uiButton52
            // 
            this.uiButton52.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton52.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton52.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton52.ForeColor = System.Drawing.Color.Black;
            this.uiButton52.Location = new System.Drawing.Point(65, 113);
            this.uiButton52.Name = "uiButton52";
            this.uiButton52.Size = new System.Drawing.Size(275, 50);
            this.uiButton52.TabIndex = 602;
            this.uiButton52.Text = "労働者を工事に紐付ける";
            this.uiButton52.UseVisualStyleBackColor = false;
            this.uiButton52.Click += new System.EventHandler(this.UiButton52_Click);
            this.uiButton52.MouseEnter += new System.EventHandler(this.UiButton52_MouseEnter);
            this.uiButton52.MouseLeave += new System.EventHandler(this.UiButton52_MouseLeave);
            // 
            // uiButton53
            // 
            this.uiButton53.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton53.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton53.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton53.ForeColor = System.Drawing.Color.Black;
            this.uiButton53.Location = new System.Drawing.Point(65, 179);
            this.uiButton53.Name = "uiButton53";
            this.uiButton53.Size = new System.Drawing.Size(275, 50);
            this.uiButton53.TabIndex = 603;
            this.uiButton53.Text = "自社分の労働者の実績を入力する";
            this.uiButton53.UseVisualStyleBackColor = false;
            this.uiButton53.Click += new System.EventHandler(this.UiButton53_Click);
            this.uiButton53.MouseEnter += new System.EventHandler(this.UiButton53_MouseEnter);
            this.uiButton53.MouseLeave += new System.EventHandler(this.UiButton53_MouseLeave);
            // 
            // uiButton54
            // 
            this.uiButton54.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton54.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton54.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton54.ForeColor = System.Drawing.Color.Black;
            this.uiButton54.Location = new System.Drawing.Point(65, 247);
            this.uiButton54.Name = "uiButton54";
            this.uiButton54.Size = new System.Drawing.Size(275, 50);
            this.uiButton54.TabIndex = 604;
            this.uiButton54.Text = "下請の就労実績を取り込む\r\n（二次下請がいる場合のみ）";
            this.uiButton54.UseVisualStyleBackColor = false;
            this.uiButton54.Click += new System.EventHandler(this.UiButton54_Click);
            this.uiButton54.MouseEnter += new System.EventHandler(this.UiButton54_MouseEnter);
            this.uiButton54.MouseLeave += new System.EventHandler(this.UiButton54_MouseLeave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(17, 194);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 19);
            this.label10.TabIndex = 438;
            this.label10.Text = "(ふ)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(17, 262);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 19);
            this.label11.TabIndex = 438;
            this.label11.Text = "(へ)";
            // 
            // uiPictureBoxPoster02a
            // 
            this.uiPictureBoxPoster02a.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster02a.Image")));
            this.uiPictureBoxPoster02a.Location = new System.Drawing.Point(355, 241);
            this.uiPictureBoxPoster02a.Name = "uiPictureBoxPoster02a";
            this.uiPictureBoxPoster02a.Size = new System.Drawing.Size(97, 78);
            this.uiPictureBoxPoster02a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster02a.TabIndex = 442;
            this.uiPictureBoxPoster02a.TabStop = false;
            this.uiPictureBoxPoster02a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster02a_MouseEnter);
            // 
            // uiPanel05
            // 
            this.uiPanel05.Controls.Add(this.label26);
            this.uiPanel05.Controls.Add(this.uiButton54);
            this.uiPanel05.Controls.Add(this.uiButton53);
            this.uiPanel05.Controls.Add(this.uiButton52);
            this.uiPanel05.Controls.Add(this.uiButton51);
            this.uiPanel05.Controls.Add(this.label11);
            this.uiPanel05.Controls.Add(this.label10);
            this.uiPanel05.Controls.Add(this.label8);
            this.uiPanel05.Controls.Add(this.label9);
            this.uiPanel05.Location = new System.Drawing.Point(1267, 446);
            this.uiPanel05.Name = "uiPanel05";
            this.uiPanel05.Size = new System.Drawing.Size(380, 328);
            this.uiPanel05.TabIndex = 600;
            this.uiPanel05.Visible = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label26.ForeColor = System.Drawing.Color.Red;
            this.label26.Location = new System.Drawing.Point(7, 7);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(223, 19);
            this.label26.TabIndex = 442;
            this.label26.Text = "一次下請 就労実績 取込";
            // 
            // uiLabelExplain03
            // 
            this.uiLabelExplain03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain03.Location = new System.Drawing.Point(681, 525);
            this.uiLabelExplain03.Name = "uiLabelExplain03";
            this.uiLabelExplain03.Size = new System.Drawing.Size(389, 26);
            this.uiLabelExplain03.TabIndex = 435;
            this.uiLabelExplain03.Text = "②一次下請は、二次下請から受取った就労実績ファイルを取込み、確認。";
            this.uiLabelExplain03.Visible = false;
            // 
            // uiLabelExplain04
            // 
            this.uiLabelExplain04.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain04.Location = new System.Drawing.Point(681, 551);
            this.uiLabelExplain04.Name = "uiLabelExplain04";
            this.uiLabelExplain04.Size = new System.Drawing.Size(389, 26);
            this.uiLabelExplain04.TabIndex = 435;
            this.uiLabelExplain04.Text = "②一次下請は、二次下請から受取った就労実績ファイルを取込み、確認。";
            this.uiLabelExplain04.Visible = false;
            // 
            // uiLabelExplain05
            // 
            this.uiLabelExplain05.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain05.Location = new System.Drawing.Point(681, 577);
            this.uiLabelExplain05.Name = "uiLabelExplain05";
            this.uiLabelExplain05.Size = new System.Drawing.Size(389, 26);
            this.uiLabelExplain05.TabIndex = 435;
            this.uiLabelExplain05.Text = "②一次下請は、二次下請から受取った就労実績ファイルを取込み、確認。";
            this.uiLabelExplain05.Visible = false;
            // 
            // uiLabelExplain06
            // 
            this.uiLabelExplain06.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelExplain06.Location = new System.Drawing.Point(681, 603);
            this.uiLabelExplain06.Name = "uiLabelExplain06";
            this.uiLabelExplain06.Size = new System.Drawing.Size(389, 26);
            this.uiLabelExplain06.TabIndex = 435;
            this.uiLabelExplain06.Text = "②一次下請は、二次下請から受取った就労実績ファイルを取込み、確認。";
            this.uiLabelExplain06.Visible = false;
            // 
            // uiPictureBoxPoster03a
            // 
            this.uiPictureBoxPoster03a.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster03a.Image")));
            this.uiPictureBoxPoster03a.Location = new System.Drawing.Point(35, 169);
            this.uiPictureBoxPoster03a.Name = "uiPictureBoxPoster03a";
            this.uiPictureBoxPoster03a.Size = new System.Drawing.Size(89, 38);
            this.uiPictureBoxPoster03a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster03a.TabIndex = 444;
            this.uiPictureBoxPoster03a.TabStop = false;
            this.uiPictureBoxPoster03a.Visible = false;
            this.uiPictureBoxPoster03a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster03a_MouseEnter);
            // 
            // uiPictureBoxPoster03b
            // 
            this.uiPictureBoxPoster03b.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster03b.Image")));
            this.uiPictureBoxPoster03b.Location = new System.Drawing.Point(26, 134);
            this.uiPictureBoxPoster03b.Name = "uiPictureBoxPoster03b";
            this.uiPictureBoxPoster03b.Size = new System.Drawing.Size(98, 41);
            this.uiPictureBoxPoster03b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster03b.TabIndex = 446;
            this.uiPictureBoxPoster03b.TabStop = false;
            this.uiPictureBoxPoster03b.Visible = false;
            this.uiPictureBoxPoster03b.Click += new System.EventHandler(this.UiPictureBoxPoster03b_Click);
            this.uiPictureBoxPoster03b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster03b_MouseLeave);
            // 
            // uiPictureBoxPoster02b
            // 
            this.uiPictureBoxPoster02b.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster02b.Image")));
            this.uiPictureBoxPoster02b.Location = new System.Drawing.Point(355, 241);
            this.uiPictureBoxPoster02b.Name = "uiPictureBoxPoster02b";
            this.uiPictureBoxPoster02b.Size = new System.Drawing.Size(97, 78);
            this.uiPictureBoxPoster02b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster02b.TabIndex = 445;
            this.uiPictureBoxPoster02b.TabStop = false;
            this.uiPictureBoxPoster02b.Visible = false;
            this.uiPictureBoxPoster02b.Click += new System.EventHandler(this.UiPictureBoxPoster02b_Click);
            this.uiPictureBoxPoster02b.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster02b_MouseEnter);
            this.uiPictureBoxPoster02b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster02b_MouseLeave);
            // 
            // uiPictureBoxPoster01
            // 
            this.uiPictureBoxPoster01.Image = global::RensaRix.Properties.Resources.poster01a;
            this.uiPictureBoxPoster01.Location = new System.Drawing.Point(167, 240);
            this.uiPictureBoxPoster01.Name = "uiPictureBoxPoster01";
            this.uiPictureBoxPoster01.Size = new System.Drawing.Size(85, 77);
            this.uiPictureBoxPoster01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster01.TabIndex = 447;
            this.uiPictureBoxPoster01.TabStop = false;
            this.uiPictureBoxPoster01.Click += new System.EventHandler(this.UiPictureBoxPoster01_Click);
            // 
            // uiPictureBoxPoster04b
            // 
            this.uiPictureBoxPoster04b.Image = global::RensaRix.Properties.Resources.poster04b;
            this.uiPictureBoxPoster04b.Location = new System.Drawing.Point(549, 238);
            this.uiPictureBoxPoster04b.Name = "uiPictureBoxPoster04b";
            this.uiPictureBoxPoster04b.Size = new System.Drawing.Size(98, 80);
            this.uiPictureBoxPoster04b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster04b.TabIndex = 449;
            this.uiPictureBoxPoster04b.TabStop = false;
            this.uiPictureBoxPoster04b.Visible = false;
            this.uiPictureBoxPoster04b.Click += new System.EventHandler(this.UiPictureBoxPoster04b_Click);
            this.uiPictureBoxPoster04b.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster04b_MouseEnter);
            this.uiPictureBoxPoster04b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster04b_MouseLeave);
            // 
            // uiPictureBoxPoster04a
            // 
            this.uiPictureBoxPoster04a.Image = global::RensaRix.Properties.Resources.poster04a;
            this.uiPictureBoxPoster04a.Location = new System.Drawing.Point(549, 238);
            this.uiPictureBoxPoster04a.Name = "uiPictureBoxPoster04a";
            this.uiPictureBoxPoster04a.Size = new System.Drawing.Size(98, 80);
            this.uiPictureBoxPoster04a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster04a.TabIndex = 448;
            this.uiPictureBoxPoster04a.TabStop = false;
            this.uiPictureBoxPoster04a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster04a_MouseEnter);
            // 
            // uiPictureBoxPoster06b
            // 
            this.uiPictureBoxPoster06b.Image = global::RensaRix.Properties.Resources.poster06b;
            this.uiPictureBoxPoster06b.Location = new System.Drawing.Point(356, 442);
            this.uiPictureBoxPoster06b.Name = "uiPictureBoxPoster06b";
            this.uiPictureBoxPoster06b.Size = new System.Drawing.Size(98, 40);
            this.uiPictureBoxPoster06b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster06b.TabIndex = 451;
            this.uiPictureBoxPoster06b.TabStop = false;
            this.uiPictureBoxPoster06b.Visible = false;
            this.uiPictureBoxPoster06b.Click += new System.EventHandler(this.UiPictureBoxPoster06b_Click);
            this.uiPictureBoxPoster06b.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster06b_MouseEnter);
            this.uiPictureBoxPoster06b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster06b_MouseLeave);
            // 
            // uiPictureBoxPoster06a
            // 
            this.uiPictureBoxPoster06a.Image = global::RensaRix.Properties.Resources.poster06a;
            this.uiPictureBoxPoster06a.Location = new System.Drawing.Point(356, 442);
            this.uiPictureBoxPoster06a.Name = "uiPictureBoxPoster06a";
            this.uiPictureBoxPoster06a.Size = new System.Drawing.Size(98, 40);
            this.uiPictureBoxPoster06a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster06a.TabIndex = 450;
            this.uiPictureBoxPoster06a.TabStop = false;
            this.uiPictureBoxPoster06a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster06a_MouseEnter);
            // 
            // uiPictureBoxPoster05
            // 
            this.uiPictureBoxPoster05.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster05.Image")));
            this.uiPictureBoxPoster05.Location = new System.Drawing.Point(159, 442);
            this.uiPictureBoxPoster05.Name = "uiPictureBoxPoster05";
            this.uiPictureBoxPoster05.Size = new System.Drawing.Size(99, 78);
            this.uiPictureBoxPoster05.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster05.TabIndex = 452;
            this.uiPictureBoxPoster05.TabStop = false;
            this.uiPictureBoxPoster05.Click += new System.EventHandler(this.UiPictureBoxPoster05_Click);
            // 
            // uiPictureBoxPoster07b
            // 
            this.uiPictureBoxPoster07b.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster07b.Image")));
            this.uiPictureBoxPoster07b.Location = new System.Drawing.Point(355, 479);
            this.uiPictureBoxPoster07b.Name = "uiPictureBoxPoster07b";
            this.uiPictureBoxPoster07b.Size = new System.Drawing.Size(99, 41);
            this.uiPictureBoxPoster07b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster07b.TabIndex = 454;
            this.uiPictureBoxPoster07b.TabStop = false;
            this.uiPictureBoxPoster07b.Visible = false;
            this.uiPictureBoxPoster07b.Click += new System.EventHandler(this.UiPictureBoxPoster07b_Click);
            this.uiPictureBoxPoster07b.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster07b_MouseEnter);
            this.uiPictureBoxPoster07b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster07b_MouseLeave);
            // 
            // uiPictureBoxPoster07a
            // 
            this.uiPictureBoxPoster07a.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxPoster07a.Image")));
            this.uiPictureBoxPoster07a.Location = new System.Drawing.Point(355, 479);
            this.uiPictureBoxPoster07a.Name = "uiPictureBoxPoster07a";
            this.uiPictureBoxPoster07a.Size = new System.Drawing.Size(99, 41);
            this.uiPictureBoxPoster07a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster07a.TabIndex = 453;
            this.uiPictureBoxPoster07a.TabStop = false;
            this.uiPictureBoxPoster07a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster07a_MouseEnter);
            // 
            // uiPictureBoxPoster09b
            // 
            this.uiPictureBoxPoster09b.Image = global::RensaRix.Properties.Resources.poster09b;
            this.uiPictureBoxPoster09b.Location = new System.Drawing.Point(550, 480);
            this.uiPictureBoxPoster09b.Name = "uiPictureBoxPoster09b";
            this.uiPictureBoxPoster09b.Size = new System.Drawing.Size(96, 38);
            this.uiPictureBoxPoster09b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster09b.TabIndex = 458;
            this.uiPictureBoxPoster09b.TabStop = false;
            this.uiPictureBoxPoster09b.Visible = false;
            this.uiPictureBoxPoster09b.Click += new System.EventHandler(this.UiPictureBoxPoster09b_Click);
            this.uiPictureBoxPoster09b.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster09b_MouseEnter);
            this.uiPictureBoxPoster09b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster09b_MouseLeave);
            // 
            // uiPictureBoxPoster08b
            // 
            this.uiPictureBoxPoster08b.Image = global::RensaRix.Properties.Resources.poster08b;
            this.uiPictureBoxPoster08b.Location = new System.Drawing.Point(551, 442);
            this.uiPictureBoxPoster08b.Name = "uiPictureBoxPoster08b";
            this.uiPictureBoxPoster08b.Size = new System.Drawing.Size(96, 39);
            this.uiPictureBoxPoster08b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster08b.TabIndex = 457;
            this.uiPictureBoxPoster08b.TabStop = false;
            this.uiPictureBoxPoster08b.Visible = false;
            this.uiPictureBoxPoster08b.Click += new System.EventHandler(this.UiPictureBoxPoster08b_Click);
            this.uiPictureBoxPoster08b.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster08b_MouseEnter);
            this.uiPictureBoxPoster08b.MouseLeave += new System.EventHandler(this.UiPictureBoxPoster08b_MouseLeave);
            // 
            // uiPictureBoxPoster09a
            // 
            this.uiPictureBoxPoster09a.Image = global::RensaRix.Properties.Resources.poster09a;
            this.uiPictureBoxPoster09a.Location = new System.Drawing.Point(550, 480);
            this.uiPictureBoxPoster09a.Name = "uiPictureBoxPoster09a";
            this.uiPictureBoxPoster09a.Size = new System.Drawing.Size(96, 38);
            this.uiPictureBoxPoster09a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster09a.TabIndex = 456;
            this.uiPictureBoxPoster09a.TabStop = false;
            this.uiPictureBoxPoster09a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster09a_MouseEnter);
            // 
            // uiPictureBoxPoster08a
            // 
            this.uiPictureBoxPoster08a.Image = global::RensaRix.Properties.Resources.poster08a;
            this.uiPictureBoxPoster08a.Location = new System.Drawing.Point(551, 442);
            this.uiPictureBoxPoster08a.Name = "uiPictureBoxPoster08a";
            this.uiPictureBoxPoster08a.Size = new System.Drawing.Size(96, 39);
            this.uiPictureBoxPoster08a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.uiPictureBoxPoster08a.TabIndex = 455;
            this.uiPictureBoxPoster08a.TabStop = false;
            this.uiPictureBoxPoster08a.MouseEnter += new System.EventHandler(this.UiPictureBoxPoster08a_MouseEnter);
            // 
            // uiPanel01
            // 
            this.uiPanel01.Controls.Add(this.uiButton13);
            this.uiPanel01.Controls.Add(this.label30);
            this.uiPanel01.Controls.Add(this.label29);
            this.uiPanel01.Controls.Add(this.label22);
            this.uiPanel01.Controls.Add(this.uiButton12);
            this.uiPanel01.Controls.Add(this.uiButton11);
            this.uiPanel01.Controls.Add(this.label12);
            this.uiPanel01.Controls.Add(this.label13);
            this.uiPanel01.Location = new System.Drawing.Point(683, 107);
            this.uiPanel01.Name = "uiPanel01";
            this.uiPanel01.Size = new System.Drawing.Size(380, 328);
            this.uiPanel01.TabIndex = 200;
            this.uiPanel01.Visible = false;
            // 
            // uiButton13
            // 
            this.uiButton13.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton13.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton13.ForeColor = System.Drawing.Color.Black;
            this.uiButton13.Location = new System.Drawing.Point(65, 235);
            this.uiButton13.Name = "uiButton13";
            this.uiButton13.Size = new System.Drawing.Size(275, 50);
            this.uiButton13.TabIndex = 443;
            this.uiButton13.Text = "代理入力機能を使って展開する";
            this.uiButton13.UseVisualStyleBackColor = false;
            this.uiButton13.Click += new System.EventHandler(this.UiButton13_Click);
            this.uiButton13.MouseEnter += new System.EventHandler(this.UiButton13_MouseEnter);
            this.uiButton13.MouseLeave += new System.EventHandler(this.UiButton13_MouseLeave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label30.Location = new System.Drawing.Point(17, 250);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(31, 19);
            this.label30.TabIndex = 444;
            this.label30.Text = "(く)";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label29.ForeColor = System.Drawing.Color.Red;
            this.label29.Location = new System.Drawing.Point(7, 198);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(269, 19);
            this.label29.TabIndex = 442;
            this.label29.Text = "代理入力による工事情報　展開";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Location = new System.Drawing.Point(7, 7);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(274, 19);
            this.label22.TabIndex = 441;
            this.label22.Text = "一次下請 工事情報 取込・登録";
            // 
            // uiButton12
            // 
            this.uiButton12.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton12.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton12.ForeColor = System.Drawing.Color.Black;
            this.uiButton12.Location = new System.Drawing.Point(65, 113);
            this.uiButton12.Name = "uiButton12";
            this.uiButton12.Size = new System.Drawing.Size(275, 50);
            this.uiButton12.TabIndex = 202;
            this.uiButton12.Text = "工事情報を下請用に作成する\r\n（二次下請がいる場合のみ）";
            this.uiButton12.UseVisualStyleBackColor = false;
            this.uiButton12.Click += new System.EventHandler(this.UiButton12_Click);
            this.uiButton12.MouseEnter += new System.EventHandler(this.UiButton12_MouseEnter);
            this.uiButton12.MouseLeave += new System.EventHandler(this.UiButton12_MouseLeave);
            // 
            // uiButton11
            // 
            this.uiButton11.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton11.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton11.ForeColor = System.Drawing.Color.Black;
            this.uiButton11.Location = new System.Drawing.Point(65, 47);
            this.uiButton11.Name = "uiButton11";
            this.uiButton11.Size = new System.Drawing.Size(275, 50);
            this.uiButton11.TabIndex = 201;
            this.uiButton11.Text = "配布された工事情報を取り込む";
            this.uiButton11.UseVisualStyleBackColor = false;
            this.uiButton11.Click += new System.EventHandler(this.UiButton11_Click);
            this.uiButton11.MouseEnter += new System.EventHandler(this.UiButton11_MouseEnter);
            this.uiButton11.MouseLeave += new System.EventHandler(this.UiButton11_MouseLeave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.Location = new System.Drawing.Point(17, 128);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 19);
            this.label12.TabIndex = 438;
            this.label12.Text = "(き)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(17, 62);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 19);
            this.label13.TabIndex = 437;
            this.label13.Text = "(か)";
            // 
            // uiPanel03
            // 
            this.uiPanel03.Controls.Add(this.label24);
            this.uiPanel03.Controls.Add(this.uiButton34);
            this.uiPanel03.Controls.Add(this.label19);
            this.uiPanel03.Controls.Add(this.uiButton33);
            this.uiPanel03.Controls.Add(this.uiButton32);
            this.uiPanel03.Controls.Add(this.uiButton31);
            this.uiPanel03.Controls.Add(this.label6);
            this.uiPanel03.Controls.Add(this.label14);
            this.uiPanel03.Controls.Add(this.label15);
            this.uiPanel03.Location = new System.Drawing.Point(1517, 96);
            this.uiPanel03.Name = "uiPanel03";
            this.uiPanel03.Size = new System.Drawing.Size(380, 328);
            this.uiPanel03.TabIndex = 400;
            this.uiPanel03.Visible = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label24.ForeColor = System.Drawing.Color.Green;
            this.label24.Location = new System.Drawing.Point(7, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(263, 19);
            this.label24.TabIndex = 444;
            this.label24.Text = "二次下請以降 就労実績 作成";
            // 
            // uiButton34
            // 
            this.uiButton34.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton34.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton34.ForeColor = System.Drawing.Color.Black;
            this.uiButton34.Location = new System.Drawing.Point(65, 247);
            this.uiButton34.Name = "uiButton34";
            this.uiButton34.Size = new System.Drawing.Size(275, 50);
            this.uiButton34.TabIndex = 404;
            this.uiButton34.Text = "下請の就労実績を取り込む\r\n（下位下請がいる場合のみ）";
            this.uiButton34.UseVisualStyleBackColor = false;
            this.uiButton34.Click += new System.EventHandler(this.UiButton34_Click);
            this.uiButton34.MouseEnter += new System.EventHandler(this.UiButton34_MouseEnter);
            this.uiButton34.MouseLeave += new System.EventHandler(this.UiButton34_MouseLeave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label19.Location = new System.Drawing.Point(17, 262);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 19);
            this.label19.TabIndex = 442;
            this.label19.Text = "(て)";
            // 
            // uiButton33
            // 
            this.uiButton33.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton33.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton33.ForeColor = System.Drawing.Color.Black;
            this.uiButton33.Location = new System.Drawing.Point(65, 179);
            this.uiButton33.Name = "uiButton33";
            this.uiButton33.Size = new System.Drawing.Size(275, 50);
            this.uiButton33.TabIndex = 403;
            this.uiButton33.Text = "自社分の労働者の実績を入力する";
            this.uiButton33.UseVisualStyleBackColor = false;
            this.uiButton33.Click += new System.EventHandler(this.UiButton33_Click);
            this.uiButton33.MouseEnter += new System.EventHandler(this.UiButton33_MouseEnter);
            this.uiButton33.MouseLeave += new System.EventHandler(this.UiButton33_MouseLeave);
            // 
            // uiButton32
            // 
            this.uiButton32.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton32.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton32.ForeColor = System.Drawing.Color.Black;
            this.uiButton32.Location = new System.Drawing.Point(65, 113);
            this.uiButton32.Name = "uiButton32";
            this.uiButton32.Size = new System.Drawing.Size(275, 50);
            this.uiButton32.TabIndex = 402;
            this.uiButton32.Text = "労働者を工事に紐付ける";
            this.uiButton32.UseVisualStyleBackColor = false;
            this.uiButton32.Click += new System.EventHandler(this.UiButton32_Click);
            this.uiButton32.MouseEnter += new System.EventHandler(this.UiButton32_MouseEnter);
            this.uiButton32.MouseLeave += new System.EventHandler(this.UiButton32_MouseLeave);
            // 
            // uiButton31
            // 
            this.uiButton31.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton31.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton31.ForeColor = System.Drawing.Color.Black;
            this.uiButton31.Location = new System.Drawing.Point(65, 47);
            this.uiButton31.Name = "uiButton31";
            this.uiButton31.Size = new System.Drawing.Size(275, 50);
            this.uiButton31.TabIndex = 401;
            this.uiButton31.Text = "労働者（被共済者）を新規登録する";
            this.uiButton31.UseVisualStyleBackColor = false;
            this.uiButton31.Click += new System.EventHandler(this.UiButton31_Click);
            this.uiButton31.MouseEnter += new System.EventHandler(this.UiButton31_MouseEnter);
            this.uiButton31.MouseLeave += new System.EventHandler(this.UiButton31_MouseLeave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(17, 194);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 19);
            this.label6.TabIndex = 438;
            this.label6.Text = "(つ)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.Location = new System.Drawing.Point(17, 128);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 19);
            this.label14.TabIndex = 438;
            this.label14.Text = "(ち)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.Location = new System.Drawing.Point(17, 62);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 19);
            this.label15.TabIndex = 437;
            this.label15.Text = "(た)";
            // 
            // uiPanel04
            // 
            this.uiPanel04.Controls.Add(this.uiButton43);
            this.uiPanel04.Controls.Add(this.label34);
            this.uiPanel04.Controls.Add(this.label33);
            this.uiPanel04.Controls.Add(this.label25);
            this.uiPanel04.Controls.Add(this.uiButton42);
            this.uiPanel04.Controls.Add(this.uiButton41);
            this.uiPanel04.Controls.Add(this.label5);
            this.uiPanel04.Controls.Add(this.label16);
            this.uiPanel04.Location = new System.Drawing.Point(1919, 96);
            this.uiPanel04.Name = "uiPanel04";
            this.uiPanel04.Size = new System.Drawing.Size(380, 328);
            this.uiPanel04.TabIndex = 500;
            this.uiPanel04.Visible = false;
            // 
            // uiButton43
            // 
            this.uiButton43.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton43.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton43.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton43.ForeColor = System.Drawing.Color.Black;
            this.uiButton43.Location = new System.Drawing.Point(65, 235);
            this.uiButton43.Name = "uiButton43";
            this.uiButton43.Size = new System.Drawing.Size(275, 50);
            this.uiButton43.TabIndex = 505;
            this.uiButton43.Text = "代理入力機能を使って展開する";
            this.uiButton43.UseVisualStyleBackColor = false;
            this.uiButton43.Click += new System.EventHandler(this.UiButton43_Click);
            this.uiButton43.MouseEnter += new System.EventHandler(this.UiButton43_MouseEnter);
            this.uiButton43.MouseLeave += new System.EventHandler(this.UiButton43_MouseLeave);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label34.Location = new System.Drawing.Point(17, 250);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(37, 19);
            this.label34.TabIndex = 504;
            this.label34.Text = "(ぬ)";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label33.ForeColor = System.Drawing.Color.Green;
            this.label33.Location = new System.Drawing.Point(7, 198);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(269, 19);
            this.label33.TabIndex = 503;
            this.label33.Text = "代理入力による就労実績　展開";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.ForeColor = System.Drawing.Color.Green;
            this.label25.Location = new System.Drawing.Point(7, 7);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(263, 19);
            this.label25.TabIndex = 445;
            this.label25.Text = "二次下請以降 就労実績 提出";
            // 
            // uiButton42
            // 
            this.uiButton42.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton42.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton42.ForeColor = System.Drawing.Color.Black;
            this.uiButton42.Location = new System.Drawing.Point(65, 113);
            this.uiButton42.Name = "uiButton42";
            this.uiButton42.Size = new System.Drawing.Size(275, 50);
            this.uiButton42.TabIndex = 502;
            this.uiButton42.Text = "提出用ファイルを作成する";
            this.uiButton42.UseVisualStyleBackColor = false;
            this.uiButton42.Click += new System.EventHandler(this.UiButton42_Click);
            this.uiButton42.MouseEnter += new System.EventHandler(this.UiButton42_MouseEnter);
            this.uiButton42.MouseLeave += new System.EventHandler(this.UiButton42_MouseLeave);
            // 
            // uiButton41
            // 
            this.uiButton41.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton41.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton41.ForeColor = System.Drawing.Color.Black;
            this.uiButton41.Location = new System.Drawing.Point(65, 47);
            this.uiButton41.Name = "uiButton41";
            this.uiButton41.Size = new System.Drawing.Size(275, 50);
            this.uiButton41.TabIndex = 501;
            this.uiButton41.Text = "様式で確認する";
            this.uiButton41.UseVisualStyleBackColor = false;
            this.uiButton41.Click += new System.EventHandler(this.UiButton41_Click);
            this.uiButton41.MouseEnter += new System.EventHandler(this.UiButton41_MouseEnter);
            this.uiButton41.MouseLeave += new System.EventHandler(this.UiButton41_MouseLeave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(17, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 19);
            this.label5.TabIndex = 438;
            this.label5.Text = "(に)";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label16.Location = new System.Drawing.Point(17, 62);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(37, 19);
            this.label16.TabIndex = 437;
            this.label16.Text = "(な)";
            // 
            // uiPanel06
            // 
            this.uiPanel06.Controls.Add(this.uiButton63);
            this.uiPanel06.Controls.Add(this.label36);
            this.uiPanel06.Controls.Add(this.label35);
            this.uiPanel06.Controls.Add(this.label27);
            this.uiPanel06.Controls.Add(this.uiButton62);
            this.uiPanel06.Controls.Add(this.uiButton61);
            this.uiPanel06.Controls.Add(this.label17);
            this.uiPanel06.Controls.Add(this.label18);
            this.uiPanel06.Location = new System.Drawing.Point(1669, 446);
            this.uiPanel06.Name = "uiPanel06";
            this.uiPanel06.Size = new System.Drawing.Size(380, 328);
            this.uiPanel06.TabIndex = 700;
            this.uiPanel06.Visible = false;
            // 
            // uiButton63
            // 
            this.uiButton63.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton63.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton63.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton63.ForeColor = System.Drawing.Color.Black;
            this.uiButton63.Location = new System.Drawing.Point(65, 235);
            this.uiButton63.Name = "uiButton63";
            this.uiButton63.Size = new System.Drawing.Size(275, 50);
            this.uiButton63.TabIndex = 705;
            this.uiButton63.Text = "代理入力機能を使って展開する";
            this.uiButton63.UseVisualStyleBackColor = false;
            this.uiButton63.Click += new System.EventHandler(this.UiButton63_Click);
            this.uiButton63.MouseEnter += new System.EventHandler(this.UiButton63_MouseEnter);
            this.uiButton63.MouseLeave += new System.EventHandler(this.UiButton63_MouseLeave);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label36.Location = new System.Drawing.Point(17, 250);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(37, 19);
            this.label36.TabIndex = 704;
            this.label36.Text = "(む)";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label35.ForeColor = System.Drawing.Color.Red;
            this.label35.Location = new System.Drawing.Point(7, 198);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(269, 19);
            this.label35.TabIndex = 703;
            this.label35.Text = "代理入力による就労実績　展開";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Location = new System.Drawing.Point(7, 7);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(223, 19);
            this.label27.TabIndex = 443;
            this.label27.Text = "一次下請 就労実績 確認";
            // 
            // uiButton62
            // 
            this.uiButton62.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton62.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton62.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton62.ForeColor = System.Drawing.Color.Black;
            this.uiButton62.Location = new System.Drawing.Point(65, 113);
            this.uiButton62.Name = "uiButton62";
            this.uiButton62.Size = new System.Drawing.Size(275, 50);
            this.uiButton62.TabIndex = 702;
            this.uiButton62.Text = "提出用ファイルを作成する";
            this.uiButton62.UseVisualStyleBackColor = false;
            this.uiButton62.Click += new System.EventHandler(this.UiButton62_Click);
            this.uiButton62.MouseEnter += new System.EventHandler(this.UiButton62_MouseEnter);
            this.uiButton62.MouseLeave += new System.EventHandler(this.UiButton62_MouseLeave);
            // 
            // uiButton61
            // 
            this.uiButton61.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton61.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton61.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton61.ForeColor = System.Drawing.Color.Black;
            this.uiButton61.Location = new System.Drawing.Point(65, 47);
            this.uiButton61.Name = "uiButton61";
            this.uiButton61.Size = new System.Drawing.Size(275, 50);
            this.uiButton61.TabIndex = 701;
            this.uiButton61.Text = "様式で確認する";
            this.uiButton61.UseVisualStyleBackColor = false;
            this.uiButton61.Click += new System.EventHandler(this.UiButton61_Click);
            this.uiButton61.MouseEnter += new System.EventHandler(this.UiButton61_MouseEnter);
            this.uiButton61.MouseLeave += new System.EventHandler(this.UiButton61_MouseLeave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label17.Location = new System.Drawing.Point(17, 128);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(38, 19);
            this.label17.TabIndex = 438;
            this.label17.Text = "(み)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label18.Location = new System.Drawing.Point(17, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 19);
            this.label18.TabIndex = 437;
            this.label18.Text = "(ま)";
            // 
            // uiPanel02
            // 
            this.uiPanel02.Controls.Add(this.uiButton23);
            this.uiPanel02.Controls.Add(this.label32);
            this.uiPanel02.Controls.Add(this.label31);
            this.uiPanel02.Controls.Add(this.label23);
            this.uiPanel02.Controls.Add(this.uiButton22);
            this.uiPanel02.Controls.Add(this.uiButton21);
            this.uiPanel02.Controls.Add(this.label20);
            this.uiPanel02.Controls.Add(this.label21);
            this.uiPanel02.Location = new System.Drawing.Point(1256, 37);
            this.uiPanel02.Name = "uiPanel02";
            this.uiPanel02.Size = new System.Drawing.Size(380, 328);
            this.uiPanel02.TabIndex = 300;
            this.uiPanel02.Visible = false;
            // 
            // uiButton23
            // 
            this.uiButton23.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton23.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton23.ForeColor = System.Drawing.Color.Black;
            this.uiButton23.Location = new System.Drawing.Point(65, 235);
            this.uiButton23.Name = "uiButton23";
            this.uiButton23.Size = new System.Drawing.Size(275, 50);
            this.uiButton23.TabIndex = 444;
            this.uiButton23.Text = "代理入力機能を使って展開する";
            this.uiButton23.UseVisualStyleBackColor = false;
            this.uiButton23.Click += new System.EventHandler(this.UiButton23_Click);
            this.uiButton23.MouseEnter += new System.EventHandler(this.UiButton23_MouseEnter);
            this.uiButton23.MouseLeave += new System.EventHandler(this.UiButton23_MouseLeave);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label32.Location = new System.Drawing.Point(17, 250);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(37, 19);
            this.label32.TabIndex = 445;
            this.label32.Text = "(す)";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label31.ForeColor = System.Drawing.Color.Green;
            this.label31.Location = new System.Drawing.Point(7, 198);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(269, 19);
            this.label31.TabIndex = 443;
            this.label31.Text = "代理入力による工事情報　展開";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label23.ForeColor = System.Drawing.Color.Green;
            this.label23.Location = new System.Drawing.Point(7, 7);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(314, 19);
            this.label23.TabIndex = 442;
            this.label23.Text = "二次下請以降 工事情報 取込・登録";
            // 
            // uiButton22
            // 
            this.uiButton22.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton22.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton22.ForeColor = System.Drawing.Color.Black;
            this.uiButton22.Location = new System.Drawing.Point(65, 113);
            this.uiButton22.Name = "uiButton22";
            this.uiButton22.Size = new System.Drawing.Size(275, 50);
            this.uiButton22.TabIndex = 302;
            this.uiButton22.Text = "工事情報を下請用に作成する\r\n（下位下請がいる場合のみ）";
            this.uiButton22.UseVisualStyleBackColor = false;
            this.uiButton22.Click += new System.EventHandler(this.UiButton22_Click);
            this.uiButton22.MouseEnter += new System.EventHandler(this.UiButton22_MouseEnter);
            this.uiButton22.MouseLeave += new System.EventHandler(this.UiButton22_MouseLeave);
            // 
            // uiButton21
            // 
            this.uiButton21.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButton21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButton21.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButton21.ForeColor = System.Drawing.Color.Black;
            this.uiButton21.Location = new System.Drawing.Point(65, 47);
            this.uiButton21.Name = "uiButton21";
            this.uiButton21.Size = new System.Drawing.Size(275, 50);
            this.uiButton21.TabIndex = 301;
            this.uiButton21.Text = "配布された工事情報を取り込む";
            this.uiButton21.UseVisualStyleBackColor = false;
            this.uiButton21.Click += new System.EventHandler(this.UiButton21_Click);
            this.uiButton21.MouseEnter += new System.EventHandler(this.UiButton21_MouseEnter);
            this.uiButton21.MouseLeave += new System.EventHandler(this.UiButton21_MouseLeave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label20.Location = new System.Drawing.Point(17, 128);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 19);
            this.label20.TabIndex = 438;
            this.label20.Text = "(し)";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label21.Location = new System.Drawing.Point(17, 62);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(34, 19);
            this.label21.TabIndex = 437;
            this.label21.Text = "(さ)";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label37.Location = new System.Drawing.Point(1092, 111);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(32, 19);
            this.label37.TabIndex = 702;
            this.label37.Text = "(う)";
            // 
            // uiButtonConstructionTree
            // 
            this.uiButtonConstructionTree.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConstructionTree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConstructionTree.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionTree.ForeColor = System.Drawing.Color.Black;
            this.uiButtonConstructionTree.Location = new System.Drawing.Point(1134, 96);
            this.uiButtonConstructionTree.Name = "uiButtonConstructionTree";
            this.uiButtonConstructionTree.Size = new System.Drawing.Size(105, 50);
            this.uiButtonConstructionTree.TabIndex = 429;
            this.uiButtonConstructionTree.Text = "施工体制\r\n確認";
            this.uiButtonConstructionTree.UseVisualStyleBackColor = false;
            this.uiButtonConstructionTree.Click += new System.EventHandler(this.UiButtonConstructionTree_Click);
            // 
            // EasyMenu2108Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.uiButtonConstructionTree);
            this.Controls.Add(this.uiPanel02);
            this.Controls.Add(this.uiPanel06);
            this.Controls.Add(this.uiPanel04);
            this.Controls.Add(this.uiPanel03);
            this.Controls.Add(this.uiPanel01);
            this.Controls.Add(this.uiPictureBoxPoster09b);
            this.Controls.Add(this.uiPictureBoxPoster08b);
            this.Controls.Add(this.uiPictureBoxPoster09a);
            this.Controls.Add(this.uiPictureBoxPoster08a);
            this.Controls.Add(this.uiPictureBoxPoster07b);
            this.Controls.Add(this.uiPictureBoxPoster07a);
            this.Controls.Add(this.uiPictureBoxPoster05);
            this.Controls.Add(this.uiPictureBoxPoster06b);
            this.Controls.Add(this.uiPictureBoxPoster06a);
            this.Controls.Add(this.uiPictureBoxPoster04b);
            this.Controls.Add(this.uiPictureBoxPoster04a);
            this.Controls.Add(this.uiPictureBoxPoster01);
            this.Controls.Add(this.uiPictureBoxPoster03b);
            this.Controls.Add(this.uiPictureBoxPoster02b);
            this.Controls.Add(this.uiPictureBoxPoster03a);
            this.Controls.Add(this.uiPanel05);
            this.Controls.Add(this.uiPictureBoxPoster02a);
            this.Controls.Add(this.uiLabelExplain01);
            this.Controls.Add(this.uiLabelExplain06);
            this.Controls.Add(this.uiLabelExplain05);
            this.Controls.Add(this.uiLabelExplain04);
            this.Controls.Add(this.uiLabelExplain03);
            this.Controls.Add(this.uiLabelExplain02);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiButtonBackup);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.uiButtonSelectCompany);
            this.Controls.Add(this.uiButtonSelectConstruction);
            this.Controls.Add(this.uiPictureCcus);
            this.Controls.Add(this.uiPicturePosition);
            this.Controls.Add(this.uiLabelInstitution);
            this.Controls.Add(this.uiTextConstruction);
            this.Controls.Add(this.uiTextReporter);
            this.Controls.Add(this.uiPictureBoxPoster00);
            this.Controls.Add(this.uiLabelVersion);
            this.Controls.Add(this.uiLabelTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EasyMenu2108Form";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労実績報告作成ツール - 簡易メニュー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EasyMenu2108Form_FormClosing);
            this.Load += new System.EventHandler(this.EasyMenu2108Form_Load);
            this.Shown += new System.EventHandler(this.EasyMenu2108Form_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureCcus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPicturePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster02a)).EndInit();
            this.uiPanel05.ResumeLayout(false);
            this.uiPanel05.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster03a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster03b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster02b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster04b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster04a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster06b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster06a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster07b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster07a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster09b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster08b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster09a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxPoster08a)).EndInit();
            this.uiPanel01.ResumeLayout(false);
            this.uiPanel01.PerformLayout();
            this.uiPanel03.ResumeLayout(false);
            this.uiPanel03.PerformLayout();
            this.uiPanel04.ResumeLayout(false);
            this.uiPanel04.PerformLayout();
            this.uiPanel06.ResumeLayout(false);
            this.uiPanel06.PerformLayout();
            this.uiPanel02.ResumeLayout(false);
            this.uiPanel02.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelVersion;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster00;
        private System.Windows.Forms.PictureBox uiPictureCcus;
        private System.Windows.Forms.PictureBox uiPicturePosition;
        private System.Windows.Forms.Label uiLabelInstitution;
        private System.Windows.Forms.TextBox uiTextConstruction;
        private System.Windows.Forms.TextBox uiTextReporter;
        private System.Windows.Forms.Button uiButtonSelectCompany;
        private System.Windows.Forms.Button uiButtonSelectConstruction;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button uiButtonBackup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label uiLabelExplain02;
        private System.Windows.Forms.Label uiLabelExplain01;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button uiButton51;
        private System.Windows.Forms.Button uiButton52;
        private System.Windows.Forms.Button uiButton53;
        private System.Windows.Forms.Button uiButton54;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster02a;
        private System.Windows.Forms.Panel uiPanel05;
        private System.Windows.Forms.Label uiLabelExplain03;
        private System.Windows.Forms.Label uiLabelExplain04;
        private System.Windows.Forms.Label uiLabelExplain05;
        private System.Windows.Forms.Label uiLabelExplain06;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster03a;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster03b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster02b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster01;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster04b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster04a;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster06b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster06a;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster05;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster07b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster07a;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster09b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster08b;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster09a;
        private System.Windows.Forms.PictureBox uiPictureBoxPoster08a;
        private System.Windows.Forms.Panel uiPanel01;
        private System.Windows.Forms.Button uiButton12;
        private System.Windows.Forms.Button uiButton11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel uiPanel03;
        private System.Windows.Forms.Button uiButton33;
        private System.Windows.Forms.Button uiButton32;
        private System.Windows.Forms.Button uiButton31;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel uiPanel04;
        private System.Windows.Forms.Button uiButton42;
        private System.Windows.Forms.Button uiButton41;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel uiPanel06;
        private System.Windows.Forms.Button uiButton62;
        private System.Windows.Forms.Button uiButton61;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button uiButton34;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel uiPanel02;
        private System.Windows.Forms.Button uiButton22;
        private System.Windows.Forms.Button uiButton21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button uiButton13;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button uiButton23;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button uiButton43;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button uiButton63;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button uiButtonConstructionTree;
    }
}
