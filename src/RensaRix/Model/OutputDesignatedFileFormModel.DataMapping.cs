/*
 * Builds fixed lookup tables that pair a property name with two numeric strings, held in the
 * model's list-array fields for several report forms. Each entry is a List<string> whose first
 * item is the property name and whose next two items are the numbers, kept as strings. Some Form2
 * entries carry a fourth item taken from a member such as OwnCompanyNameMaxLength, which must be a
 * string because the list is List<string>. Code that reads these tables must therefore handle both
 * three-item and four-item entries. Forms 6, 5 and 4 each get two tables, while the others get
 * one.
 */
using System.Collections.Generic;

namespace RensaRix.Model
{
	/// <summary>
	/// 指定ファイルを出力画面のモデル
	/// </summary>
	public partial class OutputDesignatedFileFormModel : BaseModel
	{
		/// <summary>
		/// 社会保険加入状況報告書の共通ヘッダーのプロパティの設定を行う
		/// </summary>
		private void SetDataMappingInfo()
		{
			//　共通ヘッダー情報のプロパティ（第１パターン：帳票テンプレートが共通ヘッダーを含む）
			this._lstSetTopHeaderDataMappingForm6 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat6", "27", "2" },
				new List<string>() { "NowYearFormat6", "27", "3" },
				new List<string>() { "NowMonthFormat6", "31", "3" },
				new List<string>() { "NowDayFormat6", "34", "3" },
				new List<string>() { "OwnCompanyName", "4", "5" },
				new List<string>() { "Address", "4", "6" },
				new List<string>() { "Tel", "4", "7" },
				new List<string>() { "OwnKyosaiKeiyakuName", "4", "8" },
				new List<string>() { "ccus_company_id", "4", "9" },
				new List<string>() { "ConstructionName", "4", "11" },
				new List<string>() { "ConstructionCode", "4", "12" },
				new List<string>() { "site_id", "4", "13" },
				new List<string>() { "Remarks", "4", "15" },
				new List<string>() { "PrimeKyosaiKeiyakuCode", "4", "17" },
				new List<string>() { "PrimeCompanyName", "4", "18" },
				new List<string>() { "FirstKyosaiKeiyakuCode", "23", "17" },
				new List<string>() { "FirstCompanyName2", "23", "18" },
				new List<string>() { "StartYear", "12", "20" },
				new List<string>() { "StartMonth", "16", "20" },
				new List<string>() { "StartDay", "19", "20" },
				new List<string>() { "EndYear", "23", "20" },
				new List<string>() { "EndMonth", "27", "20" },
				new List<string>() { "EndDay", "30", "20" },
				new List<string>() { "TrusteeConfirmation", "28", "5" },
				new List<string>() { "ForCompanyConfirmation", "30", "0" }
			};

			//　共通ヘッダー情報のプロパティ（第２パターン：帳票テンプレートが共通ヘッダーを未作成）
			this._lstSetNextPgHeaderDataMappingForm6 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat6", "27", "2" },
				new List<string>() { "NowYearFormat6", "27", "3" },
				new List<string>() { "NowMonthFormat6", "31", "3" },
				new List<string>() { "NowDayFormat6", "34", "3" },
				new List<string>() { "OwnCompanyName", "4", "5" },
				new List<string>() { "ConstructionCode", "4", "6" },
				new List<string>() { "ConstructionName", "4", "7" },
				new List<string>() { "PrimeKyosaiKeiyakuCode", "4", "8" },
				new List<string>() { "PrimeCompanyName", "4", "9" },
				new List<string>() { "FirstKyosaiKeiyakuCode", "23", "8" },
				new List<string>() { "FirstCompanyName2", "23", "9" },
				new List<string>() { "StartYear", "12", "11" },
				new List<string>() { "StartMonth", "16", "11" },
				new List<string>() { "StartDay", "19", "11" },
				new List<string>() { "EndYear", "23", "11" },
				new List<string>() { "EndMonth", "27", "11" },
				new List<string>() { "EndDay", "30", "11" },
				new List<string>() { "ForCompanyConfirmation", "30", "0" }
			};

			//　共通ヘッダー情報のプロパティ（第１パターン：帳票テンプレートが共通ヘッダーを含む）
			this._lstSetTopHeaderDataMappingForm5 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat5", "33", "4" },
				new List<string>() { "upper_kyosai_keiyaku_code", "4", "4" },
				new List<string>() { "FirstCompanyName", "1", "5" },
				new List<string>() { "NowYearFormat5", "33", "5" },
				new List<string>() { "NowMonthFormat5", "36", "5" },
				new List<string>() { "NowDayFormat5", "39", "5" },
				new List<string>() { "OwnCompanyName", "3", "7" },
				new List<string>() { "Address", "3", "8" },
				new List<string>() { "Tel", "3", "9" },
				new List<string>() { "OwnKyosaiKeiyakuName", "3", "10" },
				new List<string>() { "ccus_company_id", "3", "11" },
				new List<string>() { "ConstructionName", "3", "13" },
				new List<string>() { "ConstructionCode", "3", "14" },
				new List<string>() { "site_id", "3", "15" },
				new List<string>() { "Remarks", "3", "17" },
				new List<string>() { "PrimeKyosaiKeiyakuCode", "3", "19" },
				new List<string>() { "PrimeCompanyName", "3", "20" },
				new List<string>() { "FirstKyosaiKeiyakuCode", "19", "19" },
				new List<string>() { "FirstCompanyName2", "19", "20" },
				new List<string>() { "cutoff_date", "44", "5" },
				new List<string>() { "year", "44", "3" },
				new List<string>() { "month", "44", "4" },
				new List<string>() { "ConsignorAgreement", "33", "8" },
				new List<string>() { "ForCompanyConfirmation", "39", "2" }
			};

			//　共通ヘッダー情報のプロパティ（第２パターン：帳票テンプレートが共通ヘッダーを未作成）
			this._lstSetNextPgHeaderDataMappingForm5 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat5", "33", "4" },
				new List<string>() { "upper_kyosai_keiyaku_code", "4", "4" },
				new List<string>() { "FirstCompanyName", "1", "5" },
				new List<string>() { "NowYearFormat5", "33", "5" },
				new List<string>() { "NowMonthFormat5", "36", "5" },
				new List<string>() { "NowDayFormat5", "39", "5" },
				new List<string>() { "OwnCompanyName", "3", "7" },
				new List<string>() { "Address", "3", "8" },
				new List<string>() { "Tel", "3", "9" },
				new List<string>() { "OwnKyosaiKeiyakuName", "3", "10" },
				new List<string>() { "ccus_company_id", "3", "11" },
				new List<string>() { "ConstructionName", "3", "13" },
				new List<string>() { "ConstructionCode", "3", "14" },
				new List<string>() { "site_id", "3", "15" },
				new List<string>() { "Remarks", "3", "17" },
				new List<string>() { "PrimeKyosaiKeiyakuCode", "3", "19" },
				new List<string>() { "PrimeCompanyName", "3", "20" },
				new List<string>() { "FirstKyosaiKeiyakuCode", "19", "19" },
				new List<string>() { "FirstCompanyName2", "19", "20" },
				new List<string>() { "cutoff_date", "44", "5" },
				new List<string>() { "year", "44", "3" },
				new List<string>() { "month", "44", "4" },
				new List<string>() { "ForCompanyConfirmation", "39", "2" }
			};

			//　共通ヘッダー情報のプロパティ（第１パターン：帳票テンプレートが共通ヘッダーを含む）
			this._lstSetTopHeaderDataMappingForm4 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat4", "27", "2" },
				new List<string>() { "FirstCompanyName", "2", "3" },
				new List<string>() { "NowYearFormat4", "27", "3" },
				new List<string>() { "NowMonthFormat4", "31", "3" },
				new List<string>() { "NowDayFormat4", "34", "3" },
				new List<string>() { "OwnCompanyName", "4", "5" },
				new List<string>() { "Address", "4", "6" },
				new List<string>() { "Tel", "4", "7" },
				new List<string>() { "OwnKyosaiKeiyakuName", "4", "8" },
				new List<string>() { "ccus_company_id", "4", "9" },
				new List<string>() { "ConstructionName", "4", "11" },
				new List<string>() { "ConstructionCode", "4", "12" },
				new List<string>() { "site_id", "4", "13" },
				new List<string>() { "Remarks", "4", "15" },
				new List<string>() { "PrimeKyosaiKeiyakuCode", "4", "17" },
				new List<string>() { "PrimeCompanyName", "4", "18" },
				new List<string>() { "FirstKyosaiKeiyakuCode", "23", "17" },
				new List<string>() { "FirstCompanyName2", "23", "18" },
				new List<string>() { "StartYear", "12", "20" },
				new List<string>() { "StartMonth", "16", "20" },
				new List<string>() { "StartDay", "19", "20" },
				new List<string>() { "EndYear", "23", "20" },
				new List<string>() { "EndMonth", "27", "20" },
				new List<string>() { "EndDay", "30", "20" },
				new List<string>() { "ConsignorAgreement", "28", "5" },
				new List<string>() { "UnitPrice", "33", "22" },
				new List<string>() { "ForCompanyConfirmation", "31", "1" }
			};

			//　共通ヘッダー情報のプロパティ（第２パターン：帳票テンプレートが共通ヘッダーを未作成）
			this._lstSetNextPgHeaderDataMappingForm4 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat4", "27", "1" },
				new List<string>() { "FirstCompanyName", "2", "2" },
				new List<string>() { "NowYearFormat4", "27", "2" },
				new List<string>() { "NowMonthFormat4", "31", "2" },
				new List<string>() { "NowDayFormat4", "34", "2" },
				new List<string>() { "OwnCompanyName", "4", "4" },
				new List<string>() { "Address", "4", "5" },
				new List<string>() { "Tel", "4", "6" },
				new List<string>() { "OwnKyosaiKeiyakuName", "4", "7" },
				new List<string>() { "ccus_company_id", "4", "8" },
				new List<string>() { "ConstructionName", "4", "10" },
				new List<string>() { "ConstructionCode", "4", "11" },
				new List<string>() { "site_id", "4", "12" },
				new List<string>() { "Remarks", "4", "14" },
				new List<string>() { "PrimeKyosaiKeiyakuCode", "4", "16" },
				new List<string>() { "PrimeCompanyName", "4", "17" },
				new List<string>() { "FirstKyosaiKeiyakuCode", "23", "16" },
				new List<string>() { "FirstCompanyName2", "23", "17" },
				new List<string>() { "StartYear", "12", "19" },
				new List<string>() { "StartMonth", "16", "19" },
				new List<string>() { "StartDay", "19", "19" },
				new List<string>() { "EndYear", "23", "19" },
				new List<string>() { "EndMonth", "27", "19" },
				new List<string>() { "EndDay", "30", "19" },
				new List<string>() { "UnitPrice", "33", "21" },
				new List<string>() { "ForCompanyConfirmation", "31", "1" }
			};

			//　共通ヘッダー情報のプロパティ（第１パターン：帳票テンプレートが共通ヘッダーを含む）
			this._lstSetTopHeaderDataMappingForm3 = new List<string>[] {
				new List<string>() { "ReportingDateYear", "43", "4" },
				new List<string>() { "ReportingDateMonth", "46", "4" },
				new List<string>() { "ReportingDateDay", "48", "4" },
				new List<string>() { "KyosaiKeiyakuName", "7", "6" },
				new List<string>() { "ConstructionName", "7", "7" },
				new List<string>() { "ConstructionCode", "7", "8" },
				new List<string>() { "KyosaiKeiyakuNameUnder", "33", "6" },
				new List<string>() { "KyosaiKeiyakuCode1", "34", "7" },
				new List<string>() { "KyosaiKeiyakuCode2", "38", "7" },
				new List<string>() { "CcusCompanyId", "33", "8" },
				new List<string>() { "SiteId", "7", "10" },
				new List<string>() { "SumWorkers", "6", "12" },
				new List<string>() { "SumWorkingDay", "20", "12" },
				new List<string>() { "ConstructionKoukiFromDateYear", "39", "10" },
				new List<string>() { "ConstructionKoukiFromDateMonth", "42", "10" },
				new List<string>() { "ConstructionKoukiFromDateDay", "45", "10" },
				new List<string>() { "ConstructionKoukiToDateYear", "39", "12" },
				new List<string>() { "ConstructionKoukiToDateMonth", "42", "12" },
				new List<string>() { "ConstructionKoukiToDateDay", "45", "12" },
				new List<string>() { "ReportingMonth", "2", "14" },
				new List<string>() { "ConstructionCompletionDateYear", "12", "14" },
				new List<string>() { "ConstructionCompletionDateMonth", "15", "14" },
				new List<string>() { "ConstructionCompletionDateDay", "17", "14" },
				new List<string>() { "ReportingStartDay", "39", "14" },
				new List<string>() { "ReportingEndDay", "46", "14" }
			};

			//　共通ヘッダー情報のプロパティ（041：社会保険加入状況報告書）（第１パターン：帳票テンプレートが共通ヘッダーを含む）
			this._lstSetTopHeaderDataMappingForm032 = new List<string>[] {
				new List<string>() { "OwnerName", "8", "2" },
				new List<string>() { "ConstructionCodeAndName", "8", "3" },
				new List<string>() { "SiteId", "8", "4" },
				new List<string>() { "KyosaiKeiyakuName", "6", "6" },
				new List<string>() { "KyosaiKeiyakuEstablishmentDateNengo", "10", "8" },
				new List<string>() { "KyosaiKeiyakuEstablishmentDateYear", "14", "8" },
				new List<string>() { "KyosaiKeiyakuEstablishmentDateMonth", "17", "8" },
				new List<string>() { "KyosaiKeiyakuEstablishmentDateDay", "19", "8" },
				new List<string>() { "KyosaiKeiyakuCode", "11", "10" },
				new List<string>() { "CcusCompanyId", "12", "12" },
				new List<string>() { "ConstructionKoukiFromDateYear", "28", "7" },
				new List<string>() { "ConstructionKoukiFromDateMonth", "30", "7" },
				new List<string>() { "ConstructionKoukiFromDateDay", "32", "7" },
				new List<string>() { "ConstructionKoukiToDateYear", "28", "10" },
				new List<string>() { "ConstructionKoukiToDateMonth", "30", "10" },
				new List<string>() { "ConstructionKoukiToDateDay", "32", "10" }
			};

			//　共通ヘッダー情報のプロパティ（第１パターン：帳票テンプレートが共通ヘッダーを含む）
			this._lstSetHeaderDataMappingForm2 = new List<string>[] {
				new List<string>() { "ReferenceNumberFormat2", "24", "7" },
				new List<string>() { "ReceiverCompanyName", "3", "11" },
				new List<string>() { "NowYearFormat2", "22", "9" },
				new List<string>() { "NowMonthFormat2", "25", "9" },
				new List<string>() { "NowDayFormat2", "27", "9" },
				new List<string>() { "OwnCompanyName", "11", "14", OwnCompanyNameMaxLength },
				new List<string>() { "Address", "11", "16", AddressMaxLength },
				new List<string>() { "Tel", "11", "18" },
				new List<string>() { "OwnKyosaiKeiyakuName", "11", "20" },
				new List<string>() { "ccus_company_id", "11", "22" },
				new List<string>() { "ConstructionName", "11", "24", ConstructionNameMaxLength },
				new List<string>() { "ConstructionCode", "11", "26" },
				new List<string>() { "site_id", "11", "28" },
				new List<string>() { "StartYear", "5", "35" },
				new List<string>() { "StartMonth", "8", "35" },
				new List<string>() { "StartDay", "10", "35" },
				new List<string>() { "EndYear", "14", "35" },
				new List<string>() { "EndMonth", "17", "35" },
				new List<string>() { "EndDay", "19", "35" },
				new List<string>() { "Workers", "6", "37" },
				new List<string>() { "WorkingDays", "16", "37" },
				new List<string>() { "ReferenceNumberFormat2_2", "24", "45" },
				new List<string>() { "ReceiverCompanyName2", "3", "47" },
				new List<string>() { "OneDayTicket", "13", "50" },
				new List<string>() { "NowYear2", "22", "59" },
				new List<string>() { "NowMonth2", "25", "59" },
				new List<string>() { "NowDay2", "27", "59" },
				new List<string>() { "OwnKyosaiKeiyakuName2", "15", "63", OwnCompanyNameMaxLength2 },
				new List<string>() { "ForCompanyConfirmation", "26", "1" },
			};

			//　共通ヘッダー情報のプロパティ（第２パターン：帳票テンプレートが共通ヘッダーを未作成）
			this._lstSetHeaderDataMappingForm10 = new List<string>[] {
				new List<string>() { "NowYear", "5", "12" },
				new List<string>() { "NowMonth", "9", "12" },
				new List<string>() { "NowDay", "12", "12" },
				new List<string>() { "kyosai_keiyaku_code", "27", "12" },
				new List<string>() { "kyosai_keiyaku_name", "8", "17" },
				new List<string>() { "post_code_1", "9", "21" },
				new List<string>() { "post_code_2", "10", "21" },
				new List<string>() { "post_code_3", "11", "21" },
				new List<string>() { "post_code_4", "13", "21" },
				new List<string>() { "post_code_5", "14", "21" },
				new List<string>() { "post_code_6", "15", "21" },
				new List<string>() { "post_code_7", "16", "21" },
				new List<string>() { "Address", "8", "22" },
				new List<string>() { "contact_person_name", "8", "26" },
				new List<string>() { "tel", "24", "25" },
				new List<string>() { "fax", "24", "27" }
			};

			// The worker-info table has six entries. The two numeric strings are unique per entry:
			// create_date is "4","0"; the code, name and branch rows share "3" with second numbers
			// 3 to 5; TOTAL_WORKERS and hash_code use "5" with second numbers 3 and 5. Because the
			// pairs are plain strings, a typo such as "3 " is not caught when the table is built.
			// It would only show up in whatever later reads these values.
			this._lstSetHeaderDataMappingFormWorkerInfo = new List<string>[] {
				new List<string>() { "create_date", "4", "0" },
				new List<string>() { "kyosai_keiyaku_code", "3", "3" },
				new List<string>() { "kyosai_keiyaku_name", "3", "4" },
				new List<string>() { "branch_business_code", "3", "5" },
				new List<string>() { "TOTAL_WORKERS", "5", "3" },
				new List<string>() { "hash_code", "5", "5" }
			};

			// The by-construction table keeps the same pairs as the worker-info table for
			// create_date, kyosai_keiyaku_code, kyosai_keiyaku_name, TOTAL_WORKERS and hash_code.
			// It drops branch_business_code, whose pair there was "3","5". In that branch code's
			// place it adds four entries under the same "3", with second numbers 6 to 9, for the
			// contractor code and name and the construction code and name. Second number 5 under
			// "3" is left unused in this table. A change to a shared entry's pair in one of these
			// two tables does not carry over to the other.
			this._lstSetHeaderDataMappingFormWorkerInfoByConstruction = new List<string>[] {
				new List<string>() { "create_date", "4", "0" },
				new List<string>() { "kyosai_keiyaku_code", "3", "3" },
				new List<string>() { "kyosai_keiyaku_name", "3", "4" },
				new List<string>() { "contractor_kyosai_keiyaku_code", "3", "6" },
				new List<string>() { "contractor_kyosai_keiyaku_name", "3", "7" },
				new List<string>() { "construction_code", "3", "8" },
				new List<string>() { "construction_name", "3", "9" },
				new List<string>() { "TOTAL_WORKERS", "5", "3" },
				new List<string>() { "hash_code", "5", "5" }
			};
		}
	}
}
