/*
 * Turns an electronic-submission result CSV into PDF reports. ReadAndSplitCSV copies the input
 * into the temporary work folder and cuts it into numbered CSV files at each line whose second
 * field is ファイルID. ExecuteReadCsvFile parses one such file into header and statement models and
 * reloads the two SQLite work tables from them. CreateOutputFile then queries those tables and
 * builds one header report plus statement reports for the companies returned by
 * CompanyListFromStatement, each through CreatePdf, which fills an Excel template, lays out page
 * breaks from message lengths, converts the book to PDF and copies it to OutputPath. The DbControl
 * given to either public entry point is kept in _objDbControl for the SQL helpers,
 * _objGetHeaderInfo carries caption values from CreateOutputFile into CreatePdf, and results from
 * lower calls are passed up only when greater than 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SQLite;
using BrisaTra;
using NLog;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using ZipFileArchiver;
using RensaRix.Common;
using RensaRix.Define;
using SqliteController;
using RensaRix.Model.Ver2010.Sql;
using ExcelCreateTools;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// The SQLite work tables are the link between reading and reporting: the read empties both
    /// tables before inserting, so CreateOutputFile reports on the split file that
    /// ExecuteReadCsvFile loaded last on the same connection.
    /// </summary>
    public class DenshiResultReportFormModel : BaseModel
    {
        /// <summary>
        /// ロガー インスタンスを取得
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        public HashMap Map { get; set; }
        /// <summary>作業ディレクトリパス</summary>
        public string WorkSpacePath { get; set; }
        /// <summary>自社共済契約者コード</summary>
        public string OwnKyosaiKeiyakuCode { get; set; }
        /// <summary>自社拠点コード</summary>
        public string OwnBranchCode { get; set; }
        /// <summary>自社共済契約者名称</summary>
        public string OwnKyosaiKeiyakuName { get; set; }
        /// <summary>元請共済契約者コード</summary>
        public string PrimeKyosaiKeiyakuCode { get; set; }
        /// <summary>元請拠点コード</summary>
        public string PrimeBranchCode { get; set; }
        /// <summary>元請共済契約者名称</summary>
        public string PrimeKyosaiKeiyakuName { get; set; }
        /// <summary>元々請共済契約者コード</summary>
        public string FirstKyosaiKeiyakuCode { get; set; }
        /// <summary>元々請拠点コード</summary>
        public string FirstBranchCode { get; set; }
        /// <summary>元々請共済契約者名称</summary>
        public string FirstKyosaiKeiyakuName { get; set; }
        /// <summary>現場コード</summary>
        public string ConstructionCode { get; set; }
        /// <summary>上位共済契約者コード</summary>
        public string UpperKyosaiKeiyakuCode { get; set; }
        /// <summary>上位拠点コード</summary>
        public string UpperBranchCode { get; set; }
        /// <summary>上位共済契約者名称</summary>
        public string UpperKyosaiKeiyakuName { get; set; }
        /// <summary>対象ファイルフルパス</summary>
        public string TargetFilePath { get; set; }
        /// <summary>出力ファイル先パス</summary>
        public string OutputPath { get; set; }
        /// <summary>結果表示用PDFファイルパス</summary>
        public string ResultPath { get; set; }
        /// <summary>文字コード</summary>
        public string CharCode { get; set; }
        /// <summary>保存ファイル情報</summary>
        public List<HashMap> ListGenerateFile { get; set; }
        /// <summary>出力処理エラーコード：現場が登録されていない</summary>
        public const int ErrorNoConstructionCodeFound = 3081;
        /// <summary>出力処理エラーコード：自社が登録されていない</summary>
        public const int ErrorNoOwnKyosaiKeiyakuCodeFound = 3083;
        /// <summary>出力処理エラーコード：元請会社が登録されていない</summary>
        public const int ErrorNoPrimeKyosaiKeiyakuCodeFound = 3084;
        /// <summary>出力処理エラーコード：元々請会社が登録されていない</summary>
        public const int ErrorNoFirstKyosaiKeiyakuCodeFound = 3085;
        /// <summary>出力処理エラーコード：対象ファイルが存在しない</summary>
        public const int iErrorExistsTargetFile = 8001;
        /// <summary>出力処理エラーコード：作業フォルダの初期化失敗</summary>
        public const int iErrorFalseClearWorkSpace = 8002;
        /// <summary>出力処理エラーコード：対象ファイルはCSVファイルではない</summary>
        public const int iErrorNotTextFile = 8003;
        /// <summary>出力処理エラーコード：帳票に取込データが存在しない</summary>
        public const int iErrorNothingRecord = 8004;
        /// <summary>出力処理エラーコード：CSVファイル取得処理失敗</summary>
        public const int iErrorGetCsvFile = 8005;
        /// <summary>出力処理エラーコード：ワーキングテーブルの登録件数が不一致</summary>
        public const int iErrorRegistTempTable = 8008;
        /// <summary>出力処理エラーコード：ワーキングテーブルへのデータ取得出来なかった</summary>
        public const int iErrorFetchData = 8011;
        /// <summary>出力処理エラーコード：不正なデータフォーマット</summary>
        public const int iErrorDataFormat = 8012;
        /// <summary>出力処理エラーコード：ワーキングテーブルのクリア出来なかった</summary>
        public const int iErrorFalseClearTable = 8016;
        /// <summary>出力処理エラーコード：出力データ作成失敗</summary>
        public const int iErrorCreateOutput = 8020;
        /// <summary>警告メッセージと違うエラーが存在する</summary>
        public const int iRetNoErrorWarningData = -2000;

        /// <summary>ファイル種別 ヘッダー</summary>
        private const int iFileTypeHeader = 1;
        /// <summary>ファイル種別 明細</summary>
        private const int iFileTypeStatement = 2;

        /// <summary>EXCEL出力クラス</summary>
        private ExcelCreate _objExcelCreator;
        /// <summary>DB制御クラス</summary>
        private DbControl _objDbControl;

        /// <summary>就労実績報告書ヘッダーCSVモデルクラス</summary>
        private List<WorkingHistoryReportHeaderCsv> _objWorkingHistoryReportHeader;
        /// <summary>就労実績報告書明細CSVモデルクラス</summary>
        private List<WorkingHistoryReportStatementCsv> _objWorkingHistoryReportStatement;
        /// <summary>処理中状態のシングルトンクラス</summary>
        private CurrentCondition _objCurrentCond;
        /// <summary>帳票情報を取得</summary>
        private Dictionary<string, string> _objGetHeaderInfo;
        /// <summary>
        /// Book handle returned by ExcelCreate.StartTran in CreatePdf and passed to every later
        /// Excel call, including those in SetNormalRowHeaderReport, SetNormalRowStatementReport and
        /// ResizeRowFromMessageLength, so those helpers only work while a CreatePdf run holds an
        /// open book.
        /// </summary>
        private object _objExcelBook;
        /// <summary>
        /// Created in the constructor with the temporary folder, character code, header flag and
        /// quoting flag; it performs the text-file check in ReadAndSplitCSV and both typed reads of
        /// a split file.
        /// </summary>
        private readonly CsvManipulator _objManipulateCsv;
        /// <summary>
        /// Bound to the same temporary folder as the CSV reader.
        /// </summary>
        private readonly ZipFileArchive _objZipFileArchiver;

        /// <summary>ファイル分割区切り文字</summary>
        private const String FileSplitString = "ファイルID";

        // 就労実績報告書ヘッダー用テンプレートファイル名
        private static readonly string _stTemplateNameHeader = "就労実績報告結果レポート_ヘッダー";
        // 就労実績報告書明細用テンプレートファイル名
        private static readonly string _stTemplateNameStatement = "就労実績報告結果レポート_データ";
        // 就労実績報告書ヘッダー出力用ファイル名
        private static readonly string _stExportTargetFileNameHeaderHeader = "就労実績報告結果レポート(ヘッダー)";
        // 就労実績報告書明細出力用ファイル名
        private static readonly string _stExportTargetFileNameHeaderStatement = "就労実績報告結果レポート(データ)";

        /// <summary>明細帳票ヘッダー情報をセットする列位置</summary>
        private List<string>[] _lstSetCaptionDataMappingFormHeader;
        /// <summary>明細帳票明細情報をセットする列位置</summary>
        private List<string>[] _lstSetCaptionDataMappingFormStatement;
        /// <summary>帳票データ列位置</summary>
        private static readonly int iMaxColumnPosHeaderReport = 7;
        /// <summary>帳票データ列位置</summary>
        private static readonly int iMaxColumnPosStatementReport = 10;
        /// <summary>帳票データ最大行数</summary>
        private static readonly int iMaxDataRowsHeaderReport = 36;
        /// <summary>帳票データ最大行数2</summary>
        private static readonly int iMaxDataRowsStatementReport = 54;
        /// <summary>メッセージ1行分の行の高さ</summary>
        private static readonly double defaultRowHeight = 13.5;
        /// <summary>帳票見出し印刷範囲ヘッダー</summary>
        private static readonly string stCaptionRangeHeaderReport = "A1:H9";
        /// <summary>帳票見出し印刷範囲明細</summary>
        private static readonly string stCaptionRangeStatementReport = "A1:K9";
        /// <summary>帳票データ開始行</summary>
        private static readonly int iStartRowPosHeaderReport = 9;
        /// <summary>帳票データ開始行</summary>
        private static readonly int iStartRowPosStatementReport = 9;
        /// <summary>帳票見出し開始行</summary>
        private static readonly int iCaptionStartRowPosHeaderReport = 1;
        /// <summary>帳票見出し終了行</summary>
        private static readonly int iCaptionEndRowPosHeaderReport = 9;
        /// <summary>帳票見出し開始行</summary>
        private static readonly int iCaptionStartRowPosStatementReport = 1;
        /// <summary>帳票見出し終了行</summary>
        private static readonly int iCaptionEndRowPosStatementReport = 9;
        /// <summary>区画分離用文字ヘッダー</summary>
        private char[] strSprRow = "　".ToCharArray();
        /// <summary>区画分離用文字明細</summary>
        private char[] strSprCol = "；".ToCharArray();
        /// <summary>ファイルパスリスト</summary>
        private List<string> _filePathList;
        /// <summary>ファイル分割フラグ</summary>
        private bool _isFileSplit;

        /// <summary>
        /// Every work path is taken from the CurrentCondition singleton's TemporaryDirectoryPath,
        /// so the CSV reader, the archiver and WorkSpacePath all point at the folder that
        /// ReadAndSplitCSV clears and fills.
        /// </summary>
        public DenshiResultReportFormModel(string stTargetFileFullPath, string stOutputPath, string stCharCode, bool bHasHeader, bool bQuoteAllFields)
        {
            _objCurrentCond = CurrentCondition.GetInstance();
            _objGetHeaderInfo = new Dictionary<String, String>();
            _objManipulateCsv = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, stCharCode, bHasHeader, bQuoteAllFields);
            WorkSpacePath = _objCurrentCond.TemporaryDirectoryPath;
            Map = new HashMap();
            TargetFilePath = stTargetFileFullPath;
            CharCode = stCharCode;
            OutputPath = stOutputPath;
            _objZipFileArchiver = new ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
            _lstSetCaptionDataMappingFormHeader = new List<string>[0];
            _lstSetCaptionDataMappingFormStatement = new List<string>[0];
            // Fills the two caption mapping tables that CreatePdf turns into cell positions; they
            // must exist before any report is built, and their keys must match the keys
            // CreateOutputFile puts into _objGetHeaderInfo.
            SetDataMappingInfo();
            // The identity properties start as empty strings; PrimeKyosaiKeiyakuName is later
            // passed to GetExportFileName as the name part of each statement file name.
            OwnKyosaiKeiyakuCode = string.Empty;
            OwnBranchCode = string.Empty;
            OwnKyosaiKeiyakuName = string.Empty;
            PrimeKyosaiKeiyakuCode = string.Empty;
            PrimeBranchCode = string.Empty;
            PrimeKyosaiKeiyakuName = string.Empty;
            FirstKyosaiKeiyakuCode = string.Empty;
            FirstBranchCode = string.Empty;
            FirstKyosaiKeiyakuName = string.Empty;
            ConstructionCode = string.Empty;
            UpperBranchCode = string.Empty;
            UpperKyosaiKeiyakuCode = string.Empty;
            UpperKyosaiKeiyakuName = string.Empty;
            // Gains one entry per PDF produced by CreatePdf, across all CreateOutputFile calls on
            // this instance.
            ListGenerateFile = new List<HashMap>();
            _filePathList = new List<string>();
        }

        ~DenshiResultReportFormModel()
        {
        }

        /// <summary>
        /// Returns 0 and fills fileList with the split file paths in the order written, or returns
        /// iErrorExistsTargetFile, iErrorFalseClearWorkSpace or iErrorNotTextFile; fileList is
        /// assigned an empty list before any check, so the caller never receives null.
        /// </summary>
        public int ReadAndSplitCSV(out List<string> fileList)
        {
            int iRet = 0;

            fileList = new List<String>();

            if (File.Exists(TargetFilePath))
            {
                // Clearing comes before the copy because the copied input and the numbered split
                // files are written into that same folder; clearing afterwards would remove them.
                if (ClearWorkSpace(_objCurrentCond, true))
                {
                    var fileName = Path.GetFileName(TargetFilePath);
                    // 対象ファイルをワークフォルダにコピー
                    File.Copy(TargetFilePath, Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileName), true);

                    // テキスト判定
                    if (!_objManipulateCsv.IsTextFile(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileName)))
                    {
                        iRet = iErrorNotTextFile;
                        return iRet;
                    }

                    // The copy is read as Shift-JIS whatever CharCode holds, and every split file
                    // is written back as Shift-JIS, so the split files keep the input's byte
                    // encoding.
                    using (var sr = new StreamReader(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileName), Encoding.GetEncoding("shift-jis")))
                    {
                        var lstStr = new List<String>();
                        // The first line is never tested for the marker, so it always opens the
                        // first split file even if its second field is ファイルID.
                        bool bFirstLine = true;
                        int fileCount = 1;
                        while (!sr.EndOfStream)
                        {
                            var line = sr.ReadLine();
                            if (bFirstLine)
                            {
                                bFirstLine = false;
                            }
                            else
                            {
                                // A plain comma split with no quote handling: field 1 is the text
                                // between the first and second comma, and every line after the
                                // first needs at least one comma or split[1] throws.
                                var split = line.Split(',');

                                // A marker line writes the buffered lines to the next numbered
                                // file and starts a new buffer; the marker line itself is added
                                // afterwards, so it heads the following file. Example: lines H,
                                // D1, M, D2 where M has ファイルID in field 1 give 1.csv = H, D1 and
                                // 2.csv = M, D2.
                                if (split[1].Equals(FileSplitString))
                                {
                                    // Files are named 1.csv, 2.csv and so on in the work folder
                                    // and opened without append, so an existing file of the same
                                    // name is overwritten.
                                    using (var writer = new StreamWriter(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileCount + ".csv"), false, Encoding.GetEncoding("shift-jis")))
                                    {
                                        foreach (var line2 in lstStr)
                                        {
                                            writer.WriteLine(line2);
                                        }
                                    }

                                    // The path is recorded after the writer is closed, so every
                                    // listed file is complete.
                                    fileList.Add(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileCount + ".csv"));

                                    ++fileCount;
                                    lstStr = new List<String>();
                                }
                            }
                            lstStr.Add(line);
                        }

                        // Whatever remains in the buffer after the last line becomes the final
                        // file; this always runs, so an input with no marker yields only 1.csv
                        // holding every line.
                        using (var writer = new StreamWriter(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileCount + ".csv"), false, Encoding.GetEncoding("shift-jis")))
                        {
                            foreach (var line2 in lstStr)
                            {
                                writer.WriteLine(line2);
                            }
                        }

                        fileList.Add(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileCount + ".csv"));
                    }
                }
                else
                {
                    iRet = iErrorFalseClearWorkSpace;
                    return iRet;
                }
            }
            else
            {
                iRet = iErrorExistsTargetFile;
                return iRet;
            }
            
            return iRet;
        }

        /// <summary>
        /// 電子提出結果CSVファイルの読込処理
        /// </summary>
        /// <param name="objDbConnect">DB接続クラス（ヘッダー情報を取得するため）</param>
        /// <param name="fileName">読込対象ファイル</param>
        /// <returns>処理結果</returns>
        public int ExecuteReadCsvFile(DbControl objDbConnect,string fileName)
        {
            int iRet = 0;
            // DBアクセスインスタンスを取得
            _objDbControl = objDbConnect;

            // The connection is stored before the read because clearing and inserting the work
            // tables go through _objDbControl. Only a positive result counts as an error; 0 and
            // negative values from the read both end as 0.
            int iReadRet = ReadWorkingHistoryReportFromCsvFile(fileName);
            if (iRet < iReadRet)
            {
                return iReadRet;
            }

            return iRet;
        }

        /// <summary>
        /// 電子提出結果帳票の作成処理
        /// </summary>
        /// <param name="objDbConnect">DB接続クラス（ヘッダー情報を取得するため）</param>
        /// <returns>処理結果</returns>
        public int CreateOutputFile(DbControl objDbConnect)
        {
            int iRet = 0;
            // DBアクセスインスタンスを取得
            _objDbControl = objDbConnect;

            // This checks the original TargetFilePath, not a split file, so it fails with
            // iErrorExistsTargetFile only when the source input is gone.
            if (!File.Exists(TargetFilePath))
            {
                iRet = iErrorExistsTargetFile;
                return iRet;
            }

            // 元請会社が存在しない・現場が登録されていない場合は帳票作成しない
            var dtCount = CheckPrimeCompanyAndConstructionNotExisted(_objDbControl);
            // Both counts come from the first row of one existence query; a missing prime company
            // is reported before a missing construction site, and the own-company query runs only
            // after both pass, so only the first failing check's code is returned.
            if (int.Parse(dtCount.Rows[0]["nullcompany"].ToString()) > 0)
            {
                return ErrorNoPrimeKyosaiKeiyakuCodeFound;
            }
            if (int.Parse(dtCount.Rows[0]["nullconstruction"].ToString()) > 0)
            {
                return ErrorNoConstructionCodeFound;
            }
            if (int.Parse(CheckOwnCompanyNotExisted(_objDbControl).Rows[0]["nullcompany"].ToString()) > 0)
            {
                return ErrorNoOwnKyosaiKeiyakuCodeFound;
            }

            // 帳票の総ページ数を集計用の変数
            int totalRecordCount = 0;

            // ヘッダー情報取得
            var dtHeader = OutputWorkingHistoryReportCaption(_objDbControl);
            // Only the first caption row is used, and Rows[0] requires the caption query to return
            // at least one row.
            var headerInfo = dtHeader.Rows[0];
            // Rebuilt on every call; CreatePdf looks up every key of its mapping table here, so a
            // key missing at that point throws KeyNotFoundException.
            _objGetHeaderInfo = new Dictionary<string, string>();
            // The prime code and name are stored twice under different keys so the header mapping
            // can place them in two cells; the statement mapping uses only the second pair.
            _objGetHeaderInfo.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(headerInfo["kyosai_keiyaku_code"].ToString()));
            _objGetHeaderInfo.Add("PrimeCompanyName", headerInfo["kyosai_keiyaku_name"].ToString());
            _objGetHeaderInfo.Add("PrimeKyosaiKeiyakuCode2", FormatKyosaiKeiyakuCodeWithHyphen(headerInfo["kyosai_keiyaku_code"].ToString()));
            _objGetHeaderInfo.Add("PrimeCompanyName2", headerInfo["kyosai_keiyaku_name"].ToString());
            // 作成日時
            var dateTime = headerInfo["create_date"].ToString();
            // The creation time is reformatted to yyyy/M/d HH:mm only when it parses and its raw
            // text is exactly 14 characters, the length of yyyyMMddHHmmss; otherwise the raw text
            // goes into the report unchanged.
            var dateTimeNull = BrisaTra.Util.FormatDateTimeFromString(dateTime, true);
            if (dateTimeNull != null && dateTime.Length == "yyyyMMddHHmmss".Length)
            {
                var date = dateTimeNull
                    .Value;
                dateTime = date.ToString("yyyy/M/d HH:mm");
            }
            _objGetHeaderInfo.Add("create_date", dateTime);
            _objGetHeaderInfo.Add("construction_name", headerInfo["construction_name"].ToString());

            // Unlike the creation time, both reference dates must parse, or the run stops with
            // iErrorDataFormat before any PDF is made.
            var dateTimeNull2 = BrisaTra.Util.FormatDateTimeFromString(headerInfo["reference_starting_date"].ToString(),false);
            if (dateTimeNull2 == null)
            {
                return iErrorDataFormat;
            }
            DateTime dateTime2 = dateTimeNull2.Value;
            //yyyyMMdd → yyyy/M/d
            var date2 = dateTime2.ToString("yyyy/M/d");
            _objGetHeaderInfo.Add("reference_starting_date", date2);


            var dateTimeNull3 = BrisaTra.Util.FormatDateTimeFromString(headerInfo["reference_completion_date"].ToString(), false);
            if (dateTimeNull3 == null)
            {
                return iErrorDataFormat;
            }
            DateTime dateTime3 = dateTimeNull3.Value;
            //yyyyMMdd → yyyy/M/dd
            var date3 = dateTime3.ToString("yyyy/M/dd");
            _objGetHeaderInfo.Add("reference_completion_date", date3);
            
            // The header report is built only when the header query returns rows, and those rows
            // are added to totalRecordCount.
            var dts = OutputWorkingHistoryReportHeaderInfo(_objDbControl);
            if (dts.Rows.Count > 0)
            {
                // An error from the header report stops the run before any statement report is
                // built.
                int iPdfRet = CreatePdf(iFileTypeHeader, dts);
                if (iRet < iPdfRet)
                {
                    return iPdfRet;
                }
                //ここまで来たらデータは存在する
                totalRecordCount = totalRecordCount + dts.Rows.Count;
            }

            // 明細出力
            DataTable dtC = CompanyListFromStatement(_objDbControl);

            // For each company row the current code and name are written into _objGetHeaderInfo
            // before CreatePdf, where the statement mapping reads them as own_kyosai_keiyaku_code
            // and OwnCompanyName; values from the previous company are replaced, not removed.
            if (dtC.Rows.Count > 0)
            {
                String firstKyosaiKeiyakuCode = "";
                String firstBranchCode = "";
                String beforeFirstKyosaiKeiyakuCode = "";
                String beforeFirstBranchCode = "";
                foreach (DataRow row in dtC.Rows)
                {
                    firstKyosaiKeiyakuCode = row["kyosai_keiyaku_code"].ToString();
                    firstBranchCode = row["branch_code"].ToString();
                    // A row is processed when its code differs from the last processed code or its
                    // branch equals the last processed branch; the before values advance only for
                    // processed rows.
                    if (!firstKyosaiKeiyakuCode.Equals(beforeFirstKyosaiKeiyakuCode) || firstBranchCode.Equals(beforeFirstBranchCode))
                    {
                        _objGetHeaderInfo["own_kyosai_keiyaku_code"] = FormatKyosaiKeiyakuCodeWithHyphen(row["kyosai_keiyaku_code"].ToString());
                        _objGetHeaderInfo["OwnCompanyName"] = row["kyosai_keiyaku_name"].ToString();
                        // Statement rows are selected by contract code alone through the
                        // @KyosaiKeiyakuCode parameter; the branch is not passed.
                        var dt = OutputWorkingHistoryReportStatementInfo(_objDbControl, row["kyosai_keiyaku_code"].ToString());
                        if (dt.Rows.Count > 0)
                        {
                            // The first positive result from a statement report ends the run, so
                            // later companies get no PDF.
                            int iPdfRet = CreatePdf(iFileTypeStatement, dt);
                            if (iRet < iPdfRet)
                            {
                                return iPdfRet;
                            }
                        }
                        totalRecordCount = totalRecordCount + dt.Rows.Count;

                        beforeFirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
                        beforeFirstBranchCode = firstBranchCode;
                    }
                }
            }

            // -2000 is negative, so it does not pass as an error under the greater-than-0 rule
            // used in this class; it marks a run where neither report had any rows.
            if (totalRecordCount == 0)
            {
                return iRetNoErrorWarningData;
            }

            return iRet;
        }

        /// <summary>
        /// 「ヘッダー情報」のタイトルSELECT
        /// </summary>
        /// <returns>タイトルDataTable</returns>
        public DataTable OutputWorkingHistoryReportCaption(DbControl dbControl)
        {
            // SQL作成
            var sqlString = DenshiResultReportFormSql.GetSQLOutputWorkingHistoryReportCaption();
            // 発行
            return dbControl.QuerySelect(sqlString);
        }
        /// <summary>
        /// 「ヘッダー情報」のヘッダー情報SELECT
        /// </summary>
        /// <returns>ヘッダー情報DataTable</returns>
        public DataTable OutputWorkingHistoryReportHeaderInfo(DbControl dbControl)
        {
            // SQL作成
            var sqlString = DenshiResultReportFormSql.GetSQLOutputWorkingHistoryReportHeaderInfo();
            // 発行
            return dbControl.QuerySelect(sqlString);
        }

        /// <summary>
        /// 「下請共済契約者コード下請拠点コード」のリストSELECT
        /// </summary>
        /// <returns>一覧DataTable</returns>
        public DataTable CompanyListFromStatement(DbControl dbControl)
        {
            // SQL作成
            var sqlString = DenshiResultReportFormSql.GetSQLCompanyListFromWorkingHistoryReport();
            // 発行
            return dbControl.QuerySelect(sqlString);
        }

        /// <summary>
        /// 「明細部」の中身SELECT
        /// </summary>
        /// <returns>明細部DataTable</returns>
        public DataTable OutputWorkingHistoryReportStatementInfo(DbControl dbControl, string kyosaiKeiyakuCode)
        {
            // The contract code is bound as a SQLite parameter rather than joined into the SQL
            // text.
            List<SQLiteParameter> lstSqlParam = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@KyosaiKeiyakuCode",kyosaiKeiyakuCode)
            };
            // SQL作成
            var sqlString = DenshiResultReportFormSql.GetSQLOutputWorkingHistoryReportStatementInfo();
            // 発行
            return dbControl.QuerySelect(sqlString, lstSqlParam.ToArray());
        }

        /// <summary>
        /// 「明細部」の中の現場と元請会社の存在チェック
        /// </summary>
        /// <returns>明細部DataTable</returns>
        public DataTable CheckPrimeCompanyAndConstructionNotExisted(DbControl dbControl)
        {
            // SQL作成
            string sqlString = DenshiResultReportFormSql.GetSQLCheckCompanyAndConstructionNotExistedFromHeaderInfo();
            // 発行
            return dbControl.QuerySelect(sqlString);
        }

        /// <summary>
        /// 「明細部」の中の自社存在チェック
        /// </summary>
        /// <returns>明細部DataTable</returns>
        public DataTable CheckOwnCompanyNotExisted(DbControl dbControl)
        {
            // SQL作成
            string sqlString = DenshiResultReportFormSql.GetSQLCheckCompanyNotExistedFromStatementInfo();
            // 発行
            return dbControl.QuerySelect(sqlString);
        }

        /// <summary>
        /// 帳票ぬりえん情報初期化
        /// </summary>
        private void SetDataMappingInfo()
        {
            //ヘッダー
            _lstSetCaptionDataMappingFormHeader = new List<string>[]{
			    new List<string>(){ "PrimeKyosaiKeiyakuCode", "0", "1" },
			    new List<string>(){ "PrimeCompanyName", "1", "1" },
			    new List<string>(){ "create_date", "2", "3" },
			    new List<string>(){ "PrimeKyosaiKeiyakuCode2", "2", "4" },
			    new List<string>(){ "PrimeCompanyName2", "5", "4" },
			    new List<string>(){ "construction_name", "2", "5" },
			    new List<string>(){ "reference_starting_date", "2", "6" },
			    new List<string>(){ "reference_completion_date", "6", "6" }
		    }; 
            //明細
            _lstSetCaptionDataMappingFormStatement = new List<string>[]{
			    new List<string>(){ "own_kyosai_keiyaku_code", "0", "1" },
			    new List<string>(){ "OwnCompanyName", "1", "1" },
                new List<string>(){ "create_date", "2", "3" },
			    new List<string>(){ "PrimeKyosaiKeiyakuCode2", "2", "4" },
			    new List<string>(){ "PrimeCompanyName2", "4", "4" },
			    new List<string>(){ "construction_name", "2", "5" },
			    new List<string>(){ "reference_starting_date", "2", "6" },
			    new List<string>(){ "reference_completion_date", "5", "6" }
		    };
        }

        /// <summary>
        /// 共済契約者コード・下請共済契約者コードの取得
        /// </summary>
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            //ハイフン挿入位置用変数
            int hyphenInsertPlace = 2;
            //7桁に満たない場合そのまま返す
            if (kyosaiKeiyakuCode.Length < 7)
            {
                // Codes shorter than seven characters, including an empty string, come back
                // unchanged.
                return kyosaiKeiyakuCode;
            }
            //100から始まるデータならハイフン挿入位置を3桁目に変更
            if(kyosaiKeiyakuCode.Substring(0, 3) == "100")
            {
                // A code starting with 100 gets its hyphen after three characters instead of two:
                // 1001234 becomes 100-1234, while 1234567 becomes 12-34567.
                hyphenInsertPlace = 3;
            }
            return kyosaiKeiyakuCode.Substring(0, hyphenInsertPlace) + "-" + kyosaiKeiyakuCode.Substring(hyphenInsertPlace);
        }

        /// <summary>
        /// 就労者コードの齟齬を整える
        /// </summary>
        private string FormatKyosaiWorkerCodeWithHyphen(string kyosaiWorkerCode)
        {
            //ハイフン挿入位置用変数定義及び挿入位置代入
            int hyphenInsertPlace = 2;
            //9桁に満たない場合そのまま返す
            if (kyosaiWorkerCode.Length < 9)
            {
                // Codes shorter than nine characters come back unchanged; longer ones always get
                // the hyphen after two characters, so 123456789 becomes 12-3456789.
                return kyosaiWorkerCode;
            }
            return kyosaiWorkerCode.Substring(0, hyphenInsertPlace) + "-" + kyosaiWorkerCode.Substring(hyphenInsertPlace);
        }

        /// <summary>
        /// 帳票PDF作成
        /// </summary>
        /// <param name="fileType">ファイル種別</param>
        /// <returns></returns>
        private int CreatePdf(int fileType, DataTable data)
        {
            // Returns 0, or the first positive code from an ExcelCreate call or a row setter. The
            // data table needs at least one row, since file_id and the statement contract code are
            // read from row 0; both callers check Rows.Count first.
            int iRet = 0;

            // テンプレートファイル名
            string stTemplateFileName = string.Empty;
            // 出力ファイル名
            string stExportTargetFileNameHeader = string.Empty;
            // 帳票見出し情報をセットする列位置
            List<string>[] _lstSetCaptionDataMapping = new List<string>[0];
            // 帳票見出し開始行（マクロでシートを複製する際に値が入ります）
            int iStartRowPosReport = 0;
            // テンプレート見出し開始行
            int iCaptionStartRowPos = 1;
            // テンプレート見出し終了行（マクロでシートを複製する際に値が入ります）
            int iCaptionEndRowPos = 1;
            // 帳票見出し印刷範囲
            string stCaptionRangeReport = string.Empty;
            // 帳票データ最大列位置
            int iMaxColumnPos = 1;
            // 帳票データ最大行数
            int iMaxDataRows = 1;
            // 配列の行数（処理中に件数確定する場合は10とかを入れて、実際の件数で最後に配列を作り直す）
            int iRowNo = 0;

            // Excel出力クラスの参照を取得
            _objExcelCreator = new ExcelCreate(WorkSpacePath);

            // ファイルID
            var fileId = data.Rows[0]["file_id"].ToString();
            // 協済契約者コード
            var kyosaiKeiyakuCode = string.Empty;

            // Header layout: columns 0 to 7 (A to H), data from row 9, 36 message lines per page.
            // Statement layout: columns 0 to 10 (A to K), data from row 9, 54 message lines per
            // page, plus the contract code used in the file name. Any other fileType leaves the
            // template name empty and the mapping table empty.
            switch (fileType)
            {
                case iFileTypeHeader:
                    stTemplateFileName = _stTemplateNameHeader;
                    stExportTargetFileNameHeader = _stExportTargetFileNameHeaderHeader;
                    _lstSetCaptionDataMapping = _lstSetCaptionDataMappingFormHeader;
                    iStartRowPosReport = iStartRowPosHeaderReport;
                    iCaptionStartRowPos = iCaptionStartRowPosHeaderReport;
                    iCaptionEndRowPos = iCaptionEndRowPosHeaderReport;
                    stCaptionRangeReport = stCaptionRangeHeaderReport;
                    iMaxColumnPos = iMaxColumnPosHeaderReport;
                    iMaxDataRows = iMaxDataRowsHeaderReport;;

                    break;
                case iFileTypeStatement:
                    stTemplateFileName = _stTemplateNameStatement;
                    stExportTargetFileNameHeader = _stExportTargetFileNameHeaderStatement;
                    _lstSetCaptionDataMapping = _lstSetCaptionDataMappingFormStatement;
                    iStartRowPosReport = iStartRowPosStatementReport;
                    iCaptionStartRowPos = iCaptionStartRowPosStatementReport;
                    iCaptionEndRowPos = iCaptionEndRowPosStatementReport;
                    stCaptionRangeReport = stCaptionRangeStatementReport;
                    iMaxColumnPos = iMaxColumnPosStatementReport;
                    kyosaiKeiyakuCode = data.Rows[0]["kyosai_keiyaku_code"].ToString();
                    iMaxDataRows = iMaxDataRowsStatementReport;

                    break;
            }
            // 初期化
            int iExcelRet = _objExcelCreator.Initialize(stTemplateFileName, WorkSpacePath, 0);
            if (iRet < iExcelRet)
            {
                return iExcelRet;
            }

            // テンプレートコピー処理
            iExcelRet = _objExcelCreator.StartTran(0, _objExcelCreator.ActiveWorkBookName, out _objExcelBook);
            // StartTran must succeed before any cell is written, as it supplies _objExcelBook for
            // every later call in this report.
            if (iRet < iExcelRet)
            {
                return iExcelRet;
            }

            // 配置データの整理
            iRowNo = Enumerable.Count(_lstSetCaptionDataMapping);

            // Mapping entries become rows of value, X and Y, with the value looked up in
            // _objGetHeaderInfo; the header entry PrimeCompanyName, 1, 1 puts the prime company
            // name at X 1, Y 1.
            string[,] arrStr = new string[iRowNo, 3];
            int i = 0;
            foreach (var item in _lstSetCaptionDataMapping)
            {
                arrStr[i, 0] = _objGetHeaderInfo[item[0].ToString()];
                arrStr[i, 1] = item[1].ToString();
                arrStr[i, 2] = item[2].ToString();
                i++;
            }

            // テンプレート見出し情報の置換
            for (int j = 0; j < iRowNo; j++)
            {
                var str = new List<string> { arrStr[j, 0] };
                // Each caption value is written as a one-item list at its mapped position; the
                // first failing write ends the report.
                iExcelRet = _objExcelCreator.SetDataInCellHorisontalTr(0,
                                                             int.Parse(arrStr[j, 1]), int.Parse(arrStr[j, 2]),
                                                             str,
                                                             _objExcelBook);
                if (iRet < iExcelRet)
                {
                    return iExcelRet;
                }
            }

            // ヘッダー情報の文字置換が終わったのでこの時点で改ページ情報の設定(ページ最初の部分だけ)
            // ワークシートのデータ数を見る

            var recordCount = data.Rows.Count;
            // 印刷範囲を設定する
            _objExcelCreator.SetPrintAreaTr(0,
                0//SheetNo
                , 0//Left
                , iMaxColumnPos//Right
                , (iStartRowPosReport - 1) + recordCount //Bottom
                , _objExcelBook
                );
            //印刷範囲までは出来たので今から改ページ制御
            //ワークシートからコピーされた行数分繰り替えす
            //終了行をデータ開始行の前にしておく
            var lastRecordEndRow = iStartRowPosReport - 1;
            // Paging walks the records with lastRecordEndRow as the row last written, starting at
            // 8 just above data row 9, and totalMessageRows as the message lines used on the
            // current page; an empty message counts as 0 lines.
            var totalMessageRows = 0; //対象行に出力されるメッセージが何行になるかトータルで入る
            // Example for the header layout: with 36 lines used on the page and a 1-line message
            // next, 37 exceeds 36, so a break is made; with 30 lines used the record simply takes
            // the next row.
            for (int j = 0; j < recordCount; ++j)
            {
                int iSetLineRet = 0;

                //対象になる行数（１行目の場合はメッセージの行数が変わらないため)
                var messageRows = GetMessageRows(data.Rows[j]["message"].ToString());


                //出力済みの行数に対象行を加えると最大データ行を超える場合に改ページをはさむ
                if (totalMessageRows + messageRows > iMaxDataRows)
                {
                    //改ページ作る前準備
                    //見出しをコピーといてあげる
                    //iCaptionStartRowPos=最終行、iCaptionEndRowPos+2が見出し行の「終了行の一行下」
                    _objExcelCreator.CopyRowTr(0, lastRecordEndRow + 1, lastRecordEndRow + iCaptionEndRowPos - iCaptionStartRowPos + 2, _objExcelBook);//見出し描画
                    // For a break after row L, the template row L+1 is copied to L+10 and L+11,
                    // the caption range rows 1 to 9 is copied to start at L+2, and the page break
                    // is set at L+2. Row 9 of that range is the first data row, so its copy lands
                    // at L+10, which becomes lastRecordEndRow and the row this record is written
                    // to.
                    _objExcelCreator.CopyRowTr(0, lastRecordEndRow + 1, lastRecordEndRow + iCaptionEndRowPos - iCaptionStartRowPos + 3, _objExcelBook);//空白行複製

                    _objExcelCreator.CopyRangeTr(0, stCaptionRangeReport, "A" + (lastRecordEndRow + 2), _objExcelBook);//見出し塗りつぶし

                    _objExcelCreator.SetPageBreakTr(0, lastRecordEndRow + 2, 0, _objExcelBook);//対象行手前に改ページ

                    //改ページ入れたので、ページが終わる部分の行数を出しておく
                    lastRecordEndRow = lastRecordEndRow + (iCaptionEndRowPos - iCaptionStartRowPos + 2);
                    // The new page counts from zero again, and the print area is extended to
                    // lastRecordEndRow + iMaxDataRows - 1, which for the header layout is L+10+35.
                    totalMessageRows = 0;

                    //新しいページで印刷範囲を再設定
                    _objExcelCreator.SetPrintAreaTr(0,
                0//SheetNo
                , 0//Left
                , iMaxColumnPos//Right
                , lastRecordEndRow + iMaxDataRows - 1 //Bottom
                , _objExcelBook
                );
                }
                else
                {
                    //もし帳票データ最大行数をこえないならスルー
                    //空白行を追加してを設定
                    lastRecordEndRow = lastRecordEndRow + 1;
                    // Without a break the record moves down one row, and that row is copied to the
                    // row below so the next record also lands on a template-formatted row.
                    _objExcelCreator.CopyRowTr(0, lastRecordEndRow, lastRecordEndRow + 1, _objExcelBook);
                }
                //次ページ以降用のトータル出力行数をカウント
                totalMessageRows += messageRows;
                //メッセージが表示される前にレコードをリサイズ
                ResizeRowFromMessageLength(data.Rows[j]["message"].ToString(), 0, lastRecordEndRow);




                // 明細の行塗りつぶしを実行する
                switch (fileType)
                {
                    case iFileTypeHeader:
                        // Row values are written from X 0 on the row chosen above, after the row
                        // height has been set from the same message; a positive result from the
                        // setter ends the report.
                        iSetLineRet = SetNormalRowHeaderReport(data, j, 0, 0, lastRecordEndRow);
                        break;
                    case iFileTypeStatement:
                        iSetLineRet = SetNormalRowStatementReport(data, j, 0, 0, lastRecordEndRow);
                        break;
                }
                if (0 < iSetLineRet)
                {
                    return iSetLineRet;
                }
            }

            // コネクションクローズ
            iExcelRet = _objExcelCreator.EndTran(_objExcelBook);
            // The book is closed with EndTran before it is converted; the PDF name then gets its
            // timestamp from GetExportFileName.
            if (iRet < iExcelRet)
            {
                return iExcelRet;
            }

            var prmExportNameSite = GetExportFileName(stExportTargetFileNameHeader, fileId, kyosaiKeiyakuCode,PrimeKyosaiKeiyakuName);
            // The PDF is produced in the work folder from the working book, after which both the
            // template copy and the working book are deleted.
            _objExcelCreator.CreatePdfFromExcelFile(_objExcelCreator.ActiveWorkBookName, prmExportNameSite + FileNameExtentionPdf, 0);

            // ブックファイルを削除
            File.Delete(_objExcelCreator.ActiveTemplateBookName);
            File.Delete(_objExcelCreator.ActiveWorkBookName);

            // 画面帳票表示用に作業フォルダにサイトタイトルの「ファイル」を生成
            ResultPath = Path.Combine(WorkSpacePath, prmExportNameSite + FileNameExtentionPdf);
            // ファイル生成
            File.Copy(Path.Combine(WorkSpacePath, prmExportNameSite + FileNameExtentionPdf),
                Path.Combine(OutputPath, prmExportNameSite + FileNameExtentionPdf), true);
            // ResultPath keeps only the PDF of the latest CreatePdf call, while ListGenerateFile
            // gains one WorkPdfFileName entry per call; the copy in OutputPath overwrites any file
            // of the same name.
            HashMap hmFileInfo = new HashMap();
            hmFileInfo.Put("WorkPdfFileName", Path.Combine(WorkSpacePath, prmExportNameSite + FileNameExtentionPdf));
            ListGenerateFile.Add(hmFileInfo);

            _objExcelCreator.Dispose();

            return iRet;
        }

        /// <summary>
        /// Writes one header-report row as eight cells from X 0, matching columns A to H: a
        /// six-digit sequence number (record index 0 gives 000001), the class caption, a blank, the
        /// class code joined to the message id (E and 001 give E001), three blanks, and the
        /// message.
        /// </summary>
        private int SetNormalRowHeaderReport(DataTable data, int i, int iTargetSheetNo, int iTargetCellX, int iTargetCellY)
        {
            List<string> listData = new List<string>
                                        {
                                            (i+1).ToString("000000"), //序数
                                            data.Rows[i]["class_caption"].ToString(),
                                            string.Empty,
                                            data.Rows[i]["class_code"].ToString()+ data.Rows[i]["message_id"].ToString(),
                                            string.Empty,
                                            string.Empty,
                                            string.Empty,
                                            data.Rows[i]["message"].ToString()
                                        };
            //  セル一括置換
            return _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                            iTargetCellX, iTargetCellY,
                                            listData,
                                            _objExcelBook);
        }

        /// <summary>
        /// Writes one statement-report row as eleven cells from X 0, matching columns A to K:
        /// sequence number, hyphenated worker code, two blanks, last and first name joined by a
        /// full-width space, a blank, total stamps, remarks, class caption, class code joined to
        /// message id, and the message.
        /// </summary>
        private int SetNormalRowStatementReport(DataTable data, int i, int iTargetSheetNo, int iTargetCellX, int iTargetCellY)
        {
            List<string> listData = new List<string>
                                        {
                                            (i+1).ToString("000000"),//序数
                                            FormatKyosaiWorkerCodeWithHyphen(data.Rows[i]["kyosai_worker_code"].ToString()),
                                            string.Empty,
                                            string.Empty,
                                            data.Rows[i]["last_name"].ToString()+ "　" + data.Rows[i]["first_name"].ToString(),
                                            string.Empty,
                                            data.Rows[i]["total_stamps"].ToString(),
                                            data.Rows[i]["remarks"].ToString(),
                                            data.Rows[i]["class_caption"].ToString(),
                                            data.Rows[i]["class_code"].ToString()+ data.Rows[i]["message_id"].ToString(),
                                            data.Rows[i]["message"].ToString()
                                        };
            //  セル一括置換
            return _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                            iTargetCellX, iTargetCellY,
                                            listData,
                                            _objExcelBook);
        }

        /// <summary>
        /// メッセージの長さによりRowの高さを縦に広げる
        /// </summary>
        /// <param name="message"></param>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellY"></param>
        /// <returns></returns>
        private int ResizeRowFromMessageLength(string message,int iTargetSheetNo, int iTargetCellY)
        {
            // A message of more than one line gets a row height of 13.5 per line, so 3 lines give
            // 40.5; a one-line or empty message keeps the template height and returns 0.
            var messageRows = GetMessageRows(message);

            int iRet = 0;

            if (messageRows > 1)
            {
                var rowSize = defaultRowHeight * double.Parse(messageRows.ToString());
                iRet = _objExcelCreator.ResizeRowTr(iTargetSheetNo,
                                iTargetCellY,
                                rowSize,
                                _objExcelBook);
            }
            return iRet;
        }

        /// <summary>
        /// Counts lines as the byte length in CharCode divided by 100 and rounded up: 150 bytes
        /// give (150 + 99) / 100 = 2, 100 bytes give 1, an empty message gives 0. In a multibyte
        /// encoding a wide character counts for more than one byte.
        /// </summary>
        private int GetMessageRows(string message)
        {
            //文字数をバイト数に変換し１行軽めで計算
            //対象行に出力されるメッセージが「何行」で出力されるか算出する
            var messageRows = ((Encoding.GetEncoding(CharCode)).GetByteCount(message) + ((100 * 1) - 1)) / (100 * 1);

            return messageRows;
        }

        /// <summary>
        /// ファイル名作成
        /// </summary>
        /// <param name="stFileNameHeader">ファイル名</param>
        /// <param name="fileId">ファイルID</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="kyosaiKeiyakuName">共済契約者名</param>
        /// <returns>ファイル名</returns>
        private string GetExportFileName(string stFileNameHeader, string fileId, string kyosaiKeiyakuCode = "", string kyosaiKeiyakuName = "")
        {
            // 現在日時取得
            DateTime dtToday = DateTime.Now;
            // The name is the header text, a connector, the file id, an optional destination part,
            // another connector and the current time as yyyyMMddHHmmss.
            var stDate = dtToday.ToString("yyyyMMddHHmmss");


            // The destination part appears only for a non-empty contract code, which CreatePdf
            // supplies only for statement reports; it holds FileNameDistributionDest, the code, a
            // connector and the given name.
            var fileDestName = string.IsNullOrEmpty(kyosaiKeiyakuCode) ?
                string.Empty : FileNameConnector + FileNameDistributionDest + kyosaiKeiyakuCode + FileNameConnector + kyosaiKeiyakuName;

            //ファイル名
            return stFileNameHeader
                          + FileNameConnector
                          + fileId
                          + fileDestName
                          + FileNameConnector
                          + stDate;
        }

        /// <summary>
        /// SqliteのSQL発行処理
        /// </summary>
        /// <param name="stSql"></param>
        /// <param name="lstSqlParam"></param>
        /// <returns></returns>
        private bool ExecuteSqlFromSqlite(string stSql, List<SQLiteParameter[]> lstSqlParam)
        {
            // Runs one SQL statement with a list of parameter sets through _objDbControl and turns
            // any exception into false, so callers see only success or failure and no exception
            // detail.
            bool blnResult = true;

            try
            {
                this._objDbControl.ExecuteQuery(stSql, lstSqlParam);
                return blnResult;
            }
            catch (Exception)
            {
                blnResult = false;
                return blnResult;
            }
        }

        /// <summary>
        /// Sqliteを連続して実行する
        /// </summary>
        /// <param name="sqlList"></param>
        /// <returns></returns>
        private bool ExecuteSqlListFromSqlite(List<string> sqlList)
        {
            // Runs the statements in list order through ExecuteQueries; any exception becomes
            // false.
            bool blnResult = true;

            try
            {
                _objDbControl.ExecuteQueries(sqlList);
                return blnResult;
            }
            catch (Exception)
            {
                blnResult = false;
                return blnResult;
            }
        }

        /// <summary>
        /// CSVファイルから就労実績報告書を読み込む
        /// </summary>
        /// <param name="stTargetFileName"></param>
        /// <returns></returns>
        private int ReadWorkingHistoryReportFromCsvFile(string stTargetFileName)
        {
            int iRet = 0;
            // The same split file is read twice, once with the statement mapper and once with the
            // header mapper, so each list holds one model per parsed record.
            int iReadRet = _objManipulateCsv.GetCsvData<WorkingHistoryReportStatementCsv, WorkingHistoryReportStatementMapper>(
                stTargetFileName, out _objWorkingHistoryReportStatement, false);
            if (iRet < iReadRet)
            {
                return iReadRet;
            }

            // ヘッダ行・データ行・フッタ行の判断が出来ない場合
            if (Enumerable.Count(_objWorkingHistoryReportStatement) < 2)
            {
                // データが取れていない場合は、エラー
                iRet = iErrorNothingRecord;
                // Fewer than two statement records ends the read with iErrorNothingRecord before
                // the header read.
                return iRet;
            }

            // ヘッダ情報格納の為のモデル準備
            iReadRet = _objManipulateCsv.GetCsvData<WorkingHistoryReportHeaderCsv, WorkingHistoryReportHeaderMapper>(
                stTargetFileName, out _objWorkingHistoryReportHeader, false);
            // Afterwards the header list is cut to its first record by removing as many items as
            // the statement list has beyond its first, which relies on both reads returning the
            // same count; the statement list then drops its first two records.
            if (iRet < iReadRet)
            {
                return iReadRet;
            }

            // 読み込んだファイルの先頭行だけをヘッダに残す
            _objWorkingHistoryReportHeader.RemoveRange(1,
                Enumerable.Count(_objWorkingHistoryReportStatement) - 1);

            // 明細から先頭2行を削除する
            _objWorkingHistoryReportStatement.RemoveRange(0, 2);

            // ヘッダーType
            var headerType = _objWorkingHistoryReportHeader.ToArray()[0].record_type;

            // ヘッダチェック
            if (headerType != "1") //ヘッダタイプが1
                {
                    // Only a first record whose record_type is 1 is accepted; any other value
                    // returns iErrorDataFormat before the work tables are touched.
                    iRet = iErrorDataFormat;
                    return iRet;
                }


            try
            {
                // 一時テーブルのデータを削除しておく
                List<String> DeleteSqlQueryList = new List<String>();
                // Both work tables are emptied before inserting, so rows from a previously read
                // split file do not mix with this one; a failed clear returns
                // iErrorFalseClearTable.
                DeleteSqlQueryList.Add(DenshiResultReportFormSql.GetSQLDeleteWorkingHistoryReportHeader());
                DeleteSqlQueryList.Add(DenshiResultReportFormSql.GetSQLDeleteWorkingHistoryReportStatement());

                var queryResult = ExecuteSqlListFromSqlite(DeleteSqlQueryList);

                if (!queryResult)
                {
                    iRet = iErrorFalseClearTable;
                    return iRet;
                }

                // 就労実績報告書ヘッダー情報一時テーブル登録処理
                if (!RegistTempWorkHistoryReportHeader())
                {
                    // The header is inserted before the statements; a failure in either returns
                    // iErrorRegistTempTable, and an exception raised elsewhere in this block, such
                    // as from message splitting, returns iErrorFetchData.
                    iRet = iErrorRegistTempTable;
                    return iRet;
                }
                // 就労実績報告書明細情報一時テーブル登録処理
                if (!RegistTempWorkHistoryReportStatement())
                {
                    iRet = iErrorRegistTempTable;
                    return iRet;
                }
            }
            catch (Exception)
            {
                iRet = iErrorFetchData;
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 明細エリアの処理
        /// </summary>
        /// <returns></returns>
        private bool RegistTempWorkHistoryReportStatement()
        {
            // Every statement row is stored with the file id of the single remaining header
            // record.
            var fileId = _objWorkingHistoryReportHeader[0].file_id;
            // クラス内連番
            int iClassSeq = 0;
            //就労実績報告連番
            var workingHistoryItemId = string.Empty;


            // 明細部をモデルから順番に取り出す
            foreach (var statement in _objWorkingHistoryReportStatement)
            {
                // 前の行と就労実績報告書連番に変化があったら0にリセット
                if (!workingHistoryItemId.Equals(statement.working_history_item_id))
                {
                    // ClassSeq numbers the messages of one work-history item and restarts only
                    // when the item id differs from the previous statement's, so consecutive
                    // statements with the same id keep counting. Example: item A with two messages
                    // gets 1 and 2, a following A with one message gets 3, then B starts at 1.
                    iClassSeq = 0;
                }
                // 現在処理対象の連番を覚えておく
                workingHistoryItemId = statement.working_history_item_id;

                // 受領メッセージ(エラー・警告データは/で分割する前提)
                var stMessageSplit = statement.message;
                List<string[]> m_arrayMessageSplitted;

                // メッセージを分解する
                MakeErrorList(stMessageSplit, out m_arrayMessageSplitted);

                // 一回Insertする分のパラメータを突っ込むリスト
                List<SQLiteParameter[]> lstSqlParam = new List<SQLiteParameter[]>();

                // Each message piece becomes one parameter set, so a statement with three messages
                // inserts three rows that repeat the same record fields; an empty message still
                // yields one row with empty code, id and text.
                foreach (var mArray in m_arrayMessageSplitted)
                {
                    ++iClassSeq;
                    var oneLineParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@FileId", fileId),
                        new SQLiteParameter("@WorkingHistoryItemId", statement.working_history_item_id),
                        new SQLiteParameter("@ClassSeq", iClassSeq),
                        new SQLiteParameter("@RecordType", statement.record_type),
                        new SQLiteParameter("@FirstKyosaiKeiyakuCode", statement.first_kyosai_keiyaku_code),
                        new SQLiteParameter("@FirstCorporateNumber", statement.first_corporate_number),
                        new SQLiteParameter("@FirstKyosaiKeiyakuName", statement.first_kyosai_keiyaku_name),
                        new SQLiteParameter("@KyosaiKeiyakuCode", statement.kyosai_keiyaku_code),
                        new SQLiteParameter("@KyosaiWorkerCode", statement.kyosai_worker_code),
                        new SQLiteParameter("@LastName", statement.last_name),
                        new SQLiteParameter("@FirstName", statement.first_name),
                        new SQLiteParameter("@TotalStamps", statement.total_stamps),
                        new SQLiteParameter("@Remarks", statement.remarks),
                        new SQLiteParameter("@ExtendedItem_1", statement.ext_01),
                        new SQLiteParameter("@ExtendedItem_2", statement.ext_02),
                        new SQLiteParameter("@ExtendedItem_3", statement.ext_03),
                        new SQLiteParameter("@ExtendedItem_4", statement.ext_04),
                        new SQLiteParameter("@ExtendedItem_5", statement.ext_05),
                        new SQLiteParameter("@ExtendedItem_6", statement.ext_06),
                        new SQLiteParameter("@ExtendedItem_7", statement.ext_07),
                        new SQLiteParameter("@ExtendedItem_8", statement.ext_08),
                        new SQLiteParameter("@ExtendedItem_9", statement.ext_09),
                        new SQLiteParameter("@ExtendedItem_10", statement.ext_10),
                        new SQLiteParameter("@ClassCode", mArray[0]),
                        new SQLiteParameter("@MessageId", mArray[1]),
                        new SQLiteParameter("@Message", mArray[2])

                    };
                    lstSqlParam.Add(oneLineParams);
                }

                var sqlInsertWorkingHistoryReport = DenshiResultReportFormSql.GetSQLInsertWorkingHistoryReportStatement();
                // One insert call is made per statement with all its parameter sets; the first
                // failure stops the loop and returns false, leaving rows of earlier statements in
                // the table.
                var queryResult = ExecuteSqlFromSqlite(sqlInsertWorkingHistoryReport, lstSqlParam);

                if (!queryResult)
                {
                    return queryResult;
                }
            }
            return true;
        }

        /// <summary>
        /// 就労実績報告書ヘッダー情報を一時テーブルに登録
        /// </summary>
        /// <returns></returns>
        private bool RegistTempWorkHistoryReportHeader()
        {
            // ヘッダーはクラスに登録されている情報を使う
            var header = _objWorkingHistoryReportHeader[0];
            

            // クラス内連番
            var iClassSeq = 0;

            // 受領メッセージ(エラー・警告データは/で分割する前提)
            var stMessageSplit = header.message;
            List<string[]> m_arrayMessageSplitted;

            // メッセージを分解する
            MakeErrorList(stMessageSplit, out m_arrayMessageSplitted);

            // 一回Insertする分のパラメータを突っ込むリスト
            List<SQLiteParameter[]> lstSqlParam = new List<SQLiteParameter[]>();

            // The single header record's message is split the same way, with ClassSeq counting 1,
            // 2 and so on across its pieces, and all resulting rows go in one insert call.
            foreach (var mArray in m_arrayMessageSplitted)
            {
                ++iClassSeq;
                var oneLineParams = new SQLiteParameter[]
                {
                   new SQLiteParameter("@FileId", header.file_id),
                   new SQLiteParameter("@ClassSeq", iClassSeq),
                   new SQLiteParameter("@RecordType", header.record_type),
                   new SQLiteParameter("@KyosaiKeiyakuCode", header.kyosai_keiyaku_code),
                   new SQLiteParameter("@BranchBusinessCode", header.branch_business_code),
                   new SQLiteParameter("@ConstructionCode", header.construction_code),
                   new SQLiteParameter("@SiteId", header.site_id), 
                   new SQLiteParameter("@ReportDate", header.report_date),
                   new SQLiteParameter("@ReferenceStartingDate", header.reference_starting_date),
                   new SQLiteParameter("@ReferenceCompletionDate", header.reference_completion_date),
                   new SQLiteParameter("@CreateDate", header.create_date), 
                   new SQLiteParameter("@FileVersion", header.file_version), 
                   new SQLiteParameter("@ExtendedItem_1", header.ext_01), 
                   new SQLiteParameter("@ExtendedItem_2", header.ext_02),
                   new SQLiteParameter("@ExtendedItem_3", header.ext_03), 
                   new SQLiteParameter("@ExtendedItem_4", header.ext_04), 
                   new SQLiteParameter("@ExtendedItem_5", header.ext_05),
                   new SQLiteParameter("@ExtendedItem_6", header.ext_06), 
                   new SQLiteParameter("@ExtendedItem_7", header.ext_07), 
                   new SQLiteParameter("@ExtendedItem_8", header.ext_08),
                   new SQLiteParameter("@ExtendedItem_9", header.ext_09), 
                   new SQLiteParameter("@ExtendedItem_10", header.ext_10),
                   new SQLiteParameter("@ClassCode", mArray[0]),
                   new SQLiteParameter("@MessageId", mArray[1]),
                   new SQLiteParameter("@Message", mArray[2])

                };
                lstSqlParam.Add(oneLineParams);
            }

            var sqlInsertWorkingHistoryReport = DenshiResultReportFormSql.GetSQLInsertWorkingHistoryReportHeader();
            var queryResult = ExecuteSqlFromSqlite(sqlInsertWorkingHistoryReport, lstSqlParam);

            if (!queryResult)
            {
                return queryResult;
            }

            return true;
        }

        /// <summary>
        /// エラー情報を読み込む
        /// </summary>
        /// <param name="origMessage"></param>
        /// <param name="lstErrMes"></param>
        private void MakeErrorList(string origMessage, out List<string[]> lstErrMes)
        {
            // Produces triples of type code, code number and text, in the order the pieces appear
            // in the message.
            lstErrMes = new List<string[]>();

            // メッセージが空値の場合
            if (origMessage.Equals(string.Empty))
            {
                // An empty message gives one empty triple so the record is still inserted once.
                lstErrMes.Add(new string[] { string.Empty, string.Empty, string.Empty });
                return;
            }

            // "　"（全角スペース）で、メッセージを区切る
            var stMess = origMessage.Split(strSprRow);

            // メッセージを分解
            for (int i = 0; i < stMess.Length; i++)
            {
                // "；"（全角セミコロン）で、メッセージを区切る
                var cMess = stMess[i].Split(strSprCol);

                // Eから始まってたらエラー、Wから始まってたら注意情報、特殊な場合は情報を切り捨てて不明なコードとして処理する
                var messageTypeCode = cMess[0].Substring(0, 1);
                // Pieces come from splitting on the full-width space and then on the full-width
                // semicolon; each piece needs at least one character before the semicolon and a
                // text after it. A leading E or W becomes the type and the rest the number, so
                // E001；text gives E, 001, text.
                var messageCodeNumber = cMess[0].Substring(1);
                if (!messageTypeCode.Equals("E")
                    && !messageTypeCode.Equals("W"))
                {
                    // Any other first letter leaves the type empty and keeps the whole code as the
                    // number, so X9；text gives an empty type, X9 and text.
                    messageTypeCode = String.Empty;
                    messageCodeNumber = cMess[0];
                }
                // Only the part between the first and second semicolon is kept as text; anything
                // after a second semicolon is dropped.
                var message = cMess[1];
                lstErrMes.Add(new[] { messageTypeCode, messageCodeNumber, message });
            }
        }
    }
}
