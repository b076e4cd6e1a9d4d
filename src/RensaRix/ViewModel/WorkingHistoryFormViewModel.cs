/*
 * Backs the monthly working-history grid form. The filter methods load rows into
 * DtWorkingHistoryMonthly and keep a deep-cloned copy as the before-edit baseline. Day-cell edits
 * are made in place on the form's DataGridView, and the class saves rows through
 * WorkingHistoryFormModel and exports a differential CSV packed into zip files. Filtering, grid
 * operations, saving and export run on background threads started by the Event* methods, and they
 * report back only by passing the integer event codes declared below to EventDelegation. Every
 * cell edit runs UpdateDayCell, then SummaryRow, then UpdateRowStatus, which recompute the row
 * total, the warning text and row_edit_status. Grid operations depend on ColumnDisplayList and on
 * Form having been set, and both filter methods assign ColumnDisplayList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using RensaRix.View;
using RensaRix.View.Helper;
using RensaRix.ViewModel.Ver2010;
using NLog;
using BrisaTra;
using CommonTools = BrisaTra.Util;
using RensaRix.Model;
using System.Linq;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// View model holding the state that the working-history form and its background workers share:
    /// loaded tables, counts, the cutoff values and the save and export switches.
    /// </summary>
    public class WorkingHistoryFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Event codes handed to EventDelegation; the form tells outcomes apart only by these
        /// integers, so two codes with the same value could not be distinguished.
        /// </summary>
        public const int EventShowData = 1;
        public const int EventShowProgressBarOnLoading = 2;
        public const int EventNoDataFound = 3;
        /// <summary>
        /// Raised first by SaveWorkingHistory, before it opens the database, so the form can show
        /// progress while the background save runs.
        /// </summary>
        public const int EventShowProgressBarOnSaving = 11;
        public const int EventShowProgressBarOnCreateWorkingReportCSV = 401;
        /// <summary>
        /// SaveWorkingHistory starts from EventSaveDataSuccess and replaces it with
        /// EventSaveDataFailure when the transaction throws, or with one of the SaveAnd* codes
        /// below when ForceSaveMode asks for a follow-up step.
        /// </summary>
        public const int EventSaveDataSuccess = 12;
        public const int EventSaveDataFailure = 13;
        public const int EventOperatedGridData = 101;
        public const int EventGenerateDenshiDifferencialCsvDone = 103;
        public const int EventGenerateDenshiDifferencialCsvSpecialZipSplitDone = 115;
        /// <summary>
        /// The SaveAnd* codes are sent only after a successful save, one for each non-default
        /// SaveMode value, so the form can continue with the action that triggered the forced save.
        /// </summary>
        public const int EventSaveAndExit = 14;
        public const int EventSaveAndSelectConstruction = 15;
        public const int EventSaveAndChangeMonth = 16;
        public const int EventSaveAndDetailSearch = 17;
        public const int EventSaveAndShowConfirmReportForm = 18;
        public const int EventSaveAndRequeryUpper = 19;
        public const int EventSaveAndRequeryFirst = 20;
        public const int EventSaveAndWorkerNameEdit = 21;
        public const int EventSaveAndGenerateDenshiDifferencialCsv = 22;
        public const int EventNoFileCreated = 23;
        /// <summary>
        /// These two values also serve as return codes of GenerateFile:
        /// OutputFileDenshiDifferencialCsv compares paramReturnValue against them in its catch
        /// block to choose which event to raise.
        /// </summary>
        public const int EventVaryTechnicianId = 9005;
        public const int EventOverTotalStamps = 9006;
        /// <summary>
        /// Sent by the export when generation fails with any other code, and also after zipping
        /// when the zip step returns nonzero, in which case the code is passed as text.
        /// </summary>
        public const int ErrorOutputFile = 3006;
        /// <summary>
        /// Parsed by CheckDenshiFileExportStart and compared with the start and end of the cutoff
        /// period to decide whether a checked row may be exported.
        /// </summary>
        private const string DenshiFileExportStartDate = "2020/10/01";

        /// <summary>
        /// 保存後の処理モード
        /// </summary>
        public enum SaveMode
        {
            /// <summary>
            /// SaveShowMessage has no case in the switch in SaveWorkingHistory, so a successful
            /// save in this mode keeps EventSaveDataSuccess.
            /// </summary>
            SaveShowMessage = 0,
            SaveAndSelectConstruction = 1,
            SaveAndChangeMonth = 2,
            SaveAndRequeryUpper = 3,
            SaveAndRequeryFirst = 4,
            SaveAndDetailSearch = 5,
            SaveAndShowConfirmReportForm = 6,
            SaveAndExit = 7,
            SaveAndWorkerNameEdit = 8,
            SaveAndGenerateDenshiDifferencialCsv = 9
        }
        
        /// <summary>
        /// 変数
        /// </summary>
        private readonly WorkingHistoryFormModel _model;
        /// <summary>
        /// Reassigned by every Event* launcher; the field holds only the most recently started
        /// worker, and nothing here joins or checks it.
        /// </summary>
        private Thread _filteringThread;
        /// <summary>
        /// How UpdateDayCell changes a reporting-type cell: ToOne sets 1, ToZero sets 0, PlusOne
        /// steps through 0 to 3 and wraps, and Delete sets DBNull.
        /// </summary>
        public enum ActionNoEnum
        {
            ToOne = 0,
            ToZero = 1,
            PlusOne = 2,
            Delete = 3,
        }

        /// <summary>
        /// Its integer value is sent as the event argument with
        /// EventGenerateDenshiDifferencialCsvSpecialZipSplitDone; by implicit numbering BeforeOnly
        /// is 2 and AfterOnly is 3.
        /// </summary>
        public enum SpecialZipSplitTypeEnum
        {
            None = 0,
            Both = 1,     // zip作成（9月30日まで、10月1日以降）
            BeforeOnly,   // zip作成（9月30日まで）
            AfterOnly     // zip作成（10月1日以降）
        }

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        #region "プロパティ"

        /// <summary>
        /// Only the getter of ColumnNumberDate01displayIdxOnGrid reads it, so it must be set before
        /// any path that computes day-column positions.
        /// </summary>
        public WorkingHistoryForm Form { private get; set; }

        /// <summary>
        /// 変更判定（True:変更あり）
        /// </summary>
        /// <value><c>true</c> if is dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty { get; set; }

        /// <summary>
        /// 締日（表示用）
        /// </summary>
        public string CutoffDay { get; set; }

        /// <summary>
        /// 締年月日
        /// </summary>
        public string CutoffDateYmd { get; set; }

        /// <summary>
        /// 就業開始年月（西暦年月）
        /// </summary>
        public string WorkingYearMonth1 { get; set; }

        /// <summary>
        /// 就業終了年月（西暦年月）
        /// </summary>
        public string WorkingYearMonth2 { get; set; }

        /// <summary>
        /// 月間労働者数（テーブル）
        /// </summary>
        public DataTable DtWorkingHistoryMonthly { get; private set; }

        /// <summary>
        /// 月間労働者数（テーブル）編集前
        /// </summary>
        public DataTable DtWorkingHistoryMonthlyBeforeEdit { get; private set; }

        /// <summary>
        /// カラム名表示リスト
        /// </summary>
        public List<string> ColumnDisplayList { get; set; }

        /// <summary>
        /// 作業員管理課提出用元請用備考
        /// </summary>
        public string RemarksToReceptor { get; set; }

        /// <summary>
        /// 作業員総数
        /// </summary>
        public int CountOfTotalWorkers { get; set; }

        /// <summary>
        /// 届出印総数
        /// </summary>
        public int CountOfTotalStamps { get; set; }

        /// <summary>
        /// 作業員数（詳細抽込時絞込された作業員数）
        /// </summary>
        public int CountOfFilteredWorkers { get; set; }

        /// <summary>
        /// 経歴印数（詳細抽込時絞込された経歴印数）
        /// </summary>
        public int CountOfFilteredStamps { get; set; }

        /// <summary>
        /// 会社数
        /// </summary>
        public int CountOfFilteredCompanies { get; set; }

        /// <summary>
        /// 強制保存モード
        /// </summary>
        public SaveMode ForceSaveMode { get; set; }
        /// <summary>
        /// When true, the bulk day updates touch only rows whose own_kyosai_keiyaku_code and
        /// own_branch_code both match the reporting company in CurrentCondition.
        /// </summary>
        public bool CheckBoxUpdateOwnOnly { get; set; }

        /// <summary>
        /// Looked up by column name on every access, so it follows column reordering on the grid;
        /// SummaryRow scans the 31 columns that start here.
        /// </summary>
        public int ColumnNumberDate01displayIdxOnGrid => Form.uiGridWorkingHistory.Columns["date_01_display"].Index;

        /// <summary>
        /// When true, the export prepares two temporary folders and zips through
        /// ExecuteOutputZipFileForSpecialZipSplit instead of ExecuteOutputZipFile.
        /// </summary>
        public bool IsSpecialZipSplit { get; internal set; }

        /// <summary>
        /// Assigned from the export model once generation succeeds, including when no file was
        /// created; the failure path returns before assigning it.
        /// </summary>
        public List<FileInfo> ZipFileList { get; set; }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// The constructor.
        /// </summary>
        public WorkingHistoryFormViewModel()
        {
            // The model is created once and shared by every operation of this view model.
            _model = new WorkingHistoryFormModel();
        }

        #endregion

        #region "イベント処理"

        /// <summary>
        /// Returns at once; FilterWorkingHistory runs on a background thread and reports its
        /// results only through EventShowData and EventNoDataFound.
        /// </summary>
        public void EventFilteringWorkingHistoryData()
        {
            IsDirty = false;
            _filteringThread = new Thread(FilterWorkingHistory);
            // A background thread does not keep the process alive, so closing the application can
            // stop a worker part-way through its work.
            _filteringThread.IsBackground = true;
            _filteringThread.Start();
        }

        /// <summary>
        /// 詳細検索条件入力でEnter時
        /// </summary>
        public void EventFilteringWorkingHistoryDataDetail(HashMap map)
        {
            // Same pattern as EventFilteringWorkingHistoryData, with the caller's map captured by
            // the lambda and read later on the worker thread.
            IsDirty = false;
            _filteringThread = new Thread(() =>
            {
                FilterWorkingHistoryDetail(map);
            });
            _filteringThread.IsBackground = true;
            _filteringThread.Start();
        }

        /// <summary>
        /// 電子申請用の差分CSVファイルを出力する
        /// </summary>
        /// <param name="objMap"></param>
        public void EventOutputFileDenshiDifferencialCsv(HashMap objMap)
        {
            // Unlike the filter launchers, this one leaves IsDirty untouched.
            _filteringThread = new Thread(() =>
            {
                OutputFileDenshiDifferencialCsv(objMap);
            });
            _filteringThread.IsBackground = true;
            _filteringThread.Start();
        }

        /// <summary>
        /// 一次会社の情報を取得する
        /// </summary>
        public List<HashMap> GetFirstCompanyInformation()
        {
            // Runs synchronously on the caller's thread and turns each result row into a HashMap,
            // so the caller gets an empty list when the query finds no companies.
            List<HashMap> firstCompanyList = new List<HashMap>();
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("WorkingHistoryFormViewModel.GetFirstCompanyInformation()");
                DataTable dataTableFirstCompany = _model.GetFirstCompanyInformation(
                    CurrentCondition.CurrentDbControl,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode,  // 工事の共済契約者コード
                    CurrentCondition.SelectedContractorBranchCode,          // 工事の枝番
                    CurrentCondition.SelectedConstructionCode,              // 選択工事コード
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,      // 届出印登録会社の共済契約者コード
                    CurrentCondition.ReportingCompanyBranchCode            // 届出印登録会社の枝番
                  );
                CurrentCondition.CurrentDbControl.CloseDb("WorkingHistoryFormViewModel.GetFirstCompanyInformation()");
                foreach (DataRow row in dataTableFirstCompany.Rows)
                {
                    HashMap firstCompanyMap = new HashMap();
                    firstCompanyMap.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
                    firstCompanyMap.Put("first_branch_code", row["first_branch_code"].ToString());
                    firstCompanyMap.Put("first_kyosai_keiyaku_name", row["first_kyosai_keiyaku_name"].ToString());
                    // The alias and corporate number are stored under prefixed keys, for example
                    // company_name_alias becomes firstCompanyNameAlias, so they do not clash with
                    // the upper-company keys.
                    firstCompanyMap.Put("firstCompanyNameAlias", row["company_name_alias"].ToString());
                    firstCompanyMap.Put("first_corporate_number", row["corporate_number"].ToString());
                    firstCompanyList.Add(firstCompanyMap);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact after
                // it has been logged.
                throw;
            }

            return firstCompanyList;
        }

        /// <summary>
        /// 直上請負人の情報を取得する
        /// </summary>
        public List<HashMap> GetUpperCompanyInformation()
        {
            // Mirrors GetFirstCompanyInformation for the direct upper contractor, with
            // upper-prefixed keys.
            List<HashMap> upperCompanyList = new List<HashMap>();
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("WorkingHistoryFormViewModel.GetUpperCompanyInformation()");
                DataTable dataTableUpperCompany = _model.GetUpperCompanyInformation(
                    CurrentCondition.CurrentDbControl,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode,  // 工事の共済契約者コード
                    CurrentCondition.SelectedContractorBranchCode,          // 工事の枝番
                    CurrentCondition.SelectedConstructionCode,              // 選択工事コード
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,      // 届出印登録会社の共済契約者コード
                    CurrentCondition.ReportingCompanyBranchCode            // 届出印登録会社の枝番
                );
                CurrentCondition.CurrentDbControl.CloseDb("WorkingHistoryFormViewModel.GetUpperCompanyInformation()");
                foreach (DataRow row in dataTableUpperCompany.Rows)
                {
                    HashMap upperCompanyMap = new HashMap();
                    upperCompanyMap.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
                    upperCompanyMap.Put("upper_branch_code", row["upper_branch_code"].ToString());
                    upperCompanyMap.Put("upper_kyosai_keiyaku_name", row["upper_kyosai_keiyaku_name"].ToString());
                    upperCompanyMap.Put("upperCompanyNameAlias", row["company_name_alias"].ToString());
                    upperCompanyMap.Put("upper_corporate_number", row["corporate_number"].ToString());
                    upperCompanyList.Add(upperCompanyMap);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);
                throw;
            }
            return upperCompanyList;
        }

        /// <summary>
        /// Leaves IsDirty untouched here; SaveWorkingHistory clears it on the worker thread once
        /// the save attempt ends.
        /// </summary>
        public void EventSaveRecords(DataTable dtMonthlyFromGrid, string remarksToReceptor, DateTime cutoffDateYmd)
        {
            _filteringThread=new Thread(() =>
            {
                SaveWorkingHistory(dtMonthlyFromGrid, remarksToReceptor, cutoffDateYmd);
            });
            _filteringThread.IsBackground = true;
            _filteringThread.Start();
        }

        /// <summary>
        /// The map carries the grid itself and the operation parameters described on
        /// OperateGridData.
        /// </summary>
        public void EventOperateGridData(HashMap map)
        {
            IsDirty = false;
            _filteringThread = new Thread(() =>
            {
                OperateGridData(map);
            });
            _filteringThread.IsBackground = true;
            _filteringThread.Start();
        }

        /// <summary>
        /// Called when only adjustment_days changed: it re-totals the row and refreshes its message
        /// and row status without touching any day cell.
        /// </summary>
        public void UpdateSummaryStampsByAdjustDays(DataGridView grid, int rowIndex)
        {
            IsDirty = false;
            DataGridViewRow row = grid.Rows[rowIndex];
            SummaryRow(grid, row);
        }

        /// <summary>
        /// Writes the new reporting type into a hidden cell, mirrors it as text into the visible
        /// day cell, then re-summarises the row.
        /// </summary>
        public void UpdateDayCell(DataGridView grid, int rowIndex, int columnNumber, ActionNoEnum actionNo)
        {
            IsDirty = false;
            DataGridViewRow row = grid.Rows[rowIndex];
            // The cell that holds the reporting type for a day sits 93 columns to the right of
            // that day's display column.
            int columnNumberOfReportingType = columnNumber + 93;
            // An empty or DBNull cell counts as 0, so PlusOne on a blank day yields 1.
            int reportingType = CommonTools.DbNullToZero(row.Cells[columnNumberOfReportingType].Value);
            int nextReportingType;
            switch (actionNo)
            {
                case ActionNoEnum.ToOne:
                    row.Cells[columnNumberOfReportingType].Value = 1;
                    break;
                case ActionNoEnum.ToZero:
                    row.Cells[columnNumberOfReportingType].Value = 0;
                    break;
                case ActionNoEnum.PlusOne:
                    // PlusOne cycles through 0, 1, 2 and 3 and then wraps: a value of 2 becomes 3,
                    // and 3, or anything larger, becomes 0.
                    nextReportingType = (3 > reportingType) ? (reportingType + 1) : 0;
                    row.Cells[columnNumberOfReportingType].Value = nextReportingType;
                    break;
                case ActionNoEnum.Delete:
                    row.Cells[columnNumberOfReportingType].Value = DBNull.Value;
                    break;
            }

            // After Delete the value is DBNull, whose ToString gives an empty string, so the
            // display cell is blanked and SummaryRow counts that day as 0.
            string reportingTypeString = row.Cells[columnNumberOfReportingType].Value.ToString();
            row.Cells[columnNumber].Value = reportingTypeString;  // 届出表示（届出区分のみ）
            SummaryRow(grid, row);
        }

        /// <summary>
        /// 役職変更処理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnNumber"></param>
        public void UpdatePosition(DataGridView grid, int rowIndex, int columnNumber)
        {
            // Cycles the row's position through the position classification list: a code not in
            // the list becomes entry 0, entry 0 becomes entry 1, and any other entry becomes
            // blank, so repeated clicks go from blank to entry 0, to entry 1, and back to blank.
            IsDirty = false;
            var dataGridViewRow = grid.Rows[rowIndex];

            string positionCode = dataGridViewRow.Cells["position_code"].Value.ToString();

            // 役職のリストとインデックス取得
            var positionClassList = CommonViewHelper.ClassificationInfoList
                .Where(x => x.CategoryCode == ColumnNameConstants.CategoryCodeEnum.position_code.ToString())
                .ToList();
            var target = positionClassList.Where(x => x.ClassCode == positionCode).FirstOrDefault();

            if (target == null)
            {
                // リストにない場合は、代表者をセット
                dataGridViewRow.Cells["position_code"].Value = positionClassList[0].ClassCode;
                // The list needs at least two entries, since the next branch reads index 1.
                dataGridViewRow.Cells["position_name"].Value = positionClassList[0].ClassName;
            }
            else if (positionClassList.IndexOf(target) == 0)
            {
                // 代表者ならば労務担当者をセット
                dataGridViewRow.Cells["position_code"].Value = positionClassList[1].ClassCode;
                dataGridViewRow.Cells["position_name"].Value = positionClassList[1].ClassName;
            }
            else
            {
                // 他の役職のときは空白をセット
                dataGridViewRow.Cells["position_code"].Value = string.Empty;
                dataGridViewRow.Cells["position_name"].Value = string.Empty;
            }


            // Marks the row edited so the change is picked up when it is saved.
            UpdateRowStatus(grid, dataGridViewRow.Index);
        }

        /// <summary>
        /// Moves row_edit_status from N to C and from R to U; rows already at C or U, or with any
        /// other status, keep their status.
        /// </summary>
        public void UpdateRowStatus(DataGridView grid, int rowIndex)
        {
            DataGridViewRow row = grid.Rows[rowIndex];

            string newRowStatus = "";
            string rowStatus = CommonTools.DbNullToStringEmpty(row.Cells["row_edit_status"].Value);
            switch (rowStatus)
            {
                case "N":  // Not modified
                    newRowStatus = "C";  // newly entried
                    break;
                case "R":  // Registered and not yet modified
                    newRowStatus = "U";  // Updated
                    break;
            }

            if (newRowStatus != "")
            {
                row.Cells["row_edit_status"].Value = newRowStatus;
            }
            // Commits a pending in-cell edit so the status change and any value just typed reach
            // the bound data.
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Passes straight through to CanWriteFile from the base class.
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            return CanWriteFile(folderPath);
        }

        /// <summary>
        /// Deletes the difference rows for the selected construction and cutoff month in one
        /// transaction; an error is logged and rolled back but not rethrown, so the caller gets no
        /// signal that it failed.
        /// </summary>
        public void DeleteWorkingHistoryDifferencePhysically(string workingYearMonthCutoffDate)
        {
            DenshiFileExportFormModel modelForOutput = new DenshiFileExportFormModel(CurrentCondition);

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 使用するパラメータをセットしたハッシュマップを作成する(届出内容の差分データを削除)
                var paramMap = new HashMap();
                paramMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);  // 共済契約者コード
                paramMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);              // 共済契約者枝番
                paramMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);          // 工事コード
                paramMap.Put("working_year_month_cutoff_date", workingYearMonthCutoffDate);

                // The delete runs through the export model, which is created with
                // CurrentCondition, while the connection and transaction stay with
                // CurrentCondition.CurrentDbControl.
                modelForOutput.DeleteWorkingHistoryDifferencePhysically(CurrentCondition.CurrentDbControl, paramMap);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// Returns the number of difference rows found for the construction and cutoff month; an
        /// error is logged and also returns 0, which looks the same as finding none.
        /// </summary>
        public int CountWorkingHistoryDifference(string workingYearMonthCutoffDate)
        {
            HashMap searchCondition = new HashMap();
            int dataCount = 0;

            searchCondition.Put("SelectedContractorKyosaiKeiyakuCode", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);  // 共済契約者コード
            searchCondition.Put("SelectedContractorBranchCode", CurrentCondition.SelectedContractorBranchCode);            // 共済契約者枝番
            searchCondition.Put("construction_code", CurrentCondition.SelectedConstructionCode);                                // 工事コード
            searchCondition.Put("working_year_month_cutoff_date", workingYearMonthCutoffDate);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                DataTable dtDifference = _model.SearchWorkingHistoryDifference(CurrentCondition.CurrentDbControl, searchCondition);
                dataCount = dtDifference.Rows.Count;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return dataCount;
        }

        /// <summary>
        /// Clears the temporary workspace through the model, passing true as the second argument.
        /// </summary>
        public void ClearWorkSpace()
        {
            _model.ClearWorkSpace(CurrentCondition, true);
        }

        /// <summary>
        /// Decides whether the checked rows may be exported for a period compared with
        /// DenshiFileExportStartDate: true when the period starts on or after it, false when it
        /// ends before it, and for a period that spans it, false as soon as a checked row has a
        /// stamp on a day before the month ends.
        /// </summary>
        public bool CheckDenshiFileExportStart(DataGridView gridView, int checkBoxColumnNumber, string startDate, string endDate)
        {
            bool isExportOk = true;

            // 電子申請ファイルの作成開始日付
            DateTime? cutoffStartDate = CommonTools.FormatDateTimeFromString(CommonTools.FormatDateTimeStringChanger(startDate, true));
            // Both dates go through the same CommonTools parsing; when either is null the first
            // two checks are skipped.
            DateTime? denshiStartedDate = CommonTools.FormatDateTimeFromString(DenshiFileExportStartDate);

            if (cutoffStartDate != null && denshiStartedDate != null && cutoffStartDate >= denshiStartedDate)
            {
                isExportOk = true;
                return isExportOk;
            }

            DateTime? cutoffEndDate = CommonTools.FormatDateTimeFromString(CommonTools.FormatDateTimeStringChanger(endDate, true));
            if (denshiStartedDate != null && cutoffEndDate != null && denshiStartedDate > cutoffEndDate)
            {
                isExportOk = false;
                return isExportOk;
            }

            // 開始日から月末までの日付列を確認する
            DateTime cutoff_date = cutoffStartDate.Value;
            int startDay = cutoff_date.Day;
            // 月末の年月日を取得する
            DateTime endDateTime = CommonTools.GetEndOfMonth(cutoffStartDate.Value);
            // With a start on day 21 of a 30-day month, totalDays is 9 and the loop below builds
            // date_01_display through date_10_display, the ten columns for days 21 to 30.
            int totalDays = endDateTime.Day - startDay;

            List<string> listDaysDisplay = new List<string>();
            string nameItem;
            for (int cnt = 0; cnt <= totalDays; cnt++)
            {
                nameItem = string.Format("date_{0:D2}_display", cnt + 1);
                listDaysDisplay.Add(nameItem);
            }

            foreach (DataGridViewRow dataRow in gridView.Rows)
            {
                // チェックされた行の届出印を確認
                object isCheckedObj = dataRow.Cells[checkBoxColumnNumber].Value;
                // A row counts as checked only when its checkbox value turns into the string "1".
                if (isCheckedObj == null || isCheckedObj.ToString() != "1")
                    continue;

                foreach (var itemData in listDaysDisplay)
                {
                    // Any positive value in those columns rejects the export for the whole
                    // selection.
                    if (CommonTools.DbNullToZero(dataRow.Cells[itemData].Value) > 0)
                    {
                        isExportOk = false;
                        return isExportOk;
                    }
                }
            }
            return isExportOk;
        }

        #endregion

        #region "各サブルーチン"

        /// <summary>
        /// 編集した就業履歴をＤＢに更新する処理
        /// </summary>
        private void SaveWorkingHistory(DataTable dtMonthlyFromGrid, string remarksToReceptor, DateTime cutoffDateYmd)
        {

            EventDelegation(EventShowProgressBarOnSaving);      // 処理中表示の開始を委譲

            // The start time is taken here so the minimum wait below counts the database work as
            // part of the second.
            DateTime start = DateTime.Now;      // Start time

            int returnEvent = EventSaveDataSuccess;
            int executionCounter = 0;           // 処理行数のカウント
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                //---元請会社用の備考部分を更新する
                _model.UpdateRemarksToReceptor(CurrentCondition.CurrentDbControl,
                    remarksToReceptor,
                    CurrentCondition.UserName,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode,  // 工事の共済契約者コード
                    CurrentCondition.SelectedContractorBranchCode,          // 工事の枝番
                    CurrentCondition.SelectedConstructionCode,              // 選択工事コード
                    CurrentCondition.SelectedFirstKyosaiKeiyakuCode,        // 選択一次作業所の共済契約者コード
                    CurrentCondition.SelectedFirstBranchCode,               // 選択一次作業所の枝番
                    CurrentCondition.SelectedUpperKyosaiKeiyakuCode,        // 選択直上請負人の共済契約者コード
                    CurrentCondition.SelectedUpperBranchCode,               // 選択直上請負人の枝番
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,      // 届出印登録会社の共済契約者コード
                    CurrentCondition.ReportingCompanyBranchCode            // 届出印登録会社の枝番
                    );
                // Each row is saved with the upper contractor as receiver and the reporting
                // company as reporter, taken from CurrentCondition once before the loop.
                string kyosai_keiyaku_code_upper = CurrentCondition.SelectedUpperKyosaiKeiyakuCode;
                string branch_code_upper = CurrentCondition.SelectedUpperBranchCode;
                string kyosai_keiyaku_code_own = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                string branch_code_own = CurrentCondition.ReportingCompanyBranchCode;

                // データをDBに保存
                foreach (DataRow dataRow in dtMonthlyFromGrid.Rows)
                {
                    Console.WriteLine(dataRow[0]);

                    HashMap map = new HashMap();
                    //締日を取得する
                    map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
                    map.Put("receiver_kyosai_keiyaku_code", kyosai_keiyaku_code_upper);         // 受け取り側の会社コード
                    map.Put("receiver_branch_code", branch_code_upper);                     // 受け取り側の枝番
                    map.Put("ReporterKyosaiKeiyakuCode", kyosai_keiyaku_code_own);    // 届け出側の会社コード
                    map.Put("ReporterBranchCode", branch_code_own);                          // 届け出側の枝番
                    map.Put("USER_NAME", CurrentCondition.UserName);

                    // UpsertRecord returns a count for each row, and the sum is sent to the form
                    // as the event argument; the model also gets the date_01 column index and the
                    // before-edit table to compare against.
                    executionCounter += _model.UpsertRecord(
                        CurrentCondition.CurrentDbControl,
                        dataRow,
                        cutoffDateYmd,
                        map,
                        ColumnNumberDate01displayIdxOnGrid,
                        DtWorkingHistoryMonthlyBeforeEdit
                    );
                }

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);

                // Rolls back the remarks and every row written in this save.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                returnEvent = EventSaveDataFailure;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            int waitMsec = 1000;             // 1.0秒間空ける:次のフォームを開いても、作業員ライフサイクルチェック処理のＤＢアクセスビジーを防げない
                                             // データベースアクセスを実施した時間を引く
            DateTime end = DateTime.Now;        // End time
            TimeSpan timeSpan = end.Subtract(start);
            // Pads the operation to at least 1000 ms: 300 ms of database work leads to a 700 ms
            // sleep, and 1200 ms leads to no sleep.
            int msec = waitMsec - (int)timeSpan.TotalMilliseconds;
            if (msec > 0) Thread.Sleep(msec);

            // 変更フラグクリア
            IsDirty = false;

            // The follow-up event is chosen only on success; after a failure the form receives
            // EventSaveDataFailure whatever ForceSaveMode says.
            if (returnEvent == EventSaveDataSuccess)
            {
                // 強制保存実施済？
                switch (ForceSaveMode)
                {
                    case SaveMode.SaveAndSelectConstruction:
                        returnEvent = EventSaveAndSelectConstruction;
                        break;
                    case SaveMode.SaveAndChangeMonth:
                        returnEvent = EventSaveAndChangeMonth;
                        break;
                    case SaveMode.SaveAndRequeryUpper:
                        returnEvent = EventSaveAndRequeryUpper;
                        break;
                    case SaveMode.SaveAndRequeryFirst:
                        returnEvent = EventSaveAndRequeryFirst;
                        break;
                    case SaveMode.SaveAndDetailSearch:
                        returnEvent = EventSaveAndDetailSearch;
                        break;
                    case SaveMode.SaveAndShowConfirmReportForm:
                        returnEvent = EventSaveAndShowConfirmReportForm;
                        break;
                    case SaveMode.SaveAndExit:
                        returnEvent = EventSaveAndExit;
                        break;
                    case SaveMode.SaveAndWorkerNameEdit:
                        returnEvent = EventSaveAndWorkerNameEdit;
                        break;
                    case SaveMode.SaveAndGenerateDenshiDifferencialCsv:
                        returnEvent = EventSaveAndGenerateDenshiDifferencialCsv;
                        break;
                }
            }

            // フォームに処理行数を返す
            EventDelegation(returnEvent, executionCounter.ToString());
        }

        /// <summary>
        /// 条件に合った届出月間一覧表情報を取り出す
        /// </summary>
        private void FilterWorkingHistory()
        {
            EventDelegation(EventShowProgressBarOnLoading);      // 処理中表示の開始を委譲

            DateTime start = DateTime.Now;      // Start time

            // 表示データ件数カウント
            int executionCounter = 0;

            try
            {
                // The construction's report type is passed to CreateColumnDisplayList along with
                // CutoffDay and CutoffDateYmd.
                string reportingType = CurrentCondition.SelectedConstructionReportType;
                // グリッドに表示する就業年月日の列を作る
                new WorkingHistoryModel().CreateColumnDisplayList(reportingType, CutoffDay, CutoffDateYmd,
                    out List<string> dateColumnList, out List<string> columnDisplayList);
                ColumnDisplayList = columnDisplayList;

                // 表示する会社名
                string contractorCompanyNameAlias = CurrentCondition.SelectedContractorCompanyNameAlias;  // 工事契約者の会社名
                string firstCompanyNameAlias = CurrentCondition.SelectedFirstCompanyNameAlias;            // 一次作業所の会社名
                string upperCompanyNameAlias = CurrentCondition.SelectedUpperCompanyNameAlias;            // 直上請負人の会社名
                string ownCompanyNameAlias = CurrentCondition.ReportingCompanyCompanyNameAlias;              // 自社の会社名
                // Each company name falls back to its official name when the alias is empty;
                // FilterWorkingHistoryDetail passes the official names without trying the alias.
                if (string.IsNullOrEmpty(contractorCompanyNameAlias)) contractorCompanyNameAlias = CurrentCondition.SelectedContractorKyosaiKeiyakuName;
                if (string.IsNullOrEmpty(firstCompanyNameAlias)) firstCompanyNameAlias = CurrentCondition.SelectedFirstKyosaiKeiyakuName;
                if (string.IsNullOrEmpty(upperCompanyNameAlias)) upperCompanyNameAlias = CurrentCondition.SelectedUpperKyosaiKeiyakuName;
                if (string.IsNullOrEmpty(ownCompanyNameAlias)) ownCompanyNameAlias = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;

                // 使用するパラメータをセットしたハッシュマップを作成する
                HashMap paramMap = new HashMap();
                paramMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);  // 共済契約者コード
                paramMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);              // 共済契約者枝番
                paramMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);          // 工事コード
                paramMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);        // 一次の共済契約者コード
                paramMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);               // 一次の枝番
                paramMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);        // 直上請負人の共済契約者コード
                paramMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);               // 直上請負人の枝番
                paramMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);    // 自社の共済契約者コード
                paramMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);              // 自社の枝番
                paramMap.Put("CutoffDateYmd", CutoffDateYmd);                // 締年月日
                paramMap.Put("WorkingYearMonth1", WorkingYearMonth1);        // 就業年月の自（指定がなければ NULL）
                paramMap.Put("WorkingYearMonth2", WorkingYearMonth2);        // 就業年月の至（指定がなければ NULL）
                paramMap.Put("kyosai_keiyaku_name", contractorCompanyNameAlias);                // 工事契約者の会社名
                paramMap.Put("first_kyosai_keiyaku_name", firstCompanyNameAlias);               // 一次作業所の会社名
                paramMap.Put("upper_kyosai_keiyaku_name", upperCompanyNameAlias);               // 直上請負人の会社名
                paramMap.Put("own_kyosai_keiyaku_name", ownCompanyNameAlias);                     // 自社の会社名
                //---グリッドに表示するカラム名前リストを渡す
                paramMap.Put("ColumnNameList", columnDisplayList);

                //---詳細条件なしでハッシュマップを生成する
                HashMap workinghistoryParaMap = WorkingHistoryModel.MakeHashMapForCreateWorkingHistoryTemporary(paramMap, null);

                CurrentCondition.CurrentDbControl.OpenDb("WorkingHistoryFormViewModel.FilterWorkingHistory()");
                // The transaction covers building the display data as well as the reads that
                // follow, and all of it is rolled back on error.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                DataTable dtRecept = _model.GetRemarksToReceptor(CurrentCondition.CurrentDbControl, workinghistoryParaMap);
                string remarksToReceptor = "";
                if (0 < dtRecept.Rows.Count)
                {
                    remarksToReceptor = dtRecept.Rows[0][0].ToString();
                }
                RemarksToReceptor = remarksToReceptor;

                // Generate the data to be displayed onto the form.
                WorkingHistoryModel.CreateWorkingHistoryDataForDisplay(CurrentCondition.CurrentDbControl, workinghistoryParaMap, dateColumnList);
                // ＤＢから届出月間一覧表情報を取り出す
                DataTable dt = _model.FilterWorkingHistory(CurrentCondition.CurrentDbControl, new HashMap());
                NLogger.Debug("20000");

                DtWorkingHistoryMonthly = dt;
                DtWorkingHistoryMonthlyBeforeEdit = CommonTools.DeepClone(dt);

                // 取得した件数
                executionCounter = dt.Rows.Count;

                NLogger.Debug("30000");

                //---登録日の表示形式を変更する
                foreach (DataRow row in dt.Rows)
                {
                    row["registered_at"] = CommonTools.FormatDateTimeStringChangerLong(row["registered_at"].ToString(), true);
                }

                //---総労働者数、総印数、絞込後の労働者数、絞込後の印数を取得する

                int WorkerNum;      //総労働者数
                int TechStampNum;   //総届出印数
                int FilteredWorkerNum;      //絞込後の労働者数
                int FilteredStampNum;       //絞込後の届出印数
                int CompanyNum;             //会社数
                // The counts query gets the same parameter map that built the display data.
                GetCountOfWorkersAndStamps(CurrentCondition.CurrentDbControl, workinghistoryParaMap, out WorkerNum, out TechStampNum, out FilteredWorkerNum, out FilteredStampNum, out CompanyNum);
                CountOfTotalWorkers = WorkerNum;
                CountOfTotalStamps = TechStampNum;
                CountOfFilteredWorkers = FilteredWorkerNum;
                CountOfFilteredStamps = FilteredStampNum;
                CountOfFilteredCompanies = CompanyNum;

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);

                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                // Cleanup, the minimum wait and the events run whether or not the load succeeded.
                CurrentCondition.CurrentDbControl.CloseDb("WorkingHistoryFormViewModel.FilterWorkingHistory()");

                int waitMsec = 1000;             // 1.0秒間空ける:次のフォームを開いても、作業員ライフサイクルチェック処理のＤＢアクセスビジーを防げない
                                                 // 処理の流れ上、現時点では消せない

                // データベースアクセスを実施した時間を引く
                DateTime end = DateTime.Now;        // End time
                TimeSpan timeSpan = end.Subtract(start);
                int msec = waitMsec - (int)timeSpan.TotalMilliseconds;
                if (msec > 0) Thread.Sleep(msec);

                // EventShowData is raised even when the load failed; the exception is only
                // logged, as an unhandled one would end the process on this thread.
                EventDelegation(EventShowData);      // データ表示を委譲
                // executionCounter stays 0 when the load throws before counting, so a failed load
                // also raises EventNoDataFound.
                if (0 == executionCounter)
                    EventDelegation(EventNoDataFound);      // データなしを委譲

            }
        }

        /// <summary>
        /// 搬入時の条件に詳細条件もあわせて、条件に合った届出月間一覧表情報を取り出す
        /// </summary>
        private void FilterWorkingHistoryDetail(HashMap mapForFilterDetail)
        {
            EventDelegation(EventShowProgressBarOnLoading);      // 処理中表示の開始を委譲

            DateTime start = DateTime.Now;      // Start time

            // 表示データ件数カウント
            int executionCounter = 0;

            try
            {
                // Only these three keys are carried into the new map, so any other entry in the
                // caller's map is ignored.
                int filter_word_mode = mapForFilterDetail.GetInt("DetailFilterWordMode");
                string filter_word = mapForFilterDetail.Get("DetailFilterWord");
                int filter_combo_mode = mapForFilterDetail.GetInt("DetailFilterComboMode");

                HashMap mapFilterDetail = new HashMap();
                mapFilterDetail.Put("DetailFilterWordMode", filter_word_mode);
                mapFilterDetail.Put("DetailFilterWord", filter_word);
                mapFilterDetail.Put("DetailFilterComboMode", filter_combo_mode);

                string reportingType = CurrentCondition.SelectedConstructionReportType;
                // グリッドに表示する就業年月日の列を作る
                new WorkingHistoryModel().CreateColumnDisplayList(reportingType, CutoffDay, CutoffDateYmd, out List<string> dateColumnList, out List<string> columnDisplayList);
                ColumnDisplayList = columnDisplayList;

                // 使用するパラメータをセットしたハッシュマップを作成する
                HashMap paramMap = new HashMap();
                paramMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);  // 共済契約者コード
                paramMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);              // 共済契約者枝番
                paramMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);               // 工事コード
                paramMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);        // 一次の共済契約者コード
                paramMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);               // 一次の枝番
                paramMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);        // 直上請負人の共済契約者コード
                paramMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);               // 直上請負人の枝番
                paramMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);    // 自社の共済契約者コード
                paramMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);              // 自社の枝番
                paramMap.Put("CutoffDateYmd", CutoffDateYmd);                // 締年月日
                paramMap.Put("WorkingYearMonth1", WorkingYearMonth1);        // 就業年月の自（指定がなければ NULL）
                paramMap.Put("WorkingYearMonth2", WorkingYearMonth2);        // 就業年月の至（指定がなければ NULL）
                // These are the official names; unlike the plain filter, this path does not prefer
                // the alias.
                paramMap.Put("kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);   // 工事契約者の会社名
                paramMap.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);       // 一次作業所の会社名
                paramMap.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);       // 直上請負人の会社名
                paramMap.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);     // 自社の会社名
                //---グリッドに表示するカラム名前リストを渡す
                paramMap.Put("ColumnNameList", columnDisplayList);

                //---詳細条件もあわせてハッシュマップを生成する
                HashMap workinghistoryParaMap = WorkingHistoryModel.MakeHashMapForCreateWorkingHistoryTemporary(paramMap, mapFilterDetail);

                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                DataTable dtRecept = _model.GetRemarksToReceptor(CurrentCondition.CurrentDbControl, workinghistoryParaMap);
                string remarksToReceptor = "";
                if (0 < dtRecept.Rows.Count)
                {
                    remarksToReceptor = dtRecept.Rows[0][0].ToString();
                }
                RemarksToReceptor = remarksToReceptor;

                WorkingHistoryModel.CreateWorkingHistoryDataForDisplay(CurrentCondition.CurrentDbControl, workinghistoryParaMap, dateColumnList);
                // ＤＢから届出月間一覧表情報を取り出す
                DataTable dt = _model.FilterWorkingHistory(CurrentCondition.CurrentDbControl, workinghistoryParaMap);

                DtWorkingHistoryMonthly = dt;
                DtWorkingHistoryMonthlyBeforeEdit = CommonTools.DeepClone(dt);

                // 取得した件数
                executionCounter = dt.Rows.Count;

                //---登録日の表示形式を変更する
                foreach (DataRow row in dt.Rows)
                {
                    row["registered_at"] = CommonTools.FormatDateTimeStringChangerLong(row["registered_at"].ToString(), true);
                }

                int WorkerNum;              //総労働者数
                int TechStampNum;           //総届出印数
                int FilteredWorkerNum;      //絞込後の労働者数
                int FilteredStampNum;       //絞込後の届出印数
                int CompanyNum;             //会社数
                GetCountOfWorkersAndStamps(CurrentCondition.CurrentDbControl, workinghistoryParaMap, out WorkerNum, out TechStampNum, out FilteredWorkerNum, out FilteredStampNum, out CompanyNum);

                CountOfTotalWorkers = WorkerNum;
                CountOfTotalStamps = TechStampNum;
                CountOfFilteredWorkers = FilteredWorkerNum;
                CountOfFilteredStamps = FilteredStampNum;
                CountOfFilteredCompanies = CompanyNum;

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);

                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                int waitMsec = 1000;             // 1.0秒間空ける:次のフォームを開いても、作業員ライフサイクルチェック処理のＤＢアクセスビジーを防げない
                                                 // 処理の流れ上、現時点では消せない

                // データベースアクセスを実施した時間を引く
                DateTime end = DateTime.Now;        // End time
                TimeSpan timeSpan = end.Subtract(start);
                int msec = waitMsec - (int)timeSpan.TotalMilliseconds;
                if (msec > 0) Thread.Sleep(msec);

                EventDelegation(EventShowData);      // データ表示を委譲
                if (0 == executionCounter)
                    EventDelegation(EventNoDataFound);      // データなしを委譲
            }
        }

        /// <summary>
        /// 指定された処理方法でグリッドのデータを更新する
        /// </summary>
        /// <param name="map">"OperationCode"：０－選択日、１－選択セル、２－月曜～金曜、３－月曜～土曜、４－届出印クリア
        /// 　"DataGridView"：グリッド、"ColumnActionCode"：処理方法
        /// 　０のとき＞　"SelectedDay"：１～３１
        /// 　１のとき＞　"selectedCells"：KeyValuePair(行、列) 行と列は、グリッドでの行と列、"checkBoxColumnIndex"：チェックボックス列、"lineNoColumnIndex"：行番号列
        /// 　２，３のとき＞　"CutoffDateYmd"：締年月日
        /// 　４のとき＞　"CheckBoxColumnIndex"：チェックボックス列</param>
        private void OperateGridData(HashMap map)
        {

            EventDelegation(EventShowProgressBarOnLoading);      // 処理中表示の開始を委譲

            // This pause comes before start is taken, so it is not counted against the 500 ms
            // minimum below.
            Thread.Sleep(250);

            DateTime start = DateTime.Now;      // Start time

            // OperationCode is compared as a string, "0" to "4".
            string operationCode = map.Get("OperationCode");

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                //---トランザクション処理
                CurrentCondition.CurrentDbControl.BeginTransaction();

                DataGridView grid = (DataGridView)map.GetObject("DataGridView");
                // Read for every code; the cast needs an ActionNoEnum value stored in the map,
                // even for code "4", which does not use it.
                ActionNoEnum columnActionCode = (ActionNoEnum)map.GetObject("ColumnActionCode");
                // Cast to DateTime only for codes "2" and "3"; other codes may leave it out of the
                // map.
                object cutoffDateYmdObj = map.GetObject("CutoffDateYmd");

                // 操作コードに応じてグリッドのデータを更新する
                switch (operationCode)
                {
                    case "0":
                        int selectedDay = map.GetInt("SelectedDay");
                        UpdateCellsWithSelectedDay(grid, selectedDay, columnActionCode);
                        break;
                    case "1":
                        // Each pair is a grid row index and a column index.
                        List<KeyValuePair<int, int>> selectedCells = (List<KeyValuePair<int, int>>)map.GetObject("selectedCells");
                        int checkBoxColumnIndex = map.GetInt("checkBoxColumnIndex");
                        int lineNoColumnIndex = map.GetInt("lineNoColumnIndex");
                        UpdateCellsWithSelectedCells(grid, columnActionCode, selectedCells, checkBoxColumnIndex, lineNoColumnIndex);
                        break;
                    case "2":
                        DateTime cutoffDateYmd = (DateTime)cutoffDateYmdObj;
                        UpdateCellsByMondayToSaturDay(grid, cutoffDateYmd, columnActionCode); // 月から金
                        break;
                    case "3":
                        cutoffDateYmd = (DateTime)cutoffDateYmdObj;
                        UpdateCellsByMondayToSaturDay(grid, cutoffDateYmd, columnActionCode, true); // 月から土
                        break;
                    case "4":
                        // This key is spelled with a capital C, unlike the checkBoxColumnIndex key
                        // used by code "1".
                        int CheckBoxColumnIndex = map.GetInt("CheckBoxColumnIndex");
                        UpdateClearCellsWithSelectedRow(grid, CheckBoxColumnIndex); // 選択行クリア
                        break;
                }

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);

                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // The minimum here is 500 ms, half that of the loads and the save.
                int waitMsec = 500;             // 0.5秒間空ける

                // データベースアクセスを実施した時間を引く
                DateTime end = DateTime.Now;        // End time
                TimeSpan timeSpan = end.Subtract(start);
                int msec = waitMsec - (int)timeSpan.TotalMilliseconds;
                if (msec > 0) Thread.Sleep(msec);

                EventDelegation(EventOperatedGridData);      // グリッド更新完了を委譲
            }
        }

        /// <summary>
        /// 選択された日付欄を指定された処理方法で更新する
        /// この処理は変更あり扱いとする
        /// </summary>
        private void UpdateCellsWithSelectedDay(DataGridView grid, int day, ActionNoEnum action)
        {
            // 届出印の入力の日付入力を開始しているカラム
            int columnNumber = ColumnNumberDate01displayIdxOnGrid;
            // When ColumnDisplayList starts 21, 22, 23 and day is 23, the offset is 2, so the
            // target is the date_01 column plus 2.
            int columnNumberOffset = ColumnDisplayList.IndexOf(string.Format("{0:D2}", day));
            int columnNumberTarget = columnNumber + columnNumberOffset;

            foreach (DataGridViewRow row in grid.Rows)
            {
                // With the flag off every row is updated; with it on, a row is updated only when
                // both its company code and branch code match the reporting company.
                if(CheckBoxUpdateOwnOnly == false)
                {
                    UpdateDayCell(grid, row.Index, columnNumberTarget, action);
                }
                else if(CheckBoxUpdateOwnOnly == true && row.Cells["own_kyosai_keiyaku_code"].Value.ToString() == CurrentCondition.ReportingCompanyKyosaiKeiyakuCode && row.Cells["own_branch_code"].Value.ToString() == CurrentCondition.ReportingCompanyBranchCode)
                {
                    UpdateDayCell(grid, row.Index, columnNumberTarget, action);
                }
            }
        }

        /// <summary>
        /// 選択されたセルを指定された処理方法で更新する
        /// この処理は変更あり扱いとする
        /// </summary>
        private void UpdateCellsWithSelectedCells(DataGridView grid, ActionNoEnum action, List<KeyValuePair<int, int>> selectedCells, int checkBoxColumnIndex, int lineNoColumnIndex)
        {
            foreach (KeyValuePair<int, int> kpi in selectedCells)
            {
                int rowIndex = kpi.Key;
                int columnNumber = kpi.Value;

                // 対象列かどうかチェック
                if (columnNumber < ColumnNumberDate01displayIdxOnGrid) continue;    // 日付列より前の列は対象外
                if (columnNumber == checkBoxColumnIndex) continue;  // チェックボックス列は対象外
                if (columnNumber == lineNoColumnIndex) continue;    // 行番号列は対象外
                
                // 対象行かどうかチェック
                if (rowIndex < 0) continue;    // 対象外の行

                // 自社のみ更新
                if (CheckBoxUpdateOwnOnly == true)
                {
                    DataGridViewRow dataGridViewRow = grid.Rows[rowIndex];
                    if(dataGridViewRow.Cells["own_kyosai_keiyaku_code"].Value.ToString() != CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || dataGridViewRow.Cells["own_branch_code"].Value.ToString() != CurrentCondition.ReportingCompanyBranchCode)
                    {
                        continue;
                    }
                }

                // 更新
                UpdateDayCell(grid, rowIndex, columnNumber, action);
            }
        }

        /// <summary>
        /// 月曜～金曜（または土曜）の日付欄すべてを指定された処理方法で更新する
        /// この処理は上の処理を必要日分呼び出すため変更あり扱いとする
        /// </summary>
        private void UpdateCellsByMondayToSaturDay(DataGridView grid, DateTime cutoffDateYmd, ActionNoEnum action, bool saturDayToo = false)
        {
            // 締年月日から、処理対象の開始日を求める
            DateTime startDate;
            DateTime endDate;
            // The period start comes from the construction's cutoff day in CurrentCondition,
            // parsed as an integer.
            CommonTools.GetCutoffDate(cutoffDateYmd, int.Parse(CurrentCondition.SelectedConstructionCutoffDay), out startDate, out endDate);

            // 日付欄を処理する為の初期設定
            List<string> columnDisplayList = ColumnDisplayList;

            int i;
            int j = columnDisplayList.Count;

            for (i = 0; i < j; i++)
            {
                // 日付のない列は対象外
                if (columnDisplayList[i] == "") continue;
                // If the period starts on a Friday, i = 0 is a Friday and is updated, and i = 1 is
                // a Saturday, updated only when saturDayToo is true.
                DateTime offsetDate = startDate.AddDays(i);
                var youbi = offsetDate.DayOfWeek;

                int selectedDay;
                switch (youbi)
                {
                    case DayOfWeek.Monday:
                    case DayOfWeek.Tuesday:
                    case DayOfWeek.Wednesday:
                    case DayOfWeek.Thursday:
                    case DayOfWeek.Friday:
                        selectedDay = int.Parse(columnDisplayList[i]);
                        break;
                    case DayOfWeek.Saturday:
                        if (!saturDayToo) continue;
                        selectedDay = int.Parse(columnDisplayList[i]);
                        break;
                    default:
                        continue;
                }

                if(columnDisplayList[i] !="")UpdateCellsWithSelectedDay(grid, selectedDay, action);
            }
        }

        /// <summary>
        /// 届出月間一覧表に表示されているデータを編集時の集計
        /// </summary>
        private void SummaryRow(DataGridView grid, DataGridViewRow row1)
        {
            var stamps = 0;     // 月合計計算用
            int messageFlg = 0; // エラー、警告のメッセージ

            // グリッドに配置されている届出印のデータ（日単位）を取り出す
            for (int i = ColumnNumberDate01displayIdxOnGrid; i < ColumnNumberDate01displayIdxOnGrid + 31; i++)
            {
                var day = 0;    // クリア
                // A blank day cell counts as 0 and is not checked against the thresholds.
                var daysValue = CommonTools.DbNullToStringEmpty(row1.Cells[i].Value);
                if (!string.Empty.Equals(daysValue))
                {
                    day = int.Parse(daysValue);
                    if (4 <= day)
                    {
                        // エラー
                        row1.Cells["message"].Value = "E2: エラー（４枚以上あり）";
                        messageFlg = 2;
                    }

                    // Once E2 is set, later days with 2 or 3 do not overwrite it with W1.
                    if (messageFlg != 2 && (2 <= day && day <= 3))
                    {
                        // 警告
                        row1.Cells["message"].Value = "W1: 警告（２枚または３枚あり）";
                        messageFlg = 1;
                    }
                }

                stamps += day;
            }

            // 調整日数を加算する
            int adjustDay = 0;
            // adjustment_days is added only after the day checks, so it affects the 30-stamp
            // warning but never E2 or W1.
            string adjustDayStr = row1.Cells["adjustment_days"].Value.ToString();
            if (!string.IsNullOrEmpty(adjustDayStr))
            {
                adjustDay = int.Parse(adjustDayStr);
            }
            row1.Cells["summary_stamps"].Value = stamps + adjustDay;

            // メッセージ初期化
            if (messageFlg == 0)
            {
                // With 28 day stamps and adjustment_days of 3, the total is 31, so W2 is shown;
                // with a total of 30 the message is cleared.
                row1.Cells["message"].Value = (30 < stamps + adjustDay) ? "W2:警告（１か月で30枚超）" : "";
            }
            else if (messageFlg == 1 && (30 < stamps + adjustDay))
            {
                // 警告上書き（最優先）
                row1.Cells["message"].Value = "W2:警告（１か月で30枚超）";
            }

            // 行の状態の更新
            UpdateRowStatus(grid, row1.Index);
        }

        /// <summary>
        /// 「選択行の内容をクリアする」の処理
        /// </summary>
        private void UpdateClearCellsWithSelectedRow(DataGridView grid, int checkBoxColumnIndex2)
        {
            // 届出印の入力の日付入力を開始しているカラム
            List<string> columnDisplayList = ColumnDisplayList;
            int columnDisplayListCount = columnDisplayList.Count;

            foreach (DataGridViewRow row in grid.Rows)
            {
                object primaryCheckBox = row.Cells[checkBoxColumnIndex2].Value;
                // The checkbox value is cast to bool here, so this column must hold booleans
                // rather than the "1" string that CheckDenshiFileExportStart tests.
                if (primaryCheckBox != null && ((bool)primaryCheckBox))
                {
                    // adjustment_days is zeroed first so the summaries recomputed by the deletes
                    // below add no adjustment.
                    row.Cells["adjustment_days"].Value = 0;

                    for (int i = 0; i < columnDisplayListCount; i++)
                    {
                        if (columnDisplayList[i] != "")
                        {
                            int day = int.Parse(columnDisplayList[i]);

                            int columnNumber = ColumnNumberDate01displayIdxOnGrid;
                            // Formatting the parsed day back to two digits finds the same entry,
                            // so when the day strings are unique this offset equals i.
                            int columnNumberOffset = ColumnDisplayList.IndexOf(string.Format("{0:D2}", day));
                            int columnNumberTarget = columnNumber + columnNumberOffset;

                            UpdateDayCell(grid, row.Index, columnNumberTarget, ActionNoEnum.Delete);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 電子申請用の差分CSVファイルを作成し、圧縮する
        /// </summary>
        /// <param name="objMap"></param>
        private void OutputFileDenshiDifferencialCsv (HashMap objMap)
        {
            DenshiFileExportFormModel modelForOutput = new DenshiFileExportFormModel(CurrentCondition);

            DateTime start = DateTime.Now;      // Start time
            EventDelegation(EventShowProgressBarOnCreateWorkingReportCSV);      // 処理中表示の開始を委譲

            // 戻り値初期化
            int paramReturnValue = 0;
            int returnCounter = 0;
            HashMap paramMap = new HashMap();

            // ワークスペースを掃除しておく
            modelForOutput.ClearWorkSpace(CurrentCondition, true);

            // The two folders are created under the temporary directory and assigned on the model
            // before GenerateFile, and they are read back after zipping to classify the result.
            if (IsSpecialZipSplit)
            {
                // 特別にzip分割するなら２つの作業スペースを作っておく
                modelForOutput.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                Directory.CreateDirectory(modelForOutput.TempFolderOfBeforeAmendmentDate);
                modelForOutput.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                Directory.CreateDirectory(modelForOutput.TempFolderOfAfterAmendmentDate);
            }

            try
            {
                //-----
                //ファイル作成
                //-----
                paramMap.Put("ExportPath", CurrentCondition.ExportDirectoryPath);           // 出力先

                paramMap.Put("OutputOperationType", "workingReport2");                       // 差分のみ
                paramMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);            // own_kyosai_keiyaku_code
                paramMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);           // own_branch_code
                paramMap.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);           // own_kyosai_keiyaku_name
                paramMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);             // construction_code
                paramMap.Put("construction_name", CurrentCondition.SelectedConstructionName);             // construction_name
                paramMap.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);       // prime_kyosai_keiyaku_code
                paramMap.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);      // prime_branch_code
                paramMap.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);      // prime_kyosai_keiyaku_name
                paramMap.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
                paramMap.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
                paramMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);            // first_kyosai_keiyaku_code
                paramMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);               // first_branch_code
                paramMap.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);           // first_kyosai_keiyaku_name
                paramMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);            // upper_kyosai_keiyaku_code
                paramMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);               // upper_branch_code
                paramMap.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);           // upper_kyosai_keiyaku_name
                paramMap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);                 // cutoff_date
                paramMap.Put("report_type", CurrentCondition.SelectedConstructionReportType);
                paramMap.Put("password", "");
                paramMap.Put("FOLDER_NAME", CurrentCondition.OutputDirPath);
                paramMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);               // 共済契約者コード
                paramMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);                   // 共済契約者枝番
                paramMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);        // 工事コード
                paramMap.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);   // 搬入店電子申請状況

                // The send period, reporting date, creation time and cutoff month come from the
                // caller's map; the other values come from CurrentCondition.
                paramMap.Put("SendStartDate", objMap.Get("SendStartDate"));
                paramMap.Put("SendEndDate", objMap.Get("SendEndDate"));
                paramMap.Put("reporting_date", objMap.Get("reporting_date"));
                paramMap.Put("CREATED_AT", objMap.Get("CREATED_AT"));
                paramMap.Put("working_year_month_cutoff_date", objMap.Get("working_year_month_cutoff_date"));

                paramMap.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);            // 一次会社の工事コード

                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                paramReturnValue = modelForOutput.GenerateFile(CurrentCondition.CurrentDbControl, paramMap);

                // A nonzero code is turned into an exception so the catch can roll back and map
                // it: EventVaryTechnicianId and EventOverTotalStamps get their own events, and any
                // other code becomes ErrorOutputFile.
                if (paramReturnValue != 0) throw new Exception(paramReturnValue.ToString());

                // 対象人数と届出印数が０のときは届出ファイルを作らないので、カウントを保持しておく
                if (0 < modelForOutput.GetCountOfCreatedCsvFiles())
                    returnCounter += 1;

                CurrentCondition.CurrentDbControl.CommitTransaction();

            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                NLogger.Error(exp.Message);
                NLogger.Error(exp.StackTrace);

                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // Exceptions that did not come from the GenerateFile check leave paramReturnValue
                // at 0 and so end in ErrorOutputFile.
                if (paramReturnValue == EventVaryTechnicianId)
                {
                    // イベント分岐先で「技術者番号変更」表示用処理に持っていくこと
                    EventDelegation(EventVaryTechnicianId);
                }
                else if (paramReturnValue == EventOverTotalStamps)
                {
                    // 総印数エラーメッセージ
                    EventDelegation(EventOverTotalStamps);
                }
                else
                {
                    // 失敗イベント
                    EventDelegation(ErrorOutputFile);
                }
                // Returning here skips zipping, the ZipFileList update and the minimum wait, so a
                // failed export reports at once.
                return;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            SpecialZipSplitTypeEnum specialZipSplitType = SpecialZipSplitTypeEnum.None;
            //-----
            //TEMPに保存されているファイルを全て圧縮する
            //-----
            if (0 < returnCounter)
            {
                if (IsSpecialZipSplit == false)
                {
                    paramReturnValue = modelForOutput.ExecuteOutputZipFile();
                }
                else
                {
                    // zip分割処理を行う
                    paramReturnValue = modelForOutput.ExecuteOutputZipFileForSpecialZipSplit();

                    // zip分割後、作業スペースに生成されたファイルが存在しているか確認する
                    DirectoryInfo dirBefore = new DirectoryInfo(modelForOutput.TempFolderOfBeforeAmendmentDate);
                    DirectoryInfo dirAfter = new DirectoryInfo(modelForOutput.TempFolderOfAfterAmendmentDate);
                    // The classification reads the file counts of both folders: both empty gives
                    // None, both filled gives Both, only the after folder filled gives AfterOnly,
                    // and only the before folder filled gives BeforeOnly.
                    if (dirBefore.GetFiles().Length == 0 && dirAfter.GetFiles().Length == 0)
                    {
                        specialZipSplitType = SpecialZipSplitTypeEnum.None;
                    }
                    else if (dirBefore.GetFiles().Length != 0 && dirAfter.GetFiles().Length != 0)
                    {
                        specialZipSplitType = SpecialZipSplitTypeEnum.Both;
                    }
                    else if (dirBefore.GetFiles().Length == 0)
                    {
                        specialZipSplitType = SpecialZipSplitTypeEnum.AfterOnly;
                    }
                    else if (dirAfter.GetFiles().Length == 0)
                    {
                        specialZipSplitType = SpecialZipSplitTypeEnum.BeforeOnly;
                    }
                }
            }

            // 作成されたzipのファイルの一覧をフォームに返す
            ZipFileList = modelForOutput.ZipFileList;

            int waitMsec = 1000;             // 1.0秒間空ける
            // データベースアクセスを実施した時間を引く
            DateTime end = DateTime.Now;        // End time
            TimeSpan timeSpan = end.Subtract(start);
            int msec = waitMsec - (int)timeSpan.TotalMilliseconds;
            // Same one-second padding as the save, taken from the start of the whole export,
            // including the zip step.
            if (msec > 0) Thread.Sleep(msec);

            // A run with no CSV reports EventNoFileCreated even though GenerateFile returned 0;
            // otherwise the zip result decides between success and ErrorOutputFile carrying the
            // code.
            if (returnCounter == 0)
            {
                EventDelegation(EventNoFileCreated);    // ファイルなしイベント
            }
            else if (paramReturnValue == 0)
            {
                // 成功イベント
                if (IsSpecialZipSplit == false)
                {
                    EventDelegation(EventGenerateDenshiDifferencialCsvDone);
                }
                else
                {
                    EventDelegation(EventGenerateDenshiDifferencialCsvSpecialZipSplitDone, ((int)specialZipSplitType).ToString());
                }
            }
            else
            {
                // 失敗イベント
                EventDelegation(ErrorOutputFile, paramReturnValue.ToString());
            }
        }

        #endregion

        /// <summary>
        /// 一時作業ワークから総労働者数、総届出印数、絞込後の労働者数、絞込後の届出印数、会社数を取得する
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">一時作業ワーク作成用の情報</param>
        private static void GetCountOfWorkersAndStamps(SqliteController.DbControl dbControl, HashMap map, out int countOfTotalWorkers, out int countOfTotalStamps, out int countOfFilteredWorkers, out int countOfFilteredStamps, out int countOfFilteredCompanies)
        {
            DataTable dt = new WorkingHistoryModel().GetCountOfWorkersAndStamps(dbControl, map);
            countOfTotalWorkers = 0;
            countOfTotalStamps = 0;
            countOfFilteredWorkers = 0;
            countOfFilteredStamps = 0;
            countOfFilteredCompanies = 0;
            if (0 < dt.Rows.Count)
            {
                DataRow dr = dt.Rows[0];
                countOfTotalWorkers = CommonTools.DbNullToZero(dr["count_of_total_workers"]);
                countOfTotalStamps = CommonTools.DbNullToZero(dr["count_of_total_stamps"]);
                countOfFilteredWorkers = CommonTools.DbNullToZero(dr["count_of_filtered_workers"]);
                countOfFilteredStamps = CommonTools.DbNullToZero(dr["count_of_filtered_stamps"]);
                countOfFilteredCompanies = CommonTools.DbNullToZero(dr["count_of_filtered_companies"]);
            }
        }
    }
}
