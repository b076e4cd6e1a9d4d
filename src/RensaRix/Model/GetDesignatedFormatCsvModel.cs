/*
 * Reads a CSV of per-worker daily values (31 day columns per row) into typed records, checks them
 * field by field and against SQLite master data, stages them in temporary tables and then writes
 * them into the permanent working-history and monthly tables. ExecuteReadCsvFile parses and checks
 * the file and leaves behind ProcKindType, the cutoff settings, the record counts and the first
 * record's codes. ExecuteFetchTemporaryData rebuilds the staging tables from that state, the
 * relation and date checks query them, and ExecuteFetchData inserts or updates permanent rows from
 * them. Every step reports an int code where 0 is success and a positive value names the failure.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using RensaRix.Common;
using System;
using RensaRix.Model.Sql;
using SqliteController;
using System.Data.SQLite;
using RensaRix.Define;
using BrisaTra;

namespace RensaRix.Model
{
    /// <summary>
    /// One instance carries the state of one import: the parsed records, the cutoff settings copied
    /// from the construction master, the counts and the codes taken from the first record. Later
    /// public methods read what earlier ones stored, so they have to run on the same instance that
    /// read the CSV.
    /// </summary>
    public class GetDesignatedFormatCsvModel : BaseModel
    {
        #region member
        /// <summary>
        /// Private failure codes returned as method results; callers test them with `iResult &lt;
        /// code`, so any positive value stops processing and 0 means success.
        /// </summary>
        private static readonly int iErrorParamAbnormal = 1001;
        private static readonly int iErrorExistsTargetFile = 8001;
        private static readonly int iErrorFalseClearWorkSpace = 8002;
        private static readonly int iErrorNotTextFile = 8003;
        private static readonly int iErrorNothingRecord = 8004;
        private static readonly int iErrorGetCsvFile = 8005;
        private static readonly int iErrorFalseCreateTable = 8006;
        private static readonly int iErrorMoreThanOneRecord = 8007;
        private static readonly int iErrorRegistTempTable = 8008;
        private static readonly int iErrorFalseUpdateTable = 8009;
        private static readonly int iErrorSqlite = 8010;
        private static readonly int iErrorFetchData = 8011;
        private static readonly int iErrorDataFormat = 8012;
        private static readonly int iErrorNotExistsWorkerCode = 8013;
        private static readonly int iErrorDuplicateConstructKind = 8014;
        private static readonly int iErrorNotExistsConstructCode = 8015;
        private static readonly int iErrorConstructionStartDate = 8016;
        private static readonly int iErrorDifferentCutOffDate = 8018;
        private static readonly int iErrorOutOfRangeCutOffDate = 8019;
        private static readonly int iErrorDifferenceRecordCountInCsv = 8022;
        private static readonly int iErrorDeleteTmpTable = 8023;
        private static readonly int iErrorModifyTmpTable = 8024;
        private static readonly int iErrorFileFormatError = 8025;
        private static readonly int iErrorFileFormat4Error = 8026;
        private static readonly int iErrorWorkingYearMonthCutoffDate = 8027;


        /// <summary>
        /// Public codes returned by CheckDataRelation (308201 to 308208 and 308210) and by
        /// CheckDataRelation2 (308209), one per relation or date-range problem found in the staged
        /// data.
        /// </summary>
        public const int ErrorPrimaryCompanyRelation = 308201;
        public const int ErrorConstructionRelation = 308202;
        public const int ErrorFirstCompanyRelation = 308203;
        public const int ErrorUpperCompanyRelation = 308204;
        public const int ErrorOwnCompanyRelation = 308205;
        public const int ErrorConstructionAndWorkerRelation = 308206;
        public const int ErrorConstructionTreeRelation = 308207;
        public const int ErrorConstructionInfomationEquality = 308208;
        public const int ErrorOutOfRangeWorkingHistoryDate = 308209;
        public const int ErrorWorkerDuplication = 308210;

        /// <summary>
        /// Used where SQL or file errors are caught and logged; the ExecuteSqlFromSqlite helpers
        /// turn exceptions into false without writing to it.
        /// </summary>
        static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Number of day columns (date_01 to date_31) in a working-history row; it sizes the arrays
        /// built by MoveWorkingHistoryToArray and SetRegistDataWithBeforeMonth.
        /// </summary>
        private static readonly int iWorkingHistoryDateCount = 31;

        /// <summary>
        /// Inclusive bounds that CheckDataTypeForm5 applies to every day value, so each of date_01
        /// to date_31 must parse to 0, 1, 2 or 3.
        /// </summary>
        private static readonly ulong ulZero = 0x0;
        private static readonly ulong ulDailyMax = 0x3;

        /// <summary>
        /// Replaced by every public entry that takes a DbControl; all private SQL helpers use
        /// whichever connection was stored last.
        /// </summary>
        private DbControl _objDbControl;
        /// <summary>
        /// Built with the temporary directory path from CurrentCondition; ReadFormat5FromCsvFile
        /// hands it only the bare file name of the copy that ExecuteReadCsvFile places in that
        /// directory.
        /// </summary>
        private readonly CsvManipulator _objManipulateCsv;
        /// <summary>
        /// Filled by ReadFormat5FromCsvFile through the out parameter of GetCsvData;
        /// SetRegistDataOfNormal later rewrites day fields of these same record objects in place.
        /// </summary>
        private List<WorkingHistoryCsv> _objWorkingHistory;
        /// <summary>
        /// Filled only when the working-history mapping fails and the monthly mapping is tried
        /// instead; RegistTempWorkHistoryMonthly and the format "4" branches of the cutoff checks
        /// read it.
        /// </summary>
        private List<WorkingHistoryMonthlyCsv> _objWorkingHistoryMonthly;

        /// <summary>
        /// Shared singleton that supplies the temporary directory path and is passed to
        /// ClearWorkSpace before each read.
        /// </summary>
        CurrentCondition _objCurrentCond =
            CurrentCondition.GetInstance();


        /// <summary>
        /// Set by the constructor; ExecuteReadCsvFile copies this file into the temporary directory
        /// before any check runs.
        /// </summary>
        public string TargetFilePath { get; set; }
        public string CharCode { get; set; }
        /// <summary>
        /// Counts read as strings from the staging summary row at the end of
        /// ReadFormat5FromCsvFile. ExecuteFetchDataFormat4 and ImportWorkingHistoryMonthly pass
        /// UpdateDataCount and AddDataCount to int.Parse, so they must hold integer strings by
        /// then; a null or non-numeric value throws and is reported as iErrorFetchData.
        /// </summary>
        public string CsvDataCount { get; set; }
        public string UpdateDataCount { get; set; }
        public string AddDataCount { get; set; }
        /// <summary>
        /// Format flag stored by ExecuteReadCsvFile; "4" and "5" pick the branch in most later
        /// methods, and any other value makes both fetch dispatchers return 0 without touching the
        /// database.
        /// </summary>
        public string ProcKindType { get; set; }

        /// <summary>
        /// Filled by CheckCutOff from the construction master. CutOffDate holds a two-digit day or
        /// "99", and the code treats "99" as month-end closing wherever it compares against it.
        /// </summary>
        public string CutOffDate { get; set; }
        public string CutOffDateMonthType { get; set; }
        public string ConstructionStartDate { get; set; }
        /// <summary>
        /// Sender and receiver codes are never assigned in this class; the caller sets them before
        /// staging, because they are written into every staged and permanent row and
        /// RegistWorkHistory and UpdateWorkHistory call ToString on them.
        /// </summary>
        public string ReporterKyosaiKeiyakuCode { get; set; }
        public string ReporterBranchCode { get; set; }
        public string ReceiverKyosaiKeiyakuCode { get; set; }
        public string ReceiverBranchCode { get; set; }
        public string ConstructionCompletionDate { get; set; }
        /// <summary>
        /// Read-only views of codes taken from the first CSV record once ReadFormat5FromCsvFile has
        /// passed every check; they stay empty after any earlier failure.
        /// </summary>
        public string ResultKyosaiKeiyakuCode
        {
            get { return _stResultKyosaiKeiyakuCode; }
        }
        public string ResultBranchCode
        {
            get { return _stResultBranchCode; }
        }
        public string ResultConstructionCode
        {
            get { return _stResultConstructionCode; }
        }
        public string ResultFirstKyosaiKeiyakuCode
        {
            get { return _stResultFirstKyosaiKeiyakuCode; }
        }
        public string ResultFirstBranchCode
        {
            get { return _stResultFirstBranchCode; }
        }
        /// <summary>
        /// Returns the raw working_year_month of the first record, an 8-digit yyyyMMdd string;
        /// UpdateWorkHistory derives its date window from it and GetFileHistoryInfo its report
        /// period.
        /// </summary>
        public string WorkingYearMonth
        {
            get { return _stResultWorkingYearMonth; }
        }
        /// <summary>
        /// Set by CheckWorkingYearMonthCutoffDate to the end of the current cutoff period
        /// (yyyy/MM/dd) when some record lies after it; cleared to null at the start of each such
        /// check.
        /// </summary>
        public string NextWorkingYearMonthCutoffDate { get; set; }

        /// <summary>
        /// All result fields start empty, so GetFileHistoryInfo writes empty strings rather than
        /// null for any value that was never found.
        /// </summary>
        private string _stResultKyosaiKeiyakuCode = "";
        private string _stResultBranchCode = "";
        private string _stResultConstructionCode = "";
        private string _stResultFirstKyosaiKeiyakuCode = "";
        private string _stResultFirstBranchCode = "";
        private string _stResultUpperKyosaiKeiyakuCode = "";
        private string _stResultUpperBranchCode = "";
        private string _stResultOwnKyosaiKeiyakuCode = "";
        private string _stResultOwnBranchCode = "";
        private string _stResultKyosaiKeiyakuName = "";
        private string _stResultFirstKyosaiKeiyakuName = "";
        private string _stResultUpperKyosaiKeiyakuName = "";
        private string _stResultOwnKyosaiKeiyakuName = "";
        private string _stResultBranchBusinessCode = "";
        private string _stResultFirstBranchBusinessCode = "";
        private string _stResultUpperBranchBusinessCode = "";
        private string _stResultWorkingYearMonth = "";
        #endregion

        /// <summary>
        /// Only prepares the CSV reader and empty record lists; no file or database access happens
        /// until ExecuteReadCsvFile. bHasHeader and bQuoteAllFields are just passed on to
        /// CsvManipulator.
        /// </summary>
        public GetDesignatedFormatCsvModel(string stTargetFileFullPath, string stCharCode, bool bHasHeader, bool bQuoteAllFields)
        {
            _objManipulateCsv = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, stCharCode, bHasHeader, bQuoteAllFields);

            _objWorkingHistory = new List<WorkingHistoryCsv>();
            _objWorkingHistoryMonthly = new List<WorkingHistoryMonthlyCsv>();
            TargetFilePath = stTargetFileFullPath;
            CharCode = stCharCode;
        }

        /// <summary>
        /// Checks the flag, clears the work space, copies the file into the temporary directory,
        /// rejects non-text files and, for flag "5", parses and validates it through
        /// ReadFormat5FromCsvFile. Returns 0 or the first failure code; any exception is logged and
        /// becomes iErrorGetCsvFile. Only the empty string is rejected as a flag: null or an
        /// unknown flag passes, parses nothing and returns 0.
        /// </summary>
        public int ExecuteReadCsvFile(string stFormatFlg, DbControl objDbConnect)
        {
            int iResult = 0;
            // 処理区分がゼロはNG
            if (stFormatFlg == "")
            {
                iResult = iErrorParamAbnormal;
                return iResult;
            }
            // ProcKindType and the connection are stored before any file check, so later calls see
            // this flag even when the read fails.
            ProcKindType = stFormatFlg;
            _objDbControl = objDbConnect;
            try
            {
                // A missing source file returns iErrorExistsTargetFile; the work space is cleared
                // only after the file is known to exist.
                if (File.Exists(TargetFilePath))
                {
                    // 作業環境の初期化
                    if (ClearWorkSpace(_objCurrentCond, true))
                    {
                        string stTargetName = Path.GetFileName(TargetFilePath);

                        // ファイルコピー
                        File.Copy(TargetFilePath, Path.Combine(_objCurrentCond.TemporaryDirectoryPath, stTargetName), true);

                        // チェック① ファイルにTextであるかを判定
                        if (!_objManipulateCsv.IsTextFile(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, stTargetName)))
                        {
                            iResult = iErrorNotTextFile;
                            return iResult;
                        }

                        // チェック② 作業予定情報取り込み (ファイルのチェックを含むので、ファイルの正常判定にはこれがいいはず）
                        int iCheckFile = 0;
                        // Only "5" is parsed here; for any other flag iCheckFile stays 0 and the
                        // method reports success without reading any record.
                        switch (stFormatFlg)
                        {
                            case "5":
                                iCheckFile = ReadFormat5FromCsvFile(stTargetName);
                                break;
                        }

                        // チェック結果が正常でない場合
                        if (iResult < iCheckFile)
                        {
                            iResult = iCheckFile;
                            return iResult;
                        }
                    }
                    else
                    {
                        iResult = iErrorFalseClearWorkSpace;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorExistsTargetFile;
                    return iResult;
                }
            }
            catch (Exception exp)
            {
                NLogger.Error(exp);
                iResult = iErrorGetCsvFile;
            }
            return iResult;
        }

        /// <summary>
        /// Rebuilds the staging tables for the stored ProcKindType: "4" stages the monthly records,
        /// "5" stages the working-history records, split at the cutoff day unless it is "99". A
        /// null connection returns iErrorParamAbnormal; an unknown ProcKindType returns 0 without
        /// database work.
        /// </summary>
        public int ExecuteFetchTemporaryData(DbControl objDbConnect, string fileName)
        {
            int iResult = 0;
            if (objDbConnect == null)
            {
                iResult = iErrorParamAbnormal;
                return iResult;
            }

            _objDbControl = objDbConnect;
            switch (ProcKindType)
            {
                case "4":
                    int iCheckResultFormat4 = ExecuteFetchTemporaryDataFormat4(fileName);
                    if (iResult < iCheckResultFormat4)
                    {
                        return iCheckResultFormat4;
                    }
                    break;
                case "5":
                    int iCheckResultFormat5 = ExecuteFetchTemporaryDataFormat5(fileName);
                    if (iResult < iCheckResultFormat5)
                    {
                        return iCheckResultFormat5;
                    }
                    break;
            }
            return iResult;
        }

        /// <summary>
        /// 一次取込済みのデータの確認を行う
        /// </summary>
        /// <param name="objDbConnect"></param>
        /// <returns></returns>
        public long CheckFetchTemporaryData(DbControl objDbConnect)
        {
            if (objDbConnect == null)
            {
                return iErrorParamAbnormal;
            }
            _objDbControl = objDbConnect;
            try
            {
                long lResult = GetTemporaryMaxDateData();
                if (lResult == 0)
                {
                    return iErrorNothingRecord;
                }
                return lResult;
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the staged rows into the permanent tables for the stored ProcKindType, so the
        /// staging tables must already hold the rows that ExecuteFetchTemporaryData produced. Same
        /// null-connection and unknown-flag behaviour as ExecuteFetchTemporaryData.
        /// </summary>
        public int ExecuteFetchData(DbControl objDbConnect, string fileName)
        {
            int iResult = 0;
            if (objDbConnect == null)
            {
                iResult = iErrorParamAbnormal;
                return iResult;
            }

            _objDbControl = objDbConnect;
            switch (ProcKindType)
            {
                case "4":
                    int iCheckResultFormat4 = ExecuteFetchDataFormat4(fileName);
                    if (iResult < iCheckResultFormat4)
                    {
                        return iCheckResultFormat4;
                    }
                    break;
                case "5":
                    int iCheckResultFormat5 = ExecuteFetchDataFormat5(fileName);
                    if (iResult < iCheckResultFormat5)
                    {
                        return iCheckResultFormat5;
                    }
                    break;
            }

            return iResult;
        }

        /// <summary>
        /// リレーションチェック
        /// </summary>
        /// <param name="dbControl"></param>
        public int CheckDataRelation(DbControl dbControl)
        {
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>();
            string stStatementRelation = "";

            //次数2件用
            int iCnt2TableNo = 1;

            if (ProcKindType == "4")
            {
                stStatementRelation = GetDesignatedFormatCsvSql.GetSqlRelationCheckFormat4();
            }
            else
            {
                stStatementRelation = GetDesignatedFormatCsvSql.GetSqlRelationCheckFormat5();
                // Format "5" tolerates two matching construction rows in cnt8, format "4" one.
                // Example: cnt8 = 2 passes for "5" but returns ErrorConstructionInfomationEquality
                // for "4".
                iCnt2TableNo = 2;
            }

            // 情報取得クエリ発行
            DataTable dtByRelation = dbControl.QuerySelect(stStatementRelation, lstParam.ToArray());

            if (dtByRelation.Rows.Count == 0)
            {
                return 0;
            }

            // The counters arrive as column values and are converted through their string form, so
            // a DBNull becomes an empty string and makes int.Parse throw.
            int iCnt1 = int.Parse(dtByRelation.Rows[0]["cnt1"].ToString());
            int iCnt2 = int.Parse(dtByRelation.Rows[0]["cnt2"].ToString());
            int iCnt3 = int.Parse(dtByRelation.Rows[0]["cnt3"].ToString());
            int iCnt4 = int.Parse(dtByRelation.Rows[0]["cnt4"].ToString());
            int iCnt5 = int.Parse(dtByRelation.Rows[0]["cnt5"].ToString());
            int iCnt6 = int.Parse(dtByRelation.Rows[0]["cnt6"].ToString());
            int iCnt7 = int.Parse(dtByRelation.Rows[0]["cnt7"].ToString());
            int iCnt8 = int.Parse(dtByRelation.Rows[0]["cnt8"].ToString());
            int iCnt9 = int.Parse(dtByRelation.Rows[0]["cnt9"].ToString());

            //一次業者契約コード・支店コード不正
            if (iCnt1 > 0)
            {
                return ErrorPrimaryCompanyRelation;
            }

            //工事コード不正
            if (iCnt2 > 0)
            {
                return ErrorConstructionRelation;
            }

            //一次業者契約コード・支店コード違い
            if (iCnt3 > 0)
            {
                return ErrorFirstCompanyRelation;
            }

            //上位業者契約コード・支店コード違い
            if (iCnt4 > 0)
            {
                return ErrorUpperCompanyRelation;
            }

            //自社業者契約コード・支店コード違い
            if (iCnt5 > 0)
            {
                return ErrorOwnCompanyRelation;
            }

            //従業員関係不正
            if (iCnt6 > 0)
            {
                return ErrorConstructionAndWorkerRelation;
            }

            //施工関係不正
            if (iCnt7 > 0)
            {
                return ErrorConstructionTreeRelation;
            }

            //施工データ重複
            if (iCnt2TableNo < iCnt8)
            {
                return ErrorConstructionInfomationEquality;
            }

            //データ重複
            if (iCnt9 > 0)
            {
                return ErrorWorkerDuplication;
            }

            return 0;
        }

        /// <summary>
        /// 作業年月の日付範囲チェック
        /// </summary>
        /// <param name="dbControl"></param>
        public int CheckDataRelation2(DbControl dbControl)
        {
            if (ProcKindType == "4")
            {
                return 0;
            }

            List<string> lstStatement = GetDesignatedFormatCsvSql.GetTempWorkingHistoryStamps();
            SQLiteParameter[] lstParam = { };

            //テーブルから取得
            DataTable objDt;
            // On an SQLite error GetListFromSqlite leaves an empty table, which SearchWrongDate
            // accepts as having no wrong date.
            GetListFromSqlite(lstStatement[0], lstParam, out objDt);

            //日付の範囲以内かチェック
            if (!SearchWrongDate(objDt))
            {
                return ErrorOutOfRangeWorkingHistoryDate;
            }

            return 0;
        }

        /// <summary>
        /// 取込データのチェック（その３）
        /// </summary>
        private int CheckDataFormat5()
        {
            int iResult = 0;

            //工種コードが重複していないか
            if (_objWorkingHistory.GroupBy(s => s.construction_code).Count() > 1)
            {
                iResult = iErrorDuplicateConstructKind;
                return iResult;
            }

            //記録しようする工事現場コードがマスターに処理途中で登録されたものではないか
            int iExistsConstructCode = CheckExistsConstructCode(_objWorkingHistory[0].kyosai_keiyaku_code,
                _objWorkingHistory[0].branch_code,
                _objWorkingHistory[0].construction_code);
            if (iResult < iExistsConstructCode)
            {
                return iExistsConstructCode;
            }

            //締め日のチェック
            int iCheckCutOffDate = CheckCutOff(_objWorkingHistory[0].kyosai_keiyaku_code,
                _objWorkingHistory[0].branch_code,
                _objWorkingHistory[0].construction_code);
            if (iResult < iCheckCutOffDate)
            {
                return iCheckCutOffDate;
            }
            return iResult;
        }

        /// <summary>
        /// 記録しようする工事現場コードがマスターに処理途中で登録されたものではないか
        /// </summary>
        /// <param name="stKyosaiKeiyakuCode"></param>
        /// <param name="stBranchCode"></param>
        /// <param name="stConstructionCode"></param>
        /// <returns>１以上はエラー</returns>
        private int CheckExistsConstructCode(string stKyosaiKeiyakuCode, string stBranchCode, string stConstructionCode)
        {
            int iResult = 0;

            SQLiteParameter[] lstParam =
            {
                new SQLiteParameter("@kyosai_keiyaku_code", stKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", stBranchCode),
                new SQLiteParameter("@construction_code", stConstructionCode)
            };

            List<string> lstStatement = GetDesignatedFormatCsvSql.CheckExistsConstructCode();

            DataTable objDataTable;
            int iFlg = GetDataFromSqlite(lstStatement[0], lstParam, out objDataTable);
            if (iResult < iFlg)
            {
                iResult = iErrorSqlite;
                return iResult;
            }
            if (objDataTable.Rows.Count == 0)
            {
                iResult = iErrorSqlite;
                return iResult;
            }

            if (objDataTable.Rows[0]["This_Construct_Code"].ToString() == "NotExists")
            {
                iResult = iErrorNotExistsConstructCode;
            }
            return iResult;
        }

        /// <summary>
        /// 記録を作成しようとしている工事現場コードから元データを取得する
        /// </summary>
        /// <param name="objDataTable"></param>
        /// <param name="stKyosaiKeiyakuCode"></param>
        /// <param name="stBranchCode"></param>
        /// <param name="stConstructionCode"></param>
        /// <returns></returns>
        private int GetCutOffInfoFromConstruction(string stKyosaiKeiyakuCode, string stBranchCode, string stConstructionCode, out DataTable objDataTable)
        {
            int iResult = 0;

            SQLiteParameter[] lstParam =
            {
                new SQLiteParameter("@kyosai_keiyaku_code", stKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", stBranchCode),
                new SQLiteParameter("@construction_code", stConstructionCode)
            };

            List<string> lstStatement = GetDesignatedFormatCsvSql.GetCutOffInfoFromConstruction();

            int iFlg = GetDataFromSqlite(lstStatement[0], lstParam, out objDataTable);
            if (iResult < iFlg)
            {
                iResult = iErrorSqlite;
                return iResult;
            }
            if (objDataTable.Rows.Count == 0)
            {
                iResult = iErrorSqlite;
                return iResult;
            }
            return iResult;
        }

        /// <summary>
        /// 作業票情報取込時の締め日と工事情報マスタの締め日が一致しているかチェックする
        /// </summary>
        /// <param name="stKyosaiKeiyakuCode"></param>
        /// <param name="stBranchCode"></param>
        /// <param name="stConstructionCode"></param>
        /// <returns></returns>
        private int CheckCutOff(string stKyosaiKeiyakuCode, string stBranchCode, string stConstructionCode)
        {
            // 戻り値
            int iResult = 0;

            // 締め日＝９９の場合の月閉め判別用
            string stCompletionDate = "";

            //工事コードから締め日を取得する
            DataTable objDataTable;
            int iFlg = GetCutOffInfoFromConstruction(stKyosaiKeiyakuCode, stBranchCode, stConstructionCode, out objDataTable);
            if (iResult < iFlg)
            {
                return iFlg;
            }

            // D2 pads single digits, so a master value of 5 becomes "05" and 99 stays "99". Later
            // code appends CutOffDate to a yyyyMM prefix and compares it with "99", so the
            // two-digit form matters. A non-integer value throws and the caller's catch reports
            // iErrorFetchData.
            CutOffDate = string.Format("{0:D2}", int.Parse(objDataTable.Rows[0]["cutoff_date"].ToString()));
            CutOffDateMonthType = objDataTable.Rows[0]["cutoff_date_month_type"].ToString();
            ConstructionStartDate = objDataTable.Rows[0]["construction_starting_date"].ToString();
            ConstructionCompletionDate = objDataTable.Rows[0]["construction_completion_date"].ToString();

            // 作業票情報取り込みシートの締日と作業票情報の締日が同じか確認する
            if (ProcKindType == "4")
            {
                // The raw master value, not the padded property, is handed to the helpers, which
                // parse it again.
                if (!GetLastDayOfMonthFromFormat4(_objWorkingHistoryMonthly, objDataTable.Rows[0]["cutoff_date"].ToString()))
                {
                    iResult = iErrorDifferentCutOffDate;
                    return iResult;
                }
            }
            else
            {
                if (!GetLastDayOfMonthFromFormat5(_objWorkingHistory, objDataTable.Rows[0]["cutoff_date"].ToString()))
                {
                    iResult = iErrorDifferentCutOffDate;
                    return iResult;
                }
            }

            //工事の着工日を取得する
            if (objDataTable.Rows[0]["construction_starting_date"].ToString() == "")
            {
                // A construction without a start date cannot be range-checked, so it fails before
                // the completion date is looked at.
                iResult = iErrorConstructionStartDate;
                return iResult;
            }

            //工事の完工日を取得する
            if (objDataTable.Rows[0]["construction_completion_date"].ToString() == "")
            {
                //完工日未設定
                stCompletionDate = "99999999";
            }
            else
            {
                try
                {
                    DateTime posDt;

                    // The completion date is reshaped by BrisaTra.Util.FormatDateTimeStringChanger
                    // before DateTime.TryParse; an unparseable value is reported as out of range,
                    // not as a fetch error.
                    if (!DateTime.TryParse(BrisaTra.Util.FormatDateTimeStringChanger(objDataTable.Rows[0]["construction_completion_date"].ToString(), true), out posDt))
                    {
                        iResult = iErrorOutOfRangeCutOffDate;
                        return iResult;
                    }

                    //最終日を求める
                    int iCutOffDate = int.Parse(objDataTable.Rows[0]["cutoff_date"].ToString());
                    DateTime startDt;
                    DateTime endDt;
                    // The upper bound becomes the period end that GetCutoffDate returns for the
                    // completion date and the master cutoff day, so records up to that end pass
                    // the range check. Only exceptions raised inside this block become
                    // iErrorFetchData.
                    BrisaTra.Util.GetCutoffDate(posDt, iCutOffDate, out startDt, out endDt);
                    stCompletionDate = endDt.ToString("yyyyMMdd");
                }
                catch (Exception)
                {
                    iResult = iErrorFetchData;
                    return iResult;
                }
            }
            //取込データの最小年月　＜＝　工事の着工日
            //取込データの最大年月　＞＝　工事の完工日
            if (!CheckCutOffofRange(stCompletionDate, objDataTable))
            {
                iResult = iErrorOutOfRangeCutOffDate;
                return iResult;
            }

            //現在締日を確認する
            if (!CheckWorkingYearMonthCutoffDate())
            {
                iResult = iErrorWorkingYearMonthCutoffDate;
                return iResult;
            }

            return iResult;
        }

        /// <summary>
        /// Returns true only when every record lies inside the construction's span: format "4"
        /// tests working_year_month_cutoff_date, format "5" tests working_year_month, both as
        /// 8-digit numbers so numeric order follows date order. With start value S, a record equal
        /// to S passes and S minus one fails. Any parse failure is swallowed and gives false; a
        /// ProcKindType other than "4" or "5" gives true.
        /// </summary>
        private bool CheckCutOffofRange(string stCompletionDate, DataTable objDataTable)
        {
            bool bResult = false;
            try
            {
                if (ProcKindType == "4")
                {
                    // 締め日＝９９の場合（月締め対応）
                    if (stCompletionDate == "99999999")
                    {
                        // Counting matches and comparing with the total means one out-of-range
                        // record fails the whole check, while an empty list passes.
                        if (_objWorkingHistoryMonthly.Where(comp => uint.Parse(comp.working_year_month_cutoff_date) >= uint.Parse(objDataTable.Rows[0]["construction_starting_date"].ToString())).Count() !=
                            _objWorkingHistoryMonthly.Count())
                        {
                            return bResult;
                        }
                    }
                    else
                    {
                        // stCompletionDate here is the 8-character yyyyMMdd period end built in
                        // CheckCutOff, so Substring(0, 8) keeps all of it.
                        if (_objWorkingHistoryMonthly.Where(
                                comp => int.Parse(comp.working_year_month_cutoff_date) >= int.Parse(objDataTable.Rows[0]["construction_starting_date"].ToString()) &&
                                        int.Parse(comp.working_year_month_cutoff_date) <= int.Parse(stCompletionDate.ToString().Substring(0, 8).TrimEnd()))
                                        .Count() != _objWorkingHistoryMonthly.Count())
                        {
                            return bResult;
                        }
                    }
                }
                else if (ProcKindType == "5")
                {
                    // 締め日＝９９の場合（月締め対応）
                    if (stCompletionDate == "99999999")
                    {
                        if (_objWorkingHistory.Where(comp => uint.Parse(comp.working_year_month) >= uint.Parse(objDataTable.Rows[0]["construction_starting_date"].ToString())).Count() !=
                            _objWorkingHistory.Count())
                        {
                            return bResult;
                        }
                    }
                    else
                    {
                        if (_objWorkingHistory.Where(
                                comp => uint.Parse(comp.working_year_month) >= uint.Parse(objDataTable.Rows[0]["construction_starting_date"].ToString()) &&
                                        uint.Parse(comp.working_year_month) <= uint.Parse(stCompletionDate))
                                        .Count() != _objWorkingHistory.Count())
                        {
                            return bResult;
                        }
                    }
                }
                bResult = true;
            }
            catch (Exception)
            {
            }
            return bResult;
        }

        /// <summary>
        /// 総括表情報取込シートの締日の１日を起点に取り込まれた日付データの最終日を求める
        /// </summary>
        /// <param name="lstImport"></param>
        private bool GetLastDayOfMonthFromFormat4(List<WorkingHistoryMonthlyCsv> lstImport, string stCutOffDay)
        {
            //締日取得
            int iCutOffDay = int.Parse(stCutOffDay);
            foreach (var stCheckDay in lstImport.Select(item => item.working_year_month_cutoff_date))
            {
                //引数の締日と日付データの締日が異なる場合
                if (!CheckCutoffDateBetweenCsvAndConstructionData(stCheckDay, iCutOffDay))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 総括表情報取込シートの締日の１日を起点に取り込まれた日付データの最終日を求める
        /// </summary>
        /// <param name="lstImport"></param>
        private bool GetLastDayOfMonthFromFormat5(List<WorkingHistoryCsv> lstImport, string stCutOffDay)
        {
            //締日取得
            int iCutOffDay = int.Parse(stCutOffDay);
            foreach (var stCheckDay in lstImport.Select(item => item.working_year_month))
            {
                //引数の締日と日付データの締日が異なる場合
                if (!CheckCutoffDateBetweenCsvAndConstructionData(stCheckDay, iCutOffDay))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CSVから取得した作業年月と工事情報マスタの締日を網羅した日付形式と比較して、締日の相違を判定する
        /// </summary>
        /// <param name="csvCutoffDate">「yyyyMMdd」形式の文字列</param>
        /// <param name="constructionCutoffDay">工事情報マスタの締日</param>
        /// <returns>true:同一の締日 false:異なる締日</returns>
        private bool CheckCutoffDateBetweenCsvAndConstructionData(string csvCutoffDate, int constructionCutoffDay)
        {
            var workingCutoffDateStr = BrisaTra.Util.FormatDateTimeStringChanger(csvCutoffDate, true);
            DateTime workingCutoffDate;
            // A value that does not form a date after reshaping fails outright, before the cutoff
            // day is looked at.
            if (!DateTime.TryParse(workingCutoffDateStr, out workingCutoffDate))
            {
                return false;
            }

            if (constructionCutoffDay == 99)
            {
                //工事情報マスタが月締め設定
                var endOfMonth = BrisaTra.Util.GetEndOfMonth(workingCutoffDate);
                var endOfMonthString = endOfMonth.ToString("yyyyMMdd");
                // The comparison is between strings, so the CSV value must be exactly yyyyMMdd
                // with leading zeros to match.
                return csvCutoffDate == endOfMonthString;
            }
            else
            {
                var workingDay = workingCutoffDate.Day;
                if (constructionCutoffDay < workingDay)
                {
                    //CSVの締日が工事情報マスタの締日より後は異常
                    return false;
                }
                else if (workingDay < constructionCutoffDay)
                {
                    //工事マスタ情報の締日に合わせた締日の範囲を求める
                    DateTime startDt;  //開始日
                    DateTime endDt;	//終了日
                    BrisaTra.Util.GetCutoffDate(DateTime.Parse(workingCutoffDateStr), constructionCutoffDay, out startDt, out endDt);
                    return workingCutoffDate == endDt;
                }
                else
                {
                    //CSVの締日が工事情報マスタと同件は正常
                    return true;
                }
            }
        }

        /// <summary>
        /// Takes the first day of the target's month, moves iAddMonth months and steps back one
        /// day, returning yyyyMMdd. So iAddMonth 0 gives the last day of the previous month and 1
        /// the last day of the target's own month: a target in March gives the end of February with
        /// 0 and the end of March with 1. The target needs at least 8 characters forming a valid
        /// date, or parsing or the DateTime constructor throws.
        /// </summary>
        private string GetLastDayOfMonth(string stTargetDate, int iAddMonth)
        {
            //１日を取得する
            int[] iLastDay = new int[3];
            iLastDay[0] = int.Parse(stTargetDate.Substring(0, 4).TrimEnd());
            iLastDay[1] = int.Parse(stTargetDate.Substring(4, 2).TrimEnd());
            iLastDay[2] = int.Parse(stTargetDate.Substring(6, 2).TrimEnd());

            //年月から月末日を求める
            DateTime dt = new DateTime(iLastDay[0], iLastDay[1], iLastDay[2]);
            DateTime baseDt = new DateTime(dt.Year, dt.Month, 1);
            baseDt = baseDt.AddMonths(iAddMonth);
            DateTime endDt = baseDt.AddDays(-1);

            return endDt.ToString("yyyyMMdd");
        }

        /// <summary>
        /// データフォーマット総括表以外で受け取ったCSVファイルに準拠しているかのチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckDataTypeForm5()
        {
            bool bResult = false;
            ulong ulCheck = 0;
            bool bResetWorkingYearMonth = true;
            string stWorkingYearMonth = "";
            foreach (var item in _objWorkingHistory)
            {
                #region チェック内容
                //■数字チェック
                //業者契約コード、支店コードは数字
                if (!ulong.TryParse(item.kyosai_keiyaku_code, out ulCheck))
                {
                    return bResult;
                }
                if (!ulong.TryParse(item.branch_code, out ulCheck))
                {
                    return bResult;
                }
                //「上位業者契約コード」は数字
                if (!ulong.TryParse(item.upper_kyosai_keiyaku_code, out ulCheck))
                {
                    return bResult;
                }
                //「自社業者契約コード」は数字
                if (!ulong.TryParse(item.own_kyosai_keiyaku_code, out ulCheck))
                {
                    return bResult;
                }
                //「作業員コード」は数字
                if (!ulong.TryParse(item.kyosai_worker_code, out ulCheck))
                {
                    return bResult;
                }

                //「年月」は、数字
                if (!ulong.TryParse(item.working_year_month, out ulCheck))
                {
                    return bResult;
                }

                //フォーマットされていない
                if (item.working_year_month.Length != 8)
                {
                    return bResult;
                }

                //日付として有効かチェック
                DateTime _dt;
                if (!DateTime.TryParse(BrisaTra.Util.FormatDateTimeStringChanger(item.working_year_month, true), out _dt))
                {
                    return bResult;
                }

                // The first record fixes the expected working_year_month; when it carries value A,
                // any later record with a different 8-digit value fails.
                if (bResetWorkingYearMonth)
                {
                    bResetWorkingYearMonth = false;
                    stWorkingYearMonth = item.working_year_month;
                }
                else
                {
                    if (!stWorkingYearMonth.Equals(item.working_year_month))
                    {
                        return bResult;
                    }
                }

                //「日付01」～「日付31」は、数字
                if (!ulong.TryParse(item.date_01, out ulCheck) ||
                    !ulong.TryParse(item.date_02, out ulCheck) ||
                    !ulong.TryParse(item.date_03, out ulCheck) ||
                    !ulong.TryParse(item.date_04, out ulCheck) ||
                    !ulong.TryParse(item.date_05, out ulCheck) ||
                    !ulong.TryParse(item.date_06, out ulCheck) ||
                    !ulong.TryParse(item.date_07, out ulCheck) ||
                    !ulong.TryParse(item.date_08, out ulCheck) ||
                    !ulong.TryParse(item.date_09, out ulCheck) ||
                    !ulong.TryParse(item.date_10, out ulCheck) ||
                    !ulong.TryParse(item.date_11, out ulCheck) ||
                    !ulong.TryParse(item.date_12, out ulCheck) ||
                    !ulong.TryParse(item.date_13, out ulCheck) ||
                    !ulong.TryParse(item.date_14, out ulCheck) ||
                    !ulong.TryParse(item.date_15, out ulCheck) ||
                    !ulong.TryParse(item.date_16, out ulCheck) ||
                    !ulong.TryParse(item.date_17, out ulCheck) ||
                    !ulong.TryParse(item.date_18, out ulCheck) ||
                    !ulong.TryParse(item.date_19, out ulCheck) ||
                    !ulong.TryParse(item.date_20, out ulCheck) ||
                    !ulong.TryParse(item.date_21, out ulCheck) ||
                    !ulong.TryParse(item.date_22, out ulCheck) ||
                    !ulong.TryParse(item.date_23, out ulCheck) ||
                    !ulong.TryParse(item.date_24, out ulCheck) ||
                    !ulong.TryParse(item.date_25, out ulCheck) ||
                    !ulong.TryParse(item.date_26, out ulCheck) ||
                    !ulong.TryParse(item.date_27, out ulCheck) ||
                    !ulong.TryParse(item.date_28, out ulCheck) ||
                    !ulong.TryParse(item.date_29, out ulCheck) ||
                    !ulong.TryParse(item.date_30, out ulCheck) ||
                    !ulong.TryParse(item.date_31, out ulCheck))
                {
                    return bResult;
                }
                //値チェック
                if (ulZero > ulong.Parse(item.date_01) ||
                    ulong.Parse(item.date_01) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_02) ||
                    ulong.Parse(item.date_02) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_03) ||
                    ulong.Parse(item.date_03) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_04) ||
                    ulong.Parse(item.date_04) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_05) ||
                    ulong.Parse(item.date_05) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_06) ||
                    ulong.Parse(item.date_06) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_07) ||
                    ulong.Parse(item.date_07) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_08) ||
                    ulong.Parse(item.date_08) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_09) ||
                    ulong.Parse(item.date_09) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_10) ||
                    ulong.Parse(item.date_10) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_11) ||
                    ulong.Parse(item.date_11) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_12) ||
                    ulong.Parse(item.date_12) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_13) ||
                    ulong.Parse(item.date_13) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_14) ||
                    ulong.Parse(item.date_14) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_15) ||
                    ulong.Parse(item.date_15) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_16) ||
                    ulong.Parse(item.date_16) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_17) ||
                    ulong.Parse(item.date_17) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_18) ||
                    ulong.Parse(item.date_18) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_19) ||
                    ulong.Parse(item.date_19) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_20) ||
                    ulong.Parse(item.date_20) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_21) ||
                    ulong.Parse(item.date_21) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_22) ||
                    ulong.Parse(item.date_22) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_23) ||
                    ulong.Parse(item.date_23) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_24) ||
                    ulong.Parse(item.date_24) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_25) ||
                    ulong.Parse(item.date_25) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_26) ||
                    ulong.Parse(item.date_26) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_27) ||
                    ulong.Parse(item.date_27) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_28) ||
                    ulong.Parse(item.date_28) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_29) ||
                    ulong.Parse(item.date_29) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_30) ||
                    ulong.Parse(item.date_30) > ulDailyMax ||
                    ulZero > ulong.Parse(item.date_31) ||
                    ulong.Parse(item.date_31) > ulDailyMax)
                {
                    return bResult;
                }
                #endregion
            }
            bResult = true;
            return bResult;
        }

        /// <summary>
        /// 作業票情報取込シートから作業票情報を読み取る
        /// </summary>
        /// <param name="stTargetFileName">読み込むファイル名</param>
        /// <returns></returns>
        private int ReadFormat5FromCsvFile(string stTargetFileName)
        {
            int iResult = 0;

            // A positive result means the file did not map as working-history rows; the monthly
            // mapping is then tried only to tell which error to report.
            int iFlg = _objManipulateCsv.GetCsvData<WorkingHistoryCsv, WorkingHistoryMapper>(stTargetFileName, out _objWorkingHistory, false);
            if (iResult < iFlg)
            {
                // If the monthly mapping fails too its code is returned; if it succeeds and its
                // first record is flagged "4", the file is a monthly sheet and
                // iErrorFileFormat4Error is returned.
                int iFlg2 = _objManipulateCsv.GetCsvData<WorkingHistoryMonthlyCsv, WorkingHistoryMonthlyMapper>(stTargetFileName, out _objWorkingHistoryMonthly, false);
                if (iResult < iFlg2)
                {
                    return iFlg2;
                }

                //総括表・月毎作業票情報の入力形式が間違っていたらエラーにして返す
                if (_objWorkingHistoryMonthly.Count() != 0 &&
                    _objWorkingHistoryMonthly[0].format_judge_flg == "4")
                {
                    iResult = iErrorFileFormat4Error;
                    return iResult;
                }

                // Neither mapping identified a monthly sheet, so the first mapping's failure code
                // is reported.
                return iFlg;
            }

            // A mapped but empty file stops here, which also guarantees that record 0 exists for
            // every check below.
            if (_objWorkingHistory.Count() == 0)
            {
                iResult = iErrorNothingRecord;
                return iResult;
            }

            //入力形式が間違っていたらエラーにして返す
            WorkingHistoryCsv[] wcTmpFormatcheck = _objWorkingHistory.ToArray();
            // Only the first record's format_judge_flg is examined; it must be "5".
            if (wcTmpFormatcheck[0].format_judge_flg != "5")
            {
                iResult = iErrorFileFormatError;
                return iResult;
            }

            //集計したデータのチェック
            if (!CheckDataTypeForm5())
            {
                // Field problems found by CheckDataTypeForm5 are reported by one code, without
                // saying which record or field failed.
                iResult = iErrorDataFormat;
                return iResult;
            }

            //存在チェック
            //工事コードが重複していないか
            //締日チェック

            try
            {
                // Sets CutOffDate and the other master properties as a side effect; the staging
                // below depends on them.
                int iCheckFile = CheckDataFormat5();
                if (iResult < iCheckFile)
                {
                    return iCheckFile;
                }

                // テンポラリテーブル作成用クエリ取得
                List<string> lstStatement = GetDesignatedFormatCsvSql.CreateTmpWorkingHistory();
                // Creates the temporary table with every statement in the list. The registration
                // that follows fills it through RegistTempWorkHistory, which builds rows with
                // SetRegistDataOfNormal and so also zeroes day values past each month's end in
                // _objWorkingHistory.
                if (!ExecuteSqlListFromSqlite(lstStatement))
                {
                    iResult = iErrorFalseCreateTable;
                    return iResult;
                }

                #region 一次取込データ登録
                // レシーバー
                //　送信先業者契約コード
                //　送信先支店コード
                // レポーター
                //　送信元業者契約コード
                //　送信元支店コード

                if (!RegistTempWorkHistory(ReceiverKyosaiKeiyakuCode, ReceiverBranchCode, ReporterKyosaiKeiyakuCode,
                        ReporterBranchCode,
                        stTargetFileName))
                {
                    iResult = iErrorRegistTempTable;
                    return iResult;
                }
                #endregion

                //テーブルから取得
                SQLiteParameter[] lstParams = { };
                List<string> lstStatement3 = GetDesignatedFormatCsvSql.GetRegistInfoFromTmpWorkingHistory();
                DataTable objTempWorkingInfo;
                // Single-row summary of the staged data whose summary, update_data and input_data
                // columns become CsvDataCount, UpdateDataCount and AddDataCount further down; no
                // row means nothing to import.
                int iResultInfo = GetDataFromSqlite(lstStatement3[0], lstParams, out objTempWorkingInfo);
                if (iResult < iResultInfo)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }
                //登録件数を求め、Countのチェックを行う
                if (objTempWorkingInfo.Rows.Count == 0)
                {
                    //更新用件数が0になっていないかチェック
                    iResult = iErrorNothingRecord;
                    return iResult;
                }

                #region 一次取込データのバリデーションチェック
                //テーブルから工事コードでグループ化した結果を抽出用クエリ取得
                List<string> lstStatement4 = GetDesignatedFormatCsvSql.SelectCountConstructKindInTmpWorking();

                DataTable objTmpWork_ConstructKind;
                // The construction-kind check runs again, now in SQL over the staged rows;
                // Num_Of_Type must be exactly "1".
                int iResultByConstructKind = GetDataFromSqlite(lstStatement4[0], lstParams, out objTmpWork_ConstructKind);
                if (iResult < iResultByConstructKind)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                //クエリから取得した件数を求め、工事情報コードの件数のチェックを行う
                if (objTmpWork_ConstructKind.Rows.Count == 0)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                //一次取込テーブルで 工事コードが複数になっているかのチェック
                if (objTmpWork_ConstructKind.Rows[0]["Num_Of_Type"].ToString() != "1")
                {
                    iResult = iErrorDuplicateConstructKind;
                    return iResult;
                }


                // テンポラリにある作業員コードが作業員情報テーブルに登録されていない個数取得用クエリ取得
                List<string> lstStatement5 = GetDesignatedFormatCsvSql.GetCountNotExistsWorkerCodeFromTmpWorkingHistory();

                // クエリを実行し、結果を取得
                DataTable dtByStatement3;
                // ExistsCount counts staged worker codes missing from master data; any value other
                // than "0" fails the import.
                int iCountResult = GetDataFromSqlite(lstStatement5[0], lstParams, out dtByStatement3);
                if (iResult < iCountResult)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // 結果チェック
                if (dtByStatement3.Rows.Count == 0)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // 結果が０件でない場合、作業員情報が登録されていない作業員コードが存在したのでエラー
                if (dtByStatement3.Rows[0]["ExistsCount"].ToString() != "0")
                {
                    iResult = iErrorNotExistsWorkerCode;
                    return iResult;
                }


                // テンポラリにある工事コードが作業員情報テーブルに登録されていない個数取得用クエリ取得
                List<string> lstStatement6 = GetDesignatedFormatCsvSql.GetCountNotExistsConstructCodeFromTmpWorkingHistory();

                // クエリを実行し、結果を取得
                DataTable dtByStatement4;
                // Same pattern for staged construction codes missing from master data.
                int iCntResult = GetDataFromSqlite(lstStatement6[0], lstParams, out dtByStatement4);
                if (iResult < iCntResult)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // 結果チェック
                if (dtByStatement4.Rows.Count == 0)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // 結果が０件でない場合、工事情報が登録されていない工事コードが存在したのでエラー
                if (dtByStatement4.Rows[0]["ExistsCount"].ToString() != "0")
                {
                    iResult = iErrorNotExistsConstructCode;
                    return iResult;
                }


                // テンポラリで工事コードごとにカウントした結果と、CSVレコードの行数が同じか確かめる用のクエリ取得
                List<string> lstStatement7 = GetDesignatedFormatCsvSql.GetDifferentRecordCountFromTmpWorkingHistory();

                // クエリを実行し、結果を取得
                DataTable dtByStatement5;
                // COUNT_KIND must be "1"; any other value means the per-construction counts in
                // staging differ, reported as iErrorDifferenceRecordCountInCsv.
                int iDiffResult = GetDataFromSqlite(lstStatement7[0], lstParams, out dtByStatement5);
                if (iResult < iDiffResult)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // 結果チェック
                if (dtByStatement5.Rows.Count == 0)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // 件数の種類が1でない場合はエラー
                if (dtByStatement5.Rows[0]["COUNT_KIND"].ToString() != "1")
                {
                    iResult = iErrorDifferenceRecordCountInCsv;
                    return iResult;
                }
                #endregion

                // テンポラリにある作業情報の件数を変数に格納
                CsvDataCount = objTempWorkingInfo.Rows[0]["summary"].ToString();
                UpdateDataCount = objTempWorkingInfo.Rows[0]["update_data"].ToString();
                AddDataCount = objTempWorkingInfo.Rows[0]["input_data"].ToString();

                // 取込後の処理に渡す値を退避しておく
                _stResultKyosaiKeiyakuCode = wcTmpFormatcheck[0].kyosai_keiyaku_code;
                _stResultBranchCode = wcTmpFormatcheck[0].branch_code;
                _stResultConstructionCode = wcTmpFormatcheck[0].construction_code;
                _stResultFirstKyosaiKeiyakuCode = wcTmpFormatcheck[0].first_kyosai_keiyaku_code;
                _stResultFirstBranchCode = wcTmpFormatcheck[0].first_branch_code;
                _stResultUpperKyosaiKeiyakuCode = wcTmpFormatcheck[0].upper_kyosai_keiyaku_code;
                _stResultUpperBranchCode = wcTmpFormatcheck[0].upper_branch_code;
                _stResultOwnKyosaiKeiyakuCode = wcTmpFormatcheck[0].own_kyosai_keiyaku_code;
                _stResultOwnBranchCode = wcTmpFormatcheck[0].own_branch_code;
                // Keeps the full 8-digit value, which UpdateWorkHistory and GetFileHistoryInfo
                // later read through WorkingYearMonth.
                _stResultWorkingYearMonth = wcTmpFormatcheck[0].working_year_month;
                
                SQLiteParameter[] _Params = { };
                string stStatement9 = GetDesignatedFormatCsvSql.GetConstructAndCompanyInfoOnTmpWorkingHistory();
                DataTable objDataInfo;
                // Names and business codes for the contract chain come from one joined row; when
                // no row is found the name fields keep their empty defaults.
                GetListFromSqlite(stStatement9, _Params, out objDataInfo);
                if (objDataInfo.Rows.Count > 0)
                {
                    DataRow objRow = objDataInfo.Rows[0];
                    BrisaTra.Util.DbNullToStringEmpty(objRow["construction_name"].ToString());
                    _stResultKyosaiKeiyakuName = BrisaTra.Util.DbNullToStringEmpty(objRow["kyosai_keiyaku_name"].ToString());
                    _stResultBranchBusinessCode = BrisaTra.Util.DbNullToStringEmpty(objRow["branch_business_code"].ToString());
                    _stResultFirstKyosaiKeiyakuName = BrisaTra.Util.DbNullToStringEmpty(objRow["first_kyosai_keiyaku_name"].ToString());
                    _stResultFirstBranchBusinessCode = BrisaTra.Util.DbNullToStringEmpty(objRow["first_branch_business_code"].ToString());
                    // The upper fields take the receiver columns of that row and the own name
                    // takes the reporter column.
                    _stResultUpperKyosaiKeiyakuName = BrisaTra.Util.DbNullToStringEmpty(objRow["receiver_kyosai_keiyaku_name"].ToString());
                    _stResultUpperBranchBusinessCode = BrisaTra.Util.DbNullToStringEmpty(objRow["receiver_branch_business_code"].ToString());
                    _stResultOwnKyosaiKeiyakuName = BrisaTra.Util.DbNullToStringEmpty(objRow["reporter_kyosai_keiyaku_name"].ToString());
                    BrisaTra.Util.DbNullToStringEmpty(objRow["reporter_branch_business_code"].ToString());
                    BrisaTra.Util.DbNullToStringEmpty(objRow["working_year_month_cutoff_date"].ToString());
                }
            }
            catch (Exception)
            {
                iResult = iErrorFetchData;
            }
            return iResult;
        }
        
        /// <summary>
        /// 一次取込データ作成（作業票情報取込シートのデータ）
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int ExecuteFetchTemporaryDataFormat4(string fileName)
        {
            int iResult = 0;
            try
            {
                // テンポラリテーブル作成用クエリ取得
                List <string> lstStatement2 = GetDesignatedFormatCsvSql.CreateTmpWorkingHistoryMonthly();
                if (!ExecuteSqlListFromSqlite(lstStatement2))
                {
                    iResult = iErrorFalseCreateTable;
                    return iResult;
                }

                #region 一次取込データ登録
                // レシーバー
                //　送信先業者契約コード
                //　送信先支店コード
                // レポーター
                //　送信元業者契約コード
                //　送信元支店コード

                if (!RegistTempWorkHistoryMonthly(ReceiverKyosaiKeiyakuCode, ReceiverBranchCode, ReporterKyosaiKeiyakuCode, ReporterBranchCode, fileName))
                {
                    iResult = iErrorRegistTempTable;
                    return iResult;
                }
                #endregion
            }
            catch (Exception)
            {
                iResult = iErrorFetchData;
            }
            return iResult;
        }

        /// <summary>
        /// 作業票データの取込処理（作業票情報取込シートのデータ）
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int ExecuteFetchDataFormat4(string fileName)
        {
            int iResult = 0;

            try
            {
                //送信先業者、送信先支店に同梱されている作業票を確認し、更新件数、登録件数を更新する
                //更新件数が0以上の場合、tr_working_historyを更新する
                var objParams = new List<SQLiteParameter[]>();

                //パラメータなし
                SQLiteParameter[] lstSqlParam = { };

                // 更新件数が0件でない場合
                if (0 < int.Parse(UpdateDataCount))
                {
                    //パラメータセット
                    objParams.Add(lstSqlParam);

                    // tr_working_historyレコード更新クエリ取得
                    List<string> lstTrStatement = GetDesignatedFormatCsvSql.UpdateDataFromTmpWorkingForWorkingHistoryMonthly();
                    // The list holds one empty parameter array because the update statement has no
                    // parameters.
                    if (!ExecuteSqlFromSqlite(lstTrStatement[0], objParams))
                    {
                        iResult = iErrorFalseUpdateTable;
                        return iResult;
                    }
                }

                // 登録件数が0件でない場合
                if (0 < int.Parse(AddDataCount))
                {
                    //行数の取得用クエリ取得
                    uint uiRowNumber = 0;

                    // 行数取得用クエリ取得
                    List<string> lstRowStatement = GetDesignatedFormatCsvSql.GetRowNumberFromWorkingHistoryMonthly();
                    DataTable dtByRowResult;
                    // Row_Number is the current highest row number; with no row numbering starts
                    // from 0, so the first inserted row gets 1.
                    int iResultRow = GetDataFromSqlite(lstRowStatement[0], lstSqlParam, out dtByRowResult);
                    if (iResult < iResultRow)
                    {
                        iResult = iErrorSqlite;
                        return iResult;
                    }

                    if (0 < dtByRowResult.Rows.Count)
                    {
                        //取り出した行数の取得結果
                        uiRowNumber = uint.Parse(dtByRowResult.Rows[0]["Row_Number"].ToString());
                    }

                    // 登録用クエリ取得
                    List<string>  lstStatement = GetDesignatedFormatCsvSql.GetInsertDatasFromTmpWorkingHistoryMonthly();

                    DataTable objTmpWorkingHistory;
                    int iResultInsertInfo = GetListFromSqlite(lstStatement[0], lstSqlParam, out objTmpWorkingHistory);
                    if (iResult < iResultInsertInfo)
                    {
                        iResult = iErrorSqlite;
                        return iResult;
                    }

                    // The insert branch was entered because AddDataCount was positive, so an empty
                    // insert set here is reported as iErrorNothingRecord.
                    if (objTmpWorkingHistory.Rows.Count == 0)
                    {
                        iResult = iErrorNothingRecord;
                        return iResult;
                    }

                    #region 取込データ作成作業
                    if (!RegistWorkHistoryMonthly(objTmpWorkingHistory, uiRowNumber, fileName))
                    {
                        iResult = iErrorFetchData;
                        return iResult;
                    }
                #endregion
                }
            }
            catch (Exception)
            {
                iResult = iErrorFetchData;
            }
            return iResult;
        }

        /// <summary>
        /// 一次取込データ作成（作業票情報取込シート以外のデータ）
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int ExecuteFetchTemporaryDataFormat5(string fileName)
        {
            int iResult = 0;
            try
            {
                // テンポラリテーブル作成用クエリ取得
                List<string> lstStatement2 = GetDesignatedFormatCsvSql.CreateTmpWorkingHistory();
                if (!ExecuteSqlListFromSqlite(lstStatement2))
                {
                    iResult = iErrorFalseCreateTable;
                    return iResult;
                }

                #region 一次取込データ登録
                // レシーバー
                //　送信先業者契約コード
                //　送信先支店コード
                // レポーター
                //　送信元業者契約コード
                //　送信元支店コード

                if (!RegistTempWorkHistoryWithBeforeMonth(ReceiverKyosaiKeiyakuCode, ReceiverBranchCode, ReporterKyosaiKeiyakuCode, ReporterBranchCode, fileName))
                {
                    iResult = iErrorRegistTempTable;
                    return iResult;
                }
                #endregion

                // 集計期間から外れたレコードは削除する
                if (CutOffDate != "99")
                {
                    // Any positive code from the adjustment, whether update, delete or modify
                    // failed, is reported here as iErrorRegistTempTable.
                    if (iResult < AdjustRecordTmpWorkingHistory())
                    {
                        iResult = iErrorRegistTempTable; 
                        return iResult;
                    }
                }
            }
            catch (Exception)
            {
                iResult = iErrorFetchData;
            }
            return iResult;
        }

        /// <summary>
        /// 作業票データの取込処理（作業票情報取込シート以外のデータ）
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int ExecuteFetchDataFormat5(string fileName)
        {
            int iResult = 0;

            try
            {
                //送信先業者、送信先支店に同梱されている作業票を確認し、更新件数、登録件数を更新する
                //更新件数が0以上の場合、tr_working_historyを更新する
                SQLiteParameter[] lstSqlParam = { };

                //行数の取得用クエリ取得
                List<string> lstStatement2 = GetDesignatedFormatCsvSql.GetRowNumberFromWorkingHistory();
                DataTable dtByResult2;
                int iResultRow = GetDataFromSqlite(lstStatement2[0], lstSqlParam, out dtByResult2);
                if (iResult < iResultRow)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // Example: a current maximum of 10 gives the first newly inserted row number 11;
                // updated rows take no number.
                uint uiRowNumber = 0;
                if (0 < dtByResult2.Rows.Count)
                {
                    //取り出した行数の取得結果
                    uiRowNumber = uint.Parse(dtByResult2.Rows[0]["Row_Number"].ToString());
                }

                // 集計期間から外れたレコードを削除済みのデータを取得する用のクエリ取得
                List<string> lstStatement = GetDesignatedFormatCsvSql.GetDatasFromTmpWorkingHistory();
                // クエリを実行し、結果を取得
                DataTable objTmpWorkingHistory;
                int iResultInsertInfo = GetListFromSqlite(lstStatement[0], lstSqlParam, out objTmpWorkingHistory);
                if (iResult < iResultInsertInfo)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                if (objTmpWorkingHistory.Rows.Count == 0)
                {
                    iResult = iErrorNothingRecord;
                    return iResult;
                }

                #region 取込データ作成作業
                if (!RegistWorkHistory(objTmpWorkingHistory, uiRowNumber, fileName))
                {
                    iResult = iErrorFetchData;
                    return iResult;
                }
                #endregion

                //月別作業票データを作成
                int iResultImportWorkingHistoryMonthly = ImportWorkingHistoryMonthly(fileName);
                if (iResult < iResultImportWorkingHistoryMonthly)
                {
                    return iResultImportWorkingHistoryMonthly;
                }

            }
            catch (Exception)
            {
                iResult = iErrorFetchData;
            }
            return iResult;
        }

        /// <summary>
        /// 作業票情報取込済みの最新日付を取得する
        /// </summary>
        /// <returns>取得不明の場合：0</returns>
        private long GetTemporaryMaxDateData()
        {
            long lResult = 0;
            SQLiteParameter[] lstParams = { };
            var statementList =new List<string>();
            try
            {
                if (ProcKindType == "4")
                {
                    statementList = GetDesignatedFormatCsvSql.SelectMaxUpdateFromTemporaryInfo4();
                }
                else if (ProcKindType == "5")
                {
                    statementList = GetDesignatedFormatCsvSql.SelectMaxUpdateFromTemporaryInfo5();
                }

                //テーブルから取得
                DataTable objDt;
                int iResult = GetDataFromSqlite(statementList[0], lstParams, out objDt);
                if (0 < iResult)
                {
                    return lResult;
                }
                if (objDt.Rows.Count == 0)
                {
                    return lResult;
                }
                long lMax = 0;
                long lTryParseMax;
                // A NULL max_date, as an aggregate over no rows gives, turns into an empty string
                // here and so yields 0.
                if (!long.TryParse(objDt.Rows[0]["max_date"].ToString(), out lTryParseMax))
                {
                    lResult = lMax;
                    return lResult;
                }

                lMax = long.Parse(objDt.Rows[0]["max_date"].ToString());

                lResult = lMax;
            }
            catch (Exception)
            {
                throw;
            }
            return lResult;
        }

        /// <summary>
        /// 集計期間対応
        /// 集計期間外の場合、元のデータを残さない
        /// </summary>
        private int AdjustRecordTmpWorkingHistory()
        {
            int iResult = 0;
            var objParams = new List<SQLiteParameter[]>();

            SQLiteParameter[] lstParams = { };

            // 作業年月の更新
            // 更新したレコードの作業員、作業年月を取得し、
            // 取得したレコード数分パラメータをセットする
            List<string> lstTrStatement = GetDesignatedFormatCsvSql.GetWorkingYearMonthFromTmpWorkingHistory(int.Parse(CutOffDate));

            // クエリを実行し、結果を取得
            DataTable objDataTable;
            // A positive code from the select is reported as an update failure, since this select
            // only feeds the update.
            int iFlg = GetListFromSqlite(lstTrStatement[0],lstParams,out objDataTable);
            if (0 < iFlg)
            {
                iResult = iErrorFalseUpdateTable;
                return iResult;
            }
            if (0 < objDataTable.Rows.Count)
            {
                // One parameter array per returned row; each carries the cutoff as a number, so
                // CutOffDate "05" is passed as 5.
                for (int iCnt1 = 0; iCnt1 < objDataTable.Rows.Count; iCnt1++)
                {
                    // 作業員、作業年月、更新回数パラメータをセット
                    SQLiteParameter[] lstParam =
                    {
                        new SQLiteParameter("@kyosai_worker_code",
                            objDataTable.Rows[iCnt1]["kyosai_worker_code"].ToString()),
                        new SQLiteParameter("@working_year_month",
                            objDataTable.Rows[iCnt1]["working_year_month"].ToString()),
                        new SQLiteParameter("@cutoff_date_number", int.Parse(CutOffDate.ToString()))
                    };
                    // パラメータ配列を追加
                    objParams.Add(lstParam);
                }

                // テンポラリテーブルのカラムを更新
                List<string> lstStatement10 = GetDesignatedFormatCsvSql.UpdateTmpWorkingHistoryDateField(int.Parse(CutOffDate));

                // クエリを実行し、結果を取得
                if (!ExecuteSqlFromSqlite(lstStatement10[0], objParams))
                {
                    iResult = iErrorFalseUpdateTable;
                    return iResult;
                }

                //前締め月分を含んだレコードを削除する
                List<string> lstStatement8 = GetDesignatedFormatCsvSql.DeleteDuplicateRecordFromTmpWorkingHistory(int.Parse(CutOffDate));
                objParams.Clear();
                
                //WHERE句に渡すパラメータがないので、何もセットしないSQLiteParameter配列オブジェクトをセットする
                lstParams = null; 
                // The delete takes no parameters, so a list holding one empty array is passed.
                lstParams = new SQLiteParameter[0];
                objParams.Add(lstParams.ToArray());
                if (!ExecuteSqlFromSqlite(lstStatement8[0], objParams))
                {
                    iResult = iErrorDeleteTmpTable;
                    return iResult;
                }
            }

            // 不要カラムの値の更新
            List<string> lstStatement9 = GetDesignatedFormatCsvSql.ModifyDateColumnFromTmpWorkingHistory(int.Parse(CutOffDate));
            objParams.Clear();

            //同様にパラメータがないので、何もセットしないSQLiteParameter配列オブジェクトをセットする
            lstParams = null;
            lstParams = new SQLiteParameter[0];
            objParams.Add(lstParams.ToArray());

            // Runs even when the first query found no rows, so the column rewrite always happens
            // for a non-"99" cutoff.
            if (!ExecuteSqlFromSqlite(lstStatement9[0], objParams))
            {
                iResult = iErrorModifyTmpTable;
                return iResult;
            }
            return iResult;
        }

        /// <summary>
        /// 総括表・月毎作業票情報作成処理
        /// </summary>
        private int ImportWorkingHistoryMonthly(string fileName)
        {
            int iResult = 0;

            //●総括表・月毎作業票情報作成作業

            // テーブルのクリア
            List<string> lstClearTable = GetDesignatedFormatCsvSql.ClearTmpWorkingHistory();
            // Clearing first means the staging rebuilt below holds only this file's records in
            // their month-kept form, replacing the split rows staged for the working-history
            // write.
            if (!ExecuteSqlFromSqlite(lstClearTable[0]))
            {
                iResult = iErrorFalseCreateTable;
                return iResult;
            }

            #region 一次取込データ登録
            // レシーバー
            //　送信先業者契約コード
            //　送信先支店コード
            // レポーター
            //　送信元業者契約コード
            //　送信元支店コード
            RegistTempWorkHistory(ReceiverKyosaiKeiyakuCode, ReceiverBranchCode, ReporterKyosaiKeiyakuCode, ReporterBranchCode, fileName);

            // テンポラリテーブル作成用クエリ取得
            List<string> lstStatement11 = GetDesignatedFormatCsvSql.CreateTmpWorkingHistoryMonthly();
            // Runs only the first statement returned by CreateTmpWorkingHistoryMonthly, through
            // the parameterless ExecuteSqlFromSqlite.
            if (!ExecuteSqlFromSqlite(lstStatement11[0]))
            {
                iResult = iErrorFalseCreateTable;
                return iResult;
            }

            // テーブルから取得
            List<string> lstStatement12 = GetDesignatedFormatCsvSql.RegistTmpWorkingHistoryMonthlyFromTmpWorkingHistory();
            var objParams = new List<SQLiteParameter[]>();
            // CutOffDate goes in as its two-digit string, for example "05" or "99".
            var wordParam = new List<SQLiteParameter> {new SQLiteParameter("@cutoff_date", CutOffDate)};
            objParams.Add(wordParam.ToArray());
            if (!ExecuteSqlFromSqlite(lstStatement12[0], objParams))
            {
                return iErrorRegistTempTable;
            }

            #endregion

            //パラメータなし
            objParams = new List<SQLiteParameter[]>();
            SQLiteParameter[] lstSqlParam = { };

            // 更新件数が0件でない場合
            if (0 < int.Parse(UpdateDataCount))
            {
                //WHERE句へのパラメータがないため、空のパラメータをセットする
                objParams.Add(lstSqlParam);

                // tr_working_historyレコード更新クエリ取得
                List<string> lstTrStatement = GetDesignatedFormatCsvSql.UpdateDataFromTmpWorkingForWorkingHistoryMonthly();
                if (!ExecuteSqlFromSqlite(lstTrStatement[0], objParams))
                {
                    iResult = iErrorFalseUpdateTable;
                    return iResult;
                }
            }
            // 登録件数が0件でない場合
            if (0 < int.Parse(AddDataCount))
            {
                //行数の取得用クエリ取得
                uint uiRowNumber = 0;

                // 行数取得用クエリ取得
                List<string> lstRowStatement = GetDesignatedFormatCsvSql.GetRowNumberFromWorkingHistoryMonthly();
                DataTable dtByRowResult;
                int iResultRow = GetDataFromSqlite(lstRowStatement[0], lstSqlParam, out dtByRowResult);
                if (iResult < iResultRow)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                // Same numbering rule as in ExecuteFetchDataFormat4: no row leaves 0, so the first
                // insert gets 1.
                if (0 < dtByRowResult.Rows.Count)
                {
                    //取り出した行数の取得結果
                    uiRowNumber = uint.Parse(dtByRowResult.Rows[0]["Row_Number"].ToString());
                }

                // 登録用クエリ取得
                List<string> lstStatement13 = GetDesignatedFormatCsvSql.GetInsertDatasFromTmpWorkingHistoryMonthly();
                DataTable objTmpWorkingHistory;
                int iResultInsertInfo = GetListFromSqlite(lstStatement13[0], lstSqlParam, out objTmpWorkingHistory);
                if (iResult < iResultInsertInfo)
                {
                    iResult = iErrorSqlite;
                    return iResult;
                }

                if (objTmpWorkingHistory.Rows.Count == 0)
                {
                    iResult = iErrorNothingRecord;
                    return iResult;
                }

                #region 取込データ作成作業
                if (!RegistWorkHistoryMonthly(objTmpWorkingHistory, uiRowNumber, fileName))
                {
                    iResult = iErrorFetchData;
                    return iResult;
                }
                #endregion
            }

            return iResult;
        }

        /// <summary>
        /// 総括表・月毎作業票情報取り込む
        /// </summary>
        private bool RegistWorkHistoryMonthly(DataTable objTargetData, uint uiRowNumber, string FileName)
        {
            //パラメータをセットするリスト
            List<SQLiteParameter[]> objParams = new List<SQLiteParameter[]>();

            //ファイル作成日時を取得し、整数型に変換する
            System.IO.File.GetLastWriteTime(FileName);
            DateTime dtmDate = System.IO.File.GetLastWriteTime(FileName);
            // Formatting as yyyyMMddHHmmss and parsing as long turns the timestamp into a 14-digit
            // number whose numeric order follows time order.
            long lLocalTime = long.Parse(dtmDate.ToString("yyyyMMddHHmmss"));

            //取り込む対象のレコード数分処理を行う
            for (int iCnt = 0; iCnt < objTargetData.Rows.Count; iCnt++)
            {
                // 行番号加算
                uiRowNumber += 1;

                SQLiteParameter[] lstSqlParam =
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@branch_code",
                            objTargetData.Rows[iCnt]["branch_code"].ToString()),
                        new SQLiteParameter("@construction_code",
                            objTargetData.Rows[iCnt]["construction_code"].ToString()),
                        new SQLiteParameter("@first_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["first_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@first_branch_code",
                            objTargetData.Rows[iCnt]["first_branch_code"].ToString()),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["upper_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@upper_branch_code",
                            objTargetData.Rows[iCnt]["upper_branch_code"].ToString()),
                        new SQLiteParameter("@own_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["own_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@own_branch_code",
                            objTargetData.Rows[iCnt]["own_branch_code"].ToString()),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                            ReceiverKyosaiKeiyakuCode),
                        new SQLiteParameter("@receiver_branch_code",
                            ReceiverBranchCode),
                        new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                            ReporterKyosaiKeiyakuCode),
                        new SQLiteParameter("@reporter_branch_code",
                            ReporterBranchCode),
                        new SQLiteParameter("@working_year_month_cutoff_date",
                            objTargetData.Rows[iCnt]["working_year_month_cutoff_date"].ToString()),
                        new SQLiteParameter("@kyosai_worker_code",
                            objTargetData.Rows[iCnt]["kyosai_worker_code"].ToString()),
                        new SQLiteParameter("@last_name",
                            objTargetData.Rows[iCnt]["last_name"].ToString()),
                        new SQLiteParameter("@first_name",
                            objTargetData.Rows[iCnt]["first_name"].ToString()),
                        new SQLiteParameter("@total_stamps",
                            objTargetData.Rows[iCnt]["total_stamps"].ToString()),
                        new SQLiteParameter("@input_type", "6"),
                        new SQLiteParameter("@row_number", uiRowNumber.ToString()),
                        new SQLiteParameter("@technician_id", ""),
                        new SQLiteParameter("@additional_text_01", ""),
                        new SQLiteParameter("@additional_text_02", ""),
                        new SQLiteParameter("@additional_text_03", ""),
                        new SQLiteParameter("@registered_at", lLocalTime),
                        new SQLiteParameter("@registered_user", ""),
                        new SQLiteParameter("@updated_at", lLocalTime),
                        new SQLiteParameter("@updated_user", "")
                    };
                objParams.Add(lstSqlParam);
            }

            //Replace開始
            List<string> listReplaceStatement = GetDesignatedFormatCsvSql.ReplaceWorkingHistoryMonthly();
            // Returns the success of the single replace run; an empty table passes an empty
            // parameter list.
            return ExecuteSqlFromSqlite(listReplaceStatement[0], objParams);
        }

        /// <summary>
        /// 作業票情報取り込む
        /// </summary>
        private bool RegistWorkHistory(DataTable objTargetData, uint uiRowNumber, string FileName)
        {
            //ファイル作成日時を取得し、整数型に変換する
            System.IO.File.GetLastWriteTime(FileName);
            DateTime dtmDate = System.IO.File.GetLastWriteTime(FileName);
            long lLocalTime = long.Parse(dtmDate.ToString("yyyyMMddHHmmss"));

            bool bIsSuccess = true;

            //取り込む対象のレコード数分処理を行う
            for (int iCnt = 0; iCnt < objTargetData.Rows.Count; iCnt++)
            {
                //INSERTもしくはUPDATE判定用パラメータセット
                SQLiteParameter[] lstSqlParam =
                {
                    new SQLiteParameter("@kyosai_keiyaku_code",
                        objTargetData.Rows[iCnt]["kyosai_keiyaku_code"].ToString()),
                    new SQLiteParameter("@branch_code",
                        objTargetData.Rows[iCnt]["branch_code"].ToString()),
                    new SQLiteParameter("@construction_code",
                        objTargetData.Rows[iCnt]["construction_code"].ToString()),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",
                        objTargetData.Rows[iCnt]["first_kyosai_keiyaku_code"].ToString()),
                    new SQLiteParameter("@first_branch_code",
                        objTargetData.Rows[iCnt]["first_branch_code"].ToString()),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",
                        objTargetData.Rows[iCnt]["upper_kyosai_keiyaku_code"].ToString()),
                    new SQLiteParameter("@upper_branch_code",
                        objTargetData.Rows[iCnt]["upper_branch_code"].ToString()),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",
                        objTargetData.Rows[iCnt]["own_kyosai_keiyaku_code"].ToString()),
                    new SQLiteParameter("@own_branch_code",
                        objTargetData.Rows[iCnt]["own_branch_code"].ToString()),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                        ReceiverKyosaiKeiyakuCode.ToString()),
                    new SQLiteParameter("@receiver_branch_code",
                        ReceiverBranchCode.ToString()),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                        ReporterKyosaiKeiyakuCode.ToString()),
                    new SQLiteParameter("@reporter_branch_code",
                        ReporterBranchCode.ToString()),
                    new SQLiteParameter("@working_year_month",
                        objTargetData.Rows[iCnt]["working_year_month"].ToString()),
                    new SQLiteParameter("@kyosai_worker_code", objTargetData.Rows[iCnt]["kyosai_worker_code"].ToString())
                };

                //SELECT文を取得
                string stSql = GetDesignatedFormatCsvSql.SelectTrWorkingHistory();

                //SELECT文を実行し、データを取得
                DataTable objDataTable;
                // If the select fails, GetListFromSqlite leaves an empty table and the row takes
                // the insert branch.
                GetListFromSqlite(stSql, lstSqlParam, out objDataTable);

                //取得できた件数が1件以上であること
                if (1 <= objDataTable.Rows.Count)
                {
                    //Update文をセット
                    //１件ずつ登録(更新）させる
                    bIsSuccess = UpdateWorkHistory(objTargetData.Rows[iCnt], lLocalTime);
                }
                else
                {
                    // Only inserts consume a row number; uiRowNumber is a local copy, so the
                    // caller's value is unchanged.
                    uiRowNumber += 1;

                    // The array below must keep its order: keys, row number, names, 31 day values,
                    // audit fields, then the keys a second time.
                    var objParams = new List<SQLiteParameter[]>();

                    //WHEREに指定するパラメータより多いパラメータをセットする（WHERE句のパラメータは、INSERTのパラメータとINSERT元パラメータの両方で使用するため）
                    //順番を守ること
                    SQLiteParameter[] lstSqlParam2 =
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@branch_code",
                            objTargetData.Rows[iCnt]["branch_code"].ToString()),
                        new SQLiteParameter("@construction_code",
                            objTargetData.Rows[iCnt]["construction_code"].ToString()),
                        new SQLiteParameter("@first_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["first_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@first_branch_code",
                            objTargetData.Rows[iCnt]["first_branch_code"].ToString()),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["upper_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@upper_branch_code",
                            objTargetData.Rows[iCnt]["upper_branch_code"].ToString()),
                        new SQLiteParameter("@own_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["own_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@own_branch_code",
                            objTargetData.Rows[iCnt]["own_branch_code"].ToString()),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                            ReceiverKyosaiKeiyakuCode.ToString()),
                        new SQLiteParameter("@receiver_branch_code",
                            ReceiverBranchCode.ToString()),
                        new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                            ReporterKyosaiKeiyakuCode.ToString()),
                        new SQLiteParameter("@reporter_branch_code",
                            ReporterBranchCode.ToString()),
                        new SQLiteParameter("@working_year_month",
                            objTargetData.Rows[iCnt]["working_year_month"].ToString()),
                        new SQLiteParameter("@kyosai_worker_code",
                            objTargetData.Rows[iCnt]["kyosai_worker_code"].ToString()),
                        new SQLiteParameter("@row_number", uiRowNumber.ToString()),
                        new SQLiteParameter("@technician_id", ""),
                        new SQLiteParameter("@last_name", objTargetData.Rows[iCnt]["last_name"].ToString()),
                        new SQLiteParameter("@first_name", objTargetData.Rows[iCnt]["first_name"].ToString()),
                        new SQLiteParameter("@date_01", objTargetData.Rows[iCnt]["date_01"].ToString()),
                        new SQLiteParameter("@date_02", objTargetData.Rows[iCnt]["date_02"].ToString()),
                        new SQLiteParameter("@date_03", objTargetData.Rows[iCnt]["date_03"].ToString()),
                        new SQLiteParameter("@date_04", objTargetData.Rows[iCnt]["date_04"].ToString()),
                        new SQLiteParameter("@date_05", objTargetData.Rows[iCnt]["date_05"].ToString()),
                        new SQLiteParameter("@date_06", objTargetData.Rows[iCnt]["date_06"].ToString()),
                        new SQLiteParameter("@date_07", objTargetData.Rows[iCnt]["date_07"].ToString()),
                        new SQLiteParameter("@date_08", objTargetData.Rows[iCnt]["date_08"].ToString()),
                        new SQLiteParameter("@date_09", objTargetData.Rows[iCnt]["date_09"].ToString()),
                        new SQLiteParameter("@date_10", objTargetData.Rows[iCnt]["date_10"].ToString()),
                        new SQLiteParameter("@date_11", objTargetData.Rows[iCnt]["date_11"].ToString()),
                        new SQLiteParameter("@date_12", objTargetData.Rows[iCnt]["date_12"].ToString()),
                        new SQLiteParameter("@date_13", objTargetData.Rows[iCnt]["date_13"].ToString()),
                        new SQLiteParameter("@date_14", objTargetData.Rows[iCnt]["date_14"].ToString()),
                        new SQLiteParameter("@date_15", objTargetData.Rows[iCnt]["date_15"].ToString()),
                        new SQLiteParameter("@date_16", objTargetData.Rows[iCnt]["date_16"].ToString()),
                        new SQLiteParameter("@date_17", objTargetData.Rows[iCnt]["date_17"].ToString()),
                        new SQLiteParameter("@date_18", objTargetData.Rows[iCnt]["date_18"].ToString()),
                        new SQLiteParameter("@date_19", objTargetData.Rows[iCnt]["date_19"].ToString()),
                        new SQLiteParameter("@date_20", objTargetData.Rows[iCnt]["date_20"].ToString()),
                        new SQLiteParameter("@date_21", objTargetData.Rows[iCnt]["date_21"].ToString()),
                        new SQLiteParameter("@date_22", objTargetData.Rows[iCnt]["date_22"].ToString()),
                        new SQLiteParameter("@date_23", objTargetData.Rows[iCnt]["date_23"].ToString()),
                        new SQLiteParameter("@date_24", objTargetData.Rows[iCnt]["date_24"].ToString()),
                        new SQLiteParameter("@date_25", objTargetData.Rows[iCnt]["date_25"].ToString()),
                        new SQLiteParameter("@date_26", objTargetData.Rows[iCnt]["date_26"].ToString()),
                        new SQLiteParameter("@date_27", objTargetData.Rows[iCnt]["date_27"].ToString()),
                        new SQLiteParameter("@date_28", objTargetData.Rows[iCnt]["date_28"].ToString()),
                        new SQLiteParameter("@date_29", objTargetData.Rows[iCnt]["date_29"].ToString()),
                        new SQLiteParameter("@date_30", objTargetData.Rows[iCnt]["date_30"].ToString()),
                        new SQLiteParameter("@date_31", objTargetData.Rows[iCnt]["date_31"].ToString()),
                        new SQLiteParameter("@additional_text_01", ""),
                        new SQLiteParameter("@additional_text_02", ""),
                        new SQLiteParameter("@additional_text_03", ""),
                        new SQLiteParameter("@registered_at", lLocalTime),
                        new SQLiteParameter("@registered_user", ""),
                        new SQLiteParameter("@updated_at", lLocalTime),
                        new SQLiteParameter("@updated_user", ""),

                        // WHERE句のパラメータをもう一度セットする
                        new SQLiteParameter("@kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@branch_code",
                            objTargetData.Rows[iCnt]["branch_code"].ToString()),
                        new SQLiteParameter("@construction_code",
                            objTargetData.Rows[iCnt]["construction_code"].ToString()),
                        new SQLiteParameter("@first_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["first_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@first_branch_code",
                            objTargetData.Rows[iCnt]["first_branch_code"].ToString()),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["upper_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@upper_branch_code",
                            objTargetData.Rows[iCnt]["upper_branch_code"].ToString()),
                        new SQLiteParameter("@own_kyosai_keiyaku_code",
                            objTargetData.Rows[iCnt]["own_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@own_branch_code",
                            objTargetData.Rows[iCnt]["own_branch_code"].ToString()),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                            ReceiverKyosaiKeiyakuCode.ToString()),
                        new SQLiteParameter("@receiver_branch_code",
                            ReceiverBranchCode.ToString()),
                        new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                            ReporterKyosaiKeiyakuCode.ToString()),
                        new SQLiteParameter("@reporter_branch_code",
                            ReporterBranchCode.ToString()),
                        new SQLiteParameter("@working_year_month",
                            objTargetData.Rows[iCnt]["working_year_month"].ToString()),
                        new SQLiteParameter("@kyosai_worker_code",
                            objTargetData.Rows[iCnt]["kyosai_worker_code"].ToString()),
                    };

                    //パラメータをリストにセットする
                    objParams.Add(lstSqlParam2);

                    // Each insert runs on its own, with a list holding just this row's parameter
                    // array.
                    string strRepStatement = GetDesignatedFormatCsvSql.InsertWorkingHistory();
                    bIsSuccess = ExecuteSqlFromSqlite(strRepStatement, objParams);
                }
                //取り込みに失敗した場合は取込処理を終了させる
                if (!bIsSuccess)
                {
                    // Rows after a failed one are not processed.
                    break;
                }
            }
            return bIsSuccess;
        }
        
        /// <summary>
        /// 作業票の更新
        /// </summary>
        /// <param name="row">テンポラリテーブルから取得した作業票情報（１明細分）</param>
        /// <param name="ImportDate">取り込み日時</param>
        /// <returns></returns>
        private bool UpdateWorkHistory(DataRow row, long ImportDate)
        {
            //Update用パラメータセット
            //WHERE句に指定されているパラメータが先で、あとからSET句のパラメータがくる
            List<SQLiteParameter[]> objParams = new List<SQLiteParameter[]>();
            SQLiteParameter[] lstUpdParam =
                {
                    new SQLiteParameter("@kyosai_keiyaku_code",
                        row["kyosai_keiyaku_code"]
                            .ToString()),
                    new SQLiteParameter("@branch_code",
                        row["branch_code"]
                            .ToString()),
                    new SQLiteParameter("@construction_code",
                        row["construction_code"]
                            .ToString()),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",
                        row["first_kyosai_keiyaku_code"]
                            .ToString()),
                    new SQLiteParameter("@first_branch_code",
                        row["first_branch_code"]
                            .ToString()),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",
                        row["upper_kyosai_keiyaku_code"]
                            .ToString()),
                    new SQLiteParameter("@upper_branch_code",
                        row["upper_branch_code"]
                            .ToString()),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",
                        row["own_kyosai_keiyaku_code"]
                            .ToString()),
                    new SQLiteParameter("@own_branch_code",
                        row["own_branch_code"]
                            .ToString()),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                        ReceiverKyosaiKeiyakuCode.ToString()),
                    new SQLiteParameter("@receiver_branch_code",
                        ReceiverBranchCode.ToString()),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                        ReporterKyosaiKeiyakuCode.ToString()),
                    new SQLiteParameter("@reporter_branch_code",
                        ReporterBranchCode.ToString()),
                    new SQLiteParameter("@working_year_month",
                        row["working_year_month"]
                            .ToString()),
                    new SQLiteParameter("@kyosai_worker_code",
                        row["kyosai_worker_code"]
                            .ToString()),
                    new SQLiteParameter("@date_01", row["date_01"].ToString()),
                    new SQLiteParameter("@date_02", row["date_02"].ToString()),
                    new SQLiteParameter("@date_03", row["date_03"].ToString()),
                    new SQLiteParameter("@date_04", row["date_04"].ToString()),
                    new SQLiteParameter("@date_05", row["date_05"].ToString()),
                    new SQLiteParameter("@date_06", row["date_06"].ToString()),
                    new SQLiteParameter("@date_07", row["date_07"].ToString()),
                    new SQLiteParameter("@date_08", row["date_08"].ToString()),
                    new SQLiteParameter("@date_09", row["date_09"].ToString()),
                    new SQLiteParameter("@date_10", row["date_10"].ToString()),
                    new SQLiteParameter("@date_11", row["date_11"].ToString()),
                    new SQLiteParameter("@date_12", row["date_12"].ToString()),
                    new SQLiteParameter("@date_13", row["date_13"].ToString()),
                    new SQLiteParameter("@date_14", row["date_14"].ToString()),
                    new SQLiteParameter("@date_15", row["date_15"].ToString()),
                    new SQLiteParameter("@date_16", row["date_16"].ToString()),
                    new SQLiteParameter("@date_17", row["date_17"].ToString()),
                    new SQLiteParameter("@date_18", row["date_18"].ToString()),
                    new SQLiteParameter("@date_19", row["date_19"].ToString()),
                    new SQLiteParameter("@date_20", row["date_20"].ToString()),
                    new SQLiteParameter("@date_21", row["date_21"].ToString()),
                    new SQLiteParameter("@date_22", row["date_22"].ToString()),
                    new SQLiteParameter("@date_23", row["date_23"].ToString()),
                    new SQLiteParameter("@date_24", row["date_24"].ToString()),
                    new SQLiteParameter("@date_25", row["date_25"].ToString()),
                    new SQLiteParameter("@date_26", row["date_26"].ToString()),
                    new SQLiteParameter("@date_27", row["date_27"].ToString()),
                    new SQLiteParameter("@date_28", row["date_28"].ToString()),
                    new SQLiteParameter("@date_29", row["date_29"].ToString()),
                    new SQLiteParameter("@date_30", row["date_30"].ToString()),
                    new SQLiteParameter("@date_31", row["date_31"].ToString()),
                    new SQLiteParameter("@updated_at", ImportDate)
                };
                objParams.Add(lstUpdParam);

            // The non-"99" branch depends on WorkingYearMonth, so ReadFormat5FromCsvFile must have
            // stored it in this instance.
            if (CutOffDate != "99")
            {
                //月締めでない場合のUPDATE処理

                //現在の締め日の間
                string stFromDate = "";
                string stTodDate = "";
                
                //締日
                stTodDate = GetLastDayOfMonth(WorkingYearMonth, 0);
                if (int.Parse(WorkingYearMonth.Substring(6, 2).TrimEnd()) >
                    int.Parse(stTodDate.Substring(6, 2).TrimEnd()))
                {
                    stFromDate = stTodDate;
                }
                else
                {
                    stFromDate = stTodDate.Substring(0, 6).TrimEnd() +
                                 WorkingYearMonth.Substring(6, 2).TrimEnd();
                }

                //更新元の作業員情報の締日と、取込処理を行っている締日がマッチしているかを確認する
                if (stFromDate.Substring(0, 6).TrimEnd().Equals(row["working_year_month"].ToString()))
                {
                    //作業日を更新するクエリ取得
                    List<string> lstStatement =
                        GetDesignatedFormatCsvSql.UpdateDataFromTmpWorkingForWorkingHistoryCutoffDateNot99(
                            stFromDate, stTodDate.Substring(6, 2).TrimEnd());
                    // Reached for rows whose working_year_month equals the previous month, the
                    // first six characters of stFromDate; they get the window from stFromDate to
                    // that month's last day.
                    if (!ExecuteSqlFromSqlite(lstStatement[0], objParams))
                    {
                        return false;
                    }
                }
                else
                {
                    //作業年月を更新するクエリ取得
                    List<string> lstStatement =
                        GetDesignatedFormatCsvSql.UpdateDataFromTmpWorkingForWorkingHistoryCutoffDateNot99(
                            WorkingYearMonth, "");
                    // Rows of any other month are updated with WorkingYearMonth and an empty end
                    // day.
                    if (!ExecuteSqlFromSqlite(lstStatement[0], objParams))
                    {
                        return false;
                    }
                }
            }
            else
            {
                //月締めのUPDATE処理

                // レコードにUpdate文を実行
                //　順番が大事なので、ExecuteQueriesは使わない
                List<string> lstStatement =
                    GetDesignatedFormatCsvSql.UpdateDataFromTmpWorkingForWorkingHistory();
                if (!ExecuteSqlFromSqlite(lstStatement[0], objParams))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 総括表・月毎作業票情報を一次取込テーブルに登録する
        /// </summary>
        /// <param name="receiverKyosaiKeiyakuCode"></param>
        /// <param name="receiverBranchCode"></param>
        /// <param name="reporterKyosaiKeiyakuCode"></param>
        /// <param name="reporterBranchCode"></param>
        /// <returns></returns>
        private bool RegistTempWorkHistoryMonthly(string receiverKyosaiKeiyakuCode, string receiverBranchCode, string reporterKyosaiKeiyakuCode, string reporterBranchCode, string fileName)
        {
            //パラメータをセットするリスト
            var objParams = new List<SQLiteParameter[]>();

            //現在日時yyyy/MM/dd
            DateTime dtmNow = DateTime.Now;
            dtmNow.ToString("yyyy/MM/dd");

            //導入現場のローカル時間(受取日時)yyyyMMddHHmmss
            System.IO.File.GetLastWriteTime(fileName);
            DateTime dtmDate = System.IO.File.GetLastWriteTime(fileName);
            long lLocalTime = long.Parse(dtmDate.ToString("yyyyMMddHHmmss"));

            int iRowNumber = 1;
            foreach (var item in _objWorkingHistoryMonthly)
            {
                SQLiteParameter[] lstSqlParam = {
                    new SQLiteParameter("@kyosai_keiyaku_code",
                        item.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code",
                        item.branch_code),
                    new SQLiteParameter("@construction_code",
                        item.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",
                        item.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code",
                        item.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",
                        item.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code",
                        item.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",
                        item.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code",
                        item.own_branch_code),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                        receiverKyosaiKeiyakuCode),
                    new SQLiteParameter("@receiver_branch_code",
                        receiverBranchCode),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                        reporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporter_branch_code",
                        reporterBranchCode),
                    new SQLiteParameter("@working_year_month_cutoff_date",
                        item.working_year_month_cutoff_date),
                    new SQLiteParameter("@kyosai_worker_code",
                        item.kyosai_worker_code),
                    new SQLiteParameter("@last_name",
                        item.last_name),
                    new SQLiteParameter("@first_name",
                        item.first_name),
                    new SQLiteParameter("@total_stamps",
                        item.total_stamps),
                    new SQLiteParameter("@input_type", "1"),
                    new SQLiteParameter("@registered_at", lLocalTime),
                    new SQLiteParameter("@updated_at", lLocalTime),
                    new SQLiteParameter("@row_number", iRowNumber)
                };
                // Numbers are given in list order, so the first CSV record gets row 1.
                iRowNumber++;
                //パラメータをセット
                objParams.Add(lstSqlParam);
            }

            //Replace開始
            List<string> listReplaceStatement = GetDesignatedFormatCsvSql.ReplaceTmpWorkingHistoryMonthly();

            // クエリを実行し、結果を取得
            return ExecuteSqlFromSqlite(listReplaceStatement[0], objParams);
        }

        /// <summary>
        /// 総括表情報作成データを格納する
        /// </summary>
        /// <param name="receiverKyosaiKeiyakuCode"></param>
        /// <param name="receiverBranchCode"></param>
        /// <param name="reporterKyosaiKeiyakuCode"></param>
        /// <param name="reporterBranchCode"></param>
        /// <param name="ImportDate"></param>
        /// <param name="lstSqlParam"></param>
        private void SetRegistDataOfNormal(string receiverKyosaiKeiyakuCode, string receiverBranchCode,
            string reporterKyosaiKeiyakuCode, string reporterBranchCode, long ImportDate,out List<SQLiteParameter[]> lstSqlParam)
        {
            //パラメータをセットするリスト
            lstSqlParam = new List<SQLiteParameter[]>();

            foreach (var item in _objWorkingHistory)
            {
                //作業年月を退避しておく
                string stWorkingYearMonth = GetLastDayOfMonth(item.working_year_month.ToString(), 1);

                int iLastDay = int.Parse(stWorkingYearMonth.ToString().Substring(6, 2).TrimEnd());
                //取り込んだ作業年月が締日を跨いでいる場合は締日をセットする
                int iCutOffDate = int.Parse(CutOffDate);
                // Example: cutoff "20" in a 30-day month gives yyyyMM20; cutoff "99" never passes
                // this test, so the month's last day stays.
                if (iCutOffDate < iLastDay)
                {
                    stWorkingYearMonth = item.working_year_month
                        .ToString()
                        .Substring(0, 6)
                        .TrimEnd() + CutOffDate;
                }

                if (CutOffDate == "99") //締日が月末の場合
                {
                    // For month-end closing, days past the month's length are zeroed: a 28-day
                    // month clears days 29 to 31, a 29-day month days 30 and 31, a 30-day month
                    // day 31.
                    switch (iLastDay)
                    {
                        case 28:
                            item.date_29 = "0";
                            item.date_30 = "0";
                            item.date_31 = "0";
                            break;
                        case 29:
                            item.date_30 = "0";
                            item.date_31 = "0";
                            break;
                        case 30:
                            item.date_31 = "0";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    //取り込む年月の前月部分の年月を作成
                    string stFormatter = item.working_year_month.Substring(0, 4) + "/" +
                                         item.working_year_month.Substring(4, 2) + "/";
                    // Builds the previous month's yyyy/MM/ prefix, used below to test whether days
                    // 29 to 31 exist in that month.
                    DateTime dt = DateTime.Parse(stFormatter + "01");
                    dt = dt.AddMonths(-1);
                    string stPreMonth = dt.ToString("yyyy/MM/");

                    bool bWork1 = false;
                    bool bWork2 = false;
                    bool bWork3 = false;
                    bool bWork4 = false;
                    bool bWork5 = false;

                    // 取り込まれたデータの年月に合わせて日の初期化用フラグを格納する
                    if (iCutOffDate == 29 && 28 == iLastDay)
                    {
                        bWork1 = true;
                    }
                    if (iCutOffDate == 30 && 29 == iLastDay)
                    {
                        bWork2 = true;
                    }
                    if (iCutOffDate <= 28 && 28 <= iLastDay)
                    {
                        bWork3 = true;
                        bWork4 = true;
                        bWork5 = true;
                    }
                    if (iCutOffDate == 29 && 29 <= iLastDay)
                    {
                        bWork4 = true;
                        bWork5 = true;
                    }
                    if (iCutOffDate == 30 && 30 <= iLastDay)
                    {
                        bWork5 = true;
                    }

                    //日付値の確認 前月部分の日付を更新
                    DateTime dt29, dt30, dt31;

                    //29日が存在しないときは、日付初期化
                    if (bWork1 && !DateTime.TryParse(stFormatter + "29", out dt29))
                    {
                        item.date_29 = "0";
                    }
                    //30日が存在しないときは、日付初期化
                    if (bWork2 && !DateTime.TryParse(stFormatter + "30", out dt30))
                    {
                        item.date_30 = "0";
                    }
                    //29日が存在しないときは、日付初期化
                    if (bWork3 && !DateTime.TryParse(stPreMonth + "29", out dt29))
                    {
                        item.date_29 = "0";
                    }
                    //30日が存在しないときは、日付初期化
                    if (bWork4 && !DateTime.TryParse(stPreMonth + "30", out dt30))
                    {
                        item.date_30 = "0";
                    }
                    //31日が存在しないときは、日付初期化
                    if (bWork5 && !DateTime.TryParse(stPreMonth + "31", out dt31))
                    {
                        item.date_31 = "0";
                    }
                }

                //日付値の修正が終わったら取込に備えて配列に格納する
                SQLiteParameter[] lstSqlParam2 =
                {
                    new SQLiteParameter("@kyosai_keiyaku_code",
                        item.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code",
                        item.branch_code),
                    new SQLiteParameter("@construction_code",
                        item.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",
                        item.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code",
                        item.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",
                        item.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code",
                        item.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",
                        item.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code",
                        item.own_branch_code),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                        receiverKyosaiKeiyakuCode),
                    new SQLiteParameter("@receiver_branch_code",
                        receiverBranchCode),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                        reporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporter_branch_code",
                        reporterBranchCode),
                    new SQLiteParameter("@working_year_month",
                        stWorkingYearMonth),
                    new SQLiteParameter("@kyosai_worker_code",
                        item.kyosai_worker_code),
                    new SQLiteParameter("@last_name",
                        item.last_name),
                    new SQLiteParameter("@first_name",
                        item.first_name),
                    new SQLiteParameter("@date_01",
                        item.date_01),
                    new SQLiteParameter("@date_02",
                        item.date_02),
                    new SQLiteParameter("@date_03",
                        item.date_03),
                    new SQLiteParameter("@date_04",
                        item.date_04),
                    new SQLiteParameter("@date_05",
                        item.date_05),
                    new SQLiteParameter("@date_06",
                        item.date_06),
                    new SQLiteParameter("@date_07",
                        item.date_07),
                    new SQLiteParameter("@date_08",
                        item.date_08),
                    new SQLiteParameter("@date_09",
                        item.date_09),
                    new SQLiteParameter("@date_10",
                        item.date_10),
                    new SQLiteParameter("@date_11",
                        item.date_11),
                    new SQLiteParameter("@date_12",
                        item.date_12),
                    new SQLiteParameter("@date_13",
                        item.date_13),
                    new SQLiteParameter("@date_14",
                        item.date_14),
                    new SQLiteParameter("@date_15",
                        item.date_15),
                    new SQLiteParameter("@date_16",
                        item.date_16),
                    new SQLiteParameter("@date_17",
                        item.date_17),
                    new SQLiteParameter("@date_18",
                        item.date_18),
                    new SQLiteParameter("@date_19",
                        item.date_19),
                    new SQLiteParameter("@date_20",
                        item.date_20),
                    new SQLiteParameter("@date_21",
                        item.date_21),
                    new SQLiteParameter("@date_22",
                        item.date_22),
                    new SQLiteParameter("@date_23",
                        item.date_23),
                    new SQLiteParameter("@date_24",
                        item.date_24),
                    new SQLiteParameter("@date_25",
                        item.date_25),
                    new SQLiteParameter("@date_26",
                        item.date_26),
                    new SQLiteParameter("@date_27",
                        item.date_27),
                    new SQLiteParameter("@date_28",
                        item.date_28),
                    new SQLiteParameter("@date_29",
                        item.date_29),
                    new SQLiteParameter("@date_30",
                        item.date_30),
                    new SQLiteParameter("@date_31",
                        item.date_31),
                    new SQLiteParameter("@registered_at", ImportDate),
                    new SQLiteParameter("@updated_at", ImportDate),
                };
                // Each record gives exactly one array, in the order of _objWorkingHistory.
                lstSqlParam.Add(lstSqlParam2);
            }
        }

        /// <summary>
        /// 取込データ作成データを格納する
        /// </summary>
        /// <param name="receiverKyosaiKeiyakuCode"></param>
        /// <param name="receiverBranchCode"></param>
        /// <param name="reporterKyosaiKeiyakuCode"></param>
        /// <param name="reporterBranchCode"></param>
        /// <param name="lstSqlParam"></param>
        /// <param name="ImportDate"></param>
        private void SetRegistDataWithBeforeMonth(string receiverKyosaiKeiyakuCode, string receiverBranchCode,
            string reporterKyosaiKeiyakuCode, string reporterBranchCode, long ImportDate, out List<SQLiteParameter[]> lstSqlParam)
        {
            //パラメータをセットするリスト
            lstSqlParam = new List<SQLiteParameter[]>();

            //作業者コード、作業年月で並べ替えた情報を作る
            var _stPreWorkingYearMonth = _objWorkingHistory
                                        .OrderBy(comp => comp.kyosai_worker_code)
                                        .ThenBy(comp => comp.working_year_month);

            //テンポラリの作業年月
            int[,] iPreWorkingDate = new int[_stPreWorkingYearMonth.Count(), iWorkingHistoryDateCount];
            int[,] iChangeWorkingDate = new int[_stPreWorkingYearMonth.Count(), iWorkingHistoryDateCount];

            for (int iOutCnt = 0; iOutCnt < _stPreWorkingYearMonth.Count(); iOutCnt++)
            {
                for (int iInCnt = 0; iInCnt < iWorkingHistoryDateCount; iInCnt++)
                {
                    iPreWorkingDate[iOutCnt, iInCnt] = 0;
                }
            }

            for (int iOutCnt = 0; iOutCnt < _stPreWorkingYearMonth.Count(); iOutCnt++)
            {
                for (int iInCnt = 0; iInCnt < iWorkingHistoryDateCount; iInCnt++)
                {
                    iChangeWorkingDate[iOutCnt, iInCnt] = 0;
                }
            }

            //締日
            int iCutOffDate = int.Parse(CutOffDate);

            // Only column 0 of these arrays is used, holding the yyyyMM strings for the two rows
            // of each record.
            string[,] stDateForRegisterWorkingHistory =
                new string[_stPreWorkingYearMonth.Count(), _stPreWorkingYearMonth.Count()];
            string[,] stDateForRegisterWorkingHistoryBefore =
                new string[_stPreWorkingYearMonth.Count(), _stPreWorkingYearMonth.Count()];

            // 前月締日で締めた分も計算して値を設定する
            int index = 0;
            foreach (var item in _stPreWorkingYearMonth)
            {
                var workingInfo = MoveWorkingHistoryToArray(item);

                int[] iWorkingYearMonth = new int[3];
                iWorkingYearMonth[0] = int.Parse(item.working_year_month.ToString().Substring(0, 4).TrimEnd());
                iWorkingYearMonth[1] = int.Parse(item.working_year_month.ToString().Substring(4, 2).TrimEnd());
                iWorkingYearMonth[2] = int.Parse(item.working_year_month.ToString().Substring(6, 2).TrimEnd());

                // GetLastDayOfMonth with 0 gives the previous month's last day; its yyyyMM names
                // the previous-month row and its day becomes iLastDay, the previous month's
                // length.
                string stWorkingYearMonthToDay = GetLastDayOfMonth(item.working_year_month.ToString(), 0);
                stDateForRegisterWorkingHistoryBefore[index, 0] = stWorkingYearMonthToDay.ToString().Substring(0, 6).TrimEnd();

                stDateForRegisterWorkingHistory[index, 0] = iWorkingYearMonth[0].ToString() +
                                                            iWorkingYearMonth[1].ToString("00");

                int iLastDay = int.Parse(stWorkingYearMonthToDay.ToString().Substring(6, 2).TrimEnd());
                //取り込んだ作業年月が締日を跨いでいる場合は締日をセットする
                int iDay = iWorkingYearMonth[2];
                
                // Days 1 to the cutoff (indices 0 to cutoff-1) stay on the own-month row; when the
                // record's own day iDay is below the cutoff, indices beyond iDay are zeroed. In
                // the previous-month row these indices are 0 except index cutoff-1, set to -99.
                // Example: cutoff 20 and iDay 15 keep indices 0 to 15, zero 16 to 19, and mark
                // index 19 of the previous-month row with -99.
                for (int i = 0; i < iCutOffDate; i++)
                {
                    if (iDay < iCutOffDate && iDay < i)
                    {
                        iPreWorkingDate[index, i] = 0;
                    }
                    else
                    {
                        iPreWorkingDate[index, i] = workingInfo[i];
                    }

                    //締日前日の場合は初期化しておく
                    if (i == (iCutOffDate - 1))
                    {
                        iChangeWorkingDate[index, i] = -99;
                    }
                    else
                    {
                        iChangeWorkingDate[index, i] = 0;
                    }
                }

                // Days after the cutoff move to the previous-month row, except indices beyond the
                // previous month's length when that length is below the cutoff; the own-month row
                // gets 0 there. Example: cutoff 20 moves indices 20 to 30 (days 21 to 31); cutoff
                // 30 after a 28-day month zeroes index 30.
                for (int i = iCutOffDate; i < iWorkingHistoryDateCount; i++)
                {
                    if (iLastDay < iCutOffDate && iLastDay < i)
                    {
                        iChangeWorkingDate[index, i] = 0;
                    }
                    else
                    {
                        iChangeWorkingDate[index, i] = workingInfo[i];
                    }
                    iPreWorkingDate[index, i] = 0;
                }
                index++;
            }

            index = 0;
            // Emits, for each record, the previous-month row
            // (stDateForRegisterWorkingHistoryBefore with iChangeWorkingDate) before the own-month
            // row (stDateForRegisterWorkingHistory with iPreWorkingDate); the staging replace
            // receives them in that order.
            foreach (var item in _stPreWorkingYearMonth)
            {
                //締日から始まる月
                SQLiteParameter[] lstSqlParam2 =
                {
                    new SQLiteParameter("@kyosai_keiyaku_code",
                        item.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code",
                        item.branch_code),
                    new SQLiteParameter("@construction_code",
                        item.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",
                        item.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code",
                        item.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",
                        item.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code",
                        item.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",
                        item.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code",
                        item.own_branch_code),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                        receiverKyosaiKeiyakuCode),
                    new SQLiteParameter("@receiver_branch_code",
                        receiverBranchCode),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                        reporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporter_branch_code",
                        reporterBranchCode),
                    new SQLiteParameter("@kyosai_worker_code",
                        item.kyosai_worker_code),
                    new SQLiteParameter("@working_year_month",
                        stDateForRegisterWorkingHistoryBefore[index, 0]),
                    new SQLiteParameter("@last_name",
                        item.last_name),
                    new SQLiteParameter("@first_name",
                        item.first_name),
                    new SQLiteParameter("@date_01",
                        iChangeWorkingDate[index, 0]),
                    new SQLiteParameter("@date_02",
                        iChangeWorkingDate[index, 1]),
                    new SQLiteParameter("@date_03",
                        iChangeWorkingDate[index, 2]),
                    new SQLiteParameter("@date_04",
                        iChangeWorkingDate[index, 3]),
                    new SQLiteParameter("@date_05",
                        iChangeWorkingDate[index, 4]),
                    new SQLiteParameter("@date_06",
                        iChangeWorkingDate[index, 5]),
                    new SQLiteParameter("@date_07",
                        iChangeWorkingDate[index, 6]),
                    new SQLiteParameter("@date_08",
                        iChangeWorkingDate[index, 7]),
                    new SQLiteParameter("@date_09",
                        iChangeWorkingDate[index, 8]),
                    new SQLiteParameter("@date_10",
                        iChangeWorkingDate[index, 9]),
                    new SQLiteParameter("@date_11",
                        iChangeWorkingDate[index, 10]),
                    new SQLiteParameter("@date_12",
                        iChangeWorkingDate[index, 11]),
                    new SQLiteParameter("@date_13",
                        iChangeWorkingDate[index, 12]),
                    new SQLiteParameter("@date_14",
                        iChangeWorkingDate[index, 13]),
                    new SQLiteParameter("@date_15",
                        iChangeWorkingDate[index, 14]),
                    new SQLiteParameter("@date_16",
                        iChangeWorkingDate[index, 15]),
                    new SQLiteParameter("@date_17",
                        iChangeWorkingDate[index, 16]),
                    new SQLiteParameter("@date_18",
                        iChangeWorkingDate[index, 17]),
                    new SQLiteParameter("@date_19",
                        iChangeWorkingDate[index, 18]),
                    new SQLiteParameter("@date_20",
                        iChangeWorkingDate[index, 19]),
                    new SQLiteParameter("@date_21",
                        iChangeWorkingDate[index, 20]),
                    new SQLiteParameter("@date_22",
                        iChangeWorkingDate[index, 21]),
                    new SQLiteParameter("@date_23",
                        iChangeWorkingDate[index, 22]),
                    new SQLiteParameter("@date_24",
                        iChangeWorkingDate[index, 23]),
                    new SQLiteParameter("@date_25",
                        iChangeWorkingDate[index, 24]),
                    new SQLiteParameter("@date_26",
                        iChangeWorkingDate[index, 25]),
                    new SQLiteParameter("@date_27",
                        iChangeWorkingDate[index, 26]),
                    new SQLiteParameter("@date_28",
                        iChangeWorkingDate[index, 27]),
                    new SQLiteParameter("@date_29",
                        iChangeWorkingDate[index, 28]),
                    new SQLiteParameter("@date_30",
                        iChangeWorkingDate[index, 29]),
                    new SQLiteParameter("@date_31",
                        iChangeWorkingDate[index, 30]),
                    new SQLiteParameter("@registered_at", ImportDate),
                    new SQLiteParameter("@updated_at", ImportDate)
                };
                // パラメータリストを追加
                lstSqlParam.Add(lstSqlParam2);
                // 締日で締められた月のレコード
                SQLiteParameter[] lstSqlParam3 =
                {
                    new SQLiteParameter("@kyosai_keiyaku_code",
                        item.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code",
                        item.branch_code),
                    new SQLiteParameter("@construction_code",
                        item.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",
                        item.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code",
                        item.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",
                        item.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code",
                        item.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",
                        item.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code",
                        item.own_branch_code),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",
                        receiverKyosaiKeiyakuCode),
                    new SQLiteParameter("@receiver_branch_code",
                        receiverBranchCode),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",
                        reporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporter_branch_code",
                        reporterBranchCode),
                    new SQLiteParameter("@kyosai_worker_code",
                        item.kyosai_worker_code),
                    new SQLiteParameter("@working_year_month",
                        stDateForRegisterWorkingHistory[index, 0]),
                    new SQLiteParameter("@last_name",
                        item.last_name),
                    new SQLiteParameter("@first_name",
                        item.first_name),
                    new SQLiteParameter("@date_01",
                        iPreWorkingDate[index, 0]),
                    new SQLiteParameter("@date_02",
                        iPreWorkingDate[index, 1]),
                    new SQLiteParameter("@date_03",
                        iPreWorkingDate[index, 2]),
                    new SQLiteParameter("@date_04",
                        iPreWorkingDate[index, 3]),
                    new SQLiteParameter("@date_05",
                        iPreWorkingDate[index, 4]),
                    new SQLiteParameter("@date_06",
                        iPreWorkingDate[index, 5]),
                    new SQLiteParameter("@date_07",
                        iPreWorkingDate[index, 6]),
                    new SQLiteParameter("@date_08",
                        iPreWorkingDate[index, 7]),
                    new SQLiteParameter("@date_09",
                        iPreWorkingDate[index, 8]),
                    new SQLiteParameter("@date_10",
                        iPreWorkingDate[index, 9]),
                    new SQLiteParameter("@date_11",
                        iPreWorkingDate[index, 10]),
                    new SQLiteParameter("@date_12",
                        iPreWorkingDate[index, 11]),
                    new SQLiteParameter("@date_13",
                        iPreWorkingDate[index, 12]),
                    new SQLiteParameter("@date_14",
                        iPreWorkingDate[index, 13]),
                    new SQLiteParameter("@date_15",
                        iPreWorkingDate[index, 14]),
                    new SQLiteParameter("@date_16",
                        iPreWorkingDate[index, 15]),
                    new SQLiteParameter("@date_17",
                        iPreWorkingDate[index, 16]),
                    new SQLiteParameter("@date_18",
                        iPreWorkingDate[index, 17]),
                    new SQLiteParameter("@date_19",
                        iPreWorkingDate[index, 18]),
                    new SQLiteParameter("@date_20",
                        iPreWorkingDate[index, 19]),
                    new SQLiteParameter("@date_21",
                        iPreWorkingDate[index, 20]),
                    new SQLiteParameter("@date_22",
                        iPreWorkingDate[index, 21]),
                    new SQLiteParameter("@date_23",
                        iPreWorkingDate[index, 22]),
                    new SQLiteParameter("@date_24",
                        iPreWorkingDate[index, 23]),
                    new SQLiteParameter("@date_25",
                        iPreWorkingDate[index, 24]),
                    new SQLiteParameter("@date_26",
                        iPreWorkingDate[index, 25]),
                    new SQLiteParameter("@date_27",
                        iPreWorkingDate[index, 26]),
                    new SQLiteParameter("@date_28",
                        iPreWorkingDate[index, 27]),
                    new SQLiteParameter("@date_29",
                        iPreWorkingDate[index, 28]),
                    new SQLiteParameter("@date_30",
                        iPreWorkingDate[index, 29]),
                    new SQLiteParameter("@date_31",
                        iPreWorkingDate[index, 30]),
                    new SQLiteParameter("@registered_at", ImportDate),
                    new SQLiteParameter("@updated_at", ImportDate)
                };
                // パラメータリストを追加
                lstSqlParam.Add(lstSqlParam3);
                index++;
            }
        }

        /// <summary>
        /// 作業票情報を配列に移して返す
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private int[] MoveWorkingHistoryToArray(WorkingHistoryCsv item)
        {
            int[] dateArray = new int[iWorkingHistoryDateCount];
            dateArray[0] = int.Parse(item.date_01);
            dateArray[1] = int.Parse(item.date_02);
            dateArray[2] = int.Parse(item.date_03);
            dateArray[3] = int.Parse(item.date_04);
            dateArray[4] = int.Parse(item.date_05);
            dateArray[5] = int.Parse(item.date_06);
            dateArray[6] = int.Parse(item.date_07);
            dateArray[7] = int.Parse(item.date_08);
            dateArray[8] = int.Parse(item.date_09);
            dateArray[9] = int.Parse(item.date_10);
            dateArray[10] = int.Parse(item.date_11);
            dateArray[11] = int.Parse(item.date_12);
            dateArray[12] = int.Parse(item.date_13);
            dateArray[13] = int.Parse(item.date_14);
            dateArray[14] = int.Parse(item.date_15);
            dateArray[15] = int.Parse(item.date_16);
            dateArray[16] = int.Parse(item.date_17);
            dateArray[17] = int.Parse(item.date_18);
            dateArray[18] = int.Parse(item.date_19);
            dateArray[19] = int.Parse(item.date_20);
            dateArray[20] = int.Parse(item.date_21);
            dateArray[21] = int.Parse(item.date_22);
            dateArray[22] = int.Parse(item.date_23);
            dateArray[23] = int.Parse(item.date_24);
            dateArray[24] = int.Parse(item.date_25);
            dateArray[25] = int.Parse(item.date_26);
            dateArray[26] = int.Parse(item.date_27);
            dateArray[27] = int.Parse(item.date_28);
            dateArray[28] = int.Parse(item.date_29);
            dateArray[29] = int.Parse(item.date_30);
            dateArray[30] = int.Parse(item.date_31);
            return dateArray;
        }

        /// <summary>
        /// 作業票情報を一次取込テーブルに登録する
        /// </summary>
        /// <param name="receiverKyosaiKeiyakuCode"></param>
        /// <param name="receiverBranchCode"></param>
        /// <param name="reporterKyosaiKeiyakuCode"></param>
        /// <param name="reporterBranchCode"></param>
        /// <returns></returns>
        private bool RegistTempWorkHistory(string receiverKyosaiKeiyakuCode, string receiverBranchCode, string reporterKyosaiKeiyakuCode, string reporterBranchCode, string stTargetFileName)
        {
            bool bIsSuccess = true;

            //現在日時yyyy/MM/dd
            DateTime dtmNow = DateTime.Now;
            dtmNow.ToString("yyyy/MM/dd");

            //導入現場のローカル時間(受取日時)yyyyMMddHHmmss
            System.IO.File.GetLastWriteTime(stTargetFileName);
            DateTime dtmDate = System.IO.File.GetLastWriteTime(stTargetFileName);
            long lLocalTime = long.Parse(dtmDate.ToString("yyyyMMddHHmmss"));

            //データ設定
            List<SQLiteParameter[]> lstSqlParam;

            //レコード数分ループ
            //更新件数、登録件数を求める.
            SetRegistDataOfNormal(receiverKyosaiKeiyakuCode, receiverBranchCode, reporterKyosaiKeiyakuCode,
                reporterBranchCode, lLocalTime, out lstSqlParam);

            // テーブルから取得
            List<string> listReplaceStatement = GetDesignatedFormatCsvSql.ReplaceTmpWorkingHistory();

            // クエリを実行し、結果を取得
            bIsSuccess = ExecuteSqlFromSqlite(listReplaceStatement[0], lstSqlParam);
            if (!bIsSuccess)
            {
                return bIsSuccess;
            }

            #region 締日とり道データ削除
            //テンポラリの内容のうち、締日取り道データにあたる箇所を削除する

            bIsSuccess = ExecuteSqlFromSqlite(listReplaceStatement[1], lstSqlParam);
            if (!bIsSuccess)
            {
                return bIsSuccess;
            }
            
            //更新対象レコードを選択
            List<string> lstStatement3 = GetWorkingHistoryInfoSql.UpdateTmpWorkingHistoryRowNumber();

            //WHERE句に渡すパラメータがないので、何もセットしないSQLiteParameter配列オブジェクトをセットする
            lstSqlParam = null;
            SQLiteParameter[] lstParams = new SQLiteParameter[0];
            lstSqlParam = new List<SQLiteParameter[]>
            {
                lstParams
            };

            // クエリを実行し、結果を取得
            bIsSuccess = ExecuteSqlFromSqlite(lstStatement3[0], lstSqlParam);
            if (!bIsSuccess)
            {
                return bIsSuccess;
            }
            #endregion
            return bIsSuccess;
        }

        /// <summary>
        /// 作業票情報を一次取込テーブルに登録する
        /// </summary>
        /// <param name="receiverKyosaiKeiyakuCode"></param>
        /// <param name="receiverBranchCode"></param>
        /// <param name="reporterKyosaiKeiyakuCode"></param>
        /// <param name="reporterBranchCode"></param>
        /// <returns></returns>
        private bool RegistTempWorkHistoryWithBeforeMonth(string receiverKyosaiKeiyakuCode, string receiverBranchCode, string reporterKyosaiKeiyakuCode, string reporterBranchCode, string fileName)
        {
            bool bIsSuccess = true;

            //現在日時yyyy/MM/dd
            DateTime dtmNow = DateTime.Now;
            dtmNow.ToString("yyyy/MM/dd");

            //変更ファイルのローカル時間(受取日時)yyyyMMddHHmmss
            System.IO.File.GetLastWriteTime(fileName);
            DateTime dtmDate = System.IO.File.GetLastWriteTime(fileName);
            long lLocalTime = long.Parse(dtmDate.ToString("yyyyMMddHHmmss"));

            //データ設定
            List<SQLiteParameter[]> lstSqlParam;

            //締日処理の違いをみて呼び出す関数を切り替える
            if (CutOffDate == "99")
            {
                //月締めの場合の登録

                //レコード数分ループ
                //更新件数、登録件数を求める.
                SetRegistDataOfNormal(receiverKyosaiKeiyakuCode, receiverBranchCode,
                    reporterKyosaiKeiyakuCode, reporterBranchCode, lLocalTime, out lstSqlParam);
            }
            else
            {
                //月締めでない場合の登録

                //レコード数分ループ
                //更新件数、登録件数を求める.
                SetRegistDataWithBeforeMonth(receiverKyosaiKeiyakuCode, receiverBranchCode,
                    reporterKyosaiKeiyakuCode, reporterBranchCode, lLocalTime, out lstSqlParam);
            }

            // テーブルから取得
            List<string> lstReplaceStatements = GetDesignatedFormatCsvSql.ReplaceTmpWorkingHistory();

            // クエリを実行し、結果を取得
            bIsSuccess = ExecuteSqlFromSqlite(lstReplaceStatements[0], lstSqlParam);
            if (!bIsSuccess)
            {
                return bIsSuccess;
            }

            #region 締日とり道データ削除
            //テンポラリの内容のうち、締日取り道データにあたる箇所を削除する
            bIsSuccess = ExecuteSqlFromSqlite(lstReplaceStatements[1], lstSqlParam);
            if (!bIsSuccess)
            {
                return bIsSuccess;
            }

            //更新対象レコードを選択
            List<string> lstStatement3 = GetWorkingHistoryInfoSql.UpdateTmpWorkingHistoryRowNumber();

            //WHERE句に渡すパラメータがないので、何もセットしないSQLiteParameter配列オブジェクトをセットする
            SQLiteParameter[] lstParams = new SQLiteParameter[0];
            lstSqlParam = new List<SQLiteParameter[]>
            {
                lstParams
            };

            // クエリを実行し、結果を取得
            bIsSuccess = ExecuteSqlFromSqlite(lstStatement3[0], lstSqlParam);
            if (!bIsSuccess)
            {
                return bIsSuccess;
            }
            #endregion
            return bIsSuccess;
        }

        /// <summary>
        /// 日付の範囲外を検出
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        private bool SearchWrongDate(DataTable dataTable)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                for (int i = 0; i < 31; i++)
                {
                    //0以外の場合、判定する
                    if (1 <= int.Parse(row[i + 6].ToString()))
                    {
                        string stStartDate = row["construction_starting_date"].ToString();
                        string stCompDate = row["construction_completion_date"].ToString();
                        //年月日をセットする
                        string stDate = row["WORKING_YEAR_MONTH"].ToString().Substring(0, 6) + string.Format("{0:D2}", i+1);

                        //未設定の場合の処理
                        if (stCompDate.Length == 0)
                        {
                            // An empty completion date is treated as open-ended, so only the start
                            // date can fail.
                            stCompDate = "99999999";
                        }

                        //日付の範囲以内かチェック
                        if (string.Compare(stDate, stStartDate, StringComparison.Ordinal) < 0 ||
                            string.Compare(stCompDate, stDate, StringComparison.Ordinal) < 0)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 取得のダイジェスト化
        /// </summary>
        /// <param name="stSql"></param>
        /// <param name="lstParams"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetListFromSqlite(string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iResult = 0;
            objDataTable = new DataTable();
            try
            {
                objDataTable = _objDbControl.QuerySelect(stSql,lstParams.ToArray());
            }
            catch (SQLiteException exp)
            {
                NLogger.Error(stSql);
                NLogger.Error(exp);
                iResult = iErrorSqlite;
            }
            return iResult;
        }

        /// <summary>
        /// 取得、ただし、一つしか返さない（単票）
        /// </summary>
        /// <param name="stSql"></param>
        /// <param name="lstParams"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetDataFromSqlite(string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iResult = 0;
            objDataTable = new DataTable();
            try
            {
                objDataTable = _objDbControl.QuerySelectOne(stSql,lstParams.ToArray());
            }
            catch (SQLiteException exp)
            {
                NLogger.Error(stSql);
                NLogger.Error(exp);
                iResult = iErrorSqlite;
            }
            catch (Exception exp)
            {
                NLogger.Error(stSql);
                NLogger.Error(exp);
                iResult = iErrorMoreThanOneRecord;
            }
            return iResult;
        }

        /// <summary>
        /// クエリ実行のダイジェスト化ができそうなのでしておく
        /// </summary>
        /// <param name="stSql"></param>
        /// <param name="lstSqlParam"></param>
        /// <returns></returns>
        private bool ExecuteSqlFromSqlite(string stSql, List<SQLiteParameter[]> lstSqlParam)
        {
            bool bResult = true;
            try
            {
                _objDbControl.ExecuteQuery(stSql,lstSqlParam);
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// クエリ実行のダイジェスト化ができそうなのでしておく
        /// </summary>
        /// <param name="stSql"></param>
        /// <returns></returns>
        private bool ExecuteSqlFromSqlite(string stSql)
        {
            bool bResult = true;
            try
            {
                _objDbControl.ExecuteQuery(stSql);
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// クエリの一括実行
        /// </summary>
        /// <param name="sqlList"></param>
        /// <returns></returns>
        private bool ExecuteSqlListFromSqlite(List<string> sqlList)
        {
            bool bResult = true;
            try
            {
                _objDbControl.ExecuteQueries(sqlList);
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// CSVファイル情報履歴情報のための情報取得
        /// </summary>
        /// <param name="Map"></param>
        /// <param name="SummaryXml"></param>
        public void GetFileHistoryInfo(ref HashMap Map, out SummaryXmlForExport SummaryXml)
        {
            SummaryXml = new SummaryXmlForExport();
            //作業年月の初日を日付型で取得する
            DateTime? dt = BrisaTra.Util.FormatDateTimeFromString(_stResultWorkingYearMonth + "01", false);
            // If no date can be built, Map is left unchanged and SummaryXml stays the new empty
            // object.
            if (dt == null)
            {
                return;
            }
            int iCutOffDate = int.Parse(CutOffDate);
            DateTime startDt; //開始日
            DateTime endDt; //終了日
            BrisaTra.Util.GetCutoffDate((DateTime)dt, iCutOffDate, out startDt, out endDt);

            Map.Put("REPORT_START_DATE", startDt.ToString("yyyy/MM/dd"));
            Map.Put("REPORT_END_DATE", endDt.ToString("yyyy/MM/dd"));
            
            Map.Put("primary_kyosai_keiyaku_code", _stResultKyosaiKeiyakuCode);
            Map.Put("primary_branch_code", _stResultBranchCode);
            Map.Put("primary_branch_business_code", _stResultBranchBusinessCode);
            Map.Put("primary_kyosai_keiyaku_name", _stResultKyosaiKeiyakuName);
            Map.Put("first_kyosai_keiyaku_code", _stResultFirstKyosaiKeiyakuCode);
            Map.Put("first_branch_code", _stResultFirstBranchCode);
            Map.Put("first_branch_business_code", _stResultFirstBranchBusinessCode);
            Map.Put("first_kyosai_keiyaku_name", _stResultFirstKyosaiKeiyakuName);

            // Receiver codes come from the properties set by the caller, while the receiver
            // business code and name come from the joined row read during validation.
            Map.Put("receiver_kyosai_keiyaku_code", ReceiverKyosaiKeiyakuCode);
            Map.Put("receiver_branch_code", ReceiverBranchCode);
            Map.Put("receiver_branch_business_code", _stResultUpperBranchBusinessCode);
            Map.Put("receiver_kyosai_keiyaku_name", _stResultUpperKyosaiKeiyakuName);
           
            SummaryXml.ReportKyosaiKeiyakuCode = _stResultOwnKyosaiKeiyakuCode;
            SummaryXml.ReportBranchCode = _stResultOwnBranchCode;
            SummaryXml.ReportKyosaiKeiyakuName = _stResultOwnKyosaiKeiyakuName;
        }

        /// <summary>
        /// 現在締日を超過しているか
        /// </summary>
        /// <returns></returns>
        private bool CheckWorkingYearMonthCutoffDate()
        {
            bool bResult = false;
            try
            {
                DateTime endDt; //終了日
                DateTime startDt;
                NextWorkingYearMonthCutoffDate = null;
                BrisaTra.Util.GetCutoffDate(DateTime.Now, int.Parse(this.CutOffDate), out startDt, out endDt);
                // Both sides are 8-digit yyyyMMdd numbers, so numeric comparison follows date
                // order; the result depends on the clock at call time.
                if (_objWorkingHistory.Where(comp => uint.Parse(comp.working_year_month) <= uint.Parse(endDt.ToString("yyyyMMdd"))).Count() != _objWorkingHistory.Count())
                {
                    NextWorkingYearMonthCutoffDate = endDt.ToString("yyyy/MM/dd");
                    return bResult;
                }
                bResult = true;
            }
            catch(Exception)
            {
            }
            return bResult;
        }
    }
}
