/*
 * Reads and format-checks CCUS bulk-import CSV data for the derived models, and looks up
 * construction and work-history data in SQLite through parameterized queries.
 * ReadCsvAndCheckFormat first rejects non-text files. It then loads every line into
 * CsvOriginalList, tagged with its 1-based line number and record type, and passes the file to
 * GetFileErrorAndFormatError. The per-record-type methods (header, file info, company,
 * construction, tree) each pair a CsvHeaderFormatChecker of expected column names with a
 * CsvDetailFormatChecker of per-column CsvItemFormat rules. CsvOriginalList is appended to and
 * never cleared here, so reading twice on one instance accumulates both files' lines.
 */
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;
using ManipulateCSV;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using BrisaTra;
using BrisaTra.CsvFormatChecker;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// CCUS施工体制EXCEL一括入力遷移先Modelクラスの基底クラス。
    /// </summary>
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        #region 中間データ、工事情報取得共通メソッド

        /// <summary>
        /// 工事情報取得
        /// </summary>
        /// <param name="dbControl">データベース制御クラス</param>
        /// <param name="contractorKyosaiKeiyakuCodeForDb">元請事業者共済契約者コード</param>
        /// <param name="contractorBranchCode">元請事業者支店コード</param>
        /// <param name="constructionCode">工事コード</param>
        /// <returns>工事情報</returns>
        public DataTable GetDtConstructionByConstructionCode(DbControl dbControl, string contractorKyosaiKeiyakuCodeForDb, string contractorBranchCode, string constructionCode)
        {
            // The parameter names must match the placeholders in the SQL from
            // CommonSql.GetSqlSearchConstruction. The kyosai code is taken exactly as the caller
            // passes it, already in its DB form.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", contractorKyosaiKeiyakuCodeForDb),
                new SQLiteParameter("@branchCode", contractorBranchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };

            // Only the SQL text comes from the helper; the values are bound through paramList
            // rather than written into the string.
            string selectSql = CommonSql.GetSqlSearchConstruction();

            // The DataTable from QuerySelectOne is returned as is, with no row-count check in this
            // method.
            return dbControl.QuerySelectOne(selectSql, paramList.ToArray());
        }

        /// <summary>
        /// 作業日報が自社の施工体制(次下請)に登録されているかのチェック
        /// **処理本来はビジネスロジックであるが、VersionUp開発の都合で
        ///   改修必要箇所をDBアクセスの有無と想定し、モデル層として実装するもの**
        /// </summary>
        /// <param name="dbControl">データベース制御クラス</param>
        /// <param name="construction">工事情報</param>
        /// <param name="ownKyosaiKeiyakuCode">自社の共済契約者コード</param>
        /// <returns>true：登録あり、false：登録なし</returns>
        public bool HasWorkingHistoryByOwnCompany(DbControl dbControl, CcusConstructionCsvData construction, string ownKyosaiKeiyakuCode)
        {
            // Starts as false, so an empty result or a count of zero both report "not registered".
            bool rtn = false;
            try
            {
                // The contractor keys come from the construction record, with SiteId used as the
                // construction code. The own branch is fixed to "000", and the month comes from
                // this.TargetYearMonth, so that property must be set before calling.
                List<SQLiteParameter> paramList = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", construction.GetContractorKyosaiKeiyakuCodeForDb()),
                    new SQLiteParameter("@branchCode", construction.ContractorBranchCode),
                    new SQLiteParameter("@constructionCode", construction.SiteId),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", "000"),
                    new SQLiteParameter("@workingYearMonth", this.TargetYearMonth)
                };
                string selectSql = BaseCcusBulkImportSql.GetSqlCountWorkingHisrotyByOwnCompany();

                // Only the first column of the first row is read below as the count; any further
                // rows or columns are ignored.
                DataTable dt = dbControl.QuerySelect(selectSql, paramList.ToArray());

                if (0 < dt.Rows.Count)
                {
                    // The cell is turned into an int through Util.DbNullToZero, and any positive
                    // count means a match. For example, 3 gives true and 0 leaves false.
                    int cnt = Util.DbNullToZero(dt.Rows[0][0]);
                    if (0 < cnt)
                    {
                        //見つかったら抜ける
                        rtn = true;
                    }
                }
            }
            catch (Exception e)
            {
                // The message and the stack trace are logged separately. The bare throw then
                // rethrows the same exception with its original stack, so no value is returned on
                // failure.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
            return rtn;
        }

        /// <summary>
        /// 編集済文字列を指定文字数でカット
        /// 文字列が長すぎた場合は自動切り捨て
        /// </summary>
        /// <param name="val">文字</param>
        /// <param name="maxlen">最大長</param>
        /// <returns></returns>
        protected string CutOverString(string val, int maxlen)
        {
            // val must not be null, because Length is read directly. A string whose length equals
            // maxlen counts as fitting and is returned unchanged. For example, "abc" with maxlen 3
            // comes back as is, while "abcde" with maxlen 3 goes to Util.SubstringExt(val, 0, 3).
            if (val.Length <= maxlen)
            {
                return val;
            }
            return Util.SubstringExt(val, 0, maxlen);
        }

        #endregion

        #region CSVファイル読み込み、基礎書式チェック(Validate実施)関連
        /// <summary>
        /// CSVファイルを読み込んで、値の妥当性チェックを行う。レコード全体の書式チェックのみで、値そのもののチェックはBulkInfoValidatorで行うため注意。
        /// </summary>
        /// <param name="fileFullPath">取込ファイルパス</param>
        /// <param name="version">業務システム側のバージョン</param>
        /// <returns>処理結果</returns>
        protected string ReadCsvAndCheckFormat(string fileFullPath, string version)
        {
            // The manipulator works in the temporary directory held by _objCurrentCond with
            // CharCodeUtf8. It is used here only for the text-file test; a failure returns the
            // message code W0301 before the file is opened.
            CsvManipulator csvManipulator = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, CharCodeUtf8, false, true);

            // テキストファイルであるかをチェック
            if (!csvManipulator.IsTextFile(fileFullPath))
            {
                // テキストではないので処理終了
                return "W0301";
            }

            // The same encoding object is used for this read and for the later
            // GetFileErrorAndFormatError call. StreamReader(path, encoding) still detects a
            // leading byte order mark and skips it.
            UTF8Encoding encoding = new UTF8Encoding(false);

            // UTF-8(BOM無し)でファイル読み込み
            using (StreamReader sr = new StreamReader(fileFullPath, encoding))
            {
                // Line numbers are 1-based and count every physical line, blank ones included, so
                // they match what a user sees in an editor.
                int lineNo = 1;
                // Peek returns -1 only at end of stream, so the loop reads until the file is
                // exhausted.
                while (0 <= sr.Peek())
                {
                    // Because Peek reported a character, ReadLine here returns a string rather
                    // than null; line terminators are stripped.
                    string orgline = sr.ReadLine();    // 1行単位でファイルを読み込み
                    // record_type is the text before the first comma with every double quote
                    // removed. For example, "\"01\",\"x\"" gives 01, and an empty line gives an
                    // empty string because Split on "" yields one empty element.
                    CcusOriginalRecordInfo cor = new CcusOriginalRecordInfo()
                    {
                        LineNo = lineNo,
                        OriginalLine = orgline,
                        record_type = orgline.Split(',').First().Replace("\"", string.Empty),
                    };
                    // The file stays open only for this loop; the using block closes it before the
                    // full format check below reopens it by path.
                    CsvOriginalList.Add(cor);  // CSVレコードをリストに追加
                    lineNo++;
                }
            }

            // The result string of the file-level and format checks becomes this method's result.
            return GetFileErrorAndFormatError(fileFullPath, encoding, version);
        }
        #endregion

        #region 個別書式チェック系
        /// <summary>
        /// ヘッダー部の書式チェック
        /// </summary>
        /// <param name="lineNo"></param>
        /// <param name="currentRecord"></param>
        /// <returns></returns>
        protected bool GetFormatErrorInfosHeader(int lineNo, List<string> currentRecord)
        {
            // The header record must have 50 columns: the record-type header name followed by the
            // literal labels 列02 through 列50.
            List<string> csvHeaderList = new List<string>()
            {
                RecordTypeHeader,
                "列02", "列03", "列04", "列05",
                "列06", "列07", "列08", "列09",
                "列10", "列11", "列12", "列13",
                "列14", "列15", "列16", "列17",
                "列18", "列19", "列20", "列21",
                "列22", "列23", "列24", "列25",
                "列26", "列27", "列28", "列29",
                "列30", "列31", "列32", "列33",
                "列34", "列35", "列36", "列37",
                "列38", "列39", "列40", "列41",
                "列42", "列43", "列44", "列45",
                "列46", "列47", "列48", "列49",
                "列50",
            };

            // CheckHeader takes the line number, the parsed fields and the label "ヘッダー部" to
            // identify this record in its errors.
            CsvHeaderFormatChecker checker = new CsvHeaderFormatChecker(csvHeaderList);
            // The result is negated, so this method returns true when the header is wrong. A
            // matching header gives CheckHeader true and this method false.
            bool hasHeaderErr = !checker.CheckHeader(lineNo, currentRecord, "ヘッダー部");
            return hasHeaderErr;
        }

        /// <summary>
        /// ファイル種別の個別書式チェック
        /// </summary>
        /// <param name="lineNo"></param>
        /// <param name="currentRecord"></param>
        /// <param name="originalLine"></param>
        /// <returns></returns>
        protected List<CsvErrorInfo> GetFormatErrorInfosFileInfo(int lineNo, List<string> currentRecord, string originalLine)
        {
            // The file-info record has five columns, and the order here must line up with the
            // order of formatList below.
            List<string> csvHeaderList = new List<string>()
            {
                RecordTypeHeader,
                "ファイル種別",
                "ファイルバージョン",
                "ファイル作成日時",
                "説明",
            };

            // The header checker is handed to the detail checker, which takes both the column
            // names and the per-column formats.
            CsvHeaderFormatChecker checker = new CsvHeaderFormatChecker(csvHeaderList);

            // 各要素の書式に対するチェックリストを作成する
            List<CsvItemFormat> formatList = new List<CsvItemFormat>()
            {
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeFileInfoData), // 00 レコード区分
                new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 01 ファイル種別
                new CsvItemFormat(5, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 02 ファイルバージョン
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMddHHmmss, string.Empty), // 03 ファイル作成日時
                new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), //  04 説明
            };

            // In formatList the record-type column expects RecordTypeFileInfoData, and the
            // creation time is a fixed 14-character yyyyMMddHHmmss value. FileName is set to empty
            // for this checker.
            CsvDetailFormatChecker csvFileFormatChecker = new CsvDetailFormatChecker(formatList, checker)
            {
                FileName = string.Empty
            };

            // The same final argument, 50, is passed by every detail check in this file.
            return csvFileFormatChecker.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 50);
        }

        /// <summary>
        /// 事業者情報の個別書式チェック
        /// </summary>
        /// <param name="lineNo"></param>
        /// <param name="currentRecord"></param>
        /// <param name="originalLine"></param>
        /// <returns></returns>
        protected List<CsvErrorInfo> GetFormatErrorInfosCompany(int lineNo, List<string> currentRecord, string originalLine)
        {
            // The company record has 15 columns; the format list below gives one CsvItemFormat per
            // name, in the same order.
            List<string> csvHeaderList = new List<string>()
            {
                RecordTypeHeader,
                "事業者ID",
                "共済契約者番号",
                "事業者名",
                "郵便番号",
                "都道府県",
                "市区町村",
                "住所１",
                "住所２",
                "電話番号",
                "FAX",
                "メールアドレス",
                "連絡先所属",
                "連絡先氏名",
                "事業者情報更新日時",
            };

            // The record-type column of the format list expects RecordTypeCompanyInfoData, and the
            // business ID is a fixed 14 half-width digits.
            CsvHeaderFormatChecker checker = new CsvHeaderFormatChecker(csvHeaderList);

            // 各要素の書式に対するチェックリストを作成する
            List<CsvItemFormat> formatList = new List<CsvItemFormat>()
            {
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeCompanyInfoData), // 00 レコード区分
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 01 事業者ID
                new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 02 共済契約者番号
                new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 03 事業者名
                new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 04 郵便番号
                new CsvItemFormat(12, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 05 都道府県
                new CsvItemFormat(60, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 06 市区町村
                new CsvItemFormat(120, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 07 住所１
                new CsvItemFormat(120, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 08 住所２
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty), // 09 電話番号
                new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty), // 10 FAX
                new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty), // 11 メールアドレス
                new CsvItemFormat(100, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 12 連絡先所属
                new CsvItemFormat(302, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 13 連絡先氏名
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.yyyyMMddHHmmss, string.Empty), // 14 事業者情報更新日時
            };

            // Phone, FAX and mail use CharacterTypeEnum.Blank rather than a digit or text type.
            // The update time here is Variable length 14 with yyyyMMddHHmmss, unlike the Fixed
            // creation time in the file-info record.
            CsvDetailFormatChecker csvDetailFormatChecker = new CsvDetailFormatChecker(formatList, checker)
            {
                FileName = string.Empty
            };

            // The errors for this line come back as a list, unlike the header check, which returns
            // a single bool.
            return csvDetailFormatChecker.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 50);
        }

        /// <summary>
        /// 工事情報の個別書式チェック
        /// </summary>
        /// <param name="lineNo"></param>
        /// <param name="currentRecord"></param>
        /// <param name="originalLine"></param>
        /// <returns></returns>
        protected List<CsvErrorInfo> GetFormatErrorInfosConstruction(int lineNo, List<string> currentRecord, string originalLine)
        {
            // The construction record has eight columns, from the record type through the
            // construction-system flag.
            List<string> csvHeaderList = new List<string>()
            {
                RecordTypeHeader,
                "元請事業者ID",
                "現場ID",
                "現場名",
                "工事開始日",
                "工事終了日",
                "公共民間区分",
                "施工体制有無",
            };

            // The record-type column of the format list expects RecordTypeConstructionInfoData.
            // Both the contractor ID and the site ID are fixed 14 half-width digits.
            CsvHeaderFormatChecker checker = new CsvHeaderFormatChecker(csvHeaderList);

            // 各要素の書式に対するチェックリストを作成する
            List<CsvItemFormat> formatList = new List<CsvItemFormat>()
            {
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeConstructionInfoData), // 00 レコード区分
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 01 元請事業者ID
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 02 現場ID
                new CsvItemFormat(120, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty), // 03 現場名
                new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty), // 04 工事開始日
                new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthAlphaDigit, string.Empty), // 05 工事終了日
                new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>(){"1", "2", "3", "4", "5"}), // 06 公共民間区分
                new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthAlphaDigit, new List<string>(){"1", "0"}), // 07 施工体制有無
            };

            // The start date is checked as yyyyMMdd, but the end date as fixed-length
            // HalfWidthAlphaDigit. The public/private code is limited to the values 1 through 5
            // and the construction-system flag to "1" or "0".
            CsvDetailFormatChecker csvDetailFormatChecker = new CsvDetailFormatChecker(formatList, checker)
            {
                FileName = string.Empty
            };

            // The list this returns is empty or holds the format errors found for this one
            // construction line.
            return csvDetailFormatChecker.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 50);
        }

        /// <summary>
        /// 施工体制経路情報の個別書式チェック
        /// </summary>
        /// <param name="lineNo"></param>
        /// <param name="currentRecord"></param>
        /// <param name="originalLine"></param>
        /// <returns></returns>
        protected List<CsvErrorInfo> GetFormatErrorInfosTree(int lineNo, List<string> currentRecord, string originalLine)
        {
            // The tree record has five columns: record type, contractor ID, site ID, the
            // construction path, and the delegation flag.
            List<string> csvHeaderList = new List<string>()
            {
                RecordTypeHeader,
                "元請事業者ID",
                "現場ID",
                "施工体制経路",
                "事務委託・受託フラグ",
            };

            // The record-type column of the format list expects RecordTypeTreeInfoData, and both
            // IDs are fixed 14 half-width digits as in the construction record.
            CsvHeaderFormatChecker checker = new CsvHeaderFormatChecker(csvHeaderList);

            // 各要素の書式に対するチェックリストを作成する
            List<CsvItemFormat> formatList = new List<CsvItemFormat>()
            {
                new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.Other, RecordTypeTreeInfoData), // 00 レコード区分
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 01 元請事業者ID
                new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty), // 02 現場ID
                new CsvItemFormat(164, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty), // 03 施工体制経路
                new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, new List<string>(){"1", "0"}), // 04 事務委託・受託フラグ
            };

            // The construction path may be up to 164 HalfWidthCharacter characters. The last flag
            // uses false where most other columns use true and is limited to "1" or "0".
            CsvDetailFormatChecker csvDetailFormatChecker = new CsvDetailFormatChecker(formatList, checker)
            {
                FileName = string.Empty
            };

            // Like the other detail checks, this returns the error list built from the line
            // number, the parsed fields and the original line text.
            return csvDetailFormatChecker.GetFormatErrorInfos(lineNo, currentRecord, originalLine, 50);
        }
        #endregion
    }
}
