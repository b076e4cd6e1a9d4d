/*
 * Validates a monthly work-history CSV, stages its detail rows in import header and detail tables,
 * and maintains the daily and monthly stamp tables in SQLite. ExecuteReadCsvFileConfirm copies the
 * chosen file to the temporary folder, checks the first three rows as fixed headers, and parses
 * each later 90-field row into CcusWorkingHistoryCsvDataList. While checking row 2 it also sets
 * WorkingYearMonth. InsertTempTable later writes that same list under one import timestamp, so it
 * must run on the same instance after a successful confirm. Most other methods turn a HashMap of
 * keys and a grid DataRow into SQLite parameters and run SQL text from
 * CcusWorkingHistoryCsvImportFormSql or WorkingHistoryFormSql through DbControl.
 */
using CsvHelper;
using CsvHelper.Configuration;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2010.Sql;
using RensaRix.ViewModel.Ver2010;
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
using System.Text.RegularExpressions;
using BrisaTra;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// CCUS就業履歴認定連携CSV取込フォームロジック
    /// </summary>
    public class CcusWorkingHistoryCsvImportFormModel : BaseModel
    {
        #region プロパティ
        // 2-4 CSVヘッダーデータ
        private class HeaderData
        {
            /// <summary>
            /// Trimmed first field of CSV row 2; CheckCsvHeader accepts the file only when it
            /// equals the literal "2-4".
            /// </summary>
            public string ReportNo { get; set; }

            /// <summary>
            /// Trimmed third field of CSV row 2; it must begin as yyyy-MM, and once every header
            /// check passes it is copied into WorkingYearMonth.
            /// </summary>
            public string TargetTerm { get; set; }
        }

        /// <summary>
        /// CCUS就業履歴認定連携CSVデータ(データ部)
        /// </summary>
        private List<CcusWorkingHistoryCsvData> CcusWorkingHistoryCsvDataList { get; set; }

        /// <summary>
        /// 取込CSVファイルの対象年月(ex."2023-06")
        /// </summary>
        public string WorkingYearMonth { get; set; }
        #endregion

        /// <summary>
        /// CCUS就業履歴認定連携CSV取込フォームロジック
        /// </summary>
        public CcusWorkingHistoryCsvImportFormModel()
        {
            // Creating the list here means Clear in the confirm step and Add in CheckCsvData never
            // meet null; WorkingYearMonth stays empty until GetHeaderDt or a successful header
            // check sets it.
            CcusWorkingHistoryCsvDataList = new List<CcusWorkingHistoryCsvData>();
            WorkingYearMonth = string.Empty;
        }

        #region 変数
        /// <summary>
        /// Static logger shared by all instances; in this class only the catch block of
        /// ExecuteReadCsvFileConfirm writes to it.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Singleton current condition, read at call time for the temporary folder path and for the
        /// selected construction's starting and completion dates used in the period checks.
        /// </summary>
        private readonly CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        #endregion

        #region 定数
        /// <summary>
        /// Public event identifiers for progress display. Nothing in this class reads them, so only
        /// callers that compare against these exact values depend on them.
        /// </summary>
        public const int EventShowProgressBarOnSearchTemp = 5000;
        public const int EventShowProgressBarOnCheckData = 5002;
        public const int EventShowProgressBarRedisplay = 5005;
        public const int EventShowProgressBarSaveTemp = 5004;
        public const int EventShowProgressBarImportFile = 5001;

        /// <summary>
        /// Public result codes for callers. Within this class only iErrorOther is used, as the
        /// string returned by ExecuteReadCsvFileConfirm when an exception is caught.
        /// </summary>
        public const int SearchTempComplete = 0;
        public const int RedisplayCompleteOnly = 5;
        public const int RedisplayCompleteToImport = 6;
        public const int SaveTempComplete = 4;
        public const int InfoConfirmedOk = 1;
        public const int ErrorConfirm = 10;
        public const int InfoImportDone = 2;
        public const int ErrorImport = 20;
        public const int iErrorOther = 9999;
        /// <summary>
        /// Folder path fragment that starts with a backslash and is unused here. When such a value
        /// is passed as the second argument to Path.Combine, it is treated as rooted and replaces
        /// the base path, so joining it to a base folder needs string concatenation.
        /// </summary>
        public const string CCUSFolderName = @"\appdata\iofiles\import\ccus";
        #endregion

        #region メソッド
        /// <summary>
        /// [建退共-事業者詳細情報削除] 工事履歴Tableを取得する。
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="ownkyosaikeiyakucode">共済契約者番号</param>
        /// <param name="ownbranchcode">枝番号</param>
        /// <returns> Table TrConstructionHistory</returns>
        public DataTable GetConstructionTreeTable(DbControl dbControl, HashMap map, string ownkyosaikeiyakucode, string ownbranchcode)
        {
            // The construction identity comes from the map's kyosai_keiyaku_code, branch_code and
            // construction_code, while the own codes come from the two arguments rather than from
            // the map. The result is whatever rows the SQL returns; an empty table means no match.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@ownkyosaikeiyakucode", ownkyosaikeiyakucode),
                new SQLiteParameter("@ownbranchcode", ownbranchcode)
            };

            // SQL text is built elsewhere; this method only binds the five named parameters the
            // statement expects.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectConstructionTreeTable();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// [建退共-事業者詳細情報削除]  Workerマスタを取得する。
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <returns></returns>
        public DataTable GetWorkerDt(DbControl dbControl, HashMap map)
        {
            // Only the own contract code is bound, under the generic name @kyosaiKeiyakuCode, so
            // the worker list is scoped to the own company and not to the construction owner.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"))
            };

            // Runs the worker query with that single parameter and returns the table unchanged.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectWorkerDt();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// [建退共-事業者詳細情報削除]  Workerマスタ得意先独自情報を取得する。
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <returns>Table: trcompanyinfoownoriginal ,MsWorkerOwnOriginal</returns>
        public DataTable GetConstructionAndWorkerDt(DbControl dbControl, HashMap map)
        {
            // Unlike GetConstructionTreeTable, both the construction keys and the own codes are
            // taken from the map, so the caller must have filled own_kyosai_keiyaku_code and
            // own_branch_code.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@ownkyosaikeiyakucode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownbranchcode", map.Get("own_branch_code")),
            };

            // The SQL joins construction and worker information; this method returns the rows
            // unchanged.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectConstructionAndWorkerDt();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// CCUSタブと現場通知・作業日報タブを更新可否を判定するために、  working_history_stamps_month_import を取得
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="isFilterConstruction">true: 現場ID＆自社共済契約者番号＆トップ共済契約者番号でフィルタリング</param>
        /// <returns></returns>
        public DataTable GetHeaderDt(DbControl dbControl, HashMap map, bool isFilterConstruction)
        {
            // Here @kyosaiKeiyakuCode and @branchCode carry the own codes rather than the
            // construction owner's codes. @constructioncode is always bound, whether or not the
            // filtered SQL variant uses it.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
            };

            // isFilterConstruction only selects which SQL text is produced; the parameter list is
            // the same either way.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectHeaderDt(isFilterConstruction);
            DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());

            // Besides returning the table, the method updates WorkingYearMonth from the first row.
            // With no rows, WorkingYearMonth keeps whatever value it already had.
            if (0 < dt.Rows.Count)
            {
                // 1-1-1  表示したい年月
                string workingYearMonth = DataRowExtensions.Field<string>(dt.Rows[0], "WORKING_YEAR_MONTH");

                // Turns the stored yyyyMM into the yyyy-MM form used elsewhere: "202306" becomes
                // "2023" + "-" + "06" = "2023-06", the same shape CheckCsvHeader stores from the
                // CSV's target term.
                WorkingYearMonth = workingYearMonth.Substring(0, 4) + "-" + workingYearMonth.Substring(4, 2);
            }

            return dt;
        }

        /// <summary>
        /// ソート対象  working_history_stamps_import_detail
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="importDate">インポート年月日</param>
        /// <returns></returns>
        public DataTable GetDetailDt(DbControl dbControl, string importDate)
        {
            // Detail rows are keyed only by the import timestamp, which is the string
            // InsertTempTable returns.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@importdate", importDate)
            };

            // Returns the detail rows for that import in whatever order the SQL defines.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectDetailDt();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// 選択したCSVファイルの形式確認
        /// </summary>
        /// <param name="stTargetFileFullPath"></param>
        /// <returns></returns>
        public string ExecuteReadCsvFileConfirm(string stTargetFileFullPath)
        {
            // Result contract: an empty string means the file passed and
            // CcusWorkingHistoryCsvDataList holds its detail rows. A message code means a
            // validation failure, and iErrorOther as text means an exception was caught.
            string rtnStr;
            try
            {
                // The temporary folder is read before the workspace is cleared, and the file copy
                // below is placed into that folder.
                var targetDir = _objCurrentCond.TemporaryDirectoryPath;
                // The workspace is cleared before copying, so files left from an earlier import
                // cannot be read in place of the new one.
                ClearWorkSpace(_objCurrentCond, true);
                // Rows from any earlier confirm are dropped, so the list holds only the current
                // file's rows. WorkingYearMonth, however, is not reset here.
                CcusWorkingHistoryCsvDataList.Clear();

                // Only the file name is kept, so the copy sits directly in the temporary folder
                // under its original name.
                var fileName = Path.GetFileName(stTargetFileFullPath);
                var csvFileFullPath = Path.Combine(targetDir, fileName);               
                // Overwrite is true, so importing a file with the same name again replaces the
                // previous copy instead of throwing. All later reading uses the copy, not the
                // chosen file.
                File.Copy(stTargetFileFullPath, csvFileFullPath, true);

                // The manipulator is created only to run the text-file test on the copied file.
                var csvKtkyOpe = new CsvManipulator(targetDir, "shift_jis", false, true);
                
                // A file that fails the text test returns the same code as a malformed layout, so
                // callers cannot tell the two apart.
                if (!csvKtkyOpe.IsTextFile(csvFileFullPath))
                {
                    return "W0301";
                }

                // Both the stream and the reader use Shift_JIS. HasHeaderRecord is false, so the
                // three header rows arrive as ordinary records and are checked by row number in
                // the switch.
                using (var fs = new StreamReader(csvFileFullPath, Encoding.GetEncoding("shift_jis")))
                using (var reader = new CsvReader(fs, new CsvConfiguration
                {
                    Encoding = Encoding.GetEncoding("shift_jis"),
                    HasHeaderRecord = false,
                    QuoteAllFields = true
                }))
                {
                    // iLine records the last row number read; after the loop it proves that at
                    // least four rows were seen.
                    int iLine = 0;
                    bool isBreak = false;

                    while (reader.Read())
                    {
                        // reader.Row counts from 1, which is why the cases below start at 1.
                        iLine = reader.Row;
                        string checkrst;

                        // Row 1 must match seven fixed titles, row 2 holds seven report values,
                        // row 3 must match ninety fixed column titles, and every later row is a
                        // detail row.
                        switch (reader.Row)
                        {
                            // First row: both the field count and each title must match exactly.
                            case 1:
                                // 1ヘッダー項目数のチェック
                                if (reader.CurrentRecord.Length != 7)
                                {
                                    return "W0301";
                                }

                                // 1ヘッダー文字列の確認
                                if (!CheckCsvHeaderStringHeader(reader.CurrentRecord.ToList()))
                                {
                                    return "W0301";
                                }

                                break;
                            // Second row: after the count check, CheckCsvHeader validates the
                            // report number and target month and returns its own message code on
                            // failure.
                            case 2:
                                // 2ヘッダー項目数のチェック
                                if (reader.CurrentRecord.Length != 7)
                                {
                                    return "W0301";
                                }

                                // 2ヘッダー文字列の確認(代表項目の条件) 2-4 CSVヘッダー代表項目のチェック 
                                checkrst = CheckCsvHeader(reader.CurrentRecord.ToList());
                                if (!string.IsNullOrEmpty(checkrst))
                                {
                                    return checkrst;
                                }

                                break;
                            // Third row: the ninety column titles must match exactly, which fixes
                            // the field indexes that CheckCsvData relies on.
                            case 3:
                                // 3 明細項目数のチェック
                                if (reader.CurrentRecord.Length != 90)
                                {
                                    return "W0301";
                                }

                                // 3 明細文字列の確認 3-34　CSVデータ一致項目のチェック
                                if (!CheckCsvHeaderStringData(reader.CurrentRecord.ToList()))
                                {
                                    return "W0301";
                                }
                                break;
                            // From row 4 on, any row whose field count is not 90 ends the read.
                            // Rows after it are never examined, even if they have 90 fields.
                            default:
                                // ４明細データが存在するかの確認
                                if (reader.CurrentRecord.Length != 90)
                                {
                                    // The flag is needed because a break inside the switch leaves
                                    // only the switch, not the while loop.
                                    isBreak = true;
                                }
                                else
                                {
                                    // CheckCsvData adds the parsed row to the list and, as
                                    // written, always returns an empty string, so this branch
                                    // never returns early.
                                    checkrst = CheckCsvData(reader.CurrentRecord.ToList());
                                    if (!string.IsNullOrEmpty(checkrst))
                                    {
                                        return checkrst;
                                    }
                                }
                                break;
                        }

                        // Ends the loop after the switch when a non-detail row was met.
                        if (isBreak)
                        {
                            break;
                        }
                    }

                    // Fewer than four rows means no detail row was read: a file of only the three
                    // header rows leaves iLine at 3 and fails. A fourth row that ends the read
                    // still sets iLine to 4, so such a file passes with an empty list.
                    if (iLine < 4)
                    {
                        return "W0301";
                    }
                }
                // Reached only when every checked row passed.
                rtnStr = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed copy, an unreadable file or a parser error, is
                // logged and mapped to iErrorOther. Rows added before the failure stay in the
                // list.
                NLogger.Error(ex);
                rtnStr = iErrorOther.ToString();
            }

            return rtnStr;
        }
        
        /// <summary>
        /// 作業場所:  working_history_stamps_import_header , working_history_stamps_import_detail
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <returns>importdate (yyyyMMddHHmmss)</returns>
        public string InsertTempTable(DbControl dbControl, HashMap map)
        {
            // One timestamp keys both the header row and every detail row of this import and is
            // returned, so that GetDetailDt and later updates can find them.
            string importDate = ApplicationCommon.GetNowYmdhmsShort();

            // 取込ヘッダー作成
            List<SQLiteParameter> paramHeader = GetSqlParametersHeaderForInsert(map, importDate);
            // The header is inserted before the details, from map values only; none of its fields
            // come from the CSV list.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlInsertHeader();
            dbControl.ExecuteQueryOne(strSql, paramHeader.ToArray());

            // Sequence numbers follow CSV order: the first detail row (CSV row 4) gets 1, the next
            // gets 2, and so on.
            int iSeqNo = 1;

            // 取込明細作成
            strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlInsertDetail();
            // With an empty list, only the header row is written.
            foreach (var csv in CcusWorkingHistoryCsvDataList)
            {
                // The same SQL text is reused for every row; only the parameter values change.
                List<SQLiteParameter> paramDetail = GetSqlParametersDetailForInsert(csv, importDate, iSeqNo++);
                dbControl.ExecuteQueryOne(strSql, paramDetail.ToArray());
            }

            // Callers need this key to read back or delete the rows just written.
            return importDate;
        }

        /// <summary>
        /// 取込明細はsummarystamps以外変更できないため必要なし
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="dtTrWorkingHistoryDetail"></param>
        public void UpdateTempDetailTable(DbControl dbControl, DataTable dtTrWorkingHistoryDetail)
        {
            // Each row must provide import_date, seq_no and kyosai_worker_code; one update
            // statement runs per row, and an empty table runs none.
            string strSql;

            // 取込明細更新
            strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlUpdateDetail();
            foreach (DataRow dRow in dtTrWorkingHistoryDetail.Rows)
            {
                // Values are read through ToString, so a DBNull cell is bound as an empty string.
                List<SQLiteParameter> param = GetSqlParametersDetailForUpdate(dRow);
                dbControl.ExecuteQueryOne(strSql, param.ToArray());
            }
        }

        /// <summary>
        /// 現場承認済み取込ヘッダー,取込明細を削除
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void DeleteTempTables(DbControl dbControl, HashMap map)
        {
            // Both lookup and header deletion use the own contract and branch codes.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("own_branch_code")),
            };

            // 現場承認済み取込ヘッダー,取込明細はインポート日時に紐づく1件のみ
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectHeaderDt(false);
            // The unfiltered header query (false) is used, and only its first row's import_date is
            // read. Which import that is depends on the SQL's ordering.
            DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());

            // 最後に取込んだ現場承認済みの取込
            if (0 < dt.Rows.Count)
            {
                // The import date is read before the header is deleted, because the detail rows
                // are found only through it.
                string importDate = DataRowExtensions.Field<string>(dt.Rows[0], "import_date");

                // ヘッダー削除
                strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlDeleteHeader();
                // The header delete reuses the own-code parameters, while the detail delete below
                // switches to the import date.
                dbControl.ExecuteQuery(strSql, param.ToArray());

                // A new list is built because the detail statement needs only the import date.
                param = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@importdate", importDate)
                };

                // With no header rows found, nothing at all is deleted.
                strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlDeleteDetail();
                dbControl.ExecuteQuery(strSql, param.ToArray());
            }
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 行番号が最大の作業履歴Tableを取得する。
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRowGrid">通知変更・実績変更から 取得したBgWorkingHistory</param>
        /// <returns>作業履歴 workinghistory_stamps_hibetsu</returns>
        public DataTable GetDtWorkingHistory(DbControl dbControl, HashMap map, DataRow dRowGrid)
        {
            // The Select type makes the parameter builder return only the five key values:
            // construction, year-month and worker.
            var param = GetSqlParametersForWorkingHistory(map, dRowGrid, SqlTypeEnum.Select);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectWorkingHistory();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 作業履歴をUpdateする
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRowGrid">通知変更・実績変更から 取得したBgWorkingHistory</param>
        /// <param name="drWorkingHistoryOrg">更新後作業履歴のDt</param>
        public void UpdateWorkingHistory(DbControl dbControl, HashMap map, DataRow dRowGrid, DataRow drWorkingHistoryOrg)
        {
            // drWorkingHistoryOrg must carry row_number as a long; that value identifies which
            // existing daily row is overwritten with the grid's day stamps.
            var param = GetSqlParametersForWorkingHistory(map, dRowGrid, SqlTypeEnum.Update, drWorkingHistoryOrg);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlUpdateWorkingHistory();
            dbControl.ExecuteQueryOne(strSql, param.ToArray());
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 作業履歴をInsertする
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRowGrid">通知変更・実績変更から 取得したBgWorkingHistory</param>
        /// <param name="newRowNo">Row番号を取得する</param>
        /// <param name="workerInfo">Wokerから 取得したデータ</param>
        public void InsertWorkingHistory(DbControl dbControl, HashMap map, DataRow dRowGrid, int newRowNo, WorkerInfo workerInfo)
        {
            // The caller supplies the new row number and worker names. The builder adds the
            // hierarchy codes, all 31 day stamps and the audit fields.
            var param = GetSqlParametersForWorkingHistory(map, dRowGrid, SqlTypeEnum.Insert, null, newRowNo, workerInfo);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlInsertWorkingHistory();
            dbControl.ExecuteQueryOne(strSql, param.ToArray());
        }

        /// <summary>
        /// [日次管理就業履歴データ作成]  workinghistory_stamps_month を取得する
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRowGrid"></param>
        /// <returns>workinghistory_stamps_month</returns>
        public DataTable GetDtWHMonthly(DbControl dbControl, HashMap map, DataRow dRowGrid)
        {
            // The monthly key uses the map's working_year_month_cutoff_date, not
            // WORKING_YEAR_MONTH.
            var param = GetSqlParametersForWHMonthly(map, dRowGrid, SqlTypeEnum.Select);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectWHMonthly();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 異なる workinghistory_stamps_month_cutoffdate を取得する
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="workingYearMonthCutoffDateNext"></param>
        /// <param name="dRowGrid"></param>
        /// <returns>workinghistory_stamps_month_cutoffdateもしくは、workinghistory_stamps_supple</returns>
        public DataTable GetDtWHMonthlyForNext(DbControl dbControl, HashMap map, string workingYearMonthCutoffDateNext, DataRow dRowGrid)
        {
            // Runs the same SELECT as GetDtWHMonthly, but the cutoff date comes from the argument
            // instead of the map, so callers can look up a different period for the same worker.
            var param = GetSqlParametersForWHMonthlyForNext(map, workingYearMonthCutoffDateNext, dRowGrid);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlSelectWHMonthly();
            return dbControl.QuerySelect(strSql, param.ToArray());
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 作業履歴月毎集計をUpdateする
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRowGrid">通知変更・実績変更から 取得したBgWorkingHistory</param>
        /// <param name="drWHMonthlyOrg">変更前 作業履歴集計テーブルのDt</param>
        /// <param name="hasInputTypeCcusType1">入力区分：ccusインポートがあるか</param>
        public void UpdateWHMonthly(DbControl dbControl, HashMap map, DataRow dRowGrid, DataRow drWHMonthlyOrg, bool hasInputTypeCcusType1)
        {
            // hasInputTypeCcusType1 selects both the @inputtype value and the SQL variant, so the
            // two must stay consistent.
            var param = GetSqlParametersForWHMonthly(map, dRowGrid, SqlTypeEnum.Update, hasInputTypeCcusType1, drWHMonthlyOrg);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlUpdateWHMonthly(hasInputTypeCcusType1);
            dbControl.ExecuteQueryOne(strSql, param.ToArray());

            // After the monthly update, the import flag is updated through the shared overload
            // with the same keys and the row's worker code.
            UpdateCcusWorkingHistoryImportFlg(dbControl, dRowGrid, map);
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 作業履歴集計表 Insert
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRowGrid">通知変更・実績変更から 取得したBgWorkingHistory</param>
        /// <param name="newRowNo">Row番号を取得する</param>
        /// <param name="workerInfo">Wokerから 取得したデータ</param>
        /// <param name="hasInputTypeCcusType1">入力区分：ccusインポートがあるか</param>
        public void InsertWHMonthly(DbControl dbControl, HashMap map, DataRow dRowGrid, int newRowNo, WorkerInfo workerInfo, bool hasInputTypeCcusType1)
        {
            // Unlike UpdateWHMonthly, no separate flag update follows; the insert parameters
            // already carry the import flag value.
            var param = GetSqlParametersForWHMonthly(map, dRowGrid, SqlTypeEnum.Insert, hasInputTypeCcusType1, null, newRowNo, workerInfo);
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlInsertWHMonthly();
            dbControl.ExecuteQueryOne(strSql, param.ToArray());
        }

        /// <summary>
        /// [工事履歴登録] 画面に表示しているデータ(Grid)をCSVファイルに出力する。
        /// </summary>
        /// <param name="dtFromGrid">表示DataTable</param>
        /// <param name="CSVFromGridFullPath">CSVファイル出力パス</param>
        /// <returns>0:Success</returns>
        public int CreateCSVFileFromGrid(DataTable dtFromGrid, string CSVFromGridFullPath)
        {
            // Returns 0 on success, or ErrorCode_2006 for every handled write or access failure.
            const int iSuccess = 0;
            int iErrorCode = iSuccess;
            try
            {
            // The StreamWriter opens in append mode, so writing to an existing path adds another
            // title row and the data after the current contents. The outer try catches failures
            // while opening the file, before any writer exists.
            using (var csv = new CsvWriter(new StreamWriter(CSVFromGridFullPath, true, Encoding.GetEncoding("shift_jis"))))
            {
                try
                {
                    // The writer configuration is set before the first field is written, so every
                    // value is quoted.
                    csv.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    csv.Configuration.QuoteAllFields = true;

                    // 項目名出力
                    foreach (DataColumn dcol in dtFromGrid.Columns)
                    {
                        // Column names form the title row, in the table's column order.
                        csv.WriteField(dcol.ColumnName);
                    }
                    csv.NextRecord();

                    // データ出力
                    foreach (DataRow row in dtFromGrid.Rows)
                    {
                        // Values are written by index, so they line up with the title row above.
                        for (int i = 0; i < dtFromGrid.Columns.Count; i++)
                        {
                            csv.WriteField(row[i]);
                        }
                        csv.NextRecord();
                    }
                    // Returning inside the using block still disposes the writer, which flushes
                    // the data to the file.
                    return iErrorCode;
                }
                catch (UnauthorizedAccessException)
                {
                    // Access and writer errors raised during writing map to the same code as
                    // errors raised while opening.
                    csv.Dispose();
                    iErrorCode = (int)EnumErrorMessageCode.ErrorCode_2006;
                    return iErrorCode;
                }
                catch (CsvWriterException)
                {
                    csv.Dispose();
                    iErrorCode = (int)EnumErrorMessageCode.ErrorCode_2006;
                    return iErrorCode;
                }
            }
            }
            catch (UnauthorizedAccessException)
            {
                // Access denied while opening the file, for example on a read-only path.
                iErrorCode = (int)EnumErrorMessageCode.ErrorCode_2006;
                return iErrorCode;
            }
            catch (IOException)
            {
                // Any other I/O failure while opening, such as a locked file or missing folder,
                // also maps to ErrorCode_2006.
                iErrorCode = (int)EnumErrorMessageCode.ErrorCode_2006;
                return iErrorCode;
            }
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 行番号が最大の Workinghistory_stamps_hibetsu しiTableを取得する。
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRow"></param>
        /// <returns>行番号</returns>
        public int GetNextRowNumberOnDaily(DbControl dbControl, HashMap map, DataRow dRow)
        {
            // The method returns the highest existing row_number, or 0 when the query returns no
            // rows; it does not add one. The Insert parameter set is used here without workerInfo,
            // so the name parameters are null.
            int iRownumber = 0;
            var param = GetSqlParametersForWorkingHistory(map, dRow, SqlTypeEnum.Insert);
            string strSql = WorkingHistoryFormSql.GetSqlMaxRowNumberOnDaily();
            DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());
            if (dt.Rows.Count == 0)
            {
                return iRownumber;
            }
            // row_number goes through Util.DbNullToZero, so a NULL value is not converted directly
            // to int.
            iRownumber = Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return iRownumber;
        }

        /// <summary>
        /// [日次管理就業履歴データ作成] 行番号が最大の Workinghistory_stamps_month し集計表を取得する。
        /// </summary>
        /// <param name="dbControl">このメソッドで使用するSqlite接続コントローラ</param>
        /// <param name="map">HashMap</param>
        /// <param name="dRow"></param>
        /// <returns>行番号</returns>
        public int GetNextRowNumberOnMonthly(DbControl dbControl, HashMap map, DataRow dRow)
        {
            // 最大の行番号
            int iRownumber = 0;
            // The Insert parameter set is built with hasInputTypeCcusType1 left false. Only the
            // key values matter for the max query, but the full list is bound.
            var param = GetSqlParametersForWHMonthly(map, dRow, SqlTypeEnum.Insert);
            string strSql = WorkingHistoryFormSql.GetSqlMaxRowNumberOnMonthly();
            DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());
            if (dt.Rows.Count == 0)
            {
                return iRownumber;
            }
            iRownumber = Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return iRownumber;
        }

        /// <summary>
        /// [工事履歴登録] 年月日で指定した日付から１の数を取得する。
        /// 立場上限集計は現場単位（現場でトップ共済契約者番号）だが、
        /// 集計用にトップ共済契約者番号は考慮しない
        /// 別途、現場＆工場都度の取込月のデータは複数取込不可
        /// 補足： trans_af_06_company_child.php? を参照
        /// </summary>
        public int GetTotalStampsWorkingHistory(DbControl dbControl, HashMap map, WorkerInfo workerInfo, string workingyearmonth, int startDay, int endDay)
        {
            // The construction owner's codes (not the own codes) and the worker code scope the
            // count to one worker, one construction and one month.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@workingyearmonth", workingyearmonth),
                new SQLiteParameter("@kyosaiworkercode", workerInfo.Kyosai_worker_code)
            };

            int cnt = 0;
            // startDay and endDay are passed into the SQL builder rather than bound as parameters,
            // so the range is part of the SQL text.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlCountTotalStampsWorkingHistory(startDay, endDay);
            DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());
            if (dt.Rows.Count == 0)
            {
                return cnt;
            }
            // The first column of the first row is parsed as an int; an empty table returns 0
            // before this point.
            return Int32.Parse(dt.Rows[0][0].ToString());
        }

        /// <summary>
        /// [工事履歴登録] 年月日で指定した期間に入力区分(CCUS)のデータがあるかを判定する。
        /// 立場上限集計は現場単位（現場でトップ共済契約者番号）だが、
        /// 集計用にトップ共済契約者番号は考慮しない
        /// 別途、現場＆工場都度の取込月のデータは複数取込不可
        /// 補足： trans_af_06_company_child.php? を参照
        /// </summary>
        public bool GetHasInputTypeCcusType1(DbControl dbControl, HashMap map, WorkerInfo workerInfo, string workingyearmonth, int startDay, int endDay)
        {
            // The parameters match GetTotalStampsWorkingHistory, so both checks look at the same
            // worker, construction and month.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@workingyearmonth", workingyearmonth),
                new SQLiteParameter("@kyosaiworkercode", workerInfo.Kyosai_worker_code)
            };

            // The day range goes into the SQL text, as in the count query.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlHasInputTypeCcusType1(startDay, endDay);
            DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());
            // The presence of any row is the whole result; the column values are ignored.
            return (0 < dt.Rows.Count);
        }
        
        /// <summary>
        /// 2-7 自社の集計テーブルの更新
        /// trans_af_06_company_child.php? を参照
        /// </summary>
        public void UpsertWHMonthly(DbControl dbControl, HashMap map, DataRow dRowGrid, WorkerInfo workerInfo, string working_year_month_cutoff_date, int totalstamps, bool hasInputTypeCcusType1)
        {
            // update
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@workingyearmonthcutoffdate", working_year_month_cutoff_date),
                new SQLiteParameter("@kyosaiworkercode", workerInfo.Kyosai_worker_code),
                new SQLiteParameter("@inputtype", (!hasInputTypeCcusType1) ? "1" : "2"), //ccusが初めての場合1（ccsが登録できない場合）
                new SQLiteParameter("@totalstamps", totalstamps),
                new SQLiteParameter("@registereduser", map.Get("registered_user")),
                new SQLiteParameter("@registeredAt", map.Get("registered_at")),
                new SQLiteParameter("@updateduser", map.Get("updated_user")),
                new SQLiteParameter("@updatedAt", map.Get("updated_at"))
            };

            // The update is tried first, and its affected-row count decides whether an insert is
            // needed.
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlUpdateTotalStampsWHMonthly(hasInputTypeCcusType1);
            int cnt = dbControl.ExecuteQueryOne(strSql, param.ToArray());
            // Zero updated rows means no monthly row exists yet for this construction, cutoff date
            // and worker, so one is inserted with the same key values.
            if (cnt == 0)
            {
                // The hierarchy codes are added only on this path, because the insert and the max
                // query below need them and the update did not.
                param.Add(new SQLiteParameter("@firstkyosaikeiyakucode", map.Get("first_kyosai_keiyaku_code")));
                param.Add(new SQLiteParameter("@firstbranchcode", map.Get("first_branch_code")));
                param.Add(new SQLiteParameter("@upperkyosaikeiyakucode", map.Get("upper_kyosai_keiyaku_code")));
                param.Add(new SQLiteParameter("@upperbranchcode", map.Get("upper_branch_code")));
                param.Add(new SQLiteParameter("@ownkyosaikeiyakucode", map.Get("own_kyosai_keiyaku_code")));
                param.Add(new SQLiteParameter("@ownbranchcode", map.Get("own_branch_code")));
                param.Add(new SQLiteParameter("@receiverkyosaikeiyakucode", map.Get("receiver_kyosai_keiyaku_code")));
                param.Add(new SQLiteParameter("@receiverbranchcode", map.Get("receiver_branch_code")));
                param.Add(new SQLiteParameter("@reporterkyosaikeiyakucode", map.Get("ReporterKyosaiKeiyakuCode")));
                param.Add(new SQLiteParameter("@reporterbranchcode", map.Get("ReporterBranchCode")));
                param.Add(new SQLiteParameter("@technicianid", DataRowExtensions.Field<string>(dRowGrid, "technician_id")));

                // 行番号の最大値を取得
                strSql = WorkingHistoryFormSql.GetSqlMaxRowNumberOnMonthly();
                // The max query runs with the full parameter list, including the technician ID
                // just added.
                DataTable dt = dbControl.QuerySelect(strSql, param.ToArray());
                // The new row number is the current maximum plus one: a maximum of 3 gives 4, and
                // a NULL maximum read as 0 gives 1.
                int maxRowNumber = Util.DbNullToZero(dt.Rows[0]["row_number"]) + 1;

                // Worker names come from workerInfo; the three additional text columns are written
                // as NULL.
                param.Add(new SQLiteParameter("@rownumber", maxRowNumber));
                param.Add(new SQLiteParameter("@lastname", workerInfo.Last_name));
                param.Add(new SQLiteParameter("@firstname", workerInfo.First_name));
                param.Add(new SQLiteParameter("@additionaltext01", DBNull.Value));
                param.Add(new SQLiteParameter("@additionaltext02", DBNull.Value));
                param.Add(new SQLiteParameter("@additionaltext03", DBNull.Value));
                // Uses the same import flag literal that GetSqlParametersForWHMonthly sets on its
                // Insert path.
                param.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "1A"));

                // The insert uses the same SQL text as InsertWHMonthly, with totalstamps taken
                // from the argument.
                strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlInsertWHMonthly();
                dbControl.ExecuteQueryOne(strSql, param.ToArray());
            }
        }

        /// <summary>
        /// 内部技能者テーブルの共済契約者番号別_CCUS技能者IDの更新
        /// </summary>
        public void UpdateWorkerTechnicianId(DbControl dbControl, HashMap map, DataRow dRowGrid, WorkerInfo workerInfo)
        {
            // The own contract code is bound as @kyosaiKeiyakuCode, so the technician ID is stored
            // against the own company's record of this worker. The ID itself is taken from the
            // grid row.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@kyosaiWorkerCode", workerInfo.Kyosai_worker_code),
                new SQLiteParameter("@technician_id", DataRowExtensions.Field<string>(dRowGrid, "technician_id")),
                new SQLiteParameter("@updateduser", map.Get("updated_user"))
            };
            string strSql = CcusWorkingHistoryCsvImportFormSql.GetSqlUpdateWorkerTechnicianId();
            dbControl.ExecuteQueryOne(strSql, param.ToArray());
        }

        /// <summary>
        /// 3-34　CSVヘッダーのチェック << 3-13, チェック内容>> 文字列
        /// </summary>
        /// <param name="headerStringHeaderlist"></param>
        /// <returns></returns>
        private bool CheckCsvHeaderStringHeader(List<string> headerStringHeaderlist)
        {
            // The seven titles must match in count, order and exact characters. Nothing is
            // trimmed, so a title with extra spaces fails.
            var headerHeaderList = new List<string>
            {
                "帳票№",
                "帳票名",
                "対象期間",
                "出力日時",
                "出力者ID",
                "出力者名",
                "出力者立場"
            };

            // SequenceEqual compares ordinal string values element by element, and a length
            // difference also fails.
            return headerStringHeaderlist.SequenceEqual(headerHeaderList);
        }

        /// <summary>
        /// 3-34　CSVヘッダーのチェック << 3-38, チェック内容>> 文字列
        /// </summary>
        /// <param name="headerStringDataList"></param>
        /// <returns></returns>
        private bool CheckCsvHeaderStringData(List<string> headerStringDataList)
        {
            // Ninety titles: 20 descriptive columns (indexes 0–19), days 1–31 (20–50), the four
            // count titles again (51–54), days 1–31 again (55–85) and four work-content columns
            // (86–89). CheckCsvData reads by these indexes.
            var headerDataList = new List<string>
            {
                "所属事業者ＩＤ",
                "所属事業者名",
                "所属事業者_技能者の所属事業者と異なる場合",
                "所属事業者_建設業退職金共済制度共済契約者番号",
                "所属事業者_法人・個人区分",
                "技能者ＩＤ",
                "技能者名",
                "技能者名フリガナ",
                "技能者_建設業退職金共済制度被共済者番号",
                "元請事業者_事業者ID",
                "元請事業者_事業者名",
                "現場ID",
                "現場名",
                "工事名・工事内容",
                "工事種類名",
                "有害物の取り扱いの有無",
                "就業履歴数_計上・非計上",
                "就業履歴数_現場登録済（計上）",
                "就業履歴数_現場_登録済_現場未承認（非計上）",
                "就業履歴数_現場未登録_（非計上）",
                "1日",
                "2日",
                "3日",
                "4日",
                "5日",
                "6日",
                "7日",
                "8日",
                "9日",
                "10日",
                "11日",
                "12日",
                "13日",
                "14日",
                "15日",
                "16日",
                "17日",
                "18日",
                "19日",
                "20日",
                "21日",
                "22日",
                "23日",
                "24日",
                "25日",
                "26日",
                "27日",
                "28日",
                "29日",
                "30日",
                "31日",
                "就業履歴数_計上・非計上",
                "就業履歴数_現場登録済（計上）",
                "就業履歴数_現場_登録済_現場未承認（非計上）",
                "就業履歴数_現場未登録_（非計上）",
                "1日",
                "2日",
                "3日",
                "4日",
                "5日",
                "6日",
                "7日",
                "8日",
                "9日",
                "10日",
                "11日",
                "12日",
                "13日",
                "14日",
                "15日",
                "16日",
                "17日",
                "18日",
                "19日",
                "20日",
                "21日",
                "22日",
                "23日",
                "24日",
                "25日",
                "26日",
                "27日",
                "28日",
                "29日",
                "30日",
                "31日",
                "就業内容_職種",
                "就業内容_立場",
                "就業内容_作業内容",
                "就業内容_有害物質の取り扱い、有害業務への従事有無"
            };

            // The same exact, ordered comparison as for the first header row.
            return headerStringDataList.SequenceEqual(headerDataList);
        }

        /// <summary>
        /// 3-3　CSVヘッダーのチェック << 3-24, チェック内容>> ヘッダ部
        /// </summary>
        /// <returns></returns>
        private string CheckCsvHeader(List<string> dataList)
        {
            // Row 2 has already passed the seven-field check, so indexes 0 and 2 exist. Only these
            // two values are checked.
            var objHeaderDataRecord = new HeaderData { ReportNo = dataList[0].Trim(), TargetTerm = dataList[2].Trim() };
            
            // 帳票No
            if (objHeaderDataRecord.ReportNo != "2-4")
            {
                // The report number must match exactly after trimming.
                return "W0229";
            }

            // 対象期間
            if (string.IsNullOrEmpty(objHeaderDataRecord.TargetTerm.Trim()))
            {
                // An empty or blank target term is rejected before the format check.
                return "W0230";
            }

            // The month must be 01–12 after four digits and a hyphen: "2023-06" passes, while
            // "2023-6" and "2023-13" fail. Only the start is anchored, so text after the month
            // does not fail this check.
            if (!Regex.IsMatch(objHeaderDataRecord.TargetTerm, "^[0-9]{4}-(0[1-9]|1[0-2])"))
            {
                return "W0237";
            }

            // 工事期間の確認
            DateTime? cstStrtDate = Util.FormatDateTimeFromString(_objCurrentCond.SelectedConstructionStartingDate);
            DateTime? cstEndDate = Util.FormatDateTimeFromString(_objCurrentCond.SelectedConstructionCompletionDate);
            // The first day of the target month is built by removing hyphens and adding "01":
            // "2023-06" becomes "20230601".
            DateTime? cstTarget = Util.FormatDateTimeFromString(objHeaderDataRecord.TargetTerm.Replace("-", "") + "01");

            // 工事履歴関連期間外
            if (cstStrtDate.Value.ToString("yyyyMM").CompareTo(cstTarget.Value.ToString("yyyyMM")) > 0)
            {
                return "W0239";
            }

            // Without a completion date the construction is treated as open-ended, and only the
            // start bound applies.
            if (cstEndDate.HasValue)
            {
                if (cstTarget.Value.ToString("yyyyMM").CompareTo(cstEndDate.Value.ToString("yyyyMM")) > 0)
                {
                    return "W0239";
                }
            }

            // 未来日入力がある場合はエラー
            DateTime serverDateTime = DateTime.Now;
            // The local clock is compared by month only, so the current month is accepted and any
            // later month is rejected.
            if (cstTarget.Value.ToString("yyyyMM").CompareTo(serverDateTime.ToString("yyyyMM")) > 0)
            {
                return "W0194";
            }
            
            // WorkingYearMonth is set only after every check passes, using the trimmed target term
            // exactly as read.
            WorkingYearMonth = objHeaderDataRecord.TargetTerm;

            return string.Empty;
        }

        /// <summary>
        /// 3-3　CSVヘッダーのチェック << 3-43, チェック内容>>
        /// </summary>
        /// <returns></returns>
        private string CheckCsvData(List<string> dataList)
        {
            // 明細データ追加
            var objCsvData = new CcusWorkingHistoryCsvData
            {
                AffiliationCompanyId = dataList[0].Trim(),
                AffiliationCompanyName = dataList[1].Trim(),
                AffiliationCompanyKentaikyoKyosaiWorkerCode = dataList[3].Trim(),
                TechnicianId = dataList[5].Trim(),
                TechnicianName = dataList[6].Trim(),
                TechnicianNameKana = dataList[7].Trim(),
                TechnicianKentaikyoKyosaiWorkerCode = dataList[8].Trim(),
                PrimeContractorCompanyCompanyId = dataList[9].Trim(),
                PrimeContractorCompanyCompanyName = dataList[10].Trim(),
                SiteId = dataList[11].Trim(),
                SiteName = dataList[12].Trim(),
                WorkingHistoryCountFieldRegistered = dataList[17].Trim(),
                Date_01 = dataList[20].Trim(),
                Date_02 = dataList[21].Trim(),
                Date_03 = dataList[22].Trim(),
                Date_04 = dataList[23].Trim(),
                Date_05 = dataList[24].Trim(),
                Date_06 = dataList[25].Trim(),
                Date_07 = dataList[26].Trim(),
                Date_08 = dataList[27].Trim(),
                Date_09 = dataList[28].Trim(),
                Date_10 = dataList[29].Trim(),
                Date_11 = dataList[30].Trim(),
                Date_12 = dataList[31].Trim(),
                Date_13 = dataList[32].Trim(),
                Date_14 = dataList[33].Trim(),
                Date_15 = dataList[34].Trim(),
                Date_16 = dataList[35].Trim(),
                Date_17 = dataList[36].Trim(),
                Date_18 = dataList[37].Trim(),
                Date_19 = dataList[38].Trim(),
                Date_20 = dataList[39].Trim(),
                Date_21 = dataList[40].Trim(),
                Date_22 = dataList[41].Trim(),
                Date_23 = dataList[42].Trim(),
                Date_24 = dataList[43].Trim(),
                Date_25 = dataList[44].Trim(),
                Date_26 = dataList[45].Trim(),
                Date_27 = dataList[46].Trim(),
                Date_28 = dataList[47].Trim(),
                Date_29 = dataList[48].Trim(),
                Date_30 = dataList[49].Trim(),
                Date_31 = dataList[50].Trim()
            };

            // Rows are added in file order, which becomes their seq_no order in InsertTempTable.
            CcusWorkingHistoryCsvDataList.Add(objCsvData);

            // No field is validated here, so every 90-field detail row is accepted.
            return string.Empty;
        }
        
        private List<SQLiteParameter> GetSqlParametersHeaderForInsert(HashMap map, string importDate)
        {
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@importdate", importDate),
                new SQLiteParameter("@kyosaikeiyakucode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@branchcode", map.Get("own_branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@siteid", map.Get("site_id")),
                new SQLiteParameter("@firstkyosaikeiyakucode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstbranchcode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperkyosaikeiyakucode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperbranchcode", map.Get("upper_branch_code")),
                new SQLiteParameter("@reporterkyosaikeiyakucode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterbranchcode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@workingyearmonth", map.Get("WORKING_YEAR_MONTH")),
                new SQLiteParameter("@constructionname", map.Get("construction_name")),
                new SQLiteParameter("@primecompanyname", map.Get("PrimeCompanyName")),
                new SQLiteParameter("@firstcompanyname", map.Get("FirstCompanyName")),
                new SQLiteParameter("@uppercompanyname", map.Get("upper_company_name")),
                new SQLiteParameter("@reportercompanyname", map.Get("reporter_company_name")),
                new SQLiteParameter("@foldername", map.Get("FOLDER_NAME")),
                new SQLiteParameter("@filename", map.Get("FILE_NAME"))
            };

            return param;
        }

        /// <summary>
        /// import_detail を取得する
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="importDate"></param>
        /// <param name="seqno"></param>
        /// <returns></returns>
        private List<SQLiteParameter> GetSqlParametersDetailForInsert(CcusWorkingHistoryCsvData csv, string importDate, int seqno)
        {
            // Field 3 of the CSV becomes @kyosaikeiyakucode. The technician's worker code fills
            // both @kyosaiworkercode and @importkyosaiworkercode. The summary count is bound as
            // the raw CSV text.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@importdate", importDate),
                new SQLiteParameter("@seqno", seqno.ToString()),
                new SQLiteParameter("@primebusinessid", csv.PrimeContractorCompanyCompanyId),
                new SQLiteParameter("@primebusinessname", csv.PrimeContractorCompanyCompanyName),
                new SQLiteParameter("@siteid", csv.SiteId),
                new SQLiteParameter("@sitename", csv.SiteName),
                new SQLiteParameter("@kyosaikeiyakucode", csv.AffiliationCompanyKentaikyoKyosaiWorkerCode),
                new SQLiteParameter("@businessid", csv.AffiliationCompanyId),
                new SQLiteParameter("@businessname", csv.AffiliationCompanyName),
                new SQLiteParameter("@kyosaiworkercode", csv.TechnicianKentaikyoKyosaiWorkerCode),
                new SQLiteParameter("@technicianid", csv.TechnicianId),
                new SQLiteParameter("@technicianname", csv.TechnicianName),
                new SQLiteParameter("@techniciannamekana", csv.TechnicianNameKana),
                new SQLiteParameter("@importkyosaiworkercode", csv.TechnicianKentaikyoKyosaiWorkerCode),
                new SQLiteParameter("@summarystamps", csv.WorkingHistoryCountFieldRegistered),
                new SQLiteParameter("@date01stamps", (!string.IsNullOrEmpty(csv.Date_01)) ? "1" : "0"),
                new SQLiteParameter("@date02stamps", (!string.IsNullOrEmpty(csv.Date_02)) ? "1" : "0"),
                new SQLiteParameter("@date03stamps", (!string.IsNullOrEmpty(csv.Date_03)) ? "1" : "0"),
                new SQLiteParameter("@date04stamps", (!string.IsNullOrEmpty(csv.Date_04)) ? "1" : "0"),
                new SQLiteParameter("@date05stamps", (!string.IsNullOrEmpty(csv.Date_05)) ? "1" : "0"),
                new SQLiteParameter("@date06stamps", (!string.IsNullOrEmpty(csv.Date_06)) ? "1" : "0"),
                new SQLiteParameter("@date07stamps", (!string.IsNullOrEmpty(csv.Date_07)) ? "1" : "0"),
                new SQLiteParameter("@date08stamps", (!string.IsNullOrEmpty(csv.Date_08)) ? "1" : "0"),
                new SQLiteParameter("@date09stamps", (!string.IsNullOrEmpty(csv.Date_09)) ? "1" : "0"),
                new SQLiteParameter("@date10stamps", (!string.IsNullOrEmpty(csv.Date_10)) ? "1" : "0"),
                new SQLiteParameter("@date11stamps", (!string.IsNullOrEmpty(csv.Date_11)) ? "1" : "0"),
                new SQLiteParameter("@date12stamps", (!string.IsNullOrEmpty(csv.Date_12)) ? "1" : "0"),
                new SQLiteParameter("@date13stamps", (!string.IsNullOrEmpty(csv.Date_13)) ? "1" : "0"),
                new SQLiteParameter("@date14stamps", (!string.IsNullOrEmpty(csv.Date_14)) ? "1" : "0"),
                new SQLiteParameter("@date15stamps", (!string.IsNullOrEmpty(csv.Date_15)) ? "1" : "0"),
                new SQLiteParameter("@date16stamps", (!string.IsNullOrEmpty(csv.Date_16)) ? "1" : "0"),
                new SQLiteParameter("@date17stamps", (!string.IsNullOrEmpty(csv.Date_17)) ? "1" : "0"),
                new SQLiteParameter("@date18stamps", (!string.IsNullOrEmpty(csv.Date_18)) ? "1" : "0"),
                new SQLiteParameter("@date19stamps", (!string.IsNullOrEmpty(csv.Date_19)) ? "1" : "0"),
                new SQLiteParameter("@date20stamps", (!string.IsNullOrEmpty(csv.Date_20)) ? "1" : "0"),
                new SQLiteParameter("@date21stamps", (!string.IsNullOrEmpty(csv.Date_21)) ? "1" : "0"),
                new SQLiteParameter("@date22stamps", (!string.IsNullOrEmpty(csv.Date_22)) ? "1" : "0"),
                new SQLiteParameter("@date23stamps", (!string.IsNullOrEmpty(csv.Date_23)) ? "1" : "0"),
                new SQLiteParameter("@date24stamps", (!string.IsNullOrEmpty(csv.Date_24)) ? "1" : "0"),
                new SQLiteParameter("@date25stamps", (!string.IsNullOrEmpty(csv.Date_25)) ? "1" : "0"),
                new SQLiteParameter("@date26stamps", (!string.IsNullOrEmpty(csv.Date_26)) ? "1" : "0"),
                new SQLiteParameter("@date27stamps", (!string.IsNullOrEmpty(csv.Date_27)) ? "1" : "0"),
                new SQLiteParameter("@date28stamps", (!string.IsNullOrEmpty(csv.Date_28)) ? "1" : "0"),
                new SQLiteParameter("@date29stamps", (!string.IsNullOrEmpty(csv.Date_29)) ? "1" : "0"),
                new SQLiteParameter("@date30stamps", (!string.IsNullOrEmpty(csv.Date_30)) ? "1" : "0"),
                new SQLiteParameter("@date31stamps", (!string.IsNullOrEmpty(csv.Date_31)) ? "1" : "0"),
                new SQLiteParameter("@importwhether", "1")
            };

            return param;
        }
        
        /// <summary>
        /// All three values use ToString, so DBNull cells become empty strings and will not match
        /// stored keys.
        /// </summary>
        private List<SQLiteParameter> GetSqlParametersDetailForUpdate(DataRow dRow)
        {
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@importdate", dRow["import_date"].ToString()),
                new SQLiteParameter("@seqno", dRow["seq_no"].ToString()),
                new SQLiteParameter("@kyosaiworkercode", dRow["kyosai_worker_code"].ToString())
            };

            return param;
        }

        /// <summary>
        /// 「working_history_stamps_hibetsu」
        /// </summary>
        /// <param name="map"></param>
        /// <param name="dRowGrid"></param>
        /// <param name="sqlType"></param>
        /// <param name="drWorkingHistoryOrg"></param>
        /// <param name="newRowNo"></param>
        /// <param name="workerInfo"></param>
        /// <returns></returns>
        private List<SQLiteParameter> GetSqlParametersForWorkingHistory(HashMap map, DataRow dRowGrid, SqlTypeEnum sqlType, DataRow drWorkingHistoryOrg = null, int newRowNo = 0, WorkerInfo workerInfo = null)
        {
            // These five values form the key of a daily row. The year-month comes from
            // WORKING_YEAR_MONTH, and the worker code comes from the grid row as a string.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@workingyearmonth", map.Get("WORKING_YEAR_MONTH")),
                new SQLiteParameter("@kyosaiworkercode", DataRowExtensions.Field<string>(dRowGrid, "kyosai_worker_code"))
            };

            // Select needs only the key, so it returns before any hierarchy, stamp or audit
            // parameters are added.
            if (sqlType == SqlTypeEnum.Select)
            {
                return param;
            }

            // The hierarchy codes from the first, upper, own, receiver and reporter levels are
            // added for both update and insert.
            param.Add(new SQLiteParameter("@firstkyosaikeiyakucode", map.Get("first_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@firstbranchcode", map.Get("first_branch_code")));
            param.Add(new SQLiteParameter("@upperkyosaikeiyakucode", map.Get("upper_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@upperbranchcode", map.Get("upper_branch_code")));
            param.Add(new SQLiteParameter("@ownkyosaikeiyakucode", map.Get("own_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@ownbranchcode", map.Get("own_branch_code")));
            param.Add(new SQLiteParameter("@receiverkyosaikeiyakucode", map.Get("receiver_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@receiverbranchcode", map.Get("receiver_branch_code")));
            param.Add(new SQLiteParameter("@reporterkyosaikeiyakucode", map.Get("ReporterKyosaiKeiyakuCode")));
            param.Add(new SQLiteParameter("@reporterbranchcode", map.Get("ReporterBranchCode")));
            param.Add(new SQLiteParameter("@technicianid", DataRowExtensions.Field<string>(dRowGrid, "technician_id")));
            // Two parameters per day: @dateNN copies the grid's date_NN_stamps text, and
            // @dateNNinputtype is "2" when that text is "1", otherwise empty. For example,
            // date_05_stamps "1" gives "1" and "2", while "0" gives "0" and "".
            for (int i = 1; i <= 31; i++)
            {
                param.Add(new SQLiteParameter(string.Format("@date{0:D2}", i), dRowGrid[string.Format("date_{0:D2}_stamps", i)].ToString()));
                param.Add(new SQLiteParameter(string.Format("@date{0:D2}inputtype", i), dRowGrid[string.Format("date_{0:D2}_stamps", i)].ToString() == "1" ? "2" : string.Empty));
            }

            // Audit fields are copied from the map for both update and insert.
            param.Add(new SQLiteParameter("@registereduser", map.Get("registered_user")));
            param.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
            param.Add(new SQLiteParameter("@updateduser", map.Get("updated_user")));
            param.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));

            if (sqlType == SqlTypeEnum.Update) // UPDATE
            {
                // Update targets the existing row through its original row_number, which must be a
                // long in that row.
                param.Add(new SQLiteParameter("@rownumber", DataRowExtensions.Field<long>(drWorkingHistoryOrg, "row_number")));
            }
            else // INSERT
            {
                // Insert uses the caller's new row number. The ?. operator lets workerInfo be
                // null, as in GetNextRowNumberOnDaily, in which case both names are bound as null.
                param.Add(new SQLiteParameter("@rownumber", newRowNo));
                param.Add(new SQLiteParameter("@lastname", workerInfo?.Last_name));
                param.Add(new SQLiteParameter("@firstname", workerInfo?.First_name));
                // The additional text columns are always inserted as NULL.
                param.Add(new SQLiteParameter("@additionaltext01", DBNull.Value));
                param.Add(new SQLiteParameter("@additionaltext02", DBNull.Value));
                param.Add(new SQLiteParameter("@additionaltext03", DBNull.Value));
            }

            return param;
        }

        /// <summary>
        /// 「working_history_stamps_month」
        /// </summary>
        /// <param name="map"></param>
        /// <param name="dRowGrid"></param>
        /// <param name="sqlType"></param>
        /// <param name="hasInputTypeCcusType1"></param>
        /// <param name="drWHMonthlyOrg"></param>
        /// <param name="newRowNo"></param>
        /// <param name="workerInfo"></param>
        /// <returns></returns>
        private List<SQLiteParameter> GetSqlParametersForWHMonthly(HashMap map, DataRow dRowGrid, SqlTypeEnum sqlType, bool hasInputTypeCcusType1 = false, DataRow drWHMonthlyOrg = null, int newRowNo = 0, WorkerInfo workerInfo = null)
        {
            // The monthly key uses working_year_month_cutoff_date instead of the daily table's
            // WORKING_YEAR_MONTH.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@workingyearmonthcutoffdate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@kyosaiworkercode", DataRowExtensions.Field<string>(dRowGrid, "kyosai_worker_code"))
            };

            // Select returns only the key, just as in the daily builder.
            if (sqlType == SqlTypeEnum.Select)
            {
                return param;
            }
            
            param.Add(new SQLiteParameter("@firstkyosaikeiyakucode", map.Get("first_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@firstbranchcode", map.Get("first_branch_code")));
            param.Add(new SQLiteParameter("@upperkyosaikeiyakucode", map.Get("upper_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@upperbranchcode", map.Get("upper_branch_code")));
            param.Add(new SQLiteParameter("@ownkyosaikeiyakucode", map.Get("own_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@ownbranchcode", map.Get("own_branch_code")));
            param.Add(new SQLiteParameter("@receiverkyosaikeiyakucode", map.Get("receiver_kyosai_keiyaku_code")));
            param.Add(new SQLiteParameter("@receiverbranchcode", map.Get("receiver_branch_code")));
            param.Add(new SQLiteParameter("@reporterkyosaikeiyakucode", map.Get("ReporterKyosaiKeiyakuCode")));
            param.Add(new SQLiteParameter("@reporterbranchcode", map.Get("ReporterBranchCode")));
            param.Add(new SQLiteParameter("@registereduser", map.Get("registered_user")));
            param.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
            param.Add(new SQLiteParameter("@updateduser", map.Get("updated_user")));
            param.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));
            param.Add(new SQLiteParameter("@technicianid", DataRowExtensions.Field<string>(dRowGrid, "technician_id")));
            // The input type is "1" when the period has no CCUS-type input yet and "2" when it
            // already has some.
            param.Add(new SQLiteParameter("@inputtype", (!hasInputTypeCcusType1) ? "1" : "2")); //ccusが初めて登録する場合「１」指定

            if (sqlType == SqlTypeEnum.Update) // UPDATE
            {
                param.Add(new SQLiteParameter("@rownumber", DataRowExtensions.Field<long>(drWHMonthlyOrg, "row_number")));
                // The updated total is the grid's summary_stamps plus the original row's
                // adjustment_days: 12 plus 2 gives 14, and a NULL adjustment adds 0.
                // summary_stamps must be stored as a long.
                param.Add(new SQLiteParameter("@totalstamps", DataRowExtensions.Field<long>(dRowGrid, "summary_stamps") + Util.DbNullToZero(drWHMonthlyOrg["adjustment_days"])));
            }
            else // INSERT
            {
                // A new row has no earlier adjustment, so its total is the grid's summary_stamps
                // alone.
                param.Add(new SQLiteParameter("@rownumber", newRowNo));
                param.Add(new SQLiteParameter("@lastname", workerInfo?.Last_name));
                param.Add(new SQLiteParameter("@firstname", workerInfo?.First_name));
                param.Add(new SQLiteParameter("@totalstamps", DataRowExtensions.Field<long>(dRowGrid, "summary_stamps")));
                param.Add(new SQLiteParameter("@additionaltext01", DBNull.Value));
                param.Add(new SQLiteParameter("@additionaltext02", DBNull.Value));
                param.Add(new SQLiteParameter("@additionaltext03", DBNull.Value));
                // Only the insert path sets the import flag; updates change it through
                // UpdateCcusWorkingHistoryImportFlg instead.
                param.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "1A"));
            }

            return param;
        }

        /// <summary>
        /// 「working_history_stamps_monthを取得する」
        /// </summary>
        /// <param name="map"></param>
        /// <param name="workingYearMonthCutoffDateNext"></param>
        /// <param name="dRowGrid"></param>
        /// <returns></returns>
        private List<SQLiteParameter> GetSqlParametersForWHMonthlyForNext(HashMap map, string workingYearMonthCutoffDateNext, DataRow dRowGrid)
        {
            // The key matches the Select branch of GetSqlParametersForWHMonthly, except that the
            // cutoff date comes from the argument.
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructioncode", map.Get("construction_code")),
                new SQLiteParameter("@workingyearmonthcutoffdate", workingYearMonthCutoffDateNext),
                new SQLiteParameter("@kyosaiworkercode", DataRowExtensions.Field<string>(dRowGrid, "kyosai_worker_code"))
            };

            return param;
        }
        
        /// <summary>
        /// CCUS就業履歴認定DAO取込
        /// CcusWorkingHistoryInformationFormModel.cs UpdateCcusWorkingHistoryImportFlg() は部分的に利用
        /// </summary>
        /// <returns></returns>
        private void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl, DataRow row, HashMap hashMap)
        {
            // Builds a fresh criteria map holding the full hierarchy, the cutoff date and the
            // worker code. The shared overload then receives only what it needs, rather than the
            // caller's whole map.
            var checkCriteria = new HashMap();
            checkCriteria.Put("kyosai_keiyaku_code", hashMap.Get("kyosai_keiyaku_code"));
            checkCriteria.Put("branch_code", hashMap.Get("branch_code"));
            checkCriteria.Put("construction_code", hashMap.Get("construction_code"));
            checkCriteria.Put("first_kyosai_keiyaku_code", hashMap.Get("first_kyosai_keiyaku_code"));
            checkCriteria.Put("first_branch_code", hashMap.Get("first_branch_code"));
            checkCriteria.Put("upper_kyosai_keiyaku_code", hashMap.Get("upper_kyosai_keiyaku_code"));
            checkCriteria.Put("upper_branch_code", hashMap.Get("upper_branch_code"));
            checkCriteria.Put("own_kyosai_keiyaku_code", hashMap.Get("own_kyosai_keiyaku_code"));
            checkCriteria.Put("own_branch_code", hashMap.Get("own_branch_code"));
            checkCriteria.Put("receiver_kyosai_keiyaku_code", hashMap.Get("receiver_kyosai_keiyaku_code"));
            checkCriteria.Put("receiver_branch_code", hashMap.Get("receiver_branch_code"));
            checkCriteria.Put("ReporterKyosaiKeiyakuCode", hashMap.Get("ReporterKyosaiKeiyakuCode"));
            checkCriteria.Put("ReporterBranchCode", hashMap.Get("ReporterBranchCode"));
            checkCriteria.Put("working_year_month_cutoff_date", hashMap.Get("working_year_month_cutoff_date"));
            // The worker code is taken from the grid row, because the caller's map identifies the
            // construction and not the worker.
            checkCriteria.Put("kyosai_worker_code", DataRowExtensions.Field<string>(row, "kyosai_worker_code"));
            // The updater comes from the map's USER_NAME, not from updated_user as in the other
            // statements.
            checkCriteria.Put("updated_user", hashMap.Get("USER_NAME"));

            // Delegates to the overload that takes a criteria map and an action, naming the
            // CSV-import action so that overload chooses the matching flag handling.
            UpdateCcusWorkingHistoryImportFlg(dbControl, checkCriteria, CcusWorkingHistoryImportFlgUpdateAction.CcusWorkingHistoryCsvImport);
        }

        #endregion

        #region EnumType
        /// <summary>
        /// Chooses how much the parameter builders add: Select stops at the key, Update adds the
        /// original row_number, and Insert adds a new row number, names and NULL text columns.
        /// </summary>
        private enum SqlTypeEnum
        {
            Select,
            Update,
            Insert
        }
        #endregion
    }
}
