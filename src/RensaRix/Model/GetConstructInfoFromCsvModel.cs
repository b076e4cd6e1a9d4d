/*
 * Imports construction data from a password-protected zip of CSV files into a local SQLite
 * database. ExecuteContentConfirm copies and extracts the zip into the temporary directory, runs
 * the tamper check, and reads the company, construction and construction-tree CSVs into lists,
 * rejecting empty or conflicting data. ExecuteFetchTemporaryData writes those lists into temporary
 * tables. ExecuteFetchData then moves the temporary rows into the main tables and flags counts
 * that fall short. ImportVersionDifferent selects which of two parallel sets of lists, mappers and
 * SQL every step uses, so it must stay unchanged across these calls. Methods report numeric status
 * codes, with 0 meaning success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.SQLite;
using NLog;
using ZipFileArchiver;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using System.Windows.Forms;
using System.Data;
using SqliteController;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;

namespace RensaRix.Model
{
    /// <summary>
    /// Each instance keeps the lists read by ExecuteContentConfirm, and the later registration,
    /// update and check methods read those same lists. The later calls therefore only make sense on
    /// the same instance, after a successful content check.
    /// </summary>
    public class GetConstructInfoFromCsvModel : BaseModel
    {
        #region メンバ
        /// <summary>
        /// Stays null until a public method that takes a DbControl stores it. Every private SQL
        /// helper and every check that queries the database goes through this field, so one of
        /// those public methods has to run first.
        /// </summary>
        private DbControl _objDbControl = null;
        /// <summary>
        /// The archiver, CSV reader and tamper checker are built once in the constructor. All three
        /// are bound to the temporary directory of the current condition, which is also where the
        /// zip is copied and extracted.
        /// </summary>
        private readonly ZipFileArchiver.ZipFileArchive _objZipFileArchiver;
        private readonly ManipulateCSV.CsvManipulator _objManipulateCsv;
        private readonly TamperProof.TamperProofer _objTamperProof;
        /// <summary>
        /// GetCsvData replaces these three lists through its out parameters. The registration,
        /// update and comparison steps all read the replaced lists, and the site ID checks read
        /// only their first element.
        /// </summary>
        private List<ManipulateCSV.DataMapper.CompanyInfoCsv> _objCompanyInfo;
        private List<ManipulateCSV.DataMapper.ConstructionInfoCsv> _objConstractorInfo;
        private List<ManipulateCSV.DataMapper.ConstructionTreeCsv> _objConstructionTree;
        /// <summary>
        /// These lists are not created in the constructor. They stay null until the ver2207 branch
        /// of ExecuteContentConfirm fills them, so ver2207 methods called before that would
        /// dereference null.
        /// </summary>
        private List<ManipulateCSV.DataMapper.CompanyInfoCsvForImportVersion2207> _objCompanyInfoForImportVersion2207;
        private List<ManipulateCSV.DataMapper.ConstructionInfoCsvForImportVersion2207> _objConstructionInfoForImportVersion2207;
        private List<ManipulateCSV.DataMapper.ConstructionTreeCsvForImportVersion2207> _objConstructionTreeForImportVersion2207;


        /// <summary>
        /// Supplies the temporary directory used by every file step and the reporting company's
        /// kyosai_keiyaku_code, which the validation rules compare CSV rows against.
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// File names expected inside the extracted zip, resolved against the temporary directory.
        /// The tree file name is used only when the tree CSV is read.
        /// </summary>
        private static string stCompanyFileName = "会社情報.csv";
        private static string stConstractFileName = "工事情報.csv";
        private static string stConstractTree = "工事別施工体系情報.csv";
        private static string stSummaryFileName = "SummaryFile.csv";

        /// <summary>
        /// Static state shared by all instances; reset at the start of each ExecuteFetchData call.
        /// </summary>
        private static bool bIsIncomplete = false;

        /// <summary>
        /// Private codes are returned only as status values from this class. The public constants
        /// below can also be compared by other classes.
        /// </summary>
        private static readonly int iErrorParamAbnormal = 1001;
        private static readonly int iErrorMoreThanOneRecord = 7002;
        private static readonly int iErrorFalseClearWorkSpace = 7004;
        private static readonly int iErrorExistsCsvFile = 7005;
        private static readonly int iErrorContentConfirm = 7006;
        private static readonly int iErrorExistsTargetFile = 7007;
        private static readonly int iErrorNothingData = 7008;
        private static readonly int iErrorFalseCreateTable = 7009;
        private static readonly int iErrorRegistTempTable = 7010;

        /// <summary>
        /// Returned by CheckFetchTemporaryData when the temporary tables yield no usable max_date.
        /// The CSV read methods also return it after an OrderBy count check.
        /// </summary>
        public const int ErrorNothingTargetData = 7013;

        /// <summary>
        /// Set by ExecuteFetchData when any update step affected fewer rows than were read from the
        /// matching CSV.
        /// </summary>
        public const int ErrorInCompleteReflection = 8004;

        /// <summary>
        /// Returned by ExecuteFetchData when an update step returns false, which happens when its
        /// SQL throws.
        /// </summary>
        public const int ErrorUpdateTable = 3998;

        /// <summary>
        /// Returned when a construction row carries the reporting company's code, the fixed
        /// construction code literal and electronic_application_status "Y".
        /// </summary>
        public const int ErrorOwnConstructionIncluded = 7014;

        /// <summary>
        /// Returned by CheckSiteIdDuplication when the database already holds a match for the first
        /// construction row's site ID and construction code.
        /// </summary>
        public const int ErrorSiteIdDuplication = 7015;

        /// <summary>
        /// Returned when any construction-tree row names the reporting company in its
        /// kyosai_keiyaku_code, first_kyosai_keiyaku_code or own_kyosai_keiyaku_code.
        /// </summary>
        public const int ErrorSameKyosaiKeiyakuCode = 7016;

        /// <summary>
        /// Returned by CheckApplicationConstructionCodeExists when the first construction row's
        /// non-empty application_construction_code is found by its query.
        /// </summary>
        public const int ErrorApplicationConstructionCodeExists = 7017;

        /// <summary>
        /// Read only by ExecuteContentConfirm. ExecuteUnzip takes its own path argument instead.
        /// </summary>
        public string TargetZipFilePath
        {
            get; set;
        }

        public string CharCode
        {
            get; set;
        }

        /// <summary>
        /// Used both to extract the zip and for the tamper examination of the summary file.
        /// </summary>
        public string PassWord
        {
            get; set;
        }

        public string SummaryFileName
        {
            // Starts as SummaryFile.csv from the constructor and is passed to ExamineTamper as the
            // file to examine.
            get; set;
        }

        /// <summary>
        /// 取込ファイルのバージョンが異なる(ver2207形式)かどうか
        /// </summary>
        public bool ImportVersionDifferent
        {
            // Must be set before ExecuteContentConfirm. That method fills only the lists of the
            // chosen format, and every later method reads the lists that match the current value.
            get; set;
        }


        #endregion
        #region -- Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isConfirm">ヘッダ行あり</param>
        /// <param name="stTargetFileFullPath"></param>
        public GetConstructInfoFromCsvModel(
            string stTargetFileFullPath
            , string stPassWord
            , string stCharCode
            , bool isConfirm
            , bool bQuoteAllFields = false
            )
        {
            // CsvManipulator receives the encoding, the header-row flag and the quote-all flag.
            // Those settings then govern every CSV read by this instance.
            this._objManipulateCsv = new CsvManipulator(this._objCurrentCond.TemporaryDirectoryPath, stCharCode, isConfirm, bQuoteAllFields);
            this._objZipFileArchiver = new ZipFileArchive(this._objCurrentCond.TemporaryDirectoryPath);
            this._objTamperProof = new TamperProof.TamperProofer(this._objCurrentCond.TemporaryDirectoryPath);

            // Only the current-format lists start empty. Their content is replaced when
            // ExecuteContentConfirm reads the CSVs.
            this._objCompanyInfo = new List<ManipulateCSV.DataMapper.CompanyInfoCsv>();
            this._objConstractorInfo = new List<ManipulateCSV.DataMapper.ConstructionInfoCsv>();
            this._objConstructionTree = new List<ManipulateCSV.DataMapper.ConstructionTreeCsv>();

            this.TargetZipFilePath = stTargetFileFullPath;
            this.PassWord = stPassWord;
            this.CharCode = stCharCode;
            this.SummaryFileName = stSummaryFileName;
            ImportVersionDifferent = false; //falseで初期化しておく
        }
        #endregion

        #region -- Method
        /// <summary>
        /// 取込対象のzipを解凍する
        /// </summary>
        /// <param name="targetFilePath">取込対象のZIPファイルのフルパス</param>
        /// <param name="workSpaceDirectoryPath">解凍先のファイル格納先</param>
        /// <param name="password">解凍パスワード</param>
        /// <param name="charCode">文字コード</param>
        /// <param name="copiedFileFullPath">作業ディレクトリに移したzipファイルのフルパス</param>
        public int ExecuteUnzip(string targetFilePath, string workSpaceDirectoryPath, string password, string charCode, out string copiedFileFullPath)
        {
            // Works only on the paths given as arguments and never touches the instance lists or
            // TargetZipFilePath. It returns 0 on success. copiedFileFullPath stays empty unless
            // the copy step was reached.
            int status = 0;
            copiedFileFullPath = "";
            try
            {
                if (!File.Exists(targetFilePath))
                {
                    // The source is checked before the workspace is cleared, so a missing source
                    // leaves the workspace unchanged.
                    status = iErrorExistsTargetFile;
                    return status;
                }

                // 1.作業ディレクトリ内ファイルを削除
                if (ClearWorkSpace(workSpaceDirectoryPath) == false)
                {
                    // ClearWorkSpace(string) also returns false when the directory does not exist.
                    // The workspace must therefore already exist for the unzip to proceed.
                    status = iErrorFalseClearWorkSpace;
                    return status;
                }

                // 取得対象と同じファイル名で作業ディレクトリに移す
                string fileName = Path.GetFileName(targetFilePath);
                string destinationPath = Path.Combine(workSpaceDirectoryPath, fileName);
                // Overwrites any file of the same name. The copy keeps the source's file name, so
                // copiedFileFullPath is workspace plus that name.
                File.Copy(targetFilePath, destinationPath, true);
                copiedFileFullPath = destinationPath;

                // 2. 指定パスのzipファイルを解凍する
                ZipFileArchive zipArchiver = new ZipFileArchive(workSpaceDirectoryPath);
                // A fresh archiver bound to the workspace is used here instead of the field, which
                // is bound to the temporary directory.
                int returnStatus = zipArchiver.ExecuteExtrace(destinationPath, workSpaceDirectoryPath, password, charCode);

                // status is still 0 here, so any positive extractor code is returned unchanged.
                // Zero or a negative value lets the method finish with 0.
                if (status < returnStatus)
                {
                    status = returnStatus;
                    return status;
                }

            }
            catch (Exception)
            {
                // Every exception, including a failed copy or a locked file, is reported as
                // iErrorContentConfirm without being logged.
                status = iErrorContentConfirm;
                return status;
            }

            return status;
        }

        /// <summary>
        /// 取込対象のzipファイルを削除する
        /// </summary>
        /// <param name="targetFileFullPath">取込対象のファイル格納先</param>
        public int DeleteZip(string targetFileFullPath)
        {
            // Clearing attributes first lets File.Delete remove a read-only file, which would
            // otherwise throw. Any failure is logged and returned as iErrorContentConfirm.
            int status = 0;
            try
            {
                File.SetAttributes(targetFileFullPath, FileAttributes.Normal);
                File.Delete(targetFileFullPath);
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err);
                NLogger.Error(err);
                status = iErrorContentConfirm;
            }


            return status;
        }

        /// <summary>
        /// 指定Csvファイルの読み込み、検証を行う
        /// </summary>
        public int ExecuteContentConfirm(DbControl dbControl)
        {
            // dbControl is stored before anything else because the site ID and application code
            // checks inside the CSV reads query it. The steps run in a fixed order, and the first
            // positive code is returned.
            int status = 0;
            this._objDbControl = dbControl;
            try
            {
                //指定ファイルの有無のチェック、ダメなら終了
                if (File.Exists(TargetZipFilePath) == false)
                {
                    // Checked before clearing the temporary directory, so a missing zip leaves the
                    // previous extraction in place.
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
                // The zip is copied under its own file name into the directory just cleared, and
                // extraction then writes its contents next to the copy.
                File.Copy(TargetZipFilePath,
                    Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, fileName),
                    true
                    );

                // 3. 指定パスのzipファイルを解凍する
                int returnStatus = this._objZipFileArchiver.ExecuteExtrace(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, fileName), this._objCurrentCond.TemporaryDirectoryPath, this.PassWord, this.CharCode);
                // A positive extractor code stops the method before the CSV check. The copied zip
                // is not deleted on this path.
                if (status < returnStatus)
                {
                    status = returnStatus;
                    return status;
                }

                // 取込対象のCSVファイルの有無のチェック
                if (!ExistsCsvFile())
                {
                    // Only the company and construction CSVs are checked here. The tree CSV is
                    // first touched when it is read.
                    status = iErrorExistsCsvFile;
                    return status;
                }

                // 解凍完了次第、zipファイルを削除する
                File.SetAttributes(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, fileName), FileAttributes.Normal);
                // The copied zip is removed only after extraction and the CSV check both succeed.
                // Earlier failures leave it for the next workspace clear.
                File.Delete(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, fileName));

                // 3.データ改ざんファイルの有無のチェック
                //   　→存在する場合、次の処理に行く前に処理を抜ける

                int returnTamperStatus = this._objTamperProof.ExamineTamper(SummaryFileName, CharCode, PassWord);
                // The tamper check runs after extraction and before any CSV is parsed, so a
                // positive result returns with no list replaced.
                if (status < returnTamperStatus)
                {
                    status = returnTamperStatus;
                    return status;
                }

                #region ImportVersionがdifferentならCSV読み込みをこちらで行う
                // This branch returns on its own, so the three current-format reads below never
                // run for ver2207. That also skips the application construction code check, which
                // only GetConstructionData calls.
                if (ImportVersionDifferent)
                {
                    //会社マスタの情報を取得
                    int companyResultStatus = this.GetCompanyInfoDataForImportVersion2207();
                    if (status < companyResultStatus)
                    {
                        status = companyResultStatus;
                        return status;
                    }

                    int constructionResultStatus = this.GetConstructionDataForImportVersion2207();
                    if (status < constructionResultStatus)
                    {
                        status = constructionResultStatus;
                        return status;
                    }

                    int construcitonTreeResultStatus = this.GetConstructionTreeDataForImportVersion2207();
                    if (status < construcitonTreeResultStatus)
                    {
                        status = construcitonTreeResultStatus;
                        return status;
                    }

                    return status;
                }
                #endregion
                // 会社マスタの情報を取得
                int companyResult = this.GetCompanyInfoData();
                // Company, construction and tree are read in this order. A failure stops later
                // reads, so lists from a previous run can remain in later fields.
                if (status < companyResult)
                {
                    status = companyResult;
                    return status;
                }

                // 工事マスタの情報を取得
                int constructionResult = this.GetConstructionData();
                if (status < constructionResult)
                {
                    status = constructionResult;
                    return status;
                }

                // 施工体系の情報を取得
                int constructionTreeResult = this.GetConstructionTreeData();
                if (status < constructionTreeResult)
                {
                    status = constructionTreeResult;
                    return status;
                }
            }
            catch (Exception)
            {
                // Any exception from extraction, file operations, CSV reading or the database
                // checks ends here as iErrorContentConfirm.
                status = iErrorContentConfirm;
                return status;
            }

            return status;
        }

        private int GetCompanyInfoData()
        {
            // Reads the company CSV into _objCompanyInfo. A positive reader code is returned
            // unchanged, and a file with no records gives iErrorNothingData.
            int status = 0;
            // 会社マスタの情報を取得
            int resultError = _objManipulateCsv.GetCsvData
                <ManipulateCSV.DataMapper.CompanyInfoCsv, ManipulateCSV.DataMapper.CompanyInfoMapper>
                (
                stCompanyFileName, out this._objCompanyInfo, false
                );

            if (status < resultError)
            {
                return resultError;
            }

            //取ってきたデータにレコードがなかったらエラー
            if (this._objCompanyInfo.Count() == 0)
            {
                status = iErrorNothingData;
                return status;
            }
            if (this._objCompanyInfo.OrderBy(comp => comp.kyosai_keiyaku_code).Count() == 0)
            {
                status = ErrorNothingTargetData;
                return status;
            }

            return status;
        }

        private int GetConstructionData()
        {
            // Reads the construction CSV, then applies the rules in order: empty file, existing
            // application construction code, duplicated site ID, own construction. The first
            // positive code is returned, so later rules are not evaluated.
            int status = 0;

            // 工事マスタの情報を取得
            int resultError = _objManipulateCsv.GetCsvData
                <ManipulateCSV.DataMapper.ConstructionInfoCsv, ManipulateCSV.DataMapper.ConstructionInfoMapper>
                (
                stConstractFileName, out this._objConstractorInfo, false
                );
            if (status < resultError)
            {
                return resultError;
            }

            //取ってきたデータにレコードがなかったらエラー
            if (this._objConstractorInfo.Count() == 0)
            {
                status = iErrorNothingData;
                return status;
            }

            if (this._objConstractorInfo.OrderBy(comp => comp.kyosai_keiyaku_code).Count() == 0)
            {
                status = ErrorNothingTargetData;
                return status;
            }
            // Checks only the first construction row. The method returns 0 at once when that row's
            // application_construction_code is null or empty.
            status = this.CheckApplicationConstructionCodeExists();
            if (status > 0)
            {
                return status;
            }

            //サイトIDに重複データがあったらとリ込まれないように変更　
            status = this.CheckSiteIdDuplication();

            // A positive code from the site ID check stops the method before the own-construction
            // rule.
            if (status > 0)
            {
                return status;
            }
            // All three conditions must hold on the same row. For example, a row with the
            // reporting code and status "Y" but another construction code passes.
            if (this._objConstractorInfo
                .Where(comp => comp.kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode
                    && comp.construction_code == "00000000000000000000"
                    && comp.electronic_application_status == "Y"
                    )
                .Count() != 0)
            {
                //自分がシステム代理申請人になっている工事は取り込まない

                status = ErrorOwnConstructionIncluded;
                return status;
            }
            return status;
        }

        private int GetConstructionTreeData()
        {
            // Reads the tree CSV and rejects the file when any row carries the reporting company's
            // code in any of three columns. Each column is tested in turn, and all three return
            // the same code.
            int status = 0;
            // 施工体系の情報を取得
            int resultError = _objManipulateCsv.GetCsvData
                <ManipulateCSV.DataMapper.ConstructionTreeCsv, ManipulateCSV.DataMapper.ConstructionTreeMapper>
                (
                stConstractTree, out this._objConstructionTree, false
                );
            if (status < resultError)
            {
                return resultError;
            }

            //取ってきたデータにレコードがなかったらエラー
            if (this._objConstructionTree.Count() == 0)
            {
                status = iErrorNothingData;
                return status;
            }
            // Example: with reporting code R, a row whose own_kyosai_keiyaku_code is R but whose
            // other two codes differ passes this test and the next, and fails the third.
            if (this._objConstructionTree
                .Where(tree => tree.kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                .Count() != 0)
            {
                status = ErrorSameKyosaiKeiyakuCode;
                return status;
            }
            if (this._objConstructionTree
                .Where(tree => tree.first_kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                .Count() != 0)
            {
                status = ErrorSameKyosaiKeiyakuCode;
                return status;
            }
            if (this._objConstructionTree
                .Where(tree => tree.own_kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                .Count() != 0)
            {
                status = ErrorSameKyosaiKeiyakuCode;
                return status;
            }
            return status;
        }

        /// <summary>
        /// 読み込んだCsvデータをTemporaryTableへ登録する
        /// </summary>
        public int ExecuteFetchTemporaryData(DbControl objDbConnect, string reporterKyosaiKeiyakuCode,
            string reporterBranchCode, string reporterKyosaiKeiyakuName)
        {
            // The connection is stored only after the null check, so a null argument leaves any
            // earlier connection in the field. Both branches create the tables first and then
            // register company, construction and tree rows in that order.
            int status = 0;

            if (objDbConnect == null)
            {
                status = iErrorParamAbnormal;
                return status;
            }
            _objDbControl = objDbConnect;

            try
            {
                // All three temporary tables are created before any row is written. A false result
                // from any creation stops the method with iErrorFalseCreateTable.
                if (!CreateTemporaryTable())
                {
                    status = iErrorFalseCreateTable;
                    return status;
                }
                // The ver2207 branch registers from the ver2207 lists and returns here. Those
                // lists must have been filled by ExecuteContentConfirm while the flag was set.
                if (ImportVersionDifferent)
                {
                    #region ver2207
                    //会社マスタの情報をTemporaryTableへ登録
                    if (!RegistTempCompanyInfoForImportVersion2207())
                    {
                        status = iErrorRegistTempTable;
                        return status;
                    }

                    //工事マスタの情報をTemporaryTableへ登録
                    if (!RegistTempConstructionInfoForImportVersion2207())
                    {
                        status = iErrorRegistTempTable;
                        return status;
                    }

                    //施工体系の情報をTemporaryTableへ登録
                    if (!RegistTempConstructionTreeForImportVersion2207())
                    {
                        status = iErrorRegistTempTable;
                        return status;
                    }
                    #endregion

                    return status;
                }
                //会社マスタの情報をTemporaryTableへ登録
                if (!RegistTempCompanyInfo())
                {
                    // Each registration returns true for an empty list and otherwise true or an
                    // exception. Exceptions are rethrown to the caller rather than mapped to a
                    // code.
                    status = iErrorRegistTempTable;
                    return status;
                }

                //工事マスタの情報をTemporaryTableへ登録
                if (!RegistTempConstructionInfo())
                {
                    status = iErrorRegistTempTable;
                    return status;
                }

                //施工体系の情報をTemporaryTableへ登録
                if (!RegistTempConstructionTree())
                {
                    status = iErrorRegistTempTable;
                    return status;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return status;
        }

        /// <summary>
        /// 工事コマンド表がTemporaryDBにあるかチェックする
        /// </summary>
        public long CheckFetchTemporaryData(DbControl objDbConnect)
        {

            // Returns a long that is either iErrorParamAbnormal for a null connection,
            // ErrorNothingTargetData when the max date comes back 0, or the max_date value itself.
            // Callers must tell these apart.
            if (objDbConnect == null)
            {
                return iErrorParamAbnormal;
            }
            _objDbControl = objDbConnect;

            try
            {
                long maxDateTime = GetTemporaryMaxDateData();
                // A zero from GetTemporaryMaxDateData covers no row, an unparsable value, and a
                // positive code from the select helper.
                if (maxDateTime == 0)
                {

                    // 7013:工事情報取込エラー(対象となるデータが存在しません。ファイル内容を確認してください。)
                    return GetConstructInfoFromCsvModel.ErrorNothingTargetData;
                }
                return maxDateTime;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 各Temporary ---> 本体テーブルのデータ取得を行う
        /// </summary>
        public int ExecuteFetchData(DbControl objDbConnect, string reporterKyosaiKeiyakuCode,
            string reporterBranchCode, string reporterKyosaiKeiyakuName)
        {
            // Moves temporary rows into the main tables in the order company, construction, tree.
            // The first step that returns false yields ErrorUpdateTable. Nothing in this method
            // undoes steps that already ran.
            int status = 0;

            if (objDbConnect == null)
            {
                status = iErrorParamAbnormal;
                return status;
            }
            _objDbControl = objDbConnect;

            bIsIncomplete = false;
            try
            {
                // The branch must match the one used when the temporary tables were filled,
                // because the count comparisons read the lists of the same format.
                if (ImportVersionDifferent)
                {
                    //会社マスタの情報を、tmpから既存DBの登録を行う
                    if (!UpdateTmCompanyInfoForImportVersion2207())
                    {
                        status = ErrorUpdateTable;
                        return status;
                    }

                    //工事マスタの情報、tmpから既存DBの登録を行う
                    if (!UpdateTmConstructionForImportVersion2207())
                    {
                        status = ErrorUpdateTable;
                        return status;
                    }

                    //施工体系の情報、tmpから既存DBの登録を行う
                    if (!UpdateConstructionTreeForImportVersion2207(reporterKyosaiKeiyakuCode, reporterBranchCode, reporterKyosaiKeiyakuName))
                    {
                        status = ErrorUpdateTable;
                        return status;
                    }
                }
                else
                {
                    //会社マスタの情報を、tmpから既存DBの登録を行う
                    if (!UpdateTmCompanyInfo())
                    {
                        status = ErrorUpdateTable;
                        return status;
                    }

                    //工事マスタの情報、tmpから既存DBの登録を行う
                    if (!UpdateTmConstruction())
                    {
                        status = ErrorUpdateTable;
                        return status;
                    }

                    //施工体系の情報、tmpから既存DBの登録を行う
                    if (!UpdateConstructionTree(reporterKyosaiKeiyakuCode, reporterBranchCode, reporterKyosaiKeiyakuName))
                    {
                        status = ErrorUpdateTable;
                        return status;
                    }
                }


                // The flag is static, so it is shared by every instance. It is cleared at the
                // start of this method, so 8004 reflects only the steps of this call.
                if (bIsIncomplete)
                {
                    //読み込んだデータ数と実際に更新したデータ数が一致しない場合
                    status = ErrorInCompleteReflection;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return status;
        }

        #region 取得処理
        /// <summary>
        /// 会社マスタの情報、tmpから既存DBの登録を行う
        /// </summary>
        private bool UpdateTmCompanyInfo()
        {
            // The update statements run first and the single insert statement runs last, all in
            // one ExecuteQueries call. Their affected counts are summed and compared with the
            // number of company CSV records.
            bool status = true;

            List<string> insertSql = Sql.GetConstructInfoFromCsvSql.InsertCompanyInfoFromTmp();

            List<string> lstSqlUpdate = Sql.GetConstructInfoFromCsvSql.UpdateTmcompanyInfo();
            // Only the first insert statement is appended, so any further entries in that list are
            // not executed.
            lstSqlUpdate.Add(insertSql[0]);

            List<int> returnInt = new List<int>();
            int affect = 0;

            try
            {
                foreach (int i in ExecuteQueriesFromSqlite(lstSqlUpdate))
                {
                    affect = affect + i;
                }
                // Example: 3 company records, an update touching 1 row and an insert adding 1 row
                // give 2, which is less than 3, so the incomplete flag is set while the method
                // still returns true.
                if (affect < this._objCompanyInfo.Count())
                {
                    //インポート済みだったとか、なにかしらで一部のデータだけ取り込まれた場合
                    bIsIncomplete = true;
                }
            }
            catch (Exception)
            {
                // A database exception turns into false, which ExecuteFetchData reports as
                // ErrorUpdateTable. The exception itself is logged inside
                // ExecuteQueriesFromSqlite.
                status = false;
            }

            return status;
        }

        /// <summary>
        /// 工事マスタの情報、tmpから既存DBの登録を行う
        /// </summary>
        private bool UpdateTmConstruction()
        {
            // Same pattern as the company step: construction update statements then the first
            // insert, with the summed counts compared against the construction CSV record count.
            bool status = true;

            List<string> lstSqlUpdate = Sql.GetConstructInfoFromCsvSql.UpdateConstructionFromTmp();
            List<string> insertSql = Sql.GetConstructInfoFromCsvSql.InsertCostructionFromTmp();
            lstSqlUpdate.Add(insertSql[0]);

            List<int> returnInt = new List<int>();
            int affect = 0;

            try
            {
                foreach (int i in ExecuteQueriesFromSqlite(lstSqlUpdate))
                {
                    affect = affect + i;
                }
                if (affect < this._objConstractorInfo.Count())
                {
                    //インポート済みだったとか、なにかしらで一部のデータだけ取り込まれた場合
                    bIsIncomplete = true;
                }
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// 施工体系の情報、tmpから既存DBの登録を行う
        /// </summary>
        private bool UpdateConstructionTree(string reporterKyosaiKeiyakuCode,
            string reporterBranchCode, string reporterKyosaiKeiyakuName)
        {
            // Only the first update and the first insert statement run, both bound to the same
            // single parameter set. Their affected counts are added and compared with the tree
            // record count.
            bool status = true;

            List<string> lstSqlUpdate = Sql.GetConstructInfoFromCsvSql.UpdateConstructiontreeFromTmp();
            List<string> insertSql = Sql.GetConstructInfoFromCsvSql.InsertConstructiontreeFromTmp();


            int affect = 0;

            //データが1アイテムしかないはずなので、先頭データで判定する
            string firstKeiyakuCode = this._objConstructionTree[0].kyosai_keiyaku_code + "," + this._objConstructionTree[0].branch_code;
            string selfKeiyakuCode = this._objConstructionTree[0].first_kyosai_keiyaku_code + "," + this._objConstructionTree[0].first_branch_code;
            bool isFirst = false;
            // The comma keeps codes from merging. Code A1 with branch 01 gives "A1,01" and code A
            // with branch 101 gives "A,101", which stay unequal, whereas plain concatenation would
            // make both A101.
            if (firstKeiyakuCode == selfKeiyakuCode)
            {
                isFirst = true;
            }

            List<SQLiteParameter[]> whereParams = new List<SQLiteParameter[]>();
            // Both statements receive this one parameter array. is_first is bound as a bool, and
            // the reporter's code, branch and name come from ExecuteFetchData's arguments.
            SQLiteParameter[] bindJyokenChange = new SQLiteParameter[] {
                    new SQLiteParameter("@is_first", isFirst),
                    new SQLiteParameter("@own_kyosai_keiyaku_code", reporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@own_branch_code", reporterBranchCode),
                    new SQLiteParameter("@own_kyosai_keiyaku_name", reporterKyosaiKeiyakuName),
                };

            whereParams.Add(bindJyokenChange);

            int affect2 = 0;
            try
            {
                // The [0] reads above run outside this try, so an empty tree list throws out of
                // the method. The content check rejects an empty tree CSV with iErrorNothingData
                // before this point.
                ExecuteSqlFromSqlite(lstSqlUpdate[0], whereParams, out affect2);
                affect = affect + affect2;
                ExecuteSqlFromSqlite(insertSql[0], whereParams, out affect2);
                affect = affect + affect2;
                if (affect < this._objConstructionTree.Count())
                {
                    //インポート済みだったとか、なにかしらで一部のデータだけ取り込まれた場合
                    bIsIncomplete = true;
                }
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }

        private bool RegistTempCompanyInfo()
        {
            // Rows are sorted by kyosai_keiyaku_code before being bound, so they are written in
            // that order. An empty list returns true without running any SQL.
            List<CompanyInfoCsv> objCompanyInfoSorted = new List<CompanyInfoCsv>();
            objCompanyInfoSorted = this._objCompanyInfo.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();

            if (objCompanyInfoSorted.Count() == 0)
            {
                return true;
            }
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            // One timestamp is taken before the loop, so every row of this call gets the same
            // 14-digit imported_at value in year-month-day-hour-minute-second order.
            DateTime nowTime = DateTime.Now;
            string strNowTime = nowTime.ToString("yyyyMMddHHmmss");

            foreach (CompanyInfoCsv companyInfo in objCompanyInfoSorted)
            {
                // Key and updated_at values are bound a second time under the names suffixed 2,
                // letting the statement refer to them again. Date fields pass through
                // GetNumberString, which throws on a null value.
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                        new SQLiteParameter("@kyosai_keiyaku_code", companyInfo.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code", companyInfo.branch_code),
                        new SQLiteParameter("@corporate_number", companyInfo.corporate_number),
                        new SQLiteParameter("@data_type", companyInfo.data_type),
                        new SQLiteParameter("@company_type", companyInfo.company_type),
                        new SQLiteParameter("@kyosai_keiyaku_name", ApplicationCommon.RemoveLF(companyInfo.kyosai_keiyaku_name)),
                        new SQLiteParameter("@post_code", companyInfo.post_code),
                        new SQLiteParameter("@prefecture", companyInfo.prefecture),
                        new SQLiteParameter("@address_1",companyInfo.address_1),
                        new SQLiteParameter("@address_2", companyInfo.address_2),
                        new SQLiteParameter("@address_3", companyInfo.address_3),
                        new SQLiteParameter("@tel", companyInfo.tel),
                        new SQLiteParameter("@fax", companyInfo.fax),
                        new SQLiteParameter("@contact_mail_address", companyInfo.contact_mail_address),
                        new SQLiteParameter("@contact_department", ApplicationCommon.RemoveLF(companyInfo.contact_department)),
                        new SQLiteParameter("@contact_position", ApplicationCommon.RemoveLF(companyInfo.contact_position)),
                        new SQLiteParameter("@contact_person_name", ApplicationCommon.RemoveLF(companyInfo.contact_person_name)),
                        new SQLiteParameter("@cutoff_date", companyInfo.cutoff_date),
                        new SQLiteParameter("@cutoff_date_month_type", companyInfo.cutoff_date_month_type),
                        new SQLiteParameter("@branch_business_code", companyInfo.branch_business_code),
                        new SQLiteParameter("@ccus_company_id", companyInfo.ccus_company_id),
                        new SQLiteParameter("@imported_at", strNowTime),
                        new SQLiteParameter("@registered_at", GetNumberString(companyInfo.registered_at)),
                        new SQLiteParameter("@updated_at", GetNumberString(companyInfo.updated_at)),
                        new SQLiteParameter("@kyosai_keiyaku_code2", companyInfo.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code2", companyInfo.branch_code),
                        new SQLiteParameter("@updated_at2", GetNumberString(companyInfo.updated_at)),
                    };
                lstSqlParams.Add(sqlParam);
            }
            // The statement runs once per parameter array in lstSqlParams. The affected count is
            // discarded, so the result is true or an exception.
            List<string> sql1 = Sql.GetConstructInfoFromCsvSql.ReplaceTmpCompany();
            return ExecuteSqlFromSqlite(sql1[0], lstSqlParams);
        }

        private bool RegistTempConstructionInfo()
        {
            // Same shape as the company registration: rows sorted by code, one shared imported_at
            // value, and an early true for an empty list.
            List<ConstructionInfoCsv> objConstructionInfoSorted = new List<ConstructionInfoCsv>();
            objConstructionInfoSorted = this._objConstractorInfo.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();
            if (objConstructionInfoSorted.Count() == 0)
            {
                return true;
            }
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            DateTime nowTime = DateTime.Now;
            string strNowTime = nowTime.ToString("yyyyMMddHHmmss");

            foreach (ConstructionInfoCsv constructionInfo in objConstructionInfoSorted)
            {
                // This current-format set binds application_construction_code. The ver2207 set
                // omits it, so the two replace statements need different columns.
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                        new SQLiteParameter("@kyosai_keiyaku_code", constructionInfo.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code", constructionInfo.branch_code),
                        new SQLiteParameter("@construction_code", constructionInfo.construction_code),
                        new SQLiteParameter("@kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionInfo.kyosai_keiyaku_name)),
                        new SQLiteParameter("@construction_name", constructionInfo.construction_name),
                        new SQLiteParameter("@data_type", constructionInfo.data_type),
                        new SQLiteParameter("@report_type", constructionInfo.report_type),
                        new SQLiteParameter("@application_construction_code", constructionInfo.application_construction_code),
                        new SQLiteParameter("@business_code", constructionInfo.business_code),
                        new SQLiteParameter("@owner_name",constructionInfo.owner_name),
                        new SQLiteParameter("@contractor_name", constructionInfo.contractor_name),
                        new SQLiteParameter("@construction_starting_date", constructionInfo.construction_starting_date),
                        new SQLiteParameter("@construction_completion_date", constructionInfo.construction_completion_date),
                        new SQLiteParameter("@contractor_type", constructionInfo.contractor_type),
                        new SQLiteParameter("@cutoff_date", constructionInfo.cutoff_date),
                        new SQLiteParameter("@cutoff_date_month_type", constructionInfo.cutoff_date_month_type),
                        new SQLiteParameter("@company_name_alias", ApplicationCommon.RemoveLF(constructionInfo.company_name_alias)),
                        new SQLiteParameter("@post_code", ApplicationCommon.RemoveLF(constructionInfo.post_code)),
                        new SQLiteParameter("@prefecture", constructionInfo.prefecture),
                        new SQLiteParameter("@address_1", ApplicationCommon.RemoveLF(constructionInfo.address_1)),
                        new SQLiteParameter("@address_2", ApplicationCommon.RemoveLF(constructionInfo.address_2)),
                        new SQLiteParameter("@address_3", ApplicationCommon.RemoveLF(constructionInfo.address_3)),
                        new SQLiteParameter("@tel", constructionInfo.tel),
                        new SQLiteParameter("@fax", constructionInfo.fax),
                        new SQLiteParameter("@contact_mail_address", constructionInfo.contact_mail_address),
                        new SQLiteParameter("@contact_department", ApplicationCommon.RemoveLF(constructionInfo.contact_department)),
                        new SQLiteParameter("@contact_position", ApplicationCommon.RemoveLF(constructionInfo.contact_position)),
                        new SQLiteParameter("@contact_person_name", ApplicationCommon.RemoveLF(constructionInfo.contact_person_name)),
                        new SQLiteParameter("@additional_text_01", constructionInfo.additional_text_01),
                        new SQLiteParameter("@additional_text_02", constructionInfo.additional_text_02),
                        new SQLiteParameter("@additional_text_03", constructionInfo.additional_text_03),
                        new SQLiteParameter("@construction_status", constructionInfo.construction_status),
                        new SQLiteParameter("@electronic_application_status", constructionInfo.electronic_application_status),
                        new SQLiteParameter("@site_id", constructionInfo.site_id),
                        new SQLiteParameter("@site_id_sub_number", constructionInfo.site_id_sub_number),
                        new SQLiteParameter("@jv_name", ApplicationCommon.RemoveLF(constructionInfo.jv_name)),
                        new SQLiteParameter("@jv_status", constructionInfo.jv_status),
                        new SQLiteParameter("@designated_format_import_status", constructionInfo.designated_format_import_status),
                        new SQLiteParameter("@prime_first_batch_csv_import_status", constructionInfo.prime_first_batch_csv_import_status),
                        new SQLiteParameter("@imported_at", strNowTime),
                        new SQLiteParameter("@registered_at", GetNumberString(constructionInfo.registered_at)),
                        new SQLiteParameter("@updated_at", GetNumberString(constructionInfo.updated_at)),
                    };

                lstSqlParams.Add(sqlParam);
            }
            List<string> sql2 = Sql.GetConstructInfoFromCsvSql.ReplaceTmpConstruction();

            return ExecuteSqlFromSqlite(sql2[0], lstSqlParams);
        }

        private bool RegistTempConstructionTree()
        {
            // Same shape as the other registrations: sorted by kyosai_keiyaku_code, one
            // imported_at value, and true for an empty list. The names, remarks and additional
            // text fields are passed through RemoveLF.
            List<ConstructionTreeCsv> objConstructionTreeSorted = new List<ConstructionTreeCsv>();
            objConstructionTreeSorted = this._objConstructionTree.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();
            if (objConstructionTreeSorted.Count() == 0)
            {
                return true;
            }
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            DateTime nowTime = DateTime.Now;
            string strNowTime = nowTime.ToString("yyyyMMddHHmmss");
            foreach (ConstructionTreeCsv constructionTree in objConstructionTreeSorted)
            {
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                        new SQLiteParameter("@kyosai_keiyaku_code", constructionTree.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code", constructionTree.branch_code),
                        new SQLiteParameter("@construction_code", constructionTree.construction_code),
                        new SQLiteParameter("@first_kyosai_keiyaku_code", constructionTree.first_kyosai_keiyaku_code),
                        new SQLiteParameter("@first_branch_code", constructionTree.first_branch_code),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code", constructionTree.upper_kyosai_keiyaku_code),
                        new SQLiteParameter("@upper_branch_code", constructionTree.upper_branch_code),
                        new SQLiteParameter("@own_kyosai_keiyaku_code", constructionTree.own_kyosai_keiyaku_code),
                        new SQLiteParameter("@own_branch_code", constructionTree.own_branch_code),
                        new SQLiteParameter("@first_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionTree.first_kyosai_keiyaku_name)),
                        new SQLiteParameter("@upper_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionTree.upper_kyosai_keiyaku_name)),
                        new SQLiteParameter("@own_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionTree.own_kyosai_keiyaku_name)),
                        new SQLiteParameter("@remarks_to_receptor", ApplicationCommon.RemoveLF(constructionTree.remarks_to_receptor)),
                        new SQLiteParameter("@reference_number_01", constructionTree.reference_number_01),
                        new SQLiteParameter("@reference_number_02", constructionTree.reference_number_02),
                        new SQLiteParameter("@reference_number_03", constructionTree.reference_number_03),
                        new SQLiteParameter("@additional_text_01", ApplicationCommon.RemoveLF(constructionTree.additional_text_01)),
                        new SQLiteParameter("@additional_text_02", ApplicationCommon.RemoveLF(constructionTree.additional_text_02)),
                        new SQLiteParameter("@additional_text_03", ApplicationCommon.RemoveLF(constructionTree.additional_text_03)),
                        new SQLiteParameter("@created_kyosai_keiyaku_code", constructionTree.created_kyosai_keiyaku_code),
                        new SQLiteParameter("@created_branch_code", constructionTree.created_branch_code),
                        new SQLiteParameter("@imported_at", strNowTime),
                        new SQLiteParameter("@registered_at", GetNumberString(constructionTree.registered_at)),
                        new SQLiteParameter("@updated_at", GetNumberString(constructionTree.updated_at)),
                    };
                lstSqlParams.Add(sqlParam);
            }
            List<string> sql = Sql.GetConstructInfoFromCsvSql.ReplaceTmpConstructiontree();

            return ExecuteSqlFromSqlite(sql[0], lstSqlParams);
        }

        /// <summary>
        /// Tmp取り込み用テーブルから、実行年月を元にしたMaxUpdateを取得
        /// </summary>
        private long GetTemporaryMaxDateData()
        {
            // Returns 0 when the select helper reports a positive code, when no row comes back, or
            // when max_date does not parse as a long. Otherwise it returns the parsed value.
            long maxDate = 0;

            SQLiteParameter[] lstSqlParams;
            List<string> lstSql;
            DataTable objData;
            int iRecCount;
            try
            {
                lstSqlParams = new SQLiteParameter[] { };
                lstSql = Sql.GetConstructInfoFromCsvSql.SelectMaxUpdateFromTemporaryInfo();

                iRecCount = this.GetDataFromSqlite(lstSql[0], lstSqlParams, out objData);

                // GetDataFromSqlite returns 0 on success and iErrorMoreThanOneRecord on a
                // non-SQLite failure. A positive value therefore maps to 0 here.
                if (0 < iRecCount)
                {
                    return maxDate;
                }

                if (objData.Rows.Count == 0)
                {
                    return maxDate;
                }

                long maxday = 0;

                long longDay;
                // Only the first row's max_date is read. A DBNull value turns into an empty
                // string, fails the parse and leaves 0.
                if (long.TryParse(objData.Rows[0]["max_date"].ToString(), out longDay))
                {
                    maxday = long.Parse(objData.Rows[0]["max_date"].ToString());
                }
                return maxday;
            }
            catch (System.Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// 取込用のTemporaryTableを作成する
        /// </summary>
        private bool CreateTemporaryTable()
        {
            // Creates the company, construction and tree temporary tables in that order. The first
            // false result returns false, so later tables are not created.
            bool status = true;
            List<string> sql1 = Sql.GetConstructInfoFromCsvSql.GetCreateTmptmcompany();

            if (!this.ExecuteCreateTableSqlFromSqlite(sql1[0])) { return false; };

            List<string> sql2 = Sql.GetConstructInfoFromCsvSql.GetCreateTmptmconstruction();

            if (!this.ExecuteCreateTableSqlFromSqlite(sql2[0])) { return false; };

            List<string> sql3 = Sql.GetConstructInfoFromCsvSql.GetCreateTmptrconstructiontree();

            if (!this.ExecuteCreateTableSqlFromSqlite(sql3[0])) { return false; };

            return status;

        }


        /// <summary>
        /// TemporaryDBから、Select文実行を行う
        /// </summary>
        private int GetDataFromSqlite(string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            // QuerySelectOne's result replaces the empty table. SQLite errors are logged with the
            // SQL and rethrown, while any other exception is logged and reported as
            // iErrorMoreThanOneRecord.
            int iRet = 0;
            objDataTable = new DataTable();
            try
            {
                objDataTable = this._objDbControl.QuerySelectOne(stSql, lstParams.ToArray());
                return iRet;
            }
            catch (SQLiteException err)
            {
                NLogger.Error(stSql);
                NLogger.Error(err);
                throw;
            }
            catch (Exception err)
            {
                // 取得に失敗した場合は、システムエラーで終了する
                NLogger.Error(stSql);
                NLogger.Error(err);
                // The empty DataTable from before the try remains in the out parameter, so callers
                // can still read Rows safely.
                iRet = iErrorMoreThanOneRecord;
                return iRet;
            }
        }

        /// <summary>
        /// create 発行用
        /// TemporaryDBに対して、SQL文実行を行う
        /// </summary>
        private bool ExecuteCreateTableSqlFromSqlite(string stSql)
        {
            bool status = true;
            try
            {
                // A positive affected count is treated as failure and 0 or less as success.
                // Exceptions are logged with the SQL and rethrown.
                int iAffect = this._objDbControl.ExecuteQueryOne(stSql);

                // 影響行数が0以下ならTrue
                if (0 < iAffect)
                {
                    status = false;
                }

                return status;
            }
            catch (Exception err)
            {
                NLogger.Error(stSql);
                NLogger.Error(err);
                throw;
            }
        }

        /// <summary>
        /// TemporaryDBに対して、SQL文実行を行う
        /// </summary>
        private bool ExecuteSqlFromSqlite(string stSql, List<SQLiteParameter[]> lstSqlParam)
        {
            // Runs the statement for the given parameter list and ignores the affected count. It
            // returns true or throws after logging the SQL.
            bool status = true;
            try
            {
                int iAffect = this._objDbControl.ExecuteQuery(stSql, lstSqlParam);

                return status;
            }
            catch (Exception err)
            {
                NLogger.Error(stSql);
                NLogger.Error(err);
                throw;
            }
        }

        private bool ExecuteSqlFromSqlite(string stSql, List<SQLiteParameter[]> lstSqlParam, out int iAffect)
        {
            // Same as the overload above, but also hands back the affected count. iAffect stays 0
            // when the call throws.
            bool status = true;
            iAffect = 0;
            try
            {
                int returnAffect = this._objDbControl.ExecuteQuery(stSql, lstSqlParam);
                iAffect = returnAffect;
                return status;
            }
            catch (Exception err)
            {
                NLogger.Error(stSql);
                NLogger.Error(err);
                throw;
            }
        }


        /// <summary>
        /// TemporaryDBに対して、全文実行を行う
        /// </summary>
        private List<int> ExecuteQueriesFromSqlite(List<string> lstSqlParam)
        {
            // Runs all the statements in one ExecuteQueries call and returns its list of affected
            // counts, which the update steps sum. Failures are logged and rethrown.
            List<int> lstAffect = new List<int>();
            try
            {
                lstAffect = this._objDbControl.ExecuteQueries(lstSqlParam);

                return lstAffect;
            }
            catch (Exception err)
            {
                NLogger.Error(err);
                throw;
            }
        }

        /// <summary>
        /// 指定されたCSVファイルの存在確認を行う
        /// </summary>
        private bool ExistsCsvFile()
        {
            try
            {
                // Both files must exist in the temporary directory. Any exception from the path or
                // file checks counts as absent.
                bool iRet = false;
                if (File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stCompanyFileName))
                    && File.Exists(Path.Combine(this._objCurrentCond.TemporaryDirectoryPath, stConstractFileName))
                    )
                {
                    iRet = true;
                    return iRet;
                }
                return iRet;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 指定されたフォルダ内のファイルを削除する
        /// </summary>
        private bool ClearWorkSpace(string workSpaceDirectoryPath)
        {
            // Returns true only when the directory exists and every top-level file was deleted.
            // Subdirectories are left as they are.
            bool status = false;
            try
            {
                if (Directory.Exists(workSpaceDirectoryPath))
                {
                    string[] deleteFilePaths = Directory.GetFiles(workSpaceDirectoryPath);
                    foreach (string filePath in deleteFilePaths)
                    {
                        // Resets attributes so read-only files can be deleted. A failure partway
                        // leaves the remaining files and returns false.
                        File.SetAttributes(filePath, FileAttributes.Normal);
                        File.Delete(filePath);
                    }
                    status = true;
                }
            }
            catch (Exception)
            {
                //削除失敗時はFalseを返す
                return status;
            }

            return status;
        }

        /// <summary>
        /// 数字のみ返す
        /// </summary>
        private string GetNumberString(string stTarget)
        {
            // Strips every character that is not an ASCII digit. For example, "12:34:56" becomes
            // "123456" and "A-1 2" becomes "12". A null argument makes Regex.Replace throw
            // ArgumentNullException.
            System.Text.RegularExpressions.Regex objRegex_Num = new System.Text.RegularExpressions.Regex("[^0-9]");
            return objRegex_Num.Replace(stTarget, "");
        }

        /// <summary>
        /// サイトIDに重複がある場合エラー
        /// </summary>
        /// <returns>0:重複なし、重複ありの場合はエラーコード</returns>
        private int CheckSiteIdDuplication()
        {
            // Checks only the first construction row of the current format's list. That list must
            // be non-empty and _objDbControl must be set, both of which ExecuteContentConfirm
            // ensures before calling this method.
            var status = 0;
            string constructionCode = string.Empty;
            string siteId = string.Empty;

            if (this.ImportVersionDifferent)
            {
                ConstructionInfoCsvForImportVersion2207 objCsvValue = _objConstructionInfoForImportVersion2207[0];
                constructionCode = objCsvValue.construction_code;
                siteId = objCsvValue.site_id;
            }
            else
            {
                ConstructionInfoCsv objCsvValue = _objConstractorInfo[0];
                constructionCode = objCsvValue.construction_code;
                siteId = objCsvValue.site_id;
            }

            // string.Empty.Equals(null) is false, so a null site ID still goes on to the query.
            if (string.Empty.Equals(siteId))
            {
                //空は重複チェックの対象外
                return status;
            }
            //Key項目を元にSqliteの検索処理を呼び出し
            List<SQLiteParameter> psqSearchData = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@siteId", siteId)
            };
            List<SQLiteParameter> sqlParams = psqSearchData;
            string sql = Sql.GetConstructInfoFromCsvSql.GetSqlSelectTmConstructionBySiteId();

            // Any returned row counts as a duplicate. The match itself is defined by the SQL that
            // receives constructionCode and siteId.
            if (this._objDbControl.QuerySelect(sql, sqlParams.ToArray()).Rows.Count > 0)
            {
                status = ErrorSiteIdDuplication;   // サイトIDに重複あり
            }
            return status;
        }
        #endregion

        /// <summary>
        /// サイトIDが変更されていないかチェックする
        /// </summary>
        /// <returns>既存サイトIDが空または同じ場合True</returns>
        public bool CHeckSiteIdDefference(DbControl dbControl)
        {
            // Uses the connection passed in, not the stored one. It returns false only when the
            // stored construction row has a non-empty site_id that differs from the CSV's first
            // row.
            bool boolResult = false;

            string kyosaiKeiyakuCode = string.Empty;
            string branchCode = string.Empty;
            string constructionCode = string.Empty;
            string siteId = string.Empty;

            if (this.ImportVersionDifferent)
            {
                //工事マスタ情報
                ConstructionInfoCsvForImportVersion2207 objCsvConstructionInfo = this._objConstructionInfoForImportVersion2207[0];

                kyosaiKeiyakuCode = objCsvConstructionInfo.kyosai_keiyaku_code;
                branchCode = objCsvConstructionInfo.branch_code;
                constructionCode = objCsvConstructionInfo.construction_code;
                siteId = objCsvConstructionInfo.site_id;
            }
            else
            {
                //工事マスタ情報
                ConstructionInfoCsv objCsvConstructionInfo = this._objConstractorInfo[0];

                kyosaiKeiyakuCode = objCsvConstructionInfo.kyosai_keiyaku_code;
                branchCode = objCsvConstructionInfo.branch_code;
                constructionCode = objCsvConstructionInfo.construction_code;
                siteId = objCsvConstructionInfo.site_id;
            }


            //Key項目を元にSqliteの検索処理を呼び出し
            List<SQLiteParameter> psqSearchData = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
            };
            List<SQLiteParameter> sqlParams = psqSearchData;
            string sql = Sql.GetConstructInfoFromCsvSql.GetSqlSelectTmConstructionByConstructionCode();

            // Looks up the stored construction by code, branch and construction code taken from
            // the first CSV row, and reads only the first result row.
            DataTable constructionInfo = dbControl.QuerySelect(sql, sqlParams.ToArray());

            if (constructionInfo.Rows.Count > 0)
            {
                DataRow constructionRow = constructionInfo.Rows[0];

                // Example: stored S1 with CSV S2 gives false. Stored DBNull or empty gives true,
                // and stored S1 with CSV S1 also gives true.
                if (string.Empty.Equals(BrisaTra.Util.DbNullToStringEmpty(constructionRow["site_id"])))
                {
                    //既存サイトIDが空
                    boolResult = true;
                }
                else if (siteId.Equals(BrisaTra.Util.DbNullToStringEmpty(constructionRow["site_id"])))
                {
                    //既存サイトIDと同じ
                    boolResult = true;
                }
            }
            else
            {
                //ここにくることはないはず
                boolResult = true; // サイトIDに重複なしアラートを表示させないように、Trueを返す。
            }
            return boolResult;
        }

        /// <summary>
        /// 月次就労履歴の入力区分を更新する
        /// </summary>
        public void UpdateTrWorkingHistoryMonthly(DbControl dbControl, HashMap map)
        {

            // Keys come from the first construction row of the current format, and updated_user
            // comes from the map. The update runs through the stored connection, so an earlier
            // method must have set it.
            string kyosaiKeiyakuCode = string.Empty;
            string branchCode = string.Empty;
            string constructionCode = string.Empty;

            if (this.ImportVersionDifferent)
            {
                //工事情報
                ConstructionInfoCsvForImportVersion2207 objCsvConstructionInfo = _objConstructionInfoForImportVersion2207[0];

                kyosaiKeiyakuCode = objCsvConstructionInfo.kyosai_keiyaku_code;
                branchCode = objCsvConstructionInfo.branch_code;
                constructionCode = objCsvConstructionInfo.construction_code;
            }
            else
            {
                //工事情報
                ConstructionInfoCsv objCsvConstructionInfo = _objConstractorInfo[0];

                kyosaiKeiyakuCode = objCsvConstructionInfo.kyosai_keiyaku_code;
                branchCode = objCsvConstructionInfo.branch_code;
                constructionCode = objCsvConstructionInfo.construction_code;
            }

            //Key項目を元にSqliteのUpdate処理を呼び出し
            List<SQLiteParameter> psqlSearchData = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@updateduser", map.Get("updated_user"))
            };
            List<SQLiteParameter> sqlParams = psqlSearchData;
            string sql = Sql.GetConstructInfoFromCsvSql.GetSqlUpdateTrWorkingHistoryMonthlyInputType();
            // The affected count is not checked, and exceptions propagate to the caller.
            this._objDbControl.ExecuteQuery(sql, sqlParams.ToArray());
        }

        #region ver2207プロパティ、メソッド
        /// <summary>
        /// 会社マスタの情報を取得ver2207
        /// </summary>
        private int GetCompanyInfoDataForImportVersion2207()
        {
            // Reads the company CSV with the ver2207 mapper into the ver2207 list. The return
            // codes follow the same rules as GetCompanyInfoData.
            int status = 0;
            // 会社マスタの情報を取得
            int resultError = _objManipulateCsv.GetCsvData
                <CompanyInfoCsvForImportVersion2207, CompanyInfoMapperForImportVersion2207>
                (
                stCompanyFileName, out this._objCompanyInfoForImportVersion2207, false
                );


            if (status < resultError)
            {
                return resultError;
            }

            //取ってきたデータにレコードがなかったらエラー
            if (this._objCompanyInfoForImportVersion2207.Count() == 0)
            {
                status = iErrorNothingData;
                return status;
            }
            if (this._objCompanyInfoForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code).Count() == 0)
            {
                status = ErrorNothingTargetData;
                return status;
            }

            return status;
        }

        /// <summary>
        /// 工事マスタ情報を取得ver2207
        /// </summary>
        private int GetConstructionDataForImportVersion2207()
        {
            // Unlike the current-format read, this sequence has no application construction code
            // check. It goes from the empty checks straight to the site ID and own-construction
            // rules.
            int status = 0;

            // 工事マスタの情報を取得
            int resultError = _objManipulateCsv.GetCsvData
                <ConstructionInfoCsvForImportVersion2207, ConstructionInfoMapperForImportVersion2207>
                (
                stConstractFileName, out this._objConstructionInfoForImportVersion2207, false
                );
            if (status < resultError)
            {
                return resultError;
            }

            //取ってきたデータにレコードがなかったらエラー
            if (this._objConstructionInfoForImportVersion2207.Count() == 0)
            {
                status = iErrorNothingData;
                return status;
            }

            if (this._objConstructionInfoForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code).Count() == 0)
            {
                status = ErrorNothingTargetData;
                return status;
            }

            //サイトIDに重複データがあったらとリ込まれないように変更　
            status = this.CheckSiteIdDuplication();

            if (status > 0)
            {
                return status;
            }
            if (this._objConstructionInfoForImportVersion2207
                .Where
                (comp => comp.kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode
                    && comp.construction_code == "00000000000000000000"
                    && comp.electronic_application_status == "Y"
                    )
                .Count() != 0)
            {
                //自分がシステム代理申請人になっている工事は取り込まない

                status = ErrorOwnConstructionIncluded;
                return status;
            }
            return status;
        }

        /// <summary>
        /// 施工体系の情報を取得ver2207
        /// </summary>
        private int GetConstructionTreeDataForImportVersion2207()
        {
            // Applies the same three reporting-code column checks as GetConstructionTreeData, on
            // the ver2207 tree list.
            int status = 0;
            // 施工体系の情報を取得
            int resultError = _objManipulateCsv.GetCsvData
                <ConstructionTreeCsvForImportVersion2207, ConstructionTreeMapperForImportVersion2207>
                (
                stConstractTree, out this._objConstructionTreeForImportVersion2207, false
                );
            if (status < resultError)
            {
                return resultError;
            }

            //取ってきたデータにレコードがなかったらエラー
            if (this._objConstructionTreeForImportVersion2207.Count() == 0)
            {
                status = iErrorNothingData;
                return status;
            }
            if (this._objConstructionTreeForImportVersion2207
                .Where(tree => tree.kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                .Count() != 0)
            {
                //自分の共済契約コードと同じデータが含まれているのはエラー
                status = ErrorSameKyosaiKeiyakuCode;
                return status;
            }
            if (this._objConstructionTreeForImportVersion2207
                .Where(tree => tree.first_kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                .Count() != 0)
            {
                //自分の共済契約コードと同じデータが含まれているのはエラー
                status = ErrorSameKyosaiKeiyakuCode;
                return status;
            }
            if (this._objConstructionTreeForImportVersion2207
                .Where(tree => tree.own_kyosai_keiyaku_code == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                .Count() != 0)
            {
                //自分の共済契約コードと同じデータが含まれているのはエラー
                status = ErrorSameKyosaiKeiyakuCode;
                return status;
            }
            return status;
        }

        /// <summary>
        /// TempTable登録ver2207
        /// </summary>
        private bool RegistTempCompanyInfoForImportVersion2207()
        {
            // Binds the same parameter names as the current-format company registration but
            // executes the ver2207 replace statement.
            List<CompanyInfoCsvForImportVersion2207> objCompanyInfoSorted = new List<CompanyInfoCsvForImportVersion2207>();
            objCompanyInfoSorted = this._objCompanyInfoForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();
            if (objCompanyInfoSorted.Count() == 0)
            {
                return true;
            }
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            DateTime nowTime = DateTime.Now;
            string strNowTime = nowTime.ToString("yyyyMMddHHmmss");

            foreach (CompanyInfoCsvForImportVersion2207 companyInfo in objCompanyInfoSorted)
            {
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                        new SQLiteParameter("@kyosai_keiyaku_code", companyInfo.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code", companyInfo.branch_code),
                        new SQLiteParameter("@corporate_number", companyInfo.corporate_number),
                        new SQLiteParameter("@data_type", companyInfo.data_type),
                        new SQLiteParameter("@company_type", companyInfo.company_type),
                        new SQLiteParameter("@kyosai_keiyaku_name", ApplicationCommon.RemoveLF(companyInfo.kyosai_keiyaku_name)),
                        new SQLiteParameter("@post_code", companyInfo.post_code),
                        new SQLiteParameter("@prefecture", companyInfo.prefecture),
                        new SQLiteParameter("@address_1",companyInfo.address_1),
                        new SQLiteParameter("@address_2", companyInfo.address_2),
                        new SQLiteParameter("@address_3", companyInfo.address_3),
                        new SQLiteParameter("@tel", companyInfo.tel),
                        new SQLiteParameter("@fax", companyInfo.fax),
                        new SQLiteParameter("@contact_mail_address", companyInfo.contact_mail_address),
                        new SQLiteParameter("@contact_department", ApplicationCommon.RemoveLF(companyInfo.contact_department)),
                        new SQLiteParameter("@contact_position", ApplicationCommon.RemoveLF(companyInfo.contact_position)),
                        new SQLiteParameter("@contact_person_name", ApplicationCommon.RemoveLF(companyInfo.contact_person_name)),
                        new SQLiteParameter("@cutoff_date", companyInfo.cutoff_date),
                        new SQLiteParameter("@cutoff_date_month_type", companyInfo.cutoff_date_month_type),
                        new SQLiteParameter("@branch_business_code", companyInfo.branch_business_code),
                        new SQLiteParameter("@ccus_company_id", companyInfo.ccus_company_id),
                        new SQLiteParameter("@imported_at", strNowTime),
                        new SQLiteParameter("@registered_at", GetNumberString(companyInfo.registered_at)),
                        new SQLiteParameter("@updated_at", GetNumberString(companyInfo.updated_at)),
                        new SQLiteParameter("@kyosai_keiyaku_code2", companyInfo.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code2", companyInfo.branch_code),
                        new SQLiteParameter("@updated_at2", GetNumberString(companyInfo.updated_at)),
                    };
                lstSqlParams.Add(sqlParam);
            }
            List<string> sql1 = Sql.GetConstructInfoFromCsvSql.ReplaceTmpCompanyForImportVersion2207();
            return ExecuteSqlFromSqlite(sql1[0], lstSqlParams);
        }

        /// <summary>
        /// TempTable登録ver2207
        /// </summary>
        private bool RegistTempConstructionInfoForImportVersion2207()
        {
            List<ConstructionInfoCsvForImportVersion2207> objConstructionInfoSorted = new List<ConstructionInfoCsvForImportVersion2207>();
            objConstructionInfoSorted = this._objConstructionInfoForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();
            if (objConstructionInfoSorted.Count() == 0)
            {
                return true;
            }

            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            DateTime nowTime = DateTime.Now;
            string strNowTime = nowTime.ToString("yyyyMMddHHmmss");

            foreach (ConstructionInfoCsvForImportVersion2207 constructionInfo in objConstructionInfoSorted)
            {
                // This parameter set has no application_construction_code, matching the ver2207
                // construction CSV type.
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                        new SQLiteParameter("@kyosai_keiyaku_code", constructionInfo.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code", constructionInfo.branch_code),
                        new SQLiteParameter("@construction_code", constructionInfo.construction_code),
                        new SQLiteParameter("@kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionInfo.kyosai_keiyaku_name)),
                        new SQLiteParameter("@construction_name", constructionInfo.construction_name),
                        new SQLiteParameter("@data_type", constructionInfo.data_type),
                        new SQLiteParameter("@report_type", constructionInfo.report_type),
                        new SQLiteParameter("@business_code", constructionInfo.business_code),
                        new SQLiteParameter("@owner_name",constructionInfo.owner_name),
                        new SQLiteParameter("@contractor_name", constructionInfo.contractor_name),
                        new SQLiteParameter("@construction_starting_date", constructionInfo.construction_starting_date),
                        new SQLiteParameter("@construction_completion_date", constructionInfo.construction_completion_date),
                        new SQLiteParameter("@contractor_type", constructionInfo.contractor_type),
                        new SQLiteParameter("@cutoff_date", constructionInfo.cutoff_date),
                        new SQLiteParameter("@cutoff_date_month_type", constructionInfo.cutoff_date_month_type),
                        new SQLiteParameter("@company_name_alias", ApplicationCommon.RemoveLF(constructionInfo.company_name_alias)),
                        new SQLiteParameter("@post_code", ApplicationCommon.RemoveLF(constructionInfo.post_code)),
                        new SQLiteParameter("@prefecture", constructionInfo.prefecture),
                        new SQLiteParameter("@address_1", ApplicationCommon.RemoveLF(constructionInfo.address_1)),
                        new SQLiteParameter("@address_2", ApplicationCommon.RemoveLF(constructionInfo.address_2)),
                        new SQLiteParameter("@address_3", ApplicationCommon.RemoveLF(constructionInfo.address_3)),
                        new SQLiteParameter("@tel", constructionInfo.tel),
                        new SQLiteParameter("@fax", constructionInfo.fax),
                        new SQLiteParameter("@contact_mail_address", constructionInfo.contact_mail_address),
                        new SQLiteParameter("@contact_department", ApplicationCommon.RemoveLF(constructionInfo.contact_department)),
                        new SQLiteParameter("@contact_position", ApplicationCommon.RemoveLF(constructionInfo.contact_position)),
                        new SQLiteParameter("@contact_person_name", ApplicationCommon.RemoveLF(constructionInfo.contact_person_name)),
                        new SQLiteParameter("@additional_text_01", constructionInfo.additional_text_01),
                        new SQLiteParameter("@additional_text_02", constructionInfo.additional_text_02),
                        new SQLiteParameter("@additional_text_03", constructionInfo.additional_text_03),
                        new SQLiteParameter("@construction_status", constructionInfo.construction_status),
                        new SQLiteParameter("@electronic_application_status", constructionInfo.electronic_application_status),
                        new SQLiteParameter("@site_id", constructionInfo.site_id),
                        new SQLiteParameter("@site_id_sub_number", constructionInfo.site_id_sub_number),
                        new SQLiteParameter("@jv_name", ApplicationCommon.RemoveLF(constructionInfo.jv_name)),
                        new SQLiteParameter("@jv_status", constructionInfo.jv_status),
                        new SQLiteParameter("@designated_format_import_status", constructionInfo.designated_format_import_status),
                        new SQLiteParameter("@prime_first_batch_csv_import_status", constructionInfo.prime_first_batch_csv_import_status),
                        new SQLiteParameter("@imported_at", strNowTime),
                        new SQLiteParameter("@registered_at", GetNumberString(constructionInfo.registered_at)),
                        new SQLiteParameter("@updated_at", GetNumberString(constructionInfo.updated_at)),
                    };

                lstSqlParams.Add(sqlParam);
            }
            List<string> sql2 = Sql.GetConstructInfoFromCsvSql.ReplaceTmpConstructionForImportVersion2207();

            return ExecuteSqlFromSqlite(sql2[0], lstSqlParams);
        }

        /// <summary>
        /// TempTable登録ver2207
        /// </summary>
        private bool RegistTempConstructionTreeForImportVersion2207()
        {
            // Same binding as the current-format tree registration, executed through the ver2207
            // replace statement.
            List<ConstructionTreeCsvForImportVersion2207> objConstructionTreeSorted = new List<ConstructionTreeCsvForImportVersion2207>();
            objConstructionTreeSorted = this._objConstructionTreeForImportVersion2207.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();
            if (objConstructionTreeSorted.Count() == 0)
            {
                return true;
            }
            List<SQLiteParameter[]> lstSqlParams = new List<SQLiteParameter[]>();
            DateTime nowTime = DateTime.Now;
            string strNowTime = nowTime.ToString("yyyyMMddHHmmss");
            foreach (ConstructionTreeCsvForImportVersion2207 constructionTree in objConstructionTreeSorted)
            {
                SQLiteParameter[] sqlParam = new SQLiteParameter[] {
                        new SQLiteParameter("@kyosai_keiyaku_code", constructionTree.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code", constructionTree.branch_code),
                        new SQLiteParameter("@construction_code", constructionTree.construction_code),
                        new SQLiteParameter("@first_kyosai_keiyaku_code", constructionTree.first_kyosai_keiyaku_code),
                        new SQLiteParameter("@first_branch_code", constructionTree.first_branch_code),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code", constructionTree.upper_kyosai_keiyaku_code),
                        new SQLiteParameter("@upper_branch_code", constructionTree.upper_branch_code),
                        new SQLiteParameter("@own_kyosai_keiyaku_code", constructionTree.own_kyosai_keiyaku_code),
                        new SQLiteParameter("@own_branch_code", constructionTree.own_branch_code),
                        new SQLiteParameter("@first_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionTree.first_kyosai_keiyaku_name)),
                        new SQLiteParameter("@upper_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionTree.upper_kyosai_keiyaku_name)),
                        new SQLiteParameter("@own_kyosai_keiyaku_name", ApplicationCommon.RemoveLF(constructionTree.own_kyosai_keiyaku_name)),
                        new SQLiteParameter("@remarks_to_receptor", ApplicationCommon.RemoveLF(constructionTree.remarks_to_receptor)),
                        new SQLiteParameter("@reference_number_01", constructionTree.reference_number_01),
                        new SQLiteParameter("@reference_number_02", constructionTree.reference_number_02),
                        new SQLiteParameter("@reference_number_03", constructionTree.reference_number_03),
                        new SQLiteParameter("@additional_text_01", ApplicationCommon.RemoveLF(constructionTree.additional_text_01)),
                        new SQLiteParameter("@additional_text_02", ApplicationCommon.RemoveLF(constructionTree.additional_text_02)),
                        new SQLiteParameter("@additional_text_03", ApplicationCommon.RemoveLF(constructionTree.additional_text_03)),
                        new SQLiteParameter("@created_kyosai_keiyaku_code", constructionTree.created_kyosai_keiyaku_code),
                        new SQLiteParameter("@created_branch_code", constructionTree.created_branch_code),
                        new SQLiteParameter("@imported_at", strNowTime),
                        new SQLiteParameter("@registered_at", GetNumberString(constructionTree.registered_at)),
                        new SQLiteParameter("@updated_at", GetNumberString(constructionTree.updated_at)),
                    };
                lstSqlParams.Add(sqlParam);
            }
            List<string> sql = Sql.GetConstructInfoFromCsvSql.ReplaceTmpConstructiontreeForImportVersion2207();

            return ExecuteSqlFromSqlite(sql[0], lstSqlParams);
        }

        /// <summary>
        /// 取ってきたTemptable情報をもとに契約会社情報を登録
        /// </summary>
        /// <returns></returns>
        private bool UpdateTmCompanyInfoForImportVersion2207()
        {
            // The ver2207 update statements run first and the first ver2207 insert last. The
            // summed counts are compared with the ver2207 company record count.
            bool status = true;

            List<string> insertSql = Sql.GetConstructInfoFromCsvSql.InsertCompanyInfoFromTmpForImportVersion2207();

            List<string> lstSqlUpdate = Sql.GetConstructInfoFromCsvSql.UpdateTmcompanyInfoForImportVersion2207();
            lstSqlUpdate.Add(insertSql[0]);

            List<int> returnInt = new List<int>();
            int affect = 0;

            try
            {
                foreach (int i in ExecuteQueriesFromSqlite(lstSqlUpdate))
                {
                    affect = affect + i;
                }
                if (affect < this._objCompanyInfoForImportVersion2207.Count())
                {
                    //インポート済みだったとか、なにかしらで一部のデータだけ取り込まれた場合
                    bIsIncomplete = true;
                }
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// 取ってきたTemptable情報をもとに工事情報を登録
        /// </summary>
        /// <returns></returns>
        private bool UpdateTmConstructionForImportVersion2207()
        {
            // Compares the summed ver2207 update and insert counts with the ver2207 construction
            // record count. A shortfall sets the incomplete flag.
            bool status = true;

            List<string> lstSqlUpdate = Sql.GetConstructInfoFromCsvSql.UpdateConstructionFromTmpForImportVersion2207();
            List<string> insertSql = Sql.GetConstructInfoFromCsvSql.InsertCostructionFromTmpForImportVersion2207();
            lstSqlUpdate.Add(insertSql[0]);

            List<int> returnInt = new List<int>();
            int affect = 0;

            try
            {
                foreach (int i in ExecuteQueriesFromSqlite(lstSqlUpdate))
                {
                    affect = affect + i;
                }
                if (affect < this._objConstructionInfoForImportVersion2207.Count())
                {
                    //インポート済みだったとか、なにかしらで一部のデータだけ取り込まれた場合
                    bIsIncomplete = true;
                }
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// 取ってきたTemptable情報をもとに施工体系情報を登録
        /// </summary>
        /// <returns></returns>
        private bool UpdateConstructionTreeForImportVersion2207(string reporterKyosaiKeiyakuCode,
            string reporterBranchCode, string reporterKyosaiKeiyakuName)
        {
            // Same logic as UpdateConstructionTree, using the ver2207 tree list and SQL. The [0]
            // reads require that list to be non-empty.
            bool status = true;

            List<string> lstSqlUpdate = Sql.GetConstructInfoFromCsvSql.UpdateConstructiontreeFromTmpForImportVersion2207();
            List<string> insertSql = Sql.GetConstructInfoFromCsvSql.InsertConstructiontreeFromTmpForImportVersion2207();


            int affect = 0;

            //データが1アイテムしかないはずなので、先頭データで判定する
            string firstKeiyakuCode = this._objConstructionTreeForImportVersion2207[0].kyosai_keiyaku_code + "," + this._objConstructionTreeForImportVersion2207[0].branch_code;
            string selfKeiyakuCode = this._objConstructionTreeForImportVersion2207[0].first_kyosai_keiyaku_code + "," + this._objConstructionTreeForImportVersion2207[0].first_branch_code;
            bool isFirst = false;
            // isFirst is true only when the first row's code and branch equal its
            // first_kyosai_keiyaku_code and first_branch_code.
            if (firstKeiyakuCode == selfKeiyakuCode)
            {
                isFirst = true;
            }

            List<SQLiteParameter[]> whereParams = new List<SQLiteParameter[]>();
            SQLiteParameter[] bindJyokenChange = new SQLiteParameter[] {
                    new SQLiteParameter("@is_first", isFirst),
                    new SQLiteParameter("@own_kyosai_keiyaku_code", reporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@own_branch_code", reporterBranchCode),
                    new SQLiteParameter("@own_kyosai_keiyaku_name", reporterKyosaiKeiyakuName),
                };

            whereParams.Add(bindJyokenChange);

            int affect2 = 0;
            try
            {
                ExecuteSqlFromSqlite(lstSqlUpdate[0], whereParams, out affect2);
                affect = affect + affect2;
                ExecuteSqlFromSqlite(insertSql[0], whereParams, out affect2);
                affect = affect + affect2;
                if (affect < this._objConstructionTreeForImportVersion2207.Count())
                {
                    //インポート済みだったとか、なにかしらで一部のデータだけ取り込まれた場合
                    bIsIncomplete = true;
                }
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }
        #endregion
        //工事情報のapplication_construction_codeのチェック
        //applicationConstructionCodeが存在する場合、既存データに存在しているかチェック
        private int CheckApplicationConstructionCodeExists()
        {
            // Called only from the current-format construction read, so it always reads
            // _objConstractorInfo and never the ver2207 list.
            var status = 0;
            string kyosaiKeiyakuCode = string.Empty;
            string branchCode = string.Empty;
            string constructionCode = string.Empty;
            string applicationConstructionCode = string.Empty;
            //工事マスタ情報
            ConstructionInfoCsv objCsvConstructionInfo = _objConstractorInfo[0];
            kyosaiKeiyakuCode = objCsvConstructionInfo.kyosai_keiyaku_code;
            branchCode = objCsvConstructionInfo.branch_code;
            constructionCode = objCsvConstructionInfo.construction_code;
            applicationConstructionCode = objCsvConstructionInfo.application_construction_code;
            // A null or empty application_construction_code skips the query and returns 0.
            if (string.IsNullOrEmpty(applicationConstructionCode))
            {
                return status;
            }
            //Key項目を元にSqliteの検索処理を呼び出し
            var sqlSearchData = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@applicationConstructionCode", applicationConstructionCode)
            };
            List<SQLiteParameter> sqlParams = sqlSearchData;
            string sql = Sql.GetConstructInfoFromCsvSql.GetSqlApplicationConstructionCodeExists();
            //パラメータのKeyのDataを取得
            DataTable dataInfo = this._objDbControl.QuerySelect(sql, sqlParams.ToArray());
            // Any row returned by the query with the four key parameters counts as an existing
            // code.
            if (dataInfo.Rows.Count > 0)
            {
                //既存データに存在していればエラー
                status = ErrorApplicationConstructionCodeExists;   // application_construction_code
            }
            return status;
        }
        #endregion
    }
}
