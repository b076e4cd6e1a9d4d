/*
 * Builds the working-history CSV for electronic application for one contract and construction.
 * ExecuteOutputCSVFileToDenshiWorkingHistory stores the database connection, then
 * OutputDenshiCsvOfWorkingHistory builds the file name from map values and queries a header table
 * and a statement table. It merges statement rows that repeat the same worker under the same pair
 * of contract codes, sets submission flags, writes the header rows as a new file and appends the
 * statement rows. In both query results the row at index 0 is left out of the numbering and
 * merging, which start at index 1, and the header flags go to row 1. Each step returns 0 or a
 * positive error code, and the first positive code ends the run.
 */
namespace RensaRix.Model.Ver2207
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using RensaRix.Common;
    using RensaRix.Define;
    using RensaRix.Model.Ver2207.Sql;
    using ManipulateCSV;
    using ManipulateCSV.DataMapper;
    using SqliteController;
    using BrisaTra;

    /// <summary>
    /// 17_未納共済組合員就労実績情報電子申請用帳票Model
    /// </summary>
    public class MikanyuContractorOutputDenshiWorkingHistoryInfoModel : BaseModel
    {
        /// <summary>
        /// Shared singleton that supplies the temporary directory passed to the CSV writer in the
        /// constructor.
        /// </summary>
        private CurrentCondition _currentCond = CurrentCondition.GetInstance();

        private const string PaperworkCommissioning = "1";//書類提出フラグ事務センター提出の有無

        private const string NotCommissionedAffairs = "0";//事務センター提出

        private const string CommissionedAffairs = "1";//事務センター提出以外

        /// <summary>
        /// Written into ext_05 of statement rows after the first when the header row has no
        /// kyosai_keiyaku_code.
        /// </summary>
        private const string NotCcus = "0";//CCUS未取得

        /// <summary>
        /// Set only by ExecuteOutputCSVFileToDenshiWorkingHistory, and both query methods read it,
        /// so that method must run before any query.
        /// </summary>
        private SqliteController.DbControl _dbControl;
        /// <summary>
        /// Created once per instance; PackCsvFileName is overwritten on each run before the two
        /// CreateCsvFile calls.
        /// </summary>
        private CsvManipulator _manupulateCsv;

        /// <summary>
        /// DEBUG対応(出力中にエラーがあったとしてもデータが出力されているかどうかの判定FLG)
        /// </summary>
        private bool _canCreateCsv = false;

        /// <summary>
        /// クラスの初期化
        /// </summary>
        /// <param name="charCode"></param>
        /// <param name="hasHeader"></param>
        /// <param name="quoteAllFields"></param>
        public MikanyuContractorOutputDenshiWorkingHistoryInfoModel(string charCode, bool hasHeader, bool quoteAllFields)
        {
            // CSV作成用クラス
            _manupulateCsv = new CsvManipulator(_currentCond.TemporaryDirectoryPath, charCode, hasHeader, quoteAllFields);
        }

        /// <summary>
        /// 就労実績情報電子申請用CSVを作成する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public int ExecuteOutputCSVFileToDenshiWorkingHistory(SqliteController.DbControl dbControl,
                                                               HashMap map)
        {
            int iResult = 0;

            // Stored before the output step because the query helpers read the connection from
            // this field rather than from a parameter.
            this._dbControl = dbControl;

            // 就労実績情報電子申請用 CSVファイルを作成
            int iCsvRes = OutputDenshiCsvOfWorkingHistory(map);

            // Only a positive code is passed on: 9002 from an empty header is returned, while 0 or
            // any negative value makes the method return 0.
            if (iResult < iCsvRes)
            {
                return iCsvRes;
            }

            return iResult;
        }

        /// <summary>
        /// DEBUG対応(出力中にエラーがあったとしてもデータが出力されているかどうかの判定FLG)
        /// </summary>
        /// <returns></returns>
        public bool CanCreateCsv()
        {
            return _canCreateCsv;
        }

        /// <summary>
        /// 就労実績情報電子申請用CSVを作成する
        /// </summary>
        /// <param name="map"></param>
        /// <returns>
        /// 0：成功
        /// 0以外：失敗
        /// </returns>
        private int OutputDenshiCsvOfWorkingHistory(HashMap map)
        {
            int iResult = 0;
            string vExportFileName = GetExportFileName(map);
            // The writer gets the full file name here, so both the new-file write and the append
            // below target the same file.
            _manupulateCsv.PackCsvFileName = vExportFileName + ExtensionCSV;

            // 出力用DTの宣言
            DataTable outputDenshiWorkingHistoryHeaderDT = new DataTable();
            DataTable outputDenshiWorkingHistoryStatementDT = new DataTable();

            // 2.ヘッダー取得
            int iGetHeaderRes = GetWorkingHistoryHeaderForDenshi(map, out outputDenshiWorkingHistoryHeaderDT);

            // Positive results are error codes (9004 from a failed query), so this comparison with
            // 0 forwards them unchanged.
            if (iResult < iGetHeaderRes)
            {
                return iGetHeaderRes;
            }

            // A count of exactly one means the query returned no rows past index 0, so the run
            // ends with ErrorNothingRecord (9002) before the statement query.
            if (outputDenshiWorkingHistoryHeaderDT.Rows.Count == 1)
            {
                iResult = ErrorNothingRecord;
                return iResult;
            }

            // 1.就労実績取得
            int iGetStateRes = GetDtWorkingHistoryStatementForDenshi(map, out outputDenshiWorkingHistoryStatementDT);

            if (iResult < iGetStateRes)
            {
                return iGetStateRes;
            }

            // 3.複数企業調整済建設業者の場合の同一作業員の集約
            int errorResult =0;
            // Merging happens before the flags are set, so the ext_03 check and the ext_05
            // clearing below see the merged rows. On 9005 or 9006 the table may already be partly
            // edited, but the code is returned and nothing is written.
            outputDenshiWorkingHistoryStatementDT = SummarySameKyosaiWorker(outputDenshiWorkingHistoryStatementDT, out errorResult);

            if(iResult < errorResult)
            {
                return errorResult;
            }

            // 4.HEADER情報に書類提出有無のセット
            DataRow rowHeader = outputDenshiWorkingHistoryHeaderDT.Rows[1];
            // 4-1.書類提出有無の事務センターチェック。詳細は08_【実施要領】事務センター電子申請連携ツール 実装方針資料 v3.00 第25回レビュー版.pdf
            // 同一共済契約にて複数のレコードがあるときは…一つでも書類提出区分が0かそれ以外で出力FLGが変わります
            var documentHandleRow = outputDenshiWorkingHistoryStatementDT.AsEnumerable().Where(entrusted => entrusted["ext_03"].ToString().Equals("1")).ToArray();
            if (documentHandleRow != null && documentHandleRow.Length >= 1)
            {
                // 1件あれば、書類提出有無の事務センターチェックを、事務センター提出以外とする
                rowHeader["ext_02"] = CommissionedAffairs;
            }
            else
            {
                // 0件であれば、書類提出有無の事務センターチェックを、事務センター提出とする
                rowHeader["ext_02"] = NotCommissionedAffairs;
            }
            // 5.詳細情報に建退共証紙購入実績の書類提出有無のセット
            bool clearFlg = true;
            // 建退共証紙購入実績の証紙枚数の書類提出有無チェック詳細は08_【実施要領】事務センター電子申請連携ツール 実装方針資料 v3.00 第25回レビュー版.pdf
            if (string.IsNullOrEmpty(rowHeader["kyosai_keiyaku_code"].ToString()))
            {
                // When the header's kyosai_keiyaku_code is empty, the first statement row keeps
                // its ext_05 and every later row gets "0". Rows with ext_05 "A", "B" and "C"
                // become "A", "0" and "0".
                foreach (DataRow row in outputDenshiWorkingHistoryStatementDT.Rows)
                {
                    // 初回は対象外
                    if (clearFlg)
                    {
                        clearFlg = false;
                    }
                    else
                    {
                        row["ext_05"] = NotCcus;
                    }
                }
            }

            List<WorkingHistoryDenshiReportCsv> objAdcap4OutputH17Csvs = new List<WorkingHistoryDenshiReportCsv>();
            // Header and statement rows map to the same CSV row type; each property takes the
            // value of the column with the same name.
            objAdcap4OutputH17Csvs = ConvertToList<WorkingHistoryDenshiReportCsv>(outputDenshiWorkingHistoryHeaderDT);

            List<WorkingHistoryDenshiReportCsv> objAdcap4OutputH171Csvs = new List<WorkingHistoryDenshiReportCsv>();
            objAdcap4OutputH171Csvs = ConvertToList<WorkingHistoryDenshiReportCsv>(outputDenshiWorkingHistoryStatementDT);
            // データ件数が0件の場合
            if (objAdcap4OutputH171Csvs.Count == 1)
            {
                return iResult;
            }

            // HEADER情報の出力
            int iResHeader = _manupulateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(objAdcap4OutputH17Csvs, ModeNew, false);

            if (iResult < iResHeader)
            {
                // The writer's code and the current stack trace are logged, and the writer's code
                // is returned as the result.
                NLogger.Error("CreateCsvFile0:" + iResHeader.ToString());
                NLogger.Error(Environment.StackTrace);
                return iResHeader;
            }

            // 就労実績情報（詳細情報）の出力
            int iResState = _manupulateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(objAdcap4OutputH171Csvs, ModeAdd, false);

            if (iResult < iResState)
            {
                NLogger.Error("CreateCsvFile1:" + iResState.ToString());
                NLogger.Error(Environment.StackTrace);
                return iResState;
            }

            // Reached only after both the header write and the statement write have returned a
            // non-positive code.
            _canCreateCsv = true;

            return iResult;
        }

        /// <summary>
        /// 就労実績情報ヘッダーを取得
        /// </summary>
        /// <param name="map"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetWorkingHistoryHeaderForDenshi(HashMap map, out DataTable objDataTable)
        {
            int iResult = 0;

            objDataTable = new DataTable();

            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // Header parameters come from the map: the primary contract and branch codes, the
            // construction code, file id, dates, creation stamp and the first contract and branch
            // codes. The SQL text from GetSQLWorkingHistoryReportHeader binds them by these names.
            lstParams = new SQLiteParameter[]{
                                              new SQLiteParameter("@kyosai_keiyaku_code",map.Get("primary_kyosai_keiyaku_code")),
                                              new SQLiteParameter("@branch_code",map.Get("primary_branch_code")),
                                              new SQLiteParameter("@construction_code",map.Get("construction_code")),
                                              new SQLiteParameter("@FileId",map.Get("file_id")), 
                                              new SQLiteParameter("@ReportingDate", map.Get("reporting_date")),
                                              new SQLiteParameter("@ReportStartDate",map.Get("REPORT_START_DATE")),
                                              new SQLiteParameter("@ReportEndDate",map.Get("REPORT_END_DATE")),
                                              new SQLiteParameter("@CreatedAt",map.Get("CREATED_AT")),
                                              new SQLiteParameter("@first_kyosai_keiyaku_code",map.Get("first_kyosai_keiyaku_code")),
                                              new SQLiteParameter("@first_branch_code",map.Get("first_branch_code"))
                                             };

            string sql = MikanyuContractorDenshiFileExportFormSql.GetSQLWorkingHistoryReportHeader();

            // Query failures come back as ErrorSqlite (9004); on failure objDataTable is the empty
            // table created in GetListFromSqlite.
            int iStRes = GetListFromSqlite(_dbControl, sql, lstParams, out objDataTable);

            if (iResult < iStRes)
            {
                return iStRes;
            }

            return iResult;
        }

        /// <summary>
        /// 就労実績を取得
        /// </summary>
        /// <param name="map"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetDtWorkingHistoryStatementForDenshi(HashMap map, out DataTable objDataTable)
        {
            int iResult = 0;

            objDataTable = new DataTable();

            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // REPORT_END_DATE is bound as the working-month cutoff, so the same map key sets the
            // end of the reporting range and limits the statement rows.
            lstParams = new SQLiteParameter[]{
                                              new SQLiteParameter("@kyosai_keiyaku_code",map.Get("primary_kyosai_keiyaku_code")),
                                              new SQLiteParameter("@branch_code",map.Get("primary_branch_code")),
                                              new SQLiteParameter("@construction_code",map.Get("construction_code")),
                                              new SQLiteParameter("@working_year_month_cutoff_date",map.Get("REPORT_END_DATE"))
                                             };

            string sql = MikanyuContractorDenshiFileExportFormSql.GetSQLWorkingHistoryReportStatement();

            int iStRes = GetListFromSqlite(_dbControl, sql, lstParams, out objDataTable);

            if (iResult < iStRes)
            {
                return iStRes;
            }
            // 就労実績項目ID作成
            // ※就労実績項番作成 項番はcsv用DTに入力
            for (int i = 1; i < objDataTable.Rows.Count; i++)
            {
                objDataTable.Rows[i]["working_history_item_id"] = i.ToString();
            }

            return iResult;
        }

        /// <summary>
        /// DBから対象エンティティの一覧をSQLにて取得
        /// </summary>
        private int GetListFromSqlite(DbControl dbControl, string stSql, System.Data.SQLite.SQLiteParameter[] lstParams,
                                      out System.Data.DataTable objDataTable)
        {
            int iResult = 0;
            objDataTable = new System.Data.DataTable();

            try
            {
                // Only SQLiteException is caught; any other exception from QuerySelect reaches the
                // caller.
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
                return iResult;
            }
            catch (SQLiteException ex)
            {
                // The SQL text and stack trace are logged; the parameter values are not.
                NLogger.Error(stSql);
                NLogger.Error(ex.StackTrace);
                iResult = ErrorSqlite;
                return iResult;
            }
        }

        /// <summary>
        /// 取得データをCSVの形に整形する処理
        /// </summary>
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            // Column names are read once per table and shared by every row conversion.
            List<string> vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            // リフレクションで取得
            PropertyInfo[] vProperties = typeof(T).GetProperties();
            return objTable.AsEnumerable().Select((row) =>
            {
                return GetT<T>(row, vColumns, vProperties);
            }).ToList();
        }
        /// <summary>
        /// 各レコードを引数から情報取れる型で整形
        /// </summary>
        private T GetT<T>(DataRow objRow, List<string> lstColumnName, PropertyInfo[] objProperties)
        {
            // T needs a public parameterless constructor for Activator.CreateInstance<T>.
            T t = Activator.CreateInstance<T>();
            // プロパティをなめる
            foreach (PropertyInfo objPropertyInfo in objProperties)
            {
                // 同名の列が存在するか
                if (lstColumnName.Contains(objPropertyInfo.Name))
                {
                    string value = BrisaTra.Util.DbNullCheck(objRow[objPropertyInfo.Name], string.Empty);
                    // The value is always a string, so each matched property must be string-typed
                    // or SetValue throws.
                    objPropertyInfo.SetValue(t, value, null);
                }
            }
            return t;
        }

        /// <summary>
        /// 数字以外の文字を除去
        /// </summary>
        private string GetNumberString(string stTarget)
        {
            Regex pattern = new Regex(@"[^0-9]");
            // Keeps only ASCII digits, so "2022/07/01" becomes "20220701" and a value with no
            // digits becomes an empty string.
            return pattern.Replace(stTarget, "");
        }

        private string GetExportFileName(HashMap map)
        {
            string application_construction_code = map.Get("application_construction_code");
            // An application construction code that is null or empty falls back to the plain
            // construction_code.
            if (string.IsNullOrEmpty(application_construction_code))
            {
                application_construction_code = map.Get("construction_code");
            }
            // Parts are joined with FileNameConnector in a fixed order: FileNameHeader, first
            // contract code, construction code, digits of the start date, digits of the end date
            // and CREATED_AT. The two codes pass through
            // RemoveProhibitFilePathCharSupportingSqlite; CREATED_AT is used as given.
            string fileName = FileNameHeader + FileNameConnector
                              + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(map.Get("first_kyosai_keiyaku_code")) + FileNameConnector
                              + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(application_construction_code) + FileNameConnector
                              + GetNumberString(map.Get("REPORT_START_DATE")) + FileNameConnector
                              + GetNumberString(map.Get("REPORT_END_DATE")) + FileNameConnector
                              + map.Get("CREATED_AT");
            return fileName;
        }

        private DataTable SummarySameKyosaiWorker(DataTable dt, out int result)
        {
            result = 0;
            // 集計データ格納用リスト
            List<MikanyuContractoOutputDenshiWorkingHistoryDataForSummary> summaryList
                = new List<MikanyuContractoOutputDenshiWorkingHistoryDataForSummary>();

            // ヘッダー情報が1行目にあるため、2行目から処理を行う
            for (int index = dt.Rows.Count - 1; index >= 1; index--)
            {
                DataRow outputDataRow = dt.Rows[index];
                var firstKyosaiKeiyakuCode = outputDataRow["first_kyosai_keiyaku_code"].ToString();
                var ownKyosaiKeiyakuCode = outputDataRow["kyosai_keiyaku_code"].ToString();
                var kyosaiWorkerCode = outputDataRow["kyosai_worker_code"].ToString();
                bool isExistsSameData = false;

                //  同一労働者が存在するか判定
                //  ※同一判定条件：
                //    所属会社の共済契約番号、所属会社の共済作業員コード、所属会社の共済契約番号が一致
                for (int i = 1; i < index; i++)
                {
                    var preDataRow = dt.Rows[i];
                    var preFirstKyosaiCode = preDataRow["first_kyosai_keiyaku_code"].ToString();
                    var preOwnKyosaiCode = preDataRow["kyosai_keiyaku_code"].ToString();
                    var preKyosaiWorkerCode = preDataRow["kyosai_worker_code"].ToString();

                    if (firstKyosaiKeiyakuCode == preFirstKyosaiCode &&
                        ownKyosaiKeiyakuCode == preOwnKyosaiCode &&
                        kyosaiWorkerCode == preKyosaiWorkerCode)
                    {
                        isExistsSameData = true;
                        break;
                    }
                }

                // A repeat row is folded into summaryList and then deleted, so only the earliest
                // row of each key stays in the table.
                if (isExistsSameData)
                {
                    // 同一共済契約にて、前レコードに同一のレコードが存在する場合
                    // ※詳細は下記ドキュメントの第4章参考
                    // ドキュメント：実装方針_事務センター社員就労情報連携ツール.xlsx
                    // シート：09_実装FM
                    var cloneList = summaryList.Where(x => x.FirstKyosaiKeiyakuCode == firstKyosaiKeiyakuCode
                        && x.OwnKyosaiKeiyakuCode == ownKyosaiKeiyakuCode
                        && x.KyosaiWorkerCode == kyosaiWorkerCode).ToList();

                    if (cloneList.Count == 0)
                    {
                        // 集計したデータのリストにないもののとき
                        // 集計データを作成
                        MikanyuContractoOutputDenshiWorkingHistoryDataForSummary newSummaryData
                            = new MikanyuContractoOutputDenshiWorkingHistoryDataForSummary();
                        newSummaryData.FirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
                        newSummaryData.OwnKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
                        newSummaryData.KyosaiWorkerCode = kyosaiWorkerCode;
                        // int.Parse throws on an empty or non-numeric total_stamps, and the
                        // exception is not caught here.
                        newSummaryData.TotalStamps = int.Parse(outputDataRow["total_stamps"].ToString());
                        var currentClardcardId = outputDataRow["ext_04"].ToString();
                        // The technician ID and names are taken only when ext_04 is non-empty, so
                        // a summary can start without an ID and pick one up from a row processed
                        // later.
                        if (!string.IsNullOrEmpty(currentClardcardId))
                        {
                            newSummaryData.TechnicianId = currentClardcardId;
                            newSummaryData.LastName = outputDataRow["last_name"].ToString();
                            newSummaryData.FirstName = outputDataRow["first_name"].ToString();
                        }
                        summaryList.Add(newSummaryData);
                    }
                    else
                    {
                        // 集計したデータのリストにあるもののとき
                        var summaryData = cloneList[0];
                        summaryData.TotalStamps += int.Parse(outputDataRow["total_stamps"].ToString());

                        var currentClardcardId = outputDataRow["ext_04"].ToString();
                        if (!string.IsNullOrEmpty(currentClardcardId))
                        {
                            // Because rows are walked upward, the ID kept is the first non-empty
                            // ext_04 found from the bottom; another non-empty, different ID for
                            // the same key ends the merge with 9005.
                            if (string.IsNullOrEmpty(summaryData.TechnicianId))
                            {
                                summaryData.TechnicianId = currentClardcardId;
                                summaryData.LastName = outputDataRow["last_name"].ToString();
                                summaryData.FirstName = outputDataRow["first_name"].ToString();
                            }
                            else if (currentClardcardId != summaryData.TechnicianId)
                            {
                                // エラー終了（技術者IDが異なる場合エラー終了）
                                result = iErrorVaryTechnicianId;
                                return dt;
                            }
                        }
                    }
                    // 集計されたデータは出力CSVのデータから削除
                    dt.Rows.RemoveAt(index);

                }
                else
                {
                    // 同一共済契約にて、同一の契約は存在しない場合
                    // ※詳細は下記ドキュメントの第19回レビュー版
                    // ドキュメント：08_【実施要領】事務センター電子申請連携ツール 実装方針資料 v3.00
                    // シート：09_実装FM
                    // 集計データを取得
                    var cloneList = summaryList.Where(x => x.FirstKyosaiKeiyakuCode == firstKyosaiKeiyakuCode
                        && x.OwnKyosaiKeiyakuCode == ownKyosaiKeiyakuCode
                        && x.KyosaiWorkerCode == kyosaiWorkerCode).ToList();

                    // This is the earliest row for its key; if repeats were merged, their stamps
                    // are added here. Rows 1, 3 and 5 for one key with 5, 7 and 2 stamps give a
                    // summary of 9 and a total of 14 on row 1, and rows 3 and 5 are removed.
                    if (cloneList.Count > 0)
                    {
                        var summaryData = cloneList[0];
                        int totalStamps = int.Parse(outputDataRow["total_stamps"].ToString()) + summaryData.TotalStamps;
                        // 親子の合算した証紙枚数が999枚を超えるとき
                        if (totalStamps > 999)
                        {
                            result = iErrorOverTotalStamps;
                            return dt;
                        }
                        // 合算した証紙枚数を編集
                        outputDataRow["total_stamps"] = totalStamps.ToString();

                        // 親の技術者IDがnullでなく
                        // 技術者に関するデータがnullでないまたは親レコードに保持されている技術者と異なっているとき
                        // 技術者IDを上書き
                        if (!string.IsNullOrEmpty(summaryData.TechnicianId))
                        {
                            var currentClardcardId = outputDataRow["ext_04"].ToString();
                            if (!string.IsNullOrEmpty(currentClardcardId))
                            {
                                if (currentClardcardId != summaryData.TechnicianId)
                                {
                                    // エラー終了（技術者IDが異なる場合エラー終了）
                                    result = iErrorVaryTechnicianId;
                                    return dt;
                                }
                            }
                            else
                            {
                                outputDataRow["ext_04"] = summaryData.TechnicianId;
                                outputDataRow["last_name"] = summaryData.LastName;
                                outputDataRow["first_name"] = summaryData.FirstName;
                            }

                        }
                    }
                }
            }

            return dt;
        }

        #region 集計用データ格納クラス
        /// <summary>
        /// One entry per key (first contract code, own contract code, worker code), holding the
        /// stamp total of the later repeat rows and the technician ID and names taken with it.
        /// </summary>
        public class MikanyuContractoOutputDenshiWorkingHistoryDataForSummary
        {
            public string FirstKyosaiKeiyakuCode { get; set; }
            public string OwnKyosaiKeiyakuCode { get; set; }
            public string KyosaiWorkerCode { get; set; }

            public string LastName { get; set; }
            public string FirstName { get; set; }
            public string TechnicianId { get; set; }
            public int TotalStamps { get; set; }

            #region インスタンス作成
            // デフォルトコンストラクタ
            public MikanyuContractoOutputDenshiWorkingHistoryDataForSummary() { }
            #endregion
        }
        #endregion

        /// <summary>
        /// Appended to the name from GetExportFileName to form PackCsvFileName.
        /// </summary>
        private static string ExtensionCSV = ".csv";
        // 書き込みモードの設定
        private static Int32 ModeNew = 0;//新規作成
        private static Int32 ModeAdd = 1;//追記
        /// <summary>
        /// First part of every export file name built in GetExportFileName.
        /// </summary>
        public static string FileNameHeader = "就労実績情報電子申請用";

        #region ログ
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        /// <summary>
        /// エラーコード（データ件数が0件）
        /// </summary>
        public static readonly Int32 ErrorNothingRecord = 9002;

        /// <summary>
        /// エラーコード（Sqlite）
        /// </summary>
        public static readonly Int32 ErrorSqlite = 9004;

        /// <summary>
        /// エラーコード（同一技術者でない場合エラー終了）
        /// </summary>
        public static readonly int iErrorVaryTechnicianId = 9005;

        /// <summary>
        /// エラーコード（合算した証紙が999枚を超えるときのエラー終了）
        /// </summary>
        public static readonly int iErrorOverTotalStamps = 9006;
    }
}
