/*
 * Runs the row-level logical checks of a bulk CSV import. Company and construction rows each get a
 * list of CsvErrorInfo, where every failed rule adds its own entry. A working-history row gets no
 * list: the first failed rule marks it not to import, records an NE status code and stops. Company
 * and contractor links are resolved against the parsed company list and construction trees, and
 * the reporting company in _objCurrentCond. Separate helpers check the stamp-day totals and clear
 * five temp tables before a load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrisaTra;
using System.Data;
using System.Text.RegularExpressions;
using RensaRix.Common;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;
using RensaRix.Define.Ver2207;
using System.Data.Common;
using System.Linq.Expressions;
using System.Diagnostics;
using NLog;
using System.Reflection.Emit;
using System.Data.Sql;
using CsvErrorInfo = BrisaTra.CsvFormatChecker.CsvErrorInfo;

namespace RensaRix.Model.Ver2207
{
	public partial class DokujiBulkImportFormModel : BaseModel
	{
		#region "入力チェック"

		/// <summary>
		/// Runs every company rule independently and returns all failures, so one row can yield
		/// several errors at once; an empty list means the row passed.
		/// </summary>
		private List<CsvErrorInfo> GetLogicalErrorInfosCompany(DokujiCompanyCsvData company)
		{
			List<CsvErrorInfo> errorList = new List<CsvErrorInfo>();

			// The number-format rule applies only when IsKanyu is true and IsHojin is false.
			if (company.IsKanyu() && !company.IsHojin())
			{
				//A-1
				string regExpsPattern49090 = @"^(00)[0-9]{5}$";
				// Accepted forms are "00" plus five digits, a leading 51–97 plus five digits, or
				// "100" plus four digits, each seven characters in total.
				string regExpsPattern50_90 = @"^((5[1-9])|([6-8][0-9])|(9[0-7]))[0-9]{5}$";
				string regExpsPattern9900 = @"^(100)[0-9]{4}$";

				if (!Regex.IsMatch(company.KyosaiKeiyakuCodeCsv, regExpsPattern49090, RegexOptions.IgnoreCase)
						&& !Regex.IsMatch(company.KyosaiKeiyakuCodeCsv, regExpsPattern50_90, RegexOptions.IgnoreCase)
						&& !Regex.IsMatch(company.KyosaiKeiyakuCodeCsv, regExpsPattern9900, RegexOptions.IgnoreCase))
				{
					CsvErrorInfo errInfo = new CsvErrorInfo();
					errInfo.LineNo = company.LineNo;
					errInfo.ErrorCode = "LE1001";
					errInfo.ErrorMessage = "共済契約者番号の形式が正しくありません。建退共に加入済の番号を入力してください。";
					errInfo.ItemValue = company.KyosaiKeiyakuCodeCsv;
					errInfo.OriginalLine = company.OriginalLine;
					errInfo.RecordType = RecordTypeCompanyInfoData;
					errorList.Add(errInfo);
				}
			}

			//共済契約者番号or法人番号チェック
			if ((company.IsKanyu() && company.IsHojin())
					|| (!company.IsKanyu() && !company.IsHojin()))
			{
				CsvErrorInfo errInfo = new CsvErrorInfo();
				errInfo.LineNo = company.LineNo;
				errInfo.ErrorCode = "LE1002";
				errInfo.ErrorMessage = "共済契約者番号と法人番号のいずれかを入力してください。";
				errInfo.ItemValue = string.Format("{0}+{1}", company.KyosaiKeiyakuCodeCsv, company.CorporateNumber);
				errInfo.OriginalLine = company.OriginalLine;
				errInfo.RecordType = RecordTypeCompanyInfoData;
				errorList.Add(errInfo);
			}

			// The prefecture must match an entry of _prefectureList exactly; no trimming or
			// normalization is applied first.
			if (!_prefectureList.Contains(company.Prefecture))
			{
				CsvErrorInfo errInfo = new CsvErrorInfo();
				errInfo.LineNo = company.LineNo;
				errInfo.ErrorCode = "LE1003";
				errInfo.ErrorMessage = "都道府県の名称が正しくありません。";
				errInfo.ItemValue = company.Prefecture;
				errInfo.OriginalLine = company.OriginalLine;
				errInfo.RecordType = RecordTypeCompanyInfoData;
				errorList.Add(errInfo);
			}

			// The same helper serves both numbers; the bool picks Tel (true) or Fax (false) and
			// the matching error codes.
			CsvErrorInfo errorTel = GetLogicalErrorInfoTelFax(company, true);
			if (errorTel != null)
			{
				errorList.Add(errorTel);
			}

			CsvErrorInfo errorFax = GetLogicalErrorInfoTelFax(company, false);
			if (errorFax != null)
			{
				errorList.Add(errorFax);
			}

			CsvErrorInfo errorMail = GetLogicalErrorInfoMail(company);
			if (errorMail != null)
			{
				errorList.Add(errorMail);
			}

			return errorList;
		}

		/// <summary>
		/// Returns null when the chosen number is empty or valid, otherwise one error. The checks
		/// run in order: leading digit, delimiter type, delimiter count, then a length-specific
		/// pattern.
		/// </summary>
		protected CsvErrorInfo GetLogicalErrorInfoTelFax(DokujiCompanyCsvData company, bool isTel)
		{
			string tel = !isTel? company.Fax: company.Tel;
			if (string.IsNullOrEmpty(tel))
			{
				return null;
			}

			// All six possible errors are built up front and the branches below only pick one; the
			// tel variants report company.Tel and the fax variants company.Fax.
			CsvErrorInfo errorInfoTel = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1004",
				ErrorMessage = "電話番号の形式が正しくありません。電話番号の頭1桁目は０を入力してください。",
				ItemValue = company.Tel,
				OriginalLine = company.OriginalLine
			};

			CsvErrorInfo errorDelim1Tel = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1005",
				ErrorMessage = "電話番号の区切り文字に半角ハイフン（-）以外の文字が使われています。",
				ItemValue = company.Tel,
				OriginalLine = company.OriginalLine
			};

			CsvErrorInfo errorDelim2Tel = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1008",
				ErrorMessage = "電話番号の形式が正しくありません。",
				ItemValue = company.Tel,
				OriginalLine = company.OriginalLine
			};

			CsvErrorInfo errorInfoFax = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1006",
				ErrorMessage = "FAX番号の形式が正しくありません。FAX番号の頭1桁目は０を入力してください。",
				ItemValue = company.Fax,
				OriginalLine = company.OriginalLine
			};

			CsvErrorInfo errorDelim1Fax = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1007",
				ErrorMessage = "FAX番号の区切り文字に半角ハイフン（-）以外の文字が使われています。",
				ItemValue = company.Fax,
				OriginalLine = company.OriginalLine
			};

			CsvErrorInfo errorDelim2Fax = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1009",
				ErrorMessage = "FAX番号の形式が正しくありません。",
				ItemValue = company.Fax,
				OriginalLine = company.OriginalLine
			};

			// 頭1桁目がnullか0
			string stringFirst = Util.SubstringExt(tel, 0, 1).Trim();
			// The first character must be "0" or blank once trimmed; "312345678" fails here with
			// LE1004/LE1006.
			if (stringFirst != "" && stringFirst != "0")
			{
				return isTel? errorInfoTel: errorInfoFax;
			}

			// 区切り文字に半角ハイフン（-）以外の文字の判定
			string telNoMinus = tel.Trim();

			// Removing all digits leaves only the separators, e.g. "03-1234-5678" leaves "--" and
			// "03/1234/5678" leaves "//".
			string telNoNumber = Regex.Replace(telNoMinus.Trim(), @"[0-9]", "");

			// Any leftover characters with no hyphen among them give the delimiter error, so "//"
			// fails here while "-/" passes on to the next check.
			if (telNoNumber != "" && !Regex.IsMatch(telNoNumber, "[-]"))
			{
				return isTel ? errorDelim1Tel : errorDelim1Fax;
			}

			//区切り文字に半角ハイフン（-）以外の文字の判定
			if (telNoMinus != "" && telNoNumber != "--")
			{
				return isTel ? errorDelim2Tel : errorDelim2Fax;
			}

			// 形式判定
			// パターンの最後に（-）は含まれていない
			string[] regExpsPatterns36 = new string[]
				{
					@"^0\d{1}-\d{4}-\d{4}$",
					@"^0\d{2}-\d{3}-\d{4}$",
					@"^0\d{3}-\d{2}-\d{4}$",
					@"^0\d{4}-\d{1}-\d{4}$",
				};

			string oneReg = "";
			// A 12-character number must split into a leading 0 plus 1–4 digits, then 4–1 digits,
			// then four digits; "03-1234-5678" matches the first pattern.
			if (telNoMinus.Length == 12)
			{
				if (regExpsPatterns36.Any(x => Regex.IsMatch(telNoMinus, x))) return null;
				return isTel ? errorDelim2Tel : errorDelim2Fax;
			}
			else if (telNoMinus.Length == 13)
			{
				// パターンの最後に（-）は含まれている
				oneReg = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";
				// For 13 characters the layout is three digits, a separator, four digits, a
				// separator, four digits, as in "090-1234-5678". The checks above have already
				// limited the separators to hyphens.
				if (Regex.IsMatch(telNoMinus, oneReg)) return null;
				return isTel ? errorDelim2Tel : errorDelim2Fax;
			}
			else
			{
				// Any other length is rejected, even when the hyphen count is right.
				return isTel ? errorDelim2Tel : errorDelim2Fax;
			}
		}

		/// <summary>
		/// An empty address is allowed and returns null; otherwise the address must contain "@" and
		/// pass Util.IsValidEmail, and both failures report the same LE1010 error.
		/// </summary>
		protected CsvErrorInfo GetLogicalErrorInfoMail(DokujiCompanyCsvData company)
		{
			// ”＠”を含む、及びメールアドレスが正しい形式である
			string mailAddress = company.ContactMailAddress;
			
			if (string.IsNullOrEmpty(mailAddress))
			{
				return null;
			}

			CsvErrorInfo invalidMailError = new CsvErrorInfo
			{
				LineNo = company.LineNo,
				ErrorCode = "LE1010",
				ErrorMessage = "メールアドレスが正しくありません。",
				ItemValue = company.ContactMailAddress,
				OriginalLine = company.OriginalLine
			};
			
			if (!string.IsNullOrEmpty(mailAddress) && !mailAddress.Contains("@"))
			{
				return invalidMailError;
			}

			if (!string.IsNullOrEmpty(mailAddress) && !Util.IsValidEmail(mailAddress))
			{
				return invalidMailError;
			}

			return null;
		}

		/// <summary>
		/// Checks one construction row against the parsed companies and the current reporting
		/// company, collecting every failure instead of stopping at the first.
		/// </summary>
		private List<CsvErrorInfo> GetLogicalErrorInfosConstruction(DokujiConstructionCsvData construction, List<DokujiCompanyCsvData> companyList)
		{
			
			List<CsvErrorInfo> errorList = new List<CsvErrorInfo>();
			// The contractor is matched on both the number and the branch code; the first match is
			// used if the list holds duplicates.
			DokujiCompanyCsvData company = companyList
					.Where(x => x.KyosaiKeiyakuCodeCsv == construction.ContractorKyosaiKeiyakuCode && x.BranchCode == construction.ContractorBranchCode)
					.FirstOrDefault();
			if (company == null)
			{
				//LE2001
				CsvErrorInfo errInfo = new CsvErrorInfo();
				errInfo.LineNo = construction.LineNo;
				errInfo.ErrorCode = "LE2001";
				errInfo.ErrorMessage = "会社情報に存在しない元請共済契約者番号・元請支店コードです。";
				errInfo.ItemValue = string.Format("{0}+{1}", construction.ContractorKyosaiKeiyakuCode, construction.ContractorBranchCode);
				errInfo.OriginalLine = construction.OriginalLine;
				errInfo.RecordType = RecordTypeConstructionInfoData;
				errorList.Add(errInfo);
			}
			
			// The reporting-company rule runs only when a contractor was found, so a missing
			// contractor yields LE2001 alone.
			if (company != null)
			{
				if (company.KyosaiKeiyakuCodeCsv != _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode
						|| company.BranchCode != _objCurrentCond.ReportingCompanyBranchCode)
				{
					//LE2002
					CsvErrorInfo errInfo = new CsvErrorInfo();
					errInfo.LineNo = construction.LineNo;
					errInfo.ErrorCode = "LE2002";
					errInfo.ErrorMessage = "報告元会社が元請ではない工事です。";
					errInfo.ItemValue = string.Format("{0}+{1}", construction.ContractorKyosaiKeiyakuCode, construction.ContractorBranchCode);
					errInfo.OriginalLine = construction.OriginalLine;
					errInfo.RecordType = RecordTypeConstructionInfoData;
					errorList.Add(errInfo);
				}
			}
			
			if (!string.IsNullOrEmpty(construction.ConstructionCompletionDate))
			{
				// Expects the starting date to be a string FormatDateTimeFromString can parse,
				// since .Value is read without a check; the completion date may be blank and is
				// then skipped.
				DateTime fromToDate = Util.FormatDateTimeFromString(construction.ConstructionStartingDate).Value;
				if (Util.FormatDateTimeFromString(construction.ConstructionCompletionDate).Value < fromToDate)
				{
					//LE2003
					CsvErrorInfo errInfo = new CsvErrorInfo();
					errInfo.LineNo = construction.LineNo;
					errInfo.ErrorCode = "LE2003";
					errInfo.ErrorMessage = "工事期間の指定が間違っています。";
					errInfo.ItemValue = construction.ConstructionCompletionDate;
					errInfo.OriginalLine = construction.OriginalLine;
					errInfo.RecordType = RecordTypeConstructionInfoData;
					errorList.Add(errInfo);
				}
			}
			
			// Both year-month fields are parsed and compared as integers; a From later than To
			// raises LE2004, while equal values pass.
			int workYearMonthFrom = int.Parse(construction.WorkingYearMonthFrom);
			int workYearMonthTo = int.Parse(construction.WorkingYearMonthTo);
			if (workYearMonthTo < workYearMonthFrom)
			{
				//LE2004
				CsvErrorInfo errInfo = new CsvErrorInfo();
				errInfo.LineNo = construction.LineNo;
				errInfo.ErrorCode = "LE2004";
				errInfo.ErrorMessage = "就労年月の指定が間違っています。";
				errInfo.ItemValue = construction.WorkingYearMonthTo;
				errInfo.OriginalLine = construction.OriginalLine;
				errInfo.RecordType = RecordTypeConstructionInfoData;
				errorList.Add(errInfo);
			}
			
			// Any flag value other than the exact string "1", blank included, is rejected.
			if (construction.BusinessConsignFlg != "1")
			{
				//LE2005
				CsvErrorInfo errInfo = new CsvErrorInfo();
				errInfo.LineNo = construction.LineNo;
				errInfo.ErrorCode = "LE2005";
				errInfo.ErrorMessage = "事務委託・受託フラグが無効です。";
				errInfo.ItemValue = construction.BusinessConsignFlg;
				errInfo.OriginalLine = construction.OriginalLine;
				errInfo.RecordType = RecordTypeConstructionInfoData;
				errorList.Add(errInfo);
			}

			return errorList;
		}

		// 就労（論理チェック）
		private void GetLogicalErrorInfosWorking(DokujiWorkingHistoryCsvData working,
			List<DokujiCompanyCsvData> companyList,
			List<DokujiConstructionAndTree> constructionAndTreeList)
		{
			// Validates one working-history row and writes its result onto the row. On the first
			// failure it clears IsNeedImport, sets Status and returns, so later rules never run
			// for that row.
			bool check = false;
			string code = working.KyosaiWorkerCode;
			// A 9-character code is checked one way; a 10-character code is checked only when its
			// third character is "1". Every other length leaves check false and gives NE4020.
			if (code.Length == 9)
			{
				check = ApplicationCommon.CheckWorkerCode(code, false);
			}
			else if (code.Length == 10 && code.Substring(2, 1).Equals("1"))
			{
				check = ApplicationCommon.CheckWorkerCode(code, true);
			}

			if (!check)
			{
				working.IsNeedImport = false;
				working.Status = "NE4020";
				return;
			}
			else
			{
				working.IsCheckDigitTrue = true;
			}

			// The stamp issuer is looked up by number and branch, then must be the reporting
			// company itself (NE4011, NE4012).
			DokujiCompanyCsvData company = companyList
					.Where(x => x.KyosaiKeiyakuCodeCsv == working.OwnKyosaiKeiyakuCode && x.BranchCode == working.OwnBranchCode)
					.FirstOrDefault();
			//会社情報に存在しない証紙出力者の共済契約者番号・支店コードです。
			if (company == null)
			{
				working.IsNeedImport = false;
				working.Status = "NE4011";
				return;
			}

			// 報告元会社が証紙出力者ではない就労
			if (company.KyosaiKeiyakuCodeCsv != _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode
					|| company.BranchCode != _objCurrentCond.ReportingCompanyBranchCode)
			{
				working.IsNeedImport = false;
				working.Status = "NE4012";
				return;
			}

			//工事情報に存在しない就労です。
			if (!constructionAndTreeList.Where(x => x.ComparePk(working)).Any())
			{
				working.IsNeedImport = false;
				working.Status = "NE4013";
				return;
			}
			
			// Exactly one of the first-tier flags must be set (NE4029). The number lookup ignores
			// branch codes, and the corporate-number lookup matches CorporateNumber instead.
			if ((working.IsFirstKanyu() && working.IsFirstHojin()) || !working.IsFirstKanyu() && !working.IsFirstHojin())
			{
				working.IsNeedImport = false;
				working.Status = "NE4029";
				return;
			}
			else
			{
				if (working.IsFirstKanyu())
				{
					// 会社情報に存在しない共済契約者番号です。
					if (!companyList
							.Where(x => working.FirstKyosaiKeiyakuCodeCsv == x.KyosaiKeiyakuCodeCsv)
							.Any())
					{
						working.IsNeedImport = false;
						working.Status = "NE4014";
						return;
					}
				}
				else
				{
					// 会社情報に存在しない法人番号です。
					if (!companyList.Where(x => working.FirstCorporateNumber == x.CorporateNumber).Any())
					{
						working.IsNeedImport = false;
						working.Status = "NE4015";
						return;
					}
				}
			}

			//上位共済契約者番号と上位法人番号はいずれか一方が必須
			if ((working.IsUpperKanyu() && working.IsUpperHojin())
					|| !working.IsUpperKanyu() && !working.IsUpperHojin())
			{
				working.IsNeedImport = false;
				working.Status = "NE4030";
				return;
			}
			else
			{
				if (working.IsUpperKanyu())
				{
					// 会社情報に存在しない上位共済契約者番号です。
					if (!companyList
							.Where(x => working.UpperKyosaiKeiyakuCodeCsv == x.KyosaiKeiyakuCodeCsv)
							.Any())
					{
						working.IsNeedImport = false;
						working.Status = "NE4016";
						return;
					}
				}
				else
				{
					// 会社情報に存在しない上位法人番号です
					if (!companyList.Where(x => working.UpperCorporateNumber == x.CorporateNumber).Any())
					{
						working.IsNeedImport = false;
						working.Status = "NE4017";
						return;
					}
				}
			}

			// 会社情報に存在しない元請共済契約者番号です
			if (!companyList
					.Where(x => working.ContractorKyosaiKeiyakuCode == x.KyosaiKeiyakuCodeCsv
					&& working.ContractorBranchCode == x.BranchCode)
					.Any())
			{
				working.IsNeedImport = false;
				working.Status = "NE4018";
				return;
			}

			//工事の初期化          
			DokujiConstructionCsvData con = constructionAndTreeList
					.Where(x => x.ComparePk(working))
					.FirstOrDefault().ConstructionCsvData;


			// Cutoff day "99" sets the cutoff to the last day of the working month, parsed from
			// WorkingYearMonth with RecordTypeFileInfoData appended.
			if (con.ConstructionCutoffDay == "99")
			{
				working.WorkingYearMonthCutoffDate = Util.FormatDateTimeStringChanger(Util.FormatDateTimeFromDateTime(Util.GetEndOfMonth(Util.FormatDateTimeFromString(working.WorkingYearMonth + RecordTypeFileInfoData).Value)), false);
			}
			else
			{
				DateTime before;
				DateTime end;
				// For any other cutoff day, GetCutoffDate supplies before and end. Only end is
				// stored (as yyyyMMdd), and a before and end in the same month set
				// IsNotHandlePreviousMonth, which changes the day count below.
				Util.GetCutoffDate(Util.FormatDateTimeFromString(working.WorkingYearMonth + RecordTypeFileInfoData).Value, int.Parse(con.ConstructionCutoffDay), out before, out end);
				working.WorkingYearMonthCutoffDate = end.ToString("yyyyMMdd");
				if (before.Month == end.Month)
				{
					working.IsNotHandlePreviousMonth = true;
				}
			}
			
			if (!string.IsNullOrEmpty(con.ConstructionCompletionDate))
			{
				

				// With a completion date, the working month must lie between the first six
				// characters of the start and completion dates. Without one, only the lower bound
				// applies; both cases report NE4019.
				string yearmonthFrom = con.ConstructionStartingDate.Substring(0, 6);
				string yearmonthTo = Util.SubstringExt(con.ConstructionCompletionDate, 0, 6);

				bool isInvalidHistory = false;
				if (int.Parse(working.WorkingYearMonth) < int.Parse(yearmonthFrom))
				{
					isInvalidHistory = true;
				}
				else if (!string.IsNullOrEmpty(yearmonthTo) && int.Parse(yearmonthTo) < int.Parse(working.WorkingYearMonth))
				{
					isInvalidHistory = true;
				}

				if (isInvalidHistory)
				{
					working.IsNeedImport = false;
					working.Status = "NE4019";
					return;
				}
			}
			else
			{
				string yearmonthFrom = con.ConstructionStartingDate.Substring(0, 6);
				if (int.Parse(working.WorkingYearMonth) < int.Parse(yearmonthFrom))
				{
					working.IsNeedImport = false;
					working.Status = "NE4019";
					return;
				}
			}

			
			// The working month must also lie within the construction's own From–To year-month
			// range, both ends inclusive.
			int constructionTermFrom = int.Parse(con.WorkingYearMonthFrom);
			int constructionTermTo = int.Parse(con.WorkingYearMonthTo);

			bool isInvalidHistory2 = false;
			if (int.Parse(working.WorkingYearMonth) < constructionTermFrom)
			{
				isInvalidHistory2 = true;
			}
			else if (constructionTermTo < int.Parse(working.WorkingYearMonth))
			{
				isInvalidHistory2 = true;
			}
			if (isInvalidHistory2)
			{
				working.IsNeedImport = false;
				working.Status = "NE4019";
				return;
			}

			// 就労削除と修正
			if (working.WorkerUpdateFlg == "1")
				{
					// 就労修正かつ証紙出力者番号 != 元請番号の場合はエラー
					if (working.ContractorKyosaiKeiyakuCode != working.OwnKyosaiKeiyakuCode
						|| working.ContractorBranchCode != working.OwnBranchCode)
					{
						working.IsNeedImport = false;
						working.Status = "NE4021";

						return;
					}
				}

			// term counts the days in the working period. With "99" it is the month length (28 for
			// a non-leap February); otherwise it is the cutoff day, or the previous month's tail
			// plus that day, e.g. 21–30 gives 10 + 20 = 30.
			int term = 31;

			if (con.ConstructionCutoffDay == "99")
			{
				term = Util.FormatDateTimeFromString(working.WorkingYearMonthCutoffDate).Value.Day;
			}
			else if (working.IsNotHandlePreviousMonth)
			{
				int BeginDate = 1;
				term = Util.FormatDateTimeFromString(working.WorkingYearMonthCutoffDate).Value.Day - BeginDate + 1;
			}
			else
			{
				int beforeStartDay = working.GetBeforeStartDay();
				int beforeEndDay = working.GetBeforeEndDay();

				int BeginDate = 1;
				int afterStartDay = Util.FormatDateTimeFromString(working.WorkingYearMonthCutoffDate).Value.Day;
				term = beforeEndDay - beforeStartDay + 1 + (afterStartDay - BeginDate + 1);
			}

		// termがデフォルト値（31）のままなら処理終了
		if (term != 31)
		{
				bool errorFlag = false;
				// 勤務年月日のうち「1」が指定されている日付(29～31)チェック
                if (term == 28)
                {
                    if (working.Date29 == "1" || working.Date30 == "1" || working.Date31 == "1")
                    {
                        errorFlag = true;
                    }
                }
                else if (term == 29)
                {
                    if (working.Date30 == "1" || working.Date31 == "1")
                    {
                        errorFlag = true;
                    }
                }
                else if (term == 30)
                {
                    if (working.Date31 == "1")
                    {
                        errorFlag = true;
                    }
                }

			if (errorFlag)
			{
				working.IsNeedImport = false;
				working.Status = "NE4031";
				return;
			}
		}
		}

		/// <summary>
		/// Runs over all imported trees after the per-row checks. Rows with worker codes
		/// "999999990" or "000000000" are skipped, and any row whose adjustment days plus marked
		/// days fall outside 0–312 gets NE4023, overwriting any earlier status.
		/// </summary>
		private void GetLogicalErrorTotalStamps()
		{

			foreach (var constructionAndTree in BulkAllData.ConstructionAndTreeList)
			{
				foreach (var tree in constructionAndTree.TreeList)
				{
					foreach (var working in tree.WorkingList
							.Where(x => x.KyosaiWorkerCode != "999999990"
									&& x.KyosaiWorkerCode != "000000000"))
					{
						if (312 < working.GetAdjustmentDays() + working.GetDateSum()
							|| working.GetAdjustmentDays() + working.GetDateSum() < 0)
						{
							working.IsNeedImport = false;
							working.Status = "NE4023";
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the company, construction, construction-tree, working-history and monthly
		/// working-history temp tables in that order. Any failure is logged with its stack trace
		/// and rethrown, so the deletes that already ran stay done; a normal return is always 0.
		/// </summary>
		private int ClearTempTables(DbControl dbControl)
		{
			int result = 0;

			try
			{
				string del = BaseCcusBulkImportSql.GetSqlDeleteCompanyTemp();
				dbControl.ExecuteQuery(del);

				del = BaseCcusBulkImportSql.GetSqlDeleteConstructionTemp();
				dbControl.ExecuteQuery(del);

				del = BaseCcusBulkImportSql.GetSqlDeleteConstructionTreeTemp();
				dbControl.ExecuteQuery(del);

				del = BaseCcusBulkImportSql.GetSqlDeleteWorkingHistoryTemp();
				dbControl.ExecuteQuery(del);

				del = BaseCcusBulkImportSql.GetSqlDeleteWorkingHistoryMonthlyTemp();
				dbControl.ExecuteQuery(del);

			}
			catch (Exception ex)
			{
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				throw;
			}

			return result;
		}

		#endregion
	}
}
