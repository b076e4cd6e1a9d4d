using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.View.Ver2010
{
    public class DenshiFileExportForm : SizableBaseForm
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        public const string stMinDate = "2020/10/01";

        /// <summary>
        /// データを検索する際に用いる処理種別
        /// </summary>
        private const int iProcFilter = 1;

        /// <summary>
        /// 電子申請専用サイト用ファイルを作成する際に用いる処理種別
        /// </summary>
        private const int iProcGenerate = 2;

        private const int iMaxCheckConst = 9999;

        private const string LabelConstruction = "工事情報";
        private const string LabelWorkingHistory = "就労実績";

        /// <summary>
        /// 完成工事を表示する日数
        /// </summary>
        private const int CompletionAdditionalDate = 60;

        /// <summary>
        /// ガイド(簡易マニュアル)の表示状態を示すフラグ
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// 規定のViewModel
        /// </summary>
        private readonly DenshiFileExportFormViewModel _viewModel;

        /// <summary>
        /// 自身を閉じて良いかどうかのフラグ
        /// </summary>
        private bool _canCloseForm = false;

        /// <summary>
        /// グリッドビューで、チェックボックス列のインデックス
        /// </summary>
        public int _checkBoxColumnIndex;

        /// <summary>
        /// DataGridViewがフィルタリング中であることを示すフラグ
        /// </summary>
        private bool _nowFiltering;

        private ComboBoxHelper _comboStartDate;
        private ComboBoxHelper _comboEndDate;

        //親コンボボックスや子コンボボックスにイベントを発生させないようにするフラグ
        private bool _denyCheckCompaniesCombination = true;

        private string _outputOperationType;

        /// <summary>
        /// パスワードを表示しているなら true
        /// </summary>
        private bool _isShowPassword = false;

        /// <summary>
        /// 報告元会社（親画面で選択された会社）
        /// </summary>
        private string _beforeKyosaiKeiyakuCode;

        private bool _cutoff_dateNUMSortAscending = false;

        private bool _dontEvent;

        private bool _isWorkingHistoryChecked;

        /// <summary>
        /// ガイド表示終了後に処理するならtrue
        /// </summary>
        private bool _isNeedConstructionCompletionCheckedOn = true;

        /// <summary>
        /// 引き渡される値
        /// </summary>
        public HashMap Map { get; }

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DenshiFileExportForm()
        {
            this.InitializeComponent();

            // GoBackで戻ってきたときのために_firstFlagを更新する
            CancelFirstFlag();

            Map = new HashMap();
            // 規定のViewModelをインスタンス化
            this._viewModel = new DenshiFileExportFormViewModel();

            // デリゲートメソッドの登録
            InitializeDelegatedAction();
        }

        /// <summary>
        /// Loadイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void DenshiFileExportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.DenshiFileExportForm_Load ");

            LoadForm();
        }

        /// <summary>
        /// FormClosingイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void DenshiFileExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.DenshiFileExportForm_FormClosing ");

            if (this._canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            this.CloseForm();
        }

        #region イベント

        /// <summary>
        /// 戻るボタンの押下イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiButtonClose_Click ");

            this.Close();
        }

        /// <summary>
        /// 「簡易マニュアル」の押下イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiButtonManual_Click ");

            SwitchGuideLabel();
        }

        /// <summary>
        /// フォルダ選択ボタンの押下イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiButtonSelectFolder_Click ");

            HideCalendars();
            this.SelectFolder();
        }

        /// <summary>
        /// 「検索」の押下イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiButtonFilter_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiButtonFilter_Click ");

            _isNeedConstructionCompletionCheckedOn = true;
            HideCalendars();
            this.FilterRecords();
        }

        /// <summary>
        /// 「作成する」の押下イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiButtonGenerate_Click ");

            HideCalendars();
            this.GenerateFile();
        }

        /// <summary>
        /// パスワードの表示を切り替える「眼アイコン」の押下イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiPictEye_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiPictEye_Click ");

            HideCalendars();
            this.FlipEye();
        }

        /// <summary>
        /// 「すべて選択」チェックボックスの変更時イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiCheckUseAll_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiCheckUseAll_CheckedChanged ");

            this.CheckAll();
        }

        /// <summary>
        /// 「完成工事を非表示」チェックボックスの変更時イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiCheckUseCompletion_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiCheckUseCompletion_CheckedChanged ");

            if (_dontEvent)
            {
                return;
            }

            this.DispCompletion();
        }

        /// <summary>
        /// 作成月コンボボックスの選択時イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiComboStartDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiComboStartDate_SelectedIndexChanged ");

            if (_dontEvent)
            {
                return;
            }

            ChangeDisp();
        }

        /// <summary>
        /// 作成月(終了)コンボボックスの選択時イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiComboEndDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiComboEndDate_SelectedIndexChanged ");

            if (_dontEvent)
            {
                return;
            }

            ChangeDisp();
        }

        /// <summary>
        /// グリッドビューのソート時イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiGridConstructionList_Sorted ");

            HideCalendars();

            if (uiGridConstructionList.SortedColumn.Index == uiGridConstructionList.Columns["cutoff_date_disp"].Index)
            {
                _cutoff_dateNUMSortAscending = !_cutoff_dateNUMSortAscending;
                ((DataTable)uiGridConstructionList.DataSource).DefaultView.Sort = _cutoff_dateNUMSortAscending ? "cutoff_dateNUM" + " " + "ASC " + "," + "registered_at" : "cutoff_dateNUM" + " " + "DESC " + "," + "registered_at";
                uiGridConstructionList.Columns["cutoff_date_disp"].HeaderCell.SortGlyphDirection = _cutoff_dateNUMSortAscending ? SortOrder.Ascending : SortOrder.Descending;
                return;
            }
            _cutoff_dateNUMSortAscending = false;
        }


        private void DenshiFileExportForm_MouseClick(object sender, MouseEventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.DenshiFileExportForm_MouseClick ");

            HideCalendars();
        }

        private void UiComboStartDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiComboStartDate_Click ");

            HideCalendars();
        }

        private void UiComboEndDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiComboEndDate_Click ");

            HideCalendars();
        }

        private void UiTextPassword1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiTextPassword1_Click ");

            HideCalendars();
        }

        private void UiTextPassword2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiTextPassword2_Click ");

            HideCalendars();
        }

        private void UiTextOutputFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiTextOutputFolder_Click ");

            HideCalendars();
        }

        private void UiLabelTitle_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelTitle_Click ");

            HideCalendars();
        }

        private void UiLabelReportingCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelReportingCompany_Click ");

            HideCalendars();
        }

        private void UiLabelDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelDate_Click ");

            HideCalendars();
        }

        private void UiLabelConstructionList_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelConstructionList_Click ");

            HideCalendars();
        }

        private void UiLabelReportingDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelReportingDate_Click ");

            HideCalendars();
        }

        private void UiLabelPassword1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelPassword1_Click ");

            HideCalendars();
        }

        private void UiLabelPassword2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelPassword2_Click ");

            HideCalendars();
        }

        private void UiLabelOutputFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiLabelOutputFolder_Click ");

            HideCalendars();
        }

        private void UiTextReportingCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiTextReportingCompany_Click ");

            HideCalendars();
        }

        private void UiTextReportingDate_Leave(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiTextReportingDate_Leave ");

            CheckDateFormat(uiTextReportingDate);
        }

        private void UiTextReportingDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiTextReportingDate_Click ");

            OpenCalendarAndSetDateToCalendar(uiTextReportingDate, uiCalendarReportingDate);
        }

        private void UiCalendarReportingDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiCalendarReportingDate_DateSelected ");

            DateTime ymd = e.Start;
            uiTextReportingDate.Text = ymd.ToString("yyyy/MM/dd");
            uiCalendarReportingDate.Visible = false;
        }

        /// <summary>
        /// 「選択」ボタンの押下イベント
        /// </summary>
        private void UiButtonSelectBranchBusiness_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiFileExportForm.UiButtonSelectBranchBusiness_Click ");

            HideCalendars();
            this.SelectBranchBusiness();
        }

        #endregion イベント


        #endregion メソッド

        /// <summary>
        /// デリゲートメソッドを登録する
        /// </summary>
        /// <returns>なし</returns>
        private void InitializeDelegatedAction()
        {
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// デリゲートメソッドの本体
        /// </summary>
        /// <param name="e">呼び出し元が指定したアクション</param>
        /// <returns>なし</returns>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                // 検索開始
                case 102:
                    //別スレッドで実施
                    Thread t1 = new Thread(new ThreadStart(delegate ()
                    {
                        //ウェイトダイアログを開く
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            CommonTools.OpenWaitDialog(this, $@"工事情報を検索しています...");
                        });
                        _viewModel.EventGetFiltering();
                    }));
                    t1.IsBackground = true;
                    t1.Start();
                    break;

                // 検索結果の表示
                case 101:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate () { ShowDataGrid(); });
                    this._nowFiltering = false;
                    if (_isNeedConstructionCompletionCheckedOn)
                    {
                        this.Invoke((MethodInvoker)delegate () { CheckUseCompletion(); });
                        _isNeedConstructionCompletionCheckedOn = false;
                    }
                    break;

                // 検索エラー
                case 103:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate () { ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0029"); });
                    this._nowFiltering = false;
                    if (_isNeedConstructionCompletionCheckedOn)
                    {
                        this.Invoke((MethodInvoker)delegate () { CheckUseCompletion(); });
                        _isNeedConstructionCompletionCheckedOn = false;
                    }
                    break;

                // 再検索
                case 2:
                    UpdateDataGrid();
                    break;

                // ファイル作成完了
                case 1:
                    this.Invoke((MethodInvoker)delegate () { AddOperationLog(); });
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate () { ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001"); });
                    //フォルダを開く
                    System.Diagnostics.Process.Start(this._viewModel.CurrentCondition.OutputDirPath);
                    break;

                // ファイル作成完了(特殊)
                case 16:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate () { ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0016"); });
                    break;

                // ファイル作成完了(分割)
                case 115:
                    this.Invoke((MethodInvoker)delegate () { AddOperationLog(); });
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        if (int.TryParse(e.DelegateString, out int parameterCode))
                        {
                            DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum type = (DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum)Enum.ToObject(typeof(DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum), parameterCode);
                            switch (type)
                            {
                                case DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.ForType2021_10:
                                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0051");
                                    break;

                                case DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.ForType2020_10:
                                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0052");
                                    break;

                                case DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.ForNormalCutoffDate:
                                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0053");
                                    break;
                            }
                        }

                        //フォルダを開く
                        System.Diagnostics.Process.Start(this._viewModel.CurrentCondition.OutputDirPath);
                    });
                    break;

                // 書き込み権限なし
                case 3009:
                    this.Invoke((MethodInvoker)delegate () { ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144"); });
                    break;

                // 作成エラー
                case 3006:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate () { ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001"); });
                    break;

                // 就労実績情報CSVの保存
                case 401:
                    //別スレッドで実施
                    Thread t2 = new Thread(new ThreadStart(delegate ()
                    {
                        this.OpenWaitDialog($@"就労実績情報CSVファイルを保存しています...");
                    }));
                    t2.IsBackground = true;
                    t2.Start();
                    break;

                // 工事情報CSVの保存
                case 402:
                    //別スレッドで実施
                    Thread t3 = new Thread(new ThreadStart(delegate ()
                    {
                        this.OpenWaitDialog($@"工事情報CSVファイルを保存しています...");
                    }));
                    t3.IsBackground = true;
                    t3.Start();
                    break;

                // 工事データ件数の上限
                case 9006:

                    //ウェイトダイアログを閉じる
                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        //上限を入れてメッセージを表示する
                        string message = ApplicationCommon.GetMessageString("W0496");
                        message = string.Format(message, 999);
                        ApplicationCommon.MessageBoxWarningOkOnly(this, message);
                    });
                    break;

                // 工事数の超過
                case 9005:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate ()
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0497");
                    });
                    break;
            }
        }

        /// <summary>
        /// 画面をロードする
        /// </summary>
        private void LoadForm()
        {
            //眼アイコン
            FlipEye(true);

            //パスワードをロード
            LoadPassword();

            //画面の初期化
            InitializeFormControls();

            //コンボボックスのロードが終わったのでフラグを立て直す
            _denyCheckCompaniesCombination = false;
        }

        /// <summary>
        /// フォームの初期化
        /// </summary>
        private void InitializeFormControls()
        {
            // モデルからタイトルバー文字列を取得
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("電子申請専用サイト用ファイル作成", true);

            string kyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu
                                            (_viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, _viewModel.CurrentCondition.ReportingCompanyCorporateNumber);

            uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName
                                            (kyosaiKeiyakuCode, _viewModel.CurrentCondition.ReportingCompanyBranchCode, 
                                            _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName, _viewModel.CurrentCondition.ReportingCompanyCompanyNameAlias, 
                                            _viewModel.CurrentCondition.ReportingCompanyCorporateNumber, _viewModel.CurrentCondition.ReportingCompanyBranchBusinessCode, true);

            // 報告元会社が切り替わった時判定のために使用する
            _beforeKyosaiKeiyakuCode = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string reporterCutoffDate = BrisaTra.Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedCutoffDateYmd, true);
            string reporterCutoffDateYYYYMM = "";
            if (!string.IsNullOrEmpty(reporterCutoffDate))
            {
                reporterCutoffDateYYYYMM = reporterCutoffDate.Substring(0, 7);
            }

            _isWorkingHistoryChecked = true;
            this.uiCheckUseAll.Checked = false;
            this.uiCheckUseCompletion.Checked = false;

            this.ShowCondition();


            _dontEvent = true;

            // 作成月から
            _comboStartDate = new ComboBoxHelper(uiComboStartDate);
            _comboStartDate.Clear();
            // 作成月まで
            _comboEndDate = new ComboBoxHelper(uiComboEndDate);
            _comboEndDate.Clear();

            DateTime minDate = DateTime.Parse(stMinDate);
            DateTime now = DateTime.Today;
            DateTime startDate = DateTime.Parse(now.ToString("yyyy/MM") + "/01");

            //作成月のコンボの件数カウント
            int iCount = 0;

            // 報告元の締日に合致するコンボのインデックス
            int iIndex_ReporterCutoffDateYYYYMM = -1;

            DateTime wkDate;
            string key;
            string value;

            //コンボボックス作成月２つに値を入れ、選択する値を決める
            while (true)
            {
                //日付の減算
                wkDate = startDate.AddMonths(-iCount);

                //値がそれ以下(以前)ならコンボボックスへ入れる処理を終了
                if (minDate > wkDate)
                {
                    break;
                }
                //日時をコンボ用表示へ整形
                key = wkDate.ToString("yyyy/MM/dd");
                value = wkDate.ToString("yyyy/MM");

                //報告元会社ごとの締日が、コンボボックス値と一致する場合に「インデックス格納
                if (value == reporterCutoffDateYYYYMM)
                {
                    iIndex_ReporterCutoffDateYYYYMM = iCount;
                }

                _comboStartDate.Add(key, value);
                _comboEndDate.Add(key, value);

                iCount++;
            }

            if (_outputOperationType == null && 0 <= iIndex_ReporterCutoffDateYYYYMM)
            {
                // 報告元の締め日に合致する年月がコンボにあれば
                uiComboStartDate.SelectedIndex = iIndex_ReporterCutoffDateYYYYMM;
                uiComboEndDate.SelectedIndex = iIndex_ReporterCutoffDateYYYYMM;
            }
            else if (iCount > 0)
            {
                // コンボに表示するものがあれば
                uiComboStartDate.SelectedIndex = 0;
                uiComboEndDate.SelectedIndex = 0;
            }

            // 報告日
            uiTextReportingDate.Text = DateTime.Today.ToString("yyyy/MM/dd");


            // 作成ファイルの保存先
            uiTextOutputFolder.Text = "";
            string outputDir = _viewModel.CurrentCondition.OutputDirPath;
            if (!Directory.Exists(outputDir))
            {
                outputDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            uiTextOutputFolder.Text = outputDir;

            //支店事業情報
            HashMap bet = _viewModel.SearchReporterBranchBusinessInfo();
            uiTextBranchBusinessCode.Text = bet.Get("branch_business_code");
            uiTextBranchBusinessName.Text = bet.Get("branch_business_name");
            //初期作成ファイル種別 工事情報
            ChangeDisp(true);

            _dontEvent = false;
        }

        //画面の入力条件を表示するメソッド 
        private void ShowCondition()
        {
            if (Map.GetObject("HashMapForCondition") != null)
            {
                //検索条件のオブジェクトをFORM画面に還す処理
                HashMap hashMap = (HashMap)Map.GetObject("HashMapForCondition");
                _outputOperationType = hashMap.Get("OutputOperationType");
            }

            if (_outputOperationType == "constructionInfo")
            {
                this.lblOperationType.Text = LabelConstruction;
                this._isWorkingHistoryChecked = false;
            }
            else
            {
                this.lblOperationType.Text = LabelWorkingHistory;
                this._isWorkingHistoryChecked = true;
            }
        }

        /// <summary>
        /// データグリッドにデータを表示する
        /// </summary>
        private void ShowDataGrid()
        {
            //表示停止
            ApplicationCommon.StopAutoSize(this.uiGridConstructionList);

            this.uiGridConstructionList.Columns.Clear();

            // データ設定
            uiGridConstructionList.DataSource = _viewModel.Map.GetObject("DataTableObject1");

            ((DataTable)(uiGridConstructionList.DataSource)).Columns.Add("cutoff_dateNUM", typeof(int), "IIF(cutoff_date = '', 0, cutoff_date)");

            // データグリッドの表示フォーマットを設定
            this.SetGridDataFormat(this.uiGridConstructionList);

            DispCompletion();
        }

        /// <summary>
        /// データグリッドのデータを更新する
        /// </summary>
        private void UpdateDataGrid()
        {
            //フィルタリングを実行しDataGridを更新
            this.FilterRecords();
        }

        /// <summary>
        /// 表示データを絞込む
        /// </summary>
        private void FilterRecords()
        {
            if (this._nowFiltering)
            {
                return;
            }

            //表示停止
            ApplicationCommon.StopAutoSize(this.uiGridConstructionList);

            //ビューの値をビューモデルへ
            string messageId = this.ViewToViewModel(iProcFilter);
            if (!messageId.Equals(""))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(messageId);
                return;
            }

            //モデルの処理を実行
            this._viewModel.EventFilteringData();
        }

        /// <summary>
        /// ビューの値をビューモデルへ渡す
        /// </summary>
        /// <param name="iProc">処理種別=フィルタリング/ファイル作成</param>
        /// <returns>処理結果区分</returns>
        private string ViewToViewModel(int iProc)
        {
            // 入力チェックメッセージの格納先
            string messageId = "";
            List<int> lstError = new List<int>();

            // Info:パラメータ(登録日時)
            this._viewModel.Map.Put("CREATED_AT", ApplicationCommon.GetNowYmdhmsShort());

            // Info:パラメータ(共済契約者コード)
            this._viewModel.Map.Put("kyosai_keiyaku_code", this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);

            // Info:パラメータ(支店コード)
            this._viewModel.Map.Put("branch_code", this._viewModel.CurrentCondition.ReportingCompanyBranchCode);

            // Info:パラメータ(電子申請専用サイト利用区分)
            this._viewModel.Map.Put("electronic_application_status", "Y");

            //Info:パラメータ(作成ファイル種別)
            _outputOperationType = String.Empty;
            if (this._isWorkingHistoryChecked)
            {
                _outputOperationType = "workingReport";
            }
            else
            {
                _outputOperationType = "constructionInfo";
            }

            this._viewModel.Map.Put("OutputOperationType", _outputOperationType);
            this._viewModel.OutputOperationType = _outputOperationType;

            List<int> selectedList = new List<int>();

            // チェック内容を入れる
            if (iProc == iProcGenerate)
            {
                // 選択された行を探す
                int numRows = 0;
                int iRowCount = uiGridConstructionList.RowCount;
                for (int iRow = 0; iRow < iRowCount; iRow++)
                {
                    if (uiGridConstructionList[_checkBoxColumnIndex, iRow].Value != null
                        && uiGridConstructionList[_checkBoxColumnIndex, iRow].Value != DBNull.Value
                        && (bool)uiGridConstructionList[_checkBoxColumnIndex, iRow].Value)
                    {
                        numRows++;
                        //選択数が上限を超えるとメッセージ表示して終了
                        if (numRows > iMaxCheckConst)
                        {
                            lstError.Add(13);
                            break;
                        }
                        selectedList.Add(iRow);
                    }
                }

                if (numRows == 0)
                {
                    // 選択された行がない
                    lstError.Add(12);
                }

                _viewModel.GridConstructionList = uiGridConstructionList;

                this._viewModel.Map.Put("SELECTED_LIST", selectedList);

                //Info:ファイルの保存先
                string folderName = this.uiTextOutputFolder.Text.Trim();
                this._viewModel.Map.Put("FOLDER_NAME", folderName);
                this._viewModel.SelectedOutputFolderName = folderName;

                //保存先の存在確認
                if (folderName == "" | !Directory.Exists(folderName))
                {
                    lstError.Add(11);
                }
            }

            /*********ここから 就労実績作成時の特有項目**********/
            string construction_starting_date = String.Empty;
            string construction_completion_date = String.Empty;

            //検索対象にする稼働年月
            if (_outputOperationType == "workingReport")
            {
                string startDate = _comboStartDate.GetSelectedKey();
                string endDate = _comboEndDate.GetSelectedKey();
                if (!startDate.Equals(String.Empty) & !endDate.Equals(String.Empty))
                {
                    construction_starting_date = BrisaTra.Util.FormatDateTimeStringChanger(startDate, false);

                    DateTime? endDateWkDate = BrisaTra.Util.FormatDateTimeFromString(endDate);

                    //月末を含める為に一月足してから一日減らす
                    DateTime wkDate = (DateTime)endDateWkDate;
                    wkDate = wkDate.AddMonths(1);
                    construction_completion_date = BrisaTra.Util.FormatDateTimeStringChanger(BrisaTra.Util.FormatDateTimeFromDateTime(wkDate.AddDays(-1)), false);


                    //作成月コンボのチェック
                    int intYearCount = int.Parse(endDate.Substring(0, 4)) - int.Parse(startDate.Substring(0, 4));
                    int intMonthCount = int.Parse(endDate.Substring(5, 2)) - int.Parse(startDate.Substring(5, 2)) + 1;
                    if ((intYearCount * 12 + intMonthCount) > 12)
                    {
                        //1年以上を指定
                        lstError.Add(8); //W0197
                    }
                    if (startDate.CompareTo(endDate) > 0)
                    {
                        //開始日付＞終了値日付
                        lstError.Add(9); //W0160
                    }
                }
            }

            //ファイル作成の場合 代表工事開始日チェック
            if (iProc == iProcGenerate && _outputOperationType == "workingReport")
            {
                foreach (int row in selectedList)
                {
                    string constructionCode = ((DataRowView)uiGridConstructionList.Rows[row].DataBoundItem).Row["construction_code"].ToString();
                    if (!_viewModel.CheckRepresentativeConstructionStartingDate(constructionCode, construction_starting_date))
                    {
                        lstError.Add((int)DenshiFileExportFormViewModel.VALIDATE_DIRECT_INPUT.FAILED_MULTIPLE_CONSTRUCTION_AGGREGATE);
                        //1つの工事でも引っかかればたちどころにすべて阻止する
                        break;
                    }
                }
            }

            //検索用年月 開始日
            this._viewModel.Map.Put("construction_starting_date", construction_starting_date);

            //検索用年月 終了日
            this._viewModel.Map.Put("construction_completion_date", construction_completion_date);

            //Info:稼働年月範囲選択 (MIN 作成月)
            this._viewModel.Map.Put("SendStartDate", construction_starting_date);

            //Info:稼働年月範囲選択 (MAX 作成月)
            this._viewModel.Map.Put("SendEndDate", construction_completion_date);

            if (iProc == iProcGenerate)
            {
                if (_outputOperationType != "constructionInfo")
                {
                    //就労実績の場合報告日が必須
                    String reportingDate = BrisaTra.Util.FormatDateTimeStringChanger(uiTextReportingDate.Text.Trim(), false);
                    this._viewModel.Map.Put("reporting_date", reportingDate);
                    if (reportingDate.Equals(String.Empty))
                    {
                        lstError.Add(14);
                    }
                }
                //Info:パスワード
                this._viewModel.Map.Put("password", "");
                this._viewModel.Password = "";
            }

            // Info:パラメータ(支店事業コード)
            this._viewModel.Map.Put("branch_business_code", this.uiTextBranchBusinessCode.Text);

            //入力例外処理
            if (lstError.Count == 0)
            {
                //チェック処理通過
                return "";
            }

            int errCode = lstError[0];

            switch (errCode)
            {
                case 2: messageId = "W0106"; break;
                case 8: messageId = "W0197"; break;
                case 9: messageId = "W0160"; break;
                case 11: messageId = "W0099"; break;
                case 12: messageId = "W0030"; break;
                case 13: messageId = "W0198"; break;
                case 14: messageId = "W0161"; break;
                case 15: messageId = "W0111"; break;
                case 16: messageId = "W0476"; break;
                case 101: messageId = "C0019"; break;
                default: messageId = "W0087"; break;
            }

            return messageId;
        }


        /// <summary>
        /// グリッドビューのフォーマットを設定する
        /// </summary>
        /// <param name="gridView">データビュー登録対象のグリッドビュー</param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                //Readonlyを解除
                gridView.ReadOnly = false;

                // 全ての列を非表示に設定
                int colCount = gridView.Columns.Count;
                for (int i = 0; i < colCount; i++)
                {
                    // 列の表示・非表示(非表示)
                    gridView.Columns[i].Visible = false;
                }

                //全体の文字サイズを設定
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 工事コード
                gridView.Columns["application_construction_code"].MinimumWidth = 100; //最低の大きさを指定
                gridView.Columns["application_construction_code"].Width = 150; //表示の大きさ
                gridView.Columns["application_construction_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["application_construction_code"].DisplayIndex = 1;
                gridView.Columns["application_construction_code"].ReadOnly = true;
                // 列の表示・非表示(表示)
                gridView.Columns["application_construction_code"].Visible = true;

                // 登録日時
                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].DisplayIndex = 5;
                gridView.Columns["registered_at"].ReadOnly = true;
                // 列の表示・非表示(表示)
                gridView.Columns["registered_at"].Visible = true;

                // 工事名
                gridView.Columns["construction_name_disp"].MinimumWidth = 100;
                gridView.Columns["construction_name_disp"].Width = 300;
                gridView.Columns["construction_name_disp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_name_disp"].DisplayIndex = 2;
                gridView.Columns["construction_name_disp"].ReadOnly = true;
                gridView.Columns["construction_name_disp"].Visible = true;

                // 締日
                gridView.Columns["cutoff_date_disp"].MinimumWidth = 80;
                gridView.Columns["cutoff_date_disp"].Width = 80;
                gridView.Columns["cutoff_date_disp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["cutoff_date_disp"].DisplayIndex = 3;
                // 列の表示・非表示(表示)
                gridView.Columns["cutoff_date_disp"].Visible = true;

                // 複数工事集約区分
                gridView.Columns["multiple_construction_aggregation_status_display"].MinimumWidth = 100;
                gridView.Columns["multiple_construction_aggregation_status_display"].Width = 150;
                gridView.Columns["multiple_construction_aggregation_status_display"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["multiple_construction_aggregation_status_display"].DisplayIndex = 4;
                gridView.Columns["multiple_construction_aggregation_status_display"].ReadOnly = true;
                gridView.Columns["multiple_construction_aggregation_status_display"].Visible = true;

                // 連携チェックボックス
                DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
                gridView.Columns.Add(dataGridViewCheckBoxColumn);
                _checkBoxColumnIndex = gridView.Columns.Count - 1;

                gridView.Columns[_checkBoxColumnIndex].HeaderText = "";
                gridView.Columns[_checkBoxColumnIndex].MinimumWidth = 40;
                gridView.Columns[_checkBoxColumnIndex].Width = 40;
                gridView.Columns[_checkBoxColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_checkBoxColumnIndex].DisplayIndex = 0;
                gridView.Columns[_checkBoxColumnIndex].ReadOnly = false;
                gridView.Columns[_checkBoxColumnIndex].DataPropertyName = "selected";


                //列名
                gridView.Columns["application_construction_code"].HeaderText = "工事コード";//工事コードヘッダー
                gridView.Columns["application_construction_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //工事コードセンタリング
                gridView.Columns["registered_at"].HeaderText = "登録日時";//登録日時ヘッダー
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //登録日時センタリング
                gridView.Columns["construction_name_disp"].HeaderText = "工事名";//工事名称ヘッダー
                gridView.Columns["construction_name_disp"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //工事センタリング
                gridView.Columns["cutoff_date_disp"].HeaderText = "締日";//締日ヘッダー
                gridView.Columns["cutoff_date_disp"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["multiple_construction_aggregation_status_display"].HeaderText = "複数工事集約区分";//複数工事集約区分ヘッダー
                gridView.Columns["multiple_construction_aggregation_status_display"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                this.GridViewSetting(gridView);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        public void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // データグリッドビューの共通設定
                gridView.MultiSelect = false;                                           // 行の複数行選択無し
                gridView.RowHeadersVisible = false;                                     // 行ヘッダ非表示
                gridView.AllowUserToAddRows = false;                                    // 行追加無し
                gridView.AllowUserToResizeRows = false;                                 // 各行がｻｲｽﾞ変更無し
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;       // オルタネートカラー
                gridView.Columns[0].Frozen = true;                  // 先頭列(位置固定)

                gridView.ClearSelection();                                              // すべての選択を解除
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 電子申請専用サイト用ファイルを作成する
        /// </summary>
        private void GenerateFile()
        {
            //ビューの値をビューモデルへ
            String messageId = this.ViewToViewModel(iProcGenerate);
            if (!messageId.Equals(""))
            {
                if (messageId.Substring(0, 1) != "C")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(messageId);
                    return;
                }
                else
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, messageId) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }

            _viewModel.IsSpecialZipSplit = false;
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0083") == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            //就労実績の場合も対象工事のみ確認する
            if (_outputOperationType != "constructionInfo")
            {
                //作成ファイル種別ごとにメッセージ変更(初回)
                if (this._comboStartDate.GetSelectedValue()== "2021/10" && this._comboEndDate.GetSelectedValue()== "2021/10")
                {
                    //締日月末以外チェック
                    foreach (int row in (List<int>)_viewModel.Map.GetObject("SELECTED_LIST"))
                    {
                        string cutoffDate = uiGridConstructionList.Rows[row].Cells["cutoff_date_disp"].Value.ToString();
                        //月末ならなにもしない
                        if (cutoffDate == "月末")
                        {
                            //続ける
                        }
                        else
                        {
                            _viewModel.IsSpecialZipSplit = true;
                            break;
                        }
                    }
                }
                //2回目以降
                else 
                {
                    //外側と締日が被ってたらメッセージ
                    foreach (int row in (List<int>)_viewModel.Map.GetObject("SELECTED_LIST"))
                    {
                        string picDay = "99";
                        string cutoffDate = uiGridConstructionList.Rows[row].Cells["cutoff_date_disp"].Value.ToString();
                        //月末なら99日判定にあえ
                        if (cutoffDate == "月末")
                        {
                            //続ける
                        }
                        else
                        {
                            picDay = cutoffDate.Replace("日", "");
                        }

                        if (ApplicationCommon.IsRangeDuringAmendmentDateIncludesForStartDayEndDayCombo(_comboStartDate, _comboEndDate, picDay))
                        {
                            _viewModel.IsSpecialZipSplit = true;
                            break;
                        }
                    }
                }

                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0082") == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            //MessageBoxで「はい」が押されたら作成ファイル種別が就労報告書 かつ 報告対象に労働者データが無い場合 C0037を表示
            if (_outputOperationType != "constructionInfo")
            {
                if (_viewModel.FindNotRegisteredWorkerFromWorkingHistory())
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0037") == System.Windows.Forms.DialogResult.No)
                    {
                        //ここで「いいえ」なら処理が止まる
                        return;
                    }
                }
            }

            //工事単位の労働者データ件数チェック
            if (_viewModel.CheckSiteIdByConstruction())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0313");
                return;
            }

            string wkOutputDir = this.uiTextOutputFolder.Text.Trim();
            _viewModel.UpdateCurrentCondition(wkOutputDir);

            if (!_viewModel.HasWritePermission(wkOutputDir))
            {
                return;
            }

            //誤作動ゆれないようにパスワードクリア
            _viewModel.SavePassword("");

            //モデルの処理を実行
            _viewModel.EventOutputFile();
        }

        /// <summary>
        /// フォルダを選択する
        /// </summary>
        private void SelectFolder()
        {
            FolderBrowserDialog folderSelectDialog = new FolderBrowserDialog()
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true,
            };

            if (folderSelectDialog.ShowDialog(this) == DialogResult.OK)
            {
                uiTextOutputFolder.Text = folderSelectDialog.SelectedPath;
            }
        }

        /// <summary>
        /// パスワードの表示/非表示を切り替える
        /// </summary>
        /// <param name="initialize">初期化処理なら true</param>
        private void FlipEye(bool initialize = false)
        {
            if (initialize)
            {
                _isShowPassword = false;
            }

            if (_isShowPassword)
            {
                //パスワードを表示する
                this.uiPictEye.Image = Properties.Resources.eye_2;
                this.uiTextPassword1.PasswordChar = '\0'; //マスクしない
                this.uiTextPassword2.PasswordChar = '\0'; //マスクしない
            }
            else
            {
                //パスワードを非表示にする
                this.uiPictEye.Image = Properties.Resources.eye_1;
                this.uiTextPassword1.PasswordChar = '*';
                this.uiTextPassword2.PasswordChar = '*';
            }
            _isShowPassword = !_isShowPassword;
        }

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        private void CloseForm()
        {
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// ガイドラベルの表示を切り替える
        /// </summary>
        private void SwitchGuideLabel()
        {
            HideCalendars();
            this._guideFlag = !this._guideFlag;
            if (this._guideFlag)
            {
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }
            bool isConstructionInfoType = (_outputOperationType == "constructionInfo");
            this.uiLabelGuide02.Visible = this._guideFlag;
            this.uiLabelGuide03.Visible = this._guideFlag && this.uiComboStartDate.Visible;
            this.uiLabelGuide04.Visible = this._guideFlag && !isConstructionInfoType;
            this.uiLabelGuide05.Visible = this._guideFlag;
            this.uiLabelGuide06.Visible = this._guideFlag;
            this.uiLabelGuide07.Visible = this._guideFlag && this.uiTextReportingDate.Visible;
            this.uiLabelGuide10.Visible = this._guideFlag;
            this.uiLabelGuide12.Visible = this._guideFlag;
        }

        /// <summary>
        /// 作成ファイル種別に応じて画面の表示を切り替える
        /// </summary>
        private void ChangeDisp(bool init = false)
        {
            bool dontEvent = _dontEvent;
            if (!_dontEvent)
            {
                _dontEvent = true;
            }
            HideCalendars();
            if (this._isWorkingHistoryChecked)
            {
                //　就労実績
                //　報告日文字
                this.uiLabelReportingDate.Visible = true;
                //　報告日
                this.uiTextReportingDate.Visible = true;
                //　作成月範囲文字
                this.uiLabelDate.Visible = true;
                // 作成月年月開始
                this.uiComboStartDate.Visible = true;
                //　作成月範囲文字セパレータ
                this.uiLabelDateSeparator.Visible = true;
                // 作成月年月終了
                this.uiComboEndDate.Visible = true;
                //　年月検索
                this.uiButtonFilter.Visible = true;
                //　フィルタリング前の就労実績工事リストはあえて初期化
                this.uiGridConstructionList.Columns.Clear();


                //　初期データを取得する
                _viewModel.GetInitData();
            }
            else
            {
                if (init && uiComboStartDate.Items.Count > 0)
                {
                    uiComboStartDate.SelectedIndex = uiComboStartDate.Items.Count - 1;
                    uiComboEndDate.SelectedIndex = 0;
                }
                // 工事情報
                // 報告日文字
                this.uiLabelReportingDate.Visible = false;
                // 報告日
                this.uiTextReportingDate.Visible = false;
                //　作成月文字
                this.uiLabelDate.Visible = false;
                //　作成月開始
                this.uiComboStartDate.Visible = false;
                //　作成月文字セパレータ
                this.uiLabelDateSeparator.Visible = false;
                //　作成月終了
                this.uiComboEndDate.Visible = false;
                //　作成月検索
                this.uiButtonFilter.Visible = false;
                HideCalendars();

                //工事情報を検索する
                FilterRecords();
            }
            if (!dontEvent)
            {
                _dontEvent = false;
            }
        }

        /// <summary>
        /// すべての行のチェックボックスを「すべて選択」の状態に合わせる
        /// </summary>
        private void CheckAll()
        {
            HideCalendars();

            // すべて選択の「チェック状態」を利用する
            bool isChecked = uiCheckUseAll.Checked;

            foreach (DataGridViewRow row in uiGridConstructionList.Rows.Cast<DataGridViewRow>())
            {
                row.Cells[_checkBoxColumnIndex].Value = isChecked;
            }
        }

        private void DispCompletion()
        {
            HideCalendars();

            DateTime outDate = DateTime.Today;
            // 本日の60日前
            DateTime dispDate = outDate.AddDays(-CompletionAdditionalDate);

            string dispDateYmd = dispDate.ToString("yyyyMMdd");

            // チェック状態
            bool isdisp = uiCheckUseCompletion.Checked;

            // フィルタリング
            DataTable dataTable = uiGridConstructionList.DataSource as DataTable;
            if (dataTable == null)
            {
                return;
            }
            DataView dataView = dataTable.DefaultView;
            if (isdisp)
            {
                //60日以内に工期が終了したものは表示
                //工期入ってなかったら無条件で表示（存在するかで分岐）
                dataView.RowFilter = $@"(construction_completion_date = '') OR ((construction_completion_date <> '') AND (construction_completion_date >= '{dispDateYmd}'))";
            }
            else
            {
                //クリア
                dataView.RowFilter = string.Empty;
            }
        }

        /// <summary>
        /// カレンダーを開き、テキストボックスに入力されている日付を表示させる
        /// </summary>
        /// <param name="textBox">日付が入力されているテキストボックス</param>
        /// <param name="calendar">日付を表示させるカレンダー</param>
        private void OpenCalendarAndSetDateToCalendar(TextBox textBox, MonthCalendar calendar)
        {
            //入力済みの日付をカレンダーに反映する
            DateTime selectedDate;
            if (textBox.Text != "" && DateTime.TryParse(textBox.Text.Trim(), out selectedDate)
                && selectedDate >= calendar.MinDate && selectedDate <= calendar.MaxDate)
            {
                calendar.SelectionStart = selectedDate;
                calendar.SelectionEnd = selectedDate;
            }

            calendar.Visible = true;
        }

        private void CheckDateFormat(TextBox textBox)
        {
            string inputYmd = textBox.Text.Trim();
            if (inputYmd == "")
            {
                return;
            }
            //チェックOKならターゲット日付が確定
            DateTime targetDate;
            //文字列の入力があった場合には、日付の形式になっているかをチェックする
            if (!DateTime.TryParse(inputYmd, out targetDate))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0065");
                textBox.Focus();
                textBox.SelectAll();
                return;
            }

            //正しい形式を入力表示
            textBox.Text = targetDate.ToString("yyyy/MM/dd");
        }

        private void HideCalendars()
        {
            this.uiCalendarReportingDate.Visible = false;
        }

        #region ここから エクセルから置換 

        /// <summary>
        /// 「完成工事を非表示」にチェックを入れ、工期完了から60日以内の工事のみを表示する
        /// </summary>
        private void CheckUseCompletion()
        {
            bool dontEvent = _dontEvent;
            if (!_dontEvent)
            {
                _dontEvent = true;
            }
            this.uiCheckUseCompletion.Checked = true;
            this.DispCompletion();
            if (!dontEvent)
            {
                _dontEvent = false;
            }
        }

        /// <summary>
        /// パスワードをロードする
        /// </summary>
        private void LoadPassword()
        {
            string password = _viewModel.LoadPassword();

            uiTextPassword1.Text = password;
            uiTextPassword2.Text = password;
        }

        /// <summary>
        /// ウェイトダイアログを開く
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        /// <returns>なし</returns>
        private void OpenWaitDialog(string message)
        {
            if (InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    CommonTools.OpenWaitDialog(this, message);
                });
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// 操作履歴を管理するテーブルへ処理済日時と実行した処理の名称を更新する
        /// </summary>
        private void AddOperationLog()
        {
            string constructionName = this._viewModel.CurrentCondition.SelectedConstructionName;

            if (_outputOperationType == "constructionInfo")
            {
                this._viewModel.AddActionHistoryDenshiConstructionInformation(constructionName);
            }
            else
            {
                this._viewModel.AddActionHistoryDenshiWorkingHistory(constructionName);
            }
        }

        #endregion


        #region WorkingHistoryReportGenerateFormの関数を移植

        /// <summary>
        /// 支店業務ポップアップ遷移
        /// </summary>
        private void SelectBranchBusiness()
        {
            BranchBusinessSelectForm form = new BranchBusinessSelectForm();

            //受渡用Hash
            HashMap Res = new HashMap();

            form.Map.Put("HashMapForCondition", Res);
            form.Location = this.Location;
            form.ShowDialog();

            //選択がなければここで抜け。選択されたらその支店事業コードが含まれて返ってくるのでそれを格納する
            string branchBusinessCode = Res.Get("branch_business_code");
            if (branchBusinessCode == "")
            {
                return;
            }

            uiTextBranchBusinessCode.Text = branchBusinessCode;

            uiTextBranchBusinessName.Text = Res.Get("branch_business_name");

            //工事情報の場合は再検索する
            if (_outputOperationType == "constructionInfo")
            {
                FilterRecords();
            }
        }

        #endregion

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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DenshiFileExportForm));
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelDateSeparator = new System.Windows.Forms.Label();
            this.uiComboEndDate = new System.Windows.Forms.ComboBox();
            this.uiComboStartDate = new System.Windows.Forms.ComboBox();
            this.uiLabelDate = new System.Windows.Forms.Label();
            this.uiButtonFilter = new System.Windows.Forms.Button();
            this.uiGridConstructionList = new System.Windows.Forms.DataGridView();
            this.uiLabelConstructionList = new System.Windows.Forms.Label();
            this.uiCheckUseCompletion = new System.Windows.Forms.CheckBox();
            this.uiCheckUseAll = new System.Windows.Forms.CheckBox();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiPictEye = new System.Windows.Forms.PictureBox();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiTextPassword2 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword2 = new System.Windows.Forms.Label();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiTextPassword1 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword1 = new System.Windows.Forms.Label();
            this.uiLabelReportingDate = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiCalendarReportingDate = new System.Windows.Forms.MonthCalendar();
            this.uiTextReportingDate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOperationType = new System.Windows.Forms.Label();
            this.uiLabelGuide12 = new System.Windows.Forms.Label();
            this.uiLabelBranchBusiness = new System.Windows.Forms.Label();
            this.uiTextBranchBusinessCode = new System.Windows.Forms.TextBox();
            this.uiTextBranchBusinessName = new System.Windows.Forms.TextBox();
            this.uiButtonSelectBranchBusiness = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 200;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 214;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(481, 33);
            this.uiLabelTitle.TabIndex = 213;
            this.uiLabelTitle.Text = "電子申請専用サイト用ファイル作成";
            this.uiLabelTitle.Click += new System.EventHandler(this.UiLabelTitle_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 201;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelDateSeparator
            // 
            this.uiLabelDateSeparator.AutoSize = true;
            this.uiLabelDateSeparator.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDateSeparator.Location = new System.Drawing.Point(335, 247);
            this.uiLabelDateSeparator.Name = "uiLabelDateSeparator";
            this.uiLabelDateSeparator.Size = new System.Drawing.Size(31, 21);
            this.uiLabelDateSeparator.TabIndex = 361;
            this.uiLabelDateSeparator.Text = "～";
            // 
            // uiComboEndDate
            // 
            this.uiComboEndDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboEndDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboEndDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboEndDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboEndDate.FormattingEnabled = true;
            this.uiComboEndDate.IntegralHeight = false;
            this.uiComboEndDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboEndDate.Location = new System.Drawing.Point(372, 242);
            this.uiComboEndDate.Name = "uiComboEndDate";
            this.uiComboEndDate.Size = new System.Drawing.Size(142, 29);
            this.uiComboEndDate.TabIndex = 2;
            this.uiComboEndDate.SelectedIndexChanged += new System.EventHandler(this.UiComboEndDate_SelectedIndexChanged);
            this.uiComboEndDate.Click += new System.EventHandler(this.UiComboEndDate_Click);
            // 
            // uiComboStartDate
            // 
            this.uiComboStartDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboStartDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboStartDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboStartDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboStartDate.FormattingEnabled = true;
            this.uiComboStartDate.IntegralHeight = false;
            this.uiComboStartDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboStartDate.Location = new System.Drawing.Point(188, 242);
            this.uiComboStartDate.Name = "uiComboStartDate";
            this.uiComboStartDate.Size = new System.Drawing.Size(139, 29);
            this.uiComboStartDate.TabIndex = 1;
            this.uiComboStartDate.SelectedIndexChanged += new System.EventHandler(this.UiComboStartDate_SelectedIndexChanged);
            this.uiComboStartDate.Click += new System.EventHandler(this.UiComboStartDate_Click);
            // 
            // uiLabelDate
            // 
            this.uiLabelDate.AutoSize = true;
            this.uiLabelDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDate.Location = new System.Drawing.Point(17, 245);
            this.uiLabelDate.Name = "uiLabelDate";
            this.uiLabelDate.Size = new System.Drawing.Size(136, 21);
            this.uiLabelDate.TabIndex = 360;
            this.uiLabelDate.Text = "作成年月範囲";
            this.uiLabelDate.Click += new System.EventHandler(this.UiLabelDate_Click);
            // 
            // uiButtonFilter
            // 
            this.uiButtonFilter.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonFilter.ForeColor = System.Drawing.Color.White;
            this.uiButtonFilter.Location = new System.Drawing.Point(188, 285);
            this.uiButtonFilter.Name = "uiButtonFilter";
            this.uiButtonFilter.Size = new System.Drawing.Size(80, 30);
            this.uiButtonFilter.TabIndex = 3;
            this.uiButtonFilter.Text = "検索";
            this.uiButtonFilter.UseVisualStyleBackColor = false;
            this.uiButtonFilter.Click += new System.EventHandler(this.UiButtonFilter_Click);
            // 
            // uiGridConstructionList
            // 
            this.uiGridConstructionList.AllowUserToAddRows = false;
            this.uiGridConstructionList.AllowUserToDeleteRows = false;
            this.uiGridConstructionList.ColumnHeadersHeight = 28;
            this.uiGridConstructionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridConstructionList.Location = new System.Drawing.Point(18, 361);
            this.uiGridConstructionList.MultiSelect = false;
            this.uiGridConstructionList.Name = "uiGridConstructionList";
            this.uiGridConstructionList.ReadOnly = true;
            this.uiGridConstructionList.RowHeadersWidth = 28;
            this.uiGridConstructionList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstructionList.RowTemplate.Height = 30;
            this.uiGridConstructionList.Size = new System.Drawing.Size(575, 285);
            this.uiGridConstructionList.TabIndex = 6;
            this.uiGridConstructionList.Sorted += new System.EventHandler(this.UiGridConstructionList_Sorted);
            // 
            // uiLabelConstructionList
            // 
            this.uiLabelConstructionList.AutoSize = true;
            this.uiLabelConstructionList.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionList.Location = new System.Drawing.Point(17, 332);
            this.uiLabelConstructionList.Name = "uiLabelConstructionList";
            this.uiLabelConstructionList.Size = new System.Drawing.Size(242, 21);
            this.uiLabelConstructionList.TabIndex = 365;
            this.uiLabelConstructionList.Text = "工事選択（複数選択可能）";
            this.uiLabelConstructionList.Click += new System.EventHandler(this.UiLabelConstructionList_Click);
            // 
            // uiCheckUseCompletion
            // 
            this.uiCheckUseCompletion.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckUseCompletion.Location = new System.Drawing.Point(265, 328);
            this.uiCheckUseCompletion.Name = "uiCheckUseCompletion";
            this.uiCheckUseCompletion.Size = new System.Drawing.Size(192, 30);
            this.uiCheckUseCompletion.TabIndex = 4;
            this.uiCheckUseCompletion.Text = "完成工事を非表示";
            this.uiCheckUseCompletion.UseVisualStyleBackColor = true;
            this.uiCheckUseCompletion.CheckedChanged += new System.EventHandler(this.UiCheckUseCompletion_CheckedChanged);
            // 
            // uiCheckUseAll
            // 
            this.uiCheckUseAll.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiCheckUseAll.Location = new System.Drawing.Point(463, 328);
            this.uiCheckUseAll.Name = "uiCheckUseAll";
            this.uiCheckUseAll.Size = new System.Drawing.Size(130, 30);
            this.uiCheckUseAll.TabIndex = 5;
            this.uiCheckUseAll.Text = "すべて選択";
            this.uiCheckUseAll.UseVisualStyleBackColor = true;
            this.uiCheckUseAll.CheckedChanged += new System.EventHandler(this.UiCheckUseAll_CheckedChanged);
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(188, 126);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(389, 21);
            this.uiTextReportingCompany.TabIndex = 370;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            this.uiTextReportingCompany.Click += new System.EventHandler(this.UiTextReportingCompany_Click);
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(17, 125);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 371;
            this.uiLabelReportingCompany.Text = "報告元会社";
            this.uiLabelReportingCompany.Click += new System.EventHandler(this.UiLabelReportingCompany_Click);
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(1039, 367);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(203, 44);
            this.uiLabelGuide08.TabIndex = 423;
            this.uiLabelGuide08.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiPictEye
            // 
            this.uiPictEye.Image = ((System.Drawing.Image)(resources.GetObject("uiPictEye.Image")));
            this.uiPictEye.Location = new System.Drawing.Point(1012, 378);
            this.uiPictEye.Name = "uiPictEye";
            this.uiPictEye.Size = new System.Drawing.Size(20, 20);
            this.uiPictEye.TabIndex = 422;
            this.uiPictEye.TabStop = false;
            this.uiPictEye.Visible = false;
            this.uiPictEye.Click += new System.EventHandler(this.UiPictEye_Click);
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(938, 485);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide10.TabIndex = 420;
            this.uiLabelGuide10.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(670, 389);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide09.TabIndex = 419;
            this.uiLabelGuide09.Text = "zip形式の場合のパスワードを設定します。\r\n英数20文字まで。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiTextPassword2
            // 
            this.uiTextPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword2.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword2.Location = new System.Drawing.Point(793, 417);
            this.uiTextPassword2.MaxLength = 20;
            this.uiTextPassword2.Name = "uiTextPassword2";
            this.uiTextPassword2.PasswordChar = '*';
            this.uiTextPassword2.Size = new System.Drawing.Size(242, 28);
            this.uiTextPassword2.TabIndex = 104;
            this.uiTextPassword2.Visible = false;
            this.uiTextPassword2.Click += new System.EventHandler(this.UiTextPassword2_Click);
            // 
            // uiLabelPassword2
            // 
            this.uiLabelPassword2.AutoSize = true;
            this.uiLabelPassword2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword2.Location = new System.Drawing.Point(637, 420);
            this.uiLabelPassword2.Name = "uiLabelPassword2";
            this.uiLabelPassword2.Size = new System.Drawing.Size(150, 21);
            this.uiLabelPassword2.TabIndex = 418;
            this.uiLabelPassword2.Text = "パスワードの確認";
            this.uiLabelPassword2.Visible = false;
            this.uiLabelPassword2.Click += new System.EventHandler(this.UiLabelPassword2_Click);
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = System.Drawing.Color.White;
            this.uiButtonGenerate.Location = new System.Drawing.Point(793, 514);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(139, 35);
            this.uiButtonGenerate.TabIndex = 107;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(938, 460);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(303, 28);
            this.uiTextOutputFolder.TabIndex = 106;
            this.uiTextOutputFolder.Click += new System.EventHandler(this.UiTextOutputFolder_Click);
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(637, 463);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 417;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            this.uiLabelOutputFolder.Click += new System.EventHandler(this.UiLabelOutputFolder_Click);
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(793, 456);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 105;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiTextPassword1
            // 
            this.uiTextPassword1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword1.Location = new System.Drawing.Point(793, 374);
            this.uiTextPassword1.MaxLength = 20;
            this.uiTextPassword1.Name = "uiTextPassword1";
            this.uiTextPassword1.PasswordChar = '*';
            this.uiTextPassword1.Size = new System.Drawing.Size(242, 28);
            this.uiTextPassword1.TabIndex = 102;
            this.uiTextPassword1.Visible = false;
            this.uiTextPassword1.Click += new System.EventHandler(this.UiTextPassword1_Click);
            // 
            // uiLabelPassword1
            // 
            this.uiLabelPassword1.AutoSize = true;
            this.uiLabelPassword1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword1.Location = new System.Drawing.Point(637, 377);
            this.uiLabelPassword1.Name = "uiLabelPassword1";
            this.uiLabelPassword1.Size = new System.Drawing.Size(91, 21);
            this.uiLabelPassword1.TabIndex = 416;
            this.uiLabelPassword1.Text = "パスワード";
            this.uiLabelPassword1.Visible = false;
            this.uiLabelPassword1.Click += new System.EventHandler(this.UiLabelPassword1_Click);
            // 
            // uiLabelReportingDate
            // 
            this.uiLabelReportingDate.AutoSize = true;
            this.uiLabelReportingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingDate.Location = new System.Drawing.Point(637, 336);
            this.uiLabelReportingDate.Name = "uiLabelReportingDate";
            this.uiLabelReportingDate.Size = new System.Drawing.Size(73, 21);
            this.uiLabelReportingDate.TabIndex = 425;
            this.uiLabelReportingDate.Text = "報告日";
            this.uiLabelReportingDate.Click += new System.EventHandler(this.UiLabelReportingDate_Click);
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(310, 72);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(283, 30);
            this.uiLabelGuide02.TabIndex = 427;
            this.uiLabelGuide02.Text = "作成するファイルの種別を表わします。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(520, 234);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(271, 55);
            this.uiLabelGuide03.TabIndex = 428;
            this.uiLabelGuide03.Text = "工事期間を範囲で選択します。\r\n締日が月末以外の場合、前月もしくは次月分も作成対象となります。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(249, 297);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(314, 26);
            this.uiLabelGuide04.TabIndex = 429;
            this.uiLabelGuide04.Text = "指定した内容で工事情報を検索します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(884, 309);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(357, 27);
            this.uiLabelGuide07.TabIndex = 430;
            this.uiLabelGuide07.Text = "指定した報告日が直接ファイルに出力されます。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(182, 355);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(400, 119);
            this.uiLabelGuide05.TabIndex = 431;
            this.uiLabelGuide05.Text = "【完成工事を非表示】\r\n\u3000\u3000チェックを外すと、工期終了を迎えている工事を追加\r\n\u3000\u3000表示します。\r\n【すべて選択】\r\n\u3000\u3000表示されている工事すべてに対して、一括でチェックを\r\n\u3000\u3000付与または解除を行います。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(48, 520);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(359, 26);
            this.uiLabelGuide06.TabIndex = 432;
            this.uiLabelGuide06.Text = "ファイルを作成する対象の工事をチェックします。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiCalendarReportingDate
            // 
            this.uiCalendarReportingDate.Location = new System.Drawing.Point(793, 358);
            this.uiCalendarReportingDate.MaxSelectionCount = 1;
            this.uiCalendarReportingDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.uiCalendarReportingDate.Name = "uiCalendarReportingDate";
            this.uiCalendarReportingDate.TabIndex = 103;
            this.uiCalendarReportingDate.Visible = false;
            this.uiCalendarReportingDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.UiCalendarReportingDate_DateSelected);
            // 
            // uiTextReportingDate
            // 
            this.uiTextReportingDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextReportingDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uiTextReportingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiTextReportingDate.Location = new System.Drawing.Point(793, 330);
            this.uiTextReportingDate.MaxLength = 10;
            this.uiTextReportingDate.Name = "uiTextReportingDate";
            this.uiTextReportingDate.Size = new System.Drawing.Size(192, 28);
            this.uiTextReportingDate.TabIndex = 101;
            this.uiTextReportingDate.Click += new System.EventHandler(this.UiTextReportingDate_Click);
            this.uiTextReportingDate.Leave += new System.EventHandler(this.UiTextReportingDate_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(17, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 21);
            this.label2.TabIndex = 434;
            this.label2.Text = "作成ファイル種別";
            // 
            // lblOperationType
            // 
            this.lblOperationType.AutoSize = true;
            this.lblOperationType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOperationType.Location = new System.Drawing.Point(184, 75);
            this.lblOperationType.Name = "lblOperationType";
            this.lblOperationType.Size = new System.Drawing.Size(94, 21);
            this.lblOperationType.TabIndex = 435;
            this.lblOperationType.Text = "工事情報";
            // 
            // uiLabelGuide12
            // 
            this.uiLabelGuide12.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide12.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide12.Location = new System.Drawing.Point(834, 552);
            this.uiLabelGuide12.Name = "uiLabelGuide12";
            this.uiLabelGuide12.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide12.Size = new System.Drawing.Size(218, 29);
            this.uiLabelGuide12.TabIndex = 436;
            this.uiLabelGuide12.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide12.Visible = false;
            // 
            // uiLabelBranchBusiness
            // 
            this.uiLabelBranchBusiness.AutoSize = true;
            this.uiLabelBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBranchBusiness.Location = new System.Drawing.Point(17, 165);
            this.uiLabelBranchBusiness.Name = "uiLabelBranchBusiness";
            this.uiLabelBranchBusiness.Size = new System.Drawing.Size(136, 21);
            this.uiLabelBranchBusiness.TabIndex = 437;
            this.uiLabelBranchBusiness.Text = "支店事業情報";
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(188, 165);
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.ReadOnly = true;
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(81, 21);
            this.uiTextBranchBusinessCode.TabIndex = 438;
            this.uiTextBranchBusinessCode.TabStop = false;
            this.uiTextBranchBusinessCode.Text = "1234567";
            // 
            // uiTextBranchBusinessName
            // 
            this.uiTextBranchBusinessName.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessName.Location = new System.Drawing.Point(188, 205);
            this.uiTextBranchBusinessName.Name = "uiTextBranchBusinessName";
            this.uiTextBranchBusinessName.ReadOnly = true;
            this.uiTextBranchBusinessName.Size = new System.Drawing.Size(405, 21);
            this.uiTextBranchBusinessName.TabIndex = 439;
            this.uiTextBranchBusinessName.TabStop = false;
            this.uiTextBranchBusinessName.Text = "本店";
            // 
            // uiButtonSelectBranchBusiness
            // 
            this.uiButtonSelectBranchBusiness.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonSelectBranchBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectBranchBusiness.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectBranchBusiness.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectBranchBusiness.Location = new System.Drawing.Point(296, 161);
            this.uiButtonSelectBranchBusiness.Name = "uiButtonSelectBranchBusiness";
            this.uiButtonSelectBranchBusiness.Size = new System.Drawing.Size(80, 30);
            this.uiButtonSelectBranchBusiness.TabIndex = 1003;
            this.uiButtonSelectBranchBusiness.Text = "選択";
            this.uiButtonSelectBranchBusiness.UseVisualStyleBackColor = false;
            this.uiButtonSelectBranchBusiness.Click += new System.EventHandler(this.UiButtonSelectBranchBusiness_Click);
            // 
            // DenshiFileExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonSelectBranchBusiness);
            this.Controls.Add(this.uiTextBranchBusinessName);
            this.Controls.Add(this.uiTextBranchBusinessCode);
            this.Controls.Add(this.uiLabelBranchBusiness);
            this.Controls.Add(this.uiLabelGuide12);
            this.Controls.Add(this.lblOperationType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiCalendarReportingDate);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelReportingDate);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiPictEye);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiTextPassword2);
            this.Controls.Add(this.uiLabelPassword2);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextPassword1);
            this.Controls.Add(this.uiLabelPassword1);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiCheckUseAll);
            this.Controls.Add(this.uiCheckUseCompletion);
            this.Controls.Add(this.uiLabelConstructionList);
            this.Controls.Add(this.uiGridConstructionList);
            this.Controls.Add(this.uiButtonFilter);
            this.Controls.Add(this.uiLabelDateSeparator);
            this.Controls.Add(this.uiComboEndDate);
            this.Controls.Add(this.uiComboStartDate);
            this.Controls.Add(this.uiLabelDate);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiTextReportingDate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DenshiFileExportForm";
            this.Text = "就労報告書作成ツール - 電子申請専用サイト用ファイル作成【1004567 000 あいうえお建設】";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DenshiFileExportForm_FormClosing);
            this.Load += new System.EventHandler(this.DenshiFileExportForm_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DenshiFileExportForm_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelDateSeparator;
        private System.Windows.Forms.ComboBox uiComboEndDate;
        private System.Windows.Forms.ComboBox uiComboStartDate;
        private System.Windows.Forms.Label uiLabelDate;
        private System.Windows.Forms.Button uiButtonFilter;
        private System.Windows.Forms.DataGridView uiGridConstructionList;
        private System.Windows.Forms.Label uiLabelConstructionList;
        private System.Windows.Forms.CheckBox uiCheckUseCompletion;
        private System.Windows.Forms.CheckBox uiCheckUseAll;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.PictureBox uiPictEye;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.TextBox uiTextPassword2;
        private System.Windows.Forms.Label uiLabelPassword2;
        private System.Windows.Forms.Button uiButtonGenerate;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.TextBox uiTextPassword1;
        private System.Windows.Forms.Label uiLabelPassword1;
        private System.Windows.Forms.Label uiLabelReportingDate;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.MonthCalendar uiCalendarReportingDate;
        private System.Windows.Forms.TextBox uiTextReportingDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOperationType;
        private System.Windows.Forms.Label uiLabelGuide12;
        private System.Windows.Forms.Label uiLabelBranchBusiness;
        private System.Windows.Forms.TextBox uiTextBranchBusinessCode;
        private System.Windows.Forms.TextBox uiTextBranchBusinessName;
        private System.Windows.Forms.Button uiButtonSelectBranchBusiness;
    }
}
