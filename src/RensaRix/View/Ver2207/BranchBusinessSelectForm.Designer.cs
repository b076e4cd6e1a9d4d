#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrisaTra.UndoControls;

#endregion

namespace RensaRix.View.Ver2207
{
    partial class BranchBusinessSelectForm
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BranchBusinessSelectForm));
            uiLabelGuide02 = new Label();
            uiLabelGuide03 = new Label();
            uiLabelGuide06 = new Label();
            uiLabelGuide01 = new Label();
            uiLabelGuide05 = new Label();
            uiLabelDescription = new Label();
            label25 = new Label();
            uiLabelTitle = new Label();
            uiButtonClose = new Button();
            uiGridBranchBusinessList = new DataGridView();
            uiLabelRecordCount = new Label();
            label1 = new Label();
            uiLabelGuide04 = new Label();
            uiButtonManual = new Button();
            uiLabelCompany = new Label();
            uiTextCompany = new UndoTextBox();
            uiButtonSelect = new Button();
            uiCheckInvalidBranchBusiness = new CheckBox();
            ((ISupportInitialize)(uiGridBranchBusinessList)).BeginInit();
            SuspendLayout();
            // 
            // uiLabelGuide02
            // 
            uiLabelGuide02.BackColor = Color.FromArgb(255, 255, 192);
            uiLabelGuide02.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide02.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelGuide02.Location = new Point(901, 76);
            uiLabelGuide02.Name = "uiLabelGuide02";
            uiLabelGuide02.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide02.Size = new Size(318, 40);
            uiLabelGuide02.TabIndex = 367;
            uiLabelGuide02.Text = "チェックすると、有効区分が無効となっている\r\n支店事業情報を表示します。";
            uiLabelGuide02.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            uiLabelGuide03.BackColor = Color.FromArgb(255, 255, 192);
            uiLabelGuide03.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide03.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelGuide03.Location = new Point(693, 109);
            uiLabelGuide03.Name = "uiLabelGuide03";
            uiLabelGuide03.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide03.Size = new Size(128, 40);
            uiLabelGuide03.TabIndex = 365;
            uiLabelGuide03.Text = "件数を表示します。";
            uiLabelGuide03.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide06
            // 
            uiLabelGuide06.BackColor = Color.FromArgb(255, 255, 192);
            uiLabelGuide06.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide06.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelGuide06.Location = new Point(155, 605);
            uiLabelGuide06.Name = "uiLabelGuide06";
            uiLabelGuide06.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide06.Size = new Size(208, 24);
            uiLabelGuide06.TabIndex = 361;
            uiLabelGuide06.Text = "左右にスクロールできます。";
            uiLabelGuide06.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide01
            // 
            uiLabelGuide01.BackColor = Color.FromArgb(255, 255, 192);
            uiLabelGuide01.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide01.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelGuide01.Location = new Point(538, 7);
            uiLabelGuide01.Name = "uiLabelGuide01";
            uiLabelGuide01.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide01.Size = new Size(292, 47);
            uiLabelGuide01.TabIndex = 357;
            uiLabelGuide01.Text = "選択ボタンをクリックすると、選択している支店事業情報を前の画面にセットします。";
            uiLabelGuide01.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide05
            // 
            uiLabelGuide05.BackColor = Color.FromArgb(255, 255, 192);
            uiLabelGuide05.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide05.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelGuide05.Location = new Point(836, 182);
            uiLabelGuide05.Name = "uiLabelGuide05";
            uiLabelGuide05.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide05.Size = new Size(240, 47);
            uiLabelGuide05.TabIndex = 356;
            uiLabelGuide05.Text = "列名をクリックすると昇順・降順で並べ替えます。";
            uiLabelGuide05.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide05.Visible = false;
            // 
            // uiLabelDescription
            // 
            uiLabelDescription.AutoSize = true;
            uiLabelDescription.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelDescription.Location = new Point(28, 70);
            uiLabelDescription.Name = "uiLabelDescription";
            uiLabelDescription.Size = new Size(298, 21);
            uiLabelDescription.TabIndex = 353;
            uiLabelDescription.Text = "支店事業情報を選択してください。";
            // 
            // label25
            // 
            label25.BorderStyle = BorderStyle.FixedSingle;
            label25.Enabled = false;
            label25.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label25.Location = new Point(15, 55);
            label25.Name = "label25";
            label25.Size = new Size(1235, 1);
            label25.TabIndex = 352;
            label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            uiLabelTitle.AutoSize = true;
            uiLabelTitle.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 128);
            uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 192);
            uiLabelTitle.Location = new Point(15, 15);
            uiLabelTitle.Name = "uiLabelTitle";
            uiLabelTitle.Size = new Size(279, 33);
            uiLabelTitle.TabIndex = 351;
            uiLabelTitle.Text = "支店事業情報選択";
            // 
            // uiButtonClose
            // 
            uiButtonClose.BackColor = Color.Gainsboro;
            uiButtonClose.FlatStyle = FlatStyle.Flat;
            uiButtonClose.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiButtonClose.Location = new Point(1120, 8);
            uiButtonClose.Name = "uiButtonClose";
            uiButtonClose.Size = new Size(130, 40);
            uiButtonClose.TabIndex = 7;
            uiButtonClose.Text = "戻る";
            uiButtonClose.UseVisualStyleBackColor = false;
            uiButtonClose.Click += UiButtonClose_Click;
            // 
            // uiGridBranchBusinessList
            // 
            uiGridBranchBusinessList.AllowUserToAddRows = false;
            uiGridBranchBusinessList.AllowUserToDeleteRows = false;
            uiGridBranchBusinessList.ColumnHeadersHeight = 28;
            uiGridBranchBusinessList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            uiGridBranchBusinessList.Location = new Point(32, 158);
            uiGridBranchBusinessList.MultiSelect = false;
            uiGridBranchBusinessList.Name = "uiGridBranchBusinessList";
            uiGridBranchBusinessList.ReadOnly = true;
            uiGridBranchBusinessList.RowHeadersWidth = 30;
            uiGridBranchBusinessList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            uiGridBranchBusinessList.RowTemplate.Height = 28;
            uiGridBranchBusinessList.Size = new Size(1200, 490);
            uiGridBranchBusinessList.TabIndex = 5;
            uiGridBranchBusinessList.CellDoubleClick += UiGridBranchBusinessList_CellDoubleClick;
            uiGridBranchBusinessList.Sorted += UiGridBranchBusinessList_Sorted;
            // 
            // uiLabelRecordCount
            // 
            uiLabelRecordCount.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelRecordCount.Location = new Point(566, 127);
            uiLabelRecordCount.Name = "uiLabelRecordCount";
            uiLabelRecordCount.Size = new Size(84, 21);
            uiLabelRecordCount.TabIndex = 13;
            uiLabelRecordCount.Text = "999,999";
            uiLabelRecordCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.Location = new Point(656, 127);
            label1.Name = "label1";
            label1.Size = new Size(31, 21);
            label1.TabIndex = 371;
            label1.Text = "件";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide04
            // 
            uiLabelGuide04.BackColor = Color.FromArgb(255, 255, 192);
            uiLabelGuide04.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide04.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelGuide04.Location = new Point(155, 232);
            uiLabelGuide04.Name = "uiLabelGuide04";
            uiLabelGuide04.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide04.Size = new Size(208, 57);
            uiLabelGuide04.TabIndex = 372;
            uiLabelGuide04.Text = "セルをダブルクリックすると、選択ボタンのクリックと同じ動作をします。";
            uiLabelGuide04.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide04.Visible = false;
            // 
            // uiButtonManual
            // 
            uiButtonManual.BackColor = Color.Gainsboro;
            uiButtonManual.FlatStyle = FlatStyle.Flat;
            uiButtonManual.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiButtonManual.Location = new Point(980, 8);
            uiButtonManual.Name = "uiButtonManual";
            uiButtonManual.Size = new Size(130, 40);
            uiButtonManual.TabIndex = 6;
            uiButtonManual.Text = "簡易マニュアル";
            uiButtonManual.UseVisualStyleBackColor = false;
            uiButtonManual.Click += UiButtonManual_Click;
            // 
            // uiLabelCompany
            // 
            uiLabelCompany.AutoSize = true;
            uiLabelCompany.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiLabelCompany.Location = new Point(28, 123);
            uiLabelCompany.Name = "uiLabelCompany";
            uiLabelCompany.Size = new Size(136, 21);
            uiLabelCompany.TabIndex = 387;
            uiLabelCompany.Text = "共済契約者名";
            // 
            // uiTextCompany
            // 
            uiTextCompany.BackColor = Color.White;
            uiTextCompany.BorderStyle = BorderStyle.None;
            uiTextCompany.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiTextCompany.Location = new Point(170, 123);
            uiTextCompany.Multiline = true;
            uiTextCompany.Name = "uiTextCompany";
            uiTextCompany.ReadOnly = true;
            uiTextCompany.Size = new Size(325, 25);
            uiTextCompany.TabIndex = 388;
            uiTextCompany.TabStop = false;
            uiTextCompany.Text = "1234567 000 サンプル建設本社";
            // 
            // uiButtonSelect
            // 
            uiButtonSelect.BackColor = Color.Gainsboro;
            uiButtonSelect.FlatStyle = FlatStyle.Flat;
            uiButtonSelect.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiButtonSelect.Location = new Point(836, 8);
            uiButtonSelect.Name = "uiButtonSelect";
            uiButtonSelect.Size = new Size(130, 40);
            uiButtonSelect.TabIndex = 389;
            uiButtonSelect.Text = "選択";
            uiButtonSelect.UseVisualStyleBackColor = false;
            uiButtonSelect.Click += UiButtonSelect_Click;
            // 
            // uiCheckInvalidBranchBusiness
            // 
            uiCheckInvalidBranchBusiness.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            uiCheckInvalidBranchBusiness.Location = new Point(958, 119);
            uiCheckInvalidBranchBusiness.Name = "uiCheckInvalidBranchBusiness";
            uiCheckInvalidBranchBusiness.Size = new Size(274, 30);
            uiCheckInvalidBranchBusiness.TabIndex = 390;
            uiCheckInvalidBranchBusiness.Text = "無効の支店事業情報を表示";
            uiCheckInvalidBranchBusiness.UseVisualStyleBackColor = true;
            uiCheckInvalidBranchBusiness.CheckedChanged += UiCheckInvalidBranchBusiness_CheckedChanged;
            // 
            // BranchBusinessSelectForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(1264, 661);
            Controls.Add(uiCheckInvalidBranchBusiness);
            Controls.Add(uiButtonSelect);
            Controls.Add(uiTextCompany);
            Controls.Add(uiLabelCompany);
            Controls.Add(uiButtonManual);
            Controls.Add(uiLabelGuide04);
            Controls.Add(uiLabelRecordCount);
            Controls.Add(label1);
            Controls.Add(uiLabelGuide02);
            Controls.Add(uiLabelGuide03);
            Controls.Add(uiLabelGuide06);
            Controls.Add(uiLabelGuide01);
            Controls.Add(uiLabelGuide05);
            Controls.Add(uiLabelDescription);
            Controls.Add(label25);
            Controls.Add(uiLabelTitle);
            Controls.Add(uiButtonClose);
            Controls.Add(uiGridBranchBusinessList);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "BranchBusinessSelectForm";
            Text = "就労報告書作成ツール - 支店事業情報選択";
            Load += BranchBusinessSelectForm_Load;
            Resize += BranchBusinessSelectForm_Resize;
            ((ISupportInitialize)(uiGridBranchBusinessList)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label uiLabelGuide02;
        private Label uiLabelGuide03;
        private Label uiLabelGuide06;
        private Label uiLabelGuide01;
        private Label uiLabelGuide05;
        private Label uiLabelDescription;
        private Label label25;
        private Label uiLabelTitle;
        private Button uiButtonClose;
        private DataGridView uiGridBranchBusinessList;
        private Label uiLabelRecordCount;
        private Label label1;
        private Label uiLabelGuide04;
        private Button uiButtonManual;
        private Label uiLabelCompany;
        private UndoTextBox uiTextCompany;
        private Button uiButtonSelect;
        private CheckBox uiCheckInvalidBranchBusiness;
    }
}
