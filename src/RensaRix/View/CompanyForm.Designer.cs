using System.ComponentModel;
using System.Windows.Forms;

namespace RensaRix.View
{
    partial class CompanyForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.uiLabelCompanyType = new System.Windows.Forms.Label();
            this.uiComboCompanyType = new System.Windows.Forms.ComboBox();
            this.uiLabelKyosaiKeiyakuCode = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuCode = new System.Windows.Forms.TextBox();
            this.uiLabelBranchCode = new System.Windows.Forms.Label();
            this.uiTextBranchCode = new System.Windows.Forms.TextBox();
            this.uiLabelBranchBusinessCode = new System.Windows.Forms.Label();
            this.uiTextBranchBusinessCode = new System.Windows.Forms.TextBox();
            this.uiLabelCorporateNumber = new System.Windows.Forms.Label();
            this.uiTextCorporateNumber = new System.Windows.Forms.TextBox();
            this.uiLabelCcusCompanyId = new System.Windows.Forms.Label();
            this.uiTextCcusCompanyId = new System.Windows.Forms.TextBox();
            this.uiLabelKyosaiKeiyakuName = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiLabelCompanyNameAlias = new System.Windows.Forms.Label();
            this.uiTextCompanyNameAlias = new System.Windows.Forms.TextBox();
            this.uiLabelPostCode1 = new System.Windows.Forms.Label();
            this.uiTextPostCode1 = new System.Windows.Forms.TextBox();
            this.uiTextPostCode2 = new System.Windows.Forms.TextBox();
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
            this.uiLabelContactDepartment = new System.Windows.Forms.Label();
            this.uiTextContactDepartment = new System.Windows.Forms.TextBox();
            this.uiLabelContactPosition = new System.Windows.Forms.Label();
            this.uiTextContactPosition = new System.Windows.Forms.TextBox();
            this.uiLabelContactPersonName = new System.Windows.Forms.Label();
            this.uiTextContactPersonName = new System.Windows.Forms.TextBox();
            this.uiLabelContactMailAddress = new System.Windows.Forms.Label();
            this.uiTextContactMailAddress = new System.Windows.Forms.TextBox();
            this.uiLabelReportType = new System.Windows.Forms.Label();
            this.uiComboReportType = new System.Windows.Forms.ComboBox();
            this.uiLabelCutoffDate = new System.Windows.Forms.Label();
            this.uiComboCutoffDate = new System.Windows.Forms.ComboBox();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uiLabelCompanyType
            // 
            this.uiLabelCompanyType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompanyType.Location = new System.Drawing.Point(20, 23);
            this.uiLabelCompanyType.Name = "uiLabelCompanyType";
            this.uiLabelCompanyType.Size = new System.Drawing.Size(180, 16);
            this.uiLabelCompanyType.TabIndex = 100;
            this.uiLabelCompanyType.Text = "会社区分";
            // 
            // uiComboCompanyType
            // 
            this.uiComboCompanyType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboCompanyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboCompanyType.Location = new System.Drawing.Point(210, 20);
            this.uiComboCompanyType.Name = "uiComboCompanyType";
            this.uiComboCompanyType.Size = new System.Drawing.Size(200, 23);
            this.uiComboCompanyType.TabIndex = 0;
            // 
            // uiLabelKyosaiKeiyakuCode
            // 
            this.uiLabelKyosaiKeiyakuCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelKyosaiKeiyakuCode.Location = new System.Drawing.Point(20, 53);
            this.uiLabelKyosaiKeiyakuCode.Name = "uiLabelKyosaiKeiyakuCode";
            this.uiLabelKyosaiKeiyakuCode.Size = new System.Drawing.Size(180, 16);
            this.uiLabelKyosaiKeiyakuCode.TabIndex = 101;
            this.uiLabelKyosaiKeiyakuCode.Text = "共済契約者番号";
            // 
            // uiTextKyosaiKeiyakuCode
            // 
            this.uiTextKyosaiKeiyakuCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuCode.Location = new System.Drawing.Point(210, 50);
            this.uiTextKyosaiKeiyakuCode.Name = "uiTextKyosaiKeiyakuCode";
            this.uiTextKyosaiKeiyakuCode.Size = new System.Drawing.Size(120, 23);
            this.uiTextKyosaiKeiyakuCode.TabIndex = 1;
            this.uiTextKyosaiKeiyakuCode.Validated += new System.EventHandler(this.UiTextKyosaiKeiyakuCode_Validated);
            // 
            // uiLabelBranchCode
            // 
            this.uiLabelBranchCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchCode.Location = new System.Drawing.Point(20, 83);
            this.uiLabelBranchCode.Name = "uiLabelBranchCode";
            this.uiLabelBranchCode.Size = new System.Drawing.Size(180, 16);
            this.uiLabelBranchCode.TabIndex = 102;
            this.uiLabelBranchCode.Text = "支店コード";
            // 
            // uiTextBranchCode
            // 
            this.uiTextBranchCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchCode.Location = new System.Drawing.Point(210, 80);
            this.uiTextBranchCode.Name = "uiTextBranchCode";
            this.uiTextBranchCode.Size = new System.Drawing.Size(60, 23);
            this.uiTextBranchCode.TabIndex = 2;
            // 
            // uiLabelBranchBusinessCode
            // 
            this.uiLabelBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusinessCode.Location = new System.Drawing.Point(20, 113);
            this.uiLabelBranchBusinessCode.Name = "uiLabelBranchBusinessCode";
            this.uiLabelBranchBusinessCode.Size = new System.Drawing.Size(180, 16);
            this.uiLabelBranchBusinessCode.TabIndex = 103;
            this.uiLabelBranchBusinessCode.Text = "業者事業所コード";
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(210, 110);
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(100, 23);
            this.uiTextBranchBusinessCode.TabIndex = 3;
            // 
            // uiLabelCorporateNumber
            // 
            this.uiLabelCorporateNumber.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCorporateNumber.Location = new System.Drawing.Point(20, 143);
            this.uiLabelCorporateNumber.Name = "uiLabelCorporateNumber";
            this.uiLabelCorporateNumber.Size = new System.Drawing.Size(180, 16);
            this.uiLabelCorporateNumber.TabIndex = 104;
            this.uiLabelCorporateNumber.Text = "法人番号";
            // 
            // uiTextCorporateNumber
            // 
            this.uiTextCorporateNumber.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCorporateNumber.Location = new System.Drawing.Point(210, 140);
            this.uiTextCorporateNumber.Name = "uiTextCorporateNumber";
            this.uiTextCorporateNumber.Size = new System.Drawing.Size(160, 23);
            this.uiTextCorporateNumber.TabIndex = 4;
            // 
            // uiLabelCcusCompanyId
            // 
            this.uiLabelCcusCompanyId.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCcusCompanyId.Location = new System.Drawing.Point(20, 173);
            this.uiLabelCcusCompanyId.Name = "uiLabelCcusCompanyId";
            this.uiLabelCcusCompanyId.Size = new System.Drawing.Size(180, 16);
            this.uiLabelCcusCompanyId.TabIndex = 105;
            this.uiLabelCcusCompanyId.Text = "CCUS事業者ID";
            // 
            // uiTextCcusCompanyId
            // 
            this.uiTextCcusCompanyId.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCcusCompanyId.Location = new System.Drawing.Point(210, 170);
            this.uiTextCcusCompanyId.Name = "uiTextCcusCompanyId";
            this.uiTextCcusCompanyId.Size = new System.Drawing.Size(160, 23);
            this.uiTextCcusCompanyId.TabIndex = 5;
            // 
            // uiLabelKyosaiKeiyakuName
            // 
            this.uiLabelKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelKyosaiKeiyakuName.Location = new System.Drawing.Point(20, 203);
            this.uiLabelKyosaiKeiyakuName.Name = "uiLabelKyosaiKeiyakuName";
            this.uiLabelKyosaiKeiyakuName.Size = new System.Drawing.Size(180, 16);
            this.uiLabelKyosaiKeiyakuName.TabIndex = 106;
            this.uiLabelKyosaiKeiyakuName.Text = "事業所名称";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(210, 200);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(400, 23);
            this.uiTextKyosaiKeiyakuName.TabIndex = 6;
            // 
            // uiLabelCompanyNameAlias
            // 
            this.uiLabelCompanyNameAlias.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompanyNameAlias.Location = new System.Drawing.Point(20, 233);
            this.uiLabelCompanyNameAlias.Name = "uiLabelCompanyNameAlias";
            this.uiLabelCompanyNameAlias.Size = new System.Drawing.Size(180, 16);
            this.uiLabelCompanyNameAlias.TabIndex = 107;
            this.uiLabelCompanyNameAlias.Text = "事業所名称（カナ）";
            // 
            // uiTextCompanyNameAlias
            // 
            this.uiTextCompanyNameAlias.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompanyNameAlias.Location = new System.Drawing.Point(210, 230);
            this.uiTextCompanyNameAlias.Name = "uiTextCompanyNameAlias";
            this.uiTextCompanyNameAlias.Size = new System.Drawing.Size(400, 23);
            this.uiTextCompanyNameAlias.TabIndex = 7;
            // 
            // uiLabelPostCode1
            // 
            this.uiLabelPostCode1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPostCode1.Location = new System.Drawing.Point(20, 263);
            this.uiLabelPostCode1.Name = "uiLabelPostCode1";
            this.uiLabelPostCode1.Size = new System.Drawing.Size(180, 16);
            this.uiLabelPostCode1.TabIndex = 108;
            this.uiLabelPostCode1.Text = "郵便番号";
            // 
            // uiTextPostCode1
            // 
            this.uiTextPostCode1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPostCode1.Location = new System.Drawing.Point(210, 260);
            this.uiTextPostCode1.Name = "uiTextPostCode1";
            this.uiTextPostCode1.Size = new System.Drawing.Size(50, 23);
            this.uiTextPostCode1.TabIndex = 8;
            // 
            // uiTextPostCode2
            // 
            this.uiTextPostCode2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPostCode2.Location = new System.Drawing.Point(270, 260);
            this.uiTextPostCode2.Name = "uiTextPostCode2";
            this.uiTextPostCode2.Size = new System.Drawing.Size(60, 23);
            this.uiTextPostCode2.TabIndex = 9;
            // 
            // uiLabelPrefecture
            // 
            this.uiLabelPrefecture.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrefecture.Location = new System.Drawing.Point(20, 293);
            this.uiLabelPrefecture.Name = "uiLabelPrefecture";
            this.uiLabelPrefecture.Size = new System.Drawing.Size(180, 16);
            this.uiLabelPrefecture.TabIndex = 109;
            this.uiLabelPrefecture.Text = "都道府県";
            // 
            // uiTextPrefecture
            // 
            this.uiTextPrefecture.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPrefecture.Location = new System.Drawing.Point(210, 290);
            this.uiTextPrefecture.Name = "uiTextPrefecture";
            this.uiTextPrefecture.Size = new System.Drawing.Size(120, 23);
            this.uiTextPrefecture.TabIndex = 10;
            // 
            // uiLabelAddress1
            // 
            this.uiLabelAddress1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAddress1.Location = new System.Drawing.Point(20, 323);
            this.uiLabelAddress1.Name = "uiLabelAddress1";
            this.uiLabelAddress1.Size = new System.Drawing.Size(180, 16);
            this.uiLabelAddress1.TabIndex = 110;
            this.uiLabelAddress1.Text = "市区郡町村";
            // 
            // uiTextAddress1
            // 
            this.uiTextAddress1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAddress1.Location = new System.Drawing.Point(210, 320);
            this.uiTextAddress1.Name = "uiTextAddress1";
            this.uiTextAddress1.Size = new System.Drawing.Size(400, 23);
            this.uiTextAddress1.TabIndex = 11;
            // 
            // uiLabelAddress2
            // 
            this.uiLabelAddress2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAddress2.Location = new System.Drawing.Point(20, 353);
            this.uiLabelAddress2.Name = "uiLabelAddress2";
            this.uiLabelAddress2.Size = new System.Drawing.Size(180, 16);
            this.uiLabelAddress2.TabIndex = 111;
            this.uiLabelAddress2.Text = "住所2";
            // 
            // uiTextAddress2
            // 
            this.uiTextAddress2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAddress2.Location = new System.Drawing.Point(210, 350);
            this.uiTextAddress2.Name = "uiTextAddress2";
            this.uiTextAddress2.Size = new System.Drawing.Size(400, 23);
            this.uiTextAddress2.TabIndex = 12;
            // 
            // uiLabelAddress3
            // 
            this.uiLabelAddress3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAddress3.Location = new System.Drawing.Point(20, 383);
            this.uiLabelAddress3.Name = "uiLabelAddress3";
            this.uiLabelAddress3.Size = new System.Drawing.Size(180, 16);
            this.uiLabelAddress3.TabIndex = 112;
            this.uiLabelAddress3.Text = "住所3（建物名等）";
            // 
            // uiTextAddress3
            // 
            this.uiTextAddress3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAddress3.Location = new System.Drawing.Point(210, 380);
            this.uiTextAddress3.Name = "uiTextAddress3";
            this.uiTextAddress3.Size = new System.Drawing.Size(400, 23);
            this.uiTextAddress3.TabIndex = 13;
            // 
            // uiLabelTel
            // 
            this.uiLabelTel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTel.Location = new System.Drawing.Point(20, 413);
            this.uiLabelTel.Name = "uiLabelTel";
            this.uiLabelTel.Size = new System.Drawing.Size(180, 16);
            this.uiLabelTel.TabIndex = 113;
            this.uiLabelTel.Text = "電話番号";
            // 
            // uiTextTel
            // 
            this.uiTextTel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTel.Location = new System.Drawing.Point(210, 410);
            this.uiTextTel.Name = "uiTextTel";
            this.uiTextTel.Size = new System.Drawing.Size(160, 23);
            this.uiTextTel.TabIndex = 14;
            // 
            // uiLabelFax
            // 
            this.uiLabelFax.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFax.Location = new System.Drawing.Point(20, 443);
            this.uiLabelFax.Name = "uiLabelFax";
            this.uiLabelFax.Size = new System.Drawing.Size(180, 16);
            this.uiLabelFax.TabIndex = 114;
            this.uiLabelFax.Text = "FAX番号";
            // 
            // uiTextFax
            // 
            this.uiTextFax.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFax.Location = new System.Drawing.Point(210, 440);
            this.uiTextFax.Name = "uiTextFax";
            this.uiTextFax.Size = new System.Drawing.Size(160, 23);
            this.uiTextFax.TabIndex = 15;
            // 
            // uiLabelContactDepartment
            // 
            this.uiLabelContactDepartment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactDepartment.Location = new System.Drawing.Point(20, 473);
            this.uiLabelContactDepartment.Name = "uiLabelContactDepartment";
            this.uiLabelContactDepartment.Size = new System.Drawing.Size(180, 16);
            this.uiLabelContactDepartment.TabIndex = 115;
            this.uiLabelContactDepartment.Text = "担当者部署";
            // 
            // uiTextContactDepartment
            // 
            this.uiTextContactDepartment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactDepartment.Location = new System.Drawing.Point(210, 470);
            this.uiTextContactDepartment.Name = "uiTextContactDepartment";
            this.uiTextContactDepartment.Size = new System.Drawing.Size(300, 23);
            this.uiTextContactDepartment.TabIndex = 16;
            // 
            // uiLabelContactPosition
            // 
            this.uiLabelContactPosition.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactPosition.Location = new System.Drawing.Point(20, 503);
            this.uiLabelContactPosition.Name = "uiLabelContactPosition";
            this.uiLabelContactPosition.Size = new System.Drawing.Size(180, 16);
            this.uiLabelContactPosition.TabIndex = 116;
            this.uiLabelContactPosition.Text = "担当者役職";
            // 
            // uiTextContactPosition
            // 
            this.uiTextContactPosition.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactPosition.Location = new System.Drawing.Point(210, 500);
            this.uiTextContactPosition.Name = "uiTextContactPosition";
            this.uiTextContactPosition.Size = new System.Drawing.Size(300, 23);
            this.uiTextContactPosition.TabIndex = 17;
            // 
            // uiLabelContactPersonName
            // 
            this.uiLabelContactPersonName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactPersonName.Location = new System.Drawing.Point(20, 533);
            this.uiLabelContactPersonName.Name = "uiLabelContactPersonName";
            this.uiLabelContactPersonName.Size = new System.Drawing.Size(180, 16);
            this.uiLabelContactPersonName.TabIndex = 117;
            this.uiLabelContactPersonName.Text = "担当者氏名";
            // 
            // uiTextContactPersonName
            // 
            this.uiTextContactPersonName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactPersonName.Location = new System.Drawing.Point(210, 530);
            this.uiTextContactPersonName.Name = "uiTextContactPersonName";
            this.uiTextContactPersonName.Size = new System.Drawing.Size(300, 23);
            this.uiTextContactPersonName.TabIndex = 18;
            // 
            // uiLabelContactMailAddress
            // 
            this.uiLabelContactMailAddress.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContactMailAddress.Location = new System.Drawing.Point(20, 563);
            this.uiLabelContactMailAddress.Name = "uiLabelContactMailAddress";
            this.uiLabelContactMailAddress.Size = new System.Drawing.Size(180, 16);
            this.uiLabelContactMailAddress.TabIndex = 118;
            this.uiLabelContactMailAddress.Text = "担当者メールアドレス";
            // 
            // uiTextContactMailAddress
            // 
            this.uiTextContactMailAddress.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextContactMailAddress.Location = new System.Drawing.Point(210, 560);
            this.uiTextContactMailAddress.Name = "uiTextContactMailAddress";
            this.uiTextContactMailAddress.Size = new System.Drawing.Size(300, 23);
            this.uiTextContactMailAddress.TabIndex = 19;
            // 
            // uiLabelReportType
            // 
            this.uiLabelReportType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportType.Location = new System.Drawing.Point(20, 593);
            this.uiLabelReportType.Name = "uiLabelReportType";
            this.uiLabelReportType.Size = new System.Drawing.Size(180, 16);
            this.uiLabelReportType.TabIndex = 119;
            this.uiLabelReportType.Text = "届出区分";
            // 
            // uiComboReportType
            // 
            this.uiComboReportType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboReportType.Location = new System.Drawing.Point(210, 590);
            this.uiComboReportType.Name = "uiComboReportType";
            this.uiComboReportType.Size = new System.Drawing.Size(120, 23);
            this.uiComboReportType.TabIndex = 20;
            // 
            // uiLabelCutoffDate
            // 
            this.uiLabelCutoffDate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCutoffDate.Location = new System.Drawing.Point(20, 623);
            this.uiLabelCutoffDate.Name = "uiLabelCutoffDate";
            this.uiLabelCutoffDate.Size = new System.Drawing.Size(180, 16);
            this.uiLabelCutoffDate.TabIndex = 120;
            this.uiLabelCutoffDate.Text = "締日";
            // 
            // uiComboCutoffDate
            // 
            this.uiComboCutoffDate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboCutoffDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboCutoffDate.Location = new System.Drawing.Point(210, 620);
            this.uiComboCutoffDate.Name = "uiComboCutoffDate";
            this.uiComboCutoffDate.Size = new System.Drawing.Size(120, 23);
            this.uiComboCutoffDate.TabIndex = 21;
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(410, 660);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 22;
            this.uiButtonSave.Text = "保存";
            this.uiButtonSave.UseVisualStyleBackColor = true;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(560, 660);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 23;
            this.uiButtonClose.Text = "閉じる";
            this.uiButtonClose.UseVisualStyleBackColor = true;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // CompanyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 720);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiComboCutoffDate);
            this.Controls.Add(this.uiLabelCutoffDate);
            this.Controls.Add(this.uiComboReportType);
            this.Controls.Add(this.uiLabelReportType);
            this.Controls.Add(this.uiTextContactMailAddress);
            this.Controls.Add(this.uiLabelContactMailAddress);
            this.Controls.Add(this.uiTextContactPersonName);
            this.Controls.Add(this.uiLabelContactPersonName);
            this.Controls.Add(this.uiTextContactPosition);
            this.Controls.Add(this.uiLabelContactPosition);
            this.Controls.Add(this.uiTextContactDepartment);
            this.Controls.Add(this.uiLabelContactDepartment);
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
            this.Controls.Add(this.uiTextPostCode2);
            this.Controls.Add(this.uiTextPostCode1);
            this.Controls.Add(this.uiLabelPostCode1);
            this.Controls.Add(this.uiTextCompanyNameAlias);
            this.Controls.Add(this.uiLabelCompanyNameAlias);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.uiLabelKyosaiKeiyakuName);
            this.Controls.Add(this.uiTextCcusCompanyId);
            this.Controls.Add(this.uiLabelCcusCompanyId);
            this.Controls.Add(this.uiTextCorporateNumber);
            this.Controls.Add(this.uiLabelCorporateNumber);
            this.Controls.Add(this.uiTextBranchBusinessCode);
            this.Controls.Add(this.uiLabelBranchBusinessCode);
            this.Controls.Add(this.uiTextBranchCode);
            this.Controls.Add(this.uiLabelBranchCode);
            this.Controls.Add(this.uiTextKyosaiKeiyakuCode);
            this.Controls.Add(this.uiLabelKyosaiKeiyakuCode);
            this.Controls.Add(this.uiComboCompanyType);
            this.Controls.Add(this.uiLabelCompanyType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompanyForm";
            this.Text = "会社情報登録・編集";
            this.Load += new System.EventHandler(this.CompanyForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label uiLabelCompanyType;
        private System.Windows.Forms.ComboBox uiComboCompanyType;
        private System.Windows.Forms.Label uiLabelKyosaiKeiyakuCode;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuCode;
        private System.Windows.Forms.Label uiLabelBranchCode;
        private System.Windows.Forms.TextBox uiTextBranchCode;
        private System.Windows.Forms.Label uiLabelBranchBusinessCode;
        private System.Windows.Forms.TextBox uiTextBranchBusinessCode;
        private System.Windows.Forms.Label uiLabelCorporateNumber;
        private System.Windows.Forms.TextBox uiTextCorporateNumber;
        private System.Windows.Forms.Label uiLabelCcusCompanyId;
        private System.Windows.Forms.TextBox uiTextCcusCompanyId;
        private System.Windows.Forms.Label uiLabelKyosaiKeiyakuName;
        private BrisaTra.UndoControls.UndoTextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.Label uiLabelCompanyNameAlias;
        private System.Windows.Forms.TextBox uiTextCompanyNameAlias;
        private System.Windows.Forms.Label uiLabelPostCode1;
        private System.Windows.Forms.TextBox uiTextPostCode1;
        private System.Windows.Forms.TextBox uiTextPostCode2;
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
        private System.Windows.Forms.Label uiLabelContactDepartment;
        private System.Windows.Forms.TextBox uiTextContactDepartment;
        private System.Windows.Forms.Label uiLabelContactPosition;
        private System.Windows.Forms.TextBox uiTextContactPosition;
        private System.Windows.Forms.Label uiLabelContactPersonName;
        private System.Windows.Forms.TextBox uiTextContactPersonName;
        private System.Windows.Forms.Label uiLabelContactMailAddress;
        private System.Windows.Forms.TextBox uiTextContactMailAddress;
        private System.Windows.Forms.Label uiLabelReportType;
        private System.Windows.Forms.ComboBox uiComboReportType;
        private System.Windows.Forms.Label uiLabelCutoffDate;
        private System.Windows.Forms.ComboBox uiComboCutoffDate;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.Button uiButtonClose;
    }
}
