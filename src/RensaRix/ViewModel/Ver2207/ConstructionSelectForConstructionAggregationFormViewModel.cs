/*
 * Backs a construction-site search form that filters sites from the database and passes the chosen
 * site back through a shared HashMap. EventFilteringData runs FilterConstructions on a background
 * thread. That method reads "FilterWord" and "HiddenMode" from Map, queries through the model and
 * formats the rows for display. It stores the table and its row count in Map, then raises
 * progress, data, no-data or failure events. SelectRow copies one grid row's cells into the
 * HashMap that Map already holds under "HashMapForCondition", then raises InfoCloseForm. Map is
 * therefore the state that the form and this class share in both directions.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using NLog;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2207
{
	/// <summary>建設現場検索用</summary>
	public class ConstructionSelectForConstructionAggregationFormViewModel : BaseViewModel
	{
		/// <summary>ローディングプログレスバー表示イベント</summary>
		public const int EventShowProgressBarOnLoading            = 101;
		/// <summary>建設現場データ表示イベント</summary>
		public const int EventShowData                            = 102;
		/// <summary>なしフラグ表示イベント</summary>
		public const int EventNoDataFound                         = 109;
		/// <summary>検索失敗イベント</summary>
		public const int EventSearchFailure                       = 110;
		/// <summary>
		/// Raised by SelectRow only after every selected value has been written, so a receiver that
		/// closes the form sees a complete condition map.
		/// </summary>
		public const int InfoCloseForm                             = 2;

		/// <summary>モデルクラスインスタンス</summary>
		private readonly ConstructionSelectForConstructionAggregationFormModel _model;
		/// <summary>フィルタリングスレッド</summary>
		private Thread _filteringThread;
		/// <summary>ハッシュマップ</summary>
		public HashMap Map { get; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConstructionSelectForConstructionAggregationFormViewModel()
		{
			// Created once per instance; the caller fills the filter keys and
			// "HashMapForCondition" before filtering or selecting.
			Map    = new HashMap();
			_model = new ConstructionSelectForConstructionAggregationFormModel();
		}

		/// <summary>
		/// フィルタリングイベント
		/// </summary>
		public void EventFilteringData()
		{
			// Each call starts a new thread and replaces the field, so it only ever refers to the
			// latest filtering run.
			_filteringThread = new Thread(FilterConstructions);
			// A background thread does not keep the process alive when the form's application
			// exits.
			_filteringThread.IsBackground = true;
			_filteringThread.Start();
		}

		/// <summary>
		/// 行選択時の処理
		/// </summary>
		/// <param name="map"></param>
		/// <param name="grid"></param>
		/// <param name="rowIndex">行番号</param>
		public void SelectRow(HashMap map, DataGridView grid, int rowIndex)
		{
			//選択された行を取得
			string kyosaiKeiyakuCode         = grid.Rows[rowIndex].Cells["kyosai_keiyaku_code"].Value.ToString();
			// Every named column must exist in the grid, or the indexer throws; a database null
			// arrives as DBNull, whose ToString gives an empty string.
			string branchCode                = grid.Rows[rowIndex].Cells["branch_code"].Value.ToString();
			string kyosaiKeiyakuName         = grid.Rows[rowIndex].Cells["kyosai_keiyaku_name"].Value.ToString();
			string companyNameAlias          = grid.Rows[rowIndex].Cells["company_name_alias"].Value.ToString();
			string constructionCode          = grid.Rows[rowIndex].Cells["construction_code"].Value.ToString();
			string constructionName          = grid.Rows[rowIndex].Cells["construction_name"].Value.ToString();
			string constructionNameAlias     = grid.Rows[rowIndex].Cells["construction_name_alias"].Value.ToString();
			string constructionStartingDate  = grid.Rows[rowIndex].Cells["construction_starting_date"].Value.ToString();
			string constructionCompletionDate= grid.Rows[rowIndex].Cells["construction_completion_date"].Value.ToString();
			string cutoffDate                = grid.Rows[rowIndex].Cells["cutoff_date"].Value.ToString();
			string reportType                = grid.Rows[rowIndex].Cells["report_type"].Value.ToString();
			string electronicApplicationStatus           = grid.Rows[rowIndex].Cells["electronic_application_status"].Value.ToString();
			string constructionStatus        = grid.Rows[rowIndex].Cells["construction_status"].Value.ToString();

			//「建設現場」単位の追加・修正用
			GetSelectedConstructionIcon(kyosaiKeiyakuCode, branchCode, constructionCode, false);

			//「元請に紐づく現場」単位の追加・修正用
			string branchBusinessCode                    = grid.Rows[rowIndex].Cells["branch_business_code"].Value.ToString();
			string jvStatus                              = grid.Rows[rowIndex].Cells["jv_status"].Value.ToString();
			string multipleConstructionAggregationStatus = grid.Rows[rowIndex].Cells["multiple_construction_aggregation_status"].Value.ToString();

			string siteId                                  = grid.Rows[rowIndex].Cells["site_id"].Value.ToString();
			string applicationConstructionCode             = grid.Rows[rowIndex].Cells["application_construction_code"].Value.ToString();

			//建設現場検索フォームの情報は定義のハッシュマップにセット
			HashMap mapForCondition = (HashMap) Map.GetObject("HashMapForCondition");
			// The target map must already be present under "HashMapForCondition"; this method
			// fills it but does not create it.
			mapForCondition.Put("kyosai_keiyaku_code",          kyosaiKeiyakuCode);
			mapForCondition.Put("branch_code",                  branchCode);
			mapForCondition.Put("kyosai_keiyaku_name",          kyosaiKeiyakuName);
			mapForCondition.Put("company_name_alias",           companyNameAlias);
			mapForCondition.Put("construction_code",            constructionCode);
			mapForCondition.Put("construction_name",            constructionName);
			mapForCondition.Put("construction_name_alias",      constructionNameAlias);
			mapForCondition.Put("construction_starting_date",   constructionStartingDate);
			mapForCondition.Put("construction_completion_date", constructionCompletionDate);
			mapForCondition.Put("cutoff_date",                  cutoffDate);
			mapForCondition.Put("report_type",                  reportType);
			mapForCondition.Put("construction_status",          constructionStatus);
			mapForCondition.Put("electronic_application_status",             electronicApplicationStatus);
			mapForCondition.Put("branch_business_code",         branchBusinessCode);
			mapForCondition.Put("jv_status",                    jvStatus);
			mapForCondition.Put("multiple_construction_aggregation_status",    multipleConstructionAggregationStatus);

			mapForCondition.Put("site_id", siteId);
			mapForCondition.Put("application_construction_code", applicationConstructionCode);


			// Raised last, after all Put calls above.
			EventDelegation(InfoCloseForm);
		}

		/// <summary>
		/// 建設現場をフィルタリングする
		/// </summary>
		private void FilterConstructions()
		{
			// Raised from the worker thread before the connection opens, so the progress display
			// covers the whole search and the minimum wait.
			EventDelegation(EventShowProgressBarOnLoading);

			//多重起動防止ロジック用
			DateTime before = DateTime.Now;

			// rowCount is set to -1 if the search throws, so the finally block raises the failure
			// event instead of the data events.
			int rowCount = 0;
			try
			{
				//DB接続情報読み込み・接続
				CurrentCondition.CurrentDbControl.OpenDb("");

				//データ取得
				DataTable dtConstructionList = _model.SearchConstruction(CurrentCondition.CurrentDbControl, Map.Get("FilterWord"),Map.Get("HiddenMode"));
				// Kept apart from the table so the finally block can tell success with rows,
				// success with zero rows, and failure (-1) apart.
				rowCount = dtConstructionList.Rows.Count;

				//表示列を追加
				dtConstructionList.Columns.Add("KyosaiKeiyakuCodeDisplay");

				//取得結果をセット
				Map.Put("DataTableObject4", dtConstructionList);
				// The count is stored as a string, while rowCount keeps the integer for the event
				// choice.
				Map.Put("RowCount4", dtConstructionList.Rows.Count.ToString());

				//表示用項目の設定
				foreach (DataRow dataRow in dtConstructionList.Rows)
				{
					// Overwrites the raw column values in place, so readers of "DataTableObject4"
					// see the formatted text.
					dataRow["construction_starting_date"] = Util.FormatDateTimeStringChanger(dataRow["construction_starting_date"].ToString(), true);
					dataRow["construction_completion_date"] = Util.FormatDateTimeStringChanger(dataRow["construction_completion_date"].ToString(), true);
					dataRow["imported_at"] = Util.FormatDateTimeStringChangerLong(dataRow["imported_at"].ToString(), true);
					dataRow["registered_at"] = Util.FormatDateTimeStringChangerLong(dataRow["registered_at"].ToString(), true);
					// Fills the display column added above from the raw code column, which stays
					// unchanged.
					dataRow["KyosaiKeiyakuCodeDisplay"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dataRow["kyosai_keiyaku_code"].ToString());
				}
			}
			catch (Exception e)
			{
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				Console.WriteLine(e);
				// Marks failure so the finally block raises EventSearchFailure and skips the
				// no-data event.
				rowCount = -1;
			}
			finally
			{
				//コネクションクローズ
				CurrentCondition.CurrentDbControl.CloseDb("");

				//多重起動防止ロジック
				const int waitTime = 1000;
				DateTime now = DateTime.Now;
				TimeSpan ts = now.Subtract(before);
				// Pads the whole run to at least 1000 ms; for example, a 300 ms search sleeps 700
				// ms, while a 1200 ms search gives -200 and does not sleep.
				int realWaitTime = waitTime - (int)ts.TotalMilliseconds;

				if (0 < realWaitTime)
				{
					Thread.Sleep(realWaitTime);
				}
				// On success both events can fire: with zero rows, EventShowData is raised first
				// and then EventNoDataFound.
				EventDelegation(rowCount < 0 ? EventSearchFailure : EventShowData);
				if (rowCount == 0)
				{
					EventDelegation(EventNoDataFound);
				}
			}
		}

		/// <summary>
		/// One logger is shared by all instances; it records failures before the event is raised.
		/// </summary>
		private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
	}
}
