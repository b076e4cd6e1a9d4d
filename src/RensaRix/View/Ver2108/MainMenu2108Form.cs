/*
 * Runs the main menu window: a tabbed screen whose buttons check the current selection held in a
 * MainMenu2108FormViewModel, then either show a warning by message id or open another screen
 * through FormHandling.ShowFormSwitch, passing start-up values through that screen's Map. The
 * constructor builds the controls, creates the view model and hands it this form. Load hides the
 * icons and calls LoadForm, Shown calls SuggestBackUp, and each time the form becomes visible the
 * reporting company name is refreshed. Hovering a button focuses it, and its Enter handler
 * recolours the tab's buttons, so mouse and keyboard share one highlight path. Closing is
 * intercepted and passed to CloseForm unless _canCloseForm is set.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2108;
using RensaRix.View.Ver2201;
using RensaRix.View.Ver2207;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RensaRix.View.Ver2108
{
    /// <summary>
    /// メイン画面2108ver
    /// </summary>
    public partial class MainMenu2108Form : View.Ver2207.SizableBaseForm
    {

        /// <summary>
        /// 共通性処理をカプセル化したビューモデル
        /// </summary>
        readonly RensaRix.ViewModel.MainMenu2108FormViewModel _viewModel;

        /// <summary>
        /// 閉じても良い判定
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 業種・工事選択最後に行ったフラグ
        /// </summary>
        private bool _showMenuTypeSelect;

        /// <summary>
        /// Control fields that InitializeComponent fills in when the constructor calls it; every
        /// handler below reads them, so none of them may be touched before that call has run.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label uiLabelVersion;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button uiButtonSelectCompany;
        private System.Windows.Forms.Button uiButtonWorkingHistory;
        private System.Windows.Forms.Button uiButtonConstruction;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button uiButtonSelectConstruction;
        private System.Windows.Forms.TextBox uiTextSelectedConstruction;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox uiTextSelectedCompany;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label uiLabelEPoint;
        private System.Windows.Forms.Label uiLabelStamp;
        private System.Windows.Forms.Label uiLabelSecondConstruction;
        private System.Windows.Forms.Label uiLabelFirstConstruction;
        private System.Windows.Forms.Label uiLabelPrimeConstruction;
        private System.Windows.Forms.Label uiLabelSelfConstruction;
        private System.Windows.Forms.TextBox uiTextReporter;
        private System.Windows.Forms.TextBox uiTextConstruction;
        private System.Windows.Forms.Label uiLabelInstitution;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button uiButtonCompany;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox uiTextRegisteredAt;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox uiTextBranchBusinessCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox uiTextBranchCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label uiLable10;
        private System.Windows.Forms.TextBox uiTextActionHistory;
        private System.Windows.Forms.Button uiButtonWorkingHistoryAnalysys;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button uiButtonConfirmError;
        private System.Windows.Forms.Button uiButtonCreateFile;
        private System.Windows.Forms.Button uiButtonShareData;
        private System.Windows.Forms.Button uiButtonBackup;
        private System.Windows.Forms.Button uiButtonFileHistory;
        private System.Windows.Forms.Label uiLabelSettingExplain;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button uiButtonSettingMenu;
        private System.Windows.Forms.Panel uiPanelInfoDenshiFile;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel uiPanelInfoConfirmError;
        private System.Windows.Forms.PictureBox uiPictureBoxIcon;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label uiLabelExplain;
        private System.Windows.Forms.LinkLabel uiLinkCCUS;
        private System.Windows.Forms.PictureBox uiPicturePosition;
        private System.Windows.Forms.Button uiButtonCreateFile2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button uiButtonSelectWorker;
        private System.Windows.Forms.Label uiLabelWarning;
        private System.Windows.Forms.Button uiButtonDenshiEntry;
        private System.Windows.Forms.PictureBox uiPictureCcus;
        private System.Windows.Forms.Button uiButtonKentaikyo;
        private System.Windows.Forms.Button uiButtonDenshiSite;
        private System.Windows.Forms.Panel uiPanelButtonsDenshiProrate;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button uiButtonWorkingHistoryViewer;
        private System.Windows.Forms.Button uiButtonCcusProrate;
        private System.Windows.Forms.Button uiButtonConstructionViewer;
        private System.Windows.Forms.Button uiButtonJvProrate;
        private System.Windows.Forms.Panel uiPanelButtonsDenshiFile;
        private System.Windows.Forms.Button uiButtonDenshiProrate;
        private System.Windows.Forms.Button uiButtonDenshiFile;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.PictureBox uiPictureDenshi;
        private System.Windows.Forms.PictureBox uiPictureProrate;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Button uiButtonShowMenuTypeSelect;
        private System.Windows.Forms.Button uiButtonShowMenuTypeSelect2;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button uiButtonConstructionTree;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button uiButtonUpdateMemberData;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Button uiButtonCreateFileMikanyu2;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Button uiButtonCreateFileMikanyu;
        private System.Windows.Forms.Label uiLabelRunMode;
        private System.Windows.Forms.Label uiLabelAppEnv;
        private System.Windows.Forms.Button uiButtonConvertCcusCsvToExcel;
        private System.Windows.Forms.Panel uiPanelInfoMikanyuMotouke2;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Panel uiPanelInfoMikanyuMotouke;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;

        /// <summary>
        /// 文字色 - 青色
        /// </summary>
        private readonly Color _blue = Color.FromArgb(0, 0, 153);

        /// <summary>
        /// 文字色 - ハイライト (現場名選択)
        /// </summary>
        private readonly Color _highlight = Color.DodgerBlue;

        /// <summary>
        /// 文字色 - グレー
        /// </summary>
        private readonly Color _gray = Color.Gray;

        /// <summary>
        /// 文字色 - 黒色
        /// </summary>
        private readonly Color _black = Color.Black;

        /// <summary>
        /// 文字色 - ピンク色
        /// </summary>
        private readonly Color _pink = Color.HotPink;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainMenu2108Form()
        {
            //親クラスのコンストラクタ実行前に再スタート判定用フラグ初期化
            CancelFirstFlag();

            // Builds the controls before the view model exists, so the view model is given a form
            // whose controls are already in place.
            InitializeComponent();

            //共通性処理をカプセル化したクラス生成
            _viewModel = new ViewModel.MainMenu2108FormViewModel();

            // The view model keeps a back reference to this form, set before
            // InitializeDelegatedAction runs, so the form and view model are linked by the time
            // that call and any later handler execute.
            _viewModel.Form = this;

            // Runs last in the constructor, after both the controls and the view model exist.
            InitializeDelegatedAction();

        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void UiFormMainMenu_Load(object sender, EventArgs e)
        {
            // Load runs once, before the form is first painted and before Shown.
            NLogger.Info("-> MainMenu2108Form.UiFormMainMenu_Load ");

            // Starts with the icons hidden, the same state TabControl1_SelectedIndexChanged sets
            // for any tab index other than 1, 2 or 3.
            ChangeIconVisible(false);

            // Called after the icons are hidden, so LoadForm begins from that state.
            LoadForm();
        }

        /// <summary>
        /// フォーム表示終了
        /// </summary>
        private void MainMenu2108Form_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load has finished and the window is on screen, so anything
            // SuggestBackUp displays appears over a visible main menu.
            NLogger.Info("-> MainMenu2108Form.MainMenu2108Form_Shown ");


            // Called on every Shown event; for a given form instance this event is raised once, on
            // its first display.
            SuggestBackUp();
        }
        void MainMenu2108Form_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires both when the form is hidden and when it is shown again, so the
            // handler must check which case it is.
            NLogger.Info("-> MainMenu2108Form.MainMenu2108Form_VisibleChanged ");

            // Writes the new visibility to standard output as well as the log.
            Console.WriteLine("MainMenu2108Form visible = " + Visible);

            // Only the transition to visible refreshes data; hiding the form does nothing further.
            if (Visible)
            {
                // Rereads the reporting company name each time the form reappears, so a company
                // chosen on another screen shows up here without reloading the form.
                RefreshReportingCompanyName();
            }
        }

        /// <summary>
        /// TAB切り替え
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every tab change, including a change made in code.
            NLogger.Info("-> MainMenu2108Form.TabControl1_SelectedIndexChanged ");

            // こだわりをアイコン化表示切替
            bool enableIcon = false;

            // Tabs at indexes 1, 2 and 3 show the icons, any other index hides them; for example
            // index 2 sets enableIcon to true, while index 0 or 4 leaves it false.
            switch (tabControl1.SelectedIndex)
            {
                case 1:
                case 2:
                case 3:
                    enableIcon = true;
                    break;
            }
            ChangeIconVisible(enableIcon);

            // CCUS実行モードでなければ表示
            if (!_viewModel.IsRunModeCcus())
            {
                // Outside CCUS run mode the converter button is visible on tab 0 only, so moving
                // from tab 0 to tab 1 hides it. In CCUS mode this line is skipped and the button
                // keeps whatever visibility it already had.
                uiButtonConvertCcusCsvToExcel.Visible = (tabControl1.SelectedIndex == 0);
            }

            // The enum values are cast to int and compared with the selected index, so TabsIdxEnum
            // must list its members in the same order as the tab pages.
            switch (tabControl1.SelectedIndex)
            {
                case (int)TabsIdxEnum.ESiteCooperation:
                    // Entering this tab clears every button highlight, so a highlight left from an
                    // earlier visit does not carry over.
                    ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.NotSelected);
                    break;
                case (int)TabsIdxEnum.Settings:
                    // Same reset for the settings tab; other tabs need no reset here.
                    ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum.NotSelected);
                    break;
            }
        }

        /// <summary>
        /// フォームクローズ
        /// </summary>
        private void UiFormMainMenu_Closing(object sender, FormClosingEventArgs e)
        {
            // Every close request arrives here, including one started by this.Close() in the
            // type-select handlers.
            NLogger.Info("-> MainMenu2108Form.UiFormMainMenu_Closing ");

            // 強制再スタートフラグONの場合、終了確認スキップ
            if (_canCloseForm)
                return;

            // The close is cancelled first, so the form stays open unless CloseForm itself ends
            // it; whether the application actually ends is decided by CloseForm.
            e.Cancel = true;
            // Runs only when _canCloseForm is false; when it is true the method returned above and
            // the close goes ahead with no further steps.
            CloseForm();
        }

        /// <summary>
        /// CSV -> Excel変換ボタン押下
        /// </summary>
        private void UiButtonConvertCcusCsvToExcel_Click(object sender, EventArgs e)
        {
            // Two guards run in order and the first one that fails shows its message and stops;
            // only when both pass is the converter screen opened.
            NLogger.Info("-> MainMenu2108Form.UiButtonConvertCcusCsvToExcel_Click ");

            //法人番号を持つ場合は、処理中止
            if (!String.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber))
            {
                // A non-empty corporate number on the current condition blocks the conversion;
                // null and empty both count as no number.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // メニュー起動元の会社番号をチェック
            if (_viewModel.CheckCcusCompanyIdInMenu())
            {
                // A true result from CheckCcusCompanyIdInMenu blocks the conversion with its own
                // message id.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0312");
                return;
            }
            // Opens a new converter form on each click; the same ShowFormSwitch call with true is
            // used for every screen this menu opens.
            FormHandling.GetInstance().ShowFormSwitch(this, new ConvertCcusWorkingHistoryIntoExcel5Form(), true);
        }

        /// <summary>
        /// 手動でCCUS実行モードを変更する
        /// </summary>
        private void UiLabelRunMode_Click(object sender, EventArgs e)
        {
            // Clicking the run mode label is the only way this form calls StubPropRunMode.
            NLogger.Info("-> SubMenu2103Form.UiLabelRunMode_Click ");

            // The label click hands the run mode change entirely to StubPropRunMode; nothing else
            // in this handler touches the run mode.
            StubPropRunMode();
        }

        /// <summary>
        /// 業種・工事の選択ボタン 押下
        /// </summary>
        private void UiButtonShowMenuTypeSelect2_Click(object sender, EventArgs e)
        {
            // Behaves exactly like UiButtonShowMenuTypeSelect_Click, so the two buttons lead to
            // the same outcome.
            NLogger.Info("-> MainMenu2108Form.UiButtonShowMenuTypeSelect2_Click ");

            // CCUS実行モードであれば表示しない
            if (_viewModel.IsRunModeCcus())
            {
                // In CCUS run mode the type selection is refused and the form stays open.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0428");
                return;
            }
            // The flag is set before Close so it is already true when the FormClosing handler and
            // CloseForm run during that call.
            _showMenuTypeSelect = true;
            // Close raises FormClosing at once, so control passes through UiFormMainMenu_Closing
            // before this method returns.
            this.Close();
        }

        /// <summary>
        /// 会社を選択ボタン押下
        /// </summary>
        private void UiButtonSelectCompany_Click(object sender, EventArgs e)
        {
            // Opening the company selection is handled entirely by CallCompanySelectView.
            NLogger.Info("-> MainMenu2108Form.UiButtonSelectCompany_Click ");

            // Any change of company made there is shown on return by the VisibleChanged refresh.
            CallCompanySelectView();
        }


        /// <summary>
        /// 現場を選択ボタン押下
        /// </summary>
        private void UiButtonSelectConstruction_Click(object sender, EventArgs e)
        {
            // Opening the construction selection is handled entirely by
            // CallConstructionSelectView.
            NLogger.Info("-> MainMenu2108Form.UiButtonSelectConstruction_Click ");

            // Needs no guard here; the other buttons check SelectedConstructionCode themselves.
            CallConstructionSelectView();
        }


        /// <summary>
        /// 会社情報ボタン 押下
        /// </summary>
        private void UiButtonCompany_Click(object sender, EventArgs e)
        {
            // Company information needs no selection check, so it opens even when no construction
            // is chosen.
            NLogger.Info("-> MainMenu2108Form.UiButtonCompany_Click ");

            // No InitialTab entry is put in the Map here, so SubMenu2103Form starts on its default
            // tab.
            FormHandling.GetInstance().ShowFormSwitch(this, new RensaRix.View.Ver2103.SubMenu2103Form(), true);
        }


        /// <summary>
        /// 現場情報ボタン 押下
        /// </summary>
        private void UiButtonConstruction_Click(object sender, EventArgs e)
        {
            // Opens the same sub menu as the company button, but on a different starting tab.
            NLogger.Info("-> MainMenu2108Form.UiButtonConstruction_Click ");

            RensaRix.View.Ver2103.SubMenu2103Form _subMenu2103Form;
            _subMenu2103Form = new RensaRix.View.Ver2103.SubMenu2103Form();

            // The key "InitialTab" must match the key SubMenu2103Form reads; value 1 opens it on
            // the construction tab, as the button's own summary describes.
            _subMenu2103Form.Map.Put("InitialTab", 1);
            // The map entry is put before the form is passed to ShowFormSwitch, so it is already
            // set when the sub menu starts.
            FormHandling.GetInstance().ShowFormSwitch(this, _subMenu2103Form, true);
        }

        /// <summary>
        /// 工事・労働者ボタン押下
        /// </summary>
        private void UiButtonSelectWorker_Click(object sender, EventArgs e)
        {
            // Four guards run in a fixed order and the first one that fails shows its message and
            // stops; the worker screen opens only when all of them pass.
            NLogger.Info("-> MainMenu2108Form.UiButtonSelectWorker_Click ");

            //法人番号を持つ場合は、処理中止
            if (!String.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber))
            {
                // This check reads ReportingCompanyCorporateNumber directly, where other handlers
                // call HasCorporateNumber for the same kind of refusal.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // 現場が選択されていない場合
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                // A null or empty construction code counts as no construction selected.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0030");
                return;
            }
            //複数現場代表現場の場合
            if (_viewModel.GetMultipleConstructionAggregationStatus() ==
                ViewModel.BaseViewModel.MultipleConstructionAggregationStatus.Representative)
            {
                // A construction that represents a multiple-construction aggregation is refused
                // here, with message W0440.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0440");
                return;
            }

            //按分先現場の場合
            if (_viewModel.IsProrateDestinationConstruction())
            {
                // Checked last, so a representative construction gets W0440 even if it is also a
                // prorate destination.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");  //"按分計算の算出先として登録されているため"の旨のメッセージ
                return;
            }

            // Reached only with no corporate number, a selected construction that is neither a
            // representative nor a prorate destination.
            FormHandling.GetInstance().ShowFormSwitch(this, new ConstructionAndWorkerForm(), true);
        }

        /// <summary>
        /// 工事内訳ボタン押下
        /// </summary>
        private void UiButtonConstructionTree_Click(object sender, EventArgs e)
        {
            // Four guards in order; unlike the worker button there is no corporate number check
            // here.
            NLogger.Info("-> MainMenu2108Form.UiButtonConstructionTree_Click ");

            // 現場が選択されていない場合
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                // Same empty-selection rule as the worker button: null or empty means nothing is
                // selected.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0030");
                return;
            }
            // 自社工事の場合
            if (_viewModel.IsOwnConstruction())
            {
                // Own constructions have no breakdown to show, so IsOwnConstruction returning true
                // stops here with W0325.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0325");
                return;
            }
            //複数現場代表現場の場合
            if (_viewModel.GetMultipleConstructionAggregationStatus() ==
                ViewModel.BaseViewModel.MultipleConstructionAggregationStatus.Representative)
            {
                // Same representative check as the worker button, but this button reports it with
                // W0448 instead of W0440.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0448");
                return;
            }

            //按分先現場の場合
            if (_viewModel.IsProrateDestinationConstruction())
            {
                // Checked after the representative test, so W0448 wins when both apply.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");  //"按分計算の算出先として登録されているため"の旨のメッセージ
                return;
            }

            // Opens the construction tree screen only when all four guards pass.
            FormHandling.GetInstance().ShowFormSwitch(this, new RensaRix.View.Ver2201.ConstructionTreeForm(), true);
        }


        /// <summary>
        /// 作業履歴ボタン押下
        /// </summary>
        private void UiButtonWorkingHistory_Click(object sender, EventArgs e)
        {
            // The only guard is a selected construction; corporate number and aggregation status
            // are not checked.
            NLogger.Info("-> MainMenu2108Form.UiButtonWorkingHistory_Click ");


            // 現場が選択されていない場合
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                // A null or empty SelectedConstructionCode stops the handler before the sub menu
                // is created.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0030");
                return;
            }

            RensaRix.View.Ver2103.SubMenu2103Form _subMenu2103Form;
            _subMenu2103Form = new RensaRix.View.Ver2103.SubMenu2103Form();

            // Value 2 opens SubMenu2103Form on its working history tab, one tab further than the
            // construction button's 1.
            _subMenu2103Form.Map.Put("InitialTab", 2);
            // The form is built and its Map filled only after the guard has passed.
            FormHandling.GetInstance().ShowFormSwitch(this, _subMenu2103Form, true);
        }


        /// <summary>
        /// 業種・工事の選択ボタン 押下
        /// </summary>
        private void UiButtonShowMenuTypeSelect_Click(object sender, EventArgs e)
        {
            // Same behaviour as UiButtonShowMenuTypeSelect2_Click: refused in CCUS mode, otherwise
            // sets the flag and closes.
            NLogger.Info("-> MainMenu2108Form.UiButtonShowMenuTypeSelect_Click ");

            // CCUS実行モードであれば表示しない
            if (_viewModel.IsRunModeCcus())
            {
                // The flag is left unchanged when refused, so a later ordinary close is not
                // treated as a type-select close.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0428");
                return;
            }

            // Set before Close so the closing path already sees it.
            _showMenuTypeSelect = true;

            // Triggers UiFormMainMenu_Closing synchronously, which cancels the close and calls
            // CloseForm unless _canCloseForm is true.
            this.Close();
        }


        /// <summary>
        /// 作業履歴分析ボタン押下
        /// </summary>
        private void UiButtonWorkingHistoryAnalysys_Click(object sender, EventArgs e)
        {
            // Opens the analysis screen without any selection or mode check.
            NLogger.Info("-> MainMenu2108Form.UiButtonWorkingHistoryAnalysys_Click ");

            // A new WorkingHistoryAnalysisForm is created on each click.
            FormHandling.GetInstance().ShowFormSwitch(this, new WorkingHistoryAnalysisForm(), true);
        }

        /// <summary>
        /// 電子入力 - マウス
        /// </summary>
        private void UiButtonDenshiEntry_MouseEnter(object sender, EventArgs e)
        {
            // Hovering gives the button focus, which raises its Enter event, so hover and keyboard
            // focus share one highlight path.
            this.uiButtonDenshiEntry.Focus();
        }

        /// <summary>
        /// 電子入力 - フォーカス
        /// </summary>
        private void UiButtonDenshiEntry_Enter(object sender, EventArgs e)
        {
            // Marks this button as the highlighted one among the tab's main buttons.
            ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.DenshiEntry);
        }

        /// <summary>
        /// 電子入力 - クリック
        /// </summary>
        private void UiButtonDenshiEntry_Click(object sender, EventArgs e)
        {
            // Refused while the company has a corporate number; otherwise the application entry is
            // started.
            NLogger.Info("-> MainMenu2108Form.UiButtonDenshiEntry_Click ");

            // HasCorporateNumber is the same kind of check the CSV converter and worker buttons
            // make on the current condition.
            if (_viewModel.HasCorporateNumber())
            {
                // Same message id as the other corporate number refusals on this form.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // 設定されているブラウザで電子申請サイトを開く
            DenshiApplicationEntry();
        }

        /// <summary>
        /// 電子提出ファイル作成 - マウス
        /// </summary>
        private void UiButtonDenshiFile_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which in turn raises UiButtonDenshiFile_Enter.
            this.uiButtonDenshiFile.Focus();
        }

        /// <summary>
        /// 電子提出ファイル作成 - フォーカス
        /// </summary>
        private void UiButtonDenshiFile_Enter(object sender, EventArgs e)
        {
            //タブボタン
            ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.DenshiFile);
            //サブボタン
            ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.NotSelected);
        }

        /// <summary>
        /// 按分ファイル作成 作成 - マウス
        /// </summary>
        private void UiButtonDenshiProrate_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonDenshiProrate_Enter.
            this.uiButtonDenshiProrate.Focus();
        }

        /// <summary>
        /// 按分ファイル作成 - フォーカス
        /// </summary>
        private void UiButtonDenshiProrate_Enter(object sender, EventArgs e)
        {
            // Enter also calls Focus on the same button before updating the highlights.
            this.uiButtonDenshiProrate.Focus();
            //タブボタン
            ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.DenshiProrate);
            //サブボタン
            ChangeButtonColorOnESiteCooperationTabSecondProrate(ESiteCooperationTabSecondProrateCtrlsIdxEnum.NotSelected);
        }

        /// <summary>
        /// 建退e-サイトを開く - マウス
        /// </summary>
        private void UiButtonDenshiSite_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonDenshiSite_Enter.
            this.uiButtonDenshiSite.Focus();
        }

        /// <summary>
        /// 建退e-サイトを開く - フォーカス
        /// </summary>
        private void UiButtonDenshiSite_Enter(object sender, EventArgs e)
        {
            // Enter also calls Focus on the same button before the highlight is changed.
            this.uiButtonDenshiSite.Focus();
            // Marks the e-site link button as the highlighted one among the tab's main buttons.
            ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.LinkESite);
        }

        /// <summary>
        /// 建退e-サイトを開く - クリック
        /// </summary>
        private void UiButtonDenshiSite_Click(object sender, EventArgs e)
        {
            // Opens a web address in the system's default handler; the button checks no selection
            // or mode.
            NLogger.Info("-> MainMenu2108Form.UiButtonDenshiSite_Click ");

            Process proc = new Process();
            // With UseShellExecute true the address is handed to the operating system shell, which
            // opens it with the default browser instead of trying to start it as a program; .NET
            // Core and later default this to false, so the line is required there.
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.FileName = "https://kentaikyo-denshi.jp";
            // Start returns once the shell has been asked to open the address; this handler does
            // not wait for the browser.
            proc.Start();
        }

        /// <summary>
        /// 建退共のサイトを開く - マウス
        /// </summary>
        private void UiButtonKentaikyo_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonKentaikyo_Enter.
            this.uiButtonKentaikyo.Focus();
        }

        /// <summary>
        /// 建退共のサイトを開く - フォーカス
        /// </summary>
        private void UiButtonKentaikyo_Enter(object sender, EventArgs e)
        {
            // Marks this link button as the highlighted one among the tab's main buttons.
            ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.LinkKentaikyo);
        }

        /// <summary>
        /// 建退共のサイトを開く - クリック
        /// </summary>
        private void UiButtonKentaikyo_Click(object sender, EventArgs e)
        {
            // Same shell launch as the e-site button, with a different address.
            NLogger.Info("-> MainMenu2108Form.UiButtonKentaikyo_Click ");

            // UseShellExecute is set for the same reason as in UiButtonDenshiSite_Click.
            Process proc = new Process();
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.FileName = "http://www.kentaikyo.taisyokukin.go.jp/";
            proc.Start();
        }

        /// <summary>
        /// CCUSを開く - マウス
        /// </summary>
        private void UiLabelLinkCCUS_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus to the link label, which raises UiLinkCCUS_Enter.
            this.uiLinkCCUS.Focus();
        }

        /// <summary>
        /// CCUSを開く - フォーカス
        /// </summary>
        private void UiLinkCCUS_Enter(object sender, EventArgs e)
        {
            // The link label takes part in the same highlight scheme as the buttons of this tab.
            ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum.LinkCcus);
        }

        /// <summary>
        /// CCUSを開く - クリック
        /// </summary>
        private void UiLabelLinkCCUS_Click(object sender, EventArgs e)
        {
            // Same shell launch pattern as the other two link handlers.
            NLogger.Info("-> MainMenu2108Form.UiLabelLinkCCUS_Click ");

            // UseShellExecute must be true here too, or the address would be treated as a program
            // to run.
            Process proc = new Process();
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.FileName = "https://www.ccus.jp/";
            proc.Start();
        }

        /// <summary>
        /// 電子提出ファイル作成(労働者) - マウス
        /// </summary>
        private void UiButtonCreateFile_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonCreateFile_Enter.
            this.uiButtonCreateFile.Focus();
        }

        /// <summary>
        /// 電子提出ファイル作成(労働者) - フォーカス
        /// </summary>
        private void UiButtonCreateFile_Enter(object sender, EventArgs e)
        {
            // Highlights this sub button inside the file creation group; the main tab buttons are
            // left as they are.
            ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFile);
        }

        /// <summary>
        /// 電子提出ファイル作成(労働者) - クリック
        /// </summary>
        private void UiButtonCreateFile_Click(object sender, EventArgs e)
        {
            // Refused while a corporate number is held; otherwise opens the export screen set up
            // for construction information.
            NLogger.Info("-> MainMenu2108Form.UiButtonCreateFile_Click ");

            if (_viewModel.HasCorporateNumber())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            View.Ver2010.DenshiFileExportForm _denshiFileExportForm;
            HashMap _map = new HashMap();
            // "constructionInfo" is the only difference from UiButtonCreateFile2_Click, which
            // passes "workingReport" to the same form.
            _map.Put("OutputOperationType", "constructionInfo");

            _denshiFileExportForm = new RensaRix.View.Ver2010.DenshiFileExportForm();
            // The condition map is nested under the key "HashMapForCondition" of the export form's
            // Map; both key names must match what DenshiFileExportForm reads.
            _denshiFileExportForm.Map.Put("HashMapForCondition", _map);
            // Parameters are put before the form is passed on, so they are set when it starts.
            FormHandling.GetInstance().ShowFormSwitch(this, _denshiFileExportForm, true);
        }


        /// <summary>
        /// 電子提出ファイル作成(作業記録) - マウス
        /// </summary>
        private void UiButtonCreateFile2_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonCreateFile2_Enter.
            this.uiButtonCreateFile2.Focus();
        }

        /// <summary>
        /// 電子提出ファイル作成(作業記録) - フォーカス
        /// </summary>
        private void UiButtonCreateFile2_Enter(object sender, EventArgs e)
        {
            // Highlights this sub button inside the file creation group.
            ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFile2);
        }

        /// <summary>
        /// 電子提出ファイル作成(作業記録) - クリック
        /// </summary>
        private void UiButtonCreateFile2_Click(object sender, EventArgs e)
        {
            // Same guard and same export form as UiButtonCreateFile_Click.
            NLogger.Info("-> MainMenu2108Form.UiButtonCreateFile2_Click ");

            if (_viewModel.HasCorporateNumber())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            View.Ver2010.DenshiFileExportForm _denshiFileExportForm;
            HashMap _map = new HashMap();
            // "workingReport" here against "constructionInfo" in the sibling handler is the only
            // difference between the two exports.
            _map.Put("OutputOperationType", "workingReport");

            _denshiFileExportForm = new RensaRix.View.Ver2010.DenshiFileExportForm();
            _denshiFileExportForm.Map.Put("HashMapForCondition", _map);
            // Opens a new DenshiFileExportForm with its condition map already in place.
            FormHandling.GetInstance().ShowFormSwitch(this, _denshiFileExportForm, true);
        }


        /// <summary>
        /// 予約結果報告ファイル取込 - マウス
        /// </summary>
        private void UiButtonConfirmError_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonConfirmError_Enter.
            this.uiButtonConfirmError.Focus();
        }

        /// <summary>
        /// 予約結果報告ファイル取込 - フォーカス
        /// </summary>
        private void UiButtonConfirmError_Enter(object sender, EventArgs e)
        {
            // Highlights this sub button inside the file creation group.
            ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.ConfirmError);
        }

        /// <summary>
        /// 予約結果報告ファイル取込 - クリック
        /// </summary>
        private void UiButtonConfirmError_Click(object sender, EventArgs e)
        {
            // Refused while a corporate number is held; otherwise opens the result report screen.
            NLogger.Info("-> MainMenu2108Form.UiButtonConfirmError_Click ");

            if (_viewModel.HasCorporateNumber())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // This screen receives no Map parameters, unlike the two export buttons.
            FormHandling.GetInstance().ShowFormSwitch(this, new RensaRix.View.Ver2010.DenshiResultReportForm(), true);
        }

        /// <summary>
        /// 電子提出ファイル作成(未参入工事) - マウス
        /// </summary>
        private void UiButtonCreateFileMikanyu_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonCreateFileMikanyu_Enter.
            this.uiButtonCreateFileMikanyu.Focus();
        }

        /// <summary>
        /// 電子提出ファイル作成(未参入工事) - フォーカス
        /// </summary>
        private void UiButtonCreateFileMikanyu_Enter(object sender, EventArgs e)
        {
            // Highlights this sub button inside the file creation group.
            ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFileMikanyuConstruction);
        }

        /// <summary>
        /// 電子提出ファイル作成(未参入工事) - クリック
        /// </summary>
        private void UiButtonCreateFileMikanyu_Click(object sender, EventArgs e)
        {
            // Unlike the other file buttons this one requires CCUS run mode, and the mode is
            // checked before the corporate number.
            NLogger.Info("-> MainMenu2108Form.UiButtonCreateFileMikanyu_Click ");

            //CCUS実行モードでなければ警告メッセージ表示
            if (!_viewModel.IsRunModeCcus())
            {
                // Outside CCUS mode the refusal uses W0429; the sibling handler uses W0430 for the
                // same case.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0429");
                return;
            }

            //法人番号を保有していれば警告メッセージ表示
            if (_viewModel.HasCorporateNumber())
            {
                // Reached only in CCUS mode; a corporate number then stops the export with the
                // usual W0162.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            //パラメータ生成
            MikanyuContractorDenshiFileExportForm formMikanyu = new MikanyuContractorDenshiFileExportForm();
            // Same parameter layout as DenshiFileExportForm: the operation type goes into an inner
            // map stored under "HashMapForCondition".
            HashMap _map = new HashMap();
            // "constructionInfo" here, "workingReport" in UiButtonCreateFileMikanyu2_Click.
            _map.Put("OutputOperationType", "constructionInfo");

            formMikanyu.Map.Put("HashMapForCondition", _map);
            // Opens the Mikanyu export form with its condition already set.
            FormHandling.GetInstance().ShowFormSwitch(this, formMikanyu, true);
        }

        /// <summary>
        /// 電子提出ファイル作成(未参入工事2) - マウス
        /// </summary>
        private void UiButtonCreateFileMikanyu2_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonCreateFileMikanyu2_Enter.
            this.uiButtonCreateFileMikanyu2.Focus();
        }

        /// <summary>
        /// 電子提出ファイル作成(未参入工事2) - フォーカス
        /// </summary>
        private void UiButtonCreateFileMikanyu2_Enter(object sender, EventArgs e)
        {
            // Highlights this sub button inside the file creation group.
            ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFileMikanyWorkingHistory);
        }

        /// <summary>
        /// 電子提出ファイル作成(未参入工事2) - クリック
        /// </summary>
        private void UiButtonCreateFileMikanyu2_Click(object sender, EventArgs e)
        {
            // Same two guards, in the same order, as UiButtonCreateFileMikanyu_Click.
            NLogger.Info("-> MainMenu2108Form.UiButtonCreateFileMikanyu2_Click ");

            //CCUS実行モードでなければ警告メッセージ表示
            if (!_viewModel.IsRunModeCcus())
            {
                // The refusal outside CCUS mode uses W0430 rather than W0429.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0430");
                return;
            }

            //法人番号を保有していれば警告メッセージ表示
            if (_viewModel.HasCorporateNumber())
            {
                // Checked only after the mode check has passed.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            //パラメータ生成
            MikanyuContractorDenshiFileExportForm formMikanyu = new MikanyuContractorDenshiFileExportForm();
            // Inner condition map, stored under "HashMapForCondition" below.
            HashMap _map = new HashMap();
            // Only this value differs from the sibling handler.
            _map.Put("OutputOperationType", "workingReport");

            formMikanyu.Map.Put("HashMapForCondition", _map);
            // Opens a new MikanyuContractorDenshiFileExportForm with its map already filled.
            FormHandling.GetInstance().ShowFormSwitch(this, formMikanyu, true);
        }

        /// <summary>
        /// CCUS按分 - マウス
        /// </summary>
        private void UiButtonCcusProrate_MouseEnter(object sender, EventArgs e)
        {
            // Hover moves focus here, which raises UiButtonCcusProrate_Enter.
            this.uiButtonCcusProrate.Focus();
        }

        /// <summary>
        /// CCUS按分 - フォーカス
        /// </summary>
        private void UiButtonCcusProrate_Enter(object sender, EventArgs e)
        {
            // Highlights this sub button inside the prorate group; UiButtonDenshiProrate_Enter
            // resets the same group to NotSelected.
            ChangeButtonColorOnESiteCooperationTabSecondProrate(ESiteCooperationTabSecondProrateCtrlsIdxEnum.CcusProration);
        }
    }
}
