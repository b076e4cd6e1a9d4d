/*
 * Checks the format of one working-record line from a bulk-import CSV file and returns the errors
 * found in it. The 55-column layout is written out twice, in the same order: once as a list of
 * header names and once as a list of per-column formats. Both lists go to the CsvFormatChecker
 * library, which checks the split values together with the raw line. The checkers are built fresh
 * on every call, so no state is kept between lines. The only class members the code reads are
 * RecordTypeHeader and RecordTypeWorkingInfoData.
 */
using System.Collections.Generic;
using BrisaTra.CsvFormatChecker;

namespace RensaRix.Model.Ver2207
{
	/// <summary>
	///	独自一括取込機能: 締め入力フォーマットモデルクラス
	/// </summary>
	public partial class DokujiBulkImportFormModel : BaseModel
	{
		#region 独自一括取込あれこれ

		/// <summary>
		/// 書式エラーチェックを行ったエラー情報一式を取得する
		/// </summary>
		/// <param name="lineNo">エラーが発生した行</param>
		/// <param name="currentRecord">エラーチェック対象項目値の一覧</param>
		/// <param name="originalLine">読み込んだままの文字列</param>
		/// <returns>エラー情報一式のリスト</returns>
		private List<CsvErrorInfo> GetFormatErrorInfosWorking(int lineNo, List<string> currentRecord, string originalLine)
		{
			var dateList = new List<string>();
			for (int i = 1; i <= 31; i++)
			{
				dateList.Add(i.ToString());
			}

			// CSVヘッダとモデルの移動用
			List<string> dummyHeader = new List<string>()
			{
				RecordTypeHeader,
				"元請共済契約者番号",
				"元請支店コード",
				"工事コード",
				"一次共済契約者番号",
				"一次支店コード",
				"一次法人番号",
				"上位共済契約者番号",
				"上位支店コード",
				"上位法人番号",
				"自社共済契約者番号",
				"自社支店コード",
				"就労年月",
				"被共済者番号",
				"技能者ID",
				"被共済者セイ",
				"被共済者メイ",
				"被共済者セイメイ更新フラグ",
				"立場",
				"合計枚数",
				"調整日数",
				"日付01",
				"日付02",
				"日付03",
				"日付04",
				"日付05",
				"日付06",
				"日付07",
				"日付08",
				"日付09",
				"日付10",
				"日付11",
				"日付12",
				"日付13",
				"日付14",
				"日付15",
				"日付16",
				"日付17",
				"日付18",
				"日付19",
				"日付20",
				"日付21",
				"日付22",
				"日付23",
				"日付24",
				"日付25",
				"日付26",
				"日付27",
				"日付28",
				"日付29",
				"日付30",
				"日付31",
				"メモ",
				"API連携認定システム用項目1",
				"API連携認定システム用項目2",
			};
			// The names in dummyHeader follow the same order as the format list below, so name N
			// labels the column checked by format N. Both lists hold 55 entries, and moving or
			// adding a column in one list without the other puts every later label on the wrong
			// column.
			var headerChecker = new CsvHeaderFormatChecker(dummyHeader);
			// Each entry gives a maximum or exact length, whether that length is fixed or
			// variable, a flag, a character class, and either one expected value or a list of
			// listed values. The first column is compared with RecordTypeWorkingInfoData. Entries
			// 2 to 21 cover the contract, branch, worker and count columns. For example, 就労年月
			// (entry 13) is a fixed six half-width digits, and 立場 (entry 19) may only be "10200",
			// "10100" or empty. Entries 22 to 52 are the 31 day columns, 日付01 to 日付31, each a
			// single fixed character of "0" or "1". The last three are メモ (up to 50 of any
			// characters) and the two API fields.
			List<CsvItemFormat> boyDetailFormatList = new List<CsvItemFormat>()
			{
				new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeWorkingInfoData),
				new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthAlphaDigitWithMinusUnderscore, string.Empty),
				new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(6, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
				new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.FullWidthKana, string.Empty),
				new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.FullWidthKana, string.Empty),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"1",""}),
				new CsvItemFormat(5, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"10200","10100",""}),
				new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),//合計枚数,可変
				new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigitWithMinus, string.Empty),//調整日数,可変
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1"}),
				new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
				new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, new List<string>(){"0","1",""}),
				new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),

			};
			// The detail checker is given both the format list and the header checker, so a
			// failing column can be reported with the header name at the same position.
			var detailChecker = new CsvDetailFormatChecker(boyDetailFormatList, headerChecker);
			// The checker gets an empty file name rather than the name of the file being read.
			detailChecker.FileName = string.Empty;

			// The final 55 is the expected column count. It matches the 55 header names and the 55
			// format entries: 21 leading columns, 31 day columns and 3 trailing columns. Changing
			// the layout therefore means updating this number along with both lists. lineNo and
			// originalLine are passed through unchanged, so the library can tie each error to the
			// source line.
			List<CsvErrorInfo> infos = detailChecker.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 55);

			// The list from the library is returned exactly as it comes back, and nothing else is
			// added to it.
			return infos;
		}

		#endregion
	}
}
