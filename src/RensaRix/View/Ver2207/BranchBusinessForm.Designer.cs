using System;

namespace RensaRix.View.Ver2207
{
    partial class BranchBusinessForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BranchBusinessForm));
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiLabelDefaultSelect = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.uiLabelBranchBusinessName = new System.Windows.Forms.Label();
            this.uiLabelBranchBusinessCode = new System.Windows.Forms.Label();
            this.uiLabelCompany = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelValidityStatus = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.undoButton1 = new BrisaTra.UndoControls.UndoButton();
            this.uiTextCompany = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextBranchBusinessName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextBranchBusinessCode = new BrisaTra.UndoControls.UndoTextBox();
            this.uiComboValidityStatus = new System.Windows.Forms.ComboBox();
            this.uiComboDefaultSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 381;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(362, 33);
            this.uiLabelTitle.TabIndex = 380;
            this.uiLabelTitle.Text = "支店事業情報登録・編集";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 3;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 1;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiLabelDefaultSelect
            // 
            this.uiLabelDefaultSelect.AutoSize = true;
            this.uiLabelDefaultSelect.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDefaultSelect.Location = new System.Drawing.Point(635, 184);
            this.uiLabelDefaultSelect.Name = "uiLabelDefaultSelect";
            this.uiLabelDefaultSelect.Size = new System.Drawing.Size(94, 21);
            this.uiLabelDefaultSelect.TabIndex = 357;
            this.uiLabelDefaultSelect.Text = "初期表示";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(222, 182);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 21);
            this.label9.TabIndex = 341;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(222, 142);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 21);
            this.label8.TabIndex = 340;
            this.label8.Text = "*";
            // 
            // uiLabelBranchBusinessName
            // 
            this.uiLabelBranchBusinessName.AutoSize = true;
            this.uiLabelBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusinessName.Location = new System.Drawing.Point(42, 182);
            this.uiLabelBranchBusinessName.Name = "uiLabelBranchBusinessName";
            this.uiLabelBranchBusinessName.Size = new System.Drawing.Size(115, 21);
            this.uiLabelBranchBusinessName.TabIndex = 337;
            this.uiLabelBranchBusinessName.Text = "支店事業名";
            // 
            // uiLabelBranchBusinessCode
            // 
            this.uiLabelBranchBusinessCode.AutoSize = true;
            this.uiLabelBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusinessCode.Location = new System.Drawing.Point(42, 142);
            this.uiLabelBranchBusinessCode.Name = "uiLabelBranchBusinessCode";
            this.uiLabelBranchBusinessCode.Size = new System.Drawing.Size(141, 21);
            this.uiLabelBranchBusinessCode.TabIndex = 335;
            this.uiLabelBranchBusinessCode.Text = "支店事業コード";
            // 
            // uiLabelCompany
            // 
            this.uiLabelCompany.AutoSize = true;
            this.uiLabelCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompany.Location = new System.Drawing.Point(42, 76);
            this.uiLabelCompany.Name = "uiLabelCompany";
            this.uiLabelCompany.Size = new System.Drawing.Size(136, 21);
            this.uiLabelCompany.TabIndex = 386;
            this.uiLabelCompany.Text = "共済契約者名";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(216, 111);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(176, 24);
            this.uiLabelGuide01.TabIndex = 391;
            this.uiLabelGuide01.Text = "「*」は必須項目です。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelValidityStatus
            // 
            this.uiLabelValidityStatus.AutoSize = true;
            this.uiLabelValidityStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelValidityStatus.Location = new System.Drawing.Point(635, 142);
            this.uiLabelValidityStatus.Name = "uiLabelValidityStatus";
            this.uiLabelValidityStatus.Size = new System.Drawing.Size(94, 21);
            this.uiLabelValidityStatus.TabIndex = 393;
            this.uiLabelValidityStatus.Text = "有効区分";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(414, 133);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(200, 40);
            this.uiLabelGuide02.TabIndex = 395;
            this.uiLabelGuide02.Text = "支店事業名は最大50文字まで。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 2;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(606, 51);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(327, 24);
            this.uiLabelGuide03.TabIndex = 400;
            this.uiLabelGuide03.Text = "１つ前の項目で、入力した内容を元に戻します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // undoButton1
            // 
            this.undoButton1.BackColor = System.Drawing.Color.White;
            this.undoButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("undoButton1.BackgroundImage")));
            this.undoButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.undoButton1.Enabled = false;
            this.undoButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.undoButton1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.undoButton1.Location = new System.Drawing.Point(700, 8);
            this.undoButton1.Name = "undoButton1";
            this.undoButton1.Size = new System.Drawing.Size(130, 40);
            this.undoButton1.TabIndex = 0;
            this.undoButton1.UseVisualStyleBackColor = false;
            // 
            // uiTextCompany
            // 
            this.uiTextCompany.BackColor = System.Drawing.Color.White;
            this.uiTextCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompany.Location = new System.Drawing.Point(249, 76);
            this.uiTextCompany.Multiline = true;
            this.uiTextCompany.Name = "uiTextCompany";
            this.uiTextCompany.ReadOnly = true;
            this.uiTextCompany.Size = new System.Drawing.Size(325, 45);
            this.uiTextCompany.TabIndex = 4;
            this.uiTextCompany.TabStop = false;
            this.uiTextCompany.Text = "1234567 000 YS建設本社";
            // 
            // uiTextBranchBusinessName
            // 
            this.uiTextBranchBusinessName.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessName.ForeColor = System.Drawing.Color.Black;
            this.uiTextBranchBusinessName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.uiTextBranchBusinessName.Location = new System.Drawing.Point(249, 180);
            this.uiTextBranchBusinessName.MaxLength = 50;
            this.uiTextBranchBusinessName.Name = "uiTextBranchBusinessName";
            this.uiTextBranchBusinessName.Size = new System.Drawing.Size(325, 28);
            this.uiTextBranchBusinessName.TabIndex = 6;
            this.uiTextBranchBusinessName.Text = "サイタマ";
            this.uiTextBranchBusinessName.TextChanged += new System.EventHandler(this.UiTextBranchBusinessName_TextChanged);
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.ForeColor = System.Drawing.Color.Black;
            this.uiTextBranchBusinessCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(249, 139);
            this.uiTextBranchBusinessCode.MaxLength = 7;
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(95, 28);
            this.uiTextBranchBusinessCode.TabIndex = 5;
            this.uiTextBranchBusinessCode.Text = "1234567";
            this.uiTextBranchBusinessCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiComboValidityStatus
            // 
            this.uiComboValidityStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboValidityStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboValidityStatus.FormattingEnabled = true;
            this.uiComboValidityStatus.Items.AddRange(new object[] {
            "なし",
            "あり"});
            this.uiComboValidityStatus.Location = new System.Drawing.Point(832, 138);
            this.uiComboValidityStatus.Name = "uiComboValidityStatus";
            this.uiComboValidityStatus.Size = new System.Drawing.Size(96, 29);
            this.uiComboValidityStatus.TabIndex = 401;
            // 
            // uiComboDefaultSelect
            // 
            this.uiComboDefaultSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboDefaultSelect.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboDefaultSelect.FormattingEnabled = true;
            this.uiComboDefaultSelect.Items.AddRange(new object[] {
            "なし",
            "あり"});
            this.uiComboDefaultSelect.Location = new System.Drawing.Point(832, 179);
            this.uiComboDefaultSelect.Name = "uiComboDefaultSelect";
            this.uiComboDefaultSelect.Size = new System.Drawing.Size(96, 29);
            this.uiComboDefaultSelect.TabIndex = 402;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(805, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 21);
            this.label1.TabIndex = 403;
            this.label1.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(805, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 21);
            this.label2.TabIndex = 404;
            this.label2.Text = "*";
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(934, 123);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(305, 40);
            this.uiLabelGuide04.TabIndex = 405;
            this.uiLabelGuide04.Text = "無効を選択すると、支店事業選択画面で\r\n一覧に表示されなくなります。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(934, 179);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(305, 40);
            this.uiLabelGuide05.TabIndex = 406;
            this.uiLabelGuide05.Text = "「〇」に設定すると支店事業コード選択時に初期表示されます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // BranchBusinessForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiComboDefaultSelect);
            this.Controls.Add(this.uiComboValidityStatus);
            this.Controls.Add(this.undoButton1);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelValidityStatus);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelCompany);
            this.Controls.Add(this.uiTextCompany);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiLabelDefaultSelect);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.uiLabelBranchBusinessName);
            this.Controls.Add(this.uiTextBranchBusinessName);
            this.Controls.Add(this.uiLabelBranchBusinessCode);
            this.Controls.Add(this.uiTextBranchBusinessCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BranchBusinessForm";
            this.Text = "就労報告書作成ツール - 支店事業情報登録・編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BranchBusinessForm_FormClosing);
            this.Load += new System.EventHandler(this.BranchBusinessForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.Label uiLabelDefaultSelect;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label uiLabelBranchBusinessName;
        private BrisaTra.UndoControls.UndoTextBox uiTextBranchBusinessName;
        private System.Windows.Forms.Label uiLabelBranchBusinessCode;
        private BrisaTra.UndoControls.UndoTextBox uiTextBranchBusinessCode;
        private System.Windows.Forms.Label uiLabelCompany;
        private BrisaTra.UndoControls.UndoTextBox uiTextCompany;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelValidityStatus;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiLabelGuide03;
        private BrisaTra.UndoControls.UndoButton undoButton1;
        private System.Windows.Forms.ComboBox uiComboValidityStatus;
        private System.Windows.Forms.ComboBox uiComboDefaultSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide05;
    }
}
