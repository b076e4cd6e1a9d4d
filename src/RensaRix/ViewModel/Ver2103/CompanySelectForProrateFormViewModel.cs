/*
 * Runs a company search off the UI thread and passes the results to the form through the shared
 * HashMap and numeric event codes. EventFilteringData starts FilterCompany. FilterCompany reads
 * the filter inputs the form placed in Map, opens the database and queries through the model. It
 * then reformats the date, postal-code and code columns in place and stores the table and its row
 * count back into Map. Loading, success, no-data and failure are each signalled with
 * EventDelegation and the public constants. ControlSortCompanyType handles header clicks only for
 * the company-type column, alternating a two-key sort on the grid's bound DataTable.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2103;
using NLog;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 按分対象の会社選択(Form)のView-Modelクラス
    /// </summary>
    public class CompanySelectForProrateFormViewModel : BaseViewModel
    {
        #region パブリック関数
        /// <summary>
        /// 会社情報一覧を制御するクラスインスタンスを生成します（コンストラクタ）
        /// </summary>
        public CompanySelectForProrateFormViewModel()
        {
            // FilterCompany reads the keys FilterWord, HiddenMode and jv_status from Map and
            // writes DataTableObject1 and RowCount1 into it, so the form fills Map before a search
            // and reads it after EventShowData.
            Map = new HashMap();

            _model = new CompanySelectForProrateFormModel();
        }

        /// <summary>
        /// 会社情報一覧をフィルター条件にしたがって検索し、結果を返却します。
        /// </summary>
        public void EventFilteringData()
        {
            // Each call creates and starts a new thread; results come back only through Map and
            // EventDelegation, not as a return value, and IsBackground keeps the thread from
            // holding the process open at exit.
            _filteringThread = new Thread(FilterCompany);
            _filteringThread.IsBackground = true;
            _filteringThread.Start();
        }

        /// <summary>
        /// 画面上でDataGridのヘッダー部分がクリックされた時に呼びます。
        /// インデックスごとに異なる場合があるので処理を行う部分をここで制御しています。
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        /// <param name="colIndex">列index</param>
        /// <returns></returns>
        public bool ControlSortCompanyType(DataGridView dgv, int colIndex)
        {
            //会社区分のインデックスのみ動作
            if (colIndex != IndexOfCompanyTypeDescription)
            {
                // False tells the caller the click on any other column is not handled here.
                return false;
            }

            var desc = "";
            // With the flag false on the first click, the sort is "company_type, registered_at"
            // and the flag becomes true; the next click gives "company_type DESC, registered_at",
            // so only company_type reverses while registered_at stays ascending.
            if (_companyTypeSortAsc)
            {
                desc = " DESC";
            }

            //会社区分、登録日時の順でソート
            ((DataTable)dgv.DataSource).DefaultView.Sort = "company_type" + desc + ", registered_at";
            // Flipped after the sort is applied so the following click reverses the direction.
            _companyTypeSortAsc = !_companyTypeSortAsc;
            return true;
        }
        #endregion

        #region プライベート関数
        private void FilterCompany()
        {
            //Display Progress-Bar
            EventDelegation(EventShowProgressBarOnLoading); //(101)

            var strSearchStr = Map.Get("FilterWord");            // 検索文字列
            var hiddenData = Map.Get("HiddenMode");              // 非表示データ
            var jv_status = Map.Get("jv_status");                // ジョイントベンチャー
            var reportingCompanyKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;       //報告会社の会社ID
            var reportingCompanyBranchCode = CurrentCondition.ReportingCompanyBranchCode;       //報告会社の支店コード

            // Taken before the database is opened so the minimum display time below counts the
            // whole search.
            var startTime = DateTime.Now;
            var dataCount = 0;
            var failed = false;
            try
            {
                // Opened inside the try so the finally block's CloseDb also runs when opening or
                // searching throws.
                CurrentCondition.CurrentDbControl.OpenDb("");

                var dt = _model.SearchCompany(CurrentCondition.CurrentDbControl, strSearchStr, hiddenData, jv_status, reportingCompanyKyosaiKeiyakuCode, reportingCompanyBranchCode);

                dataCount = dt.Rows.Count;
                // Map holds the same DataTable the loop below edits, so the reformatted values are
                // what the form displays.
                Map.Put("DataTableObject1", dt);
                Map.Put("RowCount1", dt.Rows.Count.ToString());

                foreach (DataRow dr in dt.Rows)
                {
                    //取り込み年月日  YYYY/MM/DD の形なので 変換
                    dr["imported_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong(dr["imported_at"].ToString(), true);

                    //登録年月日 から時間の部分を除く(yyyy/mm/dd)の形にする
                    dr["registered_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true);

                    //XXX-YYYY の形に
                    var postCode = ApplicationCommon.Str2PostalStr(dr["post_code"].ToString());
                    dr["post_code"] = postCode;

                    //協力会契約コードにハイフン
                    dr["disp_kyosai_keiyaku_code"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dr["disp_kyosai_keiyaku_code"].ToString());
                }
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                Console.WriteLine(@e);
                // The finally block closes the database and reports the failure to the form.
                failed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");

                // Holds the progress bar for at least 1000 ms: a search of 300 ms gives wait 700
                // and a 700 ms sleep, while one of 1500 ms gives wait -500 and no sleep.
                const int minDisplayDelay = 1000;
                var finTime = DateTime.Now;
                var elapsedTime = finTime.Subtract(startTime);
                var wait = minDisplayDelay - (int)elapsedTime.TotalMilliseconds;
                if (0 < wait)
                {
                    Thread.Sleep(wait); //処理中BARを表示する最低時間
                }

                //Hide Progress-Bar
                if (failed)
                {
                    // On failure only the error code is raised; EventShowData and EventNoDataFound
                    // are not.
                    EventDelegation(iErrorOther);
                }
                else
                {
                    EventDelegation(EventShowData); //(1)
                    // Zero rows still raises EventShowData first, so the form shows the empty
                    // table before the no-data event.
                    if (dataCount == 0)
                    {
                        EventDelegation(EventNoDataFound); //(23)
                    }
                }
            }
        }

        /// <summary>
        /// ハッシュテーブルによる要素の格納と取得を行います。
        /// </summary>
        public HashMap Map { get; }

        private Thread _filteringThread;
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        private readonly CompanySelectForProrateFormModel _model;
        /// <summary>
        /// Starts false, so the first header click sorts company_type ascending.
        /// </summary>
        private bool _companyTypeSortAsc;

        #endregion
        #region イベント
        /// <summary>
        /// 会社情報一覧を表示した時に呼ばれます。
        /// </summary>
        public const int EventShowData = 1;
        /// <summary>
        /// 会社情報一覧が見つからなかった時に呼ばれます。
        /// </summary>
        public const int EventNoDataFound = 23;
        /// <summary>
        /// Raised at the start of FilterCompany, before the database is opened.
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101;
        /// <summary>
        /// Raised from the finally block when FilterCompany caught an exception.
        /// </summary>
        public const int iErrorOther = 9999;

        #endregion

        /// <summary>
        /// 会社区分テキストのカラムインデックスを示します。
        /// これはデータグリッドビューにセットするDataTableによって変化するので注意が必要です。
        /// </summary>
        private const int IndexOfCompanyTypeDescription = 3;
    }
}
