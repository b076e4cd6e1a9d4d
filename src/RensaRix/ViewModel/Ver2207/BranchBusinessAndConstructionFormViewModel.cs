/*
 * Runs the construction search for one branch business on a background thread and hands the
 * formatted result to the view through Map and numbered events. The caller puts
 * "branch_business_code" into Map, then calls EventFilteringData. FilterData raises the progress
 * event, queries with the reporting company's codes plus that business code, and stores the table
 * and its row count in Map. It then reformats the dates and adds a hyphenated code column.
 * Whatever the outcome, it closes the database, pads the run to about one second and raises a
 * result event.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using System;
using System.Data;
using System.Threading;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2207
{
    public class BranchBusinessAndConstructionFormViewModel : BaseViewModel
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        public HashMap Map { get; }

        /// 指定工事情報 - 絞り込みデータを表示する
        public const int EventShowData = 101;
        public const int EventShowProgressBarOnLoading = 102;
        public const int EventNoDataFound = 103;
        public const int EventSearchFailure = 104;

        private readonly BranchBusinessAndConstructionFormModel _model;

        private Thread _filteringThread;

        public BranchBusinessAndConstructionFormViewModel()
        {
            Map = new HashMap();
            _model = new BranchBusinessAndConstructionFormModel();
        }

        /// <summary>
        /// データフィルタ_ずれ込み
        /// </summary>
        public void EventFilteringData()
        {
            // A new background thread is started on each call, and the field keeps only the latest
            // one. Being a background thread, it does not keep the process alive on exit.
            _filteringThread = new Thread(FilterData)
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        /// <summary>
        /// データフィルタ_ずれ込み
        /// </summary>
        public void FilterData()
        {
            // Raised before any database work, so the view can show progress while the query runs
            // on this thread.
            EventDelegation(EventShowProgressBarOnLoading);
            var startTime = DateTime.Now;
            var rowCount = 0;
            try
            {
                // The connection is opened here and closed only in the finally block, so every
                // exit path closes it.
                CurrentCondition.CurrentDbControl.OpenDb();

                var hMap = new HashMap();
                hMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                hMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                hMap.Put("branch_business_code", Map.Get("branch_business_code"));

                // The business code is read from Map at call time. It must be put there before
                // EventFilteringData is called.
                var resultDt = _model.SearchConstruction(CurrentCondition.CurrentDbControl, hMap);
                // The extra column is added before the row loop, which fills it from
                // kyosai_keiyaku_code.
                resultDt.Columns.Add("KyosaiKeiyakuCodeDisplay");
                rowCount = resultDt.Rows.Count;

                // The table goes into Map before its rows are reformatted. Because Map holds the
                // same DataTable object, the view still sees the formatted dates and the filled
                // display column.
                Map.Put("DataTableObject1", resultDt);
                Map.Put("RowCount1", resultDt.Rows.Count.ToString());

                foreach (DataRow result in resultDt.Rows)
                {
                    // 日時系の書式変更を行っておく
                    result["construction_starting_date"] =
                        Util.FormatDateTimeStringChanger(result["construction_starting_date"].ToString());
                    result["construction_completion_date"] =
                        Util.FormatDateTimeStringChanger(result["construction_completion_date"].ToString());
                    // 協会けい約コードはハイフン付きで表示しておく
                    result["KyosaiKeiyakuCodeDisplay"] =
                        ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(result["kyosai_keiyaku_code"].ToString());
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                // -1 marks an exception, which is distinct from a genuine empty result of 0.
                rowCount = -1;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                const int thredSleepMs = 1000;
                var finishTime = DateTime.Now;
                var dt = finishTime.Subtract(startTime);
                // The one-second floor: a 300 ms search gives 1000 - 300 = 700 ms of sleep, while
                // a 1500 ms search gives -500 and no sleep.
                var thSleep = thredSleepMs - (int)dt.TotalMilliseconds;
                if (0 < thSleep)
                {
                    Thread.Sleep(thSleep);
                }
                // A failed search (rowCount -1) raises EventSearchFailure instead, which the view
                // reports as an error.
                EventDelegation(rowCount < 0 ? EventSearchFailure : EventShowData);

                // An empty result raises EventShowData first and then EventNoDataFound, so the
                // view gets both events in that order.
                if (rowCount == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }
    }
}
