/*
 * Lists and deletes branch business records for the current reporting company on a Windows Forms
 * list screen. FilterData runs on a background thread and reads the list through the model. It
 * stores the table and its row count in Map and tells the view the outcome through EventDelegation
 * codes. Deletion takes two calls: DeleteSelectedConstruction checks the row indexes stored in Map
 * under SELECTED_LIST and asks for confirmation. ExecuteDeleteBranchBusinessPhysically then checks
 * that no construction record uses the selected codes before deleting them in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using NLog;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2207
{
    public class BranchBusinessListFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Message codes for the delete flow, passed to EventDelegation so the view can show the
        /// matching dialog.
        /// </summary>
        public const int InfoRefreshDataGrid = 1;
        public const int ConfirmDeleteBranchBusiness = 2;
        public const int WarnNoBranchBusinessSelected = 3;
        public const int DeleteBranchBusinessDone = 4;
        public const int DeleteBranchBusinessFailed = 5;

        /// <summary>
        /// Loading codes raised by FilterData; they start at 101 so they do not overlap the message
        /// codes above.
        /// </summary>
        public const int EventShowData = 101;
        public const int EventShowProgressBarOnLoading = 102;
        public const int EventNoDataFound = 103;
        public const int EventSearchFailure = 104;

        private readonly BranchBusinessListFormModel _model;
        /// <summary>
        /// Shared with the view: the view supplies SELECTED_LIST as a List&lt;int&gt; of grid row
        /// indexes, and FilterData fills DataTableObject1 and RowCount1.
        /// </summary>
        public HashMap Map { get; }
        private Thread _filteringThread;

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        public BranchBusinessListFormViewModel()
        {
            Map = new HashMap();
            _model = new BranchBusinessListFormModel();
        }

        /// <summary>
        /// （画面項目制御処理）タイミング「フォームロード後」画面項目制御
        /// </summary>
        public void EventFilteringData()
        {
            // IsBackground lets the process exit while the search is still running.
            _filteringThread = new Thread(FilterData) {IsBackground = true};
            _filteringThread.Start();
        }

        public void DeleteSelectedConstruction()
        {
            // The cast expects the view to have stored a List<int>; an empty list raises the
            // warning instead of the confirmation. This method only raises events and deletes
            // nothing.
            var selectedList = (List<int>) Map.GetObject("SELECTED_LIST");
            if (selectedList.Count == 0)
            {
                EventDelegation(WarnNoBranchBusinessSelected);
                return;
            }

            EventDelegation(ConfirmDeleteBranchBusiness);
        }

        public void ExecuteDeleteBranchBusinessPhysically(DataGridView grid)
        {
            // CheckBranchBusinessCodeUsed overwrites CurrentCondition fields and its DB control,
            // so the state is saved here and LoadInstance restores it in the finally block.
            CurrentCondition.SaveInstance();
            var selectedList = (List<int>) Map.GetObject("SELECTED_LIST");
            var count = 0;
            try
            {
                // When a selected code is still in use, the check has already shown its warning
                // and returns false, so nothing is deleted and count stays 0.
                if (CheckBranchBusinessCodeUsed(grid, selectedList))
                {
                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    foreach (var index in selectedList)
                    {
                        var row = grid.Rows[index];
                        var branchBusinessCode = BrisaTra.Util.DbNullToStringEmpty(row.Cells["branch_business_code"].Value);
                        // This is read after the check, so it holds the value the check last set,
                        // and the deletes run through the DB control that AttachDbControl
                        // returned.
                        var kyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                        var conditionMap = new HashMap();
                        conditionMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                        conditionMap.Put("branch_business_code", branchBusinessCode);
                        _model.DeleteBranchBusinessPhysically(CurrentCondition.CurrentDbControl, conditionMap);
                        // Counts delete calls that returned; for example, three selected rows give
                        // a count of 3 for the action history.
                        count++;
                    }
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);
                // Any exception, including one from OpenDb, rolls back the transaction and raises
                // the failure message.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(DeleteBranchBusinessFailed);
            }
            finally
            {
                // Runs on every path, even when the check returned false, followed by restoring
                // CurrentCondition and saving the attach file.
                CurrentCondition.CurrentDbControl.CloseDb();
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

            // The history entry and the done message need at least one completed delete call; a
            // failed check leaves count at 0.
            if (count > 0)
            {
                AddActionHistoryDeleteBranchBusiness(count);
                EventDelegation(DeleteBranchBusinessDone);
            }
        }

        /// <summary>
        /// （検索処理）「事業所一覧」取得
        /// </summary>
        private void FilterData()
        {
            // The progress bar is shown before the query starts.
            EventDelegation(EventShowProgressBarOnLoading);
            var forStartTime = DateTime.Now;
            var searchFailed = false;
            try
            {
                // 検索処理に必要な情報
                CurrentCondition.CurrentDbControl.OpenDb();

                // SQL実行
                var conditionMap = new HashMap();
                // Limits the list to the reporting company's contract code and branch code.
                conditionMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                conditionMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                var dtContents = _model.SearchBranchBusinessList(CurrentCondition.CurrentDbControl, conditionMap);
                foreach (DataRow row in dtContents.Rows)
                {
                    // Replaces each registered_at value in place with its formatted string.
                    row["registered_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong( row["registered_at"].ToString(), true);
                }
                Map.Put("DataTableObject1", dtContents);
                // The count is stored as a string; both keys are set only on success, so after a
                // failure Map keeps any earlier values.
                Map.Put("RowCount1", dtContents.Rows.Count.ToString());
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);
                Console.WriteLine(exception);
                searchFailed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                // 画面表示後、事業所一覧取得完了までに最低１秒かかるようにする。
                var forElapsedTimeInMillis = 1000;
                var forEndTime = DateTime.Now;
                var forInterval = forEndTime.Subtract(forStartTime);
                // Pads the total time to at least 1000 ms: a 300 ms search sleeps 700 ms, and a
                // 1500 ms search is capped at 1000 by Min, giving 0, so the sleep is skipped.
                var forSleepTime = forElapsedTimeInMillis - (int) Math.Min(forInterval.TotalMilliseconds, forElapsedTimeInMillis);
                if (0 < forSleepTime)
                {
                    Thread.Sleep(forSleepTime);
                }

                // A failed search raises EventSearchFailure instead, which the view reports as an
                // error.
                EventDelegation(searchFailed ? EventSearchFailure : EventShowData);
            }
        }

        /// <summary>
        /// Returns true only when no selected code has a construction record under any company row
        /// that matches the current contract code; an empty company result also returns true.
        /// </summary>
        private bool CheckBranchBusinessCodeUsed(DataGridView grid, List<int> selectedList)
        {
            var result = false;
            CurrentCondition.CurrentDbControl.OpenDb();

            var condition = new HashMap();
            condition.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            // The company search opens and closes the DB on its own, before the per-company loop.
            var results = _model.SearchCompany(CurrentCondition.CurrentDbControl, condition);
            CurrentCondition.CurrentDbControl.CloseDb();

            foreach (DataRow company in results.Rows)
            {
                var kyosaiKeiyakuCode = company["kyosai_keiyaku_code"].ToString();
                var branchCode = company["branch_code"].ToString();
                // Points CurrentCondition at this company and reattaches the DB before its
                // construction queries; these writes remain after the method returns.
                CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, "", "", "", "", "", "", "", "", "", "", "", "");
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = kyosaiKeiyakuCode;
                CurrentCondition.ReportingCompanyBranchCode = branchCode;
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                    CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
                foreach (var index in selectedList)
                {
                    var row = grid.Rows[index];
                    var branchBusinessCode = BrisaTra.Util.DbNullToStringEmpty(row.Cells["branch_business_code"].Value);
                    var conditionMap = new HashMap();
                    conditionMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                    conditionMap.Put("branch_code", branchCode);
                    conditionMap.Put("branch_business_code", branchBusinessCode);
                    CurrentCondition.CurrentDbControl.OpenDb();
                    // Runs one query per selected row per company, so 2 companies and 3 rows make
                    // up to 6 queries, each opening and closing the DB.
                    var constructionDataTable = _model.SearchConstruction(CurrentCondition.CurrentDbControl, conditionMap);
                    CurrentCondition.CurrentDbControl.CloseDb();
                    if (constructionDataTable.Rows.Count > 0)
                    {
                        var branchBusinessName = BrisaTra.Util.DbNullToStringEmpty(row.Cells["branch_business_name"].Value);
                        ApplicationCommon.MessageBoxWarningOkOnly(string.Format(ApplicationCommon.GetMessageString("W0391"), branchBusinessCode, branchBusinessName));
                        // Stops at the first code in use, after warning with its code and name;
                        // result is still false here.
                        return result;
                    }
                }
            }

            result = true;
            return result;
        }
    }
}
