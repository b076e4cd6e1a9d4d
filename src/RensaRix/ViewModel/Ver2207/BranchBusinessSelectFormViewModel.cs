/*
 * Loads the branch business list for the reporting company on a background thread and passes it to
 * the view through Map. EventFilteringData starts FilterData, which raises the progress event and
 * queries by the reporting company's kyosai keiyaku and branch codes. It rewrites each
 * registered_at value into display form and stores the table under "DataTableObject1". The
 * database is always closed, the run is padded to about one second, and exactly one result event
 * is raised.
 */
using System;
using System.Data;
using System.Threading;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2207
{
    public class BranchBusinessSelectFormViewModel : BaseViewModel
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        public HashMap Map { get; }

        /// 支店業務出力アイコンを選択 - 絞り込みデータを表示する
        public const int EventShowData = 101;
        public const int EventShowProgressBarOnLoading = 102;
        public const int EventNoDataFound = 103;
        public const int EventSearchFailure = 104;

        private readonly BranchBusinessSelectFormModel _model;

        private Thread _filteringThread;

        public BranchBusinessSelectFormViewModel()
        {
            Map = new HashMap();
            _model = new BranchBusinessSelectFormModel();
        }

        /// <summary>
        /// データフィルタ_ずれ込み
        /// </summary>
        public void EventFilteringData()
        {
            // Each call starts a new background thread and overwrites the field, and nothing here
            // waits for the earlier one.
            _filteringThread = new Thread(FilterData)
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        /// <summary>
        /// データフィルタ_ずれ込み
        /// </summary>
        private void FilterData()
        {
            // The progress event comes before the query, so the view is notified even when the
            // search later throws.
            EventDelegation(EventShowProgressBarOnLoading);
            var startTime = DateTime.Now;
            var searchFailed = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                var hMap = new HashMap();
                hMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                hMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

                // Only the reporting company's two codes are passed, with no business code, unlike
                // the construction search.
                var resultDt = _model.SearchBranchBusinessList(CurrentCondition.CurrentDbControl, hMap);

                // 日時系の書式変更を行っておく
                foreach (DataRow result in resultDt.Rows)
                {
                    // This uses the Long formatter variant, while the construction list uses the
                    // shorter one for its dates.
                    result["registered_at"] =
                        Util.FormatDateTimeStringChangerLong(result["registered_at"].ToString());
                }

                // The table is stored only after formatting succeeds. If an exception occurs, Map
                // keeps whatever "DataTableObject1" held from an earlier run.
                Map.Put("DataTableObject1", resultDt);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                // No row count is kept here; this flag alone selects the final event.
                searchFailed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                const int thredSleepMs = 1000;
                var finishTime = DateTime.Now;
                var dt = finishTime.Subtract(startTime);
                // A 250 ms query sleeps 1000 - 250 = 750 ms. Anything at or over 1000 ms does not
                // sleep.
                var thSleep = thredSleepMs - (int)dt.TotalMilliseconds;
                if (0 < thSleep)
                {
                    Thread.Sleep(thSleep);
                }
                // A failed search raises EventSearchFailure instead, which the view reports as an
                // error. Unlike the construction list, no no-data event is raised here.
                EventDelegation(searchFailed ? EventSearchFailure : EventShowData);
            }
        }
    }
}
