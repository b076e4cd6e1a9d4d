/*
 * For the construction selected in the view model's current condition, this form shows a grid of
 * primary companies and their later-tier subcontractors, with working days, headcount and import
 * time, either for one cutoff month or for the whole construction tree, and it lets the user
 * delete checked primary rows. Load fills the header fields and builds the month combo, and
 * whenever the whole-tree entry appears it is the combo's last item. Shown then either warns and
 * disables the controls or starts a search. Searches and deletes are started through the view
 * model, which reports progress and results by number to CallBackDelegatedEvent; that callback
 * opens or closes a wait dialog and refreshes the grid on the UI thread. The _nowFiltering flag
 * lets code change the combo selection without the change handler saving a month and searching
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2201;

using NLog;

using BrisaTra;

namespace RensaRix.View.Ver2201
{
    /// <summary>
    /// 施工体制確認画面クラス
    /// </summary>
    public class ConstructionTreeForm : SizableBaseForm
    {
        /// <summary>
        /// 施工体制全体
        /// </summary>
        private const string ConstructionTreeAll = "施工体制全体";

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 通常の背景
        /// </summary>
        private static readonly Color ColorAlternatingRowsForStamp =Color.LavenderBlush;
        /// <summary>
        /// 電子報告の背景
        /// </summary>
        private static readonly Color ColorAlternatingRowsForDenshi = Color.Azure;
        /// <summary>
        /// ビューモデル
        /// </summary>
        private readonly ConstructionTreeFormViewModel _viewModel;

        /// <summary>
        /// 画面表示フラグ
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// 画面を閉じるフラグ
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// 表示設定中フラグ
        /// </summary>
        private bool _nowFiltering;
        /// <summary>
        /// 施工体制の有無
        /// </summary>
        private bool _hasConstructionTree;

        /// <summary>
        /// バインドソース
        /// </summary>
        private readonly BindingSource _customersBindingSource = new BindingSource();

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConstructionTreeForm()
        {
            // デザイナ関連処理
            InitializeComponent();

            // ビューモデル初期化
            this._viewModel = new ConstructionTreeFormViewModel();

            //各画面に応じたテーマカラーを設定
            var condition = this._viewModel.CurrentCondition;
            // The title, separator, manual, close and month buttons are recolored from the current
            // condition; the delete button keeps its designer color because it is not in this
            // list.
            var ctrlList = new List<Control>();
            ctrlList.Add(this.uiLabelTitle);
            ctrlList.Add(this.uiTitleSeparater);
            ctrlList.Add(this.uiButtonManual);
            ctrlList.Add(this.uiButtonClose);
            ctrlList.Add(this.uiButtonPreviousMonth);
            ctrlList.Add(this.uiButtonNextMonth);
            CommonViewHelper.SetThemeColorToControlList(condition, ctrlList);

            //デリゲートイベント
            this.InitializeDelegatedAction();
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructionTreeForm_Load(object sender, EventArgs e)
        {
            // This handler only prepares the header fields and the combo; the search itself is
            // started from Shown, which runs after Load.
            NLogger.Info("-> ConstructionTreeForm.ConstructionTreeForm_Load ");
            LoadForm();
        }

        /// <summary>
        /// Shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructionTreeForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.ConstructionTreeForm_Shown ");

            // The construction code is checked before _hasConstructionTree because LoadForm
            // returns before setting that flag when no construction is selected, so the flag may
            // still hold a value from an earlier load.
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                // 工事未選択時
                uiButtonPreviousMonth.Enabled = false;
                uiButtonNextMonth.Enabled = false;
                uiButtonDelete.Enabled = false;
                uiComboSelectableSpan.Enabled = false;
                // Clearing the bound list and rebinding empties the grid, so no rows from an
                // earlier construction stay visible behind the warning.
                _viewModel.ConstructionTreeItemInfoList.Clear();
                ShowDataGrid();

                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0213");

                return;
            }

            // With a construction selected but no registered tree, the same controls are disabled
            // and the grid is emptied, and W0324 is shown, the same warning used when a search
            // finds no data.
            if (!_hasConstructionTree)
            {
                uiButtonPreviousMonth.Enabled = false;
                uiButtonNextMonth.Enabled = false;
                uiButtonDelete.Enabled = false;
                uiComboSelectableSpan.Enabled = false;
                _viewModel.ConstructionTreeItemInfoList.Clear();
                uiGridConstructionTree.Rows.Clear();
                ShowDataGrid();

                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0324");

                return;
            }

            // Both checks passed, so the month chosen in LoadForm is searched; the result arrives
            // through CallBackDelegatedEvent, not as a return value.
            RequeryWithSelectableSpan();
        }

        /// <summary>
        /// FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructionTreeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.ConstructionTreeForm_FormClosing ");
            // A close from the title bar or from Close() in the back button first arrives here
            // with _canCloseForm false; it is cancelled and rerouted through CloseForm, which sets
            // the flag and hands closing to FormHandling, so the closing that follows passes
            // straight through.
            if (this._canCloseForm)
            {
                // 閉じる指示済みのとき
                // イベントを抜ける
                return;
            }
            else
            {
                // 閉じる指示未実施のとき
                // 画面を閉じない
                e.Cancel = true;

                // 画面を閉じる
                CloseForm();
            }
        }

        /// <summary>
        /// 戻るボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.UiButtonClose_Click ");
            // This goes through FormClosing, which turns it into a CloseForm call.
            this.Close();
        }

        /// <summary>
        /// 簡易マニュアルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.UiButtonManual_Click ");
            // Each click flips between showing and hiding the guide labels; see ToggleGuideLabel.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 表示範囲のSelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiComboSelectableSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.UiComboSelectableSpan_SelectedIndexChanged ");
            // The flag is set while LoadForm rebuilds or preselects the combo and while
            // ShowDataGrid rebinds, so those programmatic changes neither save a month nor start
            // another search.
            if (_nowFiltering)
            {
                // 表示設定中の時
                return;
            }

            // The chosen item's key is a cutoff date string for month entries and the whole-tree
            // constant for the last entry; the code stores an empty WorkingYearMonthCutoffDate for
            // the whole tree.
            var comboHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            // 施工体制全体のとき
            if (comboHelper.GetKey(uiComboSelectableSpan.SelectedIndex)== ConstructionTreeAll)
            {
                this._viewModel.WorkingYearMonthCutoffDate = string.Empty;
            }
            else
            {
                this._viewModel.WorkingYearMonthCutoffDate = Util.FormatDateTimeStringChanger(comboHelper.GetKey(uiComboSelectableSpan.SelectedIndex), false);
            }
            // 選択月を設定する
            this._viewModel.SetSelectedCutoffDateYmd(this._viewModel.WorkingYearMonthCutoffDate);
            // 行政基本条件XMLを保存する
            this._viewModel.SaveXmlFileFromCurrentCondition();

            // The month is saved to the condition XML before searching, so the next LoadForm
            // preselects it instead of the last imported month.
            RequeryWithSelectableSpan();
        }

        /// <summary>
        /// 前月
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonPreviousMonth_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.UiButtonPreviousMonth_Click ");
            // Passing true steps one entry toward index 0; ChangeSelectableSpan changes
            // SelectedIndex, and the change handler then performs the search.
            ChangeSelectableSpan(true);
        }

        /// <summary>
        /// 次月
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonNextMonth_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.UiButtonNextMonth_Click ");
            // Passing false steps one entry toward the last month, with the same search through
            // the change handler.
            ChangeSelectableSpan(false);
        }

        /// <summary>
        /// 削除ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonDelete_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionTreeForm.UiButtonDelete_Click ");
            // Only checked primary rows count; child rows cannot be checked because
            // GridViewSetting replaces their check cells.
            ExecuteDelete();
        }


        /// <summary>
        /// デリゲートイベント
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // The subscription is made once, from the constructor, and no code in this class
            // removes it.
            try
            {
                // デリゲートイベント
                _viewModel.DelegatedEvent += new BaseViewModel.MyEventHandler(CallBackDelegatedEvent);
            }
            catch (Exception err)
            {
                // The error is logged and rethrown, so a failed subscription still stops
                // construction of the form.
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// デリゲートイベント用コールバック
        /// </summary>
        /// <param name="e">イベント引数</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The number comes from either the Delegate.ConstructionTreeFormViewModel values or
            // the AppRelease values; any number not listed falls to the default branch, which ends
            // the process.
            switch (e.DelegateNumber)
            {
                // 施工体制確認検索
                case (int)BaseViewModel.Delegate.ConstructionTreeFormViewModel.SearchConstructionTree:
                    // The wait dialog is opened from a new background thread so this callback
                    // returns at once; OpenWaitDialog then marshals the call back to the form's
                    // thread with Invoke.
                    Thread WaitThread = new Thread(() =>
                    {
                        OpenWaitDialog("データを検索しています...");
                    });
                    WaitThread.IsBackground = true;
                    WaitThread.Start();
                    break;
                // Each result branch closes the wait dialog first and then uses Invoke, which runs
                // the UI work on the form's own thread whichever thread raised the event.
                case (int)BaseViewModel.Delegate.ConstructionTreeFormViewModel.SearchConstructionTreeNoDataFound:
                    CommonTools.CloseWaitDialog();
                    // No data found: the controls are left in the same disabled state and the same
                    // W0324 warning is shown as when Shown finds no registered tree.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        uiButtonPreviousMonth.Enabled = false;
                        uiButtonNextMonth.Enabled = false;
                        uiButtonDelete.Enabled = false;
                        uiComboSelectableSpan.Enabled = false;
                        _viewModel.ConstructionTreeItemInfoList.Clear();
                        ShowDataGrid();

                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0324");

                    }));
                    break;
                // Data found: rebinding shows whatever ConstructionTreeItemInfoList now holds.
                case (int)BaseViewModel.Delegate.ConstructionTreeFormViewModel.SearchConstructionTreeExist:   
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ShowDataGrid();
                    }));
                    break;
                // On a search failure the list is cleared, so an empty grid appears with W0131;
                // the month controls stay enabled, so another month can be picked.
                case (int)BaseViewModel.Delegate.ConstructionTreeFormViewModel.SearchConstructionTreeException:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        _viewModel.ConstructionTreeItemInfoList.Clear();
                        ShowDataGrid();
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0131");
                    }));
                    break;


                // This branch only closes the wait dialog; no message or refresh follows.
                case (int)BaseViewModel.Delegate.ConstructionTreeFormViewModel.DeleteConstructionTree:
                    CommonTools.CloseWaitDialog();
                    break;
                // The deleting wait dialog is opened the same way as the search one, from a
                // background thread.
                case (int)BaseViewModel.Delegate.ConstructionTreeFormViewModel.DeleteStart:
                    Thread WaitThreadForDelete = new Thread(() =>
                    {
                        OpenWaitDialog("データを削除しています...");
                    });
                    WaitThreadForDelete.IsBackground = true;
                    WaitThreadForDelete.Start();
                    break;
                // Only I0059 is shown here; the grid is not refreshed in this branch.
                case (int)BaseViewModel.AppRelease.DeleteConstructionTreeSuccess:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0059");
                    }));
                    break;

                // 削除に失敗しました
                case (int)BaseViewModel.AppRelease.DeleteFail:
                    // After a failed delete, the message is shown first and the current combo
                    // selection is then searched again, so the grid is rebuilt from a new search.
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0016");
                        this.RequeryWithSelectableSpan();
                    }));
                    break;
                // 処理を正常終了しました
                case (int)BaseViewModel.AppRelease.DeleteConstructionTreeException:
                    // I0057 is shown and then the form is reloaded; if the construction selection
                    // is now empty, the header fields are blanked, the controls disabled, the grid
                    // unbound and W0213 shown instead.
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0057");

                        // 完了後選択肢が空の時
                        if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
                        {
                            // 画面表示を初期化する
                            uiTextConstructionName.Text = string.Empty;
                            uiTextConstructionCode.Text = string.Empty;
                            uiTextKouki.Text = string.Empty;

                            uiButtonPreviousMonth.Enabled = false;
                            uiButtonNextMonth.Enabled = false;
                            uiButtonDelete.Enabled = false;
                            uiComboSelectableSpan.Enabled = false;

                            // Setting DataSource to null unbinds the grid without clearing
                            // ConstructionTreeItemInfoList.
                            uiGridConstructionTree.DataSource = null;

                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0213");

                        }
                        else
                        {
                            // 施工体制確認一覧ラベル動的項目セット
                            LoadForm();
                            // LoadForm rebuilds the header and combo, then the Shown handler is
                            // called directly to repeat its checks and search; it ignores both
                            // arguments, so passing null and the callback's event args works.
                            ConstructionTreeForm_Shown(null, e);
                        }

                    }));
                    break;
                // 施工体制削除後/会社施工体制完成工事高削除後の場合
                case (int)BaseViewModel.AppRelease.DeleteConstructionTreeAfterSuccess:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        Nullable<DateTime> workingYearMonthCutoffDate = Util.FormatDateTimeFromString(this._viewModel.WorkingYearMonthCutoffDate);
                        // The label is year, then the month padded to two digits by D2, then 月度;
                        // for a cutoff date of 2022/03/31 the keyword becomes 2022年03月度.
                        var specifiedKeyword = $"{workingYearMonthCutoffDate.Value.Year}年{workingYearMonthCutoffDate.Value.Month:D2}月度";
                        var message = ApplicationCommon.GetMessageString("I0058");
                        // The I0058 text is used as a format string, with the keyword as its first
                        // argument.
                        ApplicationCommon.MessageBoxInfoOkOnly(this, string.Format(message, specifiedKeyword));

                        // 自画面読込処理
                        LoadForm();
                        // The form is reloaded as in the other success branch; because the month
                        // was saved, it is preselected again when its range is still listed, and
                        // otherwise the last month is chosen.
                        ConstructionTreeForm_Shown(null, e);

                    }));
                    break;

                // Any unlisted number shows E0001, closes the form through CloseForm and ends the
                // process with exit code 1.
                default:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);

                    }));
                    break;
            }
        }


        /// <summary>
        /// 画面読み込み処理
        /// </summary>
        private void LoadForm()
        {
            // LoadForm runs at Load and again after the delete branches. It sets the header
            // fields, _hasConstructionTree, the combo items and WorkingYearMonthCutoffDate in that
            // order, and returns early when there is no construction, no tree or no work history.
            var condition = _viewModel.CurrentCondition;

            // Each call adds the wheel handler again; all attached copies set Handled to the same
            // value.
            this.uiComboSelectableSpan.MouseWheel += IgnoreMouseWheelEvent;

            // 会社名表示，代理
            uiTextReportingCompany.Text = _viewModel.GetCompanyNameDisplay(
                condition.ReportingCompanyKyosaiKeiyakuCode,
                condition.ReportingCompanyBranchCode,
                condition.ReportingCompanyKyosaiKeiyakuName,
                condition.ReportingCompanyCompanyNameAlias,
                condition.ReportingCompanyCorporateNumber);

            // The title bar text is built by the view model from the reporting company and the
            // screen name.
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("施工体制確認", true);


            // The contractor's corporate number is looked up first because it is passed both to
            // GetKyosaiKeiyakuCodeWithHyphenOrMikanyu and to GetCompanyCodeAndName.
            var corporateNumberString = _viewModel.GetCorporateNumber(
                condition.SelectedContractorKyosaiKeiyakuCode,
                condition.SelectedContractorBranchCode);

            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(condition.SelectedContractorKyosaiKeiyakuCode, corporateNumberString),
                condition.SelectedContractorBranchCode,
                condition.SelectedContractorKyosaiKeiyakuName,
                condition.SelectedContractorCompanyNameAlias,
                corporateNumberString,
                "",
                true,
                false);

            uiTextConstructionName.Text = condition.SelectedConstructionName;
            // SelectedConstructionCode is shown only when SelectedApplicationConstructionCode is
            // null or empty.
            uiTextConstructionCode.Text = string.IsNullOrEmpty(condition.SelectedApplicationConstructionCode)
                ? condition.SelectedConstructionCode : condition.SelectedApplicationConstructionCode;

            // Without a construction, the period is blanked and nothing else is loaded;
            // _hasConstructionTree and the combo keep their earlier state, which Shown handles by
            // checking the construction code first.
            if (string.IsNullOrEmpty(condition.SelectedConstructionCode))
            {
                uiTextKouki.Text = string.Empty;
                return;
            }

            // The dates are converted with the flag true, and the same strings are later passed to
            // the cutoff-list builder.
            var startingDate = Util.FormatDateTimeStringChanger(condition.SelectedConstructionStartingDate, true);
            var completeDate = Util.FormatDateTimeStringChanger(condition.SelectedConstructionCompletionDate, true);

            uiTextKouki.Text = string.Empty;

            // The period is shown only when a start date exists; an empty completion date still
            // gives the start date followed by ～ with nothing after it.
            if (!string.IsNullOrEmpty(startingDate))
            {
                uiTextKouki.Text = string.Format("{0} ～ {1}", startingDate, completeDate);
            }

            // 締め日
            var today = DateTime.Today;

            var cutoffDay = condition.SelectedConstructionCutoffDay;

            // 施工体制、就労実績情報取得
            _hasConstructionTree = _viewModel.HasConstructionTree();            
            
            // 施工体制がない時
            if (!_hasConstructionTree)
            {
                // With no tree the combo is not rebuilt, and Shown then shows W0324 without
                // searching.
                return;
            }

            // DropDownList用月度リスト作成
            // 初期表示月セット
            // 選択月取得
            var selectedCutoffDateYmd = _viewModel.CurrentCondition.SelectedCutoffDateYmd;
            // 最後の就労実績取込年月度を取得する
            var lastDayWorkingHistoryMonthly = _viewModel.GetLastDayWorkingHistoryMonthly();


            // The flag stays true until the combo is fully built and a month is chosen, so the
            // SelectedIndex assignments below do not reach the change handler's save and search.
            _nowFiltering = true;
            var comboHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            comboHelper.Clear();

            // 就労実績の有無
            var blWorkingHistoryExist = false;
            // 初期表示対象日
            var defalutTargetDate = string.Empty;
            // 就労実績が存在するとき
            if (!string.IsNullOrEmpty(lastDayWorkingHistoryMonthly))
            {
                // The last imported month is the fallback default, and a month already saved in
                // the condition replaces it just below.
                blWorkingHistoryExist = true;
                defalutTargetDate = lastDayWorkingHistoryMonthly;
            }
            // 選択月が存在するとき
            if (!string.IsNullOrEmpty(selectedCutoffDateYmd))
            {
                defalutTargetDate = selectedCutoffDateYmd;
            }

            // 就労実績が存在しないとき
            if (!blWorkingHistoryExist)
            {
                // Without work history, the combo holds only the whole-tree entry at index 0 and
                // WorkingYearMonthCutoffDate is emptied, so the search started from Shown runs
                // with an empty month.
                comboHelper.Add(ConstructionTreeAll, ConstructionTreeAll);
                this._viewModel.WorkingYearMonthCutoffDate = string.Empty;
                uiComboSelectableSpan.SelectedIndex = 0;
                _nowFiltering = false;
                return;
            }

            // 施工体制登録済み月一覧
            var cutoffList = ApplicationCommon.GetCutoffDateListForDropDownList(today, cutoffDay, startingDate, completeDate, false);
            // Each pair's key is later passed to FormatDateTimeStringChanger as the month, and its
            // value is a range with ～ between two dates, which is parsed below.
            foreach (var buf in cutoffList)
            {

                comboHelper.Add(buf.Key, buf.Value);
            }

            // デフォルト表示対象月
            DateTime defaultLastDay = Util.FormatDateTimeFromString(defalutTargetDate).Value;

            // Each range value is split at ～ and both halves are parsed as dates; the first range
            // holding the default date gives the index. For example, with values 2022/03/01 ～
            // 2022/03/31 and 2022/04/01 ～ 2022/04/30 and a default of 2022/04/30, index 1 is
            // chosen; a default outside every range selects the last month.
            if (uiComboSelectableSpan.Items.Count > 0)
            {
                // Index付きリスト作成
                var itemTupleList = cutoffList.Select((x, index) => new
                {
                    FromDate = DateTime.Parse(x.Value.Split('～').First().Trim()),
                    ToDate = DateTime.Parse(x.Value.Split('～').Last().Trim()),
                    Index = index
                }).ToList();
                // 1つマッチするIndex取得
                var firstOrDefaultTargetDate = itemTupleList.Where(x => x.FromDate <= defaultLastDay && defaultLastDay <= x.ToDate).FirstOrDefault();
                // マッチするものがない時は最終月に設定
                var targetIndex = firstOrDefaultTargetDate == null ? itemTupleList.Last().Index : firstOrDefaultTargetDate.Index;
                // コンボにセットする
                uiComboSelectableSpan.SelectedIndex = targetIndex;
            }

            // 選択月をセットする(ビューモデル)
            this._viewModel.WorkingYearMonthCutoffDate = Util.FormatDateTimeStringChanger(comboHelper.GetKey(uiComboSelectableSpan.SelectedIndex), false);
            // 施工体制全体をコンボに登録
            comboHelper.Add(ConstructionTreeAll, ConstructionTreeAll);
            // The whole-tree entry is appended only after the month index is chosen, so it sits
            // after every month, which ChangeSelectableSpan relies on when it treats count - 2 as
            // the last month.
            _nowFiltering = false;
        }

        /// <summary>
        /// マウスホイールイベントを無効化する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IgnoreMouseWheelEvent(object sender, EventArgs e)
        {
            // 既定の動作の実行をキャンセルする
            var args = e as HandledMouseEventArgs;
            // WinForms passes HandledMouseEventArgs for a ComboBox wheel event; marking it handled
            // stops the wheel from changing the month, which would otherwise raise
            // SelectedIndexChanged and start a search.
            args.Handled = true;
        }

        /// <summary>
        /// 簡易マニュアルボタンクリック
        /// </summary>
        private void ToggleGuideLabel()
        {
            // One flag drives both the caption and the visibility of all six guide labels, so they
            // are always shown or hidden together.
            _guideFlag = !_guideFlag;

            if (this._guideFlag)
            {
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }
            this.uiLabelGuide01.Visible = this._guideFlag;
            this.uiLabelGuide02.Visible = this._guideFlag;
            this.uiLabelGuide03.Visible = this._guideFlag;
            this.uiLabelGuide04.Visible = this._guideFlag;
            this.uiLabelGuide05.Visible = this._guideFlag;
            this.uiLabelGuide06.Visible = this._guideFlag;

        }

        /// <summary>
        /// 施工体制確認画面を閉じる
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before the stacked-form close so that the FormClosing this close
            // raises is let through instead of being cancelled again.
            this._canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 施工体制確認画面の一覧再検索
        /// </summary>
        private void RequeryWithSelectableSpan()
        {
            // This only starts the search in the view model; the wait dialog and the grid refresh
            // follow from the callbacks it raises.
            _viewModel.EventSearchConstructionTree();
        }

        /// <summary>
        /// ウェイトダイアログを表示する
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // This method is called from the background threads started in CallBackDelegatedEvent,
            // so InvokeRequired is normally true and the dialog is opened on the form's own
            // thread; a call from the UI thread opens it directly.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    CommonTools.OpenWaitDialog(this, message);
                }));
                return;
            }

            CommonTools.OpenWaitDialog(this, message);

        }

        /// <summary>
        /// DataGridConstructionTreeにデータを表示する
        /// </summary>
        private void ShowDataGrid()
        {
            // データを表示する前に自動調整を無効化する
            ApplicationCommon.StopAutoSize(this.uiGridConstructionTree);

            // The flag is held while the list is bound through the BindingSource, and the columns
            // generated from the list are reformatted after every rebind.
            this._nowFiltering = true;
            this._customersBindingSource.DataSource = this._viewModel.ConstructionTreeItemInfoList;
            this.uiGridConstructionTree.DataSource = this._customersBindingSource;
            this.SetGridDataFormat(this.uiGridConstructionTree);
            this._nowFiltering = false;
        }

        /// <summary>
        /// グリッドのフォーマット設定
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid is made editable overall so that column 0, the delete check, can be
                // ticked; every other visible column is set read-only below.
                gridView.ReadOnly = false;

                // 一覧に表示しない列は非表示にする
                int columnCount = gridView.Columns.Count;
                // Every column after ImportedAt is hidden; those columns stay bound and can still
                // be read by name. If no column is named ImportedAt, the lookup yields null and
                // the resulting exception is logged and rethrown.
                int columnIndex = gridView.Columns["ImportedAt"].Index + 1;
                for (int i = columnIndex; i < columnCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                // フォントを日本語対応字体に設定する
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 列の幅
                gridView.Columns[0].MinimumWidth = 60;
                // The settings below address columns 0 to 6 by position, so they depend on the
                // order of the generated columns from the list items.
                gridView.Columns[0].Width = 60;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[0].ReadOnly = false;

                gridView.Columns[1].Width = 350;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].ReadOnly = true;

                gridView.Columns[2].Width = 60;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;

                gridView.Columns[3].Width = 350;
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[3].ReadOnly = true;

                gridView.Columns[4].Width = 80;
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[4].ReadOnly = true;

                gridView.Columns[5].Width = 80;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[5].ReadOnly = true;

                gridView.Columns[6].Width = 220;
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[6].ReadOnly = true;

                // 列ヘッダのテキスト
                gridView.Columns[0].HeaderText = "";
                // Columns 0 and 2 get blank headers; only the primary-company, later-tier, days,
                // headcount and import-time columns are titled.
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[1].HeaderText = "一次会社";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[2].HeaderText = "";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[3].HeaderText = "二次会社以降";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // The \n splits the working-days header over two lines, which fits the 40-pixel
                // header height set in GridViewSetting.
                gridView.Columns[4].HeaderText = "就労\n日数";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[5].HeaderText = "人数";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[6].HeaderText = "取込日時";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Row colors and the child-row check cells are applied after the column setup, and
                // ClearSelection then leaves no row highlighted.
                this.GridViewSetting(gridView);

                gridView.ClearSelection();
            }
            catch (Exception err)
            {
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// グリッドの見た目等設定
        /// </summary>
        /// <param name="gridView"></param>
        private void GridViewSetting(DataGridView gridView)
        {
            try
            {
                gridView.MultiSelect = false;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // 行見出しの表示
                gridView.RowHeadersVisible = false;

                // 行の追加を無効にする
                gridView.AllowUserToAddRows = false;

                // 行高さを調整不可に
                gridView.AllowUserToResizeRows = false;

                // ソート不可
                foreach (DataGridViewColumn item in gridView.Columns)
                {
                    item.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // This overrides the 28-pixel header height from the designer so the two-line
                // header fits.
                gridView.ColumnHeadersHeight = 40;

                // Rows flagged NeedPaint get a tint that depends on whether the construction's
                // electronic application status is "Y", and all other rows are white;
                // EditedFormattedValue is cast to bool, so the NeedPaint and IsChild columns must
                // hold boolean values.
                foreach (DataGridViewRow row in gridView.Rows)
                {
                    // 背景色
                    if ((bool)gridView.Rows[row.Index].Cells["NeedPaint"].EditedFormattedValue)
                    {
                        if (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus == "Y")
                        {
                            row.DefaultCellStyle.BackColor = ColorAlternatingRowsForDenshi;
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = ColorAlternatingRowsForStamp;
                        }
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }

                    // 削除チェックの編集の可否
                    if ((bool)gridView.Rows[row.Index].Cells["IsChild"].EditedFormattedValue)
                    {
                        // For child rows the check value is cleared and the cell is replaced by a
                        // read-only text cell with transparent text, so no checkbox appears and
                        // the row cannot be marked for deletion.
                        gridView.Rows[row.Index].Cells["DeleteCheck"].Value = null;
                        gridView.Rows[row.Index].Cells["DeleteCheck"] = new DataGridViewTextBoxCell()
                        {
                            Style =
                            {
                                ForeColor = Color.Transparent,
                                SelectionForeColor = Color.Transparent
                            }
                        };
                        gridView.Rows[row.Index].Cells["DeleteCheck"].ReadOnly = true;
                    }
                }
            }
            catch (Exception err)
            {
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 表示範囲切替処理
        /// </summary>
        /// <param name="isPreviousMonth">true:前月、false:翌月</param>
        private void ChangeSelectableSpan(bool isPreviousMonth)
        {
            // With the whole-tree entry selected there is no month to step from, so both buttons
            // only show a warning.
            var comboHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            // 施工体制全体の時
            if (comboHelper.GetKey(uiComboSelectableSpan.SelectedIndex) == ConstructionTreeAll)
            {
                if (isPreviousMonth)
                {
                    // 前月です。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0103");
                }
                else
                {
                    // 次月です。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0104");
                }

                return;
            }

            bool nowBtnEnabled = false;

            var count = this.uiComboSelectableSpan.Items.Count;
            // An empty combo has nothing to move between.
            if (count == 0) { return; }

            var i = this.uiComboSelectableSpan.SelectedIndex;
            var j = 0;

            if (isPreviousMonth)
            {
                // Stepping back is allowed from any index above 0; at index 0, W0103 is shown and
                // the selection stays.
                nowBtnEnabled = 0 < i;
                if (!nowBtnEnabled)
                {
                    // 前月です。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0103");
                }

                // 前月へ
                j--;
            }
            else
            {
                // Stepping forward is allowed only while i is below count - 2, because the last
                // item is the whole-tree entry. With four months plus that entry, count is 5: from
                // index 2 the selection moves to 3, while at index 3, the last month, W0104 is
                // shown instead.
                nowBtnEnabled = i < count - 2;
                if (!nowBtnEnabled)
                {
                    // 次月です。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0104");
                }

                // 次月へ
                j++;
            }

            // 前月または次月へ移動できるときのみ画面を切り替える
            if (nowBtnEnabled)
            {
                // Changing SelectedIndex raises SelectedIndexChanged, which saves the month and
                // starts the search.
                this.uiComboSelectableSpan.SelectedIndex = i + j;
            }
        }

        /// <summary>
        /// 削除実行処理
        /// </summary>
        private void ExecuteDelete()
        {
            // 削除対象選択なしはエラーメッセージ表示
            if (!_viewModel.ConstructionTreeItemInfoList.Any(x => x.DeleteCheck && !x.IsChild))
            {
                // Only rows with DeleteCheck set and IsChild false count as a selection, and they
                // are read from the bound list rather than from the grid cells.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0100");
                return;
            }

            // 確認メッセージ表示
            var comboHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            // The combo selection decides which call is made. The whole-tree entry asks C0062 and
            // calls EventDeleteConstructionTree, while any month asks C0063 and calls
            // EventDeleteWorkingHistory. In both cases the outcome comes back through
            // CallBackDelegatedEvent.
            if (comboHelper.GetKey(uiComboSelectableSpan.SelectedIndex) == ConstructionTreeAll)
            {
                // 存在月が施工体制全体の時
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0062") != DialogResult.Yes)
                {
                    // 処理を中止する。
                    return;
                }
                // 施工体制会社情報削除
                // 施工体制会社情報削除後処理
                _viewModel.EventDeleteConstructionTree(this);
            }
            else
            {

                // 存在月が施工体制全体以外の時
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0063") != DialogResult.Yes)
                {
                    // 処理を中止する。
                    return;
                }
                // 就労実績情報削除
                // 会社施工体制完成工事高削除後処理
                _viewModel.EventDeleteWorkingHistory(this);
            }
        }

        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components in the designer container are disposed here, and then the base
            // form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionTreeForm));
            this.uiLabelPrimeContractor = new System.Windows.Forms.Label();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionPeriod = new System.Windows.Forms.Label();
            this.uiTextKouki = new System.Windows.Forms.TextBox();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiLabelSiteId = new System.Windows.Forms.Label();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.uiButtonNextMonth = new System.Windows.Forms.Button();
            this.uiButtonPreviousMonth = new System.Windows.Forms.Button();
            this.uiButtonDelete = new System.Windows.Forms.Button();
            this.uiGridConstructionTree = new System.Windows.Forms.DataGridView();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionTree)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeContractor.Location = new System.Drawing.Point(23, 114);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 36;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(23, 79);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 212;
            this.uiLabelReportingCompany.Text = "報告元会社";
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.AutoSize = true;
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(23, 149);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(73, 21);
            this.uiLabelConstruction.TabIndex = 38;
            this.uiLabelConstruction.Text = "工事名";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(184, 79);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(575, 21);
            this.uiTextReportingCompany.TabIndex = 2;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "100-0407 000 元請建設株式会社";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(184, 149);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName.TabIndex = 4;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "東京横浜トンネル建設工事";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(184, 114);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(575, 21);
            this.uiTextKyosaiKeiyakuName.TabIndex = 3;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "100-0407 000 元請建設株式会社";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new System.Drawing.Point(23, 219);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 345;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // uiTextKouki
            // 
            this.uiTextKouki.BackColor = System.Drawing.Color.White;
            this.uiTextKouki.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKouki.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKouki.Location = new System.Drawing.Point(184, 219);
            this.uiTextKouki.Name = "uiTextKouki";
            this.uiTextKouki.ReadOnly = true;
            this.uiTextKouki.Size = new System.Drawing.Size(281, 21);
            this.uiTextKouki.TabIndex = 6;
            this.uiTextKouki.TabStop = false;
            this.uiTextKouki.Text = "2021/10/01 ～ 2022/11/30";
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.HotPink;
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 186;
            this.uiLabelTitle.Text = "施工体制確認";
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.HotPink;
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 397;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiLabelSiteId
            // 
            this.uiLabelSiteId.AutoSize = true;
            this.uiLabelSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSiteId.Location = new System.Drawing.Point(23, 184);
            this.uiLabelSiteId.Name = "uiLabelSiteId";
            this.uiLabelSiteId.Size = new System.Drawing.Size(99, 21);
            this.uiLabelSiteId.TabIndex = 420;
            this.uiLabelSiteId.Text = "工事コード";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new System.Drawing.Point(184, 184);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionCode.TabIndex = 5;
            this.uiTextConstructionCode.TabStop = false;
            this.uiTextConstructionCode.Text = "W123456789";
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.ForeColor = System.Drawing.Color.Black;
            this.uiComboSelectableSpan.FormattingEnabled = true;
            this.uiComboSelectableSpan.IntegralHeight = false;
            this.uiComboSelectableSpan.Items.AddRange(new object[] {
            "日付選択",
            "すべての日を",
            "月～金を",
            "月～土を",
            "------",
            "チェックした行を",
            "削除した行を",
            "すべての行を"});
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(184, 250);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(281, 29);
            this.uiComboSelectableSpan.TabIndex = 7;
            this.uiComboSelectableSpan.SelectedIndexChanged += new System.EventHandler(this.UiComboSelectableSpan_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(23, 254);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(94, 21);
            this.label13.TabIndex = 421;
            this.label13.Text = "表示範囲";
            // 
            // uiButtonNextMonth
            // 
            this.uiButtonNextMonth.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonNextMonth.FlatAppearance.BorderSize = 0;
            this.uiButtonNextMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonNextMonth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonNextMonth.ForeColor = System.Drawing.Color.White;
            this.uiButtonNextMonth.Location = new System.Drawing.Point(536, 252);
            this.uiButtonNextMonth.Name = "uiButtonNextMonth";
            this.uiButtonNextMonth.Size = new System.Drawing.Size(60, 25);
            this.uiButtonNextMonth.TabIndex = 9;
            this.uiButtonNextMonth.Text = "次月";
            this.uiButtonNextMonth.UseVisualStyleBackColor = false;
            this.uiButtonNextMonth.Click += new System.EventHandler(this.UiButtonNextMonth_Click);
            // 
            // uiButtonPreviousMonth
            // 
            this.uiButtonPreviousMonth.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonPreviousMonth.FlatAppearance.BorderSize = 0;
            this.uiButtonPreviousMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonPreviousMonth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonPreviousMonth.ForeColor = System.Drawing.Color.White;
            this.uiButtonPreviousMonth.Location = new System.Drawing.Point(471, 252);
            this.uiButtonPreviousMonth.Name = "uiButtonPreviousMonth";
            this.uiButtonPreviousMonth.Size = new System.Drawing.Size(60, 25);
            this.uiButtonPreviousMonth.TabIndex = 8;
            this.uiButtonPreviousMonth.Text = "前月";
            this.uiButtonPreviousMonth.UseVisualStyleBackColor = false;
            this.uiButtonPreviousMonth.Click += new System.EventHandler(this.UiButtonPreviousMonth_Click);
            // 
            // uiButtonDelete
            // 
            this.uiButtonDelete.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDelete.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonDelete.FlatAppearance.BorderSize = 0;
            this.uiButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDelete.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonDelete.ForeColor = System.Drawing.Color.White;
            this.uiButtonDelete.Location = new System.Drawing.Point(1150, 249);
            this.uiButtonDelete.Name = "uiButtonDelete";
            this.uiButtonDelete.Size = new System.Drawing.Size(100, 30);
            this.uiButtonDelete.TabIndex = 10;
            this.uiButtonDelete.Text = "削除";
            this.uiButtonDelete.UseVisualStyleBackColor = false;
            this.uiButtonDelete.Click += new System.EventHandler(this.UiButtonDelete_Click);
            // 
            // uiGridConstructionTree
            // 
            this.uiGridConstructionTree.AllowUserToAddRows = false;
            this.uiGridConstructionTree.AllowUserToDeleteRows = false;
            this.uiGridConstructionTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridConstructionTree.ColumnHeadersHeight = 28;
            this.uiGridConstructionTree.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiGridConstructionTree.DefaultCellStyle = dataGridViewCellStyle4;
            this.uiGridConstructionTree.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiGridConstructionTree.Location = new System.Drawing.Point(21, 285);
            this.uiGridConstructionTree.Name = "uiGridConstructionTree";
            this.uiGridConstructionTree.ReadOnly = true;
            this.uiGridConstructionTree.RowHeadersWidth = 25;
            this.uiGridConstructionTree.RowTemplate.Height = 28;
            this.uiGridConstructionTree.Size = new System.Drawing.Size(1229, 364);
            this.uiGridConstructionTree.TabIndex = 11;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(482, 208);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(145, 40);
            this.uiLabelGuide01.TabIndex = 427;
            this.uiLabelGuide01.Text = "工事期間の範囲で\r\n月を移動できます。\r\n";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(194, 280);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(296, 60);
            this.uiLabelGuide02.TabIndex = 428;
            this.uiLabelGuide02.Text = "就労実績を確認する月を選択します。\r\n施工体制全体を選択すると施工体制が\r\n確認できます。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(27, 357);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(308, 54);
            this.uiLabelGuide03.TabIndex = 429;
            this.uiLabelGuide03.Text = "チェックを付けた一次会社と\r\nその一次会社に紐づく二次会社以降の\r\n就労実績または施工体制を削除します。\r\n";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(936, 149);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(296, 90);
            this.uiLabelGuide04.TabIndex = 430;
            this.uiLabelGuide04.Text = "表示範囲で選択した月の就労実績を削除します。\r\n施工体制全体を選択した場合は施工体制を削除します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(980, 301);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(228, 39);
            this.uiLabelGuide05.TabIndex = 431;
            this.uiLabelGuide05.Text = "就労実績ファイルを取り込んだ\r\n日時が表示されます";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(605, 301);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(307, 70);
            this.uiLabelGuide06.TabIndex = 432;
            this.uiLabelGuide06.Text = "一次会社を基準としてグルーピングします。\r\n二次会社以降の下請会社は\r\n二次会社以降としてひとまとまりになっています。\r\n";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // ConstructionTreeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiGridConstructionTree);
            this.Controls.Add(this.uiButtonDelete);
            this.Controls.Add(this.uiComboSelectableSpan);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.uiButtonNextMonth);
            this.Controls.Add(this.uiButtonPreviousMonth);
            this.Controls.Add(this.uiLabelSiteId);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextKouki);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiButtonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ConstructionTreeForm";
            this.Text = "就労報告書作成ツール - 施工体制確認";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructionTreeForm_FormClosing);
            this.Load += new System.EventHandler(this.ConstructionTreeForm_Load);
            this.Shown += new System.EventHandler(this.ConstructionTreeForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionTree)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label uiLabelPrimeContractor;
        private Label uiLabelReportingCompany;
        private Label uiLabelConstruction;
        private TextBox uiTextReportingCompany;
        private TextBox uiTextConstructionName;
        private TextBox uiTextKyosaiKeiyakuName;
        private Label uiLabelConstructionPeriod;
        private TextBox uiTextKouki;
        private Label uiLabelTitle;
        private Button uiButtonManual;
        private Button uiButtonClose;
        private Label uiTitleSeparater;
        private Label uiLabelSiteId;
        private TextBox uiTextConstructionCode;
        /// <summary>
        /// LoadForm clears this combo through ComboBoxHelper and fills it with cutoff months
        /// followed by the whole-tree entry, or with that entry alone.
        /// </summary>
        private ComboBox uiComboSelectableSpan;
        private Label label13;
        private Button uiButtonNextMonth;
        private Button uiButtonPreviousMonth;
        private Button uiButtonDelete;
        /// <summary>
        /// The grid is internal, so other code in the same assembly can reach it.
        /// </summary>
        internal DataGridView uiGridConstructionTree;
        private Label uiLabelGuide01;
        private Label uiLabelGuide02;
        private Label uiLabelGuide03;
        private Label uiLabelGuide04;
        private Label uiLabelGuide05;
        private Label uiLabelGuide06;
    }
}
