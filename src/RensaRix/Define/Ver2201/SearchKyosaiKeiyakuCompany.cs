/*
 * Looks up one office CSV row by a seven-digit code. It reads headerless Shift_JIS CSV files from
 * the office directory held by the CurrentCondition singleton. A code that passes the prefix
 * checks is searched first in update.csv, whose first row carries a version compared with the one
 * stored in the database, and then in a file named after its prefix. Every miss or read failure
 * returns a row of empty strings, and read failures are also reported through ReadErrorId. The
 * database connection is opened and closed here only when the caller passes none.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using System.Text.RegularExpressions;
using NLog;
using RensaRix.Common;
using RensaRix.Define.Ver2010;

namespace RensaRix.Define.Ver2201
{
    public class SearchKyosaiKeiyakuCompany
    {

        /// <summary>
        /// This file is not tied to a prefix and is checked before the prefix file; its first row
        /// holds a version number in the first column.
        /// </summary>
        private const string UpdateCsvFileName = "update.csv";
        /// <summary>
        /// 任意加入フラグの判定条件
        /// </summary>
        private const string IsOptionalAssociationFlag = "1";

        /// <summary>
        /// CSV拡張子
        /// </summary>
        private const string CsvExtention = ".csv";

        private readonly CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// Set once by the constructor to the Shift_JIS code page, no header row and quoted fields;
        /// every read uses these.
        /// </summary>
        private int _iCharCode;
        private bool _bHasHeader;
        private bool _bQuoteAllFields;

        /// <summary>
        /// CSVエラー番号
        /// </summary>
        public int ReadErrorId { get; set; }

        //漢字文字コード
        private static readonly int IShiftJis = 932;
        //Utfの文字コード
        private static readonly int IUtf8 = 65001;
        /// <summary>
        /// CSVフォーマット不正時
        /// </summary>
        public static readonly int IErrorChangeFormat = 1001;
        /// <summary>
        /// CSV読込時エラー
        /// </summary>
        public static readonly int IErrorReadCsvFile = 1002;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so a directory set through any instance is seen by all instances.
        /// </summary>
        private static string _officeCsvDirectory = "";

        public class OfficeCsv
        {
            public string KyosaiKeiyakuCode { get; set; } // 健保組合
            public string KyosaiKeiyakuName { get; set; } // 健保組合
            public string IsOptionalAssociationFlag { get; set; } // 任意加入

            public OfficeCsv()
            {
            }
        }

        /// <summary>
        /// Binds columns by position, not by header: column 0 is the code, 1 the name, 2 the flag.
        /// </summary>
        public class OfficeMapper : CsvClassMap<OfficeCsv>
        {
            public OfficeMapper()
            {
                Map(m => m.KyosaiKeiyakuCode).Index(0);
                Map(m => m.KyosaiKeiyakuName).Index(1);
                Map(m => m.IsOptionalAssociationFlag).Index(2);
            }
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///     コンストラクタ </summary>
        ///-------------------------------------------------------------------
        public SearchKyosaiKeiyakuCompany()
        {
            _iCharCode = ChangeCharCodeToNum("Shift_JIS");
            _bHasHeader = false;
            _bQuoteAllFields = true;

        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///     個社CSVファイルが格納されているディレクトリを設定する </summary>
        ///-------------------------------------------------------------------
        public void SetOfficeCsvDirectory(string officeCsvDirectory)
        {
            _officeCsvDirectory = officeCsvDirectory;
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///     個社CSVファイルを全部読み込む </summary>
        ///-------------------------------------------------------------------
        public bool GetOfficeCsvs(string csvFileName, out List<OfficeCsv> officeCsvs)
        {
            List<OfficeCsv> officeList;
            // On a read error the out list is the empty list created inside ReadCsvByGeneric, not
            // null, and ReadErrorId holds 1001 or 1002.
            int ret = ReadCsvByGeneric<OfficeCsv, OfficeMapper>(Path.Combine(_officeCsvDirectory, csvFileName), _bHasHeader,
                                            _iCharCode, _bQuoteAllFields, out officeList);
            ReadErrorId = ret;
            officeCsvs = officeList;
            return ret == 0;

        }

        /// <summary>
        /// 	個社CSV から共済契約所属コードで検索してCSV1行分情報を取得する
        /// </summary>
        ///  <param name="kyosaiKeiyakuCode">共済契約所属</param>
        /// <param name="dbControl">データベース操作クラス</param>
        /// <returns></returns>
        public OfficeCsv GetOfficeCsvByKyosaiKeiyakuCode(string kyosaiKeiyakuCode, SqliteController.DbControl dbControl = null)
        {
            // When the caller passes no connection, the shared one from CurrentCondition is opened
            // here and closed in finally; a passed connection is left as the caller had it.
            bool needOpenDb = dbControl == null;

            OfficeCsv result = new OfficeCsv
            {
                KyosaiKeiyakuCode = string.Empty,
                KyosaiKeiyakuName = string.Empty,
                IsOptionalAssociationFlag = string.Empty,
            };

            try
            {
                if (needOpenDb)
                {
                    dbControl = _objCurrentCond.CurrentDbControl;
                    dbControl.OpenDb("");

                }

                if (string.IsNullOrEmpty(kyosaiKeiyakuCode)) { return result; }

                // Codes shorter or longer than seven characters end the search with the blank row;
                // the patterns below then need exactly seven digits.
                if (kyosaiKeiyakuCode.Length != 7) return result;

                // 共済契約所属コードの頭2桁が警告書ガイドラインで定められている番号以外は次に進まない
                string Pattern1 = "^(00)[0-9]{5}$";
                // Accepted prefixes are 00, 51 to 97, or 100. For example, 5512345 and 1001234
                // pass, while 4012345 and 9812345 return the blank row.
                string Pattern2 = "^((5[1-9])|([6-8][0-9])|(9[0-7]))[0-9]{5}$";
                string Pattern3 = "^(100)[0-9]{4}$";

                if (!Regex.IsMatch(kyosaiKeiyakuCode, Pattern1, RegexOptions.IgnoreCase)
                    && !Regex.IsMatch(kyosaiKeiyakuCode, Pattern2, RegexOptions.IgnoreCase)
                    && !Regex.IsMatch(kyosaiKeiyakuCode, Pattern3, RegexOptions.IgnoreCase))
                {
                    return result;
                }

                bool isHitCurrentCsv = false;

                SetOfficeCsvDirectory(_objCurrentCond.OfficeDirectoryPath);

                // 個社CSVフォルダが存在しないかファイルがなければこの時点で終了

                if (!Directory.Exists(_objCurrentCond.OfficeDirectoryPath) || Directory.GetFiles(_objCurrentCond.OfficeDirectoryPath).Count() <= 0)
                {
                    // A missing or empty directory is recorded as IErrorReadCsvFile (1002) before
                    // returning the blank row.
                    ReadErrorId = IErrorReadCsvFile;
                    return result;
                }

                // 初めに updateのファイルがあるかをチェック
                if (File.Exists(Path.Combine(_objCurrentCond.OfficeDirectoryPath, UpdateCsvFileName)))
                {
                    // 個社CSVファイル　更新版取得
                    List<OfficeCsv> officeCsvsUpdate;
                    bool isOfficeCsvHave = GetOfficeCsvs(UpdateCsvFileName, out officeCsvsUpdate);
                    // A read error in update.csv returns the blank row at once rather than falling
                    // back to the prefix file.
                    if (ReadErrorId != 0)
                    {
                        return result;
                    }

                    if (isOfficeCsvHave && 0 < officeCsvsUpdate.Count)
                    {
                        isHitCurrentCsv = true;
                    }

                    if (isHitCurrentCsv)
                    {
                        string updateVersion = officeCsvsUpdate[0].KyosaiKeiyakuCode;// 1列目バージョン情報
                        // Both versions go through int.Parse, so a non-numeric value throws
                        // FormatException, which the catch below logs and rethrows.
                        string databaseVersion = VersionCheck.GetVersionFromSystemSetting(dbControl, ColumnNameConstants.SystemCodeEnum.OFFICE_FILE.ToString());

                        // Update rows are used only when their version is at least the stored one,
                        // for example 3 against 2. Otherwise, or when the code is absent there,
                        // the search continues in the prefix file.
                        if (int.Parse(updateVersion) >= int.Parse(databaseVersion))
                        {
                            // Because the file has no header row, the version row is part of
                            // officeCsvsUpdate and is searched along with the data rows.
                            OfficeCsv updateResult = officeCsvsUpdate.Where(x => x.KyosaiKeiyakuCode == kyosaiKeiyakuCode).FirstOrDefault();

                            if (updateResult != null)
                            {
                                return updateResult;
                            }
                        }
                    }
                }

                string fileName = string.Empty;
                // Codes starting with 100 use a three-digit file name and others use two: 1001234
                // reads 100.csv, 5512345 reads 55.csv, 0012345 reads 00.csv.
                if (kyosaiKeiyakuCode.Substring(0, 3).Equals("100"))
                {
                    fileName = kyosaiKeiyakuCode.Substring(0, 3) + CsvExtention;
                }
                else
                {
                    fileName = kyosaiKeiyakuCode.Substring(0, 2) + CsvExtention;
                }

                if (File.Exists(Path.Combine(_objCurrentCond.OfficeDirectoryPath, fileName)))
                {
                    List<OfficeCsv> officeCsvs;
                    // Success is checked through ReadErrorId, which GetOfficeCsvs sets on every
                    // call.
                    GetOfficeCsvs(fileName, out officeCsvs);
                    if (ReadErrorId != 0)
                    {
                        return result;
                    }

                    var datas = from data in officeCsvs
                                where data.KyosaiKeiyakuCode == kyosaiKeiyakuCode
                                select data;

                    // The first matching row wins if the file holds duplicates.
                    OfficeCsv defaultCsv = datas.FirstOrDefault();

                    if (defaultCsv != null)
                    {
                        return defaultCsv;
                    }

                    return result;
                }
                else
                {
                    // A missing prefix file returns the blank row without changing ReadErrorId.
                    return result;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
            finally
            {
                // Runs after every return and after a rethrow, so a connection opened above is
                // closed in all cases.
                if (needOpenDb)
                {
                    dbControl.CloseDb("");
                }
            }
        }

        /// <summary>
        /// 共済契約所属コードから該当する健康保険組合CSVを検索して任意加入のフラグを返す
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public bool GetIsOptionalAssociationByKyosaiKeiyakuCode(string kyosaiKeiyakuCode, SqliteController.DbControl dbControl)
        {
            var record = GetOfficeCsvByKyosaiKeiyakuCode(kyosaiKeiyakuCode, dbControl);
            // An exact match with "1" is required; a blank row from a failed lookup, or a value
            // such as " 1", gives false.
            return record.IsOptionalAssociationFlag == IsOptionalAssociationFlag;
        }

        /// <summary>
        ///     文字コードを数値に変換 </summary>
        ///-------------------------------------------------------------------
        private static int ChangeCharCodeToNum(string stCharCode)
        {
            // Only the three spellings Utf-8, utf-8 and UTF-8 select 65001; any other name,
            // including Shift_JIS or utf8, falls back to 932.
            var iCharcode = IShiftJis;
            if (stCharCode == "Utf-8" || stCharCode == "utf-8" || stCharCode == "UTF-8")
            {
                iCharcode = IUtf8;
            }
            return iCharcode;
        }

        /// <summary>
        ///     CSVファイルをGenericに読み込む </summary>
        ///-------------------------------------------------------------------
        private static int ReadCsvByGeneric<TCsv, TMapper>(string fileFullPath, bool hasHeader, int charCode, bool quoteAllFields, out List<TCsv> records)
                                                       where TMapper : CsvClassMap
        {
            int errorId = 0;
            // Assigned before the try, so the out list is an empty list rather than null when
            // reading throws part-way.
            records = new List<TCsv>();

            try
            {
                using (var csv = new CsvReader(new StreamReader(fileFullPath, System.Text.Encoding.GetEncoding(charCode))))
                {
                    csv.Configuration.Encoding = System.Text.Encoding.GetEncoding(charCode);
                    csv.Configuration.HasHeaderRecord = hasHeader;
                    csv.Configuration.QuoteAllFields = quoteAllFields;
                    // Registers TMapper so columns are bound by the mapper's indexes instead of by
                    // property names.
                    csv.Configuration.RegisterClassMap<TMapper>();
                    records = csv.GetRecords<TCsv>().ToList();
                }
            }
            catch (CsvTypeConverterException)
            {
                // Value conversion or format problems map to IErrorChangeFormat (1001). Parser,
                // access and I/O errors, including a missing file, map to IErrorReadCsvFile
                // (1002). Any other exception propagates.
                errorId = IErrorChangeFormat;
            }
            catch (FormatException)
            {
                errorId = IErrorChangeFormat;
            }
            catch (CsvReaderException)
            {
                errorId = IErrorReadCsvFile;
            }
            catch (UnauthorizedAccessException)
            {
                errorId = IErrorReadCsvFile;
            }
            catch (IOException)
            {
                errorId = IErrorReadCsvFile;
            }
            return errorId;
        }
    }
}
