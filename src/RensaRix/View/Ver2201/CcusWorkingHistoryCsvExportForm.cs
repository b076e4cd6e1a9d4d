/*
 * Shows a chosen range of months of working-history totals from the view model in a grid and hands
 * that range to the view model to write a CSV file into a chosen folder. The constructor creates
 * the view model, applies theme colours and subscribes to the view model's DelegatedEvent. Load
 * fills the read-only fields, builds two month combos that share the same indexes and has the view
 * model build the summary list. Shown then either disables input with a message or binds the grid.
 * Combo changes refilter the grid, and the generate button checks its inputs before starting
 * output, whose outcome comes back as numbered events. _nowFiltering is set while code changes
 * combo selections, so those changes do not trigger a refilter.
 */
using System;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Define;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2201;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2201
{
    public partial class CcusWorkingHistoryCsvExportForm : SizableBaseForm
    {
        /// <summary>
        /// Shared by all instances; every handler logs its entry at Info level before doing work.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created once in the constructor; it supplies CurrentCondition and the summary list, and
        /// raises the numbered outcome events handled in CallBackDelegatedEvent.
        /// </summary>
        private readonly CcusWorkingHistoryCsvExportFormViewModel _viewModel;
        /// <summary>
        /// Reused on every refilter; ShowDataGrid only swaps its DataSource, so the grid stays
        /// bound to this same object.
        /// </summary>
        private readonly BindingSource _customersBindingSource = new BindingSource();
        /// <summary>
        /// Toggled by SwitchGuideLabel; true while the three yellow guide labels are visible.
        /// </summary>
        private bool _guideFlag = false;
        /// <summary>
        /// Starts true and is set false only by LoadForm when today is before the construction
        /// start; Shown reads it to decide whether the form is usable.
        /// </summary>
        private bool _isConstructionStarted = true;

        public CcusWorkingHistoryCsvExportForm()
        {
            // Must run first, because the theme list below refers to designer-created control
            // fields that would still be null otherwise.
            InitializeComponent();
            CancelFirstFlag();

            // Map is a get-only auto-property, so the constructor is the only place it can be
            // assigned.
            Map = new HashMap();
            _viewModel = new CcusWorkingHistoryCsvExportFormViewModel();
            CurrentCondition currentCondition = _viewModel.CurrentCondition;

            System.Collections.Generic.List<Control> controlList = new System.Collections.Generic.List<Control>
            {
                uiLabelTitle,
                uiTitleSeparater,
                uiButtonManual,
                uiButtonClose,
                uiButtonSelectFolder,
                uiButtonGenerate,
                uiGridWorkingHistorySummary
            };

            // Only the listed controls get the theme colours taken from the current condition;
            // every other control keeps its designer colours.
            CommonViewHelper.SetThemeColorToControlList(currentCondition, controlList);

            InitializeDelegatedAction();
        }

        #region Event

        private void CcusWorkingHistoryCsvExportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.CcusWorkingHistoryCsvExportForm_Load ");
            LoadForm();
        }

        private void CcusWorkingHistoryCsvExportForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.CcusWorkingHistoryCsvExportForm_Shown ");

            // LoadForm returned early in this case, before the combos were filled and before the
            // summary list was built. So the inputs are disabled and the form stays open showing
            // only the fixed fields.
            if (!_isConstructionStarted)
            {
                uiComboStartDate.Enabled = false;
                uiComboEndDate.Enabled = false;
                uiButtonGenerate.Enabled = false;
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0178");
                return;
            }

            // ShowDataGrid is what assigns _filteredDisplayList, so on both early paths the
            // generate button is disabled and GenerateFile cannot be reached through it.
            if (_viewModel.WorkingHistorySummaryInfoList == null || _viewModel.WorkingHistorySummaryInfoList.Count == 0)
            {
                uiComboStartDate.Enabled = false;
                uiComboEndDate.Enabled = false;
                uiButtonGenerate.Enabled = false;
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
                return;
            }

            // True only here, so the column widths, headers and grid settings are applied once, on
            // the first binding.
            ShowDataGrid(true);
        }

        private void CcusWorkingHistoryCsvExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.CcusWorkingHistoryCsvExportForm_FormClosing ");

            // The first close request, from the button or the window, is cancelled and routed
            // through CloseForm. CloseForm sets this flag before asking FormHandling to close the
            // top stacked form, so the closing that follows passes straight through.
            if (_canCloseForm)
            {
                return;
            }

            e.Cancel = true;
            CloseForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.UiButtonClose_Click ");
            Close();
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.UiButtonManual_Click ");
            SwitchGuideLabel();
        }

        private void UiComboStartDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.UiComboStartDate_SelectedIndexChanged ");
            // LoadForm and ShowDataGrid set _nowFiltering while they change selections themselves.
            // Returning here keeps half-filled combos from being parsed and stops a refilter from
            // starting inside another one.
            if (_nowFiltering)
            {
                return;
            }

            // False because the columns were already formatted on the first display.
            ShowDataGrid(false);
        }
        private void UiComboEndDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.UiComboEndDate_SelectedIndexChanged ");
            if (_nowFiltering)
            {
                return;
            }

            ShowDataGrid(false);
        }


        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.UiButtonSelectFolder_Click ");
            SelectFolder();
        }
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvExportForm.UiButtonGenerate_Click ");
            GenerateFile();
        }

        #endregion

        #region Callback


        /// <summary>
        /// Any failure while subscribing is logged and rethrown, so the constructor fails instead
        /// of leaving a form that never hears from the view model.
        /// </summary>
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

        private bool _canCloseForm = false;
        private bool _nowFiltering = false;
        /// <summary>
        /// Each item is keyed by yyyyMM and displays a yyyy/MM/dd date; ShowDataGrid parses the
        /// selected keys as integers.
        /// </summary>
        private ComboBoxHelper _comboStartDate;
        private ComboBoxHelper _comboEndDate;

        /// <summary>
        /// The rows currently shown in the grid. It is null until ShowDataGrid first runs, and it
        /// is the list handed to the view model on generate.
        /// </summary>
        private System.Collections.Generic.List<CcusWorkingHistoryCsvExportFormViewModel.WorkingHistorySummaryInfo> _filteredDisplayList;

        /// <summary>
        /// Raised by the view model, possibly off the UI thread, which is why each message box
        /// below is shown through Invoke.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            int delegateNumber = e.DelegateNumber;

            switch (delegateNumber)
            {
                // Closes the wait dialog, then on the UI thread shows the completion message and
                // opens the output subfolder. If either step throws, E0025 is shown instead and
                // the form stays open.
                case 103:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                            System.Diagnostics.Process.Start(_viewModel.OutputSubFolderYmdhmsShort);
                        }
                        catch (Exception)
                        {
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
                        }
                    }));
                    break;

                // The wait dialog is opened from a new background thread.
                // ShowWaitDialogForGenerateFile marshals the actual call back to the UI thread.
                case 401:
                    Thread threadOpenWindow = new Thread(ShowWaitDialogForGenerateFile) { IsBackground = true };
                    threadOpenWindow.Start();
                    break;

                // Reports an error but keeps the form and the process running, unlike the default
                // case.
                case 3006:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                    }));
                    break;

                // Any number not handled above shows E0001, closes the form and ends the whole
                // process with exit code 1.
                default:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    }));
                    break;
            }
        }
        #endregion Callback

        #region Function

        private void LoadForm()
        {
            // CurrentConditionからの値をコントロールへ表示する。
            CurrentCondition currentCondition = _viewModel.CurrentCondition;

            uiComboStartDate.MouseWheel += IgnoreMouseWheelEvent;
            uiComboEndDate.MouseWheel += IgnoreMouseWheelEvent;

            // The window caption is built by the view model from the screen title together with
            // the reporting company information.
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS一覧データ登録方式ファイル（R方式）作成", true);

            uiLabelTotalWorkersSum.Text = "0 人";
            uiLabelTotalStampsSum.Text = "0 日";

            uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(currentCondition.ReportingCompanyKyosaiKeiyakuCode),
                currentCondition.ReportingCompanyBranchCode,
                currentCondition.ReportingCompanyKyosaiKeiyakuName,
                currentCondition.ReportingCompanyCompanyNameAlias,
                true);

            uiTextConstruction.Text = ApplicationCommon.GetConstructionCodeAndName(currentCondition.SelectedConstructionCode,
                currentCondition.SelectedConstructionName,
                currentCondition.SelectedConstructionNameAlias,
                true,
                currentCondition.SelectedApplicationConstructionCode);

            uiTextSiteId.Text = _viewModel.GetCcusGenbaId();

            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(currentCondition.SelectedContractorKyosaiKeiyakuCode),
                currentCondition.SelectedContractorBranchCode,
                currentCondition.SelectedContractorKyosaiKeiyakuName,
                currentCondition.SelectedContractorCompanyNameAlias,
                true);

            // The slash-form dates are shown and later parsed with DateTime.Parse. The cutoff date
            // is converted with false, and its first six characters are compared with the yyyyMM
            // keys.
            string constructionStartingDateWithSlash = Util.FormatDateTimeStringChanger(currentCondition.SelectedConstructionStartingDate, true);
            string constructionCompletionDateWithSlash = Util.FormatDateTimeStringChanger(currentCondition.SelectedConstructionCompletionDate, true);

            uiTextConstructionDate.Text = $"{constructionStartingDateWithSlash}　～　{constructionCompletionDateWithSlash}";

            string cutOffDateYmdText = Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedCutoffDateYmd, false);
            string cutOffDateYm = "";
            // An empty cutoff leaves cutOffDateYm empty, so no key matches and the latest month
            // gets selected below.
            if (!string.IsNullOrEmpty(cutOffDateYmdText))
            {
                cutOffDateYm = cutOffDateYmdText.Substring(0, 6);
            }

            _comboStartDate = new ComboBoxHelper(this.uiComboStartDate);
            _comboStartDate.Clear();

            _comboEndDate = new ComboBoxHelper(this.uiComboEndDate);
            _comboEndDate.Clear();

            // The start date must parse; an empty or malformed value throws here during Load.
            DateTime constructionStartDateTime = DateTime.Parse(constructionStartingDateWithSlash);

            // Returning here leaves both combos empty, the output folder blank and the summary
            // list unbuilt; Shown handles this state.
            if (DateTime.Today < constructionStartDateTime)
            {
                _isConstructionStarted = false;
                return;
            }


            // Set before the combos are filled, because setting SelectedIndex below raises
            // SelectedIndexChanged.
            _nowFiltering = true;
            // The upper bound is the end of the current month, or the completion date itself when
            // its month ends earlier. If completion is on the 15th of an earlier month, the bound
            // is that 15th, and that month is still listed because its first day is not later than
            // the bound.
            DateTime toDateTime = Util.GetEndOfMonth(DateTime.Today);
            if (!string.IsNullOrEmpty(constructionCompletionDateWithSlash)
                && Util.GetEndOfMonth(DateTime.Parse(constructionCompletionDateWithSlash)) < toDateTime)
            {
                toDateTime = DateTime.Parse(constructionCompletionDateWithSlash);
            }


            // The months are counted from the first day of the start month, so a mid-month start
            // still lists its own month.
            DateTime fromDateTime = new DateTime(constructionStartDateTime.Year, constructionStartDateTime.Month, 1);

            bool doneFlg = false;
            int firstIndex = -1;
            int index = 0;
            // Each pass adds the month's first day to the start combo and its last day to the end
            // combo, so index i means the same month in both. For example, a start three months
            // before today gives four items.
            while (!doneFlg)
            {
                if (toDateTime < fromDateTime.AddMonths(index))
                {
                    doneFlg = true;
                    continue;
                }

                DateTime currentMonthDateTime = fromDateTime.AddMonths(index);

                string keyYm = currentMonthDateTime.ToString("yyyyMM");
                // Month keys are unique, so at most one index matches the cutoff month.
                if (keyYm == cutOffDateYm)
                {
                    firstIndex = index;
                }
                _comboStartDate.Add(keyYm, currentMonthDateTime.ToString("yyyy/MM/dd"));

                DateTime endOfMonth = Util.GetEndOfMonth(currentMonthDateTime);
                _comboEndDate.Add(endOfMonth.ToString("yyyyMM"), endOfMonth.ToString("yyyy/MM/dd"));

                index++;
            }

            // Both combos get the same index: the cutoff month if it is in range, otherwise the
            // last, latest month. So the first view covers a single month.
            if (0 <= firstIndex)
            {
                uiComboStartDate.SelectedIndex = firstIndex;
                uiComboEndDate.SelectedIndex = firstIndex;
            }
            else
            {
                uiComboStartDate.SelectedIndex = uiComboStartDate.Items.Count - 1;
                uiComboEndDate.SelectedIndex = uiComboEndDate.Items.Count - 1;
            }


            // Cleared only after both selections are set, so Shown's first ShowDataGrid sees a
            // complete pair of keys.
            _nowFiltering = false;

            string folderPath = currentCondition.OutputDirPath;
            // A stored folder is shown only if it still exists; otherwise the box is left empty
            // and the user must pick one.
            if (!System.IO.Directory.Exists(folderPath))
            {
                folderPath = "";
            }
            uiTextOutputFolder.Text = folderPath;

            // Built last, after the combos; Shown then reads WorkingHistorySummaryInfoList to
            // decide whether to bind it.
            _viewModel.MakeWorkingHistorySummaryInfoList();
        }

        /// <summary>
        /// Marks wheel events as handled, so scrolling over a combo does not change the selected
        /// month and refilter the grid.
        /// </summary>
        private void IgnoreMouseWheelEvent(object sender, EventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// 画面を閉じる。
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before the close request, so the FormClosing it triggers is not
            // cancelled again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易ガイド切替ヘルプ
        /// </summary>
        private void SwitchGuideLabel()
        {
            // Each click flips the flag; the button text and the visibility of all three guide
            // labels follow the new value.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
        }

        /// <summary>
        /// フォルダー選択
        /// </summary>
        private void SelectFolder()
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog
            {
                //上部に表示する説明テキストを指定する
                Description = "フォルダーを指定してください。",
                //ルートフォルダを指定する
                RootFolder = Environment.SpecialFolder.Desktop,
                //ユーザーが新しいフォルダを作成できるようにする
                ShowNewFolderButton = true
            };
            // Only OK replaces the text; cancelling keeps the current folder path.
            if (folderDlg.ShowDialog(this) == DialogResult.OK)
            {
                uiTextOutputFolder.Text = folderDlg.SelectedPath;
            }
        }



        /// <summary>
        /// グリッドを表示する。
        /// </summary>
        /// <param name="flgFirst">最初の表示かどうか</param>
        private void ShowDataGrid(bool flgFirst)
        {
            ApplicationCommon.StopAutoSize(uiGridWorkingHistorySummary);

            // Guards the combo handlers for the duration of the refilter, and is cleared at the
            // end.
            _nowFiltering = true;

            // The keys are yyyyMM integers, which grow month by month even across a year end
            // (December of one year is below January of the next). The range test is inclusive at
            // both ends. If the start month is after the end month, the list is empty and both
            // sums show 0.
            int fromYm = int.Parse(_comboStartDate.GetSelectedKey());
            int toYm = int.Parse(_comboEndDate.GetSelectedKey());


            _filteredDisplayList = _viewModel.WorkingHistorySummaryInfoList.Where((x) =>
            {
                if (fromYm <= x.YearMonth && x.YearMonth <= toYm)
                {
                    return true;
                }
                return false;
            }).ToList();



            // The binding source gets a new list on every refilter, so the grid shows only the
            // rows of the chosen range.
            _customersBindingSource.DataSource = _filteredDisplayList;
            uiGridWorkingHistorySummary.DataSource = _customersBindingSource;

            if (flgFirst)
            {
                SetGridDataFormat(uiGridWorkingHistorySummary);
            }

            // The labels show the sums over the filtered rows only, not over the whole summary
            // list.
            int sumTotalStamps = _filteredDisplayList.Sum(x => x.TotalStamps);
            int sumTotalWorkers = _filteredDisplayList.Sum(x => x.TotalWorkers);

            uiLabelTotalStampsSum.Text = $"{sumTotalStamps} 日";
            uiLabelTotalWorkersSum.Text = $"{sumTotalWorkers} 人";

            _nowFiltering = false;
        }

        /// <summary>
        /// グリッドの表示を設定する。
        /// </summary>
        /// <param name="gridView">グリッドビュー</param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                gridView.ReadOnly = false;

                CommonViewHelper.FormatDataGridViewFont(gridView);

                // The columns are generated from the bound row type, so indexes 0 to 2 follow its
                // property order; the headers label them as year-month, total days and total
                // workers.
                gridView.Columns[0].MinimumWidth = 150;
                gridView.Columns[0].Width = 150;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[0].ReadOnly = false;

                gridView.Columns[1].Width = 150;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[1].ReadOnly = true;

                gridView.Columns[2].Width = 150;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[2].ReadOnly = true;

                gridView.Columns[0].HeaderText = @"就労年月";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[1].HeaderText = @"延べ日数";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[2].HeaderText = @"延べ人数";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                GridViewSetting(gridView);
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                // Formatting failures are logged and rethrown, so they surface from Shown rather
                // than leaving a half-formatted grid.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// グリッド：グリッドビューの設定
        /// </summary>
        /// <param name="gridView">グリッドビュー</param>
        private void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // 行選択
                gridView.MultiSelect = false;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // 行ヘッダー非表示
                gridView.RowHeadersVisible = false;

                // 行追加禁止
                gridView.AllowUserToAddRows = false;

                // 行リサイズ禁止設定
                gridView.AllowUserToResizeRows = false;

                // ソート禁止設定
                foreach (DataGridViewColumn column in gridView.Columns)
                {
                    // Sorting is turned off on every column, so the rows keep the order of the
                    // filtered list.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                gridView.ColumnHeadersHeight = 40;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 待ちダイアログ表示（ファイル保存中）
        /// </summary>
        private void ShowWaitDialogForGenerateFile()
        {
            OpenWaitDialog("CCUS一覧データ登録方式ファイルを保存しています...");
        }

        /// <summary>
        /// 待ちダイアログ表示（別スレッド）
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            // Case 401 reaches this method from a background thread, so the dialog is opened
            // through Invoke on the UI thread; a UI-thread caller opens it directly.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { CommonTools.OpenWaitDialog(this, message); }));
                return;
            }

            CommonTools.OpenWaitDialog(this, message);
        }



        /// <summary>
        /// CSV出力
        /// </summary>
        private void GenerateFile()
        {
            // リスト件数が0件の場合、メッセージを出力して処理中断
            if (_filteredDisplayList.Count == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "I0016");
                return;
            }

            // An empty range and a range whose total days sum to zero both stop with the same
            // I0016 message.
            if (_filteredDisplayList.Sum(x => x.TotalStamps) == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "I0016");
                return;
            }

            // The folder must be non-empty and exist; the existence check uses the text as typed,
            // and the trimmed text is then used for the permission check and output.
            if (string.IsNullOrEmpty(uiTextOutputFolder.Text) || !System.IO.Directory.Exists(uiTextOutputFolder.Text))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0099");
                return;
            }

            // ファイル出力時の保存先フォルダ
            string saveFolder = uiTextOutputFolder.Text.Trim();

            // 出力先フォルダを書きおく権限の確認
            if (!_viewModel.HasWritePermission(saveFolder))
            {
                // Stops before any confirmation if the view model reports that the folder is not
                // writable.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                return;
            }

            // ファイル作成確認ダイアログを表示する。
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0080") != DialogResult.Yes)
            {
                return;
            }

            // 最終月まで選択されていた場合、
            if (uiComboEndDate.SelectedIndex == uiComboEndDate.Items.Count - 1
                && ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0067") != DialogResult.Yes)
            {
                // A second confirmation is asked only when the end combo is on its last, latest
                // month. On Yes the trimmed path is stored and the filtered list is passed to the
                // view model, whose result arrives through CallBackDelegatedEvent.
                return;
            }

            // 出力先パスを保存する
            _viewModel.UpdateOutputDirPath(saveFolder);

            // 出力処理を実行する。
            _viewModel.EventOutputFileCcusWorkingHistoryCsv(_filteredDisplayList);
        }
        #endregion Function

        /// <summary>
        /// Assigned once in the constructor and readable by other code.
        /// </summary>
        public HashMap Map { get; }
    }
}
