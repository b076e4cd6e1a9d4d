namespace RensaRix.View.Ver2108 {
    partial class InitializeForm {
        /// <summary>
        ///   必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///   使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        ///   デザイナ サポートに必要なメソッドです。このメソッドの内容を
        ///   コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializeForm));
            this.uiButtonOpenMigration = new System.Windows.Forms.Button();
            this.uiButtonSelectMenuType = new System.Windows.Forms.Button();
            this.uiButtonOpenNormalMenu = new System.Windows.Forms.Button();
            this.uiButtonOpenEasyMenu = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uiButtonOpenMigration
            // 
            this.uiButtonOpenMigration.Location = new System.Drawing.Point(78, 94);
            this.uiButtonOpenMigration.Name = "uiButtonOpenMigration";
            this.uiButtonOpenMigration.Size = new System.Drawing.Size(179, 37);
            this.uiButtonOpenMigration.TabIndex = 0;
            this.uiButtonOpenMigration.Text = "移行画面を開く";
            this.uiButtonOpenMigration.UseVisualStyleBackColor = true;
            this.uiButtonOpenMigration.Click += new System.EventHandler(this.UiButtonOpenMigration_Click);
            // 
            // uiButtonSelectMenuType
            // 
            this.uiButtonSelectMenuType.Location = new System.Drawing.Point(78, 149);
            this.uiButtonSelectMenuType.Name = "uiButtonSelectMenuType";
            this.uiButtonSelectMenuType.Size = new System.Drawing.Size(179, 37);
            this.uiButtonSelectMenuType.TabIndex = 1;
            this.uiButtonSelectMenuType.Text = "メニュータイプ選択画面を開く";
            this.uiButtonSelectMenuType.UseVisualStyleBackColor = true;
            this.uiButtonSelectMenuType.Click += new System.EventHandler(this.UiButtonSelectMenuType_Click);
            // 
            // uiButtonOpenNormalMenu
            // 
            this.uiButtonOpenNormalMenu.Location = new System.Drawing.Point(78, 205);
            this.uiButtonOpenNormalMenu.Name = "uiButtonOpenNormalMenu";
            this.uiButtonOpenNormalMenu.Size = new System.Drawing.Size(179, 37);
            this.uiButtonOpenNormalMenu.TabIndex = 2;
            this.uiButtonOpenNormalMenu.Text = "通常メニューを開く";
            this.uiButtonOpenNormalMenu.UseVisualStyleBackColor = true;
            this.uiButtonOpenNormalMenu.Click += new System.EventHandler(this.UiButtonOpenNormalMenu_Click);
            // 
            // uiButtonOpenEasyMenu
            // 
            this.uiButtonOpenEasyMenu.Location = new System.Drawing.Point(78, 263);
            this.uiButtonOpenEasyMenu.Name = "uiButtonOpenEasyMenu";
            this.uiButtonOpenEasyMenu.Size = new System.Drawing.Size(179, 37);
            this.uiButtonOpenEasyMenu.TabIndex = 3;
            this.uiButtonOpenEasyMenu.Text = "簡易メニューを開く";
            this.uiButtonOpenEasyMenu.UseVisualStyleBackColor = true;
            this.uiButtonOpenEasyMenu.Click += new System.EventHandler(this.UiButtonOpenEasyMenu_Click);
            // 
            // InitializeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.uiButtonOpenEasyMenu);
            this.Controls.Add(this.uiButtonOpenNormalMenu);
            this.Controls.Add(this.uiButtonSelectMenuType);
            this.Controls.Add(this.uiButtonOpenMigration);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InitializeForm";
            this.Text = "就労実績報告作成ツール";
            this.Load += new System.EventHandler(this.InitializeForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button uiButtonOpenMigration;
        private System.Windows.Forms.Button uiButtonSelectMenuType;
        private System.Windows.Forms.Button uiButtonOpenNormalMenu;
        private System.Windows.Forms.Button uiButtonOpenEasyMenu;
    }
}
