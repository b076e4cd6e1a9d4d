namespace RensaRix.View
{
    partial class WorkingHistoryAnalysisForm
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
            this.uiLabelSelectableSpan = new System.Windows.Forms.Label();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.uiLabelDetailFilter = new System.Windows.Forms.Label();
            this.uiTextDetailFilter = new System.Windows.Forms.TextBox();
            this.uiButtonSearch = new System.Windows.Forms.Button();
            this.uiGridWorkingHistoryHeader = new System.Windows.Forms.DataGridView();
            this.uiButtonUndoGrid = new BrisaTra.UndoControls.UndoGridButton();
            this.uiButtonCalendar = new System.Windows.Forms.Button();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiGridWorkingHistoryDetailDaily = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryDetailDaily)).BeginInit();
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
            this.uiLabelTitle.Text = "就労履歴分析";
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
            // uiLabelSelectableSpan
            // 
            this.uiLabelSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSelectableSpan.Location = new System.Drawing.Point(15, 70);
            this.uiLabelSelectableSpan.Name = "uiLabelSelectableSpan";
            this.uiLabelSelectableSpan.Size = new System.Drawing.Size(120, 27);
            this.uiLabelSelectableSpan.TabIndex = 2;
            this.uiLabelSelectableSpan.Text = "対象期間";
            this.uiLabelSelectableSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(140, 70);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(300, 27);
            this.uiComboSelectableSpan.TabIndex = 3;
            // 
            // uiLabelDetailFilter
            // 
            this.uiLabelDetailFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDetailFilter.Location = new System.Drawing.Point(460, 70);
            this.uiLabelDetailFilter.Name = "uiLabelDetailFilter";
            this.uiLabelDetailFilter.Size = new System.Drawing.Size(120, 27);
            this.uiLabelDetailFilter.TabIndex = 4;
            this.uiLabelDetailFilter.Text = "絞り込み";
            this.uiLabelDetailFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiTextDetailFilter
            // 
            this.uiTextDetailFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextDetailFilter.Location = new System.Drawing.Point(585, 70);
            this.uiTextDetailFilter.Name = "uiTextDetailFilter";
            this.uiTextDetailFilter.Size = new System.Drawing.Size(250, 27);
            this.uiTextDetailFilter.TabIndex = 5;
            // 
            // uiButtonSearch
            // 
            this.uiButtonSearch.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSearch.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSearch.Location = new System.Drawing.Point(845, 66);
            this.uiButtonSearch.Name = "uiButtonSearch";
            this.uiButtonSearch.Size = new System.Drawing.Size(120, 34);
            this.uiButtonSearch.TabIndex = 6;
            this.uiButtonSearch.Text = "検索";
            this.uiButtonSearch.UseVisualStyleBackColor = false;
            this.uiButtonSearch.Click += new System.EventHandler(this.UiButtonSearch_Click);
            // 
            // uiGridWorkingHistoryHeader
            // 
            this.uiGridWorkingHistoryHeader.AllowUserToAddRows = false;
            this.uiGridWorkingHistoryHeader.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistoryHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridWorkingHistoryHeader.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridWorkingHistoryHeader.Location = new System.Drawing.Point(15, 110);
            this.uiGridWorkingHistoryHeader.ReadOnly = true;
            this.uiGridWorkingHistoryHeader.MultiSelect = false;
            this.uiGridWorkingHistoryHeader.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uiGridWorkingHistoryHeader.Name = "uiGridWorkingHistoryHeader";
            this.uiGridWorkingHistoryHeader.Size = new System.Drawing.Size(1235, 200);
            this.uiGridWorkingHistoryHeader.TabIndex = 7;
            this.uiGridWorkingHistoryHeader.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkingHistoryHeader_CellDoubleClick);
            // 
            // uiButtonUndoGrid
            // 
            this.uiButtonUndoGrid.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonUndoGrid.Location = new System.Drawing.Point(15, 320);
            this.uiButtonUndoGrid.Enabled = false;
            this.uiButtonUndoGrid.Name = "uiButtonUndoGrid";
            this.uiButtonUndoGrid.Size = new System.Drawing.Size(130, 40);
            this.uiButtonUndoGrid.TabIndex = 8;
            this.uiButtonUndoGrid.Text = "元に戻す";
            this.uiButtonUndoGrid.UseVisualStyleBackColor = false;
            // 
            // uiButtonCalendar
            // 
            this.uiButtonCalendar.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonCalendar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCalendar.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCalendar.Location = new System.Drawing.Point(155, 320);
            this.uiButtonCalendar.Name = "uiButtonCalendar";
            this.uiButtonCalendar.Size = new System.Drawing.Size(130, 40);
            this.uiButtonCalendar.TabIndex = 9;
            this.uiButtonCalendar.Text = "カレンダー";
            this.uiButtonCalendar.UseVisualStyleBackColor = false;
            this.uiButtonCalendar.Click += new System.EventHandler(this.UiButtonCalendar_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(1120, 320);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 10;
            this.uiButtonSave.Text = "保存";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiGridWorkingHistoryDetailDaily
            // 
            this.uiGridWorkingHistoryDetailDaily.AllowUserToAddRows = false;
            this.uiGridWorkingHistoryDetailDaily.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistoryDetailDaily.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridWorkingHistoryDetailDaily.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiGridWorkingHistoryDetailDaily.Location = new System.Drawing.Point(15, 370);
            this.uiGridWorkingHistoryDetailDaily.ReadOnly = true;
            this.uiGridWorkingHistoryDetailDaily.Name = "uiGridWorkingHistoryDetailDaily";
            this.uiGridWorkingHistoryDetailDaily.Size = new System.Drawing.Size(1235, 280);
            this.uiGridWorkingHistoryDetailDaily.TabIndex = 11;
            this.uiGridWorkingHistoryDetailDaily.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkingHistoryDetailDaily_CellDoubleClick);
            // 
            // WorkingHistoryAnalysisForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiGridWorkingHistoryDetailDaily);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiButtonCalendar);
            this.Controls.Add(this.uiButtonUndoGrid);
            this.Controls.Add(this.uiGridWorkingHistoryHeader);
            this.Controls.Add(this.uiButtonSearch);
            this.Controls.Add(this.uiTextDetailFilter);
            this.Controls.Add(this.uiLabelDetailFilter);
            this.Controls.Add(this.uiComboSelectableSpan);
            this.Controls.Add(this.uiLabelSelectableSpan);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Name = "WorkingHistoryAnalysisForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 就労履歴分析";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkingHistoryAnalysisForm_FormClosing);
            this.Load += new System.EventHandler(this.WorkingHistoryAnalysisForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryDetailDaily)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelSelectableSpan;
        private System.Windows.Forms.ComboBox uiComboSelectableSpan;
        private System.Windows.Forms.Label uiLabelDetailFilter;
        private System.Windows.Forms.TextBox uiTextDetailFilter;
        private System.Windows.Forms.Button uiButtonSearch;
        private System.Windows.Forms.DataGridView uiGridWorkingHistoryHeader;
        public BrisaTra.UndoControls.UndoGridButton uiButtonUndoGrid;
        private System.Windows.Forms.Button uiButtonCalendar;
        private System.Windows.Forms.Button uiButtonSave;
        public System.Windows.Forms.DataGridView uiGridWorkingHistoryDetailDaily;
    }
}
