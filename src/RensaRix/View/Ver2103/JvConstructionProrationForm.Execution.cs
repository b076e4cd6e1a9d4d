/*
 * Validates a proration template and hands the qualifying destination constructions to the view
 * model, and keeps the first-company grids and panel in step with the selected destination row.
 * ExecuteProration runs its checks in a fixed order: the day total, unsaved edits, an overwrite
 * confirmation, per-row checks against each destination's current info, duplicate contractors,
 * blank day counts, the output folder and a final confirmation. Only then does it call one of two
 * view model routines. AddRight and RemoveRight change the view model's tables and then call
 * SetDataFirstCompany. SetDataFirstCompany fetches the right and left tables and rebuilds both
 * grids in that order. _nowFiltering is raised while grids are rebound, and the grid methods set
 * and clear it themselves as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2103;
using RensaRix.View.Helper;
using System.Drawing;
using BrisaTra;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// 有期特例按分
    /// </summary>
    public partial class JvConstructionProrationForm : Ver2207.SizableBaseForm
    {
        #region プロラーション実行

        /// <summary>
        /// プロラーション実行
        /// </summary>
        private void ExecuteProration()
        {
            // Nothing else is checked until InputProrateStampsSum equals TotalDays exactly. Any
            // difference, larger or smaller, stops with W0271.
            if (_viewModel.TotalDays != _viewModel.InputProrateStampsSum)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                    this, "W0271");
                return;
            }

            // Execution is refused while _isDirty is set, before any row is inspected or any
            // confirmation is asked.
            if (_isDirty)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                    this, "W0272");
                return;
            }

            // Holds only the destinations that pass every per-row check and have a nonzero day
            // count. This list is the single input handed to the view model at the end.
            List<JvDestinationConstructionInfo>
                listDestinationConstructionInfo =
                    new List<JvDestinationConstructionInfo>();

            #region プロラーション確認

            // A row counts only if its destination construction code is neither DBNull nor empty.
            // If at least one row qualifies, C0051 is asked, and answering No ends the run with
            // nothing changed.
            if ((from row in
                    _viewModel.DtTwDestinationConstructionTemp.AsEnumerable()
                 where ((row["prorate_destination_construction_code"]
                         != DBNull.Value)
                        && (row["prorate_destination_construction_code"]
                            .ToString() != ""))
                 select row).Any())
            {
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(
                        this, "C0051") == DialogResult.No)
                {
                    return;
                }
            }
            #endregion

            // Set when a row's stored construction name differs from the current one. The loop
            // keeps validating the other rows, and the run is aborted only after the loop
            // finishes.
            bool isRefreshRight = false;

            // A 1-based row counter for ShowMessageRowWarning. It advances for every table row,
            // including skipped ones, so the third table row is always reported as 3.
            int iRow = 1;

            #region 未・要入力の確認
            foreach (DataRow dRow in _viewModel
                                        .DtTwDestinationConstructionTemp.Rows)
            {
                // Rows whose day value is DBNull or the text "0" are skipped without any check.
                // They neither block the run nor reach the result list.
                if (dRow["input_prorate_stamps"] != DBNull.Value
                    && Util.DbNullToStringEmpty(dRow["input_prorate_stamps"])
                    != "0")
                {
                    //プロラーション先工事情報にてインスタンスを探す
                    JvDestinationConstructionInfo destination_construction =
                        _viewModel.GetConstructionInfoNow(
                            dRow["prorate_destination_kyosai_keiyaku_code"]
                                .ToString(),
                            dRow["prorate_destination_branch_code"].ToString(),
                            dRow["prorate_destination_construction_code"]
                                .ToString());
                    // The destination is looked up by contract code, branch code and construction
                    // code together. A null result means no current info matches those three
                    // codes, and the run stops with the row warning followed by W0273.
                    if (destination_construction == null)
                    {
                        // メッセージ設定
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                            this, "W0273");
                        return;
                    }
                    // The parsed day count is written onto the returned info object. That object's
                    // InputProrateStamps is what the nonzero test below reads and what the view
                    // model later receives.
                    destination_construction.InputProrateStamps =
                        dRow["input_prorate_stamps"] != DBNull.Value
                            ? int.Parse(dRow["input_prorate_stamps"].ToString())
                            : 0;
                    // Only destinations flagged as prime constructions are accepted. Any other
                    // destination stops the run with W0276.
                    if (!destination_construction.IsPrimeConstruction)
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                            this, "W0276");
                        return;
                    }
                    // The worker-count check runs only when the destination differs from the
                    // currently selected construction in at least one of the three codes. A row
                    // that points back at the selected construction skips it.
                    if (_viewModel.CurrentCondition
                            .SelectedContractorKyosaiKeiyakuCode
                        != destination_construction
                            .ProrateDestinationKyosaiKeiyakuCode
                        || _viewModel.CurrentCondition.SelectedContractorBranchCode
                        != destination_construction
                            .ProrateDestinationBranchCode
                        || _viewModel.CurrentCondition
                            .SelectedConstructionCode !=
                        destination_construction
                            .ProrateDestinationConstructionCode)
                    {
                        // A destination that HasWorkerCountConstruction reports true for is
                        // rejected with W0285.
                        if (_viewModel.HasWorkerCountConstruction(
                                destination_construction))
                        {
                            ShowMessageRowWarning(dRow, iRow);
                            ApplicationCommon
                                .MessageBoxWarningOkOnlyWithMessageId(
                                    this, "W0285");
                            return;
                        }
                    }

                    // UIチェック
                    bool flgConstNowExists = string.IsNullOrEmpty(
                        _viewModel.CurrentCondition
                            .SelectedConstructionCompletionDate);
                    // Both flags are true when the corresponding completion date is empty. An
                    // empty completion date skips that side of the period check, so an open-ended
                    // construction is never rejected by it.
                    bool flgConstDestExists = string.IsNullOrEmpty(
                        destination_construction.ConstructionCompletionDate);
                    // ①工事期間チェック
                    if (!flgConstNowExists &&
                        int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate, false))
                        < int.Parse(Util.FormatDateTimeStringChanger(destination_construction.ConstructionStartingDate, false)))
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0265");
                        return;
                    }
                    // This is the mirror test: reject if the destination ends before the current
                    // construction starts. Both directions share W0265.
                    if (!flgConstDestExists &&
                        int.Parse(Util.FormatDateTimeStringChanger(destination_construction.ConstructionCompletionDate, false))
                        < int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionStartingDate, false)))
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0265");
                        return;
                    }
                    // ②電子申請ステータスチェック
                    if (destination_construction.ElectronicApplicationStatus
                        != "Y")
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0266");
                        return;
                    }
                    // ③締日チェック
                    if (_viewModel.CurrentCondition
                        .SelectedConstructionCutoffDay
                        != destination_construction.CutoffDate)
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0267");
                        return;
                    }
                    // ④JVステータスチェック
                    if (destination_construction.JvStatus != "1" &&
                        destination_construction.JvStatus != "2")
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0268");
                        return;
                    }
                    // ⑤現場ID枝番チェック
                    if (destination_construction.SiteIdSubNumber !=
                        "0")
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0269");
                        return;
                    }

                    // 工事名がテンプレートに保存されている工事名と違っている場合
                    if (dRow["prorate_destination_construction_name"]
                        .ToString() !=
                        destination_construction
                            .ProrateDestinationConstructionName)
                    {
                        isRefreshRight = true;

                        //テンプレートの工事名を最新の状態に変更
                        dRow["prorate_destination_construction_name"]
                            = destination_construction
                                .ProrateDestinationConstructionName;
                    }

                    // CCUS企業IDチェック
                    if (!string.IsNullOrEmpty(destination_construction.SiteId)
                        && string.IsNullOrEmpty(destination_construction.ProrateDestinationCcusCompanyId))
                    {
                        ShowMessageRowWarning(dRow, iRow);
                        ApplicationCommon
                            .MessageBoxWarningOkOnlyWithMessageId(
                                this, "W0314");
                        return;
                    }

                    // 複数工事集約チェック
                    switch (destination_construction.MultipleConstructionAggregationStatus)
                    {
                        case "1":
                            ShowMessageRowWarning(dRow, iRow);
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0465");
                            return;
                        case "2":
                            ShowMessageRowWarning(dRow, iRow);
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                            return;
                    }

                    // プロラーションの日数が0以外の場合、リストに値を追加
                    if (destination_construction.InputProrateStamps != 0)
                    {
                        listDestinationConstructionInfo
                            .Add(destination_construction);
                    }
                }

                // Placed outside the value check so that skipped rows still consume a row number.
                iRow += 1;
            }
            #endregion

            // 工事名がテンプレートに保存されている工事名と違っていたためテンプレートの件数が変わった場合
            if (isRefreshRight)
            {
                //再表示
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                    this, "W0274");
                return;
            }

            #region 一次会社の重複チェック
            // Detects duplicates by comparing the distinct contract codes with the list size. For
            // example, codes A, B and A give 2 distinct codes against 3 entries, so W0278 is
            // shown. The branch code is not part of the key, so two branches of one contractor
            // also count as a duplicate.
            if (listDestinationConstructionInfo
                    .Select(d => d.ProrateDestinationKyosaiKeiyakuCode).Distinct().Count()
                != listDestinationConstructionInfo.Count)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0278");
                return;
            }
            #endregion

            #region 未入力チェック
            // Collects the rows whose day value is DBNull or empty. These rows were skipped by the
            // loop above, so they must be caught here.
            List<DataRow> dRows = (from row in _viewModel.DtTwDestinationConstructionTemp.AsEnumerable()
                                   where row["input_prorate_stamps"] == DBNull.Value || row["input_prorate_stamps"].ToString() == ""
                                   select row).ToList();
            if (dRows.Count > 0)
            {
                foreach (DataRow dr in dRows)
                {
                    // DBNull.Value.ToString() returns an empty string, so DBNull rows match this
                    // test too. The first such row stops the run with W0279.
                    if (dr["input_prorate_stamps"].ToString() == "" || dr["input_prorate_stamps"].ToString() == "0")
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0279");
                        return;
                    }
                }
            }
            #endregion

            #region 出力先のチェック

            // The folder must be non-empty and must exist on disk at the moment of execution. It
            // is not created if it is missing.
            if (string.IsNullOrEmpty(uiTextOutputFolder.Text)
                || !Directory.Exists(uiTextOutputFolder.Text))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0099");
                return;
            }
            #endregion

            #region 確認

            // This is the last point where the user can cancel. After Yes, the list is handed over
            // without further checks.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(
                    this, "C0052") ==
                    DialogResult.No)
            {
                return;
            }
            #endregion

            #region 工事検証帳票出力
            // IsSpecialZipSplit decides which of the two view model routines receives the
            // validated list. Both receive the same list.
            if (!(_viewModel.IsSpecialZipSplit))
            {
                _viewModel.EventProration(listDestinationConstructionInfo);
            }
            else
            {
                _viewModel.EventProrationForSpecialZipSplit(listDestinationConstructionInfo);
            }

            #endregion
        }

        /// <summary>
        /// Fills the W0298 template with the 1-based row number and the row's destination
        /// construction name, passed as the first and second format arguments. Every caller shows
        /// this box and then a separate warning with its own message id.
        /// </summary>
        private void ShowMessageRowWarning(DataRow dRow, int rowNum)
        {
            string strMessage = string.Format(ApplicationCommon.GetMessageString("W0298"), rowNum
                , dRow["prorate_destination_construction_name"].ToString());
            ApplicationCommon.MessageBoxWarningOkOnly(this, strMessage);
        }
        #endregion

        #region 一次会社一覧表示

        /// <summary>
        /// The first call ever runs RefreshTwFirstCompany and clears _isFirstTime, so later calls
        /// reuse the loaded data. The right table and grid are rebuilt before the left ones.
        /// </summary>
        private void SetDataFirstCompany(
            DispFirstCompanyTypeEnum dispFirstType, bool flgRestore)
        {
            _nowFiltering = true;

            if (_isFirstTime)
            {
                _viewModel.RefreshTwFirstCompany();
                _isFirstTime = false;
            }

            //一次会社保存から一次会社画面をリストアする
            if (flgRestore)
            {
                // Only when flgRestore is true is the right side restored from the selected
                // first-company save, before DtRight is fetched again.
                _viewModel.RestoreRightFromSelectedFirstCompanySave();
            }
            //選択済みの一次会社一覧
            _viewModel.GetDtRight();
            ShowDataGridRightAndTextInfo(dispFirstType);

            //一次会社一覧
            _viewModel.GetDtLeft();
            ShowDataGridLeft(dispFirstType);
            // ShowDataGridRightAndTextInfo and ShowDataGridLeft also clear this flag when they
            // finish. It is therefore already false while GetDtLeft runs.
            _nowFiltering = false;
        }
        #endregion

        #region 一次会社一覧表示切り替え

        /// <summary>
        /// 一次会社一覧表示切り替え
        /// </summary>
        private void ChangeDisplayFirstCompany()
        {
            // Each call flips the panel state. The button reads 非表示 while the panel is shown and
            // 表示 while it is hidden.
            _firstCompanyFlag = !_firstCompanyFlag;
            if (_firstCompanyFlag)
            {
                uiButtonDisplay.Text = "非表示";
            }
            else
            {
                uiButtonDisplay.Text = "表示";
            }

            //一次会社選択ブロックの表示/非表示
            uiPanelFirstCompanyList.Visible = _firstCompanyFlag;

            //ガイド文字の表示/非表示
            uiLabelGuide14.Visible = _guideFlag && _firstCompanyFlag;
            // The guide labels appear only when both _guideFlag and _firstCompanyFlag are true.
            // Hiding the panel always hides them.
            uiLabelGuide15.Visible = _guideFlag && _firstCompanyFlag;
            uiLabelGuide16.Visible = _guideFlag && _firstCompanyFlag;

            // _sizeAdjusting stays true while the bottom panel height switches between
            // PanelBottomHeightMax and PanelBottomHeightMin. The form's current Width and Height
            // are stored in the keep fields before it is cleared.
            _sizeAdjusting = true;
            uiPanelBottom.Height = _firstCompanyFlag ? PanelBottomHeightMax : PanelBottomHeightMin;
            _thisWidthKeep = Width;
            _thisHeightKeep = Height;

            _sizeAdjusting = false;

            if (_firstCompanyFlag)
            {
                foreach (DataGridViewRow row in uiGridRight.Rows)
                {
                    // When the panel is shown, every row's display_order cell in the right grid
                    // gets a light yellow background. This repeats on each show, because rebinding
                    // the grid recreates its cells.
                    uiGridRight[uiGridRight.Columns["display_order"].Index, row.Index].Style.BackColor = Color.LightYellow;
                }
            }
        }
        #endregion

        #region 第1グリッド クリックイベント

        /// <summary>
        /// 右にプロラーション
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        private void AddRight(int rowIndex = 0)
        {
            // A negative index returns at once, with no message.
            if (rowIndex < 0)
            {
                return;
            }

            // 未選択
            if (uiGridLeft.SelectedRows.Count == 0)
            {
                // W0100 is shown only when nothing is selected in the left grid. A selected row is
                // required even when an explicit rowIndex is passed.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0100");
                return;
            }

            // The destination is taken from the first selected row of the template grid. With no
            // selection the method returns silently, and nothing is written to the map.
            DataGridViewRow destinationRow = uiGridDestinationConstructionTemp.SelectedRows
                                             .Cast<DataGridViewRow>().FirstOrDefault();
            if (destinationRow == null)
            {
                return;
            }

            // プロラーション先工事情報マップにセット
            _viewModel.Map.Put("prorate_destination_kyosai_keiyaku_code",
                               Convert.ToString(destinationRow.Cells["prorate_destination_kyosai_keiyaku_code"].Value));
            // Together with the Put above, this records the destination's contract and branch
            // codes in the view model map before any row is added.
            _viewModel.Map.Put("prorate_destination_branch_code",
                               Convert.ToString(destinationRow.Cells["prorate_destination_branch_code"].Value));

            // 選択インデックス取得
            var listIndex = new List<DataGridViewRow>();
            // Index 0 is the default and means "use the whole selection". Any other index adds
            // just that row, so AddRight(5) adds only row 5, while a click on row 0 falls back to
            // the selection.
            if (rowIndex != 0)
            {
                listIndex.Add(uiGridLeft.Rows[rowIndex]);
            }
            else
            {
                foreach (DataGridViewRow row in uiGridLeft.SelectedRows.Cast<DataGridViewRow>().ToList())
                {
                    listIndex.Add(row);
                }
            }

            // Each chosen left row is passed with the same destination row. The grids are then
            // rebuilt in Saved mode without a restore, so the right grid shows the updated list.
            foreach (var dv in listIndex)
            {
                // DTに行追加
                _viewModel.AddRight(dv, destinationRow);
            }

            // 表示更新
            SetDataFirstCompany(DispFirstCompanyTypeEnum.Saved, false);
        }
        #endregion

        #region 第2グリッド クリックイベント

        /// <summary>
        /// 左に元根拠
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        private void RemoveRight(int rowIndex = 0)
        {
            // The same guards as AddRight apply: a negative index is ignored and an empty
            // right-grid selection shows W0100.
            if (rowIndex < 0)
            {
                return;
            }

            // 未選択
            if (uiGridRight.SelectedRows.Count == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0100");
                return;
            }

            // 選択インデックス取得
            var listIndex = new List<DataGridViewRow>();
            // As in AddRight, index 0 means every selected right row, and any other index means
            // only that row.
            if (rowIndex != 0)
            {
                listIndex.Add(uiGridRight.Rows[rowIndex]);
            }
            else
            {
                foreach (DataGridViewRow row in uiGridRight.SelectedRows.Cast<DataGridViewRow>().ToList())
                {
                    listIndex.Add(row);
                }
            }

            // Each row is removed through the view model. The rebuild below then rebinds both
            // grids from the refreshed tables.
            foreach (var dv in listIndex)
            {
                // DTから行削除
                _viewModel.RemoveRight(dv);
            }

            // 表示更新
            SetDataFirstCompany(DispFirstCompanyTypeEnum.Saved, false);

        }
        #endregion

        #region 一次会社(左)グリッド表示
        /// <summary>
        /// 工事一覧データグリッド表示
        /// </summary>
        private void ShowDataGridLeft(
            DispFirstCompanyTypeEnum dispFirstType)
        {
            // AutoSizeを止める
            ApplicationCommon.StopAutoSize(uiGridLeft);

            // クリア
            uiGridLeft.Columns.Clear();
            // Columns are cleared before rebinding so that SetGridDataLeft formats a fresh set
            // generated from the new source.
            _nowFiltering = true;

            switch (dispFirstType)
            {
                case DispFirstCompanyTypeEnum.Saved:
                case DispFirstCompanyTypeEnum.AllFirst:
                    // Saved and AllFirst bind DtLeft itself, so the grid shows and edits its rows
                    // directly.
                    uiGridLeft.DataSource = _viewModel.DtLeft;
                    break;
                case DispFirstCompanyTypeEnum.Blank:
                    // Blank binds an empty Clone with the same schema. The columns still exist for
                    // formatting, but no rows are shown, so the add button is disabled below.
                    uiGridLeft.DataSource = _viewModel.DtLeft.Clone();
                    break;
            }
            //フォーマット
            SetGridDataLeft(uiGridLeft);

            //行番号の表示
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridLeft);

            //行選択解除
            uiGridLeft.ClearSelection();
            // Adding is possible only when the left grid has at least one row.
            uiButtonAdd.Enabled = uiGridLeft.Rows.Count > 0;

            _nowFiltering = false;

        }

        /// <summary>
        ///   DataGridView左のフォーマット設定
        /// </summary>
        /// <param name="gridView">対象となるDataGridView</param>
        private void SetGridDataLeft(DataGridView gridView)
        {
            try
            {
                // Every column is hidden first. Then the four shown below are made visible by
                // position, and one by name, so the display depends on DtLeft's column order.
                gridView.ReadOnly = true;
                var intColumnsCount = gridView.Columns.Count;
                for (int i = 0; i < intColumnsCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                CommonViewHelper.FormatDataGridViewFont(gridView);

                gridView.Columns[0].MinimumWidth = 80;
                gridView.Columns[0].Width = 80;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[0].ReadOnly = true;

                gridView.Columns[0].Visible = true;

                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 100;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;

                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                // DisplayIndex 1 places the contract-code display column second on screen,
                // wherever it sits in the table.
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 1;

                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 100;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;

                gridView.Columns[2].Visible = true;

                gridView.Columns[3].MinimumWidth = 100;
                gridView.Columns[3].Width = 250;
                gridView.Columns[3].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[3].ReadOnly = true;

                gridView.Columns[3].Visible = true;

                gridView.Columns[0].HeaderText = "行番号";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = "共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[2].HeaderText = "支店コード";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[3].HeaderText = "共済契約者名";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                GridViewSetting(gridView);

                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged, and the exception is rethrown with
                // its stack intact. A missing column or a grid with fewer than four columns fails
                // here.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region 一次会社(右)グリッド表示
        /// <summary>
        /// 選択済一次会社データグリッド表示
        /// </summary>
        private void ShowDataGridRightAndTextInfo(
            DispFirstCompanyTypeEnum dispFirstType)
        {
            // 選択中一次会社名表示、日数表示
            bool orgLabelText = false;
            // The first selected template row decides the labels and the filter. With no
            // selection, or with a null contract code cell, both labels are blanked and the
            // unfiltered path is used.
            DataGridViewRow dvRowDestinationConstruction = uiGridDestinationConstructionTemp.SelectedRows
                                                           .Cast<DataGridViewRow>().FirstOrDefault();
            if (dvRowDestinationConstruction == null)
            {
                orgLabelText = true;
                uiTextSubCompanyName.Text = "";
                uiTextSubCompanyDays.Text = "";
            }
            else if (dvRowDestinationConstruction.Cells["prorate_destination_kyosai_keiyaku_code"].Value == null)
            {
                // プロラーション先が選択されていない場合
                orgLabelText = true;
                uiTextSubCompanyName.Text = "";
                uiTextSubCompanyDays.Text = "";
            }
            else
            {
                // プロラーション先が選択されている場合
                uiTextSubCompanyName.Text =
                    string.Format("{0} {1} {2}",
                                  ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(
                                      dvRowDestinationConstruction.Cells["prorate_destination_kyosai_keiyaku_code"]
                                                                  .Value.ToString()),
                                  dvRowDestinationConstruction.Cells["prorate_destination_branch_code"].Value.ToString(),
                                  !string.IsNullOrEmpty(dvRowDestinationConstruction.Cells["company_name_alias"].Value.ToString())
                                      ? dvRowDestinationConstruction.Cells["company_name_alias"].Value.ToString()
                                      : dvRowDestinationConstruction.Cells["prorate_destination_kyosai_keiyaku_name"].Value.ToString());
                // The day label is the raw cell text followed by 日. For example, a value of 12
                // gives 12日.
                uiTextSubCompanyDays.Text = string.Format("{0}日", 
                    dvRowDestinationConstruction.Cells["input_prorate_stamps"].Value.ToString());
            }

            // AutoSizeを止める
            ApplicationCommon.StopAutoSize(uiGridRight);

            // クリア
            uiGridRight.Columns.Clear();
            _nowFiltering = true;

            // dtTemp has DtRight's schema but no rows. ImportRow copies the chosen rows into it,
            // so edits made in the grid change these copies and not DtRight's rows.
            DataTable dtTemp = _viewModel.DtRight.Clone();
            List<DataRow> dRows;
            if (orgLabelText)
            {
                // Without a destination, every row with attribute_flag "3" is taken. With a
                // destination, the row must also match its contract and branch codes.
                dRows = _viewModel.DtRight.AsEnumerable().
                    Where(r => r["attribute_flag"].ToString() == "3").ToList();
            }
            else
            {
                dRows = _viewModel.DtRight.AsEnumerable().
                    Where(r => r["prorate_destination_kyosai_keiyaku_code"].ToString() == dvRowDestinationConstruction.Cells["prorate_destination_kyosai_keiyaku_code"].Value.ToString()
                     && r["prorate_destination_branch_code"].ToString() == dvRowDestinationConstruction.Cells["prorate_destination_branch_code"].Value.ToString()
                     && r["attribute_flag"].ToString() == "3").ToList();
            }
            foreach (DataRow dRow in dRows)
            {
                dtTemp.ImportRow(dRow);
            }

            // Only Saved shows the filtered copy. Blank and AllFirst show an empty clone, so the
            // filtered rows are discarded in those modes.
            switch (dispFirstType)
            {
                case DispFirstCompanyTypeEnum.Saved:
                    {
                        uiGridRight.DataSource = dtTemp;
                        break;
                    }
                case DispFirstCompanyTypeEnum.Blank:
                case DispFirstCompanyTypeEnum.AllFirst:
                    {
                        uiGridRight.DataSource = _viewModel.DtRight.Clone();
                        break;
                    }
            }

            //フォーマット
            SetGridDataRight(uiGridRight);

            //行番号の表示
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridRight);

            //行選択解除
            uiGridRight.ClearSelection();
            // Removing is possible only when the right grid shows at least one row.
            uiButtonRemove.Enabled = uiGridRight.Rows.Count > 0;

            _nowFiltering = false;
        }

        /// <summary>
        ///   DataGridView右のフォーマット設定
        /// </summary>
        /// <param name="gridView">対象となるDataGridView</param>
        private void SetGridDataRight(DataGridView gridView)
        {
            try
            {
                // The grid is editable, but only column 4 is left writable. Columns 0 to 3 are set
                // read-only, so only the display-order value can be typed in.
                gridView.ReadOnly = false;
                var intColumnsCount = gridView.Columns.Count;
                for (int i = 0; i < intColumnsCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                CommonViewHelper.FormatDataGridViewFont(gridView);

                gridView.Columns[0].MinimumWidth = 80;
                gridView.Columns[0].Width = 80;
                gridView.Columns[0].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[0].ReadOnly = true;
                gridView.Columns[1].MinimumWidth = 100;
                gridView.Columns[1].Width = 250;
                gridView.Columns[1].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 100;
                gridView.Columns[2].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;
                gridView.Columns[3].MinimumWidth = 100;
                gridView.Columns[3].Width = 100;
                gridView.Columns[3].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].ReadOnly = true;
                gridView.Columns[4].MinimumWidth = 100;
                gridView.Columns[4].Width = 110;
                gridView.Columns[4].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].ReadOnly = false;

                gridView.Columns[0].Visible = true;
                gridView.Columns[1].Visible = true;
                gridView.Columns[2].Visible = true;
                gridView.Columns[3].Visible = true;
                gridView.Columns[4].Visible = true;

                gridView.Columns[0].HeaderText = "行番号";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].HeaderText = "選択済一次会社";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Environment.NewLine splits these headers over two lines.
                gridView.Columns[2].HeaderText = "被共済者数" + Environment.NewLine + "延べ人数";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].HeaderText = "就労実績" + Environment.NewLine + "日数計";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].HeaderText = "表示順(任意)";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                GridViewSetting(gridView);

                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region グリッドマウスホイールイベント

        /// <summary>
        /// マウスホイールイベント無効化処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">イベント</param>
        private void IgnoreMouseWheelEvent(object sender, EventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose with a non-null
            // container. The base class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
