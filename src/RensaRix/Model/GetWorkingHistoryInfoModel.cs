using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using NLog;
using ZipFileArchiver;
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
        private DbControl _objDbControl = null;
        private readonly ZipFileArchive _objZipFileArchiver;
        private readonly CsvManipulator _objManipulateCsv;
        private readonly TamperProof.TamperProofer _objTamperProof;
        private List<CompanyInfoCsv> _objCompanyInfo;
        private List<ConstructionTreeCsv> _objConstructionTree;
        private List<CompanyInfoCsvForImportVersion2207> _objCompanyInfoForImportVersion2207;
        private List<ConstructionTreeCsvForImportVersion2207> _objConstructionTreeForImportVersion2207;
        private List<WorkingHistoryCsvToIO> _objWorkingHistory;
        private List<WorkingHistoryMonthlyCsvToIO> _objWorkingHistoryMonthly;

        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        private static string stCompanyFileName = "会社情報.csv";
        private static string stConstractTree = "工事別施工体系情報.csv";
        private static string stWorkingHistory = "就労実績情報.csv";
        private static string stWorkingHistoryMonthly = "就労実績月別情報.csv";
        private static string stSummaryFileName = "SummaryFile.csv";

        private static readonly int iErrorParamAbnormal = 1001;
        private static readonly int iErrorFalseClearWorkSpace = 7004;
        private static readonly int iErrorExistsCsvFile = 7005;
        private static readonly int iErrorContentConfirm = 7006;
        private static readonly int iErrorExistsTargetFile = 7007;
        private static readonly int iErrorNothingData = 7008;
        private static readonly int iErrorFalseCreateTable = 7009;
        private static readonly int iErrorRegistTempTable = 7010;

        public const int ErrorNothingTargetData = 7013;

        public const int ErrorUpdateTable = 3998;

        public string TargetZipFilePath { get; set; }

        public string CharCode { get; set; }

        public string PassWord { get; set; }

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
            this._objManipulateCsv = new CsvManipulator(this._objCurrentCond.TemporaryDirectoryPath, stCharCode, isConfirm, bQuoteAllFields);
            this._objZipFileArchiver = new ZipFileArchive(this._objCurrentCond.TemporaryDirectoryPath);
            this._objTamperProof = new TamperProof.TamperProofer(this._objCurrentCond.TemporaryDirectoryPath);

            this._objCompanyInfo = new List<CompanyInfoCsv>();
            this._objConstructionTree = new List<ConstructionTreeCsv>();
            this._objCompanyInfoForImportVersion2207 = new List<CompanyInfoCsvForImportVersion2207>();
            this._objConstructionTreeForImportVersion2207 = new List<ConstructionTreeCsvForImportVersion2207>();
            this._objWorkingHistory = new List<WorkingHistoryCsvToIO>();
            this._objWorkingHistoryMonthly = new List<WorkingHistoryMonthlyCsvToIO>();

            this.TargetZipFilePath = stTargetFileFullPath;
            this.PassWord = stPassWord;
            this.CharCode = stCharCode;
            this.SummaryFileName = stSummaryFileName;
            ImportVersionDifferent = false; //falseで初期化しておく
        }
        #endregion

        #region -- Method
        /// <summary>
        /// 指定zipを解凍し、Csvファイルの読み込み、検証を行う
        /// </summary>
        public int ExecuteReadCsvFile(DbControl dbControl)
        {
            int status = 0;
            this._objDbControl = dbControl;
            try
            {
                //指定ファイルの有無のチェック、ダメなら終了
                if (File.Exists(TargetZipFilePath) == false)
                {
                    status = iErrorExistsTargetFile;
                    return status;
                }

                // 1.作業ディレクトリ内ファイルを削除
                if (ClearWorkSpace(this._objCurrentCond, true) == false)
                {
                    status = iErrorFalseClearWorkSpace;
                    return status;
                }

                // 2.送信データファイルをテンポラリへコピー
                string fileName = Path.GetFileName(TargetZipFilePath);
                string copiedFile = Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, fileName);
                File.Copy(TargetZipFilePath, copiedFile, true);

                // 3. 指定パスのzipファイルを解凍する
                int returnStatus = this._objZipFileArchiver.ExecuteExtrace(copiedFile, this._objCurrentCond.TemporaryDirectoryPath, this.PassWord, this.CharCode);
                if (status < returnStatus)
                {
                    status = returnStatus;
                    return status;
                }

                // 取込対象のCSVファイルの有無のチェック
                if (!ExistsCsvFile())
                {
                    status = iErrorExistsCsvFile;
                    return status;
                }

                // 解凍完了次第、zipファイルを削除する
                File.SetAttributes(copiedFile, FileAttributes.Normal);
                File.Delete(copiedFile);

                // 4.データ改ざんファイルの有無のチェック
                int returnTamperStatus = this._objTamperProof.ExamineTamper(SummaryFileName, CharCode, PassWord);
                if (status < returnTamperStatus)
                {
                    status = returnTamperStatus;
                    return status;
                }

                // 会社マスタ・施工体系の情報を取得
                int companyAndTreeResult = ImportVersionDifferent ? GetCompanyAndTreeDataForImportVersion2207() : GetCompanyAndTreeData();
                if (status < companyAndTreeResult)
                {
                    status = companyAndTreeResult;
                    return status;
                }

                // 就労実績・就労実績月別の情報を取得
                int workingHistoryResult = GetWorkingHistoryData();
                if (status < workingHistoryResult)
                {
                    status = workingHistoryResult;
                    return status;
                }
            }
            catch (Exception err)
            {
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
            int status = 0;

            if (objDbConnect == null)
            {
                status = iErrorParamAbnormal;
                return status;
            }
            _objDbControl = objDbConnect;
            NLogger.Info("ExecuteFetchTemporaryData own=" + ownKyosaiKeiyakuCode + "," + ownBranchCode
                + " upper=" + upperKyosaiKeiyakuCode + "," + upperBranchCode);

            if (!CreateTemporaryTable())
            {
                status = iErrorFalseCreateTable;
                return status;
            }

            // 上位会社ごとに呼ばれるので、前回の一時データは消してから登録する
            ExecuteQueriesFromSqlite(GetWorkingHistoryInfoSql.InitializeTmpTables(false));

            if (!RegistTempCompanyInfo(saveDateStr)
                || !RegistTempConstructionTree(saveDateStr)
                || !RegistTempWorkingHistory(saveDateStr)
                || !RegistTempWorkingHistoryMonthly(saveDateStr))
            {
                status = iErrorRegistTempTable;
                return status;
            }

            return status;
        }

        /// <summary>
        /// 一時テーブルと同じキーの既存データの最新の登録・更新日時を返す
        /// </summary>
        public long CheckFetchTemporaryData(DbControl objDbConnect)
        {
            if (objDbConnect == null)
            {
                return iErrorParamAbnormal;
            }
            _objDbControl = objDbConnect;

            DataTable objData = this._objDbControl.QuerySelectOne(GetWorkingHistoryInfoSql.SelectMaxUpdateFromTemporaryInfo()[0]);
            long maxDate;
            // 既存データなし（NULL）は 0
            if (objData.Rows.Count == 0 || !long.TryParse(objData.Rows[0]["max_date"].ToString(), out maxDate))
            {
                return 0;
            }
            return maxDate;
        }

        /// <summary>
        /// 各Temporary ---> 本体テーブルのデータ取得を行う
        /// </summary>
        /// <param name="objDbConnect">DB</param>
        /// <param name="ownKyosaiKeiyakuCode">取込む会社の共済契約者番号</param>
        /// <param name="ownBranchCode">取込む会社の枝番</param>
        /// <param name="upperKyosaiKeiyakuCode">取込む会社の上位会社の共済契約者番号</param>
        /// <param name="upperBranchCode">取込む会社の上位会社の枝番</param>
        public int ExecuteFetchData(DbControl objDbConnect, string ownKyosaiKeiyakuCode, string ownBranchCode,
            string upperKyosaiKeiyakuCode, string upperBranchCode)
        {
            int status = 0;

            if (objDbConnect == null)
            {
                status = iErrorParamAbnormal;
                return status;
            }
            _objDbControl = objDbConnect;
            NLogger.Info("ExecuteFetchData own=" + ownKyosaiKeiyakuCode + "," + ownBranchCode
                + " upper=" + upperKyosaiKeiyakuCode + "," + upperBranchCode);

            try
            {
                UpdateTmCompanyInfo();
                UpdateConstructionTree();
                UpdateWorkingHistory();
                UpdateWorkingHistoryMonthly();
            }
            catch (Exception err)
            {
                NLogger.Error(err);
                status = ErrorUpdateTable;
            }
            return status;
        }
        #endregion

        #region CSV読込
        private int GetCompanyAndTreeData()
        {
            int resultError = _objManipulateCsv.GetCsvData<CompanyInfoCsv, CompanyInfoMapper>(stCompanyFileName, out this._objCompanyInfo, false);
            if (0 < resultError)
            {
                return resultError;
            }
            //取ってきたデータにレコードがなかったらエラー
            if (this._objCompanyInfo.Count() == 0)
            {
                return iErrorNothingData;
            }

            if (File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stConstractTree)))
            {
                resultError = _objManipulateCsv.GetCsvData<ConstructionTreeCsv, ConstructionTreeMapper>(stConstractTree, out this._objConstructionTree, false);
                if (0 < resultError)
                {
                    return resultError;
                }
            }
            return 0;
        }

        private int GetCompanyAndTreeDataForImportVersion2207()
        {
            int resultError = _objManipulateCsv.GetCsvData<CompanyInfoCsvForImportVersion2207, CompanyInfoMapperForImportVersion2207>(stCompanyFileName, out this._objCompanyInfoForImportVersion2207, false);
            if (0 < resultError)
            {
                return resultError;
            }
            if (this._objCompanyInfoForImportVersion2207.Count() == 0)
            {
                return iErrorNothingData;
            }

            if (File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stConstractTree)))
            {
                resultError = _objManipulateCsv.GetCsvData<ConstructionTreeCsvForImportVersion2207, ConstructionTreeMapperForImportVersion2207>(stConstractTree, out this._objConstructionTreeForImportVersion2207, false);
                if (0 < resultError)
                {
                    return resultError;
                }
            }
            return 0;
        }

        private int GetWorkingHistoryData()
        {
            // 日報（就労実績情報）は日次報告の工事のときだけ出力されている
            if (File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stWorkingHistory)))
            {
                int resultDaily = _objManipulateCsv.GetCsvData<WorkingHistoryCsvToIO, WorkingHistoryCsvToIOMapper>(stWorkingHistory, out this._objWorkingHistory, false);
                if (0 < resultDaily)
                {
                    return resultDaily;
                }
            }

            int resultError = _objManipulateCsv.GetCsvData<WorkingHistoryMonthlyCsvToIO, WorkingHistoryMonthlyCSVToIOMapper>(stWorkingHistoryMonthly, out this._objWorkingHistoryMonthly, false);
            if (0 < resultError)
            {
                return resultError;
            }
            //取ってきたデータにレコードがなかったらエラー
            if (this._objWorkingHistoryMonthly.Count() == 0)
            {
                return ErrorNothingTargetData;
            }

            // 取込データの工事・一次会社・就労年月
            WorkingHistoryMonthlyCsvToIO monthly = this._objWorkingHistoryMonthly[0];
            PrimaryKyosaiKeiyakuCode = monthly.kyosai_keiyaku_code;
            PrimaryBranchCode = monthly.branch_code;
            FirstKyosaiKeiyakuCode = monthly.first_kyosai_keiyaku_code;
            FirstBranchCode = monthly.first_branch_code;
            WorkingYearMonthCutoffDate = GetNumberString(monthly.working_year_month_cutoff_date);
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
            List<string> createSqls = new List<string>();
            createSqls.Add(GetConstructInfoFromCsvSql.GetCreateTmptmcompany()[0]);
            createSqls.Add(GetConstructInfoFromCsvSql.GetCreateTmptmconstruction()[0]);
            createSqls.Add(GetConstructInfoFromCsvSql.GetCreateTmptrconstructiontree()[0]);
            createSqls.Add(GetWorkingHistoryInfoSql.CreateTmpWorkingHistory()[0]);
            createSqls.Add(GetWorkingHistoryInfoSql.CreateTmpWorkingHistoryMonthly()[0]);
            foreach (string sql in createSqls)
            {
                // 影響行数が0以下ならTrue
                if (0 < this._objDbControl.ExecuteQueryOne(sql))
                {
                    return false;
                }
            }
            return true;
        }

        private bool RegistTempCompanyInfo(string saveDateStr)
        {
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            if (ImportVersionDifferent)
            {
                foreach (CompanyInfoCsvForImportVersion2207 companyInfo in this._objCompanyInfoForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code))
                {
                    lstSqlParams.Add(GetCompanyParams(companyInfo.kyosai_keiyaku_code, companyInfo.branch_code, companyInfo.corporate_number, companyInfo.data_type,
                        companyInfo.company_type, companyInfo.kyosai_keiyaku_name, companyInfo.post_code, companyInfo.prefecture, companyInfo.address_1,
                        companyInfo.address_2, companyInfo.address_3, companyInfo.tel, companyInfo.fax, companyInfo.contact_mail_address,
                        companyInfo.contact_department, companyInfo.contact_position, companyInfo.contact_person_name, companyInfo.cutoff_date,
                        companyInfo.cutoff_date_month_type, companyInfo.branch_business_code, companyInfo.ccus_company_id, saveDateStr,
                        companyInfo.registered_at, companyInfo.updated_at));
                }
            }
            else
            {
                foreach (CompanyInfoCsv companyInfo in this._objCompanyInfo.OrderBy(comp => comp.kyosai_keiyaku_code))
                {
                    lstSqlParams.Add(GetCompanyParams(companyInfo.kyosai_keiyaku_code, companyInfo.branch_code, companyInfo.corporate_number, companyInfo.data_type,
                        companyInfo.company_type, companyInfo.kyosai_keiyaku_name, companyInfo.post_code, companyInfo.prefecture, companyInfo.address_1,
                        companyInfo.address_2, companyInfo.address_3, companyInfo.tel, companyInfo.fax, companyInfo.contact_mail_address,
                        companyInfo.contact_department, companyInfo.contact_position, companyInfo.contact_person_name, companyInfo.cutoff_date,
                        companyInfo.cutoff_date_month_type, companyInfo.branch_business_code, companyInfo.ccus_company_id, saveDateStr,
                        companyInfo.registered_at, companyInfo.updated_at));
                }
            }
            if (lstSqlParams.Count == 0)
            {
                return true;
            }
            string sql = ImportVersionDifferent
                ? GetConstructInfoFromCsvSql.ReplaceTmpCompanyForImportVersion2207()[0]
                : GetConstructInfoFromCsvSql.ReplaceTmpCompany()[0];
            this._objDbControl.ExecuteQuery(sql, lstSqlParams);
            return true;
        }

        private SQLiteParameter[] GetCompanyParams(string kyosaiKeiyakuCode, string branchCode, string corporateNumber, string dataType,
            string companyType, string kyosaiKeiyakuName, string postCode, string prefecture, string address1,
            string address2, string address3, string tel, string fax, string contactMailAddress,
            string contactDepartment, string contactPosition, string contactPersonName, string cutoffDate,
            string cutoffDateMonthType, string branchBusinessCode, string ccusCompanyId, string importedAt,
            string registeredAt, string updatedAt)
        {
            return new SQLiteParameter[] {
                new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", branchCode),
                new SQLiteParameter("@corporate_number", corporateNumber),
                new SQLiteParameter("@data_type", dataType),
                new SQLiteParameter("@company_type", companyType),
                new SQLiteParameter("@kyosai_keiyaku_name", ApplicationCommon.RemoveLF(kyosaiKeiyakuName)),
                new SQLiteParameter("@post_code", postCode),
                new SQLiteParameter("@prefecture", prefecture),
                new SQLiteParameter("@address_1", address1),
                new SQLiteParameter("@address_2", address2),
                new SQLiteParameter("@address_3", address3),
                new SQLiteParameter("@tel", tel),
                new SQLiteParameter("@fax", fax),
                new SQLiteParameter("@contact_mail_address", contactMailAddress),
                new SQLiteParameter("@contact_department", ApplicationCommon.RemoveLF(contactDepartment)),
                new SQLiteParameter("@contact_position", ApplicationCommon.RemoveLF(contactPosition)),
                new SQLiteParameter("@contact_person_name", ApplicationCommon.RemoveLF(contactPersonName)),
                new SQLiteParameter("@cutoff_date", cutoffDate),
                new SQLiteParameter("@cutoff_date_month_type", cutoffDateMonthType),
                new SQLiteParameter("@branch_business_code", branchBusinessCode),
                new SQLiteParameter("@ccus_company_id", ccusCompanyId),
                new SQLiteParameter("@imported_at", importedAt),
                new SQLiteParameter("@registered_at", GetNumberString(registeredAt)),
                new SQLiteParameter("@updated_at", GetNumberString(updatedAt)),
                new SQLiteParameter("@kyosai_keiyaku_code2", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code2", branchCode),
                new SQLiteParameter("@updated_at2", GetNumberString(updatedAt)),
            };
        }

        private bool RegistTempConstructionTree(string saveDateStr)
        {
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            if (ImportVersionDifferent)
            {
                foreach (ConstructionTreeCsvForImportVersion2207 tree in this._objConstructionTreeForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code))
                {
                    lstSqlParams.Add(GetTreeParams(tree.kyosai_keiyaku_code, tree.branch_code, tree.construction_code, tree.first_kyosai_keiyaku_code,
                        tree.first_branch_code, tree.upper_kyosai_keiyaku_code, tree.upper_branch_code, tree.own_kyosai_keiyaku_code, tree.own_branch_code,
                        tree.first_kyosai_keiyaku_name, tree.upper_kyosai_keiyaku_name, tree.own_kyosai_keiyaku_name, tree.remarks_to_receptor,
                        tree.reference_number_01, tree.reference_number_02, tree.reference_number_03, tree.additional_text_01, tree.additional_text_02,
                        tree.additional_text_03, tree.created_kyosai_keiyaku_code, tree.created_branch_code, saveDateStr, tree.registered_at, tree.updated_at));
                }
            }
            else
            {
                foreach (ConstructionTreeCsv tree in this._objConstructionTree.OrderBy(comp => comp.kyosai_keiyaku_code))
                {
                    lstSqlParams.Add(GetTreeParams(tree.kyosai_keiyaku_code, tree.branch_code, tree.construction_code, tree.first_kyosai_keiyaku_code,
                        tree.first_branch_code, tree.upper_kyosai_keiyaku_code, tree.upper_branch_code, tree.own_kyosai_keiyaku_code, tree.own_branch_code,
                        tree.first_kyosai_keiyaku_name, tree.upper_kyosai_keiyaku_name, tree.own_kyosai_keiyaku_name, tree.remarks_to_receptor,
                        tree.reference_number_01, tree.reference_number_02, tree.reference_number_03, tree.additional_text_01, tree.additional_text_02,
                        tree.additional_text_03, tree.created_kyosai_keiyaku_code, tree.created_branch_code, saveDateStr, tree.registered_at, tree.updated_at));
                }
            }
            if (lstSqlParams.Count == 0)
            {
                return true;
            }
            string sql = ImportVersionDifferent
                ? GetConstructInfoFromCsvSql.ReplaceTmpConstructiontreeForImportVersion2207()[0]
                : GetConstructInfoFromCsvSql.ReplaceTmpConstructiontree()[0];
            this._objDbControl.ExecuteQuery(sql, lstSqlParams);
            return true;
        }

        private SQLiteParameter[] GetTreeParams(string kyosaiKeiyakuCode, string branchCode, string constructionCode, string firstKyosaiKeiyakuCode,
            string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode, string ownKyosaiKeiyakuCode, string ownBranchCode,
            string firstKyosaiKeiyakuName, string upperKyosaiKeiyakuName, string ownKyosaiKeiyakuName, string remarksToReceptor,
            string referenceNumber01, string referenceNumber02, string referenceNumber03, string additionalText01, string additionalText02,
            string additionalText03, string createdKyosaiKeiyakuCode, string createdBranchCode, string importedAt, string registeredAt, string updatedAt)
        {
            return new SQLiteParameter[] {
                new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", branchCode),
                new SQLiteParameter("@construction_code", constructionCode),
                new SQLiteParameter("@first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code", firstBranchCode),
                new SQLiteParameter("@upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upper_branch_code", upperBranchCode),
                new SQLiteParameter("@own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", ownBranchCode),
                new SQLiteParameter("@first_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(firstKyosaiKeiyakuName)),
                new SQLiteParameter("@upper_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(upperKyosaiKeiyakuName)),
                new SQLiteParameter("@own_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(ownKyosaiKeiyakuName)),
                new SQLiteParameter("@remarks_to_receptor", ApplicationCommon.RemoveLF(remarksToReceptor)),
                new SQLiteParameter("@reference_number_01", referenceNumber01),
                new SQLiteParameter("@reference_number_02", referenceNumber02),
                new SQLiteParameter("@reference_number_03", referenceNumber03),
                new SQLiteParameter("@additional_text_01", ApplicationCommon.RemoveLF(additionalText01)),
                new SQLiteParameter("@additional_text_02", ApplicationCommon.RemoveLF(additionalText02)),
                new SQLiteParameter("@additional_text_03", ApplicationCommon.RemoveLF(additionalText03)),
                new SQLiteParameter("@created_kyosai_keiyaku_code", createdKyosaiKeiyakuCode),
                new SQLiteParameter("@created_branch_code", createdBranchCode),
                new SQLiteParameter("@imported_at", importedAt),
                new SQLiteParameter("@registered_at", GetNumberString(registeredAt)),
                new SQLiteParameter("@updated_at", GetNumberString(updatedAt)),
            };
        }

        private bool RegistTempWorkingHistory(string saveDateStr)
        {
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            foreach (WorkingHistoryCsvToIO wh in this._objWorkingHistory)
            {
                List<SQLiteParameter> sqlParam = new List<SQLiteParameter> {
                    new SQLiteParameter("@kyosai_keiyaku_code", wh.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code", wh.branch_code),
                    new SQLiteParameter("@construction_code", wh.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code", wh.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code", wh.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code", wh.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code", wh.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code", wh.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code", wh.own_branch_code),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code", wh.receiver_kyosai_keiyaku_code),
                    new SQLiteParameter("@receiver_branch_code", wh.receiver_branch_code),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code", wh.reporter_kyosai_keiyaku_code),
                    new SQLiteParameter("@reporter_branch_code", wh.reporter_branch_code),
                    new SQLiteParameter("@working_year_month", GetNumberString(wh.working_year_month)),
                    new SQLiteParameter("@kyosai_worker_code", wh.kyosai_worker_code),
                    new SQLiteParameter("@technician_id", wh.technician_id),
                    new SQLiteParameter("@last_name", wh.last_name),
                    new SQLiteParameter("@first_name", wh.first_name),
                    new SQLiteParameter("@additional_text_01", ApplicationCommon.RemoveLF(wh.additional_text_01)),
                    new SQLiteParameter("@additional_text_02", ApplicationCommon.RemoveLF(wh.additional_text_02)),
                    new SQLiteParameter("@additional_text_03", ApplicationCommon.RemoveLF(wh.additional_text_03)),
                    new SQLiteParameter("@registered_at", GetNumberString(wh.registered_at)),
                    new SQLiteParameter("@updated_at", saveDateStr),
                };
                string[] days = { wh.date_01, wh.date_02, wh.date_03, wh.date_04, wh.date_05, wh.date_06, wh.date_07, wh.date_08, wh.date_09, wh.date_10,
                                  wh.date_11, wh.date_12, wh.date_13, wh.date_14, wh.date_15, wh.date_16, wh.date_17, wh.date_18, wh.date_19, wh.date_20,
                                  wh.date_21, wh.date_22, wh.date_23, wh.date_24, wh.date_25, wh.date_26, wh.date_27, wh.date_28, wh.date_29, wh.date_30, wh.date_31 };
                for (int i = 0; i < days.Length; i++)
                {
                    sqlParam.Add(new SQLiteParameter(string.Format("@date_{0:D2}", i + 1), days[i]));
                }
                lstSqlParams.Add(sqlParam.ToArray());
            }
            if (lstSqlParams.Count == 0)
            {
                return true;
            }
            string sql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistoryForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistory()[0];
            this._objDbControl.ExecuteQuery(sql, lstSqlParams);
            return true;
        }

        private bool RegistTempWorkingHistoryMonthly(string saveDateStr)
        {
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            foreach (WorkingHistoryMonthlyCsvToIO wh in this._objWorkingHistoryMonthly)
            {
                lstSqlParams.Add(new SQLiteParameter[] {
                    new SQLiteParameter("@kyosai_keiyaku_code", wh.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code", wh.branch_code),
                    new SQLiteParameter("@construction_code", wh.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code", wh.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code", wh.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code", wh.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code", wh.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code", wh.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code", wh.own_branch_code),
                    new SQLiteParameter("@receiver_kyosai_keiyaku_code", wh.receiver_kyosai_keiyaku_code),
                    new SQLiteParameter("@receiver_branch_code", wh.receiver_branch_code),
                    new SQLiteParameter("@reporter_kyosai_keiyaku_code", wh.reporter_kyosai_keiyaku_code),
                    new SQLiteParameter("@reporter_branch_code", wh.reporter_branch_code),
                    new SQLiteParameter("@working_year_month_cutoff_date", GetNumberString(wh.working_year_month_cutoff_date)),
                    new SQLiteParameter("@row_number", wh.row_number),
                    new SQLiteParameter("@kyosai_worker_code", wh.kyosai_worker_code),
                    new SQLiteParameter("@technician_id", wh.technician_id),
                    new SQLiteParameter("@last_name", wh.last_name),
                    new SQLiteParameter("@first_name", wh.first_name),
                    new SQLiteParameter("@position_code", wh.position_code),
                    new SQLiteParameter("@input_type", wh.input_type),
                    new SQLiteParameter("@total_stamps", wh.total_stamps),
                    new SQLiteParameter("@adjustment_days", wh.adjustment_days),
                    new SQLiteParameter("@memo", ApplicationCommon.RemoveLF(wh.memo)),
                    new SQLiteParameter("@ccus_working_history_import_flg", wh.ccus_working_history_import_flg),
                    new SQLiteParameter("@api_system_item_01", wh.api_system_item_01),
                    new SQLiteParameter("@api_system_item_02", wh.api_system_item_02),
                    new SQLiteParameter("@additional_text_01", ApplicationCommon.RemoveLF(wh.additional_text_01)),
                    new SQLiteParameter("@additional_text_02", ApplicationCommon.RemoveLF(wh.additional_text_02)),
                    new SQLiteParameter("@additional_text_03", ApplicationCommon.RemoveLF(wh.additional_text_03)),
                    new SQLiteParameter("@registered_at", GetNumberString(wh.registered_at)),
                    new SQLiteParameter("@updated_at", saveDateStr),
                });
            }
            string sql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistoryMonthlyForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.ReplaceTmpWorkingHistoryMonthly()[0];
            this._objDbControl.ExecuteQuery(sql, lstSqlParams);
            return true;
        }
        #endregion

        #region 本体テーブルへの反映
        /// <summary>
        /// 会社マスタの情報、tmpから既存DBの登録を行う
        /// </summary>
        private void UpdateTmCompanyInfo()
        {
            List<string> sqls = new List<string>();
            sqls.Add(ImportVersionDifferent ? GetWorkingHistoryInfoSql.UpdateCompanyInfoFromTmpForImportVersion2207()[0] : GetWorkingHistoryInfoSql.UpdateCompanyInfoFromTmp()[0]);
            sqls.Add(ImportVersionDifferent ? GetWorkingHistoryInfoSql.InsertCompanyInfoFromTmpForImportVersion2207()[0] : GetWorkingHistoryInfoSql.InsertCompanyInfoFromTmp()[0]);
            ExecuteQueriesFromSqlite(sqls);
        }

        /// <summary>
        /// 施工体系の情報、tmpから既存DBの登録を行う（既存のノードは1行ずつ更新、ないものは追加）
        /// </summary>
        private void UpdateConstructionTree()
        {
            DataTable tmpTree = this._objDbControl.QuerySelect(ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.SelectTmpConstructiontreeForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.SelectTmpConstructiontree()[0]);
            string updateSql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.UpdateConstructiontreeFromTmpForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.UpdateConstructiontreeFromTmp()[0];
            foreach (DataRow row in tmpTree.Rows)
            {
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                    new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"]),
                    new SQLiteParameter("@branchCode", row["branch_code"]),
                    new SQLiteParameter("@constructionCode", row["construction_code"]),
                    new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"]),
                    new SQLiteParameter("@firstBranchCode", row["first_branch_code"]),
                    new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"]),
                    new SQLiteParameter("@upperBranchCode", row["upper_branch_code"]),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"]),
                    new SQLiteParameter("@ownBranchCode", row["own_branch_code"]),
                    new SQLiteParameter("@firstKyosaiKeiyakuName", row["first_kyosai_keiyaku_name"]),
                    new SQLiteParameter("@upperKyosaiKeiyakuName", row["upper_kyosai_keiyaku_name"]),
                    new SQLiteParameter("@ownKyosaiKeiyakuName", row["own_kyosai_keiyaku_name"]),
                    new SQLiteParameter("@remarksToReceptor", row["remarks_to_receptor"]),
                    new SQLiteParameter("@referenceNumber01", row["reference_number_01"]),
                    new SQLiteParameter("@referenceNumber02", row["reference_number_02"]),
                    new SQLiteParameter("@referenceNumber03", row["reference_number_03"]),
                    new SQLiteParameter("@additionalText01", row["additional_text_01"]),
                    new SQLiteParameter("@additionalText02", row["additional_text_02"]),
                    new SQLiteParameter("@additionalText03", row["additional_text_03"]),
                    new SQLiteParameter("@createdKyosaiKeiyakuCode", row["created_kyosai_keiyaku_code"]),
                    new SQLiteParameter("@createdBranchCode", row["created_branch_code"]),
                    new SQLiteParameter("@createdEnvironment", row["created_environment"]),
                    new SQLiteParameter("@importedAt", row["imported_at"]),
                    new SQLiteParameter("@updatedAt", row["updated_at"]),
                    new SQLiteParameter("@updatedUser", this._objCurrentCond.UserName),
                };
                this._objDbControl.ExecuteQueryOne(updateSql, sqlParam);
            }
            ExecuteQueriesFromSqlite(new List<string> { ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.InsertConstructiontreeFromTmpForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.InsertConstructiontreeFromTmp()[0] });
        }

        /// <summary>
        /// 就労実績（日次）、tmpから既存DBの登録を行う（既存の行は日ごとの値を更新、ないものは追加）
        /// </summary>
        private void UpdateWorkingHistory()
        {
            if (this._objWorkingHistory.Count() == 0)
            {
                return;
            }
            List<int> dateList = Enumerable.Range(1, 31).ToList();

            DataTable tmpRows = this._objDbControl.QuerySelect(ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryByWorkingYearMonthForImportVersion2207(dateList, false)[0]
                : GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryByWorkingYearMonth(dateList, false)[0]);
            string updateSql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.UpdateWorkingHistoryFromTmpByWorkingYearMonthForImportVersion2207(dateList)[0]
                : GetWorkingHistoryInfoSql.UpdateWorkingHistoryFromTmpByWorkingYearMonth(dateList)[0];
            foreach (DataRow row in tmpRows.Rows)
            {
                List<SQLiteParameter> sqlParam = GetKeyParams(row);
                sqlParam.Add(new SQLiteParameter("@workingYearMonth", row["working_year_month"]));
                sqlParam.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"]));
                sqlParam.Add(new SQLiteParameter("@technicianId", row["technician_id"]));
                sqlParam.Add(new SQLiteParameter("@lastName", row["last_name"]));
                sqlParam.Add(new SQLiteParameter("@firstName", row["first_name"]));
                foreach (int i in dateList)
                {
                    // 取込んだ日の入力区分は追加時と同じ '6'
                    sqlParam.Add(new SQLiteParameter(string.Format("@date{0:D2}InputType", i), "6"));
                    sqlParam.Add(new SQLiteParameter(string.Format("@date{0:D2}", i), row[string.Format("date_{0:D2}", i)]));
                }
                sqlParam.Add(new SQLiteParameter("@additionalText01", row["additional_text_01"]));
                sqlParam.Add(new SQLiteParameter("@additionalText02", row["additional_text_02"]));
                sqlParam.Add(new SQLiteParameter("@additionalText03", row["additional_text_03"]));
                this._objDbControl.ExecuteQueryOne(updateSql, sqlParam);
            }

            // 既存にない行を、現在の最大行番号の後ろに追加する
            DataTable maxRow = this._objDbControl.QuerySelect(ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistoryForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistory()[0]);
            long maxRowNumber = 0;
            if (0 < maxRow.Rows.Count)
            {
                long.TryParse(maxRow.Rows[0][0].ToString(), out maxRowNumber);
            }
            this._objDbControl.ExecuteQueryOne(ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.UpdateTmpWorkingHistoryRowNumberForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.UpdateTmpWorkingHistoryRowNumber()[0]);
            this._objDbControl.ExecuteQueryOne(ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.InsertWorkingHistoryFromTmpForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.InsertWorkingHistoryFromTmp()[0],
                new SQLiteParameter[] { new SQLiteParameter("@maxRowNumber", maxRowNumber) });
        }

        /// <summary>
        /// 就労実績（月次）、tmpから既存DBの登録を行う（既存の行は更新、ないものは行番号を振って追加）
        /// </summary>
        private void UpdateWorkingHistoryMonthly()
        {
            DataTable tmpRows = this._objDbControl.QuerySelect(ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryMonthForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.SelectTmpWorkingHistoryMonth()[0]);
            string updateSql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.UpdateWorkingHistoryMonthlyFromTmpForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.UpdateWorkingHistoryMonthlyFromTmp()[0];
            string maxRowSql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistoryMonthlyForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.SelectMaxRowNumberFromWorkingHistoryMonthly()[0];
            string insertSql = ImportVersionDifferent
                ? GetWorkingHistoryInfoSql.InsertWorkingHistoryMonthlyFromTmpForImportVersion2207()[0]
                : GetWorkingHistoryInfoSql.InsertWorkingHistoryMonthlyFromTmp()[0];
            string now = DateTime.Now.ToString("yyyyMMddHHmmss");

            foreach (DataRow row in tmpRows.Rows)
            {
                List<SQLiteParameter> sqlParam = GetKeyParams(row);
                sqlParam.Add(new SQLiteParameter("@workingYearMonthCutoffDate", row["working_year_month_cutoff_date"]));
                sqlParam.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"]));
                sqlParam.Add(new SQLiteParameter("@technicianId", row["technician_id"]));
                sqlParam.Add(new SQLiteParameter("@lastName", row["last_name"]));
                sqlParam.Add(new SQLiteParameter("@firstName", row["first_name"]));
                sqlParam.Add(new SQLiteParameter("@positionCode", row["position_code"]));
                sqlParam.Add(new SQLiteParameter("@inputType", row["input_type"]));
                sqlParam.Add(new SQLiteParameter("@totalStamps", row["total_stamps"]));
                sqlParam.Add(new SQLiteParameter("@adjustmentDays", row["adjustment_days"]));
                sqlParam.Add(new SQLiteParameter("@memo", row["memo"]));
                sqlParam.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", row["ccus_working_history_import_flg"]));
                sqlParam.Add(new SQLiteParameter("@apiSystemItem01", row["api_system_item_01"]));
                sqlParam.Add(new SQLiteParameter("@apiSystemItem02", row["api_system_item_02"]));
                sqlParam.Add(new SQLiteParameter("@additionalText01", row["additional_text_01"]));
                sqlParam.Add(new SQLiteParameter("@additionalText02", row["additional_text_02"]));
                sqlParam.Add(new SQLiteParameter("@additionalText03", row["additional_text_03"]));
                sqlParam.Add(new SQLiteParameter("@updatedAt", row["updated_at"]));
                sqlParam.Add(new SQLiteParameter("@updatedUser", this._objCurrentCond.UserName));

                if (0 < this._objDbControl.ExecuteQueryOne(updateSql, sqlParam))
                {
                    continue;
                }

                // 既存にない行は、同じ施工体系・締め年月日の最大行番号の次で追加する
                DataTable maxRow = this._objDbControl.QuerySelect(maxRowSql, sqlParam);
                long rowNumber = 0;
                if (0 < maxRow.Rows.Count)
                {
                    long.TryParse(maxRow.Rows[0]["row_number"].ToString(), out rowNumber);
                }
                sqlParam.Add(new SQLiteParameter("@rowNumber", rowNumber + 1));
                sqlParam.Add(new SQLiteParameter("@registeredAt", now));
                sqlParam.Add(new SQLiteParameter("@registeredUser", this._objCurrentCond.UserName));
                this._objDbControl.ExecuteQueryOne(insertSql, sqlParam);
            }
        }

        /// <summary>
        /// 施工体系・報告先・報告元のキーのパラメータ
        /// </summary>
        private List<SQLiteParameter> GetKeyParams(DataRow row)
        {
            return new List<SQLiteParameter> {
                new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"]),
                new SQLiteParameter("@branchCode", row["branch_code"]),
                new SQLiteParameter("@constructionCode", row["construction_code"]),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"]),
                new SQLiteParameter("@firstBranchCode", row["first_branch_code"]),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"]),
                new SQLiteParameter("@upperBranchCode", row["upper_branch_code"]),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"]),
                new SQLiteParameter("@ownBranchCode", row["own_branch_code"]),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", row["receiver_kyosai_keiyaku_code"]),
                new SQLiteParameter("@receiverBranchCode", row["receiver_branch_code"]),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"]),
                new SQLiteParameter("@reporterBranchCode", row["reporter_branch_code"]),
            };
        }
        #endregion

        #region 共通
        /// <summary>
        /// 全文実行を行う
        /// </summary>
        private List<int> ExecuteQueriesFromSqlite(List<string> lstSql)
        {
            try
            {
                return this._objDbControl.ExecuteQueries(lstSql);
            }
            catch (Exception err)
            {
                NLogger.Error(err);
                throw;
            }
        }

        /// <summary>
        /// 取込対象のCSVファイル（会社情報・就労実績月別情報）の存在確認を行う
        /// </summary>
        private bool ExistsCsvFile()
        {
            return File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stCompanyFileName))
                && File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stWorkingHistoryMonthly));
        }

        /// <summary>
        /// 数字のみ返す
        /// </summary>
        private string GetNumberString(string stTarget)
        {
            System.Text.RegularExpressions.Regex objRegex_Num = new System.Text.RegularExpressions.Regex("[^0-9]");
            return objRegex_Num.Replace(stTarget ?? string.Empty, "");
        }
        #endregion
    }
}
