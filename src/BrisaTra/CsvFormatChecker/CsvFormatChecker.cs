/*
 * Defines message constants for CSV validation and checks one parsed detail row against a list of
 * per-column CsvItemFormat rules. CheckDetail stops at the first problem and reports it through
 * the ErrorMessage property, the console and the class logger. GetFormatErrorInfos instead gathers
 * every problem on the row into CsvErrorInfo records. Both first compare the count of non-null
 * fields with an expected count and skip the column checks when it differs. Column i of the row is
 * checked by the i-th rule, and the CsvHeaderFormatChecker supplies the column name shown with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace BrisaTra.CsvFormatChecker
{
    /// <summary>
    /// Holds the text for each error code as a string constant. The FE and LE groups hold message
    /// text, while the NE group values are just their own names. Some texts repeat under several
    /// codes: LE1011, LE2006 and LE3007 are identical, and so are LE2010 and LE3001. Matching by
    /// text therefore can't tell those codes apart.
    /// </summary>
    public class CsvErrorConstants
    {
        public const string FE0001 = "レコード区分異常";
        public const string FE0002 = "項目数異常";
        public const string FE0003 = "必須項目だが値がない";
        public const string FE0004 = "固定文字と異なる";
        public const string FE0005 = "文字列長さ超過";
        public const string FE0006 = "半角数字でない";
        public const string FE0007 = "半角でない";
        public const string FE0008 = "全角カナでない";
        public const string FE0009 = "ブランクでない";
        public const string FE0010 = "小数の書式でない";
        public const string FE0011 = "yyyyMMddでない";
        public const string FE0012 = "yyyyMMddHHmmssでない";
        public const string FE0013 = "電話番号の形式でない";
        public const string FE0014 = "指定範囲の値でない";
        public const string FE0015 = "半角英数でない";
        public const string FE0018 = "固定長と異なる";
        public const string FE0019 = "yyyyMMでない";
        public const string FE0020 = "半角英数及び「-」「_」でない";

        public const string LE1001 = "共済契約者番号の形式が正しくありません。建退共に加入済の番号を入力してください。";
        public const string LE1002 = "共済契約者番号と法人番号のいずれかを入力してください。";
        public const string LE1003 = "都道府県の名称が正しくありません。";
        public const string LE1004 = "電話番号の形式が正しくありません。電話番号の頭1桁目は０を入力してください。";
        public const string LE1005 = "電話番号の区切り文字に半角ハイフン（-）以外の文字が使われています。";
        public const string LE1006 = "FAX番号の形式が正しくありません。FAX番号の頭1桁目は０を入力してください。";
        public const string LE1007 = "FAX番号の区切り文字に半角ハイフン（-）以外の文字が使われています。";
        public const string LE1008 = "電話番号の形式が正しくありません。";
        public const string LE1009 = "FAX番号の形式が正しくありません。";
        public const string LE1010 = "メールアドレスが正しくありません。";
        public const string LE1011 = "主キー項目が重複しています。";
        public const string LE1012 = "この事業者IDは既に他の会社に紐付けられています。";
        public const string LE1013 = "共済契約者番号が重複しています。";
        public const string LE1014 = "CCUS事業者IDが重複しています。";

        public const string LE2001 = "会社情報に存在しない元請共済契約者番号・元請支店コードです。";
        public const string LE2002 = "報告元会社が元請ではない工事です。";
        public const string LE2003 = "工事期間の指定が間違っています。";
        public const string LE2004 = "就労年月の指定が間違っています。";
        public const string LE2005 = "事務委託・受託フラグが無効です。";
        public const string LE2006 = "主キー項目が重複しています。";
        public const string LE2007 = "支店事業情報マスタに登録されていない支店事業コードです。";
        public const string LE2008 = "既に登録されている工事の締日が月末ではないため上書きできません。";
        public const string LE2009 = "登録されている現場IDと異なります。この現場IDで登録する場合は、工事情報登録・編集画面にて現場IDを一度削除してから取込を行ってください。";
        public const string LE2010 = "事業者情報に存在しない元請事業者IDです。";
        public const string LE2011 = "建退共未加入で公共工事は取り込みできません。";
        public const string LE2012 = "元請事業者が報告元会社と同一です。";
        public const string LE2013 = "元請が未登録会社です。";
        public const string LE2014 = "元請となる事業者の共済契約者番号がありません。";
        /// <summary>
        /// Contains {0} and {1} placeholders, so it must go through string.Format with two
        /// arguments before being shown.
        /// </summary>
        public const string LE2015 = "現場ID[{0}]と工事コード[{1}]が異なっている工事が既に存在しているため取り込めません。この現場IDで登録する場合は、工事情報登録・編集画面にて現場IDを削除してから取込を行ってください。";
        public const string LE2016 = "既に登録されている工事の電子申請区分が電子ではないため上書きできません。";
        public const string LE2017 = "元請が任意組合です。";
        public const string LE2018 = "既に登録されている工事と締日が異なるため上書きできません。";
        public const string LE2019 = "申請用工事コードで既に使用されている現場IDです。この現場IDで登録する場合は、工事情報登録・編集画面にて対象工事を削除してから取込を行ってください。";
        public const string LE2020 = "申請用工事コードで既に使用されている工事コードです。この工事コードで登録する場合は、工事情報登録・編集画面にて対象工事を削除してから取込を行ってください。";

        public const string LE3001 = "事業者情報に存在しない元請事業者IDです。";
        public const string LE3002 = "報告元会社が元請ではない工事です。";
        public const string LE3003 = "現場情報に存在しない現場IDです。";
        public const string LE3004 = "事業者情報に存在しない事業者IDがあります。";
        public const string LE3005 = "先頭が元請事業者と異なります。";
        public const string LE3006 = "事務委託・受託フラグが無効です。";
        public const string LE3007 = "主キー項目が重複しています。";
        public const string LE3008 = "一次下請事業者が報告元会社と異なります。";

        /// <summary>
        /// Unlike the codes above, these values are the code names themselves rather than message
        /// text.
        /// </summary>
        public const string NE1001 = "NE1001";
        public const string NE1002 = "NE1002";

        public const string NE3002 = "NE3002";
        public const string NE3003 = "NE3003";
        public const string NE3004 = "NE3004";
        public const string NE3005 = "NE3005";
        public const string NE3006 = "NE3006";
        public const string NE3007 = "NE3007";
        public const string NE3008 = "NE3008";

        public const string NE4002 = "NE4002";
        public const string NE4003 = "NE4003";
        public const string NE4004 = "NE4004";
        public const string NE4005 = "NE4005";
        public const string NE4006 = "NE4006";
        public const string NE4011 = "NE4011";
        public const string NE4012 = "NE4012";
        public const string NE4013 = "NE4013";
        public const string NE4014 = "NE4014";
        public const string NE4015 = "NE4015";
        public const string NE4016 = "NE4016";
        public const string NE4017 = "NE4017";
        public const string NE4018 = "NE4018";
        public const string NE4019 = "NE4019";
        public const string NE4020 = "NE4020";
        public const string NE4021 = "NE4021";
        public const string NE4022 = "NE4022";
        public const string NE4023 = "NE4023";
        public const string NE4024 = "NE4024";
        public const string NE4025 = "NE4025";
        public const string NE4026 = "NE4026";
        public const string NE4027 = "NE4027";
        public const string NE4028 = "NE4028";
        public const string NE4029 = "NE4029";
        public const string NE4030 = "NE4030";
        public const string NE4031 = "NE4031";
        public const string NE4032 = "NE4032";
        public const string NE4033 = "NE4033";
        public const string NE4034 = "NE4034";
        public const string NE4035 = "NE4035";
        public const string NE4036 = "NE4036";
        public const string NE4037 = "NE4037";
        public const string NE4100 = "NE4100";

    }

    /// <summary>
    /// Validates detail rows against DetailItemFormatList, one rule per column in column order. An
    /// instance keeps the text of its latest failure in ErrorMessage, so it reports one row result
    /// at a time.
    /// </summary>
    public class CsvDetailFormatChecker
    {
        private static readonly NLog.Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set by the caller, not the constructor, and used only as the first part of each message;
        /// a null value formats as an empty string.
        /// </summary>
        public string FileName { get; set; }
        public List<CsvItemFormat> DetailItemFormatList { get; set; }
        /// <summary>
        /// Overwritten by each failing CheckDetail call and left unchanged by a passing one, so it
        /// still holds an earlier failure after a later row passes.
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// May be null for CheckDetail, which then leaves out the column name; GetFormatErrorInfos
        /// reads it without a null check, so that method needs it set.
        /// </summary>
        private CsvHeaderFormatChecker _csvHeaderFormatChecker;

        public CsvDetailFormatChecker(List<CsvItemFormat> csvItemFormatList, CsvHeaderFormatChecker headerChecker)
        {
            this.DetailItemFormatList = csvItemFormatList;
            this._csvHeaderFormatChecker = headerChecker;
        }


        /// <summary>
        /// Returns true only when the non-null field count equals the number of rules and every
        /// field passes its rule. The first failure ends the check and false is returned, so later
        /// columns of that row are not examined.
        /// </summary>
        public bool CheckDetail(int lineNumber, List<string> lineDetailList, string datailName)
        {
            // Null entries are not counted, so a list of six with one null passes against five
            // rules; the loop below still indexes by position and reads entries 0 to 4.
            if (this.DetailItemFormatList.Count != lineDetailList.Count(x => x != null))
            {
                ErrorMessage = string.Format("{0} {1}行目 {2}の項目数異常:{3}", FileName, lineNumber, datailName, lineDetailList.Count(x => x != null));
                Console.WriteLine(ErrorMessage);
                NLogger.Warn(ErrorMessage);
                return false;
            }

            int index = 0;
            foreach (var item in DetailItemFormatList)
            {
                CsvItemFormat.ErrorItemEnum error = item.CheckItem(lineDetailList[index]);
                if (error != CsvItemFormat.ErrorItemEnum.NoError)
                {
                    string message = string.Empty;
                    // Maps the error kind to its message; the texts are literals here, so editing
                    // the matching CsvErrorConstants entry does not change them.
                    switch (error)
                    {
                        case CsvItemFormat.ErrorItemEnum.ErrorRequired:
                            message = "必須項目だが値がない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorFixedCharacter:
                            message = "固定文字と異なる";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorFixedLength:
                            message = "固定長と異なる";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorVariableLength:
                            message = "文字列長さ超過";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorHalfWidthDigit:
                            message = "半角数字でない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorHalfWidthAlphaDigit:
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorHalfWidthCharacter:
                            message = "半角でない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorFullWidthKana:
                            message = "全角カナでない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorBlank:
                            message = "ブランクでない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorDecimalPoint:
                            message = "小数の書式でない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorHexNumber:
                            message = "16進数でない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErroryyyyMMdd:
                            message = "yyyyMMddでない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErroryyyyMMddHHmmss:
                            message = "yyyyMMddHHmmssでない";
                            break;
                        case CsvItemFormat.ErrorItemEnum.ErrorTel:
                            message = "電話番号の形式でない";
                            break;
                    }
                    if (_csvHeaderFormatChecker == null)
                    {
                        // Column numbers are shown 1-based: a failure at index 1 is reported as
                        // column 2.
                        ErrorMessage = string.Format("{0} {1}行目 {2}の項目 {3}番目が{4}:{5}", FileName, lineNumber, datailName, index + 1,
                            message, lineDetailList[index]);
                        Console.WriteLine(ErrorMessage);
                        NLogger.Warn(ErrorMessage);
                    }
                    else
                    {
                        // Adds the header name at the same index in brackets, so
                        // HeaderItemNameList needs at least as many names as there are rules.
                        ErrorMessage = string.Format("{0} {1}行目 {2}の項目 {3}番目[{4}]が{5}:{6}", FileName, lineNumber, datailName, index + 1,
                            _csvHeaderFormatChecker.HeaderItemNameList[index], message, lineDetailList[index]);
                        Console.WriteLine(ErrorMessage);
                        NLogger.Warn(ErrorMessage);
                    }

                    return false;
                }
                index++;
            }

            return true;
        }

        /// <summary>
        /// Unlike CheckDetail, collects every error on the row instead of stopping at the first,
        /// and writes nothing to ErrorMessage or the log. The field count is compared with the
        /// caller's columnCount rather than with the rule count.
        /// </summary>
        public List<CsvErrorInfo> GetFormatErrorInfos(int lineNumber, List<string> currentRecord, string originalLine, int columnCount)
        {
            List<CsvErrorInfo> retList = new List<CsvErrorInfo>();

            //項目数チェック
            if (currentRecord.Count(x => x != null) != columnCount)
            {
                // A count mismatch yields exactly one FE0002 entry whose ItemValue is the non-null
                // count as text, for example "7" when seven fields arrive. Column checks are
                // skipped because values can't be matched to rules. RecordType reads the first
                // field, so the record needs at least one entry.
                retList.Add(
                    new CsvErrorInfo
                        {
                            LineNo = lineNumber,
                            ErrorCode = "FE0002",
                            ErrorMessage = CsvErrorConstants.FE0002,
                            ItemValue = currentRecord.Count(x => x != null).ToString(),
                            OriginalLine = originalLine,
                            RecordType = currentRecord[0],
                        });

                return retList;
            }

            //項目チェック
            int headernameIndex = 0;
            foreach (var checker in this.DetailItemFormatList)
            {
                // The first field serves as the record type and is attached to each error from
                // this row.
                string recordType = currentRecord[0];
                string headerColumn = this._csvHeaderFormatChecker.HeaderItemNameList[headernameIndex];

                // Each rule receives its own column value, the header name and the raw line;
                // whatever errors it returns are appended in column order.
                var errors = checker.GetBulkCsvItemFormatErrors(lineNumber, currentRecord[headernameIndex], originalLine, headerColumn, recordType);
                retList.AddRange(errors);

                headernameIndex++;
            }

            return retList;
        }
    }

    /// <summary>
    /// One validation problem, carrying line number, code, text, offending value and raw line, so
    /// it can be reported without the parsed row.
    /// </summary>
    public class CsvErrorInfo
    {
        public int LineNo { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// The checked field's value, or for FE0002 the count of fields received.
        /// </summary>
        public string ItemValue { get; set; }

        public string OriginalLine { get; set; }

        public string RecordType { get; set; }
    }
}
