/*
 * Handles the view-model events of the proration construction selection form and holds the row
 * predicates used to match grid and table rows against the current selection. The initialize
 * handler reads _initializeType and picks one of three paths: a fresh start that builds the grid
 * and adds the origin construction, a reopen that shows the temp table, or a reopen that only lays
 * out empty columns. It then sets the own-company stamp display, the stamp sum, the control
 * enablement and a warning. The export request handlers turn the selected span into two year-month
 * strings for the view model. The completion handlers clear the table, grid and selections and
 * open the output folder, and the error handler ends the process.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using static RensaRix.ViewModel.BaseViewModel;
using RensaRix.ViewModel.Ver2010;
using RensaRix.ViewModel.Ver2103;
using NLog;
using BrisaTra;
using RensaRix.View.Ver2207;
using static RensaRix.ViewModel.Ver2010.DenshiFileExportFormViewModel;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// 按分対象工事選択画面
    /// </summary>
    public partial class JvConstructionProrationForm : SizableBaseForm
    {
        #region 定数
        /// <summary>
        /// コントロールイベント種別
        /// </summary>
        enum ControlEventEnum
        {
            /// <summary>
            /// 表示再現Pt1.按分(複数)中戻り
            /// </summary>
            InitializePt1MultipleProrationEditing,
            /// <summary>
            /// 表示再現Pt2.按分完了後戻り
            /// </summary>
            InitializePt2ProrationEnd,
            /// <summary>
            /// 表示再現Pt3.編集完了(保存済)後戻り
            /// </summary>
            InitializePt3EditingHasSave,
            /// <summary>
            /// 表示再現Pt4.編集完了(未保存)後戻り
            /// </summary>
            InitializePt4EditingNoSave,
            /// <summary>
            /// 表示再現Pt5.按分未実施後戻り
            /// </summary>
            InitializePt5NoWorking,
            /// <summary>
            /// 通常起動
            /// </summary>
            InitializePt6EditStart,
            /// <summary>
            /// 初期化要求イベントPt7起動時処理が動いていない時
            /// </summary>
            InitializePt7Nothing,
            /// <summary>
            /// 按分事業協力会社が選択された
            /// </summary>
            SelectedSubCompany,
            /// <summary>
            /// 按分対象工事が選択された
            /// </summary>
            SelectedProrationConstruction,
            /// <summary>
            ///按分対象工事が追加された
            /// </summary>
            AddedSelectedProrationConstruction,
            /// <summary>
            /// 按分対象リストが全て削除された
            /// </summary>
            DeletedAllRow,
            /// <summary>
            /// 按分完了処理された
            /// </summary>
            ButtonExecuteComplete
        };

        /// <summary>
        /// 自社の初期値の状態
        /// </summary>
        enum DispFirstCompanyTypeEnum
        {
            /// <summary>
            /// 自社は保存済の値を表示
            /// </summary>
            Saved,
            /// <summary>
            /// 自社の按分印紙枚数を空表示
            /// </summary>
            Blank,
            /// <summary>
            /// 自社の按分印紙枚数+按分実施印紙枚数計を表示
            /// </summary>
            AllFirst
        }
        #endregion

        #region private member
        /// <summary>
        ///  ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region メソッド
        #region privateメソッド
        /// <summary>
        /// ListBoxの選択した工事で、按分先工事が追加可能かどうか
        /// </summary>
        /// <param name="dvRowDestinationConstruction">按分先工事対象リスト行要素</param>
        bool IsMatchListBoxSelectedDestinationConstruction(DataGridViewRow dvRowDestinationConstruction)
        {
            // A row matches only when all three destination cells (contract code, branch code,
            // construction code) equal the selected destination info. Each cell Value must be
            // non-null, because ToString is called on it directly.
            if (dvRowDestinationConstruction.Cells["prorate_destination_kyosai_keiyaku_code"].Value.ToString()
                                            == _selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode
                && dvRowDestinationConstruction.Cells["prorate_destination_branch_code"].Value.ToString()
                                            == _selectedDestinationConstructionInfo.ProrateDestinationBranchCode
                && dvRowDestinationConstruction.Cells["prorate_destination_construction_code"].Value.ToString()
                                            == _selectedDestinationConstructionInfo.ProrateDestinationConstructionCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares only the contract code cell, so any row under the same contract matches
        /// whatever its branch or construction code.
        /// </summary>
        bool IsMatchListBoxSelectedDestinationConstruction2(DataGridViewRow x)
        {
            return x.Cells["prorate_destination_kyosai_keiyaku_code"].Value.ToString()==_selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode;
        }

        /// <summary>
        /// 按分対象工事コンボボックスで、按分対象工事が選択可能かどうか
        /// </summary>
        /// <param name="dtrOriginationConstruction">按分対象工事要素tableRow</param>
        bool IsMatchSelectedSubCompany(DataRow dtrOriginationConstruction)
        {
            // Matches a table row whose destination contract and branch codes equal the contractor
            // currently selected in the view model's CurrentCondition. A DBNull field converts to
            // an empty string here, so it only matches an empty selection.
            if (dtrOriginationConstruction["prorate_destination_kyosai_keiyaku_code"].ToString()
                                       == _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode
                && dtrOriginationConstruction["prorate_destination_branch_code"].ToString()
                                       == _viewModel.CurrentCondition.SelectedContractorBranchCode)
            {
                return true;
            }

            return false;
        }
        #endregion
        #endregion

        #region イベント処理
        /// <summary>
        /// 初期化要求イベントPt6
        /// </summary>
        /// <param name="sender">コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void _viewModel_EventInitializePt6(object sender, MyEventArgs e)
        {
            // Set to true only on the path that lays out empty columns, and passed on to
            // DisplayInputProrateStampsSum.
            bool isNotWorkedProrate = false;

            // Ctrl+Zによるセルの値の動的保持を解除
            uiButtonUndoGrid.SetUndoDataSource(null);

            // 再表示を行わないか
            bool isNotDspAgain = false;
            // 一時テーブルからはグリッドに表示しないか
            bool isNotDspTemporaryTable = false;
            // 再表示時の按分作業中にしたかどうか
            bool isDspAgainEditingProrate = false;

            // 再現表示分岐
            switch (this._initializeType)
            {
                // Only Pt3 and Pt4 set isNotDspTemporaryTable, which sends them to ShowDataGrid.
                // Pt1, Pt2, Pt5 and Pt7 leave it false and get empty columns. Pt6 alone sets
                // isNotDspAgain, and isDspAgainEditingProrate is true only for Pt3.
                case ControlEventEnum.InitializePt1MultipleProrationEditing:// 表示再現Pt1
                    break;
                case ControlEventEnum.InitializePt2ProrationEnd: // 表示再現Pt2
                    break;
                case ControlEventEnum.InitializePt3EditingHasSave:// 表示再現Pt3
                    isNotDspTemporaryTable = true;
                    isDspAgainEditingProrate = true;
                    break;
                case ControlEventEnum.InitializePt4EditingNoSave:// 表示再現Pt4
                    isNotDspTemporaryTable = true;
                    isDspAgainEditingProrate = false;
                    break;
                case ControlEventEnum.InitializePt5NoWorking:// 表示再現Pt5
                    break;
                case ControlEventEnum.InitializePt6EditStart:// 　初回起動Pt6
                    isNotDspAgain = true;
                    break;
                default://Pt7
                    break;
            }

            // 自社の按分印紙枚数設定(自社分を1つしか持てない)ので、按分事業協力会社選択画面に表示すればよい
            DispFirstCompanyTypeEnum dispFirstCompanyType = DispFirstCompanyTypeEnum.Blank;
            // Picks how the own-company stamp count is shown: AllFirst for Pt1, Pt4 and the first
            // start (Pt6), Saved for Pt3, and the Blank default for Pt2, Pt5, Pt7 and any other
            // value.
            switch (this._initializeType)
            {
                case ControlEventEnum.InitializePt1MultipleProrationEditing: // 表示再現Pt1
                case ControlEventEnum.InitializePt4EditingNoSave:            // 表示再現Pt4
                case ControlEventEnum.InitializePt6EditStart:                // 起動時
                    dispFirstCompanyType = DispFirstCompanyTypeEnum.AllFirst;
                    break;
                case ControlEventEnum.InitializePt2ProrationEnd: // 表示再現Pt2
                    break;
                case ControlEventEnum.InitializePt3EditingHasSave:// 表示再現Pt3
                    dispFirstCompanyType = DispFirstCompanyTypeEnum.Saved;
                    break;
                case ControlEventEnum.InitializePt5NoWorking: // Pt5
                    break;
                case ControlEventEnum.InitializePt7Nothing:
                    break;
                default:
                    break;
            }

            // 再表示しないなら
            if (isNotDspAgain)
            {
                // First-start path: isDspAgainEditingProrate is still false here, because only Pt3
                // sets it. The origin construction is added after the grid has been built.
                this.ShowDataGrid(isDspAgainEditingProrate);

                // 元請を追加する
                this.AddOriginationConstruction();
            }
            // 画面表示処理を継続するなら
            else
            {
                // 一時テーブルをグリッドに表示しない場合は列だけ設定する
                if (!isNotDspTemporaryTable)
                {
                    // DataTable.Clone copies the schema without rows, so the grid shows the
                    // columns with no data. Assigning a new DataSource means the column formatting
                    // has to be applied again.
                    this.uiGridDestinationConstructionTemp.DataSource
                        = this._viewModel.DtTwDestinationConstructionTemp.Clone();

                    // データソースが指定されているのでフォーマット設定
                    this.SetGridDataFormat(this.uiGridDestinationConstructionTemp);

                    isNotWorkedProrate = true;
                }
                else
                {
                    // Pt3 reaches this with true and Pt4 with false.
                    this.ShowDataGrid(isDspAgainEditingProrate);

                    // 2回目以降で按分中なら
                    if (isDspAgainEditingProrate && !this._temporarySavedFlg && this._viewModel.DtTwDestinationConstructionTemp.Rows.Count > 0)
                    {
                        // 再表示(保存しなかった場合)時印紙合計を取っておく
                        int inputProrateStampsSum
                            = this._viewModel.DtTwDestinationConstructionTemp.AsEnumerable()
                                                                        .Sum(x => !string.IsNullOrEmpty(x["input_prorate_stamps"].ToString())
                                                                                  ? int.Parse(x["input_prorate_stamps"].ToString()) : 0);

                        // Runs only for Pt3 when nothing was temporarily saved and the temp table
                        // has rows. Blank inputs count as 0, and any other non-numeric text makes
                        // int.Parse throw. For example, inputs "3", "" and "5" sum to 8; if
                        // TotalDays is 10, every row's ratio is recalculated.
                        if (this._viewModel.TotalDays != inputProrateStampsSum)
                        {
                            for (int i = 0; i < this.uiGridDestinationConstructionTemp.Rows.Count; i++)
                            {
                                // Iterates the grid rows rather than the table rows, passing each
                                // row's current input_prorate_stamps text for its ratio to be
                                // recalculated.
                                CalculationProrateRatio(i, this.uiGridDestinationConstructionTemp.Rows[i].Cells["input_prorate_stamps"].Value.ToString());
                            }
                        }
                    }
                }
            }

            // These calls run on every path, after the grid has been filled or laid out.
            this.SetDataFirstCompany(dispFirstCompanyType, true);
            this.DisplayInputProrateStampsSum(isNotWorkedProrate);

            // Enablement is chosen from the same initialize type that drove the branches above.
            SetEnableControl(this._initializeType);

            // Only Pt1, Pt2 and Pt5 show a warning. The other types finish without a message.
            switch (this._initializeType)
            {
                case ControlEventEnum.InitializePt1MultipleProrationEditing: // 表示再現Pt1
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0283");
                    break;
                case ControlEventEnum.InitializePt2ProrationEnd: // 表示再現Pt2
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0286");
                    break;
                case ControlEventEnum.InitializePt5NoWorking:    // 表示再現Pt5
                    // 按分作業「今から開始するかどうか」
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0131");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 出力フォルダ処理要求イベントPt0
        /// </summary>
        /// <param name="sender">コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void _viewModel_EventExportPt0(object sender, ScreenViewModelEventArgs e)
        {
            // The selected span text is expected to hold two year-month parts separated by a
            // full-width tilde.
            string yearMonthString = new ComboBoxHelper(uiComboSelectableSpan)
                                                .GetSelectedValue();
            // For a value such as "2021/04 ～ 2022/03", this gives "202104" and "202203". With no
            // tilde, First and Last return the same whole string, so both bounds are equal.
            string yearMonth1 = yearMonthString.Split('～').First().Trim().Replace("/", "");
            string yearMonth2 = yearMonthString.Split('～').Last().Trim().Replace("/", "");

            // The folder and password text box contents are passed on as typed.
            this._viewModel.EventExportZip(this.uiTextOutputFolder.Text, yearMonth1, yearMonth2, uiTextPassword1.Text);
        }

        /// <summary>
        /// 出力フォルダ処理要求イベントPt1
        /// </summary>
        /// <param name="sender">コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void _viewModel_EventExportPt1(object sender, ScreenViewModelEventArgs e)
        {
            // Parses the span the same way as the Pt0 handler. The only difference from Pt0 is the
            // export method called below.
            string yearMonthString = new ComboBoxHelper(uiComboSelectableSpan)
                                                .GetSelectedValue();
            string yearMonth1 = yearMonthString.Split('～').First().Trim().Replace("/", "");
            string yearMonth2 = yearMonthString.Split('～').Last().Trim().Replace("/", "");

            // Hands the same folder, bounds and password to the split-aware export, whose
            // completion is reported through the Pt1 completion event.
            this._viewModel.EventExportZipForSpecialZipSplit(this.uiTextOutputFolder.Text, yearMonth1, yearMonth2, uiTextPassword1.Text);
        }

        /// <summary>
        /// Shows a fixed error text whatever the event arguments are, and leaves the form open.
        /// </summary>
        void myEventRaiseException(object sender, MyEventArgs e)
        {
            ApplicationCommon.MessageBoxError(this, "按分処理に失敗しました");
        }

        /// <summary>
        /// 出力フォルダ処理完了イベントPt0
        /// </summary>
        /// <param name="sender">コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void _viewModel_EventExpCompletePt0(object sender, MyEventArgs e)
        {
            // Once the export has completed, the form is marked unchanged.
            this._isDirty = false;

            // Ctrl+Zによるセルの値の動的保持を解除
            uiButtonUndoGrid.SetUndoDataSource(null);

            // 按分完了後の表示
            this.SetEnableControl(ControlEventEnum.ButtonExecuteComplete);

            // まず全て削除する
            this._viewModel.DtTwDestinationConstructionTemp.Rows.Clear();
            // The table rows and the grid columns are both removed, so the grid stays empty until
            // it is set up again.
            this.uiGridDestinationConstructionTemp.Columns.Clear();

            // テキストボックスの値も全て削除する
            this._selectedSubCompanyInfo = new JvSubCompanyInfo();
            // Fresh info objects replace the selected sub company and destination construction,
            // and the text boxes show their default display text.
            this.uiTextSubCompany.Text = this._selectedSubCompanyInfo.GetDisplayText();
            this._selectedDestinationConstructionInfo = new JvDestinationConstructionInfo();
            this.uiTextProrationConstructionSelection.Text = this._selectedDestinationConstructionInfo.GetDisplayText();

            // 画面を再表示する
            SetDataFirstCompany(DispFirstCompanyTypeEnum.Blank, false);
            // Called with false, unlike the initialize path, which can pass true.
            DisplayInputProrateStampsSum(false);

            // The message box is modal, so the folder below opens only after the user closes it.
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0045");

            // Process.Start with a directory path opens it through the shell.
            Process.Start(this.uiTextOutputFolder.Text);
        }

        /// <summary>
        /// 出力フォルダ処理完了(特保「連」行分割なし or があったということを明示のため)イベントPt1
        /// </summary>
        /// <param name="sender">コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void _viewModel_EventExpCompletePt1(object sender, MyEventArgs e)
        {
            // Same reset as the Pt0 completion, except SetDataFirstCompany is not called here and
            // an extra message reports the split type.
            this._isDirty = false;
            // Ctrl+Zによるセルの値の動的保持を解除
            uiButtonUndoGrid.SetUndoDataSource(null);

            // 按分完了後の表示
            this.SetEnableControl(ControlEventEnum.ButtonExecuteComplete);

            // まず全て削除する
            this._viewModel.DtTwDestinationConstructionTemp.Rows.Clear();
            this.uiGridDestinationConstructionTemp.Columns.Clear();

            // テキストボックスの値も全て削除する
            this._selectedSubCompanyInfo = new JvSubCompanyInfo();
            this.uiTextSubCompany.Text = this._selectedSubCompanyInfo.GetDisplayText();
            this._selectedDestinationConstructionInfo = new JvDestinationConstructionInfo();
            this.uiTextProrationConstructionSelection.Text = this._selectedDestinationConstructionInfo.GetDisplayText();

            // 画面を再表示する
            DisplayInputProrateStampsSum(false);

            // The general completion message comes first. The split-specific message follows it.
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0045");

            // 特保「連」行はスルーした場合のメッセージ
            int num;
            // DelegateString carries the split type as a number. Text that does not parse as an
            // int skips the extra message.
            if (int.TryParse(e.DelegateString, out num))
            {
                // Enum.ToObject accepts any int, including undefined values. Those fall through
                // the switch below without a message.
                SpecialZipSplitTypeEnum zipSplitType = (SpecialZipSplitTypeEnum)Enum.ToObject(typeof(SpecialZipSplitTypeEnum), num);
                // Each of the three defined split types (per person in charge, per branch, per
                // proration run) shows its own information message.
                switch (zipSplitType)
                {
                    // 担当者
                    case SpecialZipSplitTypeEnum.TantouNo:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0051");
                        break;
                    // 担当支店単位
                    case SpecialZipSplitTypeEnum.TantouBranch:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0052");
                        break;
                    // 按分実施単位
                    case SpecialZipSplitTypeEnum.Proration:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0053");
                        break;
                }
            }

            // Opens the output folder only after all the messages have been closed.
            Process.Start(this.uiTextOutputFolder.Text);
        }

        /// <summary>
        /// 出力フォルダ処理エラーイベントPt1007
        /// </summary>
        /// <param name="sender">コントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void _viewModel_EventExportErrorPt1007(object sender, MyEventArgs e)
        {
            // After the error message, the form is closed and Environment.Exit(1) ends the whole
            // process with exit code 1, so nothing after this runs.
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");

            this.CloseForm();
            // The exit code 1 tells the caller that the process ended on this export error.
            Environment.Exit(1);
        }
        #endregion
    }
}
