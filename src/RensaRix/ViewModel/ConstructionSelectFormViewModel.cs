/*
 * Loads the construction list for a selection screen on a background thread, and copies the chosen
 * grid row into the shared condition state. EventFilteringData starts FilterConstructions, which
 * reads FilterWord and HiddenMode from Map, searches through the model and formats the rows. It
 * publishes the table as DataTableObject4 and its count as RowCount4, raising progress, display,
 * no-data or failure codes through EventDelegation. SelectRow later reads one grid row, writes its
 * values into the HashMapForCondition entry of Map and into CurrentCondition, saves, then raises
 * InfoCloseForm.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using NLog;

namespace RensaRix.ViewModel
{
    public class ConstructionSelectFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared with the screen in both directions: it supplies FilterWord, HiddenMode and
        /// HashMapForCondition, and receives the search result. SelectRow casts the
        /// HashMapForCondition entry, so that entry must already hold a HashMap.
        /// </summary>
        public HashMap Map { get; }
        /// <summary>
        /// FilterConstructions passes these codes to EventDelegation; SelectRow raises
        /// InfoCloseForm once the selection is stored.
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101;
        public const int EventShowData = 102;
        public const int EventNoDataFound = 109;
        public const int EventSearchFailure = 110;
        public const int InfoCloseForm = 2;

        private readonly ConstructionSelectFormModel _model;
        /// <summary>
        /// Holds only the latest filtering thread; a new call replaces the reference without
        /// waiting for an earlier thread.
        /// </summary>
        private Thread _filteringThread;

        public ConstructionSelectFormViewModel()
        {
            Map = new HashMap();
            _model = new ConstructionSelectFormModel();
        }

        /// <summary>
        /// Filter data by background thread
        /// </summary>
        public void EventFilteringData()
        {
            // As a background thread, a running search does not keep the process alive. Results
            // come back only through Map and the raised codes, not from this method.
            _filteringThread = new Thread(FilterConstructions) { IsBackground = true };
            _filteringThread.Start();
        }

        /// <summary>
        /// Set Value to map 
        /// </summary>
        /// <param name="map"></param>
        /// <param name="grid"></param>
        /// <param name="rowIndex"></param>
        public void SelectRow(HashMap map, DataGridView grid, int rowIndex)
        {
            // Each value is read by column name from the given row. A missing column throws, and a
            // cell whose Value is null makes ToString throw before anything is stored.
            string kyosaiKeiyakuCode = grid.Rows[rowIndex].Cells["kyosai_keiyaku_code"].Value.ToString();
            string branchCode = grid.Rows[rowIndex].Cells["branch_code"].Value.ToString();
            string kyosaiKeiyakuName = grid.Rows[rowIndex].Cells["kyosai_keiyaku_name"].Value.ToString();
            string companyNameAlias = grid.Rows[rowIndex].Cells["company_name_alias"].Value.ToString();

            string constructionCode = grid.Rows[rowIndex].Cells["construction_code"].Value.ToString();
            string constructionName = grid.Rows[rowIndex].Cells["construction_name"].Value.ToString();
            string constructionNameAlias = grid.Rows[rowIndex].Cells["construction_name_alias"].Value.ToString();
            string constructionStartingDate = grid.Rows[rowIndex].Cells["construction_starting_date"].Value.ToString();
            string constructionCompletionDate = grid.Rows[rowIndex].Cells["construction_completion_date"].Value.ToString();
            string cutoffDate = grid.Rows[rowIndex].Cells["cutoff_date"].Value.ToString();
            string reportType =  grid.Rows[rowIndex].Cells["report_type"].Value.ToString();
            string electronicApplicationStatus = grid.Rows[rowIndex].Cells["electronic_application_status"].Value.ToString();
            string constructionStatus =  grid.Rows[rowIndex].Cells["construction_status"].Value.ToString();
            // Both values are derived from the row's contract, branch and construction codes
            // rather than read from a grid cell.
            string selectedConstructionIcon = GetSelectedConstructionIcon(kyosaiKeiyakuCode, branchCode, constructionCode, false);
            string applicationConstructionCode = GetSelectedApplicationConstructionCode(kyosaiKeiyakuCode, branchCode, constructionCode, false);
            string branchBusinessCode = grid.Rows[rowIndex].Cells["branch_business_code"].Value.ToString();
            string jvStatus = grid.Rows[rowIndex].Cells["jv_status"].Value.ToString();
            string multipleConstructionAggregationStatu = grid.Rows[rowIndex].Cells["multiple_construction_aggregation_status"].Value.ToString();
            // The condition map is updated in place, so the screen holding the same map sees the
            // new values. The icon goes only to CurrentCondition, while construction status,
            // branch business code, jv status and aggregation status go only to this map.
            HashMap hashMapForCondition = ((HashMap)Map.GetObject("HashMapForCondition"));

            hashMapForCondition.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hashMapForCondition.Put("branch_code", branchCode);
            hashMapForCondition.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
            hashMapForCondition.Put("company_name_alias", companyNameAlias);
            hashMapForCondition.Put("construction_code", constructionCode);
            hashMapForCondition.Put("construction_name", constructionName);
            hashMapForCondition.Put("construction_name_alias", constructionNameAlias);
            hashMapForCondition.Put("construction_starting_date", constructionStartingDate);
            hashMapForCondition.Put("construction_completion_date", constructionCompletionDate);
            hashMapForCondition.Put("cutoff_date", cutoffDate);
            hashMapForCondition.Put("report_type", reportType);
            hashMapForCondition.Put("construction_status", constructionStatus);
            hashMapForCondition.Put("electronic_application_status", electronicApplicationStatus);
            hashMapForCondition.Put("branch_business_code", branchBusinessCode);
            hashMapForCondition.Put("jv_status", jvStatus);
            hashMapForCondition.Put("multiple_construction_aggregation_status", multipleConstructionAggregationStatu);
            hashMapForCondition.Put("application_construction_code", applicationConstructionCode);
            
            CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, constructionCode, kyosaiKeiyakuName,
                companyNameAlias, constructionName, constructionNameAlias, constructionStartingDate,
                constructionCompletionDate, cutoffDate, reportType, electronicApplicationStatus, selectedConstructionIcon,applicationConstructionCode);

            // The save and the close code come last, after both the map and CurrentCondition hold
            // the new construction.
            ChangeAttachFileAndSaveToXml();
            EventDelegation(InfoCloseForm);
            
        }

        private void FilterConstructions()
        {
            // Raised before the database is opened, so the progress bar covers the whole search.
            EventDelegation(EventShowProgressBarOnLoading);

            var now = DateTime.Now;
            int rowcount = 0;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The table is stored in Map before its rows are reformatted. Because the same
                // object is then edited in place, the screen reads the formatted values.
                var result = _model.SearchConstruction(CurrentCondition.CurrentDbControl,Map.Get("FilterWord"), Map.Get("HiddenMode"));
                rowcount = result.Rows.Count;
                result.Columns.Add("KyosaiKeiyakuCodeDisplay");
                Map.Put("DataTableObject4", result);
                Map.Put("RowCount4", result.Rows.Count.ToString());

                foreach (System.Data.DataRow item in result.Rows)
                {
                    // The date fields are rewritten as display strings. The added column gets the
                    // hyphenated contract code, and kyosai_keiyaku_code keeps its raw value.
                    item["construction_starting_date"] = BrisaTra.Util.FormatDateTimeStringChanger(item["construction_starting_date"].ToString(), true);
                    item["construction_completion_date"] = BrisaTra.Util.FormatDateTimeStringChanger(item["construction_completion_date"].ToString(), true);
                    item["imported_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong(item["imported_at"].ToString(), true);
                    item["registered_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong(item["registered_at"].ToString(), true);
                    item["KyosaiKeiyakuCodeDisplay"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(item["kyosai_keiyaku_code"].ToString());
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                // The exception is only logged, as an unhandled one would end the process on this
                // background thread. The finally block still closes the connection and raises the
                // failure event in place of the display events.
                rowcount = -1;
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened above is closed
                // either way.
                CurrentCondition.CurrentDbControl.CloseDb("");
                const int second = 1000;
                var endtime = DateTime.Now;
                var t3 = endtime.Subtract(now);
                // Pads the whole load to at least one second. A search taking 300 ms gives mm =
                // 700 and a 700 ms sleep; one taking 1500 ms gives -500 and no sleep.
                int mm = second - (int)t3.TotalMilliseconds;
                if(mm > 0 )
                    Thread.Sleep(mm);

                // A failed search has no table for the screen to show, so it raises the failure
                // event instead.
                EventDelegation(rowcount < 0 ? EventSearchFailure : EventShowData);
                // An empty result raises EventShowData first and then EventNoDataFound, so the
                // screen receives both.
                if (rowcount == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }
        /// <summary>
        /// One logger for the class, used here only to record search failures.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
    }
}
