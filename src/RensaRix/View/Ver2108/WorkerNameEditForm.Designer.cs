using System;
using System.Windows.Forms;

using RensaRix.ViewModel.Ver2108;
using RensaRix.Common;
using RensaRix.ViewModel;
using NLog;
using RensaRix.Define;

namespace RensaRix.View.Ver2108
{
    /// <summary>
    /// 被共済者のセイとメイを変更する
    /// </summary>
    public class WorkerNameEditForm : Ver2207.SizableBaseForm
    {
        private readonly WorkerNameEditFormViewModel _viewModel;
        private WorkerEditInfo _workerEditInfo;
        private System.ComponentModel.IContainer components;
        private Label uiLabel01;
        private Label uiLabelWorkerName;
        private Button uiButtonClose;
        private Label uiLabelWorkerNumber;
        private Label label1;
        private BrisaTra.UndoControls.UndoTextBox uiTextCompany;
        private Label uiLabelFirstName;
        private BrisaTra.UndoControls.UndoTextBox uiTextFirstName;
        private Label uiLabelLastName;
        private BrisaTra.UndoControls.UndoTextBox uiTextLastName;
        private Label uiLabelWorkerCode;
        private Button uiButtonSave;
        private BrisaTra.UndoControls.UndoTextBox uiTextFirstNameBefore;
        private BrisaTra.UndoControls.UndoTextBox uiTextLastNameBefore;
        private Label label2;
        private Label label3;

        public HashMap Map { get; set; }

        public bool IsWorkerNameUpdated { get; set; }

        #region constructors

        /// <summary>
        /// 被共済者情報変更個別フォーム画面のインスタンスを作成する
        /// </summary>
        /// <param name="workerEditInfo"></param>
        public WorkerNameEditForm(WorkerEditInfo workerEditInfo)
        {
            InitializeComponent();

            _viewModel = new WorkerNameEditFormViewModel();
            Map = new HashMap();

            IsWorkerNameUpdated = false;

            _workerEditInfo = workerEditInfo;

            //デリゲートアクションの初期化処理
            InitializeDelegatedAction();
        }

        #endregion


        #region private methods

        #region event handers

        #region form event methods

        /// <summary>
        /// 画面初期表示
        /// </summary>
        private void WorkerNameEditForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerNameEditForm.WorkerNameEditForm_Load ");
            
            uiLabelWorkerNumber.Text = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(_workerEditInfo.KyosaiWorkerCode);
            uiTextCompany.Text = _workerEditInfo.OwnCompanyName;
            uiTextLastNameBefore.Text  = _workerEditInfo.LastNameBefore;
            uiTextLastName.Text = _workerEditInfo.LastNameBefore;

            uiTextFirstNameBefore.Text = _workerEditInfo.FirstNameBefore;
            uiTextFirstName.Text       = _workerEditInfo.FirstNameBefore;

        }

        #endregion

        #region control event methods

        /// <summary>
        /// 保存ボタンがクリックされました・
        /// </summary>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerNameEditForm.UiButtonSave_Click ");

            SaveRecord();
        }



        /// <summary>
        /// キャンセルボタンがクリックされました
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerNameEditForm.UiButtonClose_Click ");

            Close();
        }


        #endregion

        /// <summary>
        /// デリゲート初期化処理
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                //デリゲート化したメソッドの登録: イベントの登録
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// デリゲートで登録されたメソッド
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            var temp_delegateNumber = e.DelegateNumber;
            return;
        }
        /// <summary>
        /// 画面をクローズする
        /// </summary>
        private void CloseForm()
        {
            Close();
        }

        /// <summary>
        /// データの保存
        /// </summary>
        private void SaveRecord()
        {
            SetValuesToMap();

            //NG時は、ポップアップを出して、保存不可とする
            string message = _viewModel.ValidateInputData(Map);
            if (!string.IsNullOrEmpty(message))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(message);

                return;
            }

            DialogResult dialogResult = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0003");
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            if (!_viewModel.UpdateWorkerName(Map))
            { 
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                return;
            }

            //Save action history
            var worker_name = $"{uiTextLastName.Text.Trim()}{uiTextFirstName.Text.Trim()}";
            _viewModel.AddActionHistorySaveWorker(worker_name, null);

            IsWorkerNameUpdated = true;

            CloseForm();   
        }
        /// <summary>
        /// 画面情報→Map
        /// </summary>
        private void SetValuesToMap()
        {
            
            Map.Put("kyosai_keiyaku_code", _workerEditInfo.KyosaiKeiyakuCode);
            Map.Put("branch_code", _workerEditInfo.BranchCode);
            Map.Put("construction_code", _workerEditInfo.ConstructionCode);
            Map.Put("first_kyosai_keiyaku_code", _workerEditInfo.FirstKyosaiKeiyakuCode);
            Map.Put("first_branch_code", _workerEditInfo.FirstBranchCode);
            Map.Put("upper_kyosai_keiyaku_code", _workerEditInfo.UpperKyosaiKeiyakuCode);
            Map.Put("upper_branch_code", _workerEditInfo.UpperBranchCode);
            Map.Put("own_kyosai_keiyaku_code", _workerEditInfo.OwnKyosaiKeiyakuCode);
            Map.Put("own_branch_code", _workerEditInfo.OwnBranchCode);
            Map.Put("receiver_kyosai_keiyaku_code", _workerEditInfo.ReceiverKyosaiKeiyakuCode);
            Map.Put("receiver_branch_code", _workerEditInfo.ReceiverBranchCode);
            Map.Put("ReporterKyosaiKeiyakuCode", _workerEditInfo.ReporterKyosaiKeiyakuCode);
            Map.Put("ReporterBranchCode", _workerEditInfo.ReporterBranchCode);
            Map.Put("WorkingYearMonth1", _workerEditInfo.WorkingYearMonth1);
            Map.Put("WorkingYearMonth2", _workerEditInfo.WorkingYearMonth2);
            Map.Put("working_year_month_cutoff_date", _workerEditInfo.WorkingYearMonthCutoffDate);
            Map.Put("kyosai_worker_code",_workerEditInfo.KyosaiWorkerCode);
            Map.Put("last_name", uiTextLastName.Text.Trim());
            Map.Put("first_name", uiTextFirstName.Text.Trim());
        }




        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //ログ用
        private static readonly Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkerNameEditForm));
            this.uiLabel01 = new System.Windows.Forms.Label();
            this.uiLabelWorkerName = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelWorkerNumber = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextCompany = new BrisaTra.UndoControls.UndoTextBox();
            this.uiLabelFirstName = new System.Windows.Forms.Label();
            this.uiTextFirstName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiLabelLastName = new System.Windows.Forms.Label();
            this.uiTextLastName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiLabelWorkerCode = new System.Windows.Forms.Label();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiTextFirstNameBefore = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextLastNameBefore = new BrisaTra.UndoControls.UndoTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabel01
            // 
            this.uiLabel01.AutoEllipsis = true;
            this.uiLabel01.BackColor = System.Drawing.Color.White;
            this.uiLabel01.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabel01.Location = new System.Drawing.Point(12, 12);
            this.uiLabel01.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabel01.Name = "uiLabel01";
            this.uiLabel01.Size = new System.Drawing.Size(280, 19);
            this.uiLabel01.TabIndex = 0;
            this.uiLabel01.Text = "被共済者のセイとメイを変更する";
            // 
            // uiLabelWorkerName
            // 
            this.uiLabelWorkerName.AutoEllipsis = true;
            this.uiLabelWorkerName.BackColor = System.Drawing.Color.White;
            this.uiLabelWorkerName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerName.Location = new System.Drawing.Point(31, 164);
            this.uiLabelWorkerName.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabelWorkerName.Name = "uiLabelWorkerName";
            this.uiLabelWorkerName.Size = new System.Drawing.Size(77, 19);
            this.uiLabelWorkerName.TabIndex = 5;
            this.uiLabelWorkerName.Text = "変更前";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(531, 303);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 25);
            this.uiButtonClose.TabIndex = 14;
            this.uiButtonClose.Text = "キャンセル";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelWorkerNumber
            // 
            this.uiLabelWorkerNumber.BackColor = System.Drawing.Color.White;
            this.uiLabelWorkerNumber.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerNumber.Location = new System.Drawing.Point(219, 75);
            this.uiLabelWorkerNumber.Margin = new System.Windows.Forms.Padding(3);
            this.uiLabelWorkerNumber.Name = "uiLabelWorkerNumber";
            this.uiLabelWorkerNumber.Size = new System.Drawing.Size(135, 19);
            this.uiLabelWorkerNumber.TabIndex = 2;
            this.uiLabelWorkerNumber.Text = "13-9000011";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(31, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "雇用会社";
            // 
            // uiTextCompany
            // 
            this.uiTextCompany.BackColor = System.Drawing.Color.White;
            this.uiTextCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompany.Location = new System.Drawing.Point(219, 119);
            this.uiTextCompany.Multiline = true;
            this.uiTextCompany.Name = "uiTextCompany";
            this.uiTextCompany.ReadOnly = true;
            this.uiTextCompany.Size = new System.Drawing.Size(442, 30);
            this.uiTextCompany.TabIndex = 4;
            this.uiTextCompany.TabStop = false;
            this.uiTextCompany.Text = "二次建設工業";
            // 
            // uiLabelFirstName
            // 
            this.uiLabelFirstName.AutoSize = true;
            this.uiLabelFirstName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstName.Location = new System.Drawing.Point(401, 206);
            this.uiLabelFirstName.Name = "uiLabelFirstName";
            this.uiLabelFirstName.Size = new System.Drawing.Size(40, 21);
            this.uiLabelFirstName.TabIndex = 11;
            this.uiLabelFirstName.Text = "メイ";
            // 
            // uiTextFirstName
            // 
            this.uiTextFirstName.BackColor = System.Drawing.Color.White;
            this.uiTextFirstName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextFirstName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFirstName.ForeColor = System.Drawing.Color.Black;
            this.uiTextFirstName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextFirstName.Location = new System.Drawing.Point(449, 202);
            this.uiTextFirstName.MaxLength = 50;
            this.uiTextFirstName.Name = "uiTextFirstName";
            this.uiTextFirstName.Size = new System.Drawing.Size(172, 28);
            this.uiTextFirstName.TabIndex = 12;
            this.uiTextFirstName.Text = "イチロウ";
            // 
            // uiLabelLastName
            // 
            this.uiLabelLastName.AutoSize = true;
            this.uiLabelLastName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelLastName.Location = new System.Drawing.Point(175, 206);
            this.uiLabelLastName.Name = "uiLabelLastName";
            this.uiLabelLastName.Size = new System.Drawing.Size(42, 21);
            this.uiLabelLastName.TabIndex = 9;
            this.uiLabelLastName.Text = "セイ";
            // 
            // uiTextLastName
            // 
            this.uiTextLastName.BackColor = System.Drawing.Color.White;
            this.uiTextLastName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextLastName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextLastName.ForeColor = System.Drawing.Color.Black;
            this.uiTextLastName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextLastName.Location = new System.Drawing.Point(219, 202);
            this.uiTextLastName.MaxLength = 50;
            this.uiTextLastName.Name = "uiTextLastName";
            this.uiTextLastName.Size = new System.Drawing.Size(172, 28);
            this.uiTextLastName.TabIndex = 10;
            this.uiTextLastName.Text = "サイタマ";
            // 
            // uiLabelWorkerCode
            // 
            this.uiLabelWorkerCode.AutoSize = true;
            this.uiLabelWorkerCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerCode.Location = new System.Drawing.Point(31, 74);
            this.uiLabelWorkerCode.Name = "uiLabelWorkerCode";
            this.uiLabelWorkerCode.Size = new System.Drawing.Size(136, 21);
            this.uiLabelWorkerCode.TabIndex = 1;
            this.uiLabelWorkerCode.Text = "被共済者番号";
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSave.Location = new System.Drawing.Point(388, 303);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 25);
            this.uiButtonSave.TabIndex = 13;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiTextFirstNameBefore
            // 
            this.uiTextFirstNameBefore.BackColor = System.Drawing.Color.White;
            this.uiTextFirstNameBefore.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextFirstNameBefore.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFirstNameBefore.ForeColor = System.Drawing.Color.Black;
            this.uiTextFirstNameBefore.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextFirstNameBefore.Location = new System.Drawing.Point(449, 163);
            this.uiTextFirstNameBefore.MaxLength = 50;
            this.uiTextFirstNameBefore.Name = "uiTextFirstNameBefore";
            this.uiTextFirstNameBefore.Size = new System.Drawing.Size(172, 21);
            this.uiTextFirstNameBefore.TabIndex = 7;
            this.uiTextFirstNameBefore.TabStop = false;
            this.uiTextFirstNameBefore.Text = "イチロウ";
            // 
            // uiTextLastNameBefore
            // 
            this.uiTextLastNameBefore.BackColor = System.Drawing.Color.White;
            this.uiTextLastNameBefore.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextLastNameBefore.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextLastNameBefore.ForeColor = System.Drawing.Color.Black;
            this.uiTextLastNameBefore.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextLastNameBefore.Location = new System.Drawing.Point(219, 163);
            this.uiTextLastNameBefore.MaxLength = 50;
            this.uiTextLastNameBefore.Name = "uiTextLastNameBefore";
            this.uiTextLastNameBefore.Size = new System.Drawing.Size(172, 21);
            this.uiTextLastNameBefore.TabIndex = 6;
            this.uiTextLastNameBefore.TabStop = false;
            this.uiTextLastNameBefore.Text = "サイタマ";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(31, 207);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "変更後";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(308, 12);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(374, 60);
            this.label3.TabIndex = 15;
            this.label3.Text = "※この変更は一時的な変更です。\r\n完全に変更するには、報告元会社に\r\n被共済者情報を変更するよう依頼してください。\r\n";
            // 
            // WorkerNameEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiTextFirstNameBefore);
            this.Controls.Add(this.uiTextLastNameBefore);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextCompany);
            this.Controls.Add(this.uiLabelFirstName);
            this.Controls.Add(this.uiTextFirstName);
            this.Controls.Add(this.uiLabelLastName);
            this.Controls.Add(this.uiTextLastName);
            this.Controls.Add(this.uiLabelWorkerCode);
            this.Controls.Add(this.uiLabelWorkerNumber);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelWorkerName);
            this.Controls.Add(this.uiLabel01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkerNameEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "被共済者セイメイ変更";
            this.Load += new System.EventHandler(this.WorkerNameEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
