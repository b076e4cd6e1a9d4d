/*
 * Reads and writes CSV files under WorkSpaceOfFullPath with CsvHelper, using the character set,
 * header and quoting settings fixed by the constructor. GetCsvData binds rows to TCsv through the
 * TMap column map and hands the row number and raw text to records that implement
 * ICsvOriginalLine. CreateCsvFile writes to PackCsvFileName, which must be set before it is
 * called. Both log caught failures through NLog and return an int code, while exception types they
 * do not catch reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using ManipulateCSV.DataMapper;
using NLog;

namespace ManipulateCSV
{
    /// <summary>
    /// 作業フォルダのCSVファイルを、DataMapper のレコードクラスとMapperで読み書きする
    /// </summary>
    public class CsvManipulator
    {
        #region 定数
        /// <summary>正常終了</summary>
        public const int iSuccess = 0;
        /// <summary>CSVフォーマット不正 (不正なレコード、項目不足、型変換エラー)</summary>
        public const int iErrorCsvFormat = 1001;
        /// <summary>CSV読込時エラー (ファイルなし、アクセス不可、I/O)</summary>
        public const int iErrorReadCsvFile = 1002;
        /// <summary>CSV書込時エラー</summary>
        public const int iErrorWriteCsvFile = 1003;

        /// <summary>新規作成</summary>
        private const int iModeNew = 0;
        /// <summary>追記</summary>
        private const int iModeAdd = 1;
        #endregion

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        private readonly string _stCharCode;
        private readonly bool _bHasHeader;
        private readonly bool _bQuoteAllFields;

        /// <summary>
        /// 読み書きするCSVファイルのフォルダ
        /// </summary>
        public string WorkSpaceOfFullPath { get; set; }

        /// <summary>
        /// CreateCsvFile が書き込むファイル名 (WorkSpaceOfFullPath からの相対)
        /// </summary>
        public string PackCsvFileName { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stWorkDir">作業フォルダ</param>
        /// <param name="stCharCode">文字コード (shift_jis, utf-8 など)</param>
        /// <param name="bHasHeader">先頭行が項目名の行か</param>
        /// <param name="bQuoteAllFields">書き込むとき全項目をダブルクォートで囲むか</param>
        public CsvManipulator(string stWorkDir, string stCharCode, bool bHasHeader, bool bQuoteAllFields)
        {
            WorkSpaceOfFullPath = stWorkDir;
            _stCharCode = stCharCode;
            _bHasHeader = bHasHeader;
            _bQuoteAllFields = bQuoteAllFields;
        }

        /// <summary>
        /// CSVファイルを読み込んでレコードのリストにする
        /// </summary>
        /// <param name="stFileName">ファイル名 (WorkSpaceOfFullPath からの相対)</param>
        /// <param name="lstRecords">読み込んだレコード (エラーのときは空)</param>
        /// <param name="bIgnoreMissingField">true: 項目の足りない行も読む (足りない項目は null)、false: 項目不足はフォーマット不正</param>
        /// <returns>0:正常、iErrorCsvFormat、iErrorReadCsvFile</returns>
        public int GetCsvData<TCsv, TMap>(string stFileName, out List<TCsv> lstRecords, bool bIgnoreMissingField = true)
            where TMap : CsvClassMap
        {
            // Assigned before the try so the out list is empty, never null, on every error return.
            lstRecords = new List<TCsv>();
            try
            {
                // Rows are published to lstRecords only after the whole file is read, so a failure
                // midway leaves the caller an empty list, not part of the file.
                var records = new List<TCsv>();
                using (var csv = new CsvReader(new StreamReader(Path.Combine(WorkSpaceOfFullPath, stFileName), GetEncoding(false))))
                {
                    // These settings must be in place before the first Read; with
                    // bIgnoreMissingField true a short row is still read.
                    csv.Configuration.HasHeaderRecord = _bHasHeader;
                    csv.Configuration.QuoteAllFields = _bQuoteAllFields;
                    csv.Configuration.WillThrowOnMissingField = !bIgnoreMissingField;
                    // The DataMapper maps set column indexes only, so properties bind by position,
                    // not by header text.
                    csv.Configuration.RegisterClassMap<TMap>();
                    while (csv.Read())
                    {
                        // After binding, the row number and raw text are passed on before the next
                        // Read replaces them; records without ICsvOriginalLine skip that step
                        // through the null-conditional call.
                        var record = csv.GetRecord<TCsv>();
                        (record as ICsvOriginalLine)?.SetOriginalLine(csv.Row, csv.Parser.RawRecord);
                        records.Add(record);
                    }
                }
                lstRecords = records;
                return iSuccess;
            }
            catch (CsvReaderException ex)
            {
                // Reader and type-conversion failures from CsvHelper both become iErrorCsvFormat,
                // and lstRecords keeps the empty list set at the start.
                NLogger.Error(ex);
                return iErrorCsvFormat;
            }
            catch (CsvTypeConverterException ex)
            {
                NLogger.Error(ex);
                return iErrorCsvFormat;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // a missing file or folder returns iErrorReadCsvFile.
                NLogger.Error(ex);
                return iErrorReadCsvFile;
            }
        }

        /// <summary>
        /// レコードのリストを PackCsvFileName のCSVファイルに書き込む
        /// </summary>
        /// <param name="lstRecords">書き込むレコード</param>
        /// <param name="iMode">0:新規作成 (上書き)、1:追記</param>
        /// <param name="bWithoutBom">true: UTF-8 をBOM無しで書く</param>
        /// <returns>0:正常、iErrorWriteCsvFile</returns>
        public int CreateCsvFile<TCsv, TMap>(List<TCsv> lstRecords, int iMode, bool bWithoutBom)
            where TMap : CsvClassMap
        {
            try
            {
                string stFilePath = Path.Combine(WorkSpaceOfFullPath, PackCsvFileName);
                // Only iMode 1 appends; 0 or any other value, say 5, makes StreamWriter create or
                // truncate the file.
                bool bAppend = iMode == iModeAdd;
                using (var csv = new CsvWriter(new StreamWriter(stFilePath, bAppend, GetEncoding(bWithoutBom))))
                {
                    csv.Configuration.HasHeaderRecord = _bHasHeader;
                    csv.Configuration.QuoteAllFields = _bQuoteAllFields;
                    csv.Configuration.RegisterClassMap<TMap>();
                    // 項目名の行は新規作成のときだけ書く
                    if (_bHasHeader && !bAppend)
                    {
                        // Skipping the header when appending keeps a second header row from
                        // landing in the middle of a file that already has one.
                        csv.WriteHeader<TCsv>();
                    }
                    // With an empty list and iMode 0 the file is still created or truncated,
                    // holding just the header row when _bHasHeader is set.
                    foreach (var record in lstRecords)
                    {
                        csv.WriteRecord(record);
                    }
                }
                return iSuccess;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is CsvWriterException)
            {
                NLogger.Error(ex);
                return iErrorWriteCsvFile;
            }
        }

        /// <summary>
        /// テキストファイルかどうか (NUL文字を含まないこと) を判定する
        /// </summary>
        /// <param name="stFileFullPath">ファイルのフルパス</param>
        /// <returns>true:テキストファイル</returns>
        public bool IsTextFile(string stFileFullPath)
        {
            try
            {
                // A missing file gives false without reading. Otherwise the whole file is loaded
                // and any zero byte marks it as not text, so UTF-16 text such as "A" (bytes 41 00)
                // counts as binary, while an empty file counts as text.
                return File.Exists(stFileFullPath) && !File.ReadAllBytes(stFileFullPath).Contains((byte)0);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Read failures also give false, the same answer as binary content.
                NLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 文字コード名から Encoding を得る (shift_jis / shift-jis / Shift_JIS、utf-8 / Utf-8 / UTF-8 など)
        /// </summary>
        private Encoding GetEncoding(bool bWithoutBom)
        {
            // Normalises before matching, so " Shift-JIS " becomes "shift_jis" and "UTF-8" becomes
            // "utf_8".
            string stName = (_stCharCode ?? string.Empty).Trim().ToLowerInvariant().Replace('-', '_');
            if (stName == "shift_jis" || stName == "sjis")
            {
                return Encoding.GetEncoding(932);
            }
            if (stName == "utf_8" || stName == "utf8")
            {
                // The constructor flag decides whether a byte order mark is written, so one is
                // emitted unless bWithoutBom is true; other encodings ignore bWithoutBom.
                return new UTF8Encoding(!bWithoutBom);
            }
            // Other names reach Encoding.GetEncoding unchanged; an unknown one throws
            // ArgumentException, which no catch block here handles.
            return Encoding.GetEncoding(_stCharCode);
        }
    }
}
