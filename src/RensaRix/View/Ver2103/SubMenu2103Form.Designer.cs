namespace RensaRix.View.Ver2103
{
    partial class SubMenu2103Form : RensaRix.View.Ver2207.SizableBaseForm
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiTabMenu = new System.Windows.Forms.TabControl();
            this.uiTabPageCompany = new System.Windows.Forms.TabPage();
            this.uiButtonBranchBusinessList = new System.Windows.Forms.Button();
            this.uiButtonBranchBusinessAndConstruction = new System.Windows.Forms.Button();
            this.uiButtonCompanyList = new System.Windows.Forms.Button();
            this.uiTabPageConstruction = new System.Windows.Forms.TabPage();
            this.uiButtonConstructionList = new System.Windows.Forms.Button();
            this.uiButtonConstructionAndCompany = new System.Windows.Forms.Button();
            this.uiButtonMultipleConstructionAggregation = new System.Windows.Forms.Button();
            this.uiTabPageWorkingHistory = new System.Windows.Forms.TabPage();
            this.uiButtonCcusWorkingHistoryCsvImport = new System.Windows.Forms.Button();
            this.uiButtonExcel5FileImport = new System.Windows.Forms.Button();
            this.uiButtonExcel5FileImport2201 = new System.Windows.Forms.Button();
            this.uiButtonOfficeAssociationExcelImport = new System.Windows.Forms.Button();
            this.uiButtonIkkatsuExcelImport = new System.Windows.Forms.Button();
            this.uiButtonDokujiBulkImport = new System.Windows.Forms.Button();
            this.uiButtonCcusBulkImportPrimary = new System.Windows.Forms.Button();
            this.uiButtonCcusBulkImportFirst = new System.Windows.Forms.Button();
            this.uiButtonExcel5FileExport = new System.Windows.Forms.Button();
            this.uiButtonCcusWorkingHistoryCsvExport = new System.Windows.Forms.Button();
            this.uiButtonCertificateStampReport = new System.Windows.Forms.Button();
            this.uiButtonCertificateStampReceiptPaymentReport = new System.Windows.Forms.Button();
            this.uiButtonSummaryReportExport = new System.Windows.Forms.Button();
            this.uiTabMenu.SuspendLayout();
            this.uiTabPageCompany.SuspendLayout();
            this.uiTabPageConstruction.SuspendLayout();
            this.uiTabPageWorkingHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(300, 33);
            this.uiLabelTitle.TabIndex = 0;
            this.uiLabelTitle.Text = "サブメニュー";
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(730, 2);
            this.uiTitleSeparater.TabIndex = 1;
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Location = new System.Drawing.Point(615, 15);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 30);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "閉じる";
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiTabMenu
            // 
            this.uiTabMenu.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTabMenu.Controls.Add(this.uiTabPageCompany);
            this.uiTabMenu.Controls.Add(this.uiTabPageConstruction);
            this.uiTabMenu.Controls.Add(this.uiTabPageWorkingHistory);
            this.uiTabMenu.Location = new System.Drawing.Point(15, 70);
            this.uiTabMenu.Name = "uiTabMenu";
            this.uiTabMenu.Size = new System.Drawing.Size(730, 380);
            this.uiTabMenu.TabIndex = 3;
            // 
            // uiTabPageCompany
            // 
            this.uiTabPageCompany.BackColor = System.Drawing.Color.White;
            this.uiTabPageCompany.Controls.Add(this.uiButtonBranchBusinessList);
            this.uiTabPageCompany.Controls.Add(this.uiButtonBranchBusinessAndConstruction);
            this.uiTabPageCompany.Controls.Add(this.uiButtonCompanyList);
            this.uiTabPageCompany.Location = new System.Drawing.Point(4, 26);
            this.uiTabPageCompany.Name = "uiTabPageCompany";
            this.uiTabPageCompany.Size = new System.Drawing.Size(722, 350);
            this.uiTabPageCompany.TabIndex = 4;
            this.uiTabPageCompany.Text = "会社情報";
            // 
            // uiButtonBranchBusinessList
            // 
            this.uiButtonBranchBusinessList.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBranchBusinessList.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonBranchBusinessList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonBranchBusinessList.UseVisualStyleBackColor = false;
            this.uiButtonBranchBusinessList.Location = new System.Drawing.Point(15, 15);
            this.uiButtonBranchBusinessList.Name = "uiButtonBranchBusinessList";
            this.uiButtonBranchBusinessList.Size = new System.Drawing.Size(340, 36);
            this.uiButtonBranchBusinessList.TabIndex = 5;
            this.uiButtonBranchBusinessList.Text = "支店事業情報一覧";
            this.uiButtonBranchBusinessList.Click += new System.EventHandler(this.UiButtonBranchBusinessList_Click);
            // 
            // uiButtonBranchBusinessAndConstruction
            // 
            this.uiButtonBranchBusinessAndConstruction.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBranchBusinessAndConstruction.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonBranchBusinessAndConstruction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonBranchBusinessAndConstruction.UseVisualStyleBackColor = false;
            this.uiButtonBranchBusinessAndConstruction.Location = new System.Drawing.Point(15, 60);
            this.uiButtonBranchBusinessAndConstruction.Name = "uiButtonBranchBusinessAndConstruction";
            this.uiButtonBranchBusinessAndConstruction.Size = new System.Drawing.Size(340, 36);
            this.uiButtonBranchBusinessAndConstruction.TabIndex = 6;
            this.uiButtonBranchBusinessAndConstruction.Text = "支店事業情報別工事情報一覧";
            this.uiButtonBranchBusinessAndConstruction.Click += new System.EventHandler(this.UiButtonBranchBusinessAndConstruction_Click);
            // 
            // uiButtonCompanyList
            // 
            this.uiButtonCompanyList.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCompanyList.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCompanyList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCompanyList.UseVisualStyleBackColor = false;
            this.uiButtonCompanyList.Location = new System.Drawing.Point(15, 105);
            this.uiButtonCompanyList.Name = "uiButtonCompanyList";
            this.uiButtonCompanyList.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCompanyList.TabIndex = 7;
            this.uiButtonCompanyList.Text = "会社情報一覧";
            this.uiButtonCompanyList.Click += new System.EventHandler(this.UiButtonCompanyList_Click);
            // 
            // uiTabPageConstruction
            // 
            this.uiTabPageConstruction.BackColor = System.Drawing.Color.White;
            this.uiTabPageConstruction.Controls.Add(this.uiButtonConstructionList);
            this.uiTabPageConstruction.Controls.Add(this.uiButtonConstructionAndCompany);
            this.uiTabPageConstruction.Controls.Add(this.uiButtonMultipleConstructionAggregation);
            this.uiTabPageConstruction.Location = new System.Drawing.Point(4, 26);
            this.uiTabPageConstruction.Name = "uiTabPageConstruction";
            this.uiTabPageConstruction.Size = new System.Drawing.Size(722, 350);
            this.uiTabPageConstruction.TabIndex = 8;
            this.uiTabPageConstruction.Text = "現場情報";
            // 
            // uiButtonConstructionList
            // 
            this.uiButtonConstructionList.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionList.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConstructionList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConstructionList.UseVisualStyleBackColor = false;
            this.uiButtonConstructionList.Location = new System.Drawing.Point(15, 15);
            this.uiButtonConstructionList.Name = "uiButtonConstructionList";
            this.uiButtonConstructionList.Size = new System.Drawing.Size(340, 36);
            this.uiButtonConstructionList.TabIndex = 9;
            this.uiButtonConstructionList.Text = "工事情報一覧";
            this.uiButtonConstructionList.Click += new System.EventHandler(this.UiButtonConstructionList_Click);
            // 
            // uiButtonConstructionAndCompany
            // 
            this.uiButtonConstructionAndCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionAndCompany.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonConstructionAndCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConstructionAndCompany.UseVisualStyleBackColor = false;
            this.uiButtonConstructionAndCompany.Location = new System.Drawing.Point(15, 60);
            this.uiButtonConstructionAndCompany.Name = "uiButtonConstructionAndCompany";
            this.uiButtonConstructionAndCompany.Size = new System.Drawing.Size(340, 36);
            this.uiButtonConstructionAndCompany.TabIndex = 10;
            this.uiButtonConstructionAndCompany.Text = "就労報告書提出先登録";
            this.uiButtonConstructionAndCompany.Click += new System.EventHandler(this.UiButtonConstructionAndCompany_Click);
            // 
            // uiButtonMultipleConstructionAggregation
            // 
            this.uiButtonMultipleConstructionAggregation.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonMultipleConstructionAggregation.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonMultipleConstructionAggregation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonMultipleConstructionAggregation.UseVisualStyleBackColor = false;
            this.uiButtonMultipleConstructionAggregation.Location = new System.Drawing.Point(15, 105);
            this.uiButtonMultipleConstructionAggregation.Name = "uiButtonMultipleConstructionAggregation";
            this.uiButtonMultipleConstructionAggregation.Size = new System.Drawing.Size(340, 36);
            this.uiButtonMultipleConstructionAggregation.TabIndex = 11;
            this.uiButtonMultipleConstructionAggregation.Text = "複数工事集約";
            this.uiButtonMultipleConstructionAggregation.Click += new System.EventHandler(this.UiButtonMultipleConstructionAggregation_Click);
            // 
            // uiTabPageWorkingHistory
            // 
            this.uiTabPageWorkingHistory.BackColor = System.Drawing.Color.White;
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonCcusWorkingHistoryCsvImport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonExcel5FileImport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonExcel5FileImport2201);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonOfficeAssociationExcelImport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonIkkatsuExcelImport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonDokujiBulkImport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonCcusBulkImportPrimary);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonCcusBulkImportFirst);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonExcel5FileExport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonCcusWorkingHistoryCsvExport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonCertificateStampReport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonCertificateStampReceiptPaymentReport);
            this.uiTabPageWorkingHistory.Controls.Add(this.uiButtonSummaryReportExport);
            this.uiTabPageWorkingHistory.Location = new System.Drawing.Point(4, 26);
            this.uiTabPageWorkingHistory.Name = "uiTabPageWorkingHistory";
            this.uiTabPageWorkingHistory.Size = new System.Drawing.Size(722, 350);
            this.uiTabPageWorkingHistory.TabIndex = 12;
            this.uiTabPageWorkingHistory.Text = "就労実績";
            // 
            // uiButtonCcusWorkingHistoryCsvImport
            // 
            this.uiButtonCcusWorkingHistoryCsvImport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCcusWorkingHistoryCsvImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCcusWorkingHistoryCsvImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCcusWorkingHistoryCsvImport.UseVisualStyleBackColor = false;
            this.uiButtonCcusWorkingHistoryCsvImport.Location = new System.Drawing.Point(15, 15);
            this.uiButtonCcusWorkingHistoryCsvImport.Name = "uiButtonCcusWorkingHistoryCsvImport";
            this.uiButtonCcusWorkingHistoryCsvImport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCcusWorkingHistoryCsvImport.TabIndex = 13;
            this.uiButtonCcusWorkingHistoryCsvImport.Text = "CCUS就業履歴一覧ファイル取込";
            this.uiButtonCcusWorkingHistoryCsvImport.Click += new System.EventHandler(this.UiButtonCcusWorkingHistoryCsvImport_Click);
            // 
            // uiButtonExcel5FileImport
            // 
            this.uiButtonExcel5FileImport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExcel5FileImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExcel5FileImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExcel5FileImport.UseVisualStyleBackColor = false;
            this.uiButtonExcel5FileImport.Location = new System.Drawing.Point(15, 60);
            this.uiButtonExcel5FileImport.Name = "uiButtonExcel5FileImport";
            this.uiButtonExcel5FileImport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonExcel5FileImport.TabIndex = 14;
            this.uiButtonExcel5FileImport.Text = "Excel５号様式取込（旧様式）";
            this.uiButtonExcel5FileImport.Click += new System.EventHandler(this.UiButtonExcel5FileImport_Click);
            // 
            // uiButtonExcel5FileImport2201
            // 
            this.uiButtonExcel5FileImport2201.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExcel5FileImport2201.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExcel5FileImport2201.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExcel5FileImport2201.UseVisualStyleBackColor = false;
            this.uiButtonExcel5FileImport2201.Location = new System.Drawing.Point(15, 105);
            this.uiButtonExcel5FileImport2201.Name = "uiButtonExcel5FileImport2201";
            this.uiButtonExcel5FileImport2201.Size = new System.Drawing.Size(340, 36);
            this.uiButtonExcel5FileImport2201.TabIndex = 15;
            this.uiButtonExcel5FileImport2201.Text = "Excel５号様式取込";
            this.uiButtonExcel5FileImport2201.Click += new System.EventHandler(this.UiButtonExcel5FileImport2201_Click);
            // 
            // uiButtonOfficeAssociationExcelImport
            // 
            this.uiButtonOfficeAssociationExcelImport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonOfficeAssociationExcelImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonOfficeAssociationExcelImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonOfficeAssociationExcelImport.UseVisualStyleBackColor = false;
            this.uiButtonOfficeAssociationExcelImport.Location = new System.Drawing.Point(15, 150);
            this.uiButtonOfficeAssociationExcelImport.Name = "uiButtonOfficeAssociationExcelImport";
            this.uiButtonOfficeAssociationExcelImport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonOfficeAssociationExcelImport.TabIndex = 16;
            this.uiButtonOfficeAssociationExcelImport.Text = "事務組合専用就労実績入力様式作成取込";
            this.uiButtonOfficeAssociationExcelImport.Click += new System.EventHandler(this.UiButtonOfficeAssociationExcelImport_Click);
            // 
            // uiButtonIkkatsuExcelImport
            // 
            this.uiButtonIkkatsuExcelImport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonIkkatsuExcelImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonIkkatsuExcelImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonIkkatsuExcelImport.UseVisualStyleBackColor = false;
            this.uiButtonIkkatsuExcelImport.Location = new System.Drawing.Point(15, 195);
            this.uiButtonIkkatsuExcelImport.Name = "uiButtonIkkatsuExcelImport";
            this.uiButtonIkkatsuExcelImport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonIkkatsuExcelImport.TabIndex = 17;
            this.uiButtonIkkatsuExcelImport.Text = "一括入力用Excel作成・取込";
            this.uiButtonIkkatsuExcelImport.Click += new System.EventHandler(this.UiButtonIkkatsuExcelImport_Click);
            // 
            // uiButtonDokujiBulkImport
            // 
            this.uiButtonDokujiBulkImport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDokujiBulkImport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonDokujiBulkImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDokujiBulkImport.UseVisualStyleBackColor = false;
            this.uiButtonDokujiBulkImport.Location = new System.Drawing.Point(15, 240);
            this.uiButtonDokujiBulkImport.Name = "uiButtonDokujiBulkImport";
            this.uiButtonDokujiBulkImport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonDokujiBulkImport.TabIndex = 18;
            this.uiButtonDokujiBulkImport.Text = "就労履歴連携用CSVファイル取込";
            this.uiButtonDokujiBulkImport.Click += new System.EventHandler(this.UiButtonDokujiBulkImport_Click);
            // 
            // uiButtonCcusBulkImportPrimary
            // 
            this.uiButtonCcusBulkImportPrimary.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCcusBulkImportPrimary.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCcusBulkImportPrimary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCcusBulkImportPrimary.UseVisualStyleBackColor = false;
            this.uiButtonCcusBulkImportPrimary.Location = new System.Drawing.Point(15, 285);
            this.uiButtonCcusBulkImportPrimary.Name = "uiButtonCcusBulkImportPrimary";
            this.uiButtonCcusBulkImportPrimary.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCcusBulkImportPrimary.TabIndex = 19;
            this.uiButtonCcusBulkImportPrimary.Text = "CCUS元請用ファイル取込";
            this.uiButtonCcusBulkImportPrimary.Click += new System.EventHandler(this.UiButtonCcusBulkImportPrimary_Click);
            // 
            // uiButtonCcusBulkImportFirst
            // 
            this.uiButtonCcusBulkImportFirst.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCcusBulkImportFirst.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCcusBulkImportFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCcusBulkImportFirst.UseVisualStyleBackColor = false;
            this.uiButtonCcusBulkImportFirst.Location = new System.Drawing.Point(370, 15);
            this.uiButtonCcusBulkImportFirst.Name = "uiButtonCcusBulkImportFirst";
            this.uiButtonCcusBulkImportFirst.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCcusBulkImportFirst.TabIndex = 20;
            this.uiButtonCcusBulkImportFirst.Text = "CCUS一次下請用ファイル取込";
            this.uiButtonCcusBulkImportFirst.Click += new System.EventHandler(this.UiButtonCcusBulkImportFirst_Click);
            // 
            // uiButtonExcel5FileExport
            // 
            this.uiButtonExcel5FileExport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExcel5FileExport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonExcel5FileExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExcel5FileExport.UseVisualStyleBackColor = false;
            this.uiButtonExcel5FileExport.Location = new System.Drawing.Point(370, 60);
            this.uiButtonExcel5FileExport.Name = "uiButtonExcel5FileExport";
            this.uiButtonExcel5FileExport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonExcel5FileExport.TabIndex = 21;
            this.uiButtonExcel5FileExport.Text = "Excel５号様式作成";
            this.uiButtonExcel5FileExport.Click += new System.EventHandler(this.UiButtonExcel5FileExport_Click);
            // 
            // uiButtonCcusWorkingHistoryCsvExport
            // 
            this.uiButtonCcusWorkingHistoryCsvExport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCcusWorkingHistoryCsvExport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCcusWorkingHistoryCsvExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCcusWorkingHistoryCsvExport.UseVisualStyleBackColor = false;
            this.uiButtonCcusWorkingHistoryCsvExport.Location = new System.Drawing.Point(370, 105);
            this.uiButtonCcusWorkingHistoryCsvExport.Name = "uiButtonCcusWorkingHistoryCsvExport";
            this.uiButtonCcusWorkingHistoryCsvExport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCcusWorkingHistoryCsvExport.TabIndex = 22;
            this.uiButtonCcusWorkingHistoryCsvExport.Text = "CCUS一覧データ登録方式ファイル（R方式）作成";
            this.uiButtonCcusWorkingHistoryCsvExport.Click += new System.EventHandler(this.UiButtonCcusWorkingHistoryCsvExport_Click);
            // 
            // uiButtonCertificateStampReport
            // 
            this.uiButtonCertificateStampReport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCertificateStampReport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCertificateStampReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCertificateStampReport.UseVisualStyleBackColor = false;
            this.uiButtonCertificateStampReport.Location = new System.Drawing.Point(370, 150);
            this.uiButtonCertificateStampReport.Name = "uiButtonCertificateStampReport";
            this.uiButtonCertificateStampReport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCertificateStampReport.TabIndex = 23;
            this.uiButtonCertificateStampReport.Text = "証紙貼付状況報告書";
            this.uiButtonCertificateStampReport.Click += new System.EventHandler(this.UiButtonCertificateStampReport_Click);
            // 
            // uiButtonCertificateStampReceiptPaymentReport
            // 
            this.uiButtonCertificateStampReceiptPaymentReport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCertificateStampReceiptPaymentReport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCertificateStampReceiptPaymentReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCertificateStampReceiptPaymentReport.UseVisualStyleBackColor = false;
            this.uiButtonCertificateStampReceiptPaymentReport.Location = new System.Drawing.Point(370, 195);
            this.uiButtonCertificateStampReceiptPaymentReport.Name = "uiButtonCertificateStampReceiptPaymentReport";
            this.uiButtonCertificateStampReceiptPaymentReport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonCertificateStampReceiptPaymentReport.TabIndex = 24;
            this.uiButtonCertificateStampReceiptPaymentReport.Text = "工事別共済証紙受払簿";
            this.uiButtonCertificateStampReceiptPaymentReport.Click += new System.EventHandler(this.UiButtonCertificateStampReceiptPaymentReport_Click);
            // 
            // uiButtonSummaryReportExport
            // 
            this.uiButtonSummaryReportExport.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSummaryReportExport.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSummaryReportExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSummaryReportExport.UseVisualStyleBackColor = false;
            this.uiButtonSummaryReportExport.Location = new System.Drawing.Point(370, 240);
            this.uiButtonSummaryReportExport.Name = "uiButtonSummaryReportExport";
            this.uiButtonSummaryReportExport.Size = new System.Drawing.Size(340, 36);
            this.uiButtonSummaryReportExport.TabIndex = 25;
            this.uiButtonSummaryReportExport.Text = "掛金充当実績総括表作成";
            this.uiButtonSummaryReportExport.Click += new System.EventHandler(this.UiButtonSummaryReportExport_Click);
            // 
            // SubMenu2103Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(760, 465);
            this.Controls.Add(this.uiTabMenu);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "SubMenu2103Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "サブメニュー";
            this.Load += new System.EventHandler(this.SubMenu2103Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubMenu2103Form_FormClosing);
            this.uiTabMenu.ResumeLayout(false);
            this.uiTabMenu.PerformLayout();
            this.uiTabPageCompany.ResumeLayout(false);
            this.uiTabPageCompany.PerformLayout();
            this.uiTabPageConstruction.ResumeLayout(false);
            this.uiTabPageConstruction.PerformLayout();
            this.uiTabPageWorkingHistory.ResumeLayout(false);
            this.uiTabPageWorkingHistory.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.TabControl uiTabMenu;
        private System.Windows.Forms.TabPage uiTabPageCompany;
        private System.Windows.Forms.Button uiButtonBranchBusinessList;
        private System.Windows.Forms.Button uiButtonBranchBusinessAndConstruction;
        private System.Windows.Forms.Button uiButtonCompanyList;
        private System.Windows.Forms.TabPage uiTabPageConstruction;
        private System.Windows.Forms.Button uiButtonConstructionList;
        private System.Windows.Forms.Button uiButtonConstructionAndCompany;
        private System.Windows.Forms.Button uiButtonMultipleConstructionAggregation;
        private System.Windows.Forms.TabPage uiTabPageWorkingHistory;
        private System.Windows.Forms.Button uiButtonCcusWorkingHistoryCsvImport;
        private System.Windows.Forms.Button uiButtonExcel5FileImport;
        private System.Windows.Forms.Button uiButtonExcel5FileImport2201;
        private System.Windows.Forms.Button uiButtonOfficeAssociationExcelImport;
        private System.Windows.Forms.Button uiButtonIkkatsuExcelImport;
        private System.Windows.Forms.Button uiButtonDokujiBulkImport;
        private System.Windows.Forms.Button uiButtonCcusBulkImportPrimary;
        private System.Windows.Forms.Button uiButtonCcusBulkImportFirst;
        private System.Windows.Forms.Button uiButtonExcel5FileExport;
        private System.Windows.Forms.Button uiButtonCcusWorkingHistoryCsvExport;
        private System.Windows.Forms.Button uiButtonCertificateStampReport;
        private System.Windows.Forms.Button uiButtonCertificateStampReceiptPaymentReport;
        private System.Windows.Forms.Button uiButtonSummaryReportExport;
    }
}
