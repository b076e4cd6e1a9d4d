/*
 * Checks the format of one record in the working-history CSV layout, as part of the abstract
 * partial base model. Its one method rebuilds two lists on every call: 50 expected header names
 * and a matching list of 50 per-column format rules. It wraps them in a header checker and a
 * detail checker from BrisaTra.CsvFormatChecker, passes the record to the detail checker and
 * returns the error list that checker produces. Nothing is kept on the instance, so calls share no
 * state and may run in any order.
 */
using System.Collections.Generic;
using BrisaTra.CsvFormatChecker;

namespace RensaRix.Model.Ver2207
{
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {

        /// <summary>
        /// Takes the record's line number, its split field values and the raw line, and passes all
        /// three on unchanged to the detail checker. The returned list is whatever that checker
        /// reports. Every rule list is rebuilt inside the call, so a bulk import repeats this setup
        /// once per record.
        /// </summary>
        protected List<CsvErrorInfo> GetFormatErrorInfosWorking(int lineNo, List<string> currentRecord, string originalLine)
        {
            // Holds the allowed values for the total-count column. After the loop it contains the
            // 31 strings "1" to "31".
            List<string> temps = new List<string>();

            // Runs i from 1 to 31 inclusive. i.ToString() adds no leading zero, so 5 becomes "5",
            // not "05".
            for (int i = 1; i <= 31; i++)
            {
                temps.Add(i.ToString());
            }

            // Holds the expected header names, 50 in all: the record type, 14 named fields, 31 day
            // columns and 4 trailing fields. The entry at index n must describe the same column as
            // index n of columnSizesWorking.
            List<string> columnNamesWorking = new List<string>()
            {
                RecordTypeHeader,
                "元請事業者ID",
                "現場ID",
                "就業年月",
                "雇用会社事業者ID",
                "技能者ID",
                "建退共加入フラグ",
                "被共済者番号",
                "技能者氏名",
                "技能者姓カナ",
                "技能者ミドルネームカナ",
                "技能者名カナ",
                "立場",
                "遡及区分",
                "合計枚数",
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
                "技能者情報更新日時",
                "就業履歴取込済フラグ",
                "API連携認定システム用項目1",
                "API連携認定システム用項目2"
            };

            // Only the names are given to the header checker. It is not called here; it is handed
            // to the detail checker below.
            CsvHeaderFormatChecker headerFormatChecker = new CsvHeaderFormatChecker(columnNamesWorking);

            // Holds one format rule per column, in header order. Each entry passes a size, fixed
            // or variable length, a required flag, a character type, and either a single value or
            // a list of allowed values. The employer ID rule below sets the flag false, which its
            // own note says is because that column is not required.
            List<CsvItemFormat> columnSizesWorking = new List<CsvItemFormat>();
            // The record-type column takes two fixed characters, is required and is given
            // RecordTypeWorkingInfoData as its value. The ID columns after it pass string.Empty
            // instead.
            columnSizesWorking.Add(new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeWorkingInfoData));
            columnSizesWorking.Add(new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty));    //元受事業者ID
            columnSizesWorking.Add(new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty));    //現場ID
            columnSizesWorking.Add(new CsvItemFormat(6, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty));    //就業年月
            // Same size and type as the other 14-digit IDs around it. The only difference is the
            // required flag set to false.
            columnSizesWorking.Add(new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty));   //雇用会社事業者ID 本情報は必須ではないため必須としない
            columnSizesWorking.Add(new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty));    //技能者ID

            // The allowed list holds an empty string beside "9", "1" and "0", which fits the
            // required flag of false for this column.
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "9", "1", "0", "" }));       //建退共加入状態


            // From here to the given-name kana, the sizes belong to variable-length fields of
            // character type Other. Of these five, only the insured number and the middle-name
            // kana pass false as the required flag.
            columnSizesWorking.Add(new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty));  //被共済者番号
            columnSizesWorking.Add(new CsvItemFormat(302, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty));   //技能者氏名
            columnSizesWorking.Add(new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty));   //技能者姓カナ
            columnSizesWorking.Add(new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty));   //技能者ミドルネームカナ
            columnSizesWorking.Add(new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty));   //技能者名カナ

            // The position code takes 5 fixed digits, drawn from "10200", "10100" or an empty
            // string.
            columnSizesWorking.Add(new CsvItemFormat(5, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "10200", "10100", "" }));    //立場
            // The retroactive flag takes one fixed digit, drawn from "0", "1" or an empty string.
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", "" }));    //遡及区分
            // The total count is a variable field of up to 2 digits, checked against temps. That
            // list holds "1" to "31" but no empty string, unlike the optional columns just above.
            columnSizesWorking.Add(new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, temps));   //合計枚数


            // The 31 day columns, 日付01 to 日付31, each take one fixed digit, "0" or "1", with the
            // required flag false. Unlike the lists above, these have no empty-string entry. The
            // trailing comma in each list initializer adds no element.
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付01
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付02
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付03
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付04
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付05
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付06
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付07
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付08
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付09
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付10
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付11
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付12
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付13
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付14
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付15
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付16
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付17
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付18
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付19
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付20
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付21
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付22
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付23
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付24
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付25
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付26
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付27
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付28
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付29
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付30
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>() { "0", "1", }));   //日付31

            // The update timestamp is 14 fixed characters of type yyyyMMddHHmmss, since
            // 4+2+2+2+2+2 = 14.
            columnSizesWorking.Add(new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.yyyyMMddHHmmss, string.Empty));   //技能者情報更新日時
            // The last three columns all use character type Blank, with sizes 0, 1 and 50. The
            // header names two separate API items, while the notes beside the final two rules
            // share one label.
            columnSizesWorking.Add(new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty));    //就業履歴取込済フラグ
            columnSizesWorking.Add(new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty));    //API連携用項目
            columnSizesWorking.Add(new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty));    //API連携用項目




            // The detail checker is built fresh on each call from the 50 rules and the header
            // checker. The 50 passed to GetFormatErrorInfos on return equals the column count of
            // both lists. Adding or removing a column means changing the names, the rules and that
            // number together.
            CsvDetailFormatChecker detailFormatChecker = new CsvDetailFormatChecker(columnSizesWorking, headerFormatChecker);
            // Set before the check runs. The checker is local to this call, so the value does not
            // carry over to later records.
            detailFormatChecker.FileName = string.Empty;

            //エラーリスト返却
            return detailFormatChecker.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 50);

        }
    }
}
