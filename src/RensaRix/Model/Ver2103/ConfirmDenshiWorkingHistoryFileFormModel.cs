/*
 * Checks a zip of working-history CSV files, opened with a password, and loads the files into
 * temporary SQLite tables. ExecuteReadZipFileConfirm copies and extracts the zip into the shared
 * temporary directory. It then checks each extracted file's name, extension, text content and
 * four-part line layout, compares the version and contractor code on its second line with the
 * caller's values, and returns a message code or an empty string. InsertTempTable later rereads
 * that same directory and writes one header row per file plus one row per detail line, so it
 * relies on the extraction having run and passed first. The other methods run queries through the
 * given DbControl, and _objWorkingHistoryList is overwritten by every file read.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2103;
using RensaRix.Model.Ver2103.Sql;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.IO;
using BrisaTra.CsvFormatChecker;
using System.Data;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// <para>電子申請用ファイル（就労実績情報）確認機能のModel</para>
    /// <para>作 成 日 2020/12/01</para>
    /// <para>更 新 日 －</para>     
    /// </summary>
    /// <remarks>処理概要</remarks>
    public class ConfirmDenshiWorkingHistoryFileFormModel : BaseModel
    {
        #region フィールド

        /// <summary>ロガー</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>カレントコンディションクラス</summary>
        private readonly CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        /// <summary>就労実績情報CSVデータリスト</summary>
        private List<WorkingHistoryDenshiReportCsv> _objWorkingHistoryList;
        /// <summary>スレッド：進捗画面表示</summary>
        public const int EventShowProgressBarOnSearchTemp = 5000;      // 一時テーブル取出し時にプログレスバーを表示する
        public const int SearchTempComplete = 0;      // 一時テーブルへの取出しは完了
        public const int EventShowProgressBarOnCheckData = 5002;      // プログレスバーを表示する
        public const int InfoConfirmedOk = 1;                         // ファイル選択解除の確認ダイアログでOKが押された

        public const int ErrorConfirm = 10;     // 一時テーブル取出し時のエラー

        /// <summary>
        /// Returned in its string form "9999" by ExecuteReadZipFileConfirm whenever an exception is
        /// caught, so callers can tell it apart from the W-codes.
        /// </summary>
        public const int iErrorOther = 9999;    // その他エラー
                                                // 電子申請用ファイル（就労実績情報）のファイル名の固定文字列部分
        #region static定数
        private const string FileNamePrefix = "就労実績情報電子申請用_";
        #endregion static定数

        #endregion フィールド

        #region メソッド

        /// <summary>
        ///　一時テーブルをDELETEを呼び出す
        /// </summary>
        /// <param name="dbControl">SqliteControlクラス</param>
        public void DeleteTempTables(DbControl dbControl)
        {
            // SQL文の生成
            var query = ConfirmDenshiWorkingHistoryFileFormSql.GetSQLDeleteWorkingHistoryReportHeader();
            // Runs the header delete and then the statement delete as two separate calls, the same
            // two tables whose insert statements InsertTempTable uses.
            dbControl.ExecuteQuery(query);

            // SQL文の生成
            query = ConfirmDenshiWorkingHistoryFileFormSql.GetSQLDeleteWorkingHistoryReportStatement();
            dbControl.ExecuteQuery(query);
        }

        /// <summary>
        /// 選択したzipfileにファイルがあるかチェック
        /// </summary>
        /// <param name="zipFullPath">電子申請用ファイルのファイル名（パスを含む）</param>
        /// <param name="password">解凍パスワード</param>
        /// <param name="version">バージョン番号</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者番号</param>
        /// <returns>
        /// "" ➡ メッセージなし、"W0136" ➡ 対象ファイルなし、
        /// "W0134" ➡ ファイル/拡張子なし、"W0135" ➡ csvファイル内容不正、
        /// "W0259" ➡ バージョン不正、"W0260" ➡ 共済契約者番号不正、
        /// </returns>
        public string ExecuteReadZipFileConfirm(string zipFullPath, string password,string version,string kyosaiKeiyakuCode)
        {
            // Any exception from copying, extracting, reading or indexing the parsed rows is
            // logged and turned into the "9999" code instead of reaching the caller.
            try
            {
                // 解凍・CSV取得処理の結果がこの値を超えたらエラー
                const int returnErrZipFileEmptyMsgCode = 0;

                // ヘッダータイトル部の項目名
                var headerTitles = new List<string>
                {
                    "レコード区分", "ファイルID", "掛金拠出_共済契約者番号", "掛金拠出_支店事業コード", "工事コード",
                    "現場コード", "報告日", "報告期間_開始", "報告期間_終了", "作成日時",
                    "ファイルバージョン", "掛金拠出者事業者ID", "掛金拠出者事務受託フラグ", "拡張項目3", "拡張項目4",
                    "拡張項目5", "拡張項目6", "拡張項目7", "拡張項目8", "拡張項目9", "拡張項目10"
                };
                // Checks that row 1 carries these 21 title names; the checker is also handed to
                // the header-data checker below as its pair.
                CsvHeaderFormatChecker headerChecker = new CsvHeaderFormatChecker(headerTitles);

                // ヘッダーデータ部の書式
                var headerFormats = new List<CsvItemFormat>
                {
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, "1"),
                    new CsvItemFormat(64, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HexNumber, string.Empty),
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                    new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                    new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.yyyyMMddHHmmss, string.Empty),
                    new CsvItemFormat(5, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.DecimalPoint, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty)
                };
                // Each format list has 21 entries, one per column, matching the 21 titles. Only
                // the first entry has a non-empty last argument: "1" here and "2" in the detail
                // list, both on the レコード区分 column.
                CsvDetailFormatChecker detailChecker = new CsvDetailFormatChecker(headerFormats, headerChecker);

                // 明細タイトル部の項目名
                var detailTitles = new List<string>
                {
                    "レコード区分", "就労実績明細ID", "一次下請_共済契約者番号", "一次下請_法人コード", "一次下請_共済契約者名",
                    "所属_共済契約者番号", "被共済者番号", "被共済者氏名（セイ）", "被共済者氏名（メイ）", "就労日数",
                    "備考", "一次下請事業者ID", "所属事業者ID", "所属事業者事務受託フラグ", "技能者ID",
                    "CCUS取得フラグ", "所属事業者共済契約者名", "拡張項目7", "拡張項目8", "拡張項目9", "拡張項目10"
                };
                // Checks row 3, the detail title line, against its own 21 names.
                CsvHeaderFormatChecker headerChecker2 = new CsvHeaderFormatChecker(detailTitles);

                // 明細データ部の書式
                var detailFormats = new List<CsvItemFormat>
                {
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, "2"),
                    new CsvItemFormat(6, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(10, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),
                    new CsvItemFormat(15, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.FullWidthKana, string.Empty),
                    new CsvItemFormat(15, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.FullWidthKana, string.Empty),
                    new CsvItemFormat(3, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty),
                    new CsvItemFormat(0, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.Blank, string.Empty)
                };
                // Checks every row from 4 on against the detail formats, paired with the detail
                // title checker.
                CsvDetailFormatChecker detailChecker2 = new CsvDetailFormatChecker(detailFormats, headerChecker2);

                // Shared temporary directory, also read later by InsertTempTable.
                string tmpDirPath = _objCurrentCond.TemporaryDirectoryPath;
                // 選択したzipファイルを一時ディレクトリにコピーする
                this.ClearWorkSpace(_objCurrentCond, true);
                // Only the file name is kept, so the copy lands directly in the temporary
                // directory whatever folder the zip came from.
                var sourcefileName = System.IO.Path.GetFileName(zipFullPath);
                var tmpPath = System.IO.Path.Combine(tmpDirPath, sourcefileName);
                // Overwrite is true, so a same-named file left in the directory is replaced
                // instead of making File.Copy throw.
                File.Copy(zipFullPath, tmpPath, true);

                //zipフォルダを解凍して、tmpフォルダにcsvが保存される
                string _encoding = "shift_jis";
                // The archiver and the extraction both target tmpDirPath, which is the folder
                // scanned for CSV files next.
                var archiver = new ZipFileArchiver.ZipFileArchive(tmpDirPath);
                var result = archiver.ExecuteExtrace(zipFullPath, tmpDirPath, password, _encoding);
                // A result of zero or less counts as success and continues. For example 0 goes on
                // to the file checks, while 1 exceeds the constant and returns W0136.
                if (returnErrZipFileEmptyMsgCode >= result)
                {
                    //解凍に成功したときは、コピーしてきたファイルを削除
                    File.Delete(tmpPath);
                    // Only top-level files are listed. With the copied zip deleted, every
                    // remaining file is treated as extracted content, and one bad file fails the
                    // whole call.
                    var csvFileLists = Directory.GetFiles(tmpDirPath).ToList();
                    foreach (var fileName in csvFileLists)
                    {
                        // The first check that fails returns at once, so later files are not
                        // examined.
                        var file = new FileInfo(fileName);
                        // All four checkers are given the name of the file being checked before
                        // any of them runs on it.
                        headerChecker.FileName = file.Name;
                        detailChecker.FileName = file.Name;
                        headerChecker2.FileName = file.Name;
                        detailChecker2.FileName = file.Name;

                        // Ordinal comparison matches the prefix code unit by code unit, with no
                        // culture rules, so only an exact prefix passes.
                        if (!file.Name.StartsWith(FileNamePrefix, StringComparison.Ordinal))
                        {
                            return "W0134";
                        }
                        // CSVファイルでない場合
                        if (file.Extension.ToUpper() != ".CSV")
                        {
                            return "W0134";
                        }
                        // A new manipulator per file is used both for the text check and for the
                        // typed read further down.
                        var manipulator = new CsvManipulator(tmpDirPath, "shift_jis", false, true);
                        if (manipulator.IsTextFile(fileName) == false)
                        {
                            return "W0135";
                        }

                        // The file is read as shift_jis, the same encoding used for extraction and
                        // for the manipulator.
                        using (StreamReader reader = new StreamReader(
                                             fileName,
                                             System.Text.Encoding.GetEncoding("shift_jis")))
                        {
                            // HasHeaderRecord is false so the two title lines come through as
                            // ordinary records and are checked by the switch instead of being
                            // consumed as a header.
                            using (var csvReader = new CsvHelper.CsvReader(
                                reader,
                                new CsvHelper.Configuration.CsvConfiguration
                                {
                                    Encoding = System.Text.Encoding.GetEncoding("shift_jis"),
                                    HasHeaderRecord = false,
                                    QuoteAllFields = true
                                }))
                            {
                                // Holds the last Row value seen. Because records come in order,
                                // after the loop it equals the number of lines read.
                                var rowCount = 0;
                                while (csvReader.Read())
                                {
                                    rowCount = csvReader.Row;
                                    // The layout is fixed by position: row 1 is header titles, row
                                    // 2 header data, row 3 detail titles, and every later row is
                                    // detail data.
                                    switch (csvReader.Row)
                                    {
                                        case 1:
                                            if (!headerChecker.CheckHeader(csvReader.Row, csvReader.CurrentRecord.ToList(), "ヘッダータイトル部"))
                                            {
                                                return "W0135";//ヘッダータイトル部の共通チェック
                                            }
                                            break;
                                        case 2:
                                            if (!detailChecker.CheckDetail(csvReader.Row, csvReader.CurrentRecord.ToList(), "ヘッダーデータ部"))
                                            {
                                                return "W0135";//ヘッダーデータ部の共通チェック
                                            }
                                            break;
                                        case 3:
                                            if (!headerChecker2.CheckHeader(csvReader.Row, csvReader.CurrentRecord.ToList(), "明細タイトル部"))
                                            {
                                                return "W0135";//明細タイトル部の共通チェック
                                            }
                                            break;
                                        // Any number of detail rows may follow, and the first one
                                        // that fails ends the whole call.
                                        default:
                                            if (!detailChecker2.CheckDetail(csvReader.Row, csvReader.CurrentRecord.ToList(), "明細データ部"))
                                            {
                                                return "W0135";//明細データ部の共通チェック
                                            }
                                            break;
                                    }
                                }
                                //4行以上ないとだめ
                                if (rowCount < 4)
                                {
                                    // At least one detail row is required. A file of exactly 3
                                    // lines gives rowCount 3 and fails here, while 4 lines gives 4
                                    // and passes.
                                    return "W0135";
                                }
                            }
                        }

                        // Rereads the same file through the mapper into _objWorkingHistoryList.
                        // The list keeps the title lines, so index 1 is the header data line.
                        var result1 = manipulator.GetCsvData<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(fileName, out _objWorkingHistoryList, false);
                        // Any result above zero is treated as unreadable content.
                        if (returnErrZipFileEmptyMsgCode < result1)
                        {
                            return "W0135";//ファイルの内容不正
                        }

                        // ２行目の備考がバージョン番号と一致していない場合
                        if (_objWorkingHistoryList[1].remarks != version)
                        {
                            // The 11th column of the header data line, the file version, lands in
                            // remarks by position and must equal version exactly.
                            return "W0259";
                        }

                        //２行目の第一次下請契約者事業者コードが、選択した下請け契約者の共済契約コードであるかをチェック
                        if (_objWorkingHistoryList[1].first_kyosai_keiyaku_code != kyosaiKeiyakuCode)
                        {
                            // The third column of the header data line lands in
                            // first_kyosai_keiyaku_code by position and must equal
                            // kyosaiKeiyakuCode exactly.
                            return "W0260";
                        }
                    }
                }
                else
                {
                    // 対象ファイルなし
                    return "W0136";
                }
            }
            catch (Exception exception)
            {
                NLogger.Error(exception);
                // The caller gets "9999" in place of a W-code; the exception itself only goes to
                // the log.
                return iErrorOther.ToString();
            }
            // Reached only when extraction succeeded and every listed file passed all checks.
            return string.Empty;
        }

        /// <summary>
        /// バージョン取り出し
        /// </summary>
        /// <param name="dbControl">SqliteControlクラス</param>
        /// <returns>string:就労実績情報電子申請用ファイルのバージョン番号</returns>
        public string GetVersionOfDenshiShuurouFile(DbControl dbControl)
        {
            // SQL文の生成
            var query = ConfirmDenshiWorkingHistoryFileFormSql.GetSQLSelectVersionOfDenshiShuurouFile();
            // Takes the first column of the first returned row as a string. With no rows, Rows[0]
            // throws IndexOutOfRangeException, and nothing here catches it.
            return dbControl.QuerySelect(query).Rows[0].Field<string>(0).ToString();
        }

        /// <summary>
        /// 一時ディレクトリー内のCSVを取り出して、
        /// 一時テーブルWorkingHistoryReportにをInsert
        /// </summary>
        /// <param name="dbControl">SqliteControlクラス</param>
        public void InsertTempTable(DbControl dbControl)
        {
            // Every file in the directory is loaded, so it must hold only files that
            // ExecuteReadZipFileConfirm has already accepted; otherwise the index below can fail.
            string tmpDirPath = _objCurrentCond.TemporaryDirectoryPath;
            var csvFileLists = Directory.GetFiles(tmpDirPath).ToList();
            // A single manipulator is reused to read every file.
            var manipulator = new CsvManipulator(tmpDirPath, "shift_jis", false, true);

            // Headerのsql文作成
            var queryHeader = ConfirmDenshiWorkingHistoryFileFormSql.GetSQLInsertWorkingHistoryReportHeader();

            // Statemntのsql文作成
            var queryStatement = ConfirmDenshiWorkingHistoryFileFormSql.GetSQLInsertWorkingHistoryReportStatement();

            // 就労データのClassSeq
            int classSeq = 1;
            
            // Each file becomes one header row plus its detail rows, all sharing the same
            // classSeq.
            foreach (var fileName in csvFileLists)
            {
                // csvデータ取得
                var result = manipulator.GetCsvData<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(fileName, out _objWorkingHistoryList, false);
                // Index 1 is the header data line, and the Skip(3) below starts at index 3, the
                // first detail line, past the title and header lines.
                WorkingHistoryDenshiReportCsv headCsv = _objWorkingHistoryList[1];

                // Headerのinsert文のパラメーター作成
                List<SQLiteParameter> headerParam = GetSqlParametersHeaderForInsert(headCsv, classSeq.ToString());
               
                // insert文実行
                dbControl.ExecuteQueryOne(queryHeader, headerParam.ToArray());

                // Headerのデータ4件目以降をDetailに入れていく
                foreach(WorkingHistoryDenshiReportCsv detailCsv in _objWorkingHistoryList.Skip(3).ToList())
                {
                    // detailのinsert文のパラメーター作成
                    List<SQLiteParameter> statementParam = GetSqlParametersDetailForInsert(detailCsv, headCsv.working_history_item_id, classSeq.ToString());

                    // insert文実行
                    dbControl.ExecuteQueryOne(queryStatement, statementParam.ToArray());
                }
                // Files are numbered in listing order: the first gets ClassSeq 1, the second 2,
                // and so on.
                classSeq++;
            }
        }

        /// <summary>
        /// 共通ヘッダー挿入sqlパラメータ取得
        /// </summary>
        /// <param name="headCsv">csvクラス</param>
        /// <param name="classSeq">ClassSeq</param>
        /// <returns>共通ヘッダー挿入sqlパラメータ配列</returns>
        private List<SQLiteParameter> GetSqlParametersHeaderForInsert(WorkingHistoryDenshiReportCsv headCsv, string classSeq)
        {

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // The header row is read through the detail-shaped CSV class, so properties match by
            // column position, not by name. Here record_type holds the first column and
            // working_history_item_id the second, and the later properties follow column order.
            // Reordering either list shifts every value.
            parameters.Add(new SQLiteParameter("@FileId", headCsv.working_history_item_id));
            // ClassSeq, together with FileId, ties this header row to the detail rows written for
            // the same file.
            parameters.Add(new SQLiteParameter("@ClassSeq", classSeq));
            // RecordType takes the first column and KyosaiKeiyakuCode the third.
            parameters.Add(new SQLiteParameter("@RecordType", headCsv.record_type));
            parameters.Add(new SQLiteParameter("@KyosaiKeiyakuCode", headCsv.first_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@BranchBusinessCode", headCsv.first_corporate_number));
            parameters.Add(new SQLiteParameter("@ConstructionCode", headCsv.first_kyosai_keiyaku_name));
            parameters.Add(new SQLiteParameter("@SiteId", headCsv.kyosai_keiyaku_code));
            // Columns 7 to 9, the three yyyyMMdd dates checked on row 2, arrive here through
            // kyosai_worker_code, last_name and first_name.
            parameters.Add(new SQLiteParameter("@ReportDate", headCsv.kyosai_worker_code));
            parameters.Add(new SQLiteParameter("@ReferenceStartingDate", headCsv.last_name));
            parameters.Add(new SQLiteParameter("@ReferenceCompletionDate", headCsv.first_name));
            // Column 10, the yyyyMMddHHmmss creation time, comes through total_stamps.
            parameters.Add(new SQLiteParameter("@CreateDate", headCsv.total_stamps));
            // Column 11 holds the same value that ExecuteReadZipFileConfirm compared with the
            // version argument.
            parameters.Add(new SQLiteParameter("@FileVersion", headCsv.remarks));
            // ext_01 to ext_10 carry columns 12 to 21. Only columns 12 and 13 have a non-blank
            // format on the header data line.
            parameters.Add(new SQLiteParameter("@ExtendedItem_1", headCsv.ext_01));
            parameters.Add(new SQLiteParameter("@ExtendedItem_2", headCsv.ext_02));
            parameters.Add(new SQLiteParameter("@ExtendedItem_3", headCsv.ext_03));
            parameters.Add(new SQLiteParameter("@ExtendedItem_4", headCsv.ext_04));
            parameters.Add(new SQLiteParameter("@ExtendedItem_5", headCsv.ext_05));
            parameters.Add(new SQLiteParameter("@ExtendedItem_6", headCsv.ext_06));
            parameters.Add(new SQLiteParameter("@ExtendedItem_7", headCsv.ext_07));
            parameters.Add(new SQLiteParameter("@ExtendedItem_8", headCsv.ext_08));
            parameters.Add(new SQLiteParameter("@ExtendedItem_9", headCsv.ext_09));
            parameters.Add(new SQLiteParameter("@ExtendedItem_10", headCsv.ext_10));
            // ClassCode, MessageId and Message go in empty for every header row; the same three
            // are empty for detail rows too.
            parameters.Add(new SQLiteParameter("@ClassCode", string.Empty));
            parameters.Add(new SQLiteParameter("@MessageId", string.Empty));
            parameters.Add(new SQLiteParameter("@Message", string.Empty));

            return parameters;
        }

        /// <summary>
        /// 共通データ挿入sqlパラメータ取得
        /// </summary>
        /// <param name="detailCsv">csvクラス</param>
        /// <param name="fileId">ファイルId</param>
        /// <param name="classSeq">ClassSeq</param>
        /// <returns>共通データ挿入sqlパラメータ配列</returns>
        private List<SQLiteParameter> GetSqlParametersDetailForInsert(WorkingHistoryDenshiReportCsv detailCsv, string fileId, string classSeq)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // fileId is the header line's second column, passed in from InsertTempTable, so each
            // detail row points to its file's header row.
            parameters.Add(new SQLiteParameter("@FileId", fileId));
            // The detail line's own second column, checked as up to 6 half-width digits.
            parameters.Add(new SQLiteParameter("@WorkingHistoryItemId", detailCsv.working_history_item_id));
            parameters.Add(new SQLiteParameter("@ClassSeq", classSeq));
            parameters.Add(new SQLiteParameter("@RecordType", detailCsv.record_type));
            parameters.Add(new SQLiteParameter("@FirstKyosaiKeiyakuCode", detailCsv.first_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@FirstCorporateNumber", detailCsv.first_corporate_number));
            parameters.Add(new SQLiteParameter("@FirstKyosaiKeiyakuName", detailCsv.first_kyosai_keiyaku_name));
            parameters.Add(new SQLiteParameter("@KyosaiKeiyakuCode", detailCsv.kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@KyosaiWorkerCode", detailCsv.kyosai_worker_code));
            parameters.Add(new SQLiteParameter("@LastName", detailCsv.last_name));
            parameters.Add(new SQLiteParameter("@FirstName", detailCsv.first_name));
            // Column 10, the working-day count of up to 3 digits, arrives through total_stamps.
            parameters.Add(new SQLiteParameter("@TotalStamps", detailCsv.total_stamps));
            parameters.Add(new SQLiteParameter("@Remarks", detailCsv.remarks));
            // Columns 12 to 21 of the detail line go to ExtendedItem_1 to ExtendedItem_10. Columns
            // 12 to 17 have formats, and the last four are checked as blank.
            parameters.Add(new SQLiteParameter("@ExtendedItem_1", detailCsv.ext_01));
            parameters.Add(new SQLiteParameter("@ExtendedItem_2", detailCsv.ext_02));
            parameters.Add(new SQLiteParameter("@ExtendedItem_3", detailCsv.ext_03));
            parameters.Add(new SQLiteParameter("@ExtendedItem_4", detailCsv.ext_04));
            parameters.Add(new SQLiteParameter("@ExtendedItem_5", detailCsv.ext_05));
            parameters.Add(new SQLiteParameter("@ExtendedItem_6", detailCsv.ext_06));
            parameters.Add(new SQLiteParameter("@ExtendedItem_7", detailCsv.ext_07));
            parameters.Add(new SQLiteParameter("@ExtendedItem_8", detailCsv.ext_08));
            parameters.Add(new SQLiteParameter("@ExtendedItem_9", detailCsv.ext_09));
            parameters.Add(new SQLiteParameter("@ExtendedItem_10", detailCsv.ext_10));
            parameters.Add(new SQLiteParameter("@ClassCode", string.Empty));
            parameters.Add(new SQLiteParameter("@MessageId", string.Empty));
            parameters.Add(new SQLiteParameter("@Message", string.Empty));

            return parameters;
        }

        /// <summary>
        /// 1行目のヘッダーデータを取得
        /// </summary>
        /// <param name="dbControl">SqliteControlクラス</param>
        /// <returns>ヘッダーデータDataTable</returns>
        public DataTable GetHeaderOne(DbControl dbControl)
        {
            // SQL文の生成
            var query = ConfirmDenshiWorkingHistoryFileFormSql.GetSqlSelectHeaderOne();

            // No parameters are bound, so the query text alone decides which rows come back.
            return dbControl.QuerySelect(query);
        }

        /// <summary>
        /// 明細データを取得
        /// </summary>
        /// <param name="dbControl">SqliteControlクラス</param>
        /// <returns>明細データDataTable</returns>
        public DataTable GetDetailDt(DbControl dbControl)
        {
            // SQL文の生成
            var query = ConfirmDenshiWorkingHistoryFileFormSql.GetSqlSelectDetailDt();

            // Returns the result table as is, with no parameters bound.
            return dbControl.QuerySelect(query);
        }

        #endregion メソッド

        /// <summary>
        /// 会社一覧を返す
        /// </summary>
        /// <returns>
        ///     DataTable
        /// </returns>
        public DataTable GetCompanyDataList(DbControl dbControl)
        {
            // SQL文の生成
            var query = ConfirmDenshiWorkingHistoryFileFormSql.GetSqlCompanyList();

            // Returns the query result unchanged; nothing here filters or sorts it.
            return dbControl.QuerySelect(query);
        }

        /// <summary>
        /// 工事一覧を返す
        /// </summary>
        /// <returns>
        ///     DataTable
        /// </returns>
        public DataTable GetConstructionDataList(DbControl dbControl, HashMap map)
        {
            // The map keys "kyosai_keiyaku_code" and "branch_code" are bound to @kyosaiKeiyakuCode
            // and @branchCode.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));

            // SQL文の生成
            var query = ConfirmDenshiWorkingHistoryFileFormSql.GetSqlConstructionList();

            // Both parameters are passed with the query as an array.
            return dbControl.QuerySelect(query, parameters.ToArray());
        }
    }
}
