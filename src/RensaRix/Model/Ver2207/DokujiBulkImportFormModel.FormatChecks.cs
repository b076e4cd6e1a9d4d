/*
 * Reads an import CSV file in Shift-JIS twice and checks its format. The first pass stores each
 * raw line, with its 1-based number and first field, in CsvOriginalList. The second pass parses
 * the file with CsvReader, checks row 1 against a fixed 55-column header, then sorts each later
 * row by its first field. File info, company, construction and work-type data rows are checked
 * against column definitions built by the methods below, and their errors collect in
 * FormatErrorList. A serious problem stops the check at once and returns a W-prefixed code, while
 * an empty string means the file-level checks passed.
 */
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using ManipulateCSV;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrisaTra;
using BrisaTra.CsvFormatChecker;
using CsvHelper;
using CsvHelper.Configuration;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 独自取込のフォーム用モデルクラス
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        #region ---<CSVの読込とヘッダーチェック>

        /// <summary>
        /// 指定されたCSVファイルを読み込んで、フォーマットチェックを行う
        /// </summary>
        /// <param name="fileFullPath">CSVファイルの絶対パス</param>
        /// <param name="version">画面で指定されたバージョン Ver1=バージョン1(※ファイル情報行にVER0001が設定されていること) Ver2=バージョン2(※ファイル情報行にVER0002が設定されていること) </param>
        /// <returns>エラーコード</returns>
        private string ReadCsvAndCheckFormat(string fileFullPath, string version)
        {
            string Result = string.Empty;

            // ファイルがCSVテキストでなければエラー
            if (!new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, CharCodeSjis, false, true).IsTextFile(fileFullPath))
            {
                // W0301 指定ファイルはCSVファイルではありません
                return "W0301";
            }

            // The same encoding object is used for both passes, so the raw text stored here
            // matches what CsvReader later parses for the same line.
            Encoding encShiftJis = Encoding.GetEncoding(CharCodeSjis); ;

            // ファイル1行ずつ読み込んで処理

            using (System.IO.StreamReader sr = new System.IO.StreamReader(fileFullPath, encShiftJis))
            {
                // Starts at 1 so that LineNo lines up with the reader's Row, which the second pass
                // uses to find the raw line again.
                int lineCtr = 1;    // 行カウンタ
                // Peek returns -1 only at end of stream, so blank lines are kept too; a blank line
                // gets an empty record_type because splitting "" yields one empty element.
                while (sr.Peek() >= 0)
                {
                    // 1行分をrecordに読込
                    string lineString = sr.ReadLine();

                    // dokujiInfo作成
                    DokujiOriginalRecordInfo dokujiInfo = new DokujiOriginalRecordInfo()
                    {
                        LineNo = lineCtr,               // 行番号
                        OriginalLine = lineString,      // 1行そのもの
                        record_type = lineString.Split(',').First().Replace("\"", string.Empty) // レコード区分
                    };
                    // Entries are only appended, and this method does not clear the list. The
                    // lookup in GetFileErrorAndFormatError takes the first entry whose LineNo
                    // matches.
                    CsvOriginalList.Add(dokujiInfo);
                    lineCtr += 1;
                }
            }

            // ファイルエラーと、必須チェック・文字種チェック用の内容をチェック
            return GetFileErrorAndFormatError(fileFullPath, encShiftJis, version);
        }

        /// <summary>
        /// ファイルエラーと、必須チェック・文字種チェック用の内容をチェックする
        /// </summary>
        /// <param name="fileFullPath">CSVフルパス</param>
        /// <param name="encShiftJis">shift-jis エンコーディング</param>
        /// <param name="version">画面で指定されたバージョン</param>
        /// <returns>エラーコード</returns>
        private string GetFileErrorAndFormatError(string fileFullPath, Encoding encShiftJis, string version)
        {
            string Result = string.Empty;

            // ファイル1行ずつ読み込んで処理

            using (System.IO.StreamReader sr = new System.IO.StreamReader(fileFullPath, encShiftJis))
            {
                // CSVファイルの読み込み
                using (CsvReader readerCsv = new CsvReader(sr, new CsvConfiguration()
                {
                    Encoding = encShiftJis,
                    HasHeaderRecord = false,
                    QuoteAllFields = true
                }))
                {
                    // Stays 0 when Read returns false on its first call, which is how an empty
                    // file is detected after the loop.
                    int lineNo = 0;        // 行カウンタ

                    // ===== ここから 行ごとの処理 ===========================
                    // CSVファイルを１行ずつ見て、
                    //      レコード区分（CurrentRecord[0]）が
                    //      "00" "01" "10" "11" "20" "21" "40" "41"
                    // のいずれか以外ならばエラー

                    // カウント用情報
                    int fileInfoCount = 0;

                    // Each Read advances one record, and every branch below either returns a code
                    // or continues, so the loop runs until the file ends or a serious problem is
                    // found.
                    while (readerCsv.Read())
                    {
                        // The reader's Row is used as the line number for error entries and for
                        // looking up the raw text saved by ReadCsvAndCheckFormat.
                        lineNo = readerCsv.Row;
                        // Yields null if ReadCsvAndCheckFormat has not stored a line with this
                        // number, so that pass must run first.
                        var lineOriginalRecord = CsvOriginalList.Where(c => c.LineNo == lineNo).Select(d => d.OriginalLine).FirstOrDefault();

                        // Only row 1 is treated as the column header; every other row is sorted by
                        // its record type.
                        switch (readerCsv.Row)
                        {
                            case 1:
                                // A header mismatch ends the whole check with W0364 before any
                                // data row is read, and FormatErrorList stays unchanged.
                                if (GetFormatErrorInfosHeader(lineNo, readerCsv.CurrentRecord.ToList()))
                                {
                                    // オリジナルなヘッダーがあってるか
                                    return "W0364";
                                }
                                // A valid header row never reaches the record-type switch, so its
                                // first field is not counted or checked as a record type.
                                continue;

                            default:
                                // Switches on the first field as parsed by CsvReader. This value
                                // is separate from record_type in CsvOriginalList, which comes
                                // from a plain comma split with quotes removed.
                                switch (readerCsv.CurrentRecord[0])
                                {
                                    case RecordTypeFileInfoHead:     // 00
                                    case RecordTypeCompanyInfoHead:
                                    // --- 10 会社情報（ヘッダー）
                                    case RecordTypeConstructionInfoHead:
                                    // --- 20 工事情報（ヘッダー）
                                    case RecordTypeWorkingInfoHead:  // 40
                                        // Section header rows are skipped without any format check
                                        // and are not counted.
                                        continue;

                                    case RecordTypeFileInfoData:     // 01
                                        #region ---<ファイル情報（データ）>

                                        // Counted before any check, but the count is only tested
                                        // after the loop, so a second file info row still goes
                                        // through the checks below first.
                                        fileInfoCount++;

                                        // フォーマット形式チェック
                                        if (readerCsv.CurrentRecord.Count() < 4 || readerCsv.CurrentRecord[1].ToString() != "EXT->TOOL")
                                        {
                                            // The field-count test guards the reads of fields 2
                                            // and 3 below; a row with only 3 fields returns here
                                            // instead of going out of range.
                                            return "W0366"; // W0366 形式が正しくありません
                                        }

                                        // ファイル情報行のバージョンチェック
                                        if (readerCsv.CurrentRecord[2].ToString() != version)
                                        {
                                            // The version in the file is kept in FileVersionCsv,
                                            // which is set only on this path. The string must
                                            // equal the screen's version exactly, so "VER0002"
                                            // against "VER0001" returns W0379.
                                            FileVersionCsv = readerCsv.CurrentRecord[2].ToString();
                                            // Errors added to FormatErrorList from earlier rows
                                            // are kept when this early return is taken; the same
                                            // holds for every return inside the loop.
                                            return "W0379"; // W0379 ファイル情報のファイルバージョンが%1(現在は%2)です。
                                        }

                                        // 作成日時変換
                                        FileCreationDateTimeString = Util.FormatDateTimeStringChangerLong(
                                            readerCsv.CurrentRecord[3].ToString(), true
                                            );

                                        // 作成日時が変換できなかったらNG
                                        if (string.IsNullOrEmpty(FileCreationDateTimeString))
                                        {
                                            // FileCreationDateTimeString keeps the converted date
                                            // for later use; a null or empty result from Util
                                            // means the date could not be converted.
                                            return "W0403"; // W0403 ファイル情報の作成日時の内容に誤りがあります。フォーマットをご確認下さい
                                        }

                                        // 2桁目から最後までをフォーマットチェック
                                        var fileInfolist = GetFormatErrorInfosFileInfo(lineNo, readerCsv.CurrentRecord.ToList(), lineOriginalRecord);
                                        // Field-level errors do not stop the loop; they accumulate
                                        // so every row is checked in one run.
                                        FormatErrorList.AddRange(fileInfolist);

                                        // The same row is checked twice: the conversion above ends
                                        // the check on a bad date, while the yyyyMMddHHmmss column
                                        // format also checks field 3 here.
                                        continue;
                                    #endregion

                                    // --- 11 会社情報（データ）

                                    case RecordTypeCompanyInfoData:
                                        #region ---<会社情報（データ）>

                                        // 2桁目から最後までをフォーマットチェック
                                        var companyInfolist = GetFormatErrorInfosCompany(lineNo, readerCsv.CurrentRecord.ToList(), lineOriginalRecord);
                                        // Company data rows are checked against the 18 company
                                        // columns; their errors are appended and reading
                                        // continues.
                                        FormatErrorList.AddRange(companyInfolist);

                                        continue;
                                    #endregion

                                    // --- 21 工事情報（データ）

                                    case RecordTypeConstructionInfoData:
                                        #region ---<工事情報（データ）>

                                        // 2桁目から最後までをフォーマットチェック
                                        var itemInfolist = GetFormatErrorInfosConstruction(lineNo, readerCsv.CurrentRecord.ToList(), lineOriginalRecord);
                                        // Construction data rows are checked against the 15
                                        // construction columns, following the same
                                        // append-and-continue pattern.
                                        FormatErrorList.AddRange(itemInfolist);

                                        continue;
                                    #endregion

                                    // --- 41 工種情報（データ）

                                    case RecordTypeWorkingInfoData:
                                        #region ---<工種情報（データ）>

                                        // 2桁目から最後までをフォーマットチェック
                                        var workClassInfolist = GetFormatErrorInfosWorking(lineNo, readerCsv.CurrentRecord.ToList(), lineOriginalRecord);
                                        // Work-type data rows are handed to
                                        // GetFormatErrorInfosWorking, and its error list is
                                        // appended like the others.
                                        FormatErrorList.AddRange(workClassInfolist);

                                        continue;
                                    #endregion

                                    // Any other first field, including an empty one from a blank
                                    // line, becomes one FE0001 entry with an empty ItemValue, and
                                    // reading continues.
                                    default:
                                        // レコード区分異常エラーを加える
                                        FormatErrorList.Add(new CsvErrorInfo()
                                        {
                                            LineNo = lineNo,
                                            ErrorCode = "FE0001",
                                            ErrorMessage = "レコード区分異常",
                                            ItemValue = string.Empty,
                                            OriginalLine = lineOriginalRecord,
                                            RecordType = readerCsv.CurrentRecord[0],
                                        });
                                        continue;
                                }
                        }
                    }

                    // カウンター確認

                    // 行が1行も無い
                    if (lineNo < 1)
                    {
                        // Reached only when Read returned false on its first call; a file with
                        // just a valid header row has lineNo 1 and falls through to the next
                        // check.
                        return "W0363"; // W0363	ファイルが空白です
                    }
                    // ファイル情報行が1行でない
                    else if (fileInfoCount != 1)
                    {
                        // Catches both a missing file info row and two or more of them. For
                        // example, a header plus only "11" rows leaves fileInfoCount at 0, so this
                        // returns W0365 even if FormatErrorList already has entries.
                        return "W0365"; // W0365 CSVファイルのフォーマットに異常があります（ファイル情報行が不正です）
                    }
                }
            }

            // Still empty here, so an empty string tells the caller the file-level checks passed;
            // field-level problems may still be waiting in FormatErrorList.
            return Result;
        }
        #endregion

        /// <summary>
        /// CSVヘッダーの検査
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="currentRecord">CSV行内容リスト</param>
        /// <returns>false = 成功、true = 失敗</returns>
        private bool GetFormatErrorInfosHeader(int lineNo, List<string> currentRecord)
        {
            // ---<ファイル情報フォーマット>

            // ①ヘッダーチェック
            List<string> headerItemListFileInfo = new List<string>
            {
                RecordTypeHeader,
                "列02", "列03", "列04", "列05", "列06", "列07", "列08", "列09", "列10",
                "列11", "列12", "列13", "列14", "列15", "列16", "列17", "列18", "列19", "列20",
                "列21", "列22", "列23", "列24", "列25", "列26", "列27", "列28", "列29", "列30",
                "列31", "列32", "列33", "列34", "列35", "列36", "列37", "列38", "列39", "列40",
                "列41", "列42", "列43", "列44", "列45", "列46", "列47", "列48", "列49", "列50",
                "列51", "列52", "列53", "列54", "列55"
            };

            // The expected row is RecordTypeHeader followed by "列02" to "列55", 55 names in all.
            // CheckHeader returns true on a match, and the result is inverted so that true means
            // failure, as the caller expects.
            CsvHeaderFormatChecker headerChecker = new CsvHeaderFormatChecker(headerItemListFileInfo);

            // headerChecker.CheckHeaderの結果を反転して返します
            return !headerChecker.CheckHeader(lineNo, currentRecord, "ヘッダー部");
        }

        /// <summary>
        /// CSVデータ行のヘッダーを除く箇所のフォーマットエラー情報
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="currentRecord">CSV行内容リスト</param>
        /// <param name="originalLine">元の行レコード文字列</param>
        /// <returns>「CsvFormatChecker」が取得したエラー結果</returns>
        private List<CsvErrorInfo> GetFormatErrorInfosFileInfo(int lineNo, List<string> currentRecord, string originalLine)
        {
            // ---<ファイル情報フォーマット>

            // ①ヘッダーチェック
            List<string> headerItemListFileInfo = new List<string>
            {
                RecordTypeHeader,
                "ファイル種別", "ファイルバージョン", "ファイル作成日時", "元請自由欄"
            };

            // The five header names and the five item formats below are given in the same column
            // order: record type, file type, version, creation date and free text.
            CsvHeaderFormatChecker headerChecker = new CsvHeaderFormatChecker(headerItemListFileInfo);

            // ②ヘッダーから上流でCSVデータ行チェック
            List<CsvItemFormat> itemFormatsFileInfo = new List<CsvItemFormat>
            {
                new CsvItemFormat(2, 
                                  CsvItemFormat.FixedVariableEnum.Fixed, 
                                  true, 
                                  CsvItemFormat.CharacterTypeEnum.Other, 
                                  RecordTypeFileInfoData),
                new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, 
                                  true, 
                                  CsvItemFormat.CharacterTypeEnum.Other, 
                                  string.Empty),
                new CsvItemFormat(5, CsvItemFormat.FixedVariableEnum.Variable, 
                                  true, 
                                  CsvItemFormat.CharacterTypeEnum.Other, 
                                  string.Empty),
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, 
                                  true, 
                                  CsvItemFormat.CharacterTypeEnum.yyyyMMddHHmmss, 
                                  string.Empty),
                new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, 
                                  false, 
                                  CsvItemFormat.CharacterTypeEnum.Other, 
                                  string.Empty),
            };

            // ③CSVファイル行単体のフォーマットチェック
            CsvDetailFormatChecker detailCheckerFileInfo = new CsvDetailFormatChecker(itemFormatsFileInfo, headerChecker)
            {
                FileName = string.Empty,
            };

            // The arguments after the line data are the raw line text, which is carried into the
            // error entries, and the same 55 that every format method here passes; the checker's
            // error list is returned as is for the caller to append.
            return detailCheckerFileInfo.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 55);
        }

        /// <summary>
        /// CSVデータ行のヘッダーを除く箇所のフォーマットエラー情報
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="currentRecord">CSV行内容リスト</param>
        /// <param name="originalLine">元の行レコード文字列</param>
        /// <returns>「CsvFormatChecker」が取得したエラー結果</returns>
        private List<CsvErrorInfo> GetFormatErrorInfosCompany(int lineNo, List<string> currentRecord, string originalLine)
        {
            // ---<会社情報 フォーマット>

            // ①ヘッダーチェック
            List<string> shiharaiHouhouHeaders = new List<string>();
            // Runs from 1 to 30 inclusive, giving 30 entries before the two added below.
            for (int i = 1; i <= 30; i++)
            {
                // The record-type constant is used as the numeric format string for i; with a
                // format of "00", i = 5 becomes "05".
                shiharaiHouhouHeaders.Add(i.ToString(RecordTypeFileInfoHead));
            }
            // "99" is added as one more allowed value after 1 to 30.
            shiharaiHouhouHeaders.Add("99");
            // The empty string is allowed only in the company list. With the 18th column's flag
            // false, this gives 32 allowed values for the closing day column.
            shiharaiHouhouHeaders.Add(string.Empty);

            // 18 names including the record type, matching the 18 item formats below in the same
            // order; adding a column means adding to both lists at the same position.
            List<string> headerItemListCompany = new List<string>
            {
                RecordTypeHeader,
                "共済契約者番号", "支店コード", "法人番号", "CCUS事業者ID", "共済契約者名", "会社名略称", "郵便番号",
                "都道府県", "住所１（市区町村）", "住所２（番地）", "住所３（建物名等）", "電話番号", "FAX", "メールアドレス",
                "連絡先所属", "連絡先氏名", "締日"
            };

            // This header checker is passed into the detail checker, where each data column is
            // paired with the name at the same position.
            CsvHeaderFormatChecker headerChecker = new CsvHeaderFormatChecker(headerItemListCompany);

            // ②ヘッダーから上流でCSVデータ行チェック
            List<CsvItemFormat> itemFormatsCompany = new List<CsvItemFormat>
            {
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeCompanyInfoData),
                new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(4, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),
                new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Other, shiharaiHouhouHeaders),

            };

            // ③CSVファイル行単体のフォーマットチェック
            CsvDetailFormatChecker detailCheckerCompany = new CsvDetailFormatChecker(itemFormatsCompany, headerChecker)
            {
                FileName = string.Empty,
            };

            // Returns the company row's field errors; the caller appends them to FormatErrorList
            // without stopping.
            return detailCheckerCompany.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 55);
        }

        /// <summary>
        /// CSVデータ行のヘッダーを除く箇所のフォーマットエラー情報
        /// </summary>
        /// <param name="lineNo">行番号</param>
        /// <param name="currentRecord">CSV行内容リスト</param>
        /// <param name="originalLine">元の行レコード文字列</param>
        /// <returns>「CsvFormatChecker」が取得したエラー結果</returns>
        private List<CsvErrorInfo> GetFormatErrorInfosConstruction(int lineNo, List<string> currentRecord, string originalLine)
        {
            // ---<工事情報 フォーマット>

            // ①ヘッダーチェック
            List<string> shiharaiHouhouHeaders = new List<string>();
            // Builds the same 1-to-30 closing-day values as the company check, using the same
            // format string.
            for (int i = 1; i <= 30; i++)
            {
                shiharaiHouhouHeaders.Add(i.ToString(RecordTypeFileInfoHead));
            }
            // Unlike the company list, no empty string is added, so the construction list holds 31
            // values and its closing-day column is marked with flag true.
            shiharaiHouhouHeaders.Add("99");

            // 15 names including the record type, in the same order as the 15 item formats below.
            List<string> headerItemListConstruction = new List<string>
            {
                RecordTypeHeader,
                "元請共済契約者番号", "元請支店コード", "工事コード", "支店事業コード",
                "現場ID", "工事名", "工事名略称", "工事開始日", "工事終了日", "公共民間区分", "就労年月From", "就労年月To", "事務委託・受託フラグ", "締日",
                };

            // Paired with the construction item formats in the same way as the company and
            // file-info checkers.
            CsvHeaderFormatChecker headerChecker = new CsvHeaderFormatChecker(headerItemListConstruction);

            // ②ヘッダーから上流でCSVデータ行チェック
            List<CsvItemFormat> itemFormatsConstruction = new List<CsvItemFormat>
            {
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeConstructionInfoData),
                new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthAlphaDigitWithMinusUnderscore, string.Empty),
                new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>(){"0","1","2"} ),
                new CsvItemFormat(6, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMM, string.Empty),
                new CsvItemFormat(6, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMM, string.Empty),
                new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>(){"1","0"} ),
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, shiharaiHouhouHeaders),
            };

            // ③CSVファイル行単体のフォーマットチェック
            CsvDetailFormatChecker detailCheckerConstruction = new CsvDetailFormatChecker(itemFormatsConstruction, headerChecker)
            {
                FileName = string.Empty,
            };

            // Returns the construction row's field errors. These include the fixed value lists for
            // the public/private column ("0", "1", "2") and the delegation flag ("1", "0").
            return detailCheckerConstruction.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 55);
        }
    } // --- class
}
