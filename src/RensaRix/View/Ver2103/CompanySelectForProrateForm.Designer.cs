namespace RensaRix.View.Ver2103
{
    using System;
    using System.Threading;
    using BrisaTra;
    using RensaRix.Define;
    using RensaRix.Common;
    using RensaRix.View.Ver2207;

    public class CompanySelectForProrateForm : SizableDefaultSizeBaseForm
    {
        #region Define

        /// <summary>
        /// ロガークラス生成
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// グリッドサイズ
        /// </summary>
        private const int GridWidth = 1200;
        private const int GridHeight = 490;

        /// <summary>
        /// 画面ViewModelクラス
        /// </summary>
        private readonly ViewModel.Ver2103.CompanySelectForProrateFormViewModel _viewModel;

        /// <summary>
        /// ガイド表示
        /// </summary>
        private bool _guideFlag;
        #endregion

        #region Member
        private bool _nowFiltering;
        #endregion Member variables
        private bool _isJv;

        /// <summary>
        /// 画面間の受け渡し用マップ
        /// </summary>
        public HashMap Map { get; }

        #region コンストラクタ、破棄

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompanySelectForProrateForm(bool isJv)
        {
            InitializeComponent();
            this.Map = new HashMap();
            _viewModel = new ViewModel.Ver2103.CompanySelectForProrateFormViewModel();

            InitializeDelegatedAction();
            _isJv = isJv;
        }

        #endregion コンストラクター

        #region 画面初期表示イベント
        private void UiFormCompanyForm_Load(object sender, System.EventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiFormCompanyForm_Load ");
            this.LoadForm();
        }
        #endregion 画面初期表示イベント

        #region 画面リサイズ
        private void CompanySelectForm_Resize(object sender, System.EventArgs e)
        {
            ResizeWindow(uiGridCompanyList, GridWidth, GridHeight);
        }

        #endregion 画面リサイズ

        #region イベントハンドラ

        /// <summary>
        /// 選択ボタンクリックイベントハンドラ
        /// 会社を選択し親フォームのコントロールに値を設定してからフォームを閉じる
        /// </summary>
        private void UiButtonSelect_Click(object sender, System.EventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiButtonSelect_Click ");
            if (this.uiGridCompanyList.SelectedRows.Count == 0)
            {
                // Ｗ００２４：会社情報を１つ選択してください。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0024");
                return;
            }

            this.SendCompanyData(this.uiGridCompanyList.SelectedRows[0].Index);
        }

        /// <summary>
        /// 戻るボタンクリックイベントハンドラ
        /// </summary>
        private void UiButtonClose_Click(object sender, System.EventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiButtonClose_Click ");
            this.Close();
        }

        /// <summary>
        /// 検索ボタンクリックイベントハンドラ
        /// </summary>
        private void UiButtonFilter_Click(object sender, System.EventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiButtonFilter_Click ");
            this.FilterRecords();
        }

        /// <summary>
        /// グリッドヘッダクリックイベントハンドラ
        /// ソート処理を行い後に行番号を再設定する
        /// </summary>
        private void UiGridCompanyList_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiGridCompanyList_ColumnHeaderMouseClick ");
            ControlSort(e);
        }

        /// <summary>
        /// 会社一覧ダブルクリックイベントハンドラ
        /// </summary>
        private void UiGridCompanyList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiGridCompanyList_CellDoubleClick ");
            DoubleClickGridCell(sender, e);
        }

        /// <summary>
        /// 簡易マニュアル
        /// </summary>
        private void UiButtonManual_Click(object sender, System.EventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiButtonManual_Click ");
            this.SwitchGuideLabel();
        }

        /// <summary>
        /// グリッドソートイベント
        /// </summary>
        private void UiGridCompanyList_Sorted(object sender, System.EventArgs e)
        {
            NLogger.Info("-> CompanySelectForProrateForm.UiGridCompanyList_Sorted ");
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridCompanyList);
        }
        #endregion イベントハンドラ

        #region デリゲート処理

        /// <summary>
        /// 処理画面のデリゲート処理をセットする
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // イベントマップの作成
                this._viewModel.DelegatedEvent += new ViewModel.BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// 親コントローラのイベント情報を元に処理を実行する
        /// </summary>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            var delegateNumber = e.DelegateNumber;
            switch (delegateNumber)
            {
                case 1:  //検索結果表示
                    this.Invoke(new System.Windows.Forms.MethodInvoker(this.ShowDataGrid));
                    CommonTools.CloseWaitDialog();
                    _nowFiltering = false;
                    break;
                case 23: //該当データなし
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new System.Windows.Forms.MethodInvoker(this.ShowZeroRecordsMessage));
                    _nowFiltering = false;
                    break;
                case 101: // 待機画面
                    Thread myThread = new System.Threading.Thread(
                        new System.Threading.ThreadStart(OpenWaitDialog));
                    myThread.IsBackground = true;
                    myThread.Start();
                    break;
                default: //エラー：エラーダイアログ表示
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new System.Windows.Forms.MethodInvoker(this.ShowAnyErrorMessage));
                    _nowFiltering = false;
                    break;
            }
        }

        /// <summary>
        /// 待機画面を開く
        /// </summary>
        private void OpenWaitDialog()
        {
            this.Invoke(new System.Windows.Forms.MethodInvoker(this.ShowWaitDialog));
        }

        /// <summary>
        /// 待機画面を表示する
        /// </summary>
        private void ShowWaitDialog()
        {
            CommonTools.OpenWaitDialog(this, "会社情報を検索しています...");
        }

        /// <summary>
        /// 該当データなしメッセージを表示する
        /// </summary>
        private void ShowZeroRecordsMessage()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0023");
        }

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        private void ShowAnyErrorMessage()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }
        #endregion デリゲート処理

        #region 独自メソッド

        private void LoadForm()
        {
            var title = ApplicationCommon.GetAssemblyProductName() + " - 按分用会社情報選択 ";
            this.Text = title;
            this.uiLabelRecordCount.Text = "0";

            _nowFiltering = true;
            this.InitializeFormControls();
            _nowFiltering = false;

            this.FilterRecords();

            // 返却用値の初期化
            var resultMap = (HashMap)this.Map.GetObject("HashMapForCondition");
            resultMap.Put("kyosai_keiyaku_code", "");
        }

        /// <summary>
        /// グリッドの検索結果を表示する
        /// </summary>
        private void ShowDataGrid()
        {
            ApplicationCommon.StopAutoSize(this.uiGridCompanyList);

            this.uiGridCompanyList.Columns.Clear();
            this.uiGridCompanyList.DataSource = this._viewModel.Map.GetObject("DataTableObject1");
            this.uiLabelRecordCount.Text = this._viewModel.Map.Get("RowCount1");
            SetGridDataFormat(this.uiGridCompanyList);
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridCompanyList);
        }

        /// <summary>
        /// ガイドラベルの表示を切り替える
        /// </summary>
        private void SwitchGuideLabel()
        {
            this._guideFlag = !this._guideFlag;

            if (_guideFlag)
            {
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }

            this.uiLabelGuide01.Visible = _guideFlag;
            this.uiLabelGuide02.Visible = _guideFlag;
            this.uiLabelGuide05.Visible = _guideFlag;
            this.uiLabelGuide06.Visible = _guideFlag;
            this.uiLabelGuide07.Visible = _guideFlag;
            this.uiLabelGuide09.Visible = _guideFlag;
        }

        /// <summary>
        /// ソートを行う
        /// </summary>
        private void ControlSort(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            var ret = this._viewModel.ControlSortCompanyType(this.uiGridCompanyList, e.ColumnIndex);
            //ソートが実行された時
            if (ret)
            {
                // 行番号の振りなおし
                ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridCompanyList);
            }
        }

        /// <summary>
        /// セルのダブルクリック処理（値を選択して終了する）
        /// </summary>
        private void DoubleClickGridCell(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //ヘッダ行は除外
            if (e.RowIndex < 0) 
                return;
            var targetRowIdx = -1;

            // 選択された行を取り出す
            foreach (System.Windows.Forms.DataGridViewCell tgtCell in this.uiGridCompanyList.SelectedCells)
            {
                var targetColIdx = tgtCell.ColumnIndex;
                targetRowIdx = tgtCell.RowIndex;
            }

            // 値を返却する
            this.SendCompanyData(targetRowIdx);
        }

        /// <summary>
        /// グリッド生成イベント
        /// </summary>
        private void SetGridDataFormat(System.Windows.Forms.DataGridView gridView)
        {
            try
            {
                gridView.ReadOnly = false;
                var wkColCount = gridView.Columns.Count;
                for (var wi = 0; wi < wkColCount; wi++)
                {
                    gridView.Columns[wi].Visible = false;
                }

                View.Helper.CommonViewHelper.FormatDataGridViewFont(gridView);
                gridView.Columns["disp_kyosai_keiyaku_code"].MinimumWidth = 100;
                gridView.Columns["disp_kyosai_keiyaku_code"].Width = 150;
                gridView.Columns["disp_kyosai_keiyaku_code"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["disp_kyosai_keiyaku_code"].ReadOnly = true;
                gridView.Columns["disp_kyosai_keiyaku_code"].Visible = true;
                gridView.Columns["branch_code"].MinimumWidth = 100;
                gridView.Columns["branch_code"].Width = 100;
                gridView.Columns["branch_code"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_code"].ReadOnly = true;
                gridView.Columns["branch_code"].Visible = true;
                gridView.Columns["kyosai_keiyaku_name"].MinimumWidth = 100;
                gridView.Columns["kyosai_keiyaku_name"].Width = 200;
                gridView.Columns["kyosai_keiyaku_name"].ReadOnly = true;
                gridView.Columns["kyosai_keiyaku_name"].Visible = true;
                gridView.Columns["company_type_description"].MinimumWidth = 100;
                gridView.Columns["company_type_description"].Width = 100;
                gridView.Columns["company_type_description"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["company_type_description"].ReadOnly = true;
                gridView.Columns["company_type_description"].Visible = true;
                gridView.Columns["post_code"].MinimumWidth = 50;
                gridView.Columns["post_code"].Width = 100;
                gridView.Columns["post_code"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["post_code"].ReadOnly = true;
                gridView.Columns["post_code"].Visible = true;
                gridView.Columns["address"].MinimumWidth = 50;
                gridView.Columns["address"].Width = 250;
                gridView.Columns["address"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["address"].ReadOnly = true;
                gridView.Columns["address"].Visible = true;
                gridView.Columns["tel"].MinimumWidth = 100;
                gridView.Columns["tel"].Width = 200;
                gridView.Columns["tel"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["tel"].ReadOnly = true;
                gridView.Columns["tel"].Visible = true;
                gridView.Columns["fax"].MinimumWidth = 100;
                gridView.Columns["fax"].Width = 200;
                gridView.Columns["fax"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["fax"].ReadOnly = true;
                gridView.Columns["fax"].Visible = true;
                gridView.Columns["contact_mail_address"].MinimumWidth = 100;
                gridView.Columns["contact_mail_address"].Width = 300;
                gridView.Columns["contact_mail_address"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["contact_mail_address"].ReadOnly = true;
                gridView.Columns["contact_mail_address"].Visible = true;
                gridView.Columns["contact_person_name"].MinimumWidth = 100;
                gridView.Columns["contact_person_name"].Width = 250;
                gridView.Columns["contact_person_name"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["contact_person_name"].ReadOnly = true;
                gridView.Columns["contact_person_name"].Visible = true;
                gridView.Columns["imported_at"].MinimumWidth = 220;
                gridView.Columns["imported_at"].Width = 220;
                gridView.Columns["imported_at"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["imported_at"].ReadOnly = true;
                gridView.Columns["imported_at"].Visible = true;
                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;

                // 行番号カラム追加
                System.Windows.Forms.DataGridViewTextBoxColumn lineNumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
                gridView.Columns.Add(lineNumColumn);
                var lineNumColumnIdx = gridView.Columns.Count - 1;
                gridView.Columns[lineNumColumnIdx].HeaderText = "行番号";
                gridView.Columns[lineNumColumnIdx].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[lineNumColumnIdx].MinimumWidth = 100;
                gridView.Columns[lineNumColumnIdx].Width = 100;
                gridView.Columns[lineNumColumnIdx].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[lineNumColumnIdx].DisplayIndex = 0; // 順序
                gridView.Columns[lineNumColumnIdx].ReadOnly = true;
                gridView.Columns[lineNumColumnIdx].Visible = true;
                gridView.Columns[lineNumColumnIdx].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                // ヘッダーテキストの設定
                gridView.Columns["disp_kyosai_keiyaku_code"].HeaderText = "共済契約者番号";
                gridView.Columns["disp_kyosai_keiyaku_code"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_code"].HeaderText = "支店コード";
                gridView.Columns["branch_code"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["kyosai_keiyaku_name"].HeaderText = "共済契約者名";
                gridView.Columns["kyosai_keiyaku_name"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["company_type_description"].HeaderText = "会社区分";
                gridView.Columns["company_type_description"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["post_code"].HeaderText = "郵便番号";
                gridView.Columns["post_code"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["address"].HeaderText = "住所";
                gridView.Columns["address"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["tel"].HeaderText = "電話番号";
                gridView.Columns["tel"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["fax"].HeaderText = "FAX番号";
                gridView.Columns["fax"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["contact_mail_address"].HeaderText = "担当者メールアドレス";
                gridView.Columns["contact_mail_address"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["contact_person_name"].HeaderText = "担当者名";
                gridView.Columns["contact_person_name"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["imported_at"].HeaderText = "データ取込日";
                gridView.Columns["imported_at"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                CompanyGridViewSetting(gridView);
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        static public void CompanyGridViewSetting(System.Windows.Forms.DataGridView gridView)
        {
            try
            {
                gridView.MultiSelect = false;
                gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;
                gridView.Columns[4].Frozen = true;
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// リサイズ
        /// </summary>
        private void ResizeWindow(System.Windows.Forms.DataGridView gridView, int baseWidth, int baseHeight)
        {
            var tmpWidth = baseWidth;
            var tmpHeight = baseHeight;

            var formSize = this.Size;
            var tmpGridSize = gridView.Size;

            // 親フォームと同じサイズを足す
            tmpGridSize.Width = tmpWidth + formSize.Width - 1280;
            tmpGridSize.Height = tmpHeight + formSize.Height - 700;

            // ビューのサイズを指定
            if (tmpGridSize.Width <= tmpWidth)
            {
                tmpGridSize.Width = tmpWidth;
            }
            if (tmpGridSize.Height <= tmpHeight)
            {
                tmpGridSize.Height = tmpHeight;
            }
            gridView.Size = tmpGridSize;
        }

        /// <summary>
        /// 画面コントロールの初期化
        /// </summary>
        private void InitializeFormControls()
        {
        }

        /// <summary>
        /// 検索条件で絞込みを行い一覧に表示する
        /// </summary>
        private void FilterRecords()
        {
            if (_nowFiltering) return;

            this._viewModel.Map.Clear();
            this._viewModel.Map.Put("FilterWord", this.uiTextWordFilter.Text.Trim());
            this._viewModel.Map.Put("HiddenMode", "0");  // 0は通常モード  1は非表示対象も表示するモード
            this._viewModel.Map.Put("OnlySelectableCompany", this.Map.Get("OnlySelectableCompany"));

            string jv_status = "0";
            if (_isJv)
            {
                jv_status = "1";
            }
            this._viewModel.Map.Put("jv_status", jv_status);

            this._viewModel.EventFilteringData();
        }

        /// <summary>
        /// 返却用データを親クラスへ設定する
        /// </summary>
        private void SendCompanyData(int rowIdx)
        {
            // 値を取り出す
            var dispKyosaiKeiyakuCode = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["kyosai_keiyaku_code"].Value);
            var branchCode = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["branch_code"].Value);
            var kyosaiKeiyakuName = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["kyosai_keiyaku_name"].Value);
            var companyNameAlias = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["company_name_alias"].Value);
            var reportType = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["report_type"].Value);
            var cutoffDate = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["cutoff_date"].Value);
            // 法人番号
            var corporateNumber = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["corporate_number"].Value);
            // 支所コード
            var branchBusinessCode = BrisaTra.Util.DbNullToStringEmpty(this.uiGridCompanyList.Rows[rowIdx].Cells["branch_business_code"].Value);

            // 返却するパラメータに値をセットする
            var resultMap = (HashMap)this.Map.GetObject("HashMapForCondition");
            resultMap.Put("kyosai_keiyaku_code", dispKyosaiKeiyakuCode);
            resultMap.Put("branch_code", branchCode);
            resultMap.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
            resultMap.Put("corporate_number", corporateNumber);
            resultMap.Put("company_name_alias", companyNameAlias);
            resultMap.Put("report_type", reportType);
            resultMap.Put("cutoff_date", cutoffDate);
            // 支所コード
            resultMap.Put("branch_business_code", branchBusinessCode);

            this.Close();
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView uiGridCompanyList;
        private System.Windows.Forms.Button uiButtonFilter;
        private System.Windows.Forms.TextBox uiTextWordFilter;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitleCommentary;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelRecordCount;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button uiButtonSelect;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.Button uiButtonManual;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanySelectForProrateForm));
            this.uiGridCompanyList = new System.Windows.Forms.DataGridView();
            this.uiButtonFilter = new System.Windows.Forms.Button();
            this.uiTextWordFilter = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitleCommentary = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelRecordCount = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiButtonSelect = new System.Windows.Forms.Button();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCompanyList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiGridCompanyList
            // 
            this.uiGridCompanyList.AllowUserToAddRows = false;
            this.uiGridCompanyList.AllowUserToDeleteRows = false;
            this.uiGridCompanyList.ColumnHeadersHeight = 28;
            this.uiGridCompanyList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridCompanyList.Location = new System.Drawing.Point(32, 158);
            this.uiGridCompanyList.MultiSelect = false;
            this.uiGridCompanyList.Name = "uiGridCompanyList";
            this.uiGridCompanyList.RowHeadersWidth = 28;
            this.uiGridCompanyList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridCompanyList.RowTemplate.Height = 30;
            this.uiGridCompanyList.Size = new System.Drawing.Size(GridWidth, GridHeight);
            this.uiGridCompanyList.TabIndex = 21;
            this.uiGridCompanyList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridCompanyList_CellDoubleClick);
            this.uiGridCompanyList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.UiGridCompanyList_ColumnHeaderMouseClick);
            this.uiGridCompanyList.Sorted += new System.EventHandler(this.UiGridCompanyList_Sorted);
            // 
            // uiButtonFilter
            // 
            this.uiButtonFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonFilter.Location = new System.Drawing.Point(307, 121);
            this.uiButtonFilter.Name = "uiButtonFilter";
            this.uiButtonFilter.Size = new System.Drawing.Size(80, 26);
            this.uiButtonFilter.TabIndex = 12;
            this.uiButtonFilter.Text = "検索";
            this.uiButtonFilter.UseVisualStyleBackColor = true;
            this.uiButtonFilter.Click += new System.EventHandler(this.UiButtonFilter_Click);
            // 
            // uiTextWordFilter
            // 
            this.uiTextWordFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextWordFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWordFilter.Location = new System.Drawing.Point(32, 120);
            this.uiTextWordFilter.Name = "uiTextWordFilter";
            this.uiTextWordFilter.Size = new System.Drawing.Size(269, 28);
            this.uiTextWordFilter.TabIndex = 11;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 212;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 211;
            this.uiLabelTitle.Text = "会社情報選択";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitleCommentary
            // 
            this.uiLabelTitleCommentary.AutoSize = true;
            this.uiLabelTitleCommentary.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitleCommentary.Location = new System.Drawing.Point(28, 70);
            this.uiLabelTitleCommentary.Name = "uiLabelTitleCommentary";
            this.uiLabelTitleCommentary.Size = new System.Drawing.Size(214, 21);
            this.uiLabelTitleCommentary.TabIndex = 213;
            this.uiLabelTitleCommentary.Text = "会社を選択してください。";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(393, 182);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(229, 40);
            this.uiLabelGuide02.TabIndex = 334;
            this.uiLabelGuide02.Text = "列名をクリックすると昇順・降順でソートします。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(158, 76);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(230, 40);
            this.uiLabelGuide01.TabIndex = 333;
            this.uiLabelGuide01.Text = "入力した文字列で会社情報を検索します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(661, 614);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(208, 25);
            this.uiLabelGuide05.TabIndex = 339;
            this.uiLabelGuide05.Text = "左右にスクロールできます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelRecordCount
            // 
            this.uiLabelRecordCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRecordCount.Location = new System.Drawing.Point(393, 123);
            this.uiLabelRecordCount.Name = "uiLabelRecordCount";
            this.uiLabelRecordCount.Size = new System.Drawing.Size(84, 21);
            this.uiLabelRecordCount.TabIndex = 13;
            this.uiLabelRecordCount.Text = "999,999";
            this.uiLabelRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(393, 76);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide07.TabIndex = 343;
            this.uiLabelGuide07.Text = "検索した件数を表示します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(470, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 350;
            this.label1.Text = "社";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiButtonSelect
            // 
            this.uiButtonSelect.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelect.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelect.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSelect.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSelect.Name = "uiButtonSelect";
            this.uiButtonSelect.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSelect.TabIndex = 0;
            this.uiButtonSelect.Text = "選択";
            this.uiButtonSelect.UseVisualStyleBackColor = false;
            this.uiButtonSelect.Click += new System.EventHandler(this.UiButtonSelect_Click);
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(566, 12);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(303, 41);
            this.uiLabelGuide06.TabIndex = 342;
            this.uiLabelGuide06.Text = "選択ボタンをクリックすると、選択している会社を前の画面にセットします。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(285, 325);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Size = new System.Drawing.Size(236, 64);
            this.uiLabelGuide09.TabIndex = 346;
            this.uiLabelGuide09.Text = "セルをダブルクリックすると、選択ボタンのクリックと同じ動作をします。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.ForeColor = System.Drawing.Color.Black;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // CompanySelectForProrateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiButtonSelect);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelRecordCount);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelTitleCommentary);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonFilter);
            this.Controls.Add(this.uiTextWordFilter);
            this.Controls.Add(this.uiGridCompanyList);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompanySelectForProrateForm";
            this.Text = "就労報告書作成ツール - 会社一覧";
            this.Load += new System.EventHandler(this.UiFormCompanyForm_Load);
            this.Resize += new System.EventHandler(this.CompanySelectForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridCompanyList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
