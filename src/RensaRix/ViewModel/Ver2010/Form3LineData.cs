/*
 * Holds the stamp ledger for the worker roster as pages of fixed-size lines and produces per-page
 * totals. Each Form3PageData is built with ten blank Form3LineData rows whose row numbers continue
 * from earlier pages. Callers then fill the rows and call GetSummaryDataByPage to get a
 * Form3SummaryData with the column totals for that page.
 */
using System.Collections.Generic;
using System.Linq;

namespace RensaRix.ViewModel.Ver2010
{
	/// <summary>
	/// 作業員名簿受払簿のデータを格納するクラス
	/// </summary>
	public class Form3LineData
	{
		/// <summary>
		/// 行番号
		/// </summary>
		public int Row_number { get; set; }

		/// <summary>
		/// 受払簿の受入れ日
		/// </summary>
		public string Acceptance_date { get; set; }

		/// <summary>
		/// 受払簿の受入れ枚数
		/// </summary>
		public int Acceptance_stamps { get; set; }

		/// <summary>
		/// 受払簿の貼付け日
		/// </summary>
		public string Pasting_date { get; set; }

		/// <summary>
		/// 受払簿の貼付け共済証紙枚数
		/// </summary>
		public int Pasting_kyosai_worker_number { get; set; }

		/// <summary>
		/// 受払簿の貼付け枚数
		/// </summary>
		public int Pasting_stamps { get; set; }

		/// <summary>
		/// 受払簿の払い出し日
		/// </summary>
		public string Payout_date { get; set; }

		/// <summary>
		/// 受払簿の再下請け企業名
		/// </summary>
		public string Subcontract_name { get; set; }

		/// <summary>
		/// 受払簿の払い出し共済証紙枚数
		/// </summary>
		public int Payout_kyosai_worker_number { get; set; }

		/// <summary>
		/// 受払簿の払い出し枚数
		/// </summary>
		public int Payout_stamps { get; set; }

		/// <summary>
		/// 受払簿の受入れ残り枚数
		/// </summary>
		public int Certificate_stamp_remaining_number { get; set; }

		/// <summary>
		/// デフォルト値で新しくインスタンスを作る
		/// </summary>
		public Form3LineData()
		{
			// Text fields start as empty strings and counts start at zero, so a new line passes
			// IsNullLine; Row_number is not set here and is supplied by the object initializer in
			// Form3PageData.
			Acceptance_date = "";
			Acceptance_stamps = 0;
			Pasting_date = "";
			Pasting_kyosai_worker_number = 0;
			Pasting_stamps = 0;
			Payout_date = "";
			Subcontract_name = "";
			Payout_date = "";
			Payout_kyosai_worker_number = 0;
			Payout_stamps = 0;
		}

		/// <summary>
		/// 行が空かどうかを判定する
		/// </summary>
		public bool IsNullLine()
		{
			// A line counts as empty only when all three dates are null or empty and all five
			// stamp counts are zero; Subcontract_name, Certificate_stamp_remaining_number and
			// Row_number are not checked, so a line holding only a subcontractor name is still
			// reported as empty.
			if (string.IsNullOrEmpty(Acceptance_date) == true &&
				Acceptance_stamps == 0 &&
				string.IsNullOrEmpty(Pasting_date) == true &&
				Pasting_kyosai_worker_number == 0 &&
				Pasting_stamps == 0 &&
				string.IsNullOrEmpty(Payout_date) == true &&
				Payout_kyosai_worker_number == 0 &&
				Payout_stamps == 0
				)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

	}

	public class Form3PageData
	{
		public int Page_number { get; set; }

		public List<Form3LineData> LineDataList { get; set; }

		public Form3PageData(int page_number)
		{
			Page_number = page_number;

			LineDataList = new List<Form3LineData>();
			// Row numbers continue across pages, for example page 3 gives rows 21 to 30; page
			// numbering is expected to start at 1, since page 0 would give rows -9 to 0.
			for (int i = 1; i <= 10; i++)
			{
				LineDataList.Add(new Form3LineData { Row_number = (page_number - 1) * 10 + i });
			}
		}

		public Form3SummaryData GetSummaryDataByPage()
		{
			// Blank lines add zero to each total; Certificate_stamp_remaining_number is not
			// totalled, and Enumerable.Sum over int throws OverflowException if a total exceeds
			// int range.
			Form3SummaryData summaryData = new Form3SummaryData
			{
				Acceptance_stamps_total = LineDataList.Sum(x => x.Acceptance_stamps),
				Pasting_kyosai_worker_number_total = LineDataList.Sum(x => x.Pasting_kyosai_worker_number),
				Pasting_stamps_total = LineDataList.Sum(x => x.Pasting_stamps),
				Payout_kyosai_worker_number_total = LineDataList.Sum(x => x.Payout_kyosai_worker_number),
				Payout_stamps_total = LineDataList.Sum(x => x.Payout_stamps),
			};

			return summaryData;
		}
	}

	/// <summary>
	/// 作業員名簿受払簿のページごとの合計データを格納するクラス
	/// </summary>
	public class Form3SummaryData
	{
		/// <summary>
		/// 受払簿の受入れ枚数合計
		/// </summary>
		public int Acceptance_stamps_total { get; set; }

		/// <summary>
		/// 受払簿の貼付け共済証紙枚数合計
		/// </summary>
		public int Pasting_kyosai_worker_number_total { get; set; }

		/// <summary>
		/// 受払簿の貼付け枚数合計
		/// </summary>
		public int Pasting_stamps_total { get; set; }

		/// <summary>
		/// 受払簿の払い出し共済証紙枚数合計
		/// </summary>
		public int Payout_kyosai_worker_number_total { get; set; }

		/// <summary>
		/// 受払簿の払い出し枚数合計
		/// </summary>
		public int Payout_stamps_total { get; set; }
	}
}
