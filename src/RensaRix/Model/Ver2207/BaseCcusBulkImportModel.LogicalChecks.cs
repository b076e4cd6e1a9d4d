/*
 * Bulk import of site daily-report CSV data uses these logical checks and temp-table helpers.
 * Worker kana names are fitted to KanaMaxLength, with the middle name folded into the first name
 * where it fits. Company records are validated into error lists. Working-history rows are grouped
 * per site, contractor, worker, month, type and position, and each group's days are gathered on
 * one dummy row under a 312-day cap. The methods that walk BulkAllData change rows in place by
 * clearing IsNeedImport and setting a Status code. The temp-table helpers log and rethrow any
 * exception, and otherwise return 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;
using CsvErrorInfo = BrisaTra.CsvFormatChecker.CsvErrorInfo;

namespace RensaRix.Model.Ver2207
{
	/// <summary>
	/// 日報取込共通モデル
	/// </summary>
	abstract public partial class BaseCcusBulkImportModel : BaseModel
	{

		/// <summary>
		/// Chooses a branch from the lengths of the last name, the first name and the middle name
		/// plus first name. Every branch except the one for an empty middle name sets IsEditedName
		/// true. For example, with a limit of 10, a 6-character first name and a 7-character middle
		/// name, the middle plus first length is 13. That gives mod 4, so the first name becomes
		/// the middle name's first 4 characters followed by the first name, exactly 10 characters.
		/// </summary>
		protected void SetNameByMiddleName(CcusWorkingHistoryCsvData working)
		{

			int lastNameLength = working.LastName.Length;
			int middleNameLength = working.MiddleName.Length;
			int firstNameLength = working.FirstName.Length;
			// The combined length decides whether the whole middle name can be prefixed to the
			// first name.
			int middleFirstLength = working.MiddleName.Length + working.FirstName.Length;

			if (KanaMaxLength < lastNameLength && KanaMaxLength < firstNameLength)
			{

				// When both parts are over the limit, the middle name is dropped entirely.
				working.LastName = CutOverString(working.LastName, KanaMaxLength);
				working.FirstName = CutOverString(working.FirstName, KanaMaxLength);
				working.IsEditedName = true;
			}
			else if (lastNameLength <= KanaMaxLength && firstNameLength <= KanaMaxLength && middleNameLength == 0)
			{

				// 何もしない。

				working.IsEditedName = false;
			}
			else if (lastNameLength <= KanaMaxLength && firstNameLength <= KanaMaxLength && middleFirstLength <= KanaMaxLength)
			{

				// Both parts fit and the combined name fits, so the whole middle name is kept in
				// front of the first name.
				working.FirstName = working.MiddleName + working.FirstName;
				working.IsEditedName = true;
			}
			else if (lastNameLength <= KanaMaxLength && KanaMaxLength < middleFirstLength)
			{

				// あまりがある場合
				int mod = KanaMaxLength - firstNameLength;
				// mod is 0 or negative when the first name alone already fills or exceeds the
				// limit, so no part of the middle name can be kept and the first name is cut
				// instead.
				if (0 < mod)
				{
					working.FirstName = Util.SubstringExt(working.MiddleName, 0, KanaMaxLength - firstNameLength) + working.FirstName;
				}
				else
				{
					working.FirstName = CutOverString(working.FirstName, KanaMaxLength);
				}
				working.IsEditedName = true;
			}
			else if (KanaMaxLength < lastNameLength && middleFirstLength <= KanaMaxLength)
			{

				// The last name is cut independently of the first name, and the middle name still
				// fits in front of the first name.
				working.LastName = CutOverString(working.LastName, KanaMaxLength);
				working.FirstName = working.MiddleName + working.FirstName;
				working.IsEditedName = true;
			}
			else if (KanaMaxLength < lastNameLength && KanaMaxLength < middleFirstLength)
			{

				working.LastName = CutOverString(working.LastName, KanaMaxLength);

				// Same fitting of the first name as in the branch where the last name fits.
				int mod = KanaMaxLength - firstNameLength;
				if (0 < mod)
				{

					working.FirstName = Util.SubstringExt(working.MiddleName, 0, KanaMaxLength - firstNameLength) + working.FirstName;
				}
				else
				{

					working.FirstName = CutOverString(working.FirstName, KanaMaxLength);
				}
				working.IsEditedName = true;
			}

			// 最後に全角カナのバリデーション
			if (!Regex.IsMatch(working.LastName, @"^[ァ-ー．\u3000゛゜]*$"))
			{
				// Each name must consist only of full-width katakana, the full-width period, the
				// ideographic space and the voicing marks; an empty name matches. A name that
				// fails is replaced by its error string.
				working.LastName = LastNameErrorString;
				working.IsEditedName = true;
			}
			if (!Regex.IsMatch(working.FirstName, @"^[ァ-ー．\u3000゛゜]*$"))
			{
				working.FirstName = FirstNameErrorString;
				working.IsEditedName = true;
			}
		}

		/// <summary>
		/// 建設業許可業者情報データ（企業情報）のエラー情報を取得します。
		/// </summary>
		/// <returns>エラー情報</returns>
		protected List<CsvErrorInfo> GetLogicalErrorInfosCompany(CcusCompanyCsvData company)
		{

			// The returned list is empty when the record passes both checks.
			List<CsvErrorInfo> logicalErrorInfos = new List<CsvErrorInfo>();

			// 共済契約者番号がある場合で個人事業主の場合にチェック。法人事業主は6-8にならないので問題なし
			if (!company.IsHojin() && !string.IsNullOrEmpty(company.KyosaiKeiyakuCodeCsv))
			{

				// All three accepted forms are seven characters: "00" plus five digits, a prefix
				// from 51 to 97 plus five digits, or "100" plus four digits. For example, 5212345
				// passes, while 9812345 matches none and produces LE1001.
				string c1 = @"^(00)[0-9]{5}$";
				string c2 = @"^((5[1-9])|([6-8][0-9])|(9[0-7]))[0-9]{5}$";
				string c3 = @"^(100)[0-9]{4}$";

				// CF契約者コードフォーマット
				if (!Regex.IsMatch(company.KyosaiKeiyakuCodeCsv, c1, RegexOptions.IgnoreCase)
					&& !Regex.IsMatch(company.KyosaiKeiyakuCodeCsv, c2, RegexOptions.IgnoreCase)
					&& !Regex.IsMatch(company.KyosaiKeiyakuCodeCsv, c3, RegexOptions.IgnoreCase))
				{
					logicalErrorInfos.Add(new CsvErrorInfo
					{
						LineNo = company.LineNo,
						ErrorCode = "LE1001",
						ErrorMessage = "共済契約者番号の形式が正しくありません。建退共に加入済の番号を入力してください。",
						ItemValue = company.KyosaiKeiyakuCodeCsv,
						OriginalLine = company.OriginalLine,
						RecordType = RecordTypeCompanyInfoData
					});
				}
			}

			// 都道府県が正しくない場合
			// CCUS送信に使用する都道府県が正しい名称かどうかチェックをする
			if (!_prefectureList.Contains(company.Prefecture))
			{
				// Any value not in _prefectureList, including an empty one, is reported.
				logicalErrorInfos.Add(new CsvErrorInfo
				{
					LineNo = company.LineNo,
					ErrorCode = "LE1003",
					ErrorMessage = "都道府県の名称が正しくありません。",
					ItemValue = company.Prefecture,
					OriginalLine = company.OriginalLine,
					RecordType = RecordTypeCompanyInfoData
				});
			}

			return logicalErrorInfos;

		}

		/// <summary>
		/// Looks up the construction row by contract code, branch code and site ID through a
		/// parameterized query and returns the DataTable that QuerySelectOne yields.
		/// </summary>
		protected DataTable GetDtConstructionBySiteId(SqliteController.DbControl dbControl,
			string contractorKyosaiKeiyakuCodeForDb, string contractorBranchCode, string siteId)
		{

			List<SQLiteParameter> sqliteParams = new List<SQLiteParameter>
			{
				new SQLiteParameter("@kyosaiKeiyakuCode", contractorKyosaiKeiyakuCodeForDb),
				new SQLiteParameter("@branchCode", contractorBranchCode),
				new SQLiteParameter("@siteId", siteId)
			};

			string sqlCommand = BaseCcusBulkImportSql.GetSqlSelectConstructionBySiteId();
			DataTable dtConstruction = dbControl.QuerySelectOne(sqlCommand, sqliteParams.ToArray());

			return dtConstruction;
		}

		/// <summary>
		/// 四社数量の括りの中で計算、重複する作業日数は312日を上限とする。
		/// 
		/// 上限以内の場合、ダミー行に合計日数を集約する
		/// </summary>
		/// <param name="isNotUseTraceBack"></param>
		protected void SetSummaryTraceBackData(bool isNotUseTraceBack)
		{

			// 現場ID-種類-職長-立場でないとダメ
			foreach (CcusConstructionAndTree constructionTree in BulkAllData.ConstructionAndTreeList)
			{

				// The Distinct below compares the anonymous objects by all seven properties, so
				// each group key is processed once per tree.
				foreach (CcusConstructionTreeCsvData tree in constructionTree.TreeList)
				{

					// 取込済履歴は含めない。(過去月の履歴で取込済ではあるが、現場としては取扱いを放棄されたデータ)
					var workingList = tree.WorkingList
						.Where(working => working.IsTraceBackData == false)
						.Select(working => new
						{
							constructionSiteId = working.SiteId,
							contractorIdCcus = working.ContractorCcusCompanyId,
							nameFromCsv = working.KyosaiWorkerKanji,
							workingYearMonth = working.WorkingYearMonth,
							workingYearMonthCutoffDate = working.WorkingYearMonthCutoffDate,
							reportMode = working.TraceBackType,
							postScope = working.PositionCode

						}).Distinct().ToList();


					foreach (var traceBackDistinct in workingList)
					{

						// This second filter does not exclude trace-back rows, so past-month rows
						// sharing the key join the group and count toward its sum.
						List<CcusWorkingHistoryCsvData> sameDailys = tree.WorkingList
							.Where(working => working.SiteId == traceBackDistinct.constructionSiteId
								&& working.ContractorCcusCompanyId == traceBackDistinct.contractorIdCcus
								&& working.KyosaiWorkerKanji == traceBackDistinct.nameFromCsv
								&& working.WorkingYearMonth == traceBackDistinct.workingYearMonth
								&& working.WorkingYearMonthCutoffDate == traceBackDistinct.workingYearMonthCutoffDate
								&& working.TraceBackType == traceBackDistinct.reportMode
								&& working.PositionCode == traceBackDistinct.postScope).ToList();

						// 仕様上の上限値として、IsTraceBackDataが含まれていないので
						// 取込中を含まないものとして計算される
						if (isNotUseTraceBack)
						{

							// 過去月データを使用しないように設定した場合、その日報は確認データにしない。
							foreach (CcusWorkingHistoryCsvData working in sameDailys)
							{

								// With past-month data disabled, every row in the group is
								// excluded, including current rows.
								working.IsNeedImport = false;
								working.Status = "NE4036";
							}
						}
						else
						{

							// 過去月データを使用する場合、不足分を計算し、その月の過去月データから値を引き当てる。
							int sumOfDays = sameDailys.Sum(working => working.GetDateSum() + working.GetAdjustmentDays());
							// A row whose date sum is 0 carries only adjustment days, which is how
							// a dummy row from an earlier pass is recognized.
							CcusWorkingHistoryCsvData dummyWorking = sameDailys.Where(working => working.GetDateSum() == 0).FirstOrDefault();

							if (dummyWorking != null)
							{

								// すでに不足分割り当て済みのダミー行があるので、値を再計算する
								if (sumOfDays <= 312)
								{

									// 制限以内のとき
									dummyWorking.AdjustmentDays = sumOfDays.ToString();
									// The dummy's date sum is 0, so TotalStamps equals the
									// adjustment days. For example, rows with 100+20 and 150+0
									// days give 270, which is stored on both fields.
									dummyWorking.TotalStamps = (dummyWorking.GetAdjustmentDays() + dummyWorking.GetDateSum()).ToString();

									// ダミー以外のものをNE4100（自動生成なので上限突破の場合も突破とは判定しない）
									foreach (CcusWorkingHistoryCsvData working in sameDailys.Where(working => working != dummyWorking))
									{

										// Only the dummy row stays importable once the group's
										// days are gathered on it.
										working.IsNeedImport = false;
										working.Status = "NE4100";
									}

								}
								else
								{

									// 制限を超えている
									// NE4032
									foreach (CcusWorkingHistoryCsvData working in sameDailys)
									{

										// At 313 or more days the whole group is excluded, the
										// dummy row included.
										working.IsNeedImport = false;
										working.Status = "NE4032";
									}
								}

							}
							else
							{

								// 対象行の中で最も下に計上されている行を取り出して、ダミー行を作成
								// 制限以内の場合は値の設定は行う
								dummyWorking =
									sameDailys.OrderByDescending(working => working.TraceBackType)
									.First();

								// 制限以内のとき
								if (sumOfDays <= 312)
								{

									// ダミー行として扱うので、過去月データと間違わないようにフラグを設定する
									dummyWorking.IsTraceBackData = false;
									// Clearing the flag makes the chosen row count as current data
									// in later passes and in GetLogicalErrorTotalStamps.
									dummyWorking.AdjustmentDays = sumOfDays.ToString();
									dummyWorking.TotalStamps = sumOfDays.ToString();
									// The dummy row is moved to the month being imported.
									dummyWorking.WorkingYearMonth = TargetYearMonth;
									
									// Parses the year-month joined with RecordTypeFileInfoData and
									// stores the end of that month as the cutoff date. .Value
									// throws if parsing returns null.
									DateTime? dtWorkingYm1 = Util.FormatDateTimeFromString(dummyWorking.WorkingYearMonth + RecordTypeFileInfoData);
									string ymStrGetDaysOfMonth = Util.FormatDateTimeStringChanger(Util.FormatDateTimeFromDateTime(Util.GetEndOfMonth(dtWorkingYm1.Value)), false);
									dummyWorking.WorkingYearMonthCutoffDate = ymStrGetDaysOfMonth;

									// ダミー以外のものをNE4100（自動生成なので上限突破の場合も突破とは判定しない）
									foreach (var working in sameDailys.Where(working => working.IsTraceBackData == false && working != dummyWorking))
									{

										// Past-month rows in the group are not marked here and
										// keep their own status.
										working.IsNeedImport = false;
										working.Status = "NE4100";
									}
								}
								else
								{

									// NE4032
									foreach (CcusWorkingHistoryCsvData working in sameDailys)
									{

										// Over the cap, every row in the group is excluded, as in
										// the branch with an existing dummy.
										working.IsNeedImport = false;
										working.Status = "NE4032";
									}
								}
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// 合計日数(作業日数＋調整日数)が312より大きい場合はエラー
		/// </summary>
		protected void GetLogicalErrorTotalStamps()
		{

			// Checks each current row on its own, dummy rows included. For example, 300 dated days
			// plus 13 adjustment days gives 313, so the row gets NE4023; a total of exactly 312
			// passes.
			foreach (CcusConstructionAndTree constructionTree in BulkAllData.ConstructionAndTreeList)
			{

				foreach (CcusConstructionTreeCsvData tree in constructionTree.TreeList)
				{

					var workingList = tree.WorkingList
						.Where(working => working.IsTraceBackData == false);

					foreach (CcusWorkingHistoryCsvData working in workingList)
					{

						if (312 < working.GetDateSum() + working.GetAdjustmentDays())
						{

							working.IsNeedImport = false;
							working.Status = "NE4023";
						}
					}
				}
			}
		}


		/// <summary>
		/// 体系ルートから四社分の企業情報を取得します。
		/// </summary>
		/// <param name="constructionSystemRoute"></param>
		/// <returns></returns>
		protected List<CcusCompanyCsvData> GetFourCompanyFromRoute(string constructionSystemRoute)
		{

			// Split without options always yields at least one element, so an empty route takes
			// the single-ID branch.
			List<string> ccusCompanyIds = constructionSystemRoute.Split('+').ToList();
			List<CcusCompanyCsvData> list = new List<CcusCompanyCsvData>();

			if (ccusCompanyIds.Count == 1)
			{

				// FirstOrDefault gives null for an ID with no company record, and that null is
				// added to the list as is.
				CcusCompanyCsvData Company = BulkAllData.CompanyCsvDataList
					.Where(c => c.CcusCompanyId == ccusCompanyIds[0])
					.FirstOrDefault();

				// 現場システム利用（元請け以外は作成しない）
				// 元請け企業の企業情報を各階層に入れていく
				list.Add(Company);
				// The same contractor object fills all four positions.
				list.Add(Company);
				list.Add(Company);
				list.Add(Company);
			}
			else
			{

				// The first two IDs are the contractor and the first tier; the last is the own company
				// and the one before it its upper company (for two IDs, the contractor).
				CcusCompanyCsvData companyT = BulkAllData.CompanyCsvDataList
					.Where(c => c.CcusCompanyId == ccusCompanyIds[0])
					.FirstOrDefault();
				list.Add(companyT);

				CcusCompanyCsvData companyT1 = BulkAllData.CompanyCsvDataList
					.Where(c => c.CcusCompanyId == ccusCompanyIds[1])
					.FirstOrDefault();
				list.Add(companyT1);

				// For a route A+B+C the list is A, B, B, C; for A+B it is A, B, A, B.
				CcusCompanyCsvData companyT2 = BulkAllData.CompanyCsvDataList
					.Where(c => c.CcusCompanyId == ccusCompanyIds[ccusCompanyIds.Count - 2])
					.FirstOrDefault();
				list.Add(companyT2);

				CcusCompanyCsvData companyT3 = BulkAllData.CompanyCsvDataList
					.Where(c => c.CcusCompanyId == ccusCompanyIds[ccusCompanyIds.Count - 1])
					.FirstOrDefault();
				list.Add(companyT3);
			}

			return list;
		}


		/// <summary>
		/// 一時テーブル全般を削除する
		/// </summary>
		/// <param name="dbControl"></param>
		/// <returns></returns>
		protected int ClearTempTables(DbControl dbControl)
		{

			// resCd never changes, so success always returns 0, and failure is reported only by
			// the rethrown exception.
			int resCd = 0;

			try
			{
				// Each delete runs as a separate statement; tables already cleared stay cleared if
				// a later delete throws.
				string sqlCommand = BaseCcusBulkImportSql.GetSqlDeleteCompanyTemp();
				dbControl.ExecuteQuery(sqlCommand);

				sqlCommand = BaseCcusBulkImportSql.GetSqlDeleteConstructionTemp();
				dbControl.ExecuteQuery(sqlCommand);

				sqlCommand = BaseCcusBulkImportSql.GetSqlDeleteConstructionTreeTemp();
				dbControl.ExecuteQuery(sqlCommand);

				sqlCommand = BaseCcusBulkImportSql.GetSqlDeleteWorkingHistoryTemp();
				dbControl.ExecuteQuery(sqlCommand);

				sqlCommand = BaseCcusBulkImportSql.GetSqlDeleteWorkingHistoryMonthlyTemp();
				dbControl.ExecuteQuery(sqlCommand);

			}
			catch (Exception ex)
			{
				// Logs message and stack trace, then rethrows so the caller still sees the
				// original exception.
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				throw;
			}
			return resCd;
		}


		/// <summary>
		/// Inserts one temp company row per element, and an empty list inserts nothing. Branch,
		/// type and status fields get fixed literals, and both user columns take map's USER_NAME.
		/// Rows inserted before a failing one are not removed here; the exception is logged and
		/// rethrown.
		/// </summary>
		protected int InsertTempCompanies(DbControl dbControl,
			List<CcusCompanyCsvData> companyCsvDataList, HashMap map)
		{

			int resCd = 0;

			try
			{
				foreach (CcusCompanyCsvData company in companyCsvDataList)
				{

					List<SQLiteParameter> sqliteParams = new List<SQLiteParameter>
					{
						new SQLiteParameter("@kyosaiKeiyakuCode", company.GetKyosaiKeiyakuCodeForDb()),
						new SQLiteParameter("@branchCode", "000"),
						new SQLiteParameter("@corporateNumber", company.CorporateNumber),
						new SQLiteParameter("@dataType", "1"),
						new SQLiteParameter("@companyType", "4"),
						new SQLiteParameter("@kyosaiKeiyakuName", company.CcusCompanyName),
						new SQLiteParameter("@postCode", company.PostCode),
						new SQLiteParameter("@prefecture", company.Prefecture),
						new SQLiteParameter("@address_1", company.Address1),
						new SQLiteParameter("@address_2", company.Address2),
						new SQLiteParameter("@address_3", company.Address3),
						new SQLiteParameter("@tel", string.Empty),
						new SQLiteParameter("@fax", string.Empty),
						new SQLiteParameter("@contactMailAddress", string.Empty),
						new SQLiteParameter("@contactDepartment", company.ContactDepartment),
						new SQLiteParameter("@contactPosition", string.Empty),
						new SQLiteParameter("@contactPersonName", company.ContactPersonName),
						new SQLiteParameter("@reportType", "1"), // 日報管理方式は日報方式なので1
						new SQLiteParameter("@cutoffDate", "99"), // CCUS上の保存先の都合で、一時的にこの値を設定するので
						new SQLiteParameter("@cutoffDateMonthType", DBNull.Value), // 当月/前月は設定しない
						new SQLiteParameter("@companyNameAlias", string.Empty),
						new SQLiteParameter("@recordStatus", "Y"),
						new SQLiteParameter("@effectiveDate", DBNull.Value),
						new SQLiteParameter("@effectiveDateTermination", DBNull.Value),
						new SQLiteParameter("@branchBusinessCode", "0000000"),
						new SQLiteParameter("@ccusCompanyId", company.CcusCompanyId),
						new SQLiteParameter("@registeredUser", map.Get("USER_NAME")),
						new SQLiteParameter("@updatedUser", map.Get("USER_NAME"))
					};

					string sqlCommand = BaseCcusBulkImportSql.GetSqlInsertCompanyTemp();
					// The SQL text is the same for every company; only the parameters change per
					// row.
					dbControl.ExecuteQueryOne(sqlCommand, sqliteParams.ToArray());
				}
			}
			catch (Exception ex)
			{
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				throw;
			}
			return resCd;

		}
	}
}
