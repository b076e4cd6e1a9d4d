/*
 * Imports a work-history zip into SQLite in phases that the caller drives in order.
 * ExecuteReadCsvFile clears the temporary directory, unzips the file with the given password,
 * requires the company and monthly CSVs, deletes the copied zip, runs the tamper check, and then
 * reads the company, construction-tree, daily and monthly rows into lists; it also sets the
 * construction, first-company and year-month properties from the first monthly row.
 * ExecuteFetchTemporaryData creates and refills the temporary tables from those lists,
 * CheckFetchTemporaryData reads the latest stored date for the same keys, and ExecuteFetchData
 * merges the temporary tables into the main tables by updating first and then inserting.
 * ImportVersionDifferent picks both the CSV row classes and every SQL variant, so it must be set
 * before reading and left unchanged until merging ends. Every method returns 0 on success and a
 * positive error code on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using NLog;
using CsvHelper.Configuration;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using SqliteController;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;

namespace RensaRix.Model
{
    /// <summary>
    /// 就労実績情報ファイル（zip）の取込モデル
    /// （会社情報・工事別施工体系情報・就労実績情報・就労実績月別情報を一時テーブル経由で取り込む）
    /// </summary>
    public class GetWorkingHistoryInfoModel : BaseModel
    {
        #region メンバ
        /// <summary>
        /// Each public entry point assigns this from its argument, and every private SQL helper
        /// uses it. Those helpers can therefore run only inside one of the public calls.
        /// </summary>
        private DbControl _objDbControl = null;
        /// <summary>
        /// This object is reused only for unzipping and for deleting the copied zip. It is built
        /// with the same path, password, encoding, header and quoting options that this model
        /// receives.
        /// </summary>
        private readonly GetConstructInfoFromCsvModel _objZipFile;
        /// <summary>
        /// Reads the named CSV files from the temporary directory, using the encoding, header-row
        /// and quoting options passed to the constructor.
        /// </summary>
        private readonly CsvManipulator _objManipulateCsv;
        /// <summary>
        /// Bound to the temporary directory. Its check runs after the copied zip has been deleted,
        /// using the summary file name, the encoding and the password.
        /// </summary>
        private readonly TamperProof.TamperProofer _objTamperProof;
        // 会社情報・施工体系は取込ファイルの形式（ver2207形式かどうか）ごとのCSVの行
        private List<object> _objCompanyInfo;
        /// <summary>
        /// Stays an empty list when the construction-tree CSV is absent; RegistTemp then skips it
        /// without running any SQL.
        /// </summary>
        private List<object> _objConstructionTree;
        /// <summary>
        /// Replaced only when the daily CSV exists. While it stays empty, UpdateWorkingHistory
        /// returns at once and WorkingYearMonth is taken from the cut-off date instead.
        /// </summary>
        private List<WorkingHistoryCsvToIO> _objWorkingHistory;
        private List<WorkingHistoryMonthlyCsvToIO> _objWorkingHistoryMonthly;

        /// <summary>
        /// Field initialisers run before the constructor body, so the constructor can already read
        /// TemporaryDirectoryPath here; the same object later supplies the user name written on
        /// updated and inserted rows.
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// These are the file names expected inside the zip. The company and monthly files are
        /// required, while the construction-tree and daily files are optional.
        /// </summary>
        private static string stCompanyFileName = "会社情報.csv";
        private static string stConstractTree = "工事別施工体系情報.csv";
        private static string stWorkingHistory = "就労実績情報.csv";
        private static string stWorkingHistoryMonthly = "就労実績月別情報.csv";
        /// <summary>
        /// Copied into SummaryFileName by the constructor; the tamper check receives that property,
        /// not this field.
        /// </summary>
        private static string stSummaryFileName = "SummaryFile.csv";

        // 就労実績・就労実績月別の施工体系・報告先・報告元のキー列
        private static readonly string[] KeyColumns = { "kyosai_keiyaku_code", "branch_code", "construction_code",
            "first_kyosai_keiyaku_code", "first_branch_code", "upper_kyosai_keiyaku_code", "upper_branch_code",
            "own_kyosai_keiyaku_code", "own_branch_code", "receiver_kyosai_keiyaku_code", "receiver_branch_code",
            "reporter_kyosai_keiyaku_code", "reporter_branch_code" };
        /// <summary>
        /// Each parameter is named after its column, so the order of these arrays only affects the
        /// order in which parameters are listed, not how they bind.
        /// </summary>
        private static readonly string[] WorkerColumns = { "kyosai_worker_code", "technician_id", "last_name", "first_name" };
        private static readonly string[] AdditionalTextColumns = { "additional_text_01", "additional_text_02", "additional_text_03" };
        /// <summary>
        /// Builds the names date_01 to date_31: the D2 format pads 1 to "01", while 31 stays "31".
        /// </summary>
        private static readonly string[] DateColumns = Enumerable.Range(1, 31).Select(i => string.Format("date_{0:D2}", i)).ToArray();

        /// <summary>
        /// Any positive code from a step makes ExecuteReadCsvFile stop at once and return that
        /// code.
        /// </summary>
        private static readonly int iErrorParamAbnormal = 1001;
        private static readonly int iErrorFalseClearWorkSpace = 7004;
        private static readonly int iErrorExistsCsvFile = 7005;
        private static readonly int iErrorContentConfirm = 7006;
        private static readonly int iErrorNothingData = 7008;
        private static readonly int iErrorFalseCreateTable = 7009;

        /// <summary>
        /// Returned when the monthly CSV is read successfully but contains no rows; it is public so
        /// callers can tell this case apart from other errors.
        /// </summary>
        public const int ErrorNothingTargetData = 7013;

        /// <summary>
        /// Returned by ExecuteFetchData when any of the four merge steps throws an exception.
        /// </summary>
        public const int ErrorUpdateTable = 3998;

        /// <summary>
        /// The original zip; ExecuteUnzip copies it into the temporary directory before unpacking
        /// it.
        /// </summary>
        public string TargetZipFilePath { get; set; }

        public string CharCode { get; set; }

        public string PassWord { get; set; }

        /// <summary>
        /// Set by the constructor to SummaryFile.csv; it can be changed before ExecuteReadCsvFile
        /// runs.
        /// </summary>
        public string SummaryFileName { get; set; }

        /// <summary>
        /// 取込ファイルのバージョンが異なる(ver2207形式)かどうか
        /// </summary>
        public bool ImportVersionDifferent { get; set; }

        /// <summary>
        /// 取込先工事の締日
        /// </summary>
        public string CutoffDay { get; set; }

        /// <summary>
        /// 就労年月（yyyyMM）
        /// </summary>
        public string WorkingYearMonth { get; set; }

        /// <summary>
        /// 就労締め年月日（yyyyMMdd）
        /// </summary>
        public string WorkingYearMonthCutoffDate { get; set; }

        /// <summary>
        /// 元請（工事）の共済契約者番号
        /// </summary>
        public string PrimaryKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 元請（工事）の枝番
        /// </summary>
        public string PrimaryBranchCode { get; set; }

        /// <summary>
        /// 一次会社の共済契約者番号
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 一次会社の枝番
        /// </summary>
        public string FirstBranchCode { get; set; }
        #endregion

        #region -- Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stTargetFileFullPath">取込ファイル</param>
        /// <param name="stPassWord">解凍パスワード</param>
        /// <param name="stCharCode">文字コード</param>
        /// <param name="isConfirm">ヘッダ行あり</param>
        /// <param name="bQuoteAllFields"></param>
        public GetWorkingHistoryInfoModel(
            string stTargetFileFullPath
            , string stPassWord
            , string stCharCode
            , bool isConfirm
            , bool bQuoteAllFields = false
            )
        {
            // zipの解凍・削除は工事情報ファイルの取込と同じものを使う
            this._objZipFile = new GetConstructInfoFromCsvModel(stTargetFileFullPath, stPassWord, stCharCode, isConfirm, bQuoteAllFields);
            // The CSV reader works on the same temporary directory that the unzip writes into.
            this._objManipulateCsv = new CsvManipulator(this._objCurrentCond.TemporaryDirectoryPath, stCharCode, isConfirm, bQuoteAllFields);
            this._objTamperProof = new TamperProof.TamperProofer(this._objCurrentCond.TemporaryDirectoryPath);

            // All four lists start empty, so a later step whose file was never read sees zero rows
            // rather than null.
            this._objCompanyInfo = new List<object>();
            this._objConstructionTree = new List<object>();
            this._objWorkingHistory = new List<WorkingHistoryCsvToIO>();
            this._objWorkingHistoryMonthly = new List<WorkingHistoryMonthlyCsvToIO>();

            this.TargetZipFilePath = stTargetFileFullPath;
            this.PassWord = stPassWord;
            this.CharCode = stCharCode;
            this.SummaryFileName = stSummaryFileName;
            // Callers set this to true after construction, and before ExecuteReadCsvFile, to read
            // and write the ver2207 layouts.
            ImportVersionDifferent = false; //falseで初期化しておく
        }
        #endregion

        #region -- Method
        /// <summary>
        /// 指定zipを解凍し、Csvファイルの読み込み、検証を行う
        /// </summary>
        public int ExecuteReadCsvFile(DbControl dbControl)
        {
            // Starts at 0, so each `status < result` check below stops on any positive code from a
            // step and lets 0 or negative results through.
            int status = 0;
            this._objDbControl = dbControl;
            try
            {
                // 1.作業ディレクトリ内のファイル・フォルダを削除
                if (ClearWorkSpace(this._objCurrentCond, true) == false)
                {
                    // The clear runs first so that files left from an earlier import cannot be
                    // read as part of this one.
                    status = iErrorFalseClearWorkSpace;
                    return status;
                }

                // 2.送信データファイルをテンポラリへコピーし、解凍する（指定ファイルがなければ 7007）
                string copiedFile;
                int returnStatus = this._objZipFile.ExecuteUnzip(TargetZipFilePath, this._objCurrentCond.TemporaryDirectoryPath, this.PassWord, this.CharCode, out copiedFile);
                if (status < returnStatus)
                {
                    status = returnStatus;
                    return status;
                }

                // 取込対象のCSVファイルの有無のチェック
                if (!ExistsCsvFile())
                {
                    // This check comes before DeleteZip, so when a required CSV is missing the
                    // method returns without deleting the copied zip.
                    status = iErrorExistsCsvFile;
                    return status;
                }

                // 解凍完了次第、zipファイルを削除する
                returnStatus = this._objZipFile.DeleteZip(copiedFile);
                // DeleteZip runs only after both required CSVs have been confirmed.
                if (status < returnStatus)
                {
                    status = returnStatus;
                    return status;
                }

                // 3.データ改ざんファイルの有無のチェック
                int returnTamperStatus = this._objTamperProof.ExamineTamper(SummaryFileName, CharCode, PassWord);
                // The tamper check runs after the CSVs have been unpacked but before any of them
                // is parsed.
                if (status < returnTamperStatus)
                {
                    status = returnTamperStatus;
                    return status;
                }

                // 会社マスタ・施工体系の情報を取得
                int companyAndTreeResult = ImportVersionDifferent
                    ? GetCompanyAndTreeData<CompanyInfoCsvForImportVersion2207, CompanyInfoMapperForImportVersion2207, ConstructionTreeCsvForImportVersion2207, ConstructionTreeMapperForImportVersion2207>()
                    : GetCompanyAndTreeData<CompanyInfoCsv, CompanyInfoMapper, ConstructionTreeCsv, ConstructionTreeMapper>();
                // The generic arguments choose both the row classes and their column-order
                // mappers, so ImportVersionDifferent must already hold its final value at this
                // point.
                if (status < companyAndTreeResult)
                {
                    status = companyAndTreeResult;
                    return status;
                }

                // 就労実績・就労実績月別の情報を取得
                int workingHistoryResult = GetWorkingHistoryData();
                // Besides reading the rows, this step fills the Primary, First and year-month
                // properties, which callers read once this method returns 0.
                if (status < workingHistoryResult)
                {
                    status = workingHistoryResult;
                    return status;
                }
            }
            catch (Exception err)
            {
                // Any exception from unzipping, reading or parsing is logged and reported as 7006.
                // This includes a year-month value with fewer than six digits.
                NLogger.Error(err);
                status = iErrorContentConfirm;
                return status;
            }

            return status;
        }

        /// <summary>
        /// 読み込んだCsvデータをTemporaryTableへ登録する
        /// </summary>
        /// <param name="objDbConnect">DB</param>
        /// <param name="ownKyosaiKeiyakuCode">取込む会社の共済契約者番号</param>
        /// <param name="ownBranchCode">取込む会社の枝番</param>
        /// <param name="upperKyosaiKeiyakuCode">取込む会社の上位会社の共済契約者番号</param>
        /// <param name="upperBranchCode">取込む会社の上位会社の枝番</param>
        /// <param name="saveDateStr">取込日時（yyyyMMddHHmmss）</param>
        public int ExecuteFetchTemporaryData(DbControl objDbConnect, string ownKyosaiKeiyakuCode, string ownBranchCode,
            string upperKyosaiKeiyakuCode, string upperBranchCode, string saveDateStr)
        {
            if (objDbConnect == null)
            {
                // Returns 1001 when no connection is given.
                return iErrorParamAbnormal;
            }
            _objDbControl = objDbConnect;

            // Creation runs before both the clear and the inserts, since both of them need the
            // tables to exist.
            if (!CreateTemporaryTable())
            {
                return iErrorFalseCreateTable;
            }

            // 上位会社ごとに呼ばれるので、前回の一時データは消してから登録する
            this._objDbControl.ExecuteQueries(GetWorkingHistoryInfoSql.InitializeTmpTables(false));

            // Company and tree rows are read by reflection because their class depends on the
            // import version. Both lists are ordered by their kyosai_keiyaku_code string, and each
            // row becomes one parameter array.
            RegistTemp(this._objCompanyInfo.OrderBy(comp => GetRecordValue(comp, "kyosai_keiyaku_code")).Select(comp => GetCompanyParams(comp, saveDateStr)),
                GetConstructInfoFromCsvSql.ReplaceTmpCompany(), GetConstructInfoFromCsvSql.ReplaceTmpCompanyForImportVersion2207());
            RegistTemp(this._objConstructionTree.OrderBy(tree => GetRecordValue(tree, "kyosai_keiyaku_code")).Select(tree => GetTreeParams(tree, saveDateStr)),
                GetConstructInfoFromCsvSql.ReplaceTmpConstructiontree(), GetConstructInfoFromCsvSql.ReplaceTmpConstructiontreeForImportVersion2207());
            // Daily rows bind the 31 date columns and no extra text columns. Monthly rows bind
            // their own value columns and memo, and memo has line feeds removed. Each call passes
            // both the normal and the ver2207 SQL, and RegistTemp picks one of them.
            RegistTemp(this._objWorkingHistory.Select(wh => GetWorkingHistoryParams(wh, saveDateStr, "working_year_month", DateColumns, new string[0])),
                GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistory(), GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistoryForImportVersion2207());
            RegistTemp(this._objWorkingHistoryMonthly.Select(wh => GetWorkingHistoryParams(wh, saveDateStr, "working_year_month_cutoff_date",
                    new[] { "row_number", "position_code", "input_type", "total_stamps", "adjustment_days", "ccus_working_history_import_flg", "api_system_item_01", "api_system_item_02" },
                    new[] { "memo" })),
                GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistoryMonthly(), GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistoryMonthlyForImportVersion2207());
            // Returns 0 even when all four lists are empty, because RegistTemp skips an empty list
            // instead of failing.
            return 0;
        }

        /// <summary>
        /// 一時テーブルと同じキーの既存データの最新の登録・更新日時を返す
        /// </summary>
        public long CheckFetchTemporaryData(DbControl objDbConnect)
        {
            if (objDbConnect == null)
            {
                // A missing connection returns 1001, widened to long.
                return iErrorParamAbnormal;
            }
            _objDbControl = objDbConnect;

            // Only the first statement in the returned SQL list is run.
            DataTable objData = this._objDbControl.QuerySelectOne(GetWorkingHistoryInfoSql.SelectMaxUpdateFromTemporaryInfo()[0]);
            long maxDate;
            // 既存データなし（NULL）は 0
            if (objData.Rows.Count == 0 || !long.TryParse(objData.Rows[0]["max_date"].ToString(), out maxDate))
            {
                // Both an empty result and a max_date that does not parse as an integer give 0.
                // For example, a NULL cell turns into an empty string, which fails TryParse.
                return 0;
            }
            return maxDate;
        }

        /// <summary>
        /// 各Temporary ---> 本体テーブルのデータ取得を行う（取込む会社・上位会社は一時テーブルの行が持つ）
        /// </summary>
        public int ExecuteFetchData(DbControl objDbConnect, string ownKyosaiKeiyakuCode, string ownBranchCode,
            string upperKyosaiKeiyakuCode, string upperBranchCode)
        {
            if (objDbConnect == null)
            {
                // Returns 1001 when no connection is given.
                return iErrorParamAbnormal;
            }
            _objDbControl = objDbConnect;

            try
            {
                // The steps run in this order: company, construction tree, daily history, monthly
                // history. This method does not undo earlier steps when a later one throws.
                UpdateTmCompanyInfo();
                UpdateConstructionTree();
                UpdateWorkingHistory();
                UpdateWorkingHistoryMonthly();
            }
            catch (Exception err)
            {
                NLogger.Error(err);
                // Every failure in the four steps is reported with this single code, so the log is
                // the only place that records which step failed.
                return ErrorUpdateTable;
            }
            return 0;
        }
        #endregion

        #region CSV読込
        /// <summary>
        /// 会社情報・工事別施工体系情報を取込ファイルの形式のCSVの行で読む
        /// </summary>
        private int GetCompanyAndTreeData<TCompany, TCompanyMapper, TTree, TTreeMapper>()
            where TCompanyMapper : CsvClassMap
            where TTreeMapper : CsvClassMap
        {
            List<TCompany> companyInfo;
            // Any positive result is a read failure and is returned unchanged.
            int resultError = _objManipulateCsv.GetCsvData<TCompany, TCompanyMapper>(stCompanyFileName, out companyInfo, false);
            if (0 < resultError)
            {
                return resultError;
            }
            //取ってきたデータにレコードがなかったらエラー
            if (companyInfo.Count() == 0)
            {
                // The file exists, since ExistsCsvFile checked it earlier, but it holds no data
                // rows; in that case the method returns 7008.
                return iErrorNothingData;
            }
            // Rows are stored as object so that the parameter builders can read either layout by
            // property name.
            this._objCompanyInfo = companyInfo.Cast<object>().ToList();

            // The tree file is optional. When it is absent, the list stays empty and the method
            // still returns 0.
            if (File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stConstractTree)))
            {
                List<TTree> constructionTree;
                resultError = _objManipulateCsv.GetCsvData<TTree, TTreeMapper>(stConstractTree, out constructionTree, false);
                if (0 < resultError)
                {
                    return resultError;
                }
                this._objConstructionTree = constructionTree.Cast<object>().ToList();
            }
            return 0;
        }

        private int GetWorkingHistoryData()
        {
            // 日報（就労実績情報）は日次報告の工事のときだけ出力されている
            if (File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stWorkingHistory)))
            {
                // The `out` argument writes straight into the field, replacing the empty list
                // created by the constructor.
                int resultDaily = _objManipulateCsv.GetCsvData<WorkingHistoryCsvToIO, WorkingHistoryCsvToIOMapper>(stWorkingHistory, out this._objWorkingHistory, false);
                if (0 < resultDaily)
                {
                    return resultDaily;
                }
            }

            // The monthly file is read without an existence check because ExistsCsvFile has
            // already required it.
            int resultError = _objManipulateCsv.GetCsvData<WorkingHistoryMonthlyCsvToIO, WorkingHistoryMonthlyCSVToIOMapper>(stWorkingHistoryMonthly, out this._objWorkingHistoryMonthly, false);
            if (0 < resultError)
            {
                return resultError;
            }
            //取ってきたデータにレコードがなかったらエラー
            if (this._objWorkingHistoryMonthly.Count() == 0)
            {
                // An empty monthly file is an error here, whereas an empty daily file is not.
                return ErrorNothingTargetData;
            }

            // 取込データの工事・一次会社・就労年月
            WorkingHistoryMonthlyCsvToIO monthly = this._objWorkingHistoryMonthly[0];
            // Only the first monthly row sets these properties; later rows do not affect them.
            PrimaryKyosaiKeiyakuCode = monthly.kyosai_keiyaku_code;
            PrimaryBranchCode = monthly.branch_code;
            FirstKyosaiKeiyakuCode = monthly.first_kyosai_keiyaku_code;
            FirstBranchCode = monthly.first_branch_code;
            // Keeps only the digits of the cut-off value, so separators are dropped before the
            // first six digits are taken below.
            WorkingYearMonthCutoffDate = GetNumberString(monthly.working_year_month_cutoff_date);
            // For example, the digits "12345678" give "123456". When daily rows exist, the first
            // row's working_year_month is used instead. Either source needs at least six digits,
            // or Substring throws and ExecuteReadCsvFile returns 7006.
            WorkingYearMonth = this._objWorkingHistory.Count() == 0
                ? WorkingYearMonthCutoffDate.Substring(0, 6)
                : GetNumberString(this._objWorkingHistory[0].working_year_month).Substring(0, 6);
            return 0;
        }
        #endregion

        #region 一時テーブル登録
        /// <summary>
        /// 取込用のTemporaryTableを作成する
        /// </summary>
        private bool CreateTemporaryTable()
        {
            // Builds five tables in order: company, construction, construction tree, daily history
            // and monthly history. Only the first statement of each list is used.
            List<string> createSqls = new List<string>();
            createSqls.Add(GetConstructInfoFromCsvSql.GetCreateTmptmcompany()[0]);
            createSqls.Add(GetConstructInfoFromCsvSql.GetCreateTmptmconstruction()[0]);
            createSqls.Add(GetConstructInfoFromCsvSql.GetCreateTmptrconstructiontree()[0]);
            createSqls.Add(GetWorkingHistoryInfoSql.CreateTmpWorkingHistory()[0]);
            createSqls.Add(GetWorkingHistoryInfoSql.CreateTmpWorkingHistoryMonthly()[0]);
            // 影響行数が0以下ならTrue
            return createSqls.All(sql => this._objDbControl.ExecuteQueryOne(sql) <= 0);
        }

        /// <summary>
        /// CSVの行を取込ファイルの形式の一時テーブル登録SQLで登録する
        /// </summary>
        private void RegistTemp(IEnumerable<SQLiteParameter[]> rows, List<string> sql, List<string> sqlForImportVersion2207)
        {
            // The rows are materialised so their count can be checked. With zero rows no SQL runs
            // at all.
            List<SQLiteParameter[]> lstSqlParams = rows.ToList();
            if (lstSqlParams.Count == 0)
            {
                return;
            }
            // A single call receives every row's parameter array, together with the statement
            // chosen for the current import version.
            this._objDbControl.ExecuteQuery(ImportVersionDifferent ? sqlForImportVersion2207[0] : sql[0], lstSqlParams);
        }

        private SQLiteParameter[] GetCompanyParams(object companyInfo, string importedAt)
        {
            List<SQLiteParameter> sqlParam = GetRecordParams(companyInfo, null, "kyosai_keiyaku_code", "branch_code", "corporate_number", "data_type",
                "company_type", "post_code", "prefecture", "address_1", "address_2", "address_3", "tel", "fax", "contact_mail_address",
                "cutoff_date", "cutoff_date_month_type", "branch_business_code", "ccus_company_id");
            sqlParam.AddRange(GetRecordParams(companyInfo, ApplicationCommon.RemoveLF, "kyosai_keiyaku_name", "contact_department", "contact_position", "contact_person_name"));
            sqlParam.AddRange(GetRecordParams(companyInfo, GetNumberString, "registered_at", "updated_at"));
            sqlParam.Add(new SQLiteParameter("@imported_at", importedAt));
            return sqlParam.ToArray();
        }

        /// <summary>
        /// Uses the same three groups as the company row. Company names, remarks and
        /// additional_text_01 to 03 have line feeds removed, and the two timestamps are reduced to
        /// digits.
        /// </summary>
        private SQLiteParameter[] GetTreeParams(object tree, string importedAt)
        {
            List<SQLiteParameter> sqlParam = GetRecordParams(tree, null, "kyosai_keiyaku_code", "branch_code", "construction_code",
                "first_kyosai_keiyaku_code", "first_branch_code", "upper_kyosai_keiyaku_code", "upper_branch_code", "own_kyosai_keiyaku_code", "own_branch_code",
                "reference_number_01", "reference_number_02", "reference_number_03", "created_kyosai_keiyaku_code", "created_branch_code");
            sqlParam.AddRange(GetRecordParams(tree, ApplicationCommon.RemoveLF, new[] { "first_kyosai_keiyaku_name", "upper_kyosai_keiyaku_name", "own_kyosai_keiyaku_name",
                "remarks_to_receptor" }.Concat(AdditionalTextColumns).ToArray()));
            sqlParam.AddRange(GetRecordParams(tree, GetNumberString, "registered_at", "updated_at"));
            sqlParam.Add(new SQLiteParameter("@imported_at", importedAt));
            return sqlParam.ToArray();
        }

        /// <summary>
        /// 就労実績・就労実績月別の行のパラメータ（年月の列は数字のみ、更新日時は取込日時）
        /// </summary>
        private SQLiteParameter[] GetWorkingHistoryParams(object wh, string saveDateStr, string yearMonthColumn, string[] columns, string[] textColumns)
        {
            // Key columns, worker columns and the caller's value columns are passed through
            // unchanged.
            List<SQLiteParameter> sqlParam = GetRecordParams(wh, null, KeyColumns.Concat(WorkerColumns).Concat(columns).ToArray());
            sqlParam.AddRange(GetRecordParams(wh, ApplicationCommon.RemoveLF, textColumns.Concat(AdditionalTextColumns).ToArray()));
            // The year-month column and registered_at are reduced to digits. @updated_at is the
            // import time given by the caller, not the file's own value.
            sqlParam.AddRange(GetRecordParams(wh, GetNumberString, yearMonthColumn, "registered_at"));
            sqlParam.Add(new SQLiteParameter("@updated_at", saveDateStr));
            return sqlParam.ToArray();
        }

        /// <summary>
        /// CSVの行の列を、一時テーブル登録SQLの同名のパラメータ（@列名）にする（convert があれば値を変換する）
        /// </summary>
        private static List<SQLiteParameter> GetRecordParams(object record, Func<string, string> convert, params string[] columns)
        {
            // For example, column "tel" gives the parameter "@tel" holding the record's tel value.
            // When convert is given, it receives that value even if it is null.
            return columns.Select(column => new SQLiteParameter("@" + column,
                convert == null ? GetRecordValue(record, column) : convert(GetRecordValue(record, column)))).ToList();
        }

        private static string GetRecordValue(object record, string column)
        {
            // The record's runtime type must have a public property with exactly this name that
            // holds a string. Otherwise GetProperty returns null and the call throws. Every column
            // name passed in must therefore exist on the row class of the current import version.
            return (string)record.GetType().GetProperty(column).GetValue(record);
        }
        #endregion

        #region 本体テーブルへの反映
        /// <summary>
        /// 会社マスタの情報、tmpから既存DBの登録を行う
        /// </summary>
        private void UpdateTmCompanyInfo()
        {
            // The update comes before the insert in the list, and both statements run in one
            // ExecuteQueries call.
            List<string> sqls = new List<string>();
            sqls.Add(SelectSql(GetWorkingHistoryInfoSql.UpdateCompanyInfoFromTmp(), GetWorkingHistoryInfoSql.UpdateCompanyInfoFromTmpForImportVersion2207()));
            sqls.Add(SelectSql(GetWorkingHistoryInfoSql.InsertCompanyInfoFromTmp(), GetWorkingHistoryInfoSql.InsertCompanyInfoFromTmpForImportVersion2207()));
            this._objDbControl.ExecuteQueries(sqls);
        }

        /// <summary>
        /// 施工体系の情報、tmpから既存DBの登録を行う（既存のノードは1行ずつ更新、ないものは追加）
        /// </summary>
        private void UpdateConstructionTree()
        {
            // Reads back the rows that RegistTemp stored, so the update parameters come from table
            // cells rather than from the CSV objects.
            DataTable tmpTree = this._objDbControl.QuerySelect(SelectSql(GetWorkingHistoryInfoSql.SelectTmpConstructiontree(), GetWorkingHistoryInfoSql.SelectTmpConstructiontreeForImportVersion2207()));
            string updateSql = SelectSql(GetWorkingHistoryInfoSql.UpdateConstructiontreeFromTmp(), GetWorkingHistoryInfoSql.UpdateConstructiontreeFromTmpForImportVersion2207());
            foreach (DataRow row in tmpTree.Rows)
            {
                // Binds the first nine key columns, which run from construction through own
                // company and leave out the receiver and reporter pairs. It also binds the names,
                // remarks, reference numbers, additional text, creator and environment fields,
                // imported_at and updated_at.
                List<SQLiteParameter> sqlParam = GetRowParams(row, KeyColumns.Take(9).Concat(new[] { "first_kyosai_keiyaku_name", "upper_kyosai_keiyaku_name",
                    "own_kyosai_keiyaku_name", "remarks_to_receptor", "reference_number_01", "reference_number_02", "reference_number_03" }).Concat(AdditionalTextColumns)
                    .Concat(new[] { "created_kyosai_keiyaku_code", "created_branch_code", "created_environment", "imported_at", "updated_at" }));
                sqlParam.Add(new SQLiteParameter("@updatedUser", this._objCurrentCond.UserName));
                // The affected-row count is not checked; new nodes are handled by the single
                // insert after the loop.
                this._objDbControl.ExecuteQueryOne(updateSql, sqlParam);
            }
            // Runs after all per-row updates, as one statement over the temporary table.
            this._objDbControl.ExecuteQueries(new List<string> { SelectSql(GetWorkingHistoryInfoSql.InsertConstructiontreeFromTmp(), GetWorkingHistoryInfoSql.InsertConstructiontreeFromTmpForImportVersion2207()) });
        }

        /// <summary>
        /// 就労実績（日次）、tmpから既存DBの登録を行う（既存の行は日ごとの値を更新、ないものは追加）
        /// </summary>
        private void UpdateWorkingHistory()
        {
            // With no daily CSV rows there is nothing to merge, so no daily SQL runs.
            if (this._objWorkingHistory.Count() == 0)
            {
                return;
            }
            // Values 1 to 31 shape both the SQL text and the per-day input-type parameters, so
            // this list must stay in step with DateColumns.
            List<int> dateList = Enumerable.Range(1, 31).ToList();

            DataTable tmpRows = this._objDbControl.QuerySelect(SelectSql(GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryByWorkingYearMonth(dateList, false),
                GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryByWorkingYearMonthForImportVersion2207(dateList, false)));
            string updateSql = SelectSql(GetWorkingHistoryInfoSql.UpdateWorkingHistoryFromTmpByWorkingYearMonth(dateList),
                GetWorkingHistoryInfoSql.UpdateWorkingHistoryFromTmpByWorkingYearMonthForImportVersion2207(dateList));
            foreach (DataRow row in tmpRows.Rows)
            {
                // Parameter names are camel-cased by GetRowParams; for example "date_01" becomes
                // "@date01" and "working_year_month" becomes "@workingYearMonth".
                List<SQLiteParameter> sqlParam = GetRowParams(row, KeyColumns.Concat(new[] { "working_year_month" }).Concat(WorkerColumns).Concat(DateColumns).Concat(AdditionalTextColumns));
                // 取込んだ日の入力区分は追加時と同じ '6'
                sqlParam.AddRange(dateList.Select(i => new SQLiteParameter(string.Format("@date{0:D2}InputType", i), "6")));
                // Runs once per temporary row and does not check the affected count.
                this._objDbControl.ExecuteQueryOne(updateSql, sqlParam);
            }

            // 既存にない行を、現在の最大行番号の後ろに追加する
            DataTable maxRow = this._objDbControl.QuerySelect(SelectSql(GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistory(),
                GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistoryForImportVersion2207()));
            // Stays 0 when there is no row or the value is NULL, because TryParse sets its out
            // value to 0 when it fails.
            long maxRowNumber = 0;
            if (0 < maxRow.Rows.Count)
            {
                long.TryParse(maxRow.Rows[0][0].ToString(), out maxRowNumber);
            }
            // The temporary rows' numbering is updated first; the insert then receives the
            // existing maximum as @maxRowNumber.
            this._objDbControl.ExecuteQueryOne(SelectSql(GetWorkingHistoryInfoSql.UpdateTmpWorkingHistoryRowNumber(), GetWorkingHistoryInfoSql.UpdateTmpWorkingHistoryRowNumberForImportVersion2207()));
            this._objDbControl.ExecuteQueryOne(SelectSql(GetWorkingHistoryInfoSql.InsertWorkingHistoryFromTmp(), GetWorkingHistoryInfoSql.InsertWorkingHistoryFromTmpForImportVersion2207()),
                new SQLiteParameter[] { new SQLiteParameter("@maxRowNumber", maxRowNumber) });
        }

        /// <summary>
        /// 就労実績（月次）、tmpから既存DBの登録を行う（既存の行は更新、ないものは行番号を振って追加）
        /// </summary>
        private void UpdateWorkingHistoryMonthly()
        {
            // Works row by row rather than with one bulk insert, because each new row needs its
            // own row number.
            DataTable tmpRows = this._objDbControl.QuerySelect(SelectSql(GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryMonth(), GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryMonthForImportVersion2207()));
            string updateSql = SelectSql(GetWorkingHistoryInfoSql.UpdateWorkingHistoryMonthlyFromTmp(), GetWorkingHistoryInfoSql.UpdateWorkingHistoryMonthlyFromTmpForImportVersion2207());
            string maxRowSql = SelectSql(GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistoryMonthly(), GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistoryMonthlyForImportVersion2207());
            string insertSql = SelectSql(GetWorkingHistoryInfoSql.InsertWorkingHistoryMonthlyFromTmp(), GetWorkingHistoryInfoSql.InsertWorkingHistoryMonthlyFromTmpForImportVersion2207());
            // Taken once, so every row inserted during this call shares the same registered
            // timestamp.
            string now = DateTime.Now.ToString("yyyyMMddHHmmss");

            foreach (DataRow row in tmpRows.Rows)
            {
                // For example, working_year_month_cutoff_date becomes @workingYearMonthCutoffDate.
                // updated_at comes from the temporary row, which RegistTemp filled with the import
                // time.
                List<SQLiteParameter> sqlParam = GetRowParams(row, KeyColumns.Concat(new[] { "working_year_month_cutoff_date" }).Concat(WorkerColumns)
                    .Concat(new[] { "position_code", "input_type", "total_stamps", "adjustment_days", "memo", "ccus_working_history_import_flg", "api_system_item_01", "api_system_item_02" })
                    .Concat(AdditionalTextColumns).Concat(new[] { "updated_at" }));
                sqlParam.Add(new SQLiteParameter("@updatedUser", this._objCurrentCond.UserName));

                // A positive affected count means an existing row matched and was updated, so the
                // insert is skipped.
                if (0 < this._objDbControl.ExecuteQueryOne(updateSql, sqlParam))
                {
                    continue;
                }

                // 既存にない行は、同じ施工体系・締め年月日の最大行番号の次で追加する
                DataTable maxRow = this._objDbControl.QuerySelect(maxRowSql, sqlParam);
                // For example, a maximum of 4 gives row number 5, and no row or NULL leaves 0,
                // which gives 1. The maximum is queried again for each new row, after earlier
                // inserts in this loop have run.
                long rowNumber = 0;
                if (0 < maxRow.Rows.Count)
                {
                    long.TryParse(maxRow.Rows[0]["row_number"].ToString(), out rowNumber);
                }
                sqlParam.Add(new SQLiteParameter("@rowNumber", rowNumber + 1));
                sqlParam.Add(new SQLiteParameter("@registeredAt", now));
                sqlParam.Add(new SQLiteParameter("@registeredUser", this._objCurrentCond.UserName));
                // The insert reuses every update parameter, adding the row number, the
                // registration time and the user.
                this._objDbControl.ExecuteQueryOne(insertSql, sqlParam);
            }
        }

        /// <summary>
        /// 一時テーブルの行の列を、反映SQLのパラメータ（@列名をキャメルケースにしたもの。kyosai_keiyaku_code なら @kyosaiKeiyakuCode）にする
        /// </summary>
        private static List<SQLiteParameter> GetRowParams(DataRow row, IEnumerable<string> columns)
        {
            // Splits the name on underscores, keeps the first word and capitalises each later one;
            // for example "kyosai_keiyaku_code" becomes "@kyosaiKeiyakuCode" and "date_01" becomes
            // "@date01". A NULL cell is passed on as DBNull.
            return columns.Select(column => new SQLiteParameter("@" + string.Concat(column.Split('_').Select((word, i) => i == 0 ? word : char.ToUpper(word[0]) + word.Substring(1))),
                row[column])).ToList();
        }

        /// <summary>
        /// 取込ファイルの形式（ver2207形式かどうか）のSQL
        /// </summary>
        private string SelectSql(List<string> sql, List<string> sqlForImportVersion2207)
        {
            // Only index 0 of the chosen list is used, so both lists must hold their statement at
            // that index.
            return ImportVersionDifferent ? sqlForImportVersion2207[0] : sql[0];
        }
        #endregion

        #region 共通
        /// <summary>
        /// 取込対象のCSVファイル（会社情報・就労実績月別情報）の存在確認を行う
        /// </summary>
        private bool ExistsCsvFile()
        {
            // Only these two files are required. The construction-tree and daily files are checked
            // where they are read.
            return File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stCompanyFileName))
                && File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stWorkingHistoryMonthly));
        }

        /// <summary>
        /// 数字のみ返す
        /// </summary>
        private static string GetNumberString(string stTarget)
        {
            // Removes every character that is not a digit, and treats null as empty. For example,
            // "a-1 2/3" gives "123", and null gives "".
            System.Text.RegularExpressions.Regex objRegex_Num = new System.Text.RegularExpressions.Regex("[^0-9]");
            return objRegex_Num.Replace(stTarget ?? string.Empty, "");
        }
        #endregion
    }
}
