/*
 * Checks one CSV field value against a format made of a length, a fixed or variable length mode, a
 * required flag, a character type, and either one fixed value or a list of allowed values.
 * CheckItem stops at the first rule that fails and returns its ErrorItemEnum member.
 * GetBulkCsvItemFormatErrors runs similar rules but returns CsvErrorInfo records with FE codes and
 * messages of the form "{column}が{reason}". In that method a length error does not stop the
 * character-type check, so it can return two records. Both methods share the static regex
 * patterns, and they pass date types to Util helpers, treating a null or empty result as invalid.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace BrisaTra.CsvFormatChecker
{
    /// <summary>
    /// 単項目の形式
    /// </summary>
    public class CsvItemFormat
    {
        /// <summary>
        /// 半角数字
        /// </summary>
        static private string HalfWidthDigit = @"^[0-9]*$";

        /// <summary>
        /// 半角英数＋ハイフン＋アンダーバー
        /// </summary>
        static private string HalfWidthDigitWithMinus = @"^[-_0-9a-zA-Z]*$";

        /// <summary>
        /// 半角英数
        /// </summary>
        static private string HalfWidthAlphaDigit = @"^[0-9a-zA-Z]*$";

        /// <summary>
        /// マイナス符号＋半角数字
        /// </summary>
        static private string HalfWidthDigitWithMinusOnly = @"^[-]?[0-9]*$";

        /// <summary>
        /// 半角文字
        /// </summary>
        static private string HalfWidthCharacter = @"^[ -~｡-ﾟ]*$";

        /// <summary>
        /// 全角カタカナ
        /// </summary>
        static private string FullWidthKana = "^[ァ-ー．\u3000゛゜]*$";

        /// <summary>
        /// 小数点
        /// </summary>
        static private string DecimalPoint = @"^([0-9]*[.])?[0-9]+$";

        /// <summary>
        /// 16進数（半角数字＋A〜F）
        /// </summary>
        static private string HexNumber = @"^[0-9A-F]*$";

        /// <summary>
        /// 桁数
        /// </summary>
        public int DigitsLength { get; set; }

        /// <summary>
        /// 固定長可変長区分
        /// </summary>
        public FixedVariableEnum FixedVariable { get; set; }

        /// <summary>
        /// 必須出力有無
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// 文字種
        /// </summary>
        public CharacterTypeEnum CharacterType { get; set; }

        /// <summary>
        /// 固定値
        /// </summary>
        public string FixedValue { get; set; }

        /// <summary>
        /// 固定値リスト
        /// </summary>
        public List<string> FixedValuesList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitsLength">桁数</param>
        /// <param name="fixedVariable">固定長可変長区分</param>
        /// <param name="required">必須出力有無</param>
        /// <param name="characterType">文字種</param>
        /// <param name="fixedValue">固定値</param>
        public CsvItemFormat(int digitsLength, FixedVariableEnum fixedVariable, bool required, CharacterTypeEnum characterType, string fixedValue = "")
        {
            // With this constructor FixedValue defaults to an empty string, which turns off the
            // fixed-value check in both methods. The empty list created below turns off the
            // allowed-values check.
            this.DigitsLength = digitsLength;
            this.FixedVariable = fixedVariable;
            this.Required = required;
            this.CharacterType = characterType;
            this.FixedValue = fixedValue;
            // A new empty list makes the "0 < FixedValuesList.Count" test false, so the methods
            // fall through to the FixedValue branch.
            FixedValuesList = new List<string>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitsLength">桁数</param>
        /// <param name="fixedVariable">固定長可変長区分</param>
        /// <param name="required">必須出力有無</param>
        /// <param name="characterType">文字種</param>
        /// <param name="fixedValuesList">固定値リスト</param>
        public CsvItemFormat(int digitsLength, FixedVariableEnum fixedVariable, bool required, CharacterTypeEnum characterType, List<string> fixedValuesList)
        {
            // Use this constructor when a field may take any of several values. FixedValue is
            // cleared here, so only the list can limit the value.
            this.DigitsLength = digitsLength;
            this.FixedVariable = fixedVariable;
            this.Required = required;
            this.CharacterType = characterType;
            // If the list passed in is also empty, neither the list check nor the fixed-value
            // check runs for this field.
            this.FixedValue = string.Empty;
            // The list is stored by reference, so later changes the caller makes to it are seen by
            // the checks. A null list makes the Count test in both methods throw.
            this.FixedValuesList = fixedValuesList;
        }

        /// <summary>
        /// 固定か可変長か
        /// </summary>
        public enum FixedVariableEnum
        {
            /// <summary>
            /// 固定
            /// </summary>
            Fixed = 0,

            /// <summary>
            /// 可変
            /// </summary>
            Variable = 1,
        }

        /// <summary>
        /// 文字種類
        /// </summary>
        public enum CharacterTypeEnum
        {
            /// <summary>
            /// 半角数字
            /// </summary>
            HalfWidthDigit = 1,

            /// <summary>
            /// 半角英数
            /// </summary>
            HalfWidthAlphaDigit = 2,

            /// <summary>
            /// 半角文字（半角記号を含む）
            /// </summary>
            HalfWidthCharacter = 3,

            /// <summary>
            /// 全角文字（全角カナ）
            /// </summary>
            FullWidthKana = 4,

            /// <summary>
            /// space
            /// </summary>
            Blank = 5,

            /// <summary>
            /// 小数点
            /// </summary>
            DecimalPoint = 6,

            /// <summary>
            /// 16進数
            /// </summary>
            HexNumber = 7,

            /// <summary>
            /// yyyyMMdd
            /// </summary>
            yyyyMMdd = 8,

            /// <summary>
            /// yyyyMMddHHmmss
            /// </summary>
            yyyyMMddHHmmss = 9,

            /// <summary>
            /// yyyyMM
            /// </summary>
            yyyyMM = 10,

            /// <summary>
            /// 電話番号
            /// </summary>
            Tel = 11,

            /// <summary>
            /// 半角数字およびハイフン
            /// </summary>
            HalfWidthDigitWithMinus = 12,

            /// <summary>
            /// 半角英数およびハイフン、アンダーバー
            /// </summary>
            HalfWidthAlphaDigitWithMinusUnderscore = 13,

            /// <summary>
            /// 上の区分以外
            /// </summary>
            Other = 14
        }

        /// <summary>
        /// エラーEnum
        /// </summary>
        public enum ErrorItemEnum
        {
            /// <summary>
            /// エラー無し
            /// </summary>
            NoError = 0,

            /// <summary>
            /// 必須出力チェック
            /// </summary>
            ErrorRequired = 1,

            /// <summary>
            /// 固定文字エラー
            /// </summary>
            ErrorFixedCharacter = 2,

            /// <summary>
            /// 固定長差異
            /// </summary>
            ErrorFixedLength = 3,

            /// <summary>
            /// 最大長エラー
            /// </summary>
            ErrorVariableLength = 4,

            /// <summary>
            /// 半角数字チェック
            /// </summary>
            ErrorHalfWidthDigit = 5,

            /// <summary>
            /// 半角英数チェック
            /// </summary>
            ErrorHalfWidthAlphaDigit = 6,

            /// <summary>
            /// 半角文字チェック
            /// </summary>
            ErrorHalfWidthCharacter = 7,

            /// <summary>
            /// 全角カナ
            /// </summary>
            ErrorFullWidthKana = 8,

            /// <summary>
            /// ブランクでないエラー
            /// </summary>
            ErrorBlank = 9,

            /// <summary>
            /// 小数点形式でないエラー
            /// </summary>
            ErrorDecimalPoint = 10,

            /// <summary>
            /// 16進数でないエラー
            /// </summary>
            ErrorHexNumber = 11,

            /// <summary>
            /// ErroryyyyMMdd
            /// </summary>
            ErroryyyyMMdd = 12,

            /// <summary>
            /// ErroryyyyMMddHHmmss
            /// </summary>
            ErroryyyyMMddHHmmss = 13,

            /// <summary>
            /// 電話番号
            /// </summary>
            ErrorTel = 14,

            /// <summary>
            /// 指定範囲外
            /// </summary>
            ErrorNotSpecifiedRange = 15,
        }

        /// <summary>
        /// 項目値が指定フォーマットと合致するか判定する
        /// </summary>
        /// <param name="item">項目値</param>
        /// <returns>指定フォーマットと合致するか</returns>
        public ErrorItemEnum CheckItem(string item)
        {
            // The order of these checks decides which single error comes back when a value breaks
            // several rules. Required comes first, then Blank, then the value list or fixed value,
            // then length, then character type.
            if (this.Required)
            {
                // IsNullOrEmpty lets a value of only spaces pass the required test. Such a value
                // is then judged by the later length and character rules.
                if (string.IsNullOrEmpty(item))
                {
                    return ErrorItemEnum.ErrorRequired;
                }
            }

            // ブランク指定で値があればブランクでないエラー
            if (this.CharacterType == CsvItemFormat.CharacterTypeEnum.Blank)
            {
                // For the Blank type only an empty or null value passes, and even a single space
                // gives ErrorBlank. If Required is also set, no value can pass both tests.
                if (!string.IsNullOrEmpty(item))
                {
                    return ErrorItemEnum.ErrorBlank;
                }
            }

            // 指定範囲チェック
            if (0 < this.FixedValuesList.Count)
            {
                // List<string>.Contains compares strings exactly and is case-sensitive. An empty
                // value fails this test unless "" is in the list, even when the field is not
                // required.
                if (this.FixedValuesList.Contains(item))
                {
                    // 指定範囲OK
                }
                else
                {
                    return ErrorItemEnum.ErrorNotSpecifiedRange;
                }
            }
            else
            {
                // 固定値チェック
                if (!string.IsNullOrEmpty(this.FixedValue))
                {
                    // The comparison is exact and case-sensitive. Because it runs whether or not
                    // Required is set, an empty value fails whenever a fixed value is configured.
                    if (this.FixedValue != item)
                    {
                        return ErrorItemEnum.ErrorFixedCharacter;
                    }
                }
            }


            // Length is counted in UTF-16 characters, so a full-width kana counts as one. item
            // must not be null here, because a null value not caught by the Required test would
            // throw at item.Length.
            if (this.FixedVariable == FixedVariableEnum.Fixed)
            {
                // ブランク以外 && 固定長指定桁と入力桁異なる
                if (0 < item.Length && this.DigitsLength != item.Length)
                {
                    // Empty values skip the fixed-length test. Example: with DigitsLength 8,
                    // "1234567" has length 7, and 8 != 7 returns ErrorFixedLength, while ""
                    // passes.
                    return ErrorItemEnum.ErrorFixedLength;
                }
            }
            else
            {
                // 可変長指定桁より入力桁が大きい
                if (this.DigitsLength < item.Length)
                {
                    // In variable mode DigitsLength is a maximum. Example: with DigitsLength 5,
                    // "123456" (length 6) fails, while "" and "12345" pass.
                    return ErrorItemEnum.ErrorVariableLength;
                }
            }

            // Most patterns below use "*", so an empty value passes them. The date types skip
            // their check on empty, which lets empty optional fields through.
            switch (this.CharacterType)
            {
                case CharacterTypeEnum.HalfWidthDigit:
                    // Only ASCII digits are allowed. A sign, a decimal point or full-width digits
                    // fail.
                    if (!Regex.IsMatch(item, HalfWidthDigit))
                    {
                        return ErrorItemEnum.ErrorHalfWidthDigit;
                    }

                    break;

                case CharacterTypeEnum.HalfWidthAlphaDigit:
                    // Only ASCII letters and digits in either case are allowed. Hyphens,
                    // underscores and spaces fail.
                    if (!Regex.IsMatch(item, HalfWidthAlphaDigit))
                    {
                        return ErrorItemEnum.ErrorHalfWidthAlphaDigit;
                    }

                    break;

                case CharacterTypeEnum.HalfWidthCharacter:
                    // The allowed range is printable ASCII from space to tilde, plus the
                    // half-width katakana block from ｡ to ﾟ. Full-width characters, tabs and other
                    // control characters fail.
                    if (!Regex.IsMatch(item, HalfWidthCharacter))
                    {
                        return ErrorItemEnum.ErrorHalfWidthCharacter;
                    }

                    break;

                case CharacterTypeEnum.FullWidthKana:
                    // The allowed set is katakana from ァ to ー, the full-width period, the
                    // ideographic space and the two voicing marks. Hiragana, kanji and ASCII fail.
                    if (!Regex.IsMatch(item, FullWidthKana))
                    {
                        return ErrorItemEnum.ErrorFullWidthKana;
                    }

                    break;

                case CharacterTypeEnum.Blank:
                    break;

                case CharacterTypeEnum.DecimalPoint:
                    // A value passes if either pattern matches. "12", "1.5" and ".5" pass, while
                    // "1." and "1.2.3" fail. "" passes through HalfWidthDigit even though
                    // DecimalPoint needs at least one digit. No sign is allowed.
                    if (!Regex.IsMatch(item, HalfWidthDigit) && !Regex.IsMatch(item, DecimalPoint))
                    {
                        return ErrorItemEnum.ErrorDecimalPoint;
                    }
                    break;

                case CharacterTypeEnum.HexNumber:
                    // Only the upper-case letters A to F are accepted, so "1f" fails while "1F"
                    // passes.
                    if (!Regex.IsMatch(item, HexNumber))
                    {
                        return ErrorItemEnum.ErrorHexNumber;
                    }

                    break;

                case CharacterTypeEnum.yyyyMMdd:
                    if (0 < item.Length)
                    {
                        // The check is skipped for an empty value. Any value for which
                        // Util.FormatDateTimeStringChanger returns null or empty is counted as a
                        // bad yyyyMMdd value.
                        if (string.IsNullOrEmpty(Util.FormatDateTimeStringChanger(item, true)))
                        {
                            return ErrorItemEnum.ErroryyyyMMdd;
                        }
                    }

                    break;

                case CharacterTypeEnum.yyyyMMddHHmmss:
                    if (0 < item.Length)
                    {
                        // The same approach as the yyyyMMdd case, but using the Long helper for
                        // the fourteen-character date-time form.
                        if (string.IsNullOrEmpty(Util.FormatDateTimeStringChangerLong(item, true)))
                        {
                            return ErrorItemEnum.ErroryyyyMMddHHmmss;
                        }
                    }

                    break;

                case CharacterTypeEnum.yyyyMM:
                    if (0 < item.Length)
                    {
                        // The value gets "01" appended so that a year-month is checked as the
                        // first day of that month. A failure here is reported with the
                        // ErroryyyyMMdd member.
                        if (string.IsNullOrEmpty(Util.FormatDateTimeStringChanger(item + "01", true)))
                        {
                            return ErrorItemEnum.ErroryyyyMMdd;
                        }
                    }

                    break;

                case CharacterTypeEnum.Tel:
                    // The leading-zero test uses the first character before trimming. A value that
                    // starts with a blank trims to "" here and passes this test.
                    string firstTelNumber = Util.SubstringExt(item, 0, 1).Trim();
                    if (firstTelNumber != "" && firstTelNumber != "0")
                    {
                        return ErrorItemEnum.ErrorTel;
                    }

                    string item_trim = item.Trim();
                    // Only digits are removed, so any spaces inside the value stay in the
                    // remainder. For example, "03 1234 5678" leaves two spaces and fails the
                    // hyphen test below.
                    string item_trim_without_number = Regex.Replace(item_trim.Trim(), "[0-9]", "");
                    // 数字以外はハイフンのみ
                    if (item_trim_without_number != "" && Regex.IsMatch(item_trim_without_number, "[-]") == false)
                    {
                        return ErrorItemEnum.ErrorTel;
                    }
                    // A non-empty value must contain exactly two non-digit characters, and both
                    // must be hyphens. For example, "0312345678" leaves "" and fails, and
                    // "03-12-34-56" leaves "---" and fails.
                    if (item_trim != "" && item_trim_without_number != "--")
                    {
                        return ErrorItemEnum.ErrorTel;
                    }

                    string strRegExp = "";
                    // At length 12, the first group is 2 to 5 digits starting with 0, and the
                    // three groups together hold 10 digits. For example, "03-1234-5678" matches p1
                    // and "0120-12-3456" matches p3.
                    if (item_trim.Length == 12)
                    {
                        string p1 = "^0\\d{1}-\\d{4}-\\d{4}$";
                        string p2 = "^0\\d{2}-\\d{3}-\\d{4}$";
                        string p3 = "^0\\d{3}-\\d{2}-\\d{4}$";
                        string p4 = "^0\\d{4}-\\d{1}-\\d{4}$";

                        if (Regex.IsMatch(item_trim, p1) ||
                            Regex.IsMatch(item_trim, p2) ||
                            Regex.IsMatch(item_trim, p3) ||
                            Regex.IsMatch(item_trim, p4)
                            )
                        {

                        }
                        else
                        {
                            return ErrorItemEnum.ErrorTel;
                        }
                    }
                    else if (item_trim.Length == 13)
                    {
                        // At length 13 the form is three digits, a separator, four digits, a
                        // separator, four digits, such as "090-1234-5678". The test above has
                        // already limited the separators to hyphens.
                        strRegExp = "^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";
                        if (Regex.IsMatch(item_trim, strRegExp))
                        {
                        }
                        else
                        {
                            return ErrorItemEnum.ErrorTel;
                        }
                    }
                    else if (item_trim.Length == 0)
                    {

                    }
                    else
                    {
                        // Values of any other length fail, for example "03-123-4567", which has 11
                        // characters. A blank or whitespace-only value reaches the Length == 0
                        // branch and passes.
                        return ErrorItemEnum.ErrorTel;
                    }

                    break;

                case CharacterTypeEnum.HalfWidthDigitWithMinus:
                    // This pattern allows one optional leading minus and then digits, so "-12",
                    // "-" and "" pass and "1-2" fails. A failure is reported with the same member
                    // as HalfWidthDigit.
                    if (!Regex.IsMatch(item, HalfWidthDigitWithMinusOnly))
                    {
                        return ErrorItemEnum.ErrorHalfWidthDigit;
                    }

                    break;

                case CharacterTypeEnum.HalfWidthAlphaDigitWithMinusUnderscore:
                    // This type is checked with the pattern stored in HalfWidthDigitWithMinus,
                    // which allows ASCII letters, digits, hyphens and underscores in any position.
                    if (!Regex.IsMatch(item, HalfWidthDigitWithMinus))
                    {
                        return ErrorItemEnum.ErrorHalfWidthAlphaDigit;
                    }

                    break;

                case CharacterTypeEnum.Other:
                    break;
            }

            // The Blank and Other types, and any value that passed every case, reach this point.
            return ErrorItemEnum.NoError;
        }

        /// <summary>
        /// 項目値を指定フォーマットでチェックし、エラー情報の一覧を返す
        /// </summary>
        /// <param name="lineNumber">行番号</param>
        /// <param name="item">項目値</param>
        /// <param name="originalLine">元の行</param>
        /// <param name="columnName">項目名</param>
        /// <param name="recordType">レコード種別</param>
        /// <returns>エラー情報の一覧</returns>
        public List<CsvErrorInfo> GetBulkCsvItemFormatErrors(int lineNumber, string item, string originalLine, string columnName, string recordType)
        {
            // This list is the only result. Required, value-list, fixed-value and Blank failures
            // return it with one entry. Length and character-type failures keep adding entries.
            List<CsvErrorInfo> csvErrorInfoList = new List<CsvErrorInfo>();

            if (this.Required)
            {
                if (string.IsNullOrEmpty(item))
                {
                    // The message joins the column name and a fixed reason with "が". ItemValue,
                    // OriginalLine and RecordType are copied onto each record for reporting.
                    csvErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = lineNumber,
                        ErrorCode = "FE0003",
                        ErrorMessage = string.Format("{0}が{1}", columnName, "必須項目だが値がない"),
                        ItemValue = item,
                        OriginalLine = originalLine,
                        RecordType = recordType
                    });
                    return csvErrorInfoList;
                }
            }

            // 指定範囲チェック
            if (0 < this.FixedValuesList.Count)
            {
                // Here the value-list and fixed-value checks run before the Blank check, the
                // reverse of CheckItem. A Blank field with a fixed value therefore reports FE0004
                // before FE0009.
                if (this.FixedValuesList.Contains(item))
                {
                    // 指定範囲OK
                }
                else
                {
                    //指定範囲外
                    csvErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = lineNumber,
                        ErrorCode = "FE0014",
                        ErrorMessage = string.Format("{0}が{1}", columnName, "指定範囲の値でない"),
                        ItemValue = item,
                        OriginalLine = originalLine,
                        RecordType = recordType
                    });
                    return csvErrorInfoList;
                }
            }
            else
            {
                // 固定値チェック
                if (!string.IsNullOrEmpty(this.FixedValue))
                {
                    if (this.FixedValue != item)
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0004",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "固定文字と異なる"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                        return csvErrorInfoList;
                    }
                }
            }




            // As in CheckItem, any non-empty value, including a single space, is rejected for the
            // Blank type.
            if (this.CharacterType == CsvItemFormat.CharacterTypeEnum.Blank)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    csvErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = lineNumber,
                        ErrorCode = "FE0009",
                        ErrorMessage = string.Format("{0}が{1}", columnName, "ブランクでない"),
                        ItemValue = item,
                        OriginalLine = originalLine,
                        RecordType = recordType
                    });
                    return csvErrorInfoList;
                }
            }


            // A length error is added without returning, so the character-type switch still runs.
            // For example, "12a" against an 8-digit HalfWidthDigit field gives both FE0018 and
            // FE0006.
            if (this.FixedVariable == FixedVariableEnum.Fixed)
            {
                if (0 < item.Length && this.DigitsLength != item.Length)
                {
                    csvErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = lineNumber,
                        ErrorCode = "FE0018",
                        ErrorMessage = string.Format("{0}が{1}", columnName, "固定長と異なる"),
                        ItemValue = item,
                        OriginalLine = originalLine,
                        RecordType = recordType
                    });
                }
            }
            else
            {
                if (this.DigitsLength < item.Length)
                {
                    csvErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = lineNumber,
                        ErrorCode = "FE0005",
                        ErrorMessage = string.Format("{0}が{1}", columnName, "文字列長さ超過"),
                        ItemValue = item,
                        OriginalLine = originalLine,
                        RecordType = recordType
                    });
                }
            }

            // Each character type has its own FE code. HalfWidthDigitWithMinus reuses FE0006 from
            // HalfWidthDigit.
            switch (this.CharacterType)
            {
                case CharacterTypeEnum.HalfWidthDigit:
                    if (!Regex.IsMatch(item, HalfWidthDigit))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0006",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "半角数字でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    else
                    {

                    }

                    break;

                case CharacterTypeEnum.HalfWidthAlphaDigit:
                    if (!Regex.IsMatch(item, HalfWidthAlphaDigit))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0015",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "半角英数でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    else
                    {

                    }

                    break;

                case CharacterTypeEnum.HalfWidthCharacter:
                    if (!Regex.IsMatch(item, HalfWidthCharacter))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0007",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "半角でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    else
                    {

                    }

                    break;

                case CharacterTypeEnum.FullWidthKana:
                    if (!Regex.IsMatch(item, FullWidthKana))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0008",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "全角カナでない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    else
                    {

                    }

                    break;

                case CharacterTypeEnum.Blank:
                    break;

                case CharacterTypeEnum.DecimalPoint:
                    // This uses the same two-pattern rule as CheckItem, so "" and "12" pass and
                    // "1." fails, reported as FE0010.
                    if (!Regex.IsMatch(item, HalfWidthDigit) && !Regex.IsMatch(item, DecimalPoint))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0010",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "小数の書式でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    else
                    {

                    }

                    break;

                case CharacterTypeEnum.HexNumber:
                    if (!Regex.IsMatch(item, HexNumber))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0016",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "16進数でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }

                    break;

                case CharacterTypeEnum.yyyyMMdd:
                    if (0 < item.Length)
                    {
                        // Empty values are skipped. Otherwise the same Util helper as CheckItem
                        // decides validity and reports FE0011.
                        if (string.IsNullOrEmpty(Util.FormatDateTimeStringChanger(item, true)))
                        {
                            csvErrorInfoList.Add(new CsvErrorInfo
                            {
                                LineNo = lineNumber,
                                ErrorCode = "FE0011",
                                ErrorMessage = string.Format("{0}が{1}", columnName, "yyyyMMddでない"),
                                ItemValue = item,
                                OriginalLine = originalLine,
                                RecordType = recordType
                            });
                        }
                        else
                        {

                        }

                    }

                    break;

                case CharacterTypeEnum.yyyyMMddHHmmss:
                    if (0 < item.Length)
                    {
                        // The result is reported as FE0012 when the Long helper returns null or
                        // empty.
                        if (string.IsNullOrEmpty(Util.FormatDateTimeStringChangerLong(item, true)))
                        {
                            csvErrorInfoList.Add(new CsvErrorInfo
                            {
                                LineNo = lineNumber,
                                ErrorCode = "FE0012",
                                ErrorMessage = string.Format("{0}が{1}", columnName, "yyyyMMddHHmmssでない"),
                                ItemValue = item,
                                OriginalLine = originalLine,
                                RecordType = recordType
                            });
                        }
                        else
                        {

                        }

                    }

                    break;

                case CharacterTypeEnum.yyyyMM:
                    if (0 < item.Length)
                    {
                        // The "01" suffix is appended as in CheckItem, but this method has its own
                        // code, FE0019, for year-month failures.
                        if (string.IsNullOrEmpty(Util.FormatDateTimeStringChanger(item + "01", true)))
                        {
                            csvErrorInfoList.Add(new CsvErrorInfo
                            {
                                LineNo = lineNumber,
                                ErrorCode = "FE0019",
                                ErrorMessage = string.Format("{0}が{1}", columnName, "yyyyMMでない"),
                                ItemValue = item,
                                OriginalLine = originalLine,
                                RecordType = recordType
                            });
                        }
                        else
                        {

                        }

                    }

                    break;

                case CharacterTypeEnum.Tel:
                    // For Tel this method only tests the half-width character pattern. The
                    // leading-zero, hyphen-count and length rules in CheckItem are not applied
                    // here, so "03-1234-5678" and "abc" both pass.
                    if (!Regex.IsMatch(item, HalfWidthCharacter))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0013",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "電話番号の形式でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }

                    break;
                case CharacterTypeEnum.HalfWidthDigitWithMinus:
                    // This is the same optional-minus-then-digits rule as CheckItem. It shares
                    // FE0006 and its message with the HalfWidthDigit case.
                    if (!Regex.IsMatch(item, HalfWidthDigitWithMinusOnly))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0006",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "半角数字でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    break;
                case CharacterTypeEnum.HalfWidthAlphaDigitWithMinusUnderscore:
                    // This uses the letters, digits, hyphen and underscore pattern, reported as
                    // FE0020.
                    if (!Regex.IsMatch(item, HalfWidthDigitWithMinus))
                    {
                        csvErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0020",
                            ErrorMessage = string.Format("{0}が{1}", columnName, "半角英数及び「-」「_」でない"),
                            ItemValue = item,
                            OriginalLine = originalLine,
                            RecordType = recordType
                        });
                    }
                    break;
                case CharacterTypeEnum.Other:
                    break;
            }

            // An empty list means the value met every rule that applies to this format.
            return csvErrorInfoList;
        }


    }
}
