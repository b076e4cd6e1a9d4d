/*
 * Produces the prime-contractor edition of the work-result confirmation forms from SQLite data, in
 * two passes over the same list of cutoff-based reporting periods.
 * CreateDataForRepresentativeMakeDataByBeingSet stores the request values in instance fields. For
 * the "businessReport" operation it then fills report data for each period through
 * WorkingHistoryModel. CreateDataForRepresentativeOutput rereads the construction tree, the worker
 * and stamp counts and the monthly report entries, and builds a header dictionary for each period.
 * It hands each dictionary to OutputDesignatedFileFormModel and copies every exported file to the
 * environment temporary folder. The output pass relies on the cutoff day, report span, day-column
 * list and lower-tier flag left by the make pass, so both must run on one instance in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using SqliteController;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
	/// <summary>
	/// Holds per-run state in instance fields, so one instance serves one report run.
	/// _hasLowerExistsAnyBeingset is never reset once it becomes true, so reusing an instance
	/// carries it over to later headers.
	/// </summary>
	public class ConfirmReportFormForRepresentativeModel : ConfirmReportFormModel
	{
		//帳票毎の表示整形パターン
		private const int FormatAll = 0;
		/// <summary>
		/// These values go to the exporter as the sheet format and are switched on in
		/// CreateHeaderInfoForRport. FormatAll (0) also stands for "no sheet", so a FormatNumber
		/// other than 2, 4, 5 or 6 produces no file.
		/// </summary>
		private const int Format2 = 1;
		private const int Format4 = 2;
		private const int Format5 = 3;
		private const int Format6 = 4;

		//元方で、条件にかかわらず、表示の首位が元方の場合、trueとなる
		private bool _ownerOut;
		/// <summary>
		/// Either empty or "True". It becomes "True" only when the reporter is the prime
		/// contractor, the application is not electronic and the first company differs from the
		/// prime; the own codes used for lookups then switch to the first company's.
		/// </summary>
		private string _isFilterFirstCompany;

		//表示条件になるべき値
		private string _reportingCompanyKyosaiKeiyakuCode = "";
		private string _reportingCompanyBranchCode = "";
		private string _reportingCompanyKyosaiKeiyakuName = "";
		private string _constructionCode = "";
		private string _constructionName = "";
		private string _primeKyosaiKeiyakuCode = "";
		private string _primeBranchCode = "";
		private string _primeKyosaiKeiyakuName = "";
		private string _constructionStart = "";
		private string _constructionEnd = "";
		private string _firstCompanyCode = "";
		private string _firstBranchCode = "";
		private string _firstCompanyName = "";
		private string _sendToCompanyCode = "";
		private string _sendToBranchCode = "";
		private string _sendToCompanyName = "";
		private string _reportStart = "";
		private string _reportEnd = "";
		private string _outputType = "";

		//作業実績報告確認書２用データ
		//累積作業月報作成用
		private string _cutoffDate = "";
		private string _reportType = "";
		/// <summary>
		/// Holds the day-column values from the last period the make pass processed. The output
		/// pass reads it for format 5 and skips a period when it is empty, so it must be set before
		/// output runs.
		/// </summary>
		private List<string> _columnDisplayList;
		private string _outputFolder = "";
		/// <summary>
		/// Becomes true once any make-pass call on this instance finds a lower tier under the
		/// construction tree entry. It turns on the trustee-confirmation mark in every later
		/// header.
		/// </summary>
		private bool _hasLowerExistsAnyBeingset;

		/// <summary>
		/// Shared selection state from the CurrentCondition singleton.
		/// GetDtMultipleConstructionBeingSet reads the selected contractor and construction keys
		/// from it.
		/// </summary>
		private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

		public ConfirmReportFormForRepresentativeModel()
		{
			// Starts empty so callers can read the list before any run; each generate method
			// replaces it again at its start.
			ResultPathList = new List<string>();
		}

		//作業実績報告確認書（作成）
		public int CreateDataForRepresentativeMakeDataByBeingSet(DbControl dbControl, HashMap map)
		{
			//条件設定
			var operationType = map.Get("OutputOperationType");
			// Every value read here is kept in a field. The report start and end, together with
			// the cutoff day, decide which periods both passes iterate over.
			_reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
			_reportingCompanyBranchCode = map.Get("own_branch_code");
			_reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
			_constructionCode = map.Get("construction_code");
			_constructionName = map.Get("construction_name");
			_primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
			_primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
			_primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");
			_constructionStart = map.Get("construction_starting_date");
			_constructionEnd = map.Get("construction_completion_date");
			_firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
			_firstBranchCode = map.Get("first_branch_code");
			_firstCompanyName = map.Get("first_kyosai_keiyaku_name");
			_sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
			_sendToBranchCode = map.Get("upper_branch_code");
			_sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");
			_reportStart = map.Get("REPORT_START_DATE");
			_reportEnd = map.Get("REPORT_END_DATE");

			var cutoffDictionary = map.Get("cutoff_date");
			// A one-digit cutoff day is zero-padded, so "5" becomes "05". "99" marks the month end
			// and passes through unchanged.
			if (cutoffDictionary.Length == 1)
			{
				cutoffDictionary = "0" + cutoffDictionary;
			}

			//作業実績報告確認書２用データ
			_cutoffDate = cutoffDictionary;
			_reportType = map.Get("report_type");
			_outputFolder = map.Get("FOLDER_NAME");

			// Any operation type other than "businessReport" leaves this at NORMAL_END and
			// generates nothing.
			int result = Common.Constants.NORMAL_END;

			//出力操作種別により処理を分岐
			if (operationType == "businessReport")
			{
				//作業実績報告
				result = GenerateBusinessReportForRepresentativeMakeDataByBeingSet(dbControl, map);
			}

			return result;
		}

		//作業実績報告確認書（出力）
		public int CreateDataForRepresentativeOutput(DbControl dbControl, HashMap map, bool isSpecialFileSplit)
		{
			//作業実績報告
			return GenerateBusinessReportForRepresentativeOutput(dbControl, map, isSpecialFileSplit);
		}

		//点呼記録累積作業月報作成（点呼記録の累積合計取得）
		public int GetSumTotalStampsWorkingHistoryMonthly(DbControl dbControl, HashMap map)
		{
			// Stays 0 when the query returns no rows. Otherwise it takes total_stamps from the
			// first row, with a database null read as zero.
			int result = 0;
			var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
			var branchCode = map.Get("branch_code");
			var constructionCode = map.Get("construction_code");
			var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
			var firstBranchCode = map.Get("first_branch_code");
			var upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
			var upperBranchCode = map.Get("upper_branch_code");
			var ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
			var ownBranchCode = map.Get("own_branch_code");
			// The generate passes write CutoffDateYmd as yyyy/MM/dd; here it is reformatted by
			// Util.FormatDateTimeStringChanger before it is bound.
			var cutoffDateYmd = Util.FormatDateTimeStringChanger(map.Get("CutoffDateYmd"), false);

			var parameters = new List<SQLiteParameter>();
			parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@branchCode", branchCode));
			parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
			parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
			// The upper company is bound as the receiver and the own company as the reporter.
			parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@receiverBranchCode", upperBranchCode));
			parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@reporterBranchCode", ownBranchCode));
			parameters.Add(new SQLiteParameter("@cutoffDateYmd", cutoffDateYmd));

			// The SQL builder also receives the company, first and own codes, in addition to the
			// bound parameters.
			string sql = ConfirmReportFormSql.GetSqlSelectTrWorkingHistoryMonthly(kyosaiKeiyakuCode, branchCode, firstKyosaiKeiyakuCode, firstBranchCode, ownKyosaiKeiyakuCode, ownBranchCode);
			DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray());
			if (dt.Rows.Count > 0)
			{
				result = Util.DbNullToZero(dt.Rows[0]["total_stamps"]);
			}

			return result;
		}

		//section_bulk条件で対象となる元方作業間を集計したものを返す
		public DataTable GetDtMultipleConstructionBeingSet(DbControl dbControl)
		{
			// The keys come from the current selection singleton, not from a map, so the selection
			// must be set before this runs.
			var parameters = new List<SQLiteParameter>();
			parameters.Add(new SQLiteParameter("@contractorKyosaiKeiyakuCode", _objCurrentCond.SelectedContractorKyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@contractorBranchCode", _objCurrentCond.SelectedContractorBranchCode));
			parameters.Add(new SQLiteParameter("@contractorConstructionCode", _objCurrentCond.SelectedConstructionCode));


			string sql = ConfirmReportFormForRepresentativeSql.GetSqlMultipleConstructionAggregationBeingSet();
			return dbControl.QuerySelect(sql, parameters.ToArray());
		}


		//元方版 TmpPrintWorkerReportByConstructionHeader の登録
		public void InsertWorkerReportByConstructionHeaderForRepresentative(DbControl dbControl, HashMap map)
		{
			var hashCode = map.Get("hash_code");

			// Stamped with today's local date as yyyyMMdd and bound alongside the hash code from
			// the map.
			DateTime dtTimeSta = DateTime.Now;
			var strTimeSta = dtTimeSta.ToString("yyyyMMdd");

			var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
			var kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
			var branchBusinessCode = map.Get("branch_business_code");
			var contractorKyosaiKeiyakuCode = map.Get("contractor_kyosai_keiyaku_code");
			var contractorBranchCode = map.Get("contractor_branch_code");
			var constructionCode = map.Get("construction_code");
			var constructionName = map.Get("construction_name");

			string sql = ConfirmReportFormForRepresentativeSql.GetSqlInsertWorkerReportByConstructionHeaderForRepresentative();
			var parameters = new List<SQLiteParameter>();
			parameters.Add(new SQLiteParameter("@hashCode", hashCode));
			parameters.Add(new SQLiteParameter("@createDate", strTimeSta));
			parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@kyosaiKeiyakuName", kyosaiKeiyakuName));
			parameters.Add(new SQLiteParameter("@branchBusinessCode", branchBusinessCode));
			parameters.Add(new SQLiteParameter("@contractorKyosaiKeiyakuCode", contractorKyosaiKeiyakuCode));
			parameters.Add(new SQLiteParameter("@contractorBranchCode", contractorBranchCode));
			parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
			parameters.Add(new SQLiteParameter("@constructionName", constructionName));
			dbControl.ExecuteQuery(sql, parameters.ToArray());
		}

		//元方版 TmpPrintWorkerReportByConstructionStatement の条件を満たすデータの取得
		public DataTable SelectWworkerReportByConstructionStatementForRepresentative(DbControl dbControl)
		{
			// An empty parameter array is passed, so the statement query runs without any caller
			// values.
			var parameters = new List<SQLiteParameter>();

			string sql = ConfirmReportFormForRepresentativeSql.GetSqlSelectWorkerReportByConstructionStatementForRepresentative();
			return dbControl.QuerySelect(sql, parameters.ToArray());
		}

		//######################################################################

		private int GenerateBusinessReportForRepresentativeMakeDataByBeingSet(DbControl dbControl, HashMap map)
		{
			// Reset on each call; this pass builds report data but writes no files.
			ResultPathList = new List<string>();

			var formatNumber = map.Get("FormatNumber");
			var outputFileType = map.Get("OutputFileType");
			var folderName = map.Get("FOLDER_NAME");
			var exportPath = map.Get("ExportPath");


			WorkingHistoryModel whModel = new WorkingHistoryModel();

			//区分共通キー情報が設定されているこを想定
			HashMap inMap = new HashMap();
			// inMap carries the lookup keys for WorkingHistoryModel. The caller's map keeps the
			// raw request values, and it is also written to below.
			inMap.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
			inMap.Put("branch_code", map.Get("branch_code"));
			inMap.Put("construction_code", map.Get("construction_code"));

			//先方交穿用
			var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
			var firstBranchCode = map.Get("first_branch_code");
			var ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
			var ownBranchCode = map.Get("own_branch_code");

			// _ownerOut and _isFilterFirstCompany are recomputed on every call, so a header built
			// later reflects the most recent call.
			_ownerOut = false;

			bool kenTaikyou = false;
			// Only the exact value "Y" counts as an electronic application.
			if (map.Get("electronic_application_status") == "Y")
			{
				kenTaikyou = true;
			}

			_isFilterFirstCompany = string.Empty;

			// Runs only when the reporting company and branch equal the own company and branch.
			// Example: prime A/01, own A/01, first B/02 and a status other than Y set the filter
			// to "True" and swap own to B/02. With status Y, first becomes A/01 instead and no
			// filter is set.
			if ((map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code") && map.Get("branch_code") == map.Get("own_branch_code")))
			{
				//☆建退共でサインの場合はTWから先方を直接取得する
				if (kenTaikyou)
				{
					firstKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
					firstBranchCode = map.Get("own_branch_code");
				}
				else
				{
					//本社（支社）＝元請会社の場合
					if (!firstKyosaiKeiyakuCode.Equals(map.Get("kyosai_keiyaku_code"))
						|| !firstBranchCode.Equals(map.Get("branch_code")))
					{
						_isFilterFirstCompany = "True";
						// Also written into the caller's map, so later steps that read that map
						// see the filter.
						map.Put("IsFilterFirstCompany", _isFilterFirstCompany);
						ownKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
						ownBranchCode = firstBranchCode;
					}
				}
				_ownerOut = true;
			}

			inMap.Put("IsFilterFirstCompany", _isFilterFirstCompany);
			inMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
			inMap.Put("first_branch_code", firstBranchCode);
			inMap.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
			inMap.Put("upper_branch_code", map.Get("upper_branch_code"));
			inMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
			inMap.Put("own_branch_code", ownBranchCode);
			inMap.Put("electronic_application_status", map.Get("electronic_application_status"));

			// The first construction tree row for these keys supplies names, address and corporate
			// numbers; an empty result throws.
			DataTable bList_constructionTree = whModel.GetConstructionTreeDataOne(dbControl, inMap);
			if (bList_constructionTree.Rows.Count == 0)
			{
				throw new Exception("Error. There is no tr_construction_tree.");
			}

			// The lower-tier query runs only until the flag is first set; later calls skip it.
			if (!_hasLowerExistsAnyBeingset && whModel.GetConstructionTreeLower(dbControl, inMap).Rows.Count > 0)
			{
				_hasLowerExistsAnyBeingset = true;
			}

			DataRow drConstruction = bList_constructionTree.Rows[0];
			var constructionName = drConstruction["construction_name"].ToString();
			var kyosaiKeiyakuName = drConstruction["kyosai_keiyaku_name"].ToString();
			var firstKyosaiKeiyakuName = drConstruction["first_kyosai_keiyaku_name"].ToString();
			var upperKyosaiKeiyakuName = drConstruction["upper_kyosai_keiyaku_name"].ToString();
			var ownKyosaiKeiyakuCodeDb = drConstruction["own_kyosai_keiyaku_code"].ToString();
			var ownKyosaiKeiyakuName = drConstruction["own_kyosai_keiyaku_name"].ToString();
			var postCode = Util.FormatPostCodeChanger(Util.DbNullToStringEmpty(drConstruction["post_code"].ToString()), true, true);
			var prefecture = Util.DbNullToStringEmpty(drConstruction["prefecture"].ToString());
			var address_1 = Util.DbNullToStringEmpty(drConstruction["address_1"].ToString());
			var address_2 = Util.DbNullToStringEmpty(drConstruction["address_2"].ToString());
			var address_3 = Util.DbNullToStringEmpty(drConstruction["address_3"].ToString());
			var tel = Util.DbNullToStringEmpty(drConstruction["tel"].ToString());
			var remarksToReceptor = drConstruction["remarks_to_receptor"].ToString();
			var upperKyosaiKeiyakuCodeDt = drConstruction["upper_kyosai_keiyaku_code"].ToString();
			var primeCorporateNumber = Util.DbNullToStringEmpty(drConstruction["prime_corporate_number"].ToString());
			var firstCorporateNumber = Util.DbNullToStringEmpty(drConstruction["first_corporate_number"].ToString());
			var upperCorporateNumber = Util.DbNullToStringEmpty(drConstruction["upper_corporate_number"].ToString());
			var ownCorporateNumber = Util.DbNullToStringEmpty(drConstruction["own_corporate_number"].ToString());

			var primeKyosaiKeiyakuCode = inMap.Get("kyosai_keiyaku_code");
			var firstKyosaiKeiyakuCode2 = inMap.Get("first_kyosai_keiyaku_code");
			var upperKyosaiKeiyakuCode2 = inMap.Get("upper_kyosai_keiyaku_code");
			var ownBranchCodeDb = drConstruction["own_branch_code"].ToString();

			// GetCcusInformation is expected to return at least one row. The CCUS company id and
			// site id are read from its first row.
			var drCcus = (GetCcusInformation(dbControl, map.Get("kyosai_keiyaku_code"), map.Get("branch_code"), map.Get("construction_code"), ownKyosaiKeiyakuCodeDb, ownBranchCodeDb)).Rows[0];
			var ccusCompanyID = Util.DbNullToStringEmpty(drCcus["ccus_company_id"]);
			var siteID = Util.DbNullToStringEmpty(drCcus["site_id"]);

			if (!string.IsNullOrEmpty(ownCorporateNumber))
			{
				ownKyosaiKeiyakuCodeDb = "未加入";
			}
			if (!string.IsNullOrEmpty(firstCorporateNumber))
			{
				firstKyosaiKeiyakuCode2 = "未加入";
			}
			if (!string.IsNullOrEmpty(primeCorporateNumber))
			{
				primeKyosaiKeiyakuCode = "未加入";
			}

			if (!string.IsNullOrEmpty(upperCorporateNumber))
			{
				upperKyosaiKeiyakuCode2 = "未加入";
			}

			//本社（支社）＝元請会社の場合「全事業所」作成
			//区分共通検索情報が自社の本社でマスタ確認した場合
			if (_ownerOut & (_isFilterFirstCompany.Equals(string.Empty)))
			{
				// With no filter, the prime's own report covers all offices. The first company
				// name becomes "全事業所" and the first code in inMap is cleared. For an electronic
				// application the upper name becomes "建退共".
				firstKyosaiKeiyakuName = "全事業所";
				ownKyosaiKeiyakuCodeDb = "";
				inMap.Put("first_kyosai_keiyaku_code", "");
				if (kenTaikyou)
				{
					upperKyosaiKeiyakuName = "建退共";
				}
			}

			//日付作成
			int count = 0;
			// Each date is the end of one reporting period, in ascending order; see
			// GetReportingListWithSelectedSpan.
			List<DateTime> bList_targetDate = GetReportingListWithSelectedSpan(_cutoffDate, _reportStart, _reportEnd);

			var outputFlg = 0;

			//抽出したデータをもとに関連データを出力
			foreach (DateTime strTargetDay in bList_targetDate)
			{
				//エクセル出力1シート分の変数
				var nowDate = strTargetDay.ToString("yyyyMM");
				// For a numbered cutoff the period spans two calendar months. Example: target
				// 2023-03-20 gives WorkingYearMonth1 "202302" and WorkingYearMonth2 "202303". For
				// "99" the values are "202303" and an empty string.
				var nextDate = "";
				if (_cutoffDate != "99")
				{
					var monthSet = strTargetDay.AddMonths(-1);
					nowDate = monthSet.ToString("yyyyMM");
					nextDate = strTargetDay.ToString("yyyyMM");
				}

				//作業月文字列
				var strTargetDayText = strTargetDay.ToString("yyyy/MM/dd");

				//stamp項目追加処理
				map.Put("CutoffDateYmd", strTargetDayText);
				map.Put("report_type", map.Get("report_type"));

				// These per-period keys overwrite the caller's map on each iteration, so after the
				// loop the map holds the last period's values. The creation call below reads them.
				map.Put("WorkingYearMonth1", nowDate);
				map.Put("WorkingYearMonth2", nextDate);
				map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
				map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);

				//対象月の実数で計算するように再整理

				//本来の月開始日
				var startMonth = strTargetDay.AddDays(1).AddMonths(-1);
				//当月の仮想月開始日と締日
				//締日「99：月　末」が入っている場合は、作業の仮想開始日と仮想終了日は使用しない
				var cutoffDictionary = map.Get("cutoff_date");
				// int.Parse throws on a non-numeric cutoff_date. The map value is used unpadded
				// here, so "5" and "05" parse alike.
				int cutoffDayInt = int.Parse(cutoffDictionary);

				if (cutoffDictionary != "99" && startMonth.Day <= cutoffDayInt)
				{
					//対象月末日取得
					DateTime endOfMonthOne = Util.GetEndOfMonth((strTargetDay.AddMonths(-1)));

					//締日で月末日を比較
					//締日が月末日より小さい場合は入力した日にち
					//締日が月末日より大きい場合は月末日とする
					if (cutoffDayInt < endOfMonthOne.Day)
					{
						startMonth = new DateTime(endOfMonthOne.Year, endOfMonthOne.Month, (cutoffDayInt + 1));
					}
					else
					{
						//月末日を取得する必要がある
						var monthSetForJitsumu = strTargetDay.AddMonths(-1);
						startMonth = monthSetForJitsumu.AddDays(1);

					}
				}

				var hasSpecialConstructionFlg = 0;
				// Only the string "True" sets the special-construction flag passed to the creation
				// call.
				if (map.Get("ConstructionFlg") == "True")
				{
					hasSpecialConstructionFlg = 1;
				}

				var isSpecialConstructionFlg = hasSpecialConstructionFlg == 1;

				//抽出変数宣言
				List<string> columnDisplayListOneDown;

				//作成処理
				int ret = whModel.CreateTemporaryReportDataForRepresentativeByBeingSet(dbControl, map, out columnDisplayListOneDown, (isSpecialConstructionFlg));

				// Overwritten each period, so the output pass sees only the last period's day
				// columns.
				_columnDisplayList = columnDisplayListOneDown;

				if (ret >= 1)
				{
					outputFlg = outputFlg + 1;
				}
			}

			return count;
		}

		private int GenerateBusinessReportForRepresentativeOutput(DbControl dbControl, HashMap map, bool isSpecialFileSplit)
		{
			ResultPathList = new List<string>();

			string formatNumber = map.Get("FormatNumber");
			string outputFileType = map.Get("OutputFileType");
			string folderName = map.Get("FOLDER_NAME");
			string exportPath = map.Get("ExportPath");


			WorkingHistoryModel whModel = new WorkingHistoryModel();

			//inMap作成
			//区分共通キー情報が設定されているこを想定
			HashMap inMap = new HashMap();
			inMap.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
			inMap.Put("branch_code", map.Get("branch_code"));
			inMap.Put("construction_code", map.Get("construction_code"));

			//先方交穿用
			string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
			string firstBranchCode = map.Get("first_branch_code");
			string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
			string ownBranchCode = map.Get("own_branch_code");

			_ownerOut = false;

			bool kenTaikyou = false;
			if (map.Get("electronic_application_status") == "Y")
			{
				kenTaikyou = true;
			}

			_isFilterFirstCompany = string.Empty;

			// Same owner and filter decision as the make pass, repeated from this call's map. Both
			// passes need equivalent map values to reach the same result.
			if ((map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code") && map.Get("branch_code") == map.Get("own_branch_code")))
			{
				//☆建退共でサインの場合はTWから先方を直接取得する
				if (kenTaikyou)
				{
					firstKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
					firstBranchCode = map.Get("own_branch_code");
				}
				else
				{
					//本社（支社）＝元請会社の場合
					if (!firstKyosaiKeiyakuCode.Equals(map.Get("kyosai_keiyaku_code"))
						|| !firstBranchCode.Equals(map.Get("branch_code")))
					{
						_isFilterFirstCompany = "True";
						map.Put("IsFilterFirstCompany", _isFilterFirstCompany);
						ownKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
						ownBranchCode = firstBranchCode;
					}
				}
				_ownerOut = true;
			}

			inMap.Put("IsFilterFirstCompany", _isFilterFirstCompany);
			inMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
			inMap.Put("first_branch_code", firstBranchCode);
			inMap.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
			inMap.Put("upper_branch_code", map.Get("upper_branch_code"));
			inMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
			inMap.Put("own_branch_code", ownBranchCode);
			inMap.Put("electronic_application_status", map.Get("electronic_application_status"));

			DataTable bList_constructionTree = whModel.GetConstructionTreeDataOne(dbControl, inMap);
			if (bList_constructionTree.Rows.Count == 0)
			{
				throw new Exception("Error. There is no tr_construction_tree.");
			}

			DataRow drConstruction = bList_constructionTree.Rows[0];
			var constructionName = drConstruction["construction_name"].ToString();
			var kyosaiKeiyakuName = drConstruction["kyosai_keiyaku_name"].ToString();
			var firstKyosaiKeiyakuName = drConstruction["first_kyosai_keiyaku_name"].ToString();
			var upperKyosaiKeiyakuName = drConstruction["upper_kyosai_keiyaku_name"].ToString();
			var ownKyosaiKeiyakuCodeDb = drConstruction["own_kyosai_keiyaku_code"].ToString();
			var ownKyosaiKeiyakuName = drConstruction["own_kyosai_keiyaku_name"].ToString();
			var postCode = Util.FormatPostCodeChanger(Util.DbNullToStringEmpty(drConstruction["post_code"].ToString()), true, true);
			var prefecture = Util.DbNullToStringEmpty(drConstruction["prefecture"].ToString());
			var address_1 = Util.DbNullToStringEmpty(drConstruction["address_1"].ToString());
			var address_2 = Util.DbNullToStringEmpty(drConstruction["address_2"].ToString());
			var address_3 = Util.DbNullToStringEmpty(drConstruction["address_3"].ToString());
			var tel = Util.DbNullToStringEmpty(drConstruction["tel"].ToString());
			var remarksToReceptor = drConstruction["remarks_to_receptor"].ToString();
			var upperKyosaiKeiyakuCodeDt = drConstruction["upper_kyosai_keiyaku_code"].ToString();
			var primeCorporateNumber = Util.DbNullToStringEmpty(drConstruction["prime_corporate_number"].ToString());
			var firstCorporateNumber = Util.DbNullToStringEmpty(drConstruction["first_corporate_number"].ToString());
			var upperCorporateNumber = Util.DbNullToStringEmpty(drConstruction["upper_corporate_number"].ToString());
			var ownCorporateNumber = Util.DbNullToStringEmpty(drConstruction["own_corporate_number"].ToString());

			var primeKyosaiKeiyakuCode = inMap.Get("kyosai_keiyaku_code");
			var firstKyosaiKeiyakuCode2 = inMap.Get("first_kyosai_keiyaku_code");
			var upperKyosaiKeiyakuCode2 = inMap.Get("upper_kyosai_keiyaku_code");
			var ownBranchCodeDb = drConstruction["own_branch_code"].ToString();

			var drCcus = (GetCcusInformation(dbControl, map.Get("kyosai_keiyaku_code"), map.Get("branch_code"), map.Get("construction_code"), ownKyosaiKeiyakuCodeDb, ownBranchCodeDb)).Rows[0];
			var ccusCompanyID = Util.DbNullToStringEmpty(drCcus["ccus_company_id"]);
			var siteID = Util.DbNullToStringEmpty(drCcus["site_id"]);

			if (!string.IsNullOrEmpty(ownCorporateNumber))
			{
				ownKyosaiKeiyakuCodeDb = "未加入";
			}
			if (!string.IsNullOrEmpty(firstCorporateNumber))
			{
				firstKyosaiKeiyakuCode2 = "未加入";
			}
			if (!string.IsNullOrEmpty(primeCorporateNumber))
			{
				primeKyosaiKeiyakuCode = "未加入";
			}

			if (!string.IsNullOrEmpty(upperCorporateNumber))
			{
				upperKyosaiKeiyakuCode2 = "未加入";
			}

			//本社（支社）＝元請会社の場合「全事業所」作成
			//区分共通検索情報が自社の本社でマスタ確認した場合
			if (_ownerOut & (_isFilterFirstCompany.Equals(string.Empty)))
			{
				// Goes further than the make pass. It also sets the own name to 全事業所 and blanks
				// the own code, first code, post code, address, phone and CCUS company id shown on
				// the form. For an electronic application it also clears the upper code.
				firstKyosaiKeiyakuName = "全事業所";
				ownKyosaiKeiyakuName = "全事業所";
				ownKyosaiKeiyakuCodeDb = "";
				firstKyosaiKeiyakuCode2 = "";
				inMap.Put("first_kyosai_keiyaku_code", "");
				postCode = "";
				prefecture = "";
				address_1 = "";
				address_2 = "";
				address_3 = "";
				tel = "";
				ccusCompanyID = "";

				if (kenTaikyou)
				{
					upperKyosaiKeiyakuName = "建退共";
					upperKyosaiKeiyakuCode2 = "";
				}
			}

			// The periods come from fields the make pass sets. Without that pass they stay empty,
			// and int.Parse and DateTime.Parse throw on the empty defaults.
			int count = 0;
			//抽出した対象日程をもとに関連データを出力
			List<DateTime> bList_targetDate = GetReportingListWithSelectedSpan(_cutoffDate, _reportStart, _reportEnd);
			foreach (DateTime strTargetDay in bList_targetDate)
			{
				//月
				DateTime endDay = strTargetDay.AddDays(1);
				// The period starts one day after the previous cutoff. Example: target 2023-03-15
				// with cutoff 15 gives 2023-02-16 to 2023-03-15. AddMonths clamps to shorter
				// months, and the check below adjusts for that.
				DateTime startDay = endDay.AddMonths(-1);
				string cutoffDictionary = map.Get("cutoff_date");
				int cutoffDayInt = int.Parse(cutoffDictionary);

				// Runs when the derived start day is not past the cutoff. Example: cutoff 30 and
				// target 2023-03-30 give a clamped start of 2023-02-28. If the prior month's end
				// day from Util.GetEndOfMonth is 28, the cutoff is not below it, so the start
				// becomes 2023-03-01 and the period covers that month alone.
				if (cutoffDictionary != "99" && startDay.Day <= cutoffDayInt)
				{
					//対象月末日取得
					DateTime endOfMonthOne = Util.GetEndOfMonth(strTargetDay.AddMonths(-1));

					//締日が月末日より小さい場合は締日の翌日を開始日とする
					if (cutoffDayInt < endOfMonthOne.Day)
					{
						startDay = new DateTime(endOfMonthOne.Year, endOfMonthOne.Month, (cutoffDayInt + 1));
					}
					else
					{
						endDay = strTargetDay.AddMonths(-1);
						startDay = endDay.AddDays(1);
					}
				}

				var nowDate = strTargetDay.ToString("yyyyMM");
				var nextDate = "";
				if (_cutoffDate != "99")
				{
					nowDate = strTargetDay.AddMonths(-1).ToString("yyyyMM");
					nextDate = strTargetDay.ToString("yyyyMM");
				}
				map.Put("CutoffDateYmd", strTargetDay.ToString("yyyy/MM/dd"));
				map.Put("WorkingYearMonth1", nowDate);
				map.Put("WorkingYearMonth2", nextDate);

				// The receiver and reporter keys come from the caller's map, so they keep the
				// original own codes even when the filter swapped them in inMap.
				map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
				map.Put("receiver_branch_code", map.Get("upper_branch_code"));
				map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
				map.Put("ReporterBranchCode", map.Get("own_branch_code"));

				// The first row's first two columns are taken as the worker count and the stamp
				// count; with no row, both stay 0.
				DataTable bList_count = whModel.GetCountOfWorkersAndStamps(dbControl, map);

				int workerCount = 0;
				int stampCount = 0;
				if (0 < bList_count.Rows.Count)
				{
					DataRow drCount = bList_count.Rows[0];
					workerCount = Util.DbNullToZero(drCount[0].ToString());
					stampCount = Util.DbNullToZero(drCount[1].ToString());
				}

				// Monthly report references are looked up with inMap's own codes, which may be the
				// first company's, and with the target date as yyyyMMdd. With no row, every
				// reference and reporting date stays empty.
				DataTable bList_TrMonthlyReport = GetMonthlyReport(dbControl, inMap.Get("kyosai_keiyaku_code"), inMap.Get("branch_code"), inMap.Get("construction_code"), firstKyosaiKeiyakuCode, firstBranchCode, inMap.Get("upper_kyosai_keiyaku_code"), inMap.Get("upper_branch_code"), inMap.Get("own_kyosai_keiyaku_code"), inMap.Get("own_branch_code"), strTargetDay.ToString("yyyyMMdd"));

				string referenceNumber01 = "";
				string referenceNumber02 = "";
				string referenceNumber03 = "";
				string referenceNumber04 = "";
				string additionalText01 = "";
				string reportDate01 = "";
				string reportDate02 = "";
				string reportDate03 = "";
				string reportDate04 = "";

				if (bList_TrMonthlyReport.Rows.Count > 0)
				{
					DataRow drTrMonthlyReport = bList_TrMonthlyReport.Rows[0];
					referenceNumber01 = drTrMonthlyReport["reference_number_01"].ToString();
					referenceNumber02 = drTrMonthlyReport["reference_number_02"].ToString();
					referenceNumber03 = drTrMonthlyReport["reference_number_03"].ToString();
					referenceNumber04 = drTrMonthlyReport["reference_number_04"].ToString();
					additionalText01 = drTrMonthlyReport["additional_text_01"].ToString();
					reportDate01 = drTrMonthlyReport["reporting_date_01"].ToString();
					reportDate02 = drTrMonthlyReport["reporting_date_02"].ToString();
					reportDate03 = drTrMonthlyReport["reporting_date_03"].ToString();
					reportDate04 = drTrMonthlyReport["reporting_date_04"].ToString();
				}

				// This map feeds only CreateHeaderInfoForRport, so its keys must match the names
				// that method reads.
				var inMapForReportNumber = new HashMap();
				inMapForReportNumber.Put("OutputFileType", "3");
				inMapForReportNumber.Put("ExportPath", map.Get("FOLDER_NAME"));

				inMapForReportNumber.Put("reference_number_01", referenceNumber01);
				inMapForReportNumber.Put("reference_number_02", referenceNumber02);
				inMapForReportNumber.Put("reference_number_03", referenceNumber03);
				inMapForReportNumber.Put("reference_number_04", referenceNumber04);
				inMapForReportNumber.Put("additional_text_01", additionalText01);
				inMapForReportNumber.Put("reporting_date_01", reportDate01);
				inMapForReportNumber.Put("reporting_date_02", reportDate02);
				inMapForReportNumber.Put("reporting_date_03", reportDate03);
				inMapForReportNumber.Put("reporting_date_04", reportDate04);

				// The upper company's name fills both FirstCompanyName and
				// receiver_kyosai_keiyaku_name, while the first company's name goes into
				// FirstCompanyName2.
				inMapForReportNumber.Put("FirstCompanyName", upperKyosaiKeiyakuName);
				inMapForReportNumber.Put("NowYear", strTargetDay.Year.ToString());
				inMapForReportNumber.Put("NowMonth", strTargetDay.Month.ToString());
				inMapForReportNumber.Put("NowDay", strTargetDay.Day.ToString());
				inMapForReportNumber.Put("OwnCompanyName", ownKyosaiKeiyakuName);

				// The post code and the address parts are joined with an ideographic space, so in
				// the all-offices case the value is that space alone.
				inMapForReportNumber.Put("Address", string.Format("{0}\u3000{1}{2}{3}{4}", postCode, prefecture, address_1, address_2, address_3));
				inMapForReportNumber.Put("tel", tel);
				inMapForReportNumber.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCodeDb);
				inMapForReportNumber.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode2);
				inMapForReportNumber.Put("construction_name", constructionName);
				inMapForReportNumber.Put("construction_code", inMap.Get("construction_code"));
				inMapForReportNumber.Put("remarks_to_receptor", remarksToReceptor);
				inMapForReportNumber.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCode);
				inMapForReportNumber.Put("PrimeCompanyName", kyosaiKeiyakuName);
				inMapForReportNumber.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode2);
				inMapForReportNumber.Put("FirstCompanyName2", firstKyosaiKeiyakuName);

				// The start fields come from the adjusted period start, and the end fields from
				// the target date itself.
				inMapForReportNumber.Put("StartYear", startDay.Year.ToString());
				inMapForReportNumber.Put("StartMonth", startDay.Month.ToString());
				inMapForReportNumber.Put("StartDay", startDay.Day.ToString());
				inMapForReportNumber.Put("EndYear", strTargetDay.Year.ToString());
				inMapForReportNumber.Put("EndMonth", strTargetDay.Month.ToString());
				inMapForReportNumber.Put("EndDay", strTargetDay.Day.ToString());
				inMapForReportNumber.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
				inMapForReportNumber.Put("CountOfTotalStamps", stampCount.ToString());
				inMapForReportNumber.Put("CountOfTotalWorkers", workerCount.ToString());
				inMapForReportNumber.Put("OneDayTicket", "");

				inMapForReportNumber.Put("first_branch_code", inMap.Get("first_branch_code"));
				inMapForReportNumber.Put("IsFilterFirstCompany", inMap.Get("IsFilterFirstCompany"));
				inMapForReportNumber.Put("electronic_application_status", inMap.Get("electronic_application_status"));
				inMapForReportNumber.Put("ccus_company_id", ccusCompanyID);
				inMapForReportNumber.Put("site_id", siteID);
				inMapForReportNumber.Put("application_construction_code", map.Get("application_construction_code"));

				/* 罫線を引いた特別版はここではunitPriceのみ出力しない */
				if (!isSpecialFileSplit)
				{
					// The unit price is looked up for the period start date and given the 円
					// suffix. The special split edition leaves it empty.
					var unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(startDay));
					inMapForReportNumber.Put("UnitPrice", unitPrice);
				}
				else
				{
					//罫線入り版
					inMapForReportNumber.Put("UnitPrice", string.Empty);
				}

				// Cutoff "99" is shown as 月末; any other value is shown as it appears in the map.
				if (cutoffDictionary.Equals("99"))
				{
					inMapForReportNumber.Put("cutoff_date", "月末");

				}
				else
				{
					inMapForReportNumber.Put("cutoff_date", cutoffDictionary);
				}

				inMapForReportNumber.Put("year", strTargetDay.Year.ToString());
				inMapForReportNumber.Put("month", strTargetDay.Month.ToString());

				inMapForReportNumber.Put("ForCompanyConfirmation", string.Empty);


				// "excel" maps to 1, "pdf" to 2 and anything else to 3.
				int outputFileFormat = 3;
				if (outputFileType == "excel")
				{
					outputFileFormat = 1;
				}
				else if (outputFileType == "pdf")
				{
					outputFileFormat = 2;
				}
				else
				{
					outputFileFormat = 3;
				}


				// An unknown format number leaves 0, so no file is written for that period and
				// count keeps its value.
				int sheetFormat = 0;
				if (formatNumber == "2")
				{
					sheetFormat = Format2;
				}
				else if (formatNumber == "4")
				{
					sheetFormat = Format4;
				}
				else if (formatNumber == "5")
				{
					sheetFormat = Format5;

					//empty check
					if (_columnDisplayList.Count == 0)
					{
						// Format 5 needs the day columns; an empty list skips this period without
						// writing a file.
						continue;
					}
				}
				else if (formatNumber == "6")
				{
					sheetFormat = Format6;
				}

				if (sheetFormat != 0)
				{
					// A new exporter is created for each period and marked as the representative
					// edition before it exports.
					Dictionary<string, string> headerInfo = CreateHeaderInfoForRport(inMapForReportNumber, sheetFormat, _columnDisplayList);
					OutputDesignatedFileFormModel outputFileModel = new OutputDesignatedFileFormModel(folderName, exportPath);
					outputFileModel.IsRepresentative = true;
					count = outputFileModel.ExportForExcelFile(dbControl, headerInfo, outputFileFormat, sheetFormat);

					//エラー処理
					if (count != Common.Constants.NORMAL_END)
					{
						// Any export code other than NORMAL_END stops the loop; files from earlier
						// periods stay where they are.
						return count;
					}

					//出力したファイルは環境依存Temporaryにコピー
					int copyResult = FileCopyToEnvTempFolder(outputFileModel.ResultPath);

					// A failed copy returns 3007 from FileCopyToEnvTempFolder and ends the loop
					// the same way.
					if (copyResult != Common.Constants.NORMAL_END)
					{
						return copyResult;
					}
				}
			}
			// Returns the last export's code, or the initial 0 when no period produced a file.
			return count;
		}

		/// <summary>
		/// Walks backward from the report end. Each step asks Util.GetCutoffDate for the period
		/// containing the current day, keeps that period's end and moves to the day before its
		/// start. It stops once a period ends before the report start, then sorts the kept ends in
		/// ascending order.
		/// </summary>
		private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
		{
			List<DateTime> reportingList = new List<DateTime>();

			// The cutoff here is the padded field value, such as "05" or "99", and both report
			// dates must parse.
			int cutoffDayInt = int.Parse(cutoffDay);

			DateTime jikkouStartDay = DateTime.Parse(reportStart);
			DateTime jikkouEndDay = DateTime.Parse(reportEnd);

			DateTime endResultReportDay, startResultReportDay;

			while (true)
			{
				Util.GetCutoffDate(jikkouEndDay, cutoffDayInt, out startResultReportDay, out endResultReportDay);
				// Only the period end is compared, so a period that merely overlaps the report
				// start is still kept.
				if (endResultReportDay < jikkouStartDay)
				{
					break;
				}
				reportingList.Add(endResultReportDay);
				jikkouEndDay = startResultReportDay.AddDays(-1);

			}

			//時系列に並び変えを行う
			reportingList.Sort();

			return reportingList;
		}

		//出力条件からヘッダー情報を作成します
		private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map, int formatKind, List<string> columnDisplayList = null)
		{
			var current = CurrentCondition.GetInstance();

			Dictionary<string, string> resultDictionary = new Dictionary<string, string>();

			//・hashmap作成
			//NowYear,NowMonth,NowDay：配架受理日
			resultDictionary.Add("NowYear", map.Get("NowYear"));
			resultDictionary.Add("NowMonth", map.Get("NowMonth"));
			resultDictionary.Add("NowDay", map.Get("NowDay"));

			//Address～ConstructionName：現場情報
			resultDictionary.Add("OwnCompanyName", map.Get("OwnCompanyName"));
			resultDictionary.Add("Address", map.Get("Address"));
			resultDictionary.Add("Tel", map.Get("tel"));
			// OwnKyosaiKeiyakuName holds the hyphenated own code, not a name; it is empty in the
			// all-offices case.
			resultDictionary.Add("OwnKyosaiKeiyakuName", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));
			resultDictionary.Add("ConstructionName", map.Get("construction_name"));

			// The application construction code takes precedence; when it is empty,
			// construction_code is used instead.
			var applicationConstructionCode = map.Get("application_construction_code");
			if (string.IsNullOrEmpty(applicationConstructionCode))
			{
				applicationConstructionCode = map.Get("construction_code");
			}
			resultDictionary.Add("ConstructionCode", applicationConstructionCode);

			//StartDate～EndDay：報告対象期間
			resultDictionary.Add("StartYear", map.Get("StartYear"));
			resultDictionary.Add("StartMonth", map.Get("StartMonth"));
			resultDictionary.Add("StartDay", map.Get("StartDay"));
			resultDictionary.Add("EndYear", map.Get("EndYear"));
			resultDictionary.Add("EndMonth", map.Get("EndMonth"));
			resultDictionary.Add("EndDay", map.Get("EndDay"));

			//元方用
			//●委託契約書関連
			resultDictionary.Add("DispConsignorAgreement", "False");
			resultDictionary.Add("ConsignorAgreement", string.Empty);            //2 別紙、4 別紙2、5 別紙３、6 別紙４
			resultDictionary.Add("DispTrusteeConfirmation", "False");
			resultDictionary.Add("TrusteeConfirmation", string.Empty);

			//統括管理
			if (map.Get("construction_code") != "00000000000000000000")
			{
				// The consignor mark is set when the construction code is not the all-zero value
				// and either the selected icon is "first" or "second" or the first-company filter
				// is on.
				if ((current.SelectedConstructionIcon == "first") || ((current.SelectedConstructionIcon == "second") || (_isFilterFirstCompany == "True")))
				{
					resultDictionary["DispConsignorAgreement"] = "True";
					resultDictionary["ConsignorAgreement"] = "○";
				}
			}
			//下請けの有無により確認書の表示
			if (map.Get("construction_code") != "00000000000000000000" && _hasLowerExistsAnyBeingset)
			{
				// The trustee mark needs the same construction-code condition plus a lower tier
				// found by any make-pass call on this instance.
				resultDictionary["DispTrusteeConfirmation"] = "True";
				resultDictionary["TrusteeConfirmation"] = "○";
			}

			//記載用日付
			string reportDate01 = map.Get("reporting_date_01");
			string reportDate02 = map.Get("reporting_date_02");
			string reportDate03 = map.Get("reporting_date_03");
			string reportDate04 = map.Get("reporting_date_04");

			//表示する内容
			switch (formatKind)
			{
				// Format 2 uses the first reporting date and reference, plus the worker and stamp
				// counts.
				case Format2:

					//別紙：様式（2）、様式（3）はフォーマット番号2（エクセル・ＰＤＦ）
					//・記載対象日
					string nowYearFormat2 = Util.DbNullToStringEmpty(reportDate01) == string.Empty ? string.Empty : reportDate01.Substring(0, 4);
					string nowMonthFormat2 = Util.DbNullToStringEmpty(reportDate01) == string.Empty ? string.Empty : reportDate01.Substring(4, 2);
					string nowDayFormat2 = Util.DbNullToStringEmpty(reportDate01) == string.Empty ? string.Empty : reportDate01.Substring(6, 2);

					resultDictionary.Add("ReferenceNumberFormat2", map.Get("reference_number_01"));
					resultDictionary.Add("NowYearFormat2", nowYearFormat2);
					resultDictionary.Add("NowMonthFormat2", nowMonthFormat2);
					resultDictionary.Add("NowDayFormat2", nowDayFormat2);
					resultDictionary.Add("ReceiverCompanyName", map.Get("receiver_kyosai_keiyaku_name"));
					resultDictionary.Add("Workers", map.Get("CountOfTotalWorkers"));
					resultDictionary.Add("WorkingDays", map.Get("CountOfTotalStamps"));

					resultDictionary.Add("ReferenceNumberFormat2_2", map.Get("reference_number_01"));
					resultDictionary.Add("ReceiverCompanyName2", map.Get("receiver_kyosai_keiyaku_name"));
					resultDictionary.Add("OwnKyosaiKeiyakuName2", map.Get("OwnCompanyName"));

					resultDictionary.Add("OneDayTicket", "");
					resultDictionary.Add("NowYear2", "");
					resultDictionary.Add("NowMonth2", "");
					resultDictionary.Add("NowDay2", "");

					break;

				case Format4:
				// Format 4 uses the second date and reference with the upper company's name;
				// format 6 uses the fourth and leaves FirstCompanyName empty.
				case Format6:
					//別紙2：様式（4）
					//別紙４：様式（6）
					if (formatKind == Format4)
					{

						//・記載対象日
						string nowYearFormat4 = Util.DbNullToStringEmpty(reportDate02) == string.Empty ? string.Empty : reportDate02.Substring(0, 4);
						string nowMonthFormat4 = Util.DbNullToStringEmpty(reportDate02) == string.Empty ? string.Empty : reportDate02.Substring(4, 2);
						string nowDayFormat4 = Util.DbNullToStringEmpty(reportDate02) == string.Empty ? string.Empty : reportDate02.Substring(6, 2);

						resultDictionary.Add("NowYearFormat4", nowYearFormat4);
						resultDictionary.Add("NowMonthFormat4", nowMonthFormat4);
						resultDictionary.Add("NowDayFormat4", nowDayFormat4);
						resultDictionary.Add("ReferenceNumberFormat4", map.Get("reference_number_02"));
						resultDictionary.Add("FirstCompanyName", map.Get("FirstCompanyName"));

					}
					else
					{
						//・記載対象日
						string nowYearFormat6 = Util.DbNullToStringEmpty(reportDate04) == string.Empty ? string.Empty : reportDate04.Substring(0, 4);
						string nowMonthFormat6 = Util.DbNullToStringEmpty(reportDate04) == string.Empty ? string.Empty : reportDate04.Substring(4, 2);
						string nowDayFormat6 = Util.DbNullToStringEmpty(reportDate04) == string.Empty ? string.Empty : reportDate04.Substring(6, 2);

						resultDictionary.Add("NowYearFormat6", nowYearFormat6);
						resultDictionary.Add("NowMonthFormat6", nowMonthFormat6);
						resultDictionary.Add("NowDayFormat6", nowDayFormat6);
						resultDictionary.Add("ReferenceNumberFormat6", map.Get("reference_number_04"));

						resultDictionary.Add("FirstCompanyName", "");

					}

					resultDictionary.Add("Remarks", map.Get("remarks_to_receptor"));
					resultDictionary.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
					resultDictionary.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
					resultDictionary.Add("FirstKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
					resultDictionary.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));
					break;

				// Format 5 uses the third date and reference and also adds the hyphenated upper
				// code.
				case Format5:
					//別紙３：様式（5）
					//・記載対象日
					string nowYearFormat5 = Util.DbNullToStringEmpty(reportDate03) == string.Empty ? string.Empty : reportDate03.Substring(0, 4);
					string nowMonthFormat5 = Util.DbNullToStringEmpty(reportDate03) == string.Empty ? string.Empty : reportDate03.Substring(4, 2);
					string nowDayFormat5 = Util.DbNullToStringEmpty(reportDate03) == string.Empty ? string.Empty : reportDate03.Substring(6, 2);

					resultDictionary.Add("NowYearFormat5", nowYearFormat5);
					resultDictionary.Add("NowMonthFormat5", nowMonthFormat5);
					resultDictionary.Add("NowDayFormat5", nowDayFormat5);
					resultDictionary.Add("ReferenceNumberFormat5", map.Get("reference_number_03"));
					resultDictionary.Add("FirstCompanyName", map.Get("FirstCompanyName"));

					resultDictionary.Add("Remarks", map.Get("remarks_to_receptor"));
					resultDictionary.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
					resultDictionary.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
					resultDictionary.Add("FirstKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
					resultDictionary.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));
					resultDictionary.Add("upper_kyosai_keiyaku_code", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("upper_kyosai_keiyaku_code")));

					//ColumnDisplayList：表の各日にち欄に出力される値が設定される
					if (columnDisplayList != null)
					{
						// The list must hold at least 31 entries, one per day column. A value such
						// as "05" becomes "5日".
						resultDictionary.Add("WorkingDay01", RemoveZeroPadding(columnDisplayList[0]));
						resultDictionary.Add("WorkingDay02", RemoveZeroPadding(columnDisplayList[1]));
						resultDictionary.Add("WorkingDay03", RemoveZeroPadding(columnDisplayList[2]));
						resultDictionary.Add("WorkingDay04", RemoveZeroPadding(columnDisplayList[3]));
						resultDictionary.Add("WorkingDay05", RemoveZeroPadding(columnDisplayList[4]));
						resultDictionary.Add("WorkingDay06", RemoveZeroPadding(columnDisplayList[5]));
						resultDictionary.Add("WorkingDay07", RemoveZeroPadding(columnDisplayList[6]));
						resultDictionary.Add("WorkingDay08", RemoveZeroPadding(columnDisplayList[7]));
						resultDictionary.Add("WorkingDay09", RemoveZeroPadding(columnDisplayList[8]));
						resultDictionary.Add("WorkingDay10", RemoveZeroPadding(columnDisplayList[9]));
						resultDictionary.Add("WorkingDay11", RemoveZeroPadding(columnDisplayList[10]));
						resultDictionary.Add("WorkingDay12", RemoveZeroPadding(columnDisplayList[11]));
						resultDictionary.Add("WorkingDay13", RemoveZeroPadding(columnDisplayList[12]));
						resultDictionary.Add("WorkingDay14", RemoveZeroPadding(columnDisplayList[13]));
						resultDictionary.Add("WorkingDay15", RemoveZeroPadding(columnDisplayList[14]));
						resultDictionary.Add("WorkingDay16", RemoveZeroPadding(columnDisplayList[15]));
						resultDictionary.Add("WorkingDay17", RemoveZeroPadding(columnDisplayList[16]));
						resultDictionary.Add("WorkingDay18", RemoveZeroPadding(columnDisplayList[17]));
						resultDictionary.Add("WorkingDay19", RemoveZeroPadding(columnDisplayList[18]));
						resultDictionary.Add("WorkingDay20", RemoveZeroPadding(columnDisplayList[19]));
						resultDictionary.Add("WorkingDay21", RemoveZeroPadding(columnDisplayList[20]));
						resultDictionary.Add("WorkingDay22", RemoveZeroPadding(columnDisplayList[21]));
						resultDictionary.Add("WorkingDay23", RemoveZeroPadding(columnDisplayList[22]));
						resultDictionary.Add("WorkingDay24", RemoveZeroPadding(columnDisplayList[23]));
						resultDictionary.Add("WorkingDay25", RemoveZeroPadding(columnDisplayList[24]));
						resultDictionary.Add("WorkingDay26", RemoveZeroPadding(columnDisplayList[25]));
						resultDictionary.Add("WorkingDay27", RemoveZeroPadding(columnDisplayList[26]));
						resultDictionary.Add("WorkingDay28", RemoveZeroPadding(columnDisplayList[27]));
						resultDictionary.Add("WorkingDay29", RemoveZeroPadding(columnDisplayList[28]));
						resultDictionary.Add("WorkingDay30", RemoveZeroPadding(columnDisplayList[29]));
						resultDictionary.Add("WorkingDay31", RemoveZeroPadding(columnDisplayList[30]));
					}

					break;
			}

			// These keys are added for every format.
			resultDictionary.Add("ccus_company_id", map.Get("ccus_company_id"));
			resultDictionary.Add("site_id", map.Get("site_id"));

			resultDictionary.Add("UnitPrice", map.Get("UnitPrice"));
			resultDictionary.Add("cutoff_date", map.Get("cutoff_date"));
			resultDictionary.Add("year", map.Get("year"));
			resultDictionary.Add("month", map.Get("month"));

			resultDictionary.Add("ForCompanyConfirmation", map.Get("ForCompanyConfirmation"));

			return resultDictionary;
		}

		private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
		{
			// Example: "1234567" becomes "12-34567" and "1001234" becomes "100-1234". Codes under
			// 7 characters, such as "", come back unchanged. The code must not be null, since its
			// Length is read first.
			int hyphenPos = 2;

			//７桁未満ならハイフンの挿入処理をスキップ
			if (kyosaiKeiyakuCode.Length < 7)
			{
				return kyosaiKeiyakuCode;
			}

			//先頭3桁が「100」の場合はハイフンの位置が異なるため個別に処理
			if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
			{
				hyphenPos = 3;
			}

			return kyosaiKeiyakuCode.Substring(0, hyphenPos) + "-" + kyosaiKeiyakuCode.Substring(hyphenPos);
		}

		private string RemoveZeroPadding(string w)
		{
			// Any integer text is reprinted without leading zeros and given the 日 suffix, so "05"
			// becomes "5日" and "0" becomes "0日". Empty or non-numeric text comes back as it is.
			int wZero = 0;
			if (int.TryParse(w, out wZero))
			{
				return wZero.ToString() + "日";
			}

			return w;
		}

		/// <summary>
		/// 引数で指定したファイルパスを、環境依存Temporaryにコピーします
		/// </summary>
		/// <param name="filePath">コピー対象のファイルパス</param>
		/// <returns>エラーコード。正常終了の場合は「0」が返ります</returns>
		private int FileCopyToEnvTempFolder(string filePath)
		{
			int result = Common.Constants.NORMAL_END;

			try
			{
				//コピー先フォルダの取得＆存在チェック
				string copyToPath;
				// The destination comes from GetEnvTemporaryFolderPath(false) and is created when
				// it does not exist.
				copyToPath = ApplicationCommon.GetEnvTemporaryFolderPath(false);
				if (Directory.Exists(copyToPath) == false)
				{
					System.IO.Directory.CreateDirectory(copyToPath);
				}

				//ファイル名の取得
				string fileName;
				// The exported file keeps its name. File.Copy here does not overwrite, so an
				// existing file of that name throws and yields 3007.
				fileName = System.IO.Path.GetFileName(filePath);

				//ファイルのコピー
				System.IO.File.Copy(filePath, Path.Combine(copyToPath, fileName));

				//コピー先のファイルパスを取得
				ResultPath = Path.Combine(copyToPath, fileName);
			}
			catch (Exception)
			{
				// Any exception from creating the folder or copying the file maps to 3007 and
				// leaves ResultPath unchanged.
				result = 3007;
			}

			return result;
		}



	}
}
