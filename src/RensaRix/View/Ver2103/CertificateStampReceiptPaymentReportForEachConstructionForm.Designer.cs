namespace RensaRix.View.Ver2103
{
    partial class CertificateStampReceiptPaymentReportForEachConstructionForm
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
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiTextConstruction = new System.Windows.Forms.TextBox();
            this.uiLabelOwnerName = new System.Windows.Forms.Label();
            this.uiTextOwnerName = new System.Windows.Forms.TextBox();
            this.uiButtonReload = new System.Windows.Forms.Button();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiGridLineData = new System.Windows.Forms.DataGridView();
            this.uiLabelCaption01 = new System.Windows.Forms.Label();
            this.uiLabelUkeireDays = new System.Windows.Forms.Label();
            this.uiLabelUkeireKingaku = new System.Windows.Forms.Label();
            this.uiLabelCaption02 = new System.Windows.Forms.Label();
            this.uiLabelADays = new System.Windows.Forms.Label();
            this.uiLabelCaption03 = new System.Windows.Forms.Label();
            this.uiLabelJishaDays = new System.Windows.Forms.Label();
            this.uiLabelJishaKingaku = new System.Windows.Forms.Label();
            this.uiLabelCaption04 = new System.Windows.Forms.Label();
            this.uiLabelHaraidashiDays = new System.Windows.Forms.Label();
            this.uiLabelHaraidashiKingaku = new System.Windows.Forms.Label();
            this.uiLabelCaption05 = new System.Windows.Forms.Label();
            this.uiLabelBDays = new System.Windows.Forms.Label();
            this.uiLabelBKingaku = new System.Windows.Forms.Label();
            this.uiLabelCaption06 = new System.Windows.Forms.Label();
            this.uiLabelCDays = new System.Windows.Forms.Label();
            this.uiLabelCaptionHaritsukeJisha = new System.Windows.Forms.Label();
            this.uiLabelHaritsukeJisha = new System.Windows.Forms.Label();
            this.uiLabelCaptionHaritsukeShitauke = new System.Windows.Forms.Label();
            this.uiLabelHaritsukeShitauke = new System.Windows.Forms.Label();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiButtonExcel = new System.Windows.Forms.Button();
            this.uiButtonPdf = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridLineData)).BeginInit();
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
            this.uiLabelTitle.Text = "工事別共済証紙受払簿";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(15, 70);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(120, 27);
            this.uiLabelConstruction.TabIndex = 2;
            this.uiLabelConstruction.Text = "工事";
            this.uiLabelConstruction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstruction
            // 
            this.uiTextConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstruction.Location = new System.Drawing.Point(140, 70);
            this.uiTextConstruction.ReadOnly = true;
            this.uiTextConstruction.Name = "uiTextConstruction";
            this.uiTextConstruction.Size = new System.Drawing.Size(600, 27);
            this.uiTextConstruction.TabIndex = 3;
            // 
            // uiLabelOwnerName
            // 
            this.uiLabelOwnerName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOwnerName.Location = new System.Drawing.Point(760, 70);
            this.uiLabelOwnerName.Name = "uiLabelOwnerName";
            this.uiLabelOwnerName.Size = new System.Drawing.Size(100, 27);
            this.uiLabelOwnerName.TabIndex = 4;
            this.uiLabelOwnerName.Text = "発注者";
            this.uiLabelOwnerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextOwnerName
            // 
            this.uiTextOwnerName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOwnerName.Location = new System.Drawing.Point(865, 70);
            this.uiTextOwnerName.ReadOnly = true;
            this.uiTextOwnerName.Name = "uiTextOwnerName";
            this.uiTextOwnerName.Size = new System.Drawing.Size(385, 27);
            this.uiTextOwnerName.TabIndex = 5;
            // 
            // uiButtonReload
            // 
            this.uiButtonReload.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonReload.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonReload.Location = new System.Drawing.Point(15, 110);
            this.uiButtonReload.Name = "uiButtonReload";
            this.uiButtonReload.Size = new System.Drawing.Size(200, 40);
            this.uiButtonReload.TabIndex = 6;
            this.uiButtonReload.Text = "就労実績から再取得";
            this.uiButtonReload.UseVisualStyleBackColor = false;
            this.uiButtonReload.Click += new System.EventHandler(this.UiButtonReload_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(225, 110);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 7;
            this.uiButtonSave.Text = "保存";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiGridLineData
            // 
            this.uiGridLineData.AllowUserToAddRows = false;
            this.uiGridLineData.AllowUserToDeleteRows = false;
            this.uiGridLineData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridLineData.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridLineData.Location = new System.Drawing.Point(15, 160);
            this.uiGridLineData.ReadOnly = true;
            this.uiGridLineData.Name = "uiGridLineData";
            this.uiGridLineData.Size = new System.Drawing.Size(1235, 300);
            this.uiGridLineData.TabIndex = 8;
            // 
            // uiLabelCaption01
            // 
            this.uiLabelCaption01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaption01.Location = new System.Drawing.Point(15, 470);
            this.uiLabelCaption01.Name = "uiLabelCaption01";
            this.uiLabelCaption01.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaption01.TabIndex = 9;
            this.uiLabelCaption01.Text = "受入";
            this.uiLabelCaption01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelUkeireDays
            // 
            this.uiLabelUkeireDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelUkeireDays.Location = new System.Drawing.Point(160, 470);
            this.uiLabelUkeireDays.Name = "uiLabelUkeireDays";
            this.uiLabelUkeireDays.Size = new System.Drawing.Size(120, 27);
            this.uiLabelUkeireDays.TabIndex = 10;
            this.uiLabelUkeireDays.Text = "";
            this.uiLabelUkeireDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelUkeireKingaku
            // 
            this.uiLabelUkeireKingaku.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelUkeireKingaku.Location = new System.Drawing.Point(285, 470);
            this.uiLabelUkeireKingaku.Name = "uiLabelUkeireKingaku";
            this.uiLabelUkeireKingaku.Size = new System.Drawing.Size(130, 27);
            this.uiLabelUkeireKingaku.TabIndex = 11;
            this.uiLabelUkeireKingaku.Text = "";
            this.uiLabelUkeireKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaption02
            // 
            this.uiLabelCaption02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaption02.Location = new System.Drawing.Point(425, 470);
            this.uiLabelCaption02.Name = "uiLabelCaption02";
            this.uiLabelCaption02.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaption02.TabIndex = 12;
            this.uiLabelCaption02.Text = "受入累計(A)";
            this.uiLabelCaption02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelADays
            // 
            this.uiLabelADays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelADays.Location = new System.Drawing.Point(570, 470);
            this.uiLabelADays.Name = "uiLabelADays";
            this.uiLabelADays.Size = new System.Drawing.Size(120, 27);
            this.uiLabelADays.TabIndex = 13;
            this.uiLabelADays.Text = "";
            this.uiLabelADays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaption03
            // 
            this.uiLabelCaption03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaption03.Location = new System.Drawing.Point(835, 470);
            this.uiLabelCaption03.Name = "uiLabelCaption03";
            this.uiLabelCaption03.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaption03.TabIndex = 14;
            this.uiLabelCaption03.Text = "自社貼付";
            this.uiLabelCaption03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelJishaDays
            // 
            this.uiLabelJishaDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelJishaDays.Location = new System.Drawing.Point(980, 470);
            this.uiLabelJishaDays.Name = "uiLabelJishaDays";
            this.uiLabelJishaDays.Size = new System.Drawing.Size(120, 27);
            this.uiLabelJishaDays.TabIndex = 15;
            this.uiLabelJishaDays.Text = "";
            this.uiLabelJishaDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelJishaKingaku
            // 
            this.uiLabelJishaKingaku.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelJishaKingaku.Location = new System.Drawing.Point(1105, 470);
            this.uiLabelJishaKingaku.Name = "uiLabelJishaKingaku";
            this.uiLabelJishaKingaku.Size = new System.Drawing.Size(130, 27);
            this.uiLabelJishaKingaku.TabIndex = 16;
            this.uiLabelJishaKingaku.Text = "";
            this.uiLabelJishaKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaption04
            // 
            this.uiLabelCaption04.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaption04.Location = new System.Drawing.Point(15, 506);
            this.uiLabelCaption04.Name = "uiLabelCaption04";
            this.uiLabelCaption04.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaption04.TabIndex = 17;
            this.uiLabelCaption04.Text = "払出";
            this.uiLabelCaption04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelHaraidashiDays
            // 
            this.uiLabelHaraidashiDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelHaraidashiDays.Location = new System.Drawing.Point(160, 506);
            this.uiLabelHaraidashiDays.Name = "uiLabelHaraidashiDays";
            this.uiLabelHaraidashiDays.Size = new System.Drawing.Size(120, 27);
            this.uiLabelHaraidashiDays.TabIndex = 18;
            this.uiLabelHaraidashiDays.Text = "";
            this.uiLabelHaraidashiDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelHaraidashiKingaku
            // 
            this.uiLabelHaraidashiKingaku.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelHaraidashiKingaku.Location = new System.Drawing.Point(285, 506);
            this.uiLabelHaraidashiKingaku.Name = "uiLabelHaraidashiKingaku";
            this.uiLabelHaraidashiKingaku.Size = new System.Drawing.Size(130, 27);
            this.uiLabelHaraidashiKingaku.TabIndex = 19;
            this.uiLabelHaraidashiKingaku.Text = "";
            this.uiLabelHaraidashiKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaption05
            // 
            this.uiLabelCaption05.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaption05.Location = new System.Drawing.Point(425, 506);
            this.uiLabelCaption05.Name = "uiLabelCaption05";
            this.uiLabelCaption05.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaption05.TabIndex = 20;
            this.uiLabelCaption05.Text = "払出累計(B)";
            this.uiLabelCaption05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelBDays
            // 
            this.uiLabelBDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBDays.Location = new System.Drawing.Point(570, 506);
            this.uiLabelBDays.Name = "uiLabelBDays";
            this.uiLabelBDays.Size = new System.Drawing.Size(120, 27);
            this.uiLabelBDays.TabIndex = 21;
            this.uiLabelBDays.Text = "";
            this.uiLabelBDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelBKingaku
            // 
            this.uiLabelBKingaku.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBKingaku.Location = new System.Drawing.Point(695, 506);
            this.uiLabelBKingaku.Name = "uiLabelBKingaku";
            this.uiLabelBKingaku.Size = new System.Drawing.Size(130, 27);
            this.uiLabelBKingaku.TabIndex = 22;
            this.uiLabelBKingaku.Text = "";
            this.uiLabelBKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaption06
            // 
            this.uiLabelCaption06.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaption06.Location = new System.Drawing.Point(835, 506);
            this.uiLabelCaption06.Name = "uiLabelCaption06";
            this.uiLabelCaption06.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaption06.TabIndex = 23;
            this.uiLabelCaption06.Text = "残高(C)";
            this.uiLabelCaption06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCDays
            // 
            this.uiLabelCDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCDays.Location = new System.Drawing.Point(980, 506);
            this.uiLabelCDays.Name = "uiLabelCDays";
            this.uiLabelCDays.Size = new System.Drawing.Size(120, 27);
            this.uiLabelCDays.TabIndex = 24;
            this.uiLabelCDays.Text = "";
            this.uiLabelCDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaptionHaritsukeJisha
            // 
            this.uiLabelCaptionHaritsukeJisha.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaptionHaritsukeJisha.Location = new System.Drawing.Point(15, 542);
            this.uiLabelCaptionHaritsukeJisha.Name = "uiLabelCaptionHaritsukeJisha";
            this.uiLabelCaptionHaritsukeJisha.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaptionHaritsukeJisha.TabIndex = 25;
            this.uiLabelCaptionHaritsukeJisha.Text = "自社貼付人数";
            this.uiLabelCaptionHaritsukeJisha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelHaritsukeJisha
            // 
            this.uiLabelHaritsukeJisha.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelHaritsukeJisha.Location = new System.Drawing.Point(160, 542);
            this.uiLabelHaritsukeJisha.Name = "uiLabelHaritsukeJisha";
            this.uiLabelHaritsukeJisha.Size = new System.Drawing.Size(120, 27);
            this.uiLabelHaritsukeJisha.TabIndex = 26;
            this.uiLabelHaritsukeJisha.Text = "";
            this.uiLabelHaritsukeJisha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelCaptionHaritsukeShitauke
            // 
            this.uiLabelCaptionHaritsukeShitauke.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCaptionHaritsukeShitauke.Location = new System.Drawing.Point(425, 542);
            this.uiLabelCaptionHaritsukeShitauke.Name = "uiLabelCaptionHaritsukeShitauke";
            this.uiLabelCaptionHaritsukeShitauke.Size = new System.Drawing.Size(140, 27);
            this.uiLabelCaptionHaritsukeShitauke.TabIndex = 27;
            this.uiLabelCaptionHaritsukeShitauke.Text = "下請貼付人数";
            this.uiLabelCaptionHaritsukeShitauke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelHaritsukeShitauke
            // 
            this.uiLabelHaritsukeShitauke.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelHaritsukeShitauke.Location = new System.Drawing.Point(570, 542);
            this.uiLabelHaritsukeShitauke.Name = "uiLabelHaritsukeShitauke";
            this.uiLabelHaritsukeShitauke.Size = new System.Drawing.Size(120, 27);
            this.uiLabelHaritsukeShitauke.TabIndex = 28;
            this.uiLabelHaritsukeShitauke.Text = "";
            this.uiLabelHaritsukeShitauke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(15, 590);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(120, 27);
            this.uiLabelOutputFolder.TabIndex = 29;
            this.uiLabelOutputFolder.Text = "保存先";
            this.uiLabelOutputFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(140, 590);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(600, 27);
            this.uiTextOutputFolder.TabIndex = 30;
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(750, 586);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(110, 34);
            this.uiButtonSelectFolder.TabIndex = 31;
            this.uiButtonSelectFolder.Text = "参照";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiButtonExcel
            // 
            this.uiButtonExcel.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExcel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExcel.Location = new System.Drawing.Point(980, 582);
            this.uiButtonExcel.Name = "uiButtonExcel";
            this.uiButtonExcel.Size = new System.Drawing.Size(130, 40);
            this.uiButtonExcel.TabIndex = 32;
            this.uiButtonExcel.Text = "Excel出力";
            this.uiButtonExcel.UseVisualStyleBackColor = false;
            this.uiButtonExcel.Click += new System.EventHandler(this.UiButtonExcel_Click);
            // 
            // uiButtonPdf
            // 
            this.uiButtonPdf.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonPdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonPdf.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonPdf.Location = new System.Drawing.Point(1120, 582);
            this.uiButtonPdf.Name = "uiButtonPdf";
            this.uiButtonPdf.Size = new System.Drawing.Size(130, 40);
            this.uiButtonPdf.TabIndex = 33;
            this.uiButtonPdf.Text = "PDF出力";
            this.uiButtonPdf.UseVisualStyleBackColor = false;
            this.uiButtonPdf.Click += new System.EventHandler(this.UiButtonPdf_Click);
            // 
            // CertificateStampReceiptPaymentReportForEachConstructionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 640);
            this.Controls.Add(this.uiButtonPdf);
            this.Controls.Add(this.uiButtonExcel);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiLabelHaritsukeShitauke);
            this.Controls.Add(this.uiLabelCaptionHaritsukeShitauke);
            this.Controls.Add(this.uiLabelHaritsukeJisha);
            this.Controls.Add(this.uiLabelCaptionHaritsukeJisha);
            this.Controls.Add(this.uiLabelCDays);
            this.Controls.Add(this.uiLabelCaption06);
            this.Controls.Add(this.uiLabelBKingaku);
            this.Controls.Add(this.uiLabelBDays);
            this.Controls.Add(this.uiLabelCaption05);
            this.Controls.Add(this.uiLabelHaraidashiKingaku);
            this.Controls.Add(this.uiLabelHaraidashiDays);
            this.Controls.Add(this.uiLabelCaption04);
            this.Controls.Add(this.uiLabelJishaKingaku);
            this.Controls.Add(this.uiLabelJishaDays);
            this.Controls.Add(this.uiLabelCaption03);
            this.Controls.Add(this.uiLabelADays);
            this.Controls.Add(this.uiLabelCaption02);
            this.Controls.Add(this.uiLabelUkeireKingaku);
            this.Controls.Add(this.uiLabelUkeireDays);
            this.Controls.Add(this.uiLabelCaption01);
            this.Controls.Add(this.uiGridLineData);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiButtonReload);
            this.Controls.Add(this.uiTextOwnerName);
            this.Controls.Add(this.uiLabelOwnerName);
            this.Controls.Add(this.uiTextConstruction);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "CertificateStampReceiptPaymentReportForEachConstructionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 工事別共済証紙受払簿";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CertificateStampReceiptPaymentReportForEachConstructionForm_FormClosing);
            this.Load += new System.EventHandler(this.CertificateStampReceiptPaymentReportForEachConstructionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridLineData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelConstruction;
        private System.Windows.Forms.TextBox uiTextConstruction;
        private System.Windows.Forms.Label uiLabelOwnerName;
        private System.Windows.Forms.TextBox uiTextOwnerName;
        private System.Windows.Forms.Button uiButtonReload;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.DataGridView uiGridLineData;
        private System.Windows.Forms.Label uiLabelCaption01;
        public System.Windows.Forms.Label uiLabelUkeireDays;
        public System.Windows.Forms.Label uiLabelUkeireKingaku;
        private System.Windows.Forms.Label uiLabelCaption02;
        public System.Windows.Forms.Label uiLabelADays;
        private System.Windows.Forms.Label uiLabelCaption03;
        public System.Windows.Forms.Label uiLabelJishaDays;
        public System.Windows.Forms.Label uiLabelJishaKingaku;
        private System.Windows.Forms.Label uiLabelCaption04;
        public System.Windows.Forms.Label uiLabelHaraidashiDays;
        public System.Windows.Forms.Label uiLabelHaraidashiKingaku;
        private System.Windows.Forms.Label uiLabelCaption05;
        public System.Windows.Forms.Label uiLabelBDays;
        public System.Windows.Forms.Label uiLabelBKingaku;
        private System.Windows.Forms.Label uiLabelCaption06;
        public System.Windows.Forms.Label uiLabelCDays;
        private System.Windows.Forms.Label uiLabelCaptionHaritsukeJisha;
        public System.Windows.Forms.Label uiLabelHaritsukeJisha;
        private System.Windows.Forms.Label uiLabelCaptionHaritsukeShitauke;
        public System.Windows.Forms.Label uiLabelHaritsukeShitauke;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.Button uiButtonExcel;
        private System.Windows.Forms.Button uiButtonPdf;
    }
}
