namespace RensaRix.View
{
    partial class ConstructionForm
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
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiLabelCompany = new System.Windows.Forms.Label();
            this.uiTextCompany = new System.Windows.Forms.TextBox();
            this.uiLabelBranchBusiness = new System.Windows.Forms.Label();
            this.uiTextBranchBusiness = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionCode = new System.Windows.Forms.Label();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.uiLabelApplicationConstructionCode = new System.Windows.Forms.Label();
            this.uiTextApplicationConstructionCode = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionName = new System.Windows.Forms.Label();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionNameAlias = new System.Windows.Forms.Label();
            this.uiTextConstructionNameAlias = new System.Windows.Forms.TextBox();
            this.uiLabelOwnerName = new System.Windows.Forms.Label();
            this.uiTextOwnerName = new System.Windows.Forms.TextBox();
            this.uiLabelContractorName = new System.Windows.Forms.Label();
            this.uiTextContractorName = new System.Windows.Forms.TextBox();
            this.uiLabelContractorType = new System.Windows.Forms.Label();
            this.uiComboContractorType = new System.Windows.Forms.ComboBox();
            this.uiLabelConstructionStartingDate = new System.Windows.Forms.Label();
            this.uiTextConstructionStartingDate = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionCompletionDate = new System.Windows.Forms.Label();
            this.uiTextConstructionCompletionDate = new System.Windows.Forms.TextBox();
            this.uiLabelReportType = new System.Windows.Forms.Label();
            this.uiComboReportType = new System.Windows.Forms.ComboBox();
            this.uiLabelCutoffDate = new System.Windows.Forms.Label();
            this.uiTextCutoffDate = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionStatus = new System.Windows.Forms.Label();
            this.uiComboConstructionStatus = new System.Windows.Forms.ComboBox();
            this.uiLabelElectronicApplicationStatus = new System.Windows.Forms.Label();
            this.uiComboElectronicApplicationStatus = new System.Windows.Forms.ComboBox();
            this.uiLabelMultipleConstructionAggregationStatus = new System.Windows.Forms.Label();
            this.uiComboMultipleConstructionAggregationStatus = new System.Windows.Forms.ComboBox();
            this.uiLabelJvStatus = new System.Windows.Forms.Label();
            this.uiComboJvStatus = new System.Windows.Forms.ComboBox();
            this.uiLabelJvName = new System.Windows.Forms.Label();
            this.uiTextJvName = new System.Windows.Forms.TextBox();
            this.uiLabelSiteId = new System.Windows.Forms.Label();
            this.uiTextSiteId = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionCompanyNameAlias = new System.Windows.Forms.Label();
            this.uiTextConstructionCompanyNameAlias = new System.Windows.Forms.TextBox();
            this.uiLabelPostCode = new System.Windows.Forms.Label();
            this.uiTextPostCode = new System.Windows.Forms.TextBox();
            this.uiLabelPrefecture = new System.Windows.Forms.Label();
            this.uiTextPrefecture = new System.Windows.Forms.TextBox();
            this.uiLabelAddress1 = new System.Windows.Forms.Label();
            this.uiTextAddress1 = new System.Windows.Forms.TextBox();
            this.uiLabelAddress2 = new System.Windows.Forms.Label();
            this.uiTextAddress2 = new System.Windows.Forms.TextBox();
            this.uiLabelAddress3 = new System.Windows.Forms.Label();
            this.uiTextAddress3 = new System.Windows.Forms.TextBox();
            this.uiLabelTel = new System.Windows.Forms.Label();
            this.uiTextTel = new System.Windows.Forms.TextBox();
            this.uiLabelFax = new System.Windows.Forms.Label();
            this.uiTextFax = new System.Windows.Forms.TextBox();
            this.uiLabelContactMailAddress = new System.Windows.Forms.Label();
            this.uiTextContactMailAddress = new System.Windows.Forms.TextBox();
            this.uiLabelContactDepartment = new System.Windows.Forms.Label();
            this.uiTextContactDepartment = new System.Windows.Forms.TextBox();
            this.uiLabelContactPosition = new System.Windows.Forms.Label();
            this.uiTextContactPosition = new System.Windows.Forms.TextBox();
            this.uiLabelContactPersonName = new System.Windows.Forms.Label();
            this.uiTextContactPersonName = new System.Windows.Forms.TextBox();
            this.uiLabelAdditionalText01 = new System.Windows.Forms.Label();
            this.uiTextAdditionalText01 = new System.Windows.Forms.TextBox();
            this.uiLabelAdditionalText02 = new System.Windows.Forms.Label();
            this.uiTextAdditionalText02 = new System.Windows.Forms.TextBox();
            this.uiLabelAdditionalText03 = new System.Windows.Forms.Label();
            this.uiTextAdditionalText03 = new System.Windows.Forms.TextBox();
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
            this.uiLabelTitle.Text = "工事情報登録";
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
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(980, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 2;
            this.uiButtonSave.Text = "保存";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiLabelCompany
            // 
            this.uiLabelCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompany.Location = new System.Drawing.Point(15, 70);
            this.uiLabelCompany.Name = "uiLabelCompany";
            this.uiLabelCompany.Size = new System.Drawing.Size(190, 27);
            this.uiLabelCompany.TabIndex = 3;
            this.uiLabelCompany.Text = "事業者";
            this.uiLabelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextCompany
            // 
            this.uiTextCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompany.Location = new System.Drawing.Point(210, 70);
            this.uiTextCompany.ReadOnly = true;
            this.uiTextCompany.Name = "uiTextCompany";
            this.uiTextCompany.Size = new System.Drawing.Size(400, 27);
            this.uiTextCompany.TabIndex = 4;
            // 
            // uiLabelBranchBusiness
            // 
            this.uiLabelBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusiness.Location = new System.Drawing.Point(15, 104);
            this.uiLabelBranchBusiness.Name = "uiLabelBranchBusiness";
            this.uiLabelBranchBusiness.Size = new System.Drawing.Size(190, 27);
            this.uiLabelBranchBusiness.TabIndex = 5;
            this.uiLabelBranchBusiness.Text = "支店・営業所";
            this.uiLabelBranchBusiness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextBranchBusiness
            // 
            this.uiTextBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusiness.Location = new System.Drawing.Point(210, 104);
            this.uiTextBranchBusiness.ReadOnly = true;
            this.uiTextBranchBusiness.Name = "uiTextBranchBusiness";
            this.uiTextBranchBusiness.Size = new System.Drawing.Size(400, 27);
            this.uiTextBranchBusiness.TabIndex = 6;
            // 
            // uiLabelConstructionCode
            // 
            this.uiLabelConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCode.Location = new System.Drawing.Point(15, 138);
            this.uiLabelConstructionCode.Name = "uiLabelConstructionCode";
            this.uiLabelConstructionCode.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionCode.TabIndex = 7;
            this.uiLabelConstructionCode.Text = "工事コード";
            this.uiLabelConstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new System.Drawing.Point(210, 138);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.Size = new System.Drawing.Size(400, 27);
            this.uiTextConstructionCode.TabIndex = 8;
            // 
            // uiLabelApplicationConstructionCode
            // 
            this.uiLabelApplicationConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelApplicationConstructionCode.Location = new System.Drawing.Point(15, 172);
            this.uiLabelApplicationConstructionCode.Name = "uiLabelApplicationConstructionCode";
            this.uiLabelApplicationConstructionCode.Size = new System.Drawing.Size(190, 27);
            this.uiLabelApplicationConstructionCode.TabIndex = 9;
            this.uiLabelApplicationConstructionCode.Text = "電子申請工事コード";
            this.uiLabelApplicationConstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextApplicationConstructionCode
            // 
            this.uiTextApplicationConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextApplicationConstructionCode.Location = new System.Drawing.Point(210, 172);
            this.uiTextApplicationConstructionCode.Name = "uiTextApplicationConstructionCode";
            this.uiTextApplicationConstructionCode.Size = new System.Drawing.Size(400, 27);
            this.uiTextApplicationConstructionCode.TabIndex = 10;
            // 
            // uiLabelConstructionName
            // 
            this.uiLabelConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionName.Location = new System.Drawing.Point(15, 206);
            this.uiLabelConstructionName.Name = "uiLabelConstructionName";
            this.uiLabelConstructionName.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionName.TabIndex = 11;
            this.uiLabelConstructionName.Text = "工事名";
            this.uiLabelConstructionName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(210, 206);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.Size = new System.Drawing.Size(400, 27);
            this.uiTextConstructionName.TabIndex = 12;
            // 
            // uiLabelConstructionNameAlias
            // 
            this.uiLabelConstructionNameAlias.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionNameAlias.Location = new System.Drawing.Point(15, 240);
            this.uiLabelConstructionNameAlias.Name = "uiLabelConstructionNameAlias";
            this.uiLabelConstructionNameAlias.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionNameAlias.TabIndex = 13;
            this.uiLabelConstructionNameAlias.Text = "工事名(略称)";
            this.uiLabelConstructionNameAlias.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstructionNameAlias
            // 
            this.uiTextConstructionNameAlias.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionNameAlias.Location = new System.Drawing.Point(210, 240);
            this.uiTextConstructionNameAlias.Name = "uiTextConstructionNameAlias";
            this.uiTextConstructionNameAlias.Size = new System.Drawing.Size(400, 27);
            this.uiTextConstructionNameAlias.TabIndex = 14;
            // 
            // uiLabelOwnerName
            // 
            this.uiLabelOwnerName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOwnerName.Location = new System.Drawing.Point(15, 274);
            this.uiLabelOwnerName.Name = "uiLabelOwnerName";
            this.uiLabelOwnerName.Size = new System.Drawing.Size(190, 27);
            this.uiLabelOwnerName.TabIndex = 15;
            this.uiLabelOwnerName.Text = "発注者名";
            this.uiLabelOwnerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextOwnerName
            // 
            this.uiTextOwnerName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOwnerName.Location = new System.Drawing.Point(210, 274);
            this.uiTextOwnerName.Name = "uiTextOwnerName";
            this.uiTextOwnerName.Size = new System.Drawing.Size(400, 27);
            this.uiTextOwnerName.TabIndex = 16;
            // 
            // uiLabelContractorName
            // 
            this.uiLabelContractorName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContractorName.Location = new System.Drawing.Point(15, 308);
            this.uiLabelContractorName.Name = "uiLabelContractorName";
            this.uiLabelContractorName.Size = new System.Drawing.Size(190, 27);
            this.uiLabelContractorName.TabIndex = 17;
            this.uiLabelContractorName.Text = "元請名";
            this.uiLabelContractorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextContractorName
            // 
            this.uiTextContractorName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContractorName.Location = new System.Drawing.Point(210, 308);
            this.uiTextContractorName.Name = "uiTextContractorName";
            this.uiTextContractorName.Size = new System.Drawing.Size(400, 27);
            this.uiTextContractorName.TabIndex = 18;
            // 
            // uiLabelContractorType
            // 
            this.uiLabelContractorType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContractorType.Location = new System.Drawing.Point(15, 342);
            this.uiLabelContractorType.Name = "uiLabelContractorType";
            this.uiLabelContractorType.Size = new System.Drawing.Size(190, 27);
            this.uiLabelContractorType.TabIndex = 19;
            this.uiLabelContractorType.Text = "元請区分";
            this.uiLabelContractorType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboContractorType
            // 
            this.uiComboContractorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboContractorType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboContractorType.Location = new System.Drawing.Point(210, 342);
            this.uiComboContractorType.Name = "uiComboContractorType";
            this.uiComboContractorType.Size = new System.Drawing.Size(400, 27);
            this.uiComboContractorType.TabIndex = 20;
            // 
            // uiLabelConstructionStartingDate
            // 
            this.uiLabelConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionStartingDate.Location = new System.Drawing.Point(15, 376);
            this.uiLabelConstructionStartingDate.Name = "uiLabelConstructionStartingDate";
            this.uiLabelConstructionStartingDate.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionStartingDate.TabIndex = 21;
            this.uiLabelConstructionStartingDate.Text = "工事開始日";
            this.uiLabelConstructionStartingDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.Location = new System.Drawing.Point(210, 376);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.Size = new System.Drawing.Size(400, 27);
            this.uiTextConstructionStartingDate.TabIndex = 22;
            // 
            // uiLabelConstructionCompletionDate
            // 
            this.uiLabelConstructionCompletionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCompletionDate.Location = new System.Drawing.Point(15, 410);
            this.uiLabelConstructionCompletionDate.Name = "uiLabelConstructionCompletionDate";
            this.uiLabelConstructionCompletionDate.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionCompletionDate.TabIndex = 23;
            this.uiLabelConstructionCompletionDate.Text = "工事完了日";
            this.uiLabelConstructionCompletionDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstructionCompletionDate
            // 
            this.uiTextConstructionCompletionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCompletionDate.Location = new System.Drawing.Point(210, 410);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.Size = new System.Drawing.Size(400, 27);
            this.uiTextConstructionCompletionDate.TabIndex = 24;
            // 
            // uiLabelReportType
            // 
            this.uiLabelReportType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportType.Location = new System.Drawing.Point(15, 444);
            this.uiLabelReportType.Name = "uiLabelReportType";
            this.uiLabelReportType.Size = new System.Drawing.Size(190, 27);
            this.uiLabelReportType.TabIndex = 25;
            this.uiLabelReportType.Text = "報告様式";
            this.uiLabelReportType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboReportType
            // 
            this.uiComboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboReportType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboReportType.Location = new System.Drawing.Point(210, 444);
            this.uiComboReportType.Name = "uiComboReportType";
            this.uiComboReportType.Size = new System.Drawing.Size(400, 27);
            this.uiComboReportType.TabIndex = 26;
            // 
            // uiLabelCutoffDate
            // 
            this.uiLabelCutoffDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCutoffDate.Location = new System.Drawing.Point(15, 478);
            this.uiLabelCutoffDate.Name = "uiLabelCutoffDate";
            this.uiLabelCutoffDate.Size = new System.Drawing.Size(190, 27);
            this.uiLabelCutoffDate.TabIndex = 27;
            this.uiLabelCutoffDate.Text = "締日";
            this.uiLabelCutoffDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextCutoffDate
            // 
            this.uiTextCutoffDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCutoffDate.Location = new System.Drawing.Point(210, 478);
            this.uiTextCutoffDate.Name = "uiTextCutoffDate";
            this.uiTextCutoffDate.Size = new System.Drawing.Size(400, 27);
            this.uiTextCutoffDate.TabIndex = 28;
            // 
            // uiLabelConstructionStatus
            // 
            this.uiLabelConstructionStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionStatus.Location = new System.Drawing.Point(15, 512);
            this.uiLabelConstructionStatus.Name = "uiLabelConstructionStatus";
            this.uiLabelConstructionStatus.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionStatus.TabIndex = 29;
            this.uiLabelConstructionStatus.Text = "工事状況";
            this.uiLabelConstructionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboConstructionStatus
            // 
            this.uiComboConstructionStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboConstructionStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboConstructionStatus.Location = new System.Drawing.Point(210, 512);
            this.uiComboConstructionStatus.Name = "uiComboConstructionStatus";
            this.uiComboConstructionStatus.Size = new System.Drawing.Size(400, 27);
            this.uiComboConstructionStatus.TabIndex = 30;
            // 
            // uiLabelElectronicApplicationStatus
            // 
            this.uiLabelElectronicApplicationStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelElectronicApplicationStatus.Location = new System.Drawing.Point(15, 546);
            this.uiLabelElectronicApplicationStatus.Name = "uiLabelElectronicApplicationStatus";
            this.uiLabelElectronicApplicationStatus.Size = new System.Drawing.Size(190, 27);
            this.uiLabelElectronicApplicationStatus.TabIndex = 31;
            this.uiLabelElectronicApplicationStatus.Text = "電子申請";
            this.uiLabelElectronicApplicationStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboElectronicApplicationStatus
            // 
            this.uiComboElectronicApplicationStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboElectronicApplicationStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboElectronicApplicationStatus.Location = new System.Drawing.Point(210, 546);
            this.uiComboElectronicApplicationStatus.Name = "uiComboElectronicApplicationStatus";
            this.uiComboElectronicApplicationStatus.Size = new System.Drawing.Size(400, 27);
            this.uiComboElectronicApplicationStatus.TabIndex = 32;
            // 
            // uiLabelMultipleConstructionAggregationStatus
            // 
            this.uiLabelMultipleConstructionAggregationStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelMultipleConstructionAggregationStatus.Location = new System.Drawing.Point(15, 580);
            this.uiLabelMultipleConstructionAggregationStatus.Name = "uiLabelMultipleConstructionAggregationStatus";
            this.uiLabelMultipleConstructionAggregationStatus.Size = new System.Drawing.Size(190, 27);
            this.uiLabelMultipleConstructionAggregationStatus.TabIndex = 33;
            this.uiLabelMultipleConstructionAggregationStatus.Text = "複数工事集約";
            this.uiLabelMultipleConstructionAggregationStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboMultipleConstructionAggregationStatus
            // 
            this.uiComboMultipleConstructionAggregationStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboMultipleConstructionAggregationStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboMultipleConstructionAggregationStatus.Location = new System.Drawing.Point(210, 580);
            this.uiComboMultipleConstructionAggregationStatus.Name = "uiComboMultipleConstructionAggregationStatus";
            this.uiComboMultipleConstructionAggregationStatus.Size = new System.Drawing.Size(400, 27);
            this.uiComboMultipleConstructionAggregationStatus.TabIndex = 34;
            // 
            // uiLabelJvStatus
            // 
            this.uiLabelJvStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelJvStatus.Location = new System.Drawing.Point(625, 70);
            this.uiLabelJvStatus.Name = "uiLabelJvStatus";
            this.uiLabelJvStatus.Size = new System.Drawing.Size(190, 27);
            this.uiLabelJvStatus.TabIndex = 35;
            this.uiLabelJvStatus.Text = "JV区分";
            this.uiLabelJvStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboJvStatus
            // 
            this.uiComboJvStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboJvStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboJvStatus.Location = new System.Drawing.Point(820, 70);
            this.uiComboJvStatus.Name = "uiComboJvStatus";
            this.uiComboJvStatus.Size = new System.Drawing.Size(430, 27);
            this.uiComboJvStatus.TabIndex = 36;
            // 
            // uiLabelJvName
            // 
            this.uiLabelJvName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelJvName.Location = new System.Drawing.Point(625, 104);
            this.uiLabelJvName.Name = "uiLabelJvName";
            this.uiLabelJvName.Size = new System.Drawing.Size(190, 27);
            this.uiLabelJvName.TabIndex = 37;
            this.uiLabelJvName.Text = "JV名";
            this.uiLabelJvName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextJvName
            // 
            this.uiTextJvName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextJvName.Location = new System.Drawing.Point(820, 104);
            this.uiTextJvName.Name = "uiTextJvName";
            this.uiTextJvName.Size = new System.Drawing.Size(430, 27);
            this.uiTextJvName.TabIndex = 38;
            // 
            // uiLabelSiteId
            // 
            this.uiLabelSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSiteId.Location = new System.Drawing.Point(625, 138);
            this.uiLabelSiteId.Name = "uiLabelSiteId";
            this.uiLabelSiteId.Size = new System.Drawing.Size(190, 27);
            this.uiLabelSiteId.TabIndex = 39;
            this.uiLabelSiteId.Text = "現場ID";
            this.uiLabelSiteId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextSiteId
            // 
            this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSiteId.Location = new System.Drawing.Point(820, 138);
            this.uiTextSiteId.Name = "uiTextSiteId";
            this.uiTextSiteId.Size = new System.Drawing.Size(430, 27);
            this.uiTextSiteId.TabIndex = 40;
            // 
            // uiLabelConstructionCompanyNameAlias
            // 
            this.uiLabelConstructionCompanyNameAlias.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCompanyNameAlias.Location = new System.Drawing.Point(625, 172);
            this.uiLabelConstructionCompanyNameAlias.Name = "uiLabelConstructionCompanyNameAlias";
            this.uiLabelConstructionCompanyNameAlias.Size = new System.Drawing.Size(190, 27);
            this.uiLabelConstructionCompanyNameAlias.TabIndex = 41;
            this.uiLabelConstructionCompanyNameAlias.Text = "施工会社名(略称)";
            this.uiLabelConstructionCompanyNameAlias.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextConstructionCompanyNameAlias
            // 
            this.uiTextConstructionCompanyNameAlias.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCompanyNameAlias.Location = new System.Drawing.Point(820, 172);
            this.uiTextConstructionCompanyNameAlias.Name = "uiTextConstructionCompanyNameAlias";
            this.uiTextConstructionCompanyNameAlias.Size = new System.Drawing.Size(430, 27);
            this.uiTextConstructionCompanyNameAlias.TabIndex = 42;
            // 
            // uiLabelPostCode
            // 
            this.uiLabelPostCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPostCode.Location = new System.Drawing.Point(625, 206);
            this.uiLabelPostCode.Name = "uiLabelPostCode";
            this.uiLabelPostCode.Size = new System.Drawing.Size(190, 27);
            this.uiLabelPostCode.TabIndex = 43;
            this.uiLabelPostCode.Text = "郵便番号";
            this.uiLabelPostCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextPostCode
            // 
            this.uiTextPostCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPostCode.Location = new System.Drawing.Point(820, 206);
            this.uiTextPostCode.Name = "uiTextPostCode";
            this.uiTextPostCode.Size = new System.Drawing.Size(430, 27);
            this.uiTextPostCode.TabIndex = 44;
            // 
            // uiLabelPrefecture
            // 
            this.uiLabelPrefecture.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrefecture.Location = new System.Drawing.Point(625, 240);
            this.uiLabelPrefecture.Name = "uiLabelPrefecture";
            this.uiLabelPrefecture.Size = new System.Drawing.Size(190, 27);
            this.uiLabelPrefecture.TabIndex = 45;
            this.uiLabelPrefecture.Text = "都道府県";
            this.uiLabelPrefecture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextPrefecture
            // 
            this.uiTextPrefecture.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPrefecture.Location = new System.Drawing.Point(820, 240);
            this.uiTextPrefecture.Name = "uiTextPrefecture";
            this.uiTextPrefecture.Size = new System.Drawing.Size(430, 27);
            this.uiTextPrefecture.TabIndex = 46;
            // 
            // uiLabelAddress1
            // 
            this.uiLabelAddress1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAddress1.Location = new System.Drawing.Point(625, 274);
            this.uiLabelAddress1.Name = "uiLabelAddress1";
            this.uiLabelAddress1.Size = new System.Drawing.Size(190, 27);
            this.uiLabelAddress1.TabIndex = 47;
            this.uiLabelAddress1.Text = "住所1";
            this.uiLabelAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextAddress1
            // 
            this.uiTextAddress1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAddress1.Location = new System.Drawing.Point(820, 274);
            this.uiTextAddress1.Name = "uiTextAddress1";
            this.uiTextAddress1.Size = new System.Drawing.Size(430, 27);
            this.uiTextAddress1.TabIndex = 48;
            // 
            // uiLabelAddress2
            // 
            this.uiLabelAddress2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAddress2.Location = new System.Drawing.Point(625, 308);
            this.uiLabelAddress2.Name = "uiLabelAddress2";
            this.uiLabelAddress2.Size = new System.Drawing.Size(190, 27);
            this.uiLabelAddress2.TabIndex = 49;
            this.uiLabelAddress2.Text = "住所2";
            this.uiLabelAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextAddress2
            // 
            this.uiTextAddress2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAddress2.Location = new System.Drawing.Point(820, 308);
            this.uiTextAddress2.Name = "uiTextAddress2";
            this.uiTextAddress2.Size = new System.Drawing.Size(430, 27);
            this.uiTextAddress2.TabIndex = 50;
            // 
            // uiLabelAddress3
            // 
            this.uiLabelAddress3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAddress3.Location = new System.Drawing.Point(625, 342);
            this.uiLabelAddress3.Name = "uiLabelAddress3";
            this.uiLabelAddress3.Size = new System.Drawing.Size(190, 27);
            this.uiLabelAddress3.TabIndex = 51;
            this.uiLabelAddress3.Text = "住所3";
            this.uiLabelAddress3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextAddress3
            // 
            this.uiTextAddress3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAddress3.Location = new System.Drawing.Point(820, 342);
            this.uiTextAddress3.Name = "uiTextAddress3";
            this.uiTextAddress3.Size = new System.Drawing.Size(430, 27);
            this.uiTextAddress3.TabIndex = 52;
            // 
            // uiLabelTel
            // 
            this.uiLabelTel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTel.Location = new System.Drawing.Point(625, 376);
            this.uiLabelTel.Name = "uiLabelTel";
            this.uiLabelTel.Size = new System.Drawing.Size(190, 27);
            this.uiLabelTel.TabIndex = 53;
            this.uiLabelTel.Text = "電話番号";
            this.uiLabelTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextTel
            // 
            this.uiTextTel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTel.Location = new System.Drawing.Point(820, 376);
            this.uiTextTel.Name = "uiTextTel";
            this.uiTextTel.Size = new System.Drawing.Size(430, 27);
            this.uiTextTel.TabIndex = 54;
            // 
            // uiLabelFax
            // 
            this.uiLabelFax.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFax.Location = new System.Drawing.Point(625, 410);
            this.uiLabelFax.Name = "uiLabelFax";
            this.uiLabelFax.Size = new System.Drawing.Size(190, 27);
            this.uiLabelFax.TabIndex = 55;
            this.uiLabelFax.Text = "FAX番号";
            this.uiLabelFax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextFax
            // 
            this.uiTextFax.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFax.Location = new System.Drawing.Point(820, 410);
            this.uiTextFax.Name = "uiTextFax";
            this.uiTextFax.Size = new System.Drawing.Size(430, 27);
            this.uiTextFax.TabIndex = 56;
            // 
            // uiLabelContactMailAddress
            // 
            this.uiLabelContactMailAddress.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactMailAddress.Location = new System.Drawing.Point(625, 444);
            this.uiLabelContactMailAddress.Name = "uiLabelContactMailAddress";
            this.uiLabelContactMailAddress.Size = new System.Drawing.Size(190, 27);
            this.uiLabelContactMailAddress.TabIndex = 57;
            this.uiLabelContactMailAddress.Text = "メールアドレス";
            this.uiLabelContactMailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextContactMailAddress
            // 
            this.uiTextContactMailAddress.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactMailAddress.Location = new System.Drawing.Point(820, 444);
            this.uiTextContactMailAddress.Name = "uiTextContactMailAddress";
            this.uiTextContactMailAddress.Size = new System.Drawing.Size(430, 27);
            this.uiTextContactMailAddress.TabIndex = 58;
            // 
            // uiLabelContactDepartment
            // 
            this.uiLabelContactDepartment.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactDepartment.Location = new System.Drawing.Point(625, 478);
            this.uiLabelContactDepartment.Name = "uiLabelContactDepartment";
            this.uiLabelContactDepartment.Size = new System.Drawing.Size(190, 27);
            this.uiLabelContactDepartment.TabIndex = 59;
            this.uiLabelContactDepartment.Text = "担当部署";
            this.uiLabelContactDepartment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextContactDepartment
            // 
            this.uiTextContactDepartment.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactDepartment.Location = new System.Drawing.Point(820, 478);
            this.uiTextContactDepartment.Name = "uiTextContactDepartment";
            this.uiTextContactDepartment.Size = new System.Drawing.Size(430, 27);
            this.uiTextContactDepartment.TabIndex = 60;
            // 
            // uiLabelContactPosition
            // 
            this.uiLabelContactPosition.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactPosition.Location = new System.Drawing.Point(625, 512);
            this.uiLabelContactPosition.Name = "uiLabelContactPosition";
            this.uiLabelContactPosition.Size = new System.Drawing.Size(190, 27);
            this.uiLabelContactPosition.TabIndex = 61;
            this.uiLabelContactPosition.Text = "担当者役職";
            this.uiLabelContactPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextContactPosition
            // 
            this.uiTextContactPosition.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactPosition.Location = new System.Drawing.Point(820, 512);
            this.uiTextContactPosition.Name = "uiTextContactPosition";
            this.uiTextContactPosition.Size = new System.Drawing.Size(430, 27);
            this.uiTextContactPosition.TabIndex = 62;
            // 
            // uiLabelContactPersonName
            // 
            this.uiLabelContactPersonName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactPersonName.Location = new System.Drawing.Point(625, 546);
            this.uiLabelContactPersonName.Name = "uiLabelContactPersonName";
            this.uiLabelContactPersonName.Size = new System.Drawing.Size(190, 27);
            this.uiLabelContactPersonName.TabIndex = 63;
            this.uiLabelContactPersonName.Text = "担当者名";
            this.uiLabelContactPersonName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextContactPersonName
            // 
            this.uiTextContactPersonName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactPersonName.Location = new System.Drawing.Point(820, 546);
            this.uiTextContactPersonName.Name = "uiTextContactPersonName";
            this.uiTextContactPersonName.Size = new System.Drawing.Size(430, 27);
            this.uiTextContactPersonName.TabIndex = 64;
            // 
            // uiLabelAdditionalText01
            // 
            this.uiLabelAdditionalText01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAdditionalText01.Location = new System.Drawing.Point(625, 580);
            this.uiLabelAdditionalText01.Name = "uiLabelAdditionalText01";
            this.uiLabelAdditionalText01.Size = new System.Drawing.Size(190, 27);
            this.uiLabelAdditionalText01.TabIndex = 65;
            this.uiLabelAdditionalText01.Text = "追加項目1";
            this.uiLabelAdditionalText01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextAdditionalText01
            // 
            this.uiTextAdditionalText01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdditionalText01.Location = new System.Drawing.Point(820, 580);
            this.uiTextAdditionalText01.Name = "uiTextAdditionalText01";
            this.uiTextAdditionalText01.Size = new System.Drawing.Size(430, 27);
            this.uiTextAdditionalText01.TabIndex = 66;
            // 
            // uiLabelAdditionalText02
            // 
            this.uiLabelAdditionalText02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAdditionalText02.Location = new System.Drawing.Point(625, 614);
            this.uiLabelAdditionalText02.Name = "uiLabelAdditionalText02";
            this.uiLabelAdditionalText02.Size = new System.Drawing.Size(190, 27);
            this.uiLabelAdditionalText02.TabIndex = 67;
            this.uiLabelAdditionalText02.Text = "追加項目2";
            this.uiLabelAdditionalText02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextAdditionalText02
            // 
            this.uiTextAdditionalText02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdditionalText02.Location = new System.Drawing.Point(820, 614);
            this.uiTextAdditionalText02.Name = "uiTextAdditionalText02";
            this.uiTextAdditionalText02.Size = new System.Drawing.Size(430, 27);
            this.uiTextAdditionalText02.TabIndex = 68;
            // 
            // uiLabelAdditionalText03
            // 
            this.uiLabelAdditionalText03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAdditionalText03.Location = new System.Drawing.Point(625, 648);
            this.uiLabelAdditionalText03.Name = "uiLabelAdditionalText03";
            this.uiLabelAdditionalText03.Size = new System.Drawing.Size(190, 27);
            this.uiLabelAdditionalText03.TabIndex = 69;
            this.uiLabelAdditionalText03.Text = "追加項目3";
            this.uiLabelAdditionalText03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextAdditionalText03
            // 
            this.uiTextAdditionalText03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdditionalText03.Location = new System.Drawing.Point(820, 648);
            this.uiTextAdditionalText03.Name = "uiTextAdditionalText03";
            this.uiTextAdditionalText03.Size = new System.Drawing.Size(430, 27);
            this.uiTextAdditionalText03.TabIndex = 70;
            // 
            // ConstructionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 700);
            this.Controls.Add(this.uiTextAdditionalText03);
            this.Controls.Add(this.uiLabelAdditionalText03);
            this.Controls.Add(this.uiTextAdditionalText02);
            this.Controls.Add(this.uiLabelAdditionalText02);
            this.Controls.Add(this.uiTextAdditionalText01);
            this.Controls.Add(this.uiLabelAdditionalText01);
            this.Controls.Add(this.uiTextContactPersonName);
            this.Controls.Add(this.uiLabelContactPersonName);
            this.Controls.Add(this.uiTextContactPosition);
            this.Controls.Add(this.uiLabelContactPosition);
            this.Controls.Add(this.uiTextContactDepartment);
            this.Controls.Add(this.uiLabelContactDepartment);
            this.Controls.Add(this.uiTextContactMailAddress);
            this.Controls.Add(this.uiLabelContactMailAddress);
            this.Controls.Add(this.uiTextFax);
            this.Controls.Add(this.uiLabelFax);
            this.Controls.Add(this.uiTextTel);
            this.Controls.Add(this.uiLabelTel);
            this.Controls.Add(this.uiTextAddress3);
            this.Controls.Add(this.uiLabelAddress3);
            this.Controls.Add(this.uiTextAddress2);
            this.Controls.Add(this.uiLabelAddress2);
            this.Controls.Add(this.uiTextAddress1);
            this.Controls.Add(this.uiLabelAddress1);
            this.Controls.Add(this.uiTextPrefecture);
            this.Controls.Add(this.uiLabelPrefecture);
            this.Controls.Add(this.uiTextPostCode);
            this.Controls.Add(this.uiLabelPostCode);
            this.Controls.Add(this.uiTextConstructionCompanyNameAlias);
            this.Controls.Add(this.uiLabelConstructionCompanyNameAlias);
            this.Controls.Add(this.uiTextSiteId);
            this.Controls.Add(this.uiLabelSiteId);
            this.Controls.Add(this.uiTextJvName);
            this.Controls.Add(this.uiLabelJvName);
            this.Controls.Add(this.uiComboJvStatus);
            this.Controls.Add(this.uiLabelJvStatus);
            this.Controls.Add(this.uiComboMultipleConstructionAggregationStatus);
            this.Controls.Add(this.uiLabelMultipleConstructionAggregationStatus);
            this.Controls.Add(this.uiComboElectronicApplicationStatus);
            this.Controls.Add(this.uiLabelElectronicApplicationStatus);
            this.Controls.Add(this.uiComboConstructionStatus);
            this.Controls.Add(this.uiLabelConstructionStatus);
            this.Controls.Add(this.uiTextCutoffDate);
            this.Controls.Add(this.uiLabelCutoffDate);
            this.Controls.Add(this.uiComboReportType);
            this.Controls.Add(this.uiLabelReportType);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.uiLabelConstructionCompletionDate);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.uiLabelConstructionStartingDate);
            this.Controls.Add(this.uiComboContractorType);
            this.Controls.Add(this.uiLabelContractorType);
            this.Controls.Add(this.uiTextContractorName);
            this.Controls.Add(this.uiLabelContractorName);
            this.Controls.Add(this.uiTextOwnerName);
            this.Controls.Add(this.uiLabelOwnerName);
            this.Controls.Add(this.uiTextConstructionNameAlias);
            this.Controls.Add(this.uiLabelConstructionNameAlias);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiLabelConstructionName);
            this.Controls.Add(this.uiTextApplicationConstructionCode);
            this.Controls.Add(this.uiLabelApplicationConstructionCode);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.uiLabelConstructionCode);
            this.Controls.Add(this.uiTextBranchBusiness);
            this.Controls.Add(this.uiLabelBranchBusiness);
            this.Controls.Add(this.uiTextCompany);
            this.Controls.Add(this.uiLabelCompany);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "ConstructionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 工事情報登録";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructionForm_FormClosing);
            this.Load += new System.EventHandler(this.ConstructionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.Label uiLabelCompany;
        private System.Windows.Forms.TextBox uiTextCompany;
        private System.Windows.Forms.Label uiLabelBranchBusiness;
        private System.Windows.Forms.TextBox uiTextBranchBusiness;
        private System.Windows.Forms.Label uiLabelConstructionCode;
        private System.Windows.Forms.TextBox uiTextConstructionCode;
        private System.Windows.Forms.Label uiLabelApplicationConstructionCode;
        private System.Windows.Forms.TextBox uiTextApplicationConstructionCode;
        private System.Windows.Forms.Label uiLabelConstructionName;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.Label uiLabelConstructionNameAlias;
        private System.Windows.Forms.TextBox uiTextConstructionNameAlias;
        private System.Windows.Forms.Label uiLabelOwnerName;
        private System.Windows.Forms.TextBox uiTextOwnerName;
        private System.Windows.Forms.Label uiLabelContractorName;
        private System.Windows.Forms.TextBox uiTextContractorName;
        private System.Windows.Forms.Label uiLabelContractorType;
        private System.Windows.Forms.ComboBox uiComboContractorType;
        private System.Windows.Forms.Label uiLabelConstructionStartingDate;
        private System.Windows.Forms.TextBox uiTextConstructionStartingDate;
        private System.Windows.Forms.Label uiLabelConstructionCompletionDate;
        private System.Windows.Forms.TextBox uiTextConstructionCompletionDate;
        private System.Windows.Forms.Label uiLabelReportType;
        private System.Windows.Forms.ComboBox uiComboReportType;
        private System.Windows.Forms.Label uiLabelCutoffDate;
        private System.Windows.Forms.TextBox uiTextCutoffDate;
        private System.Windows.Forms.Label uiLabelConstructionStatus;
        private System.Windows.Forms.ComboBox uiComboConstructionStatus;
        private System.Windows.Forms.Label uiLabelElectronicApplicationStatus;
        private System.Windows.Forms.ComboBox uiComboElectronicApplicationStatus;
        private System.Windows.Forms.Label uiLabelMultipleConstructionAggregationStatus;
        private System.Windows.Forms.ComboBox uiComboMultipleConstructionAggregationStatus;
        private System.Windows.Forms.Label uiLabelJvStatus;
        private System.Windows.Forms.ComboBox uiComboJvStatus;
        private System.Windows.Forms.Label uiLabelJvName;
        private System.Windows.Forms.TextBox uiTextJvName;
        private System.Windows.Forms.Label uiLabelSiteId;
        private System.Windows.Forms.TextBox uiTextSiteId;
        private System.Windows.Forms.Label uiLabelConstructionCompanyNameAlias;
        private System.Windows.Forms.TextBox uiTextConstructionCompanyNameAlias;
        private System.Windows.Forms.Label uiLabelPostCode;
        private System.Windows.Forms.TextBox uiTextPostCode;
        private System.Windows.Forms.Label uiLabelPrefecture;
        private System.Windows.Forms.TextBox uiTextPrefecture;
        private System.Windows.Forms.Label uiLabelAddress1;
        private System.Windows.Forms.TextBox uiTextAddress1;
        private System.Windows.Forms.Label uiLabelAddress2;
        private System.Windows.Forms.TextBox uiTextAddress2;
        private System.Windows.Forms.Label uiLabelAddress3;
        private System.Windows.Forms.TextBox uiTextAddress3;
        private System.Windows.Forms.Label uiLabelTel;
        private System.Windows.Forms.TextBox uiTextTel;
        private System.Windows.Forms.Label uiLabelFax;
        private System.Windows.Forms.TextBox uiTextFax;
        private System.Windows.Forms.Label uiLabelContactMailAddress;
        private System.Windows.Forms.TextBox uiTextContactMailAddress;
        private System.Windows.Forms.Label uiLabelContactDepartment;
        private System.Windows.Forms.TextBox uiTextContactDepartment;
        private System.Windows.Forms.Label uiLabelContactPosition;
        private System.Windows.Forms.TextBox uiTextContactPosition;
        private System.Windows.Forms.Label uiLabelContactPersonName;
        private System.Windows.Forms.TextBox uiTextContactPersonName;
        private System.Windows.Forms.Label uiLabelAdditionalText01;
        private System.Windows.Forms.TextBox uiTextAdditionalText01;
        private System.Windows.Forms.Label uiLabelAdditionalText02;
        private System.Windows.Forms.TextBox uiTextAdditionalText02;
        private System.Windows.Forms.Label uiLabelAdditionalText03;
        private System.Windows.Forms.TextBox uiTextAdditionalText03;
    }
}
