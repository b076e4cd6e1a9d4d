/*
 * Lists construction sites for an export form and writes their electronic report files on
 * background threads. FilterData runs one of two model searches and drops sites that have no
 * construction tree under the reporting company. It then stores the table and its row count in Map
 * for the view. OutputFile walks the grid rows named by Map's SELECTED_LIST, switches
 * CurrentCondition to each site, generates its files inside a transaction and zips the results.
 * Both paths report progress and outcome through EventDelegation codes. They also change the
 * shared CurrentCondition and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using NLog;
using BrisaTra;
using HashMap = RensaRix.Define.HashMap;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// View model behind the export form; it keeps the selected output mode, password and folder,
    /// the Map of search and selection values, and the grid whose row indices the selection refers
    /// to.
    /// </summary>
    public class MikanyuContractorDenshiFileExportFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Codes handed to EventDelegation for the view; 9005 and 9006 are also compared against
        /// GenerateFile's return value, so the model's error code doubles as the event code.
        /// </summary>
        public const int EventFileGenerationDone = 1;
        public const int EventShownProgressBar = 10;
        public const int EventShownProgressBarMessage = 11;
        public const int EventCloseProgressBar = 12;
        public const int ErrorOutputFile = 3006;
        public const int ErrorFolderPermissionError = 3009;

        public const int EventShowData = 101;
        public const int EventShowProgressBarOnLoading = 102;
        public const int EventNoDataFound = 103;
        public const int EventShowProgressBarOnCreateWorkingReportCSV = 401;
        public const int EventShowProgressBarOnCreateConstructionInfoCSV = 402;

        public const int EventNoFileCreated = 16;
        public const int EventVaryTechnicianId = 9005;
        public const int EventOverTotalStamps = 9006;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Values compared with OutputOperationType; any value other than the construction-info one
        /// takes the working-report branches below.
        /// </summary>
        public const string OutputOperationTypeWorkingReportCSV = "workingReport";
        public const string OutputOperationTypeConstructionInfoCSV = "constructionInfo";

        public string OutputOperationType { get; set; }
        public string Password { get; set; }
        public string SelectedOutputFolderName { get; set; }
        /// <summary>
        /// Shared parameter bag: callers supply keys such as kyosai_keiyaku_code, branch_code,
        /// SendStartDate, SendEndDate, CREATED_AT and SELECTED_LIST (a List&lt;int&gt; of grid row
        /// indices), and FilterData and GetInitData write DataTableObject1 and RowCount1 back into
        /// it.
        /// </summary>
        public HashMap Map { get; set; }
        /// <summary>
        /// Row indices from SELECTED_LIST index into this grid, and each row's DataBoundItem is
        /// cast to DataRowView, so it must be bound to a DataTable view.
        /// </summary>
        public DataGridView GridConstructionList { get; set; }

        public MikanyuContractorDenshiFileExportFormViewModel()
        {
            Map = new HashMap();
            // The model receives the base class's CurrentCondition at construction and shares it
            // with this view model.
            _model = new MikanyuContractorDenshiFileExportFormModel(CurrentCondition);
        }

        private readonly MikanyuContractorDenshiFileExportFormModel _model;
        /// <summary>
        /// Shared by EventFilteringData and EventOutputFile; each start overwrites the reference to
        /// the previous thread.
        /// </summary>
        private Thread _Thread;

        public void EventFilteringData()
        {
            // Background thread so a running search does not keep the process alive once the
            // foreground threads end.
            _Thread = new Thread(RunFilterData);
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        private void RunFilterData()
        {
            FilterData();
        }

        /// <summary>
        /// Results come back through Map and events rather than a return value: RowCount ends as -1
        /// on any exception, 0 when nothing survives the filter, otherwise the remaining row count.
        /// </summary>
        public void FilterData()
        {
            EventDelegation(EventShowProgressBarOnLoading);
            var startDatetime = DateTime.Now;
            var RowCount = 0;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                DataTable retTable;
                // The search used depends on the output mode; any other mode value runs the
                // working-report search.
                if (OutputOperationType == OutputOperationTypeConstructionInfoCSV)
                {
                    retTable = _model.SearchConstructionListForConstructionInfo(
                        CurrentCondition.CurrentDbControl,
                        Map);
                }
                else
                {
                    retTable = _model.SearchConstructionListForWorkingReport(
                        CurrentCondition.CurrentDbControl,
                        Map);
                }
                CurrentCondition.CurrentDbControl.CloseDb("");

                // The loop below switches the selected construction on CurrentCondition for every
                // row, so the current state is saved first.
                CurrentCondition.SaveInstance();

                // Indices of rows to drop are collected first because removing rows while
                // enumerating retTable.Rows would break the foreach.
                var erraseList = new List<int>();
                var erraseCount = 0;
                foreach (DataRow dr in retTable.Rows)
                {
                    //建設現場が削除されてないかチェック
                    CurrentCondition.SetConstructionMainInformation(
                        dr["kyosai_keiyaku_code"].ToString(),
                        dr["branch_code"].ToString(),
                        dr["construction_code"].ToString(),
                        "", "", "", "", "", "", "", "", "", "", ""
                    );
                    // Persists the switched condition before the tree lookup, which reads the
                    // reporting company keys from CurrentCondition.
                    ChangeAttachFileAndSaveToXml();

                    CurrentCondition.CurrentDbControl.OpenDb("");

                    var map = new HashMap();
                    map.Put("construction_code", dr["construction_code"].ToString());
                    map.Put("first_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("first_branch_code", CurrentCondition.ReportingCompanyBranchCode);
                    var constructionTree = _model.SearchConstructionTree(CurrentCondition.CurrentDbControl, map);
                    // A site with no tree rows under the reporting company as first-level
                    // contractor is marked for removal by its position in the table.
                    if (constructionTree.Rows.Count == 0) erraseList.Add(erraseCount);

                    // The registered_at value is reformatted in place so the grid shows the
                    // converted string.
                    dr["registered_at"] = Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true);

                    erraseCount += 1;
                }
                // Indices are ascending, so removing from the end keeps the earlier ones valid;
                // with five rows and marks [1, 3], row 3 goes first and then row 1.
                for (var i = erraseList.Count - 1; 0 <= i; i--)
                {
                    retTable.Rows.RemoveAt(erraseList[i]);
                }

                //ここで現場の個数をカウント
                RowCount = retTable.Rows.Count;

                Map.Put("DataTableObject1", retTable);
                Map.Put("RowCount1", retTable.Rows.Count.ToString());
               
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                // Negative count marks failure, so the finally block raises ErrorOutputFile
                // instead of EventShowData.
                RowCount = -1;
            }
            finally
            {
                // This runs even when the search throws, so the database is closed and the
                // condition is restored on every path. A failed search (RowCount -1) raises
                // ErrorOutputFile instead of EventShowData, which the view reports as an error.
                CurrentCondition.CurrentDbControl.CloseDb("");
                LoadCurrentConditionAndAttach();
                // Pads the run to at least 1000 ms; a search taking 350 ms sleeps another 650 ms,
                // one taking 1200 ms does not sleep.
                var proc = 1000;
                var processingTime = (int)DateTime.Now.Subtract(startDatetime).TotalMilliseconds;
                var wait = proc - processingTime;
                if (0 < wait)
                {
                    //進捗バーのメッセージが見えなく一瞬で消えてしまうことがあるため、最低１秒間のインターバルを設ける
                    Thread.Sleep(wait);
                }
                EventDelegation(RowCount < 0 ? ErrorOutputFile : EventShowData);
                // With zero rows the view still gets EventShowData for the empty table, followed
                // by EventNoDataFound.
                if (RowCount == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }

        /// <summary>
        /// form load時のデータソース用テーブルを作成する
        /// </summary>
        public void GetInitData()
        {
            // Builds an empty table with the columns the grid expects, so the form can bind before
            // any search runs; "selected" is the only bool column.
            var retTable = new DataTable();
            retTable.Columns.Add("construction_code", typeof(string));
            retTable.Columns.Add("construction_name", typeof(string));
            retTable.Columns.Add("construction_name_alias", typeof(string));
            retTable.Columns.Add("cutoff_date", typeof(string));
            retTable.Columns.Add("registered_at", typeof(string));
            retTable.Columns.Add("construction_starting_date  ", typeof(string));
            retTable.Columns.Add("construction_completion_date", typeof(string));
            retTable.Columns.Add("report_type", typeof(string));
            retTable.Columns.Add("construction_name_disp", typeof(string));
            retTable.Columns.Add("cutoff_date_disp", typeof(string));
            retTable.Columns.Add("selected", typeof(bool));
            retTable.Columns.Add("multiple_construction_aggregation_status", typeof(string));
            retTable.Columns.Add("multiple_construction_aggregation_status_display", typeof(string));
            retTable.Columns.Add("application_construction_code", typeof(string));

            Map.Put("DataTableObject1", retTable);
            EventDelegation(EventShowData);
        }

        /// <summary>
        /// Returns true when the selected sites together have at least one unregistered worker or
        /// zero-stamp worker in the send period, and false on any database error.
        /// </summary>
        public bool FindNotRegisteredWorkerFromWorkingHistory()
        {
            var resultValue = 0;
            var hashMap = new HashMap();
            hashMap.Put("SelectedContractorKyosaiKeiyakuCode", Map.Get("kyosai_keiyaku_code"));
            hashMap.Put("SelectedContractorBranchCode", Map.Get("branch_code"));
            // Only constructions whose electronic_application_status is "Y" are counted.
            hashMap.Put("electronic_application_status", "Y");
            hashMap.Put("REPORT_START_DATE", Map.Get("SendStartDate"));
            hashMap.Put("REPORT_END_DATE", Map.Get("SendEndDate"));

            // CurrentCondition is switched to each selected row below and reloaded after the loop.
            CurrentCondition.SaveInstance();
            foreach (var rowNumber in (List<int>)Map.GetObject("SELECTED_LIST"))
            {
                var grvRow = GridConstructionList.Rows[rowNumber];
                var drv = (DataRowView)GridConstructionList.Rows[rowNumber].DataBoundItem;

                // Switches CurrentCondition to the row's site; construction_code is then also read
                // from the grid cell of the same row.
                ChangeConstructionFromGridViewRow(drv.Row);
                hashMap.Put("construction_code", Util.DbNullToStringEmpty(grvRow.Cells["construction_code"].Value));

                try
                {
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // Both counts are added across all sites; for example, two unregistered
                    // workers at one site and none elsewhere give 2, so the method returns true.
                    resultValue += _model.SearchNotRegisteredWorker(CurrentCondition.CurrentDbControl, hashMap);
                    resultValue += _model.SearchZeroStampWorker(CurrentCondition.CurrentDbControl, hashMap);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                    // Returns before LoadInstance, so the condition remains switched to the site
                    // that failed.
                    return false;
                }
                finally
                {
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
            }
            CurrentCondition.LoadInstance();
            ChangeAttachFileAndSaveToXml();

            // Strictly positive total means at least one problem worker was found.
            return (0 < resultValue);
        }

        /// <summary>
        /// Copies one grid row's site keys, names, dates, cutoff day, report type and application
        /// code into CurrentCondition and persists it; the row must contain every column named here
        /// or the indexer throws.
        /// </summary>
        public void ChangeConstructionFromGridViewRow(DataRow row)
        {
            // DBNull.Value.ToString() already yields an empty string, so null cells become ""
            // before the DbNullToStringEmpty call.
            var kyosai_keiyaku_code = Util.DbNullToStringEmpty(row["kyosai_keiyaku_code"].ToString());
            var branch_code = Util.DbNullToStringEmpty(row["branch_code"].ToString());
            var construction_code = Util.DbNullToStringEmpty(row["construction_code"].ToString());
            var construction_name = Util.DbNullToStringEmpty(row["construction_name"].ToString());
            var construction_name_alias = Util.DbNullToStringEmpty(row["construction_name_alias"].ToString());
            var construction_starting_date = Util.DbNullToStringEmpty(row["construction_starting_date"].ToString());
            var construction_completion_date = Util.DbNullToStringEmpty(row["construction_completion_date"].ToString());
            var cutoffDay = Util.DbNullToStringEmpty(row["cutoff_date"].ToString());
            var reportType = Util.DbNullToStringEmpty(row["report_type"].ToString());
            var application_construction_code = Util.DbNullToStringEmpty(row["application_construction_code"].ToString());
            // The row's contractor keys are passed twice, once as the construction keys and again
            // further down, while the reporting company values and selected icon are carried over
            // from the current condition; "Y" is fixed for every row.
            CurrentCondition.SetConstructionAllInformation(
                kyosai_keiyaku_code,
                branch_code,
                construction_code,
                "",
                "",
                construction_name,
                construction_name_alias,
                construction_starting_date,
                construction_completion_date,
                cutoffDay,
                reportType,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                CurrentCondition.ReportingCompanyCompanyNameAlias,
                kyosai_keiyaku_code,
                branch_code,
                "",
                "",
                "Y",
                CurrentCondition.SelectedConstructionIcon ,
                application_construction_code,
                "",
                "",
                ""
            );
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// Stores the chosen output folder on CurrentCondition and persists it immediately.
        /// </summary>
        public void UpdateCurrentCondition(string outputDirPath)
        {
            CurrentCondition.OutputDirPath = outputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// Runs OutputFile on a background thread; progress and the result reach the view only
        /// through EventDelegation.
        /// </summary>
        public void EventOutputFile()
        {
            _Thread = new Thread(OutputFile);
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        /// <summary>
        /// On a failed write check the view gets ErrorFolderPermissionError before false is
        /// returned, so callers only need to stop.
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            if (CanWriteFile(folderPath) == false)
            {
                EventDelegation(ErrorFolderPermissionError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the stored password for this user and the "DenshiFileExport" function id, or an
        /// empty string when the password is set to change each time or the lookup throws.
        /// </summary>
        public string LoadPassword()
        {
            var retVal = "";
            // In "EachTime" mode the database is not opened at all.
            if (CurrentCondition.PasswordChange == "EachTime")
            {
                return retVal;
            }
            var kinou_id = "DenshiFileExport";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("DenshiFileExportFormViewModel.LoadPassword()");
                string passwordInfo;
                // The extra passwordInfo output is received but not used here.
                retVal = _model.GetPassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, kinou_id, out passwordInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("DenshiFileExportFormViewModel.LoadPassword()");
            }
            return retVal;
        }

        /// <summary>
        /// Saves the password in its own transaction; on failure the transaction is rolled back,
        /// the error is only logged, and the caller is not told.
        /// </summary>
        public void SavePassword(string password)
        {
            var kinou_id = "DenshiFileExport";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                _model.SavePassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, kinou_id, password);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }


        /// <summary>
        /// Stops at the first selected site for which the reporting company has no CCUS company ID
        /// or the construction has no site ID. An exception is also reported as true, so the
        /// caller treats a failed check like a hit.
        /// </summary>
        public bool CheckSiteIdByConstruction()
        {
            // False unless a check finds a missing ID or throws; an empty selection leaves it
            // false.
            var retValue = false;

            try
            {
                // Each pass builds a fresh map, first with the reporting company keys for the
                // company-ID check.
                foreach (var rowNumber in (List<int>)Map.GetObject("SELECTED_LIST"))
                {
                    var map = new HashMap();
                    map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

                    // The company check uses the same reporting company keys on every pass, so a
                    // missing company ID is found on the first selected row.
                    retValue = CheckCcusCompanyId(map);
                    if (retValue)break;

                    // 未加入元請の工事は元請のキーで登録されているので、一覧の工事のキーで現場IDを調べる
                    var drv = (DataRowView)GridConstructionList.Rows[rowNumber].DataBoundItem;
                    map.Put("kyosai_keiyaku_code", Util.DbNullToStringEmpty(drv.Row["kyosai_keiyaku_code"]));
                    map.Put("branch_code", Util.DbNullToStringEmpty(drv.Row["branch_code"]));
                    map.Put("construction_code", Util.DbNullToStringEmpty(drv.Row["construction_code"]));

                    // The construction keys from the grid row replace the reporting company keys
                    // before the site-ID check.
                    retValue = IsSiteIdMissing(map);
                    if (retValue)break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// Returns a map with branch_business_code and branch_business_name from the first row for
        /// the reporting company, or an empty map when there are no rows or the search throws.
        /// </summary>
        public HashMap SearchReporterBranchBusinessInfo()
        {
            var resultMap = new HashMap();
            const int primary_company_all_row = 0;
            try
            {
                var map = new HashMap();
                map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                CurrentCondition.CurrentDbControl.OpenDb("");
                var retTable = _model.SearchBranchBusinessInfo(
                                   CurrentCondition.CurrentDbControl,
                                   map
                                   );

                // Count greater than 0 means a first row exists; the constant is both the minimum
                // count and the row index read.
                if (retTable.Rows.Count > primary_company_all_row)
                {
                    resultMap.Put("branch_business_code", retTable.Rows[primary_company_all_row]["branch_business_code"].ToString());
                    resultMap.Put("branch_business_name", retTable.Rows[primary_company_all_row]["branch_business_name"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return resultMap;
        }

        /// <summary>
        /// Generates files for each selected site into a CREATED_AT-named work folder under the
        /// chosen output folder, zips them, deletes the work folder and raises one final event; the
        /// first site whose generation fails ends the run early.
        /// </summary>
        private void OutputFile()
        {
            var startDatetime = DateTime.Now;
            // The progress bar message depends on the output mode; any mode other than
            // construction info shows the working-report one.
            if (OutputOperationType == OutputOperationTypeConstructionInfoCSV)
            {
                EventDelegation(EventShowProgressBarOnCreateConstructionInfoCSV);
            }
            else
            {
                EventDelegation(EventShowProgressBarOnCreateWorkingReportCSV);
            }

            // errorCode carries GenerateFile's result into the catch block and later the zip
            // result; zipErrorCode keeps the first non-zero per-site zip result.
            int errorCode = 0;
            int zipErrorCode = 0;
            int fileCreateCount = 0;

            // The loop switches CurrentCondition to every selected site, and each exit path calls
            // LoadInstance before saving.
            CurrentCondition.SaveInstance();

            var FolderName = Map.Get("CREATED_AT");
            // CreateDirectory also returns the folder if it already exists; its full path becomes
            // OutputDirPath for the generation step.
            var dir = Directory.CreateDirectory(Path.Combine(SelectedOutputFolderName, FolderName));
            _model.ClearWorkSpace(CurrentCondition, true);
            CurrentCondition.OutputDirPath = dir.FullName;

            foreach (var rowNumber in (List<int>)Map.GetObject("SELECTED_LIST"))
            {
                var drv = (DataRowView)GridConstructionList.Rows[rowNumber].DataBoundItem;
                ChangeConstructionFromGridViewRow(drv.Row);

                var map = new HashMap();

                try
                {
                    // Construction-info output clears the workspace before each site, since every
                    // site is zipped on its own after generation.
                    if (OutputOperationType == OutputOperationTypeConstructionInfoCSV)
                    {
                        _model.ClearWorkSpace(CurrentCondition, true);
                    }

                    map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
                    map.Put("OutputOperationType", OutputOperationType);
                    map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                    map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
                    map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
                    map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                    map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                    map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
                    map.Put("report_type", CurrentCondition.SelectedConstructionReportType);
                    map.Put("password", Password);
                    map.Put("FOLDER_NAME", CurrentCondition.OutputDirPath);
                    map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
                    map.Put("SendStartDate", Map.Get("SendStartDate"));
                    map.Put("SendEndDate", Map.Get("SendEndDate"));
                    map.Put("reporting_date", Map.Get("reporting_date"));
                    map.Put("CREATED_AT", Map.Get("CREATED_AT"));
                    // The application construction code is taken from the grid row rather than
                    // from CurrentCondition.
                    map.Put("application_construction_code", drv.Row["application_construction_code"].ToString());

                    // Step names are passed as progress bar messages so the view can show where
                    // the run is.
                    EventDelegation(EventShownProgressBarMessage, "OpenDB");
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    CurrentCondition.CurrentDbControl.BeginTransaction();

                    EventDelegation(EventShownProgressBarMessage, "Start Generation");
                    // A non-zero return is turned into an exception, so rollback and error
                    // reporting happen only in the catch block.
                    errorCode = _model.GenerateFile(CurrentCondition.CurrentDbControl, map);
                    if (errorCode != 0)
                    {
                        throw new Exception(errorCode.ToString());
                    }

                    // A site counts only if generation left at least one CSV; sites that succeed
                    // with nothing to report are not counted.
                    if (0 < _model.GetCountOfCreatedCsvFiles())
                    {
                        fileCreateCount += 1;
                    }

                    CurrentCondition.CurrentDbControl.CommitTransaction();
                    EventDelegation(EventShownProgressBarMessage, "Transaction Done");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                    CurrentCondition.CurrentDbControl.RollbackTransaction();

                    // When GenerateFile failed, errorCode still holds its value, so 9005 and 9006
                    // raise their own events and every other failure raises ErrorOutputFile.
                    if (errorCode == EventVaryTechnicianId)
                    {
                        EventDelegation(EventVaryTechnicianId);
                    }
                    else if (errorCode == EventOverTotalStamps)
                    {
                        EventDelegation(EventOverTotalStamps);
                    }
                    else
                    {
                        EventDelegation(ErrorOutputFile);
                    }
                    // The work folder is removed with a non-recursive delete before the condition
                    // is restored and the method returns.
                    if (Directory.Exists(dir.FullName))
                    {
                        Directory.Delete(dir.FullName);
                    }

                    CurrentCondition.LoadInstance();
                    CurrentCondition.OutputDirPath = SelectedOutputFolderName;
                    ChangeAttachFileAndSaveToXml();
                    return;
                }
                finally
                {
                    // Runs on success and failure, so the database is closed before the next site
                    // or the early return.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
                if (OutputOperationType == OutputOperationTypeConstructionInfoCSV)
                {
                    // The zip is written to the user's folder, not the work folder. With several
                    // sites, the first failing zip result is kept in zipErrorCode.
                    CurrentCondition.OutputDirPath = SelectedOutputFolderName;
                    errorCode = _model.ExecuteOutputZipFile(map);
                    if (zipErrorCode == 0) zipErrorCode = errorCode;
                }
            }

            // Working-report output is zipped once for all sites after the loop, and only if some
            // site produced a CSV.
            if (OutputOperationType != OutputOperationTypeConstructionInfoCSV && 0 < fileCreateCount)
            {
                CurrentCondition.OutputDirPath = SelectedOutputFolderName;
                var paramMap = new HashMap();
                paramMap.Put("password", Password);
                paramMap.Put("CREATED_AT", Map.Get("CREATED_AT"));
                errorCode = _model.ExecuteOutputZipFile(paramMap);
            }
            // In construction-info mode the first failing zip result overrides the last errorCode.
            if (zipErrorCode != 0) errorCode = zipErrorCode;

            _model.ClearWorkSpace(CurrentCondition, true);
            // Recursive delete removes the work folder and whatever generation left in it.
            Directory.Delete(dir.FullName, true);

            // Same minimum 1000 ms display time as in FilterData, measured from the start of the
            // output run.
            var proc = 1000;
            var processingTime = (int)DateTime.Now.Subtract(startDatetime).TotalMilliseconds;
            var wait = proc - processingTime;
            if (0 < wait)
            {
                //進捗バーのメッセージが見えなく一瞬で消えてしまうことがあるため、最低１秒間のインターバルを設ける
                Thread.Sleep(wait);
            }

            // No created files wins over any error code: a run with three sites and zero CSVs
            // raises EventNoFileCreated even if the zip step failed.
            if (fileCreateCount == 0)
            {
                EventDelegation(EventNoFileCreated);
            }
            else if (errorCode == 0)
            {
                EventDelegation(EventFileGenerationDone);
            }
            else
            {
                EventDelegation(ErrorOutputFile, errorCode.ToString());
            }

            // Restores the condition saved before the loop and points OutputDirPath back at the
            // user's folder before persisting it.
            CurrentCondition.LoadInstance();
            CurrentCondition.OutputDirPath = SelectedOutputFolderName;
            ChangeAttachFileAndSaveToXml();
        }
    }
}
