/*
 * Lets the user pick one construction record for a parent company's data-file import.
 * EventFilteringData starts FilterConstructions on a background thread. That method reads its
 * filter values from Map and temporarily switches CurrentCondition and the attached database. It
 * then queries through the model, reformats the result rows, stores the table back in Map and
 * reports each stage to the form with EventDelegation codes. SelectRow copies the chosen grid row
 * into the HashMap held in Map under "HashMapForCondition" and then signals the form to close.
 * Both paths depend on Map entries that have to be in place before they are called.
 */
using RensaRix.Define;
using NLog;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using static RensaRix.Common.ApplicationCommon;
using static BrisaTra.Util;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 現場データファイル取込画親会社用の工事選択画面Form
    /// </summary>
    public class ConstructionSelectForProrateFormViewModel : BaseViewModel
    {
        /// <summary>
        /// ThreadのMessageVal
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101;

        /// <summary>
        /// ThreadのMessageVal
        /// </summary>
        public const int EventShowData = 102;

        /// <summary>
        /// ThreadのMessageVal
        /// </summary>
        public const int EventNoDataFound = 109;

        /// <summary>
        /// Code passed to EventDelegation once SelectRow has stored every selected value, telling
        /// the form to close.
        /// </summary>
        public const int InfoCloseForm = 2;

        /// <summary>
        /// Code passed to EventDelegation when the search throws, instead of EventShowData.
        /// </summary>
        public const int iErrorOther = 9999;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 画面で扱う情報
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        /// Runs the construction search query against whatever database control FilterConstructions
        /// passes in.
        /// </summary>
        private readonly Model.Ver2103.ConstructionSelectForProrateFormModel _model;

        /// <summary>
        /// 並行処理スレッド
        /// </summary>
        private Thread _filteringThread;

        /// <summary>
        /// 初期化
        /// </summary>
        public ConstructionSelectForProrateFormViewModel()
        {
            this.Map = new HashMap();
            this._model = new Model.Ver2103.ConstructionSelectForProrateFormModel();
        }

        /// <summary>
        /// フィルター処理を開始する
        /// </summary>
        public void EventFilteringData()
        {
            // Every call creates a new thread and overwrites the reference to any earlier one. As
            // a background thread, it does not keep the process alive at exit.
            _filteringThread = new Thread(FilterConstructions)
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }
    

        /// <summary>
        /// 行を選択（選択値を返却し、formを閉じる）
        /// </summary>
        /// <param name="map"></param>
        /// <param name="grid"></param>
        /// <param name="rowIndex"></param>
        public void SelectRow(HashMap map, DataGridView grid, int rowIndex)
        {
            // 呼び出し元画面に返却する値
            string kyosai_keiyaku_code = grid.Rows[rowIndex].Cells["kyosai_keiyaku_code"].Value.ToString();
            // Each cell is read by column name, so the grid must contain every one of these
            // columns. A DBNull cell becomes an empty string through ToString.
            string branch_code = grid.Rows[rowIndex].Cells["branch_code"].Value.ToString();
            string kyosai_keiyaku_name = grid.Rows[rowIndex].Cells["kyosai_keiyaku_name"].Value.ToString();
            string company_name_alias = grid.Rows[rowIndex].Cells["company_name_alias"].Value.ToString();
            string construction_code = grid.Rows[rowIndex].Cells["construction_code"].Value.ToString();
            string construction_name = grid.Rows[rowIndex].Cells["construction_name"].Value.ToString();
            string construction_name_alias = grid.Rows[rowIndex].Cells["construction_name_alias"].Value.ToString();
            string construction_starting_date = grid.Rows[rowIndex].Cells["construction_starting_date"].Value.ToString();
            string construction_completion_date = grid.Rows[rowIndex].Cells["construction_completion_date"].Value.ToString();
            string cutoff_date = grid.Rows[rowIndex].Cells["cutoff_date"].Value.ToString();
            string report_type = grid.Rows[rowIndex].Cells["report_type"].Value.ToString();
            string electronic_application_status = grid.Rows[rowIndex].Cells["electronic_application_status"].Value.ToString();
            string construction_status = grid.Rows[rowIndex].Cells["construction_status"].Value.ToString();
            string site_id = grid.Rows[rowIndex].Cells["site_id"].Value.ToString();
            string site_id_sub_number = grid.Rows[rowIndex].Cells["site_id_sub_number"].Value.ToString();
            string jv_status = grid.Rows[rowIndex].Cells["jv_status"].Value.ToString();
            string branch_business_code = grid.Rows[rowIndex].Cells["branch_business_code"].Value.ToString();
            string multiple_construction_aggregation_status = grid.Rows[rowIndex].Cells["multiple_construction_aggregation_status"].Value.ToString();
            string application_construction_code = grid.Rows[rowIndex].Cells["application_construction_code"].Value.ToString();


            // The values are written into the HashMap object stored in Map rather than into a
            // copy, so any holder of that same object sees the selection.
            HashMap h = (HashMap)this.Map.GetObject("HashMapForCondition");
            h.Put("kyosai_keiyaku_code", kyosai_keiyaku_code);
            h.Put("branch_code", branch_code);
            h.Put("kyosai_keiyaku_name", kyosai_keiyaku_name);
            h.Put("company_name_alias", company_name_alias);
            h.Put("construction_code", construction_code);
            h.Put("construction_name", construction_name);
            h.Put("construction_name_alias", construction_name_alias);
            h.Put("construction_starting_date", construction_starting_date);
            h.Put("construction_completion_date", construction_completion_date);
            h.Put("cutoff_date", cutoff_date);
            h.Put("report_type", report_type);
            h.Put("construction_status", construction_status);
            h.Put("electronic_application_status", electronic_application_status);
            h.Put("site_id", site_id);
            h.Put("site_id_sub_number", site_id_sub_number);
            h.Put("jv_status", jv_status);
            h.Put("branch_business_code", branch_business_code);
            h.Put("multiple_construction_aggregation_status", multiple_construction_aggregation_status);
            h.Put("application_construction_code", application_construction_code);
            
            // Sent only after all nineteen values have been stored, so the form closes with a
            // complete result.
            EventDelegation(InfoCloseForm);
        }

        /// <summary>
        /// 工事フィルタリング
        /// </summary>
        private void FilterConstructions()
        {
            // The progress-bar event is raised before any database work, and the search is padded
            // later so that this state lasts at least about a second.
            this.EventDelegation(EventShowProgressBarOnLoading);

            // フィルタリング条件
            string FilterWord = this.Map.Get("FilterWord");
            string HiddenMode = this.Map.Get("HiddenMode");
            string kyosai_keiyaku_code = this.Map.Get("kyosai_keiyaku_code");
            string branch_code = this.Map.Get("branch_code");

            // 現状の工事の条件取得
            string site_id = this.Map.Get("site_id");
            // The sub-number is not read from Map; every search passes this fixed twenty-zero
            // value.
            string site_id_sub_number = "00000000000000000000";

            // 現在の条件切り替え
            CurrentCondition.SaveInstance();
            // The previous condition was saved first so that LoadCurrentConditionAndAttach in the
            // finally block can put it back. Here only the contract and branch codes are filled
            // and every other field is empty. The database control is then reattached to the
            // parent-company file without opening it.
            CurrentCondition.SetConstructionAllInformation(kyosai_keiyaku_code, branch_code, "",
                                                            "", "", "", "", "", "", "",
                                                            "", kyosai_keiyaku_code, branch_code, "",
                                                            "", kyosai_keiyaku_code, branch_code,
                                                            "", "", "", "", "", kyosai_keiyaku_code, branch_code, "");

            /// 画親会社用接続
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                                                                CurrentCondition.CurrentDbFilePath,
                                                                CurrentCondition.CurrentDbPassword, false);

            // Recorded after the attach so that the minimum display time counts only the search
            // itself.
            DateTime searchStartTime = System.DateTime.Now;

            // Both values are set inside the try and read in the finally block to choose which
            // events to raise.
            int countResult = 0;
            bool failed = false;

            try
            {
                // Opening happens inside the try so that the finally block's CloseDb and restore
                // also run when the open fails.
                CurrentCondition.CurrentDbControl.OpenDb("");

                DataTable dtConstructionResult = _model.SearchConstruction(CurrentCondition.CurrentDbControl,
                                                                            FilterWord, HiddenMode,
                                                                            kyosai_keiyaku_code, branch_code,
                                                                            site_id, site_id_sub_number);
                // Captured before the display column is added and before the rows are reformatted;
                // adding a column does not change the row count.
                countResult = dtConstructionResult.Rows.Count;

                // 共済契約コード表示用
                dtConstructionResult.Columns.Add("KyosaiKeiyakuCodeDisplay");

                // The same DataTable object is stored before the loop below edits its rows, so the
                // form later reads the formatted values through this entry.
                Map.Put("DataTableObject4", dtConstructionResult);
                Map.Put("RowCount4", dtConstructionResult.Rows.Count.ToString());

                foreach (DataRow drDataTableObject4 in dtConstructionResult.Rows)
                {
                    // Date columns are overwritten in place with their display form. The extra
                    // KyosaiKeiyakuCodeDisplay column receives the hyphenated contract code,
                    // leaving kyosai_keiyaku_code unchanged.
                    drDataTableObject4["construction_starting_date"] =
                        BrisaTra.Util.FormatDateTimeStringChanger(drDataTableObject4["construction_starting_date"].ToString(), true);
                    drDataTableObject4["construction_completion_date"] =
                        BrisaTra.Util.FormatDateTimeStringChanger(drDataTableObject4["construction_completion_date"].ToString(), true);
                    drDataTableObject4["imported_at"] =
                        BrisaTra.Util.FormatDateTimeStringChangerLong(drDataTableObject4["imported_at"].ToString(), true);
                    drDataTableObject4["registered_at"] =
                        BrisaTra.Util.FormatDateTimeStringChangerLong(drDataTableObject4["registered_at"].ToString(), true);
                    // 共済契約コード表示用
                    drDataTableObject4["KyosaiKeiyakuCodeDisplay"] =
                        GetKyosaiKeiyakuCodeWithHyphen(drDataTableObject4["kyosai_keiyaku_code"].ToString());
                }
            }
            catch (Exception e)
            {
                // The exception is logged and recorded in failed but not rethrown, so the thread
                // ends normally and the finally block reports the error to the form.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                Console.WriteLine(e);
                failed = true;
            }
            finally
            {
                // This block runs whether the search succeeded or threw, so the database is always
                // closed and the saved condition is restored; a failed search is reported as an
                // error.
                CurrentCondition.CurrentDbControl.CloseDb("");
                // 親画面に戻る（attach状態を元に戻す）
                LoadCurrentConditionAndAttach();

                // 表示時間調整
                int sleepTimeMsMin = 1000;
                // The wait is 1000 ms minus the elapsed time, floored at zero. For example, a 300
                // ms search sleeps 700 ms, while a 1500 ms search gives −500, which becomes 0 and
                // skips the sleep.
                DateTime searchEndTime = System.DateTime.Now;
                TimeSpan waittime = searchEndTime.Subtract(searchStartTime);
                double waitTimeMsTotal = sleepTimeMsMin - waittime.TotalMilliseconds;
                int waitTimeMs = waitTimeMsTotal > 0 ? (int)waitTimeMsTotal : 0;

                if (0 < waitTimeMs)
                {
                    System.Threading.Thread.Sleep(waitTimeMs);
                }

                // A failure raises only iErrorOther. A success with zero rows raises EventShowData
                // followed by EventNoDataFound, so the form still receives the empty table before
                // the no-data notice.
                if (failed)
                {
                    this.EventDelegation(iErrorOther);
                }
                else
                {
                    this.EventDelegation(EventShowData);

                    if (countResult == 0)
                    {
                        this.EventDelegation(EventNoDataFound);
                    }
                }
            }

        }

    }
}
