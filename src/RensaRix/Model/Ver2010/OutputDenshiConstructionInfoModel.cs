/*
 * Builds the construction-information CSV for electronic application from a SQLite database.
 * ExecuteOutputCsvFileToDenshiConstructionInfo stores the given DbControl and then runs the CSV
 * step. That step queries rows filtered by KyosaiKeiyakuCode, BranchCode and ConstructionCode,
 * maps each row onto a ConstructionInfoDenshiCsv by property name through reflection, and removes
 * line feeds from the text fields. It then hands the list to CsvManipulator. Every step returns an
 * int where 0 means success and a positive value is an error code passed up unchanged.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using NLog;
using System.Reflection;
using RensaRix.Common;
using SqliteController;
using ZipFileArchiver;
using TamperProof;
using System.Data.SQLite;
using RensaRix.Model.Ver2010.Sql;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using BrisaTra;

namespace RensaRix.Model.Ver2010
{
    public class OutputDenshiConstructionInfoModel : BaseModel
    {
        /// <summary>
        /// Assigned only in ExecuteOutputCsvFileToDenshiConstructionInfo, and
        /// GetConstructionInfoForDenshi reads it, so the query path must run after that assignment.
        /// </summary>
        private DbControl _objDbControl;
        private CsvManipulator _objManupuateCsv;
        private ZipFileArchive _objZipFileArchiver;
        private TamperProofer _objTamperProof;
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        private static string stSummaryFileName = "SummaryFile.csv";
        private static string stExtensionCsv = ".csv";

        private static int iModeNew = 0;
        /// <summary>
        /// With stExtensionCsv appended this becomes the pack file name "工事情報電子申請用.csv" set on the
        /// CSV manipulator.
        /// </summary>
        public static string stConstractFileName = "工事情報電子申請用";

        /// <summary>
        /// Returned by GetListFromSqlite when the query throws SQLiteException, and propagated to
        /// the caller of ExecuteOutputCsvFileToDenshiConstructionInfo.
        /// </summary>
        private static readonly int iErrorSqlite = 7001;

        #region Properties
        public string TargetFolderPath { get; set; }
        public string TaskOwnerName { get; set; }
        public string KyosaiKeiyakuCode { get; set; }
        public string BranchCode { get; set; }
        public string ConstructionCode { get; set; }
        public string FirstKyosaiKeiyakuCode { get; set; }
        public string FirstBranchCode { get; set; }
        public string UpperKyosaiKeiyakuCode { get; set; }
        public string UpperBranchCode { get; set; }
        public string OwnKyosaiKeiyakuCode { get; set; }
        public string OwnBranchCode { get; set; }
        public string PassWord { get; set; }
        public string SummaryFileName
        {
            get;
            set;
        }
        public string CharCode { get; set; }

        #endregion

        /// <summary>
        /// All three helpers work in the temporary directory taken from the CurrentCondition
        /// singleton, and the character set and header/quote options are fixed for every CSV this
        /// instance writes.
        /// </summary>
        public OutputDenshiConstructionInfoModel(string stCharCode, bool bHasHeader, bool bQuoteAllFields)
        {
            _objManupuateCsv = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, stCharCode, bHasHeader, bQuoteAllFields);
            _objZipFileArchiver = new ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
            _objTamperProof = new TamperProofer(_objCurrentCond.TemporaryDirectoryPath);
            CharCode = stCharCode;
            SummaryFileName = stSummaryFileName;
        }

        public int ExecuteOutputCsvFileToDenshiConstructionInfo(DbControl dbControl)
        {
            int iRet = 0;
            _objDbControl = dbControl;

            // 各ファイルに出力データ(csv)を作成
            int iMakeCsvResult = 0;

            iMakeCsvResult = OutputDenshiCsvOfConstructionInfo();
            // Only a positive code counts as failure, so a zero or negative result from the CSV
            // step falls through and 0 is returned.
            if(iRet < iMakeCsvResult){
                return iMakeCsvResult;
            }

            return iRet;
        }

        /// <summary>
        /// Csvファイル作成 工事情報電子申請用
        /// </summary>
        private int OutputDenshiCsvOfConstructionInfo()
        {
            int iRet = 0;

            // The pack file name must be set before CreateCsvFile runs, because the manipulator is
            // shared for the instance's lifetime.
            _objManupuateCsv.PackCsvFileName = stConstractFileName + stExtensionCsv;
            DataTable objTable = new DataTable();
            int iGetResult = GetConstructionInfoForDenshi(out objTable);
            // If the query fails, its code (for example 7001) is returned before any CSV file is
            // created.
            if (iRet < iGetResult)
            {
                return iGetResult;
            }
            List<ConstructionInfoDenshiCsv> constructionDenshiCsvList = new List<ConstructionInfoDenshiCsv>();
            // Mapperで使用するため、型変換しておく
            constructionDenshiCsvList = this.ConvertToList<ConstructionInfoDenshiCsv>(objTable);

            // 申請書のExcel関数による数値チェック回避（制御文字、改行文字の削除）
            foreach (ConstructionInfoDenshiCsv csvEntity in constructionDenshiCsvList)
            {
                // Only the eleven fields listed here are cleaned, and any other column is written
                // exactly as read from the database.
                csvEntity.kyosai_keiyaku_name = ApplicationCommon.RemoveLF(csvEntity.kyosai_keiyaku_name);
                csvEntity.construction_name = ApplicationCommon.RemoveLF(csvEntity.construction_name);
                csvEntity.owner_name = ApplicationCommon.RemoveLF(csvEntity.owner_name);
                csvEntity.contractor_name = ApplicationCommon.RemoveLF(csvEntity.contractor_name);
                csvEntity.construction_name_alias = ApplicationCommon.RemoveLF(csvEntity.construction_name_alias);
                csvEntity.company_name_alias = ApplicationCommon.RemoveLF(csvEntity.company_name_alias);
                csvEntity.post_code = ApplicationCommon.RemoveLF(csvEntity.post_code);
                csvEntity.address_1 = ApplicationCommon.RemoveLF(csvEntity.address_1);
                csvEntity.address_2 = ApplicationCommon.RemoveLF(csvEntity.address_2);
                csvEntity.address_3 = ApplicationCommon.RemoveLF(csvEntity.address_3);
                csvEntity.jv_name = ApplicationCommon.RemoveLF(csvEntity.jv_name);
            }
            
            // The rows are written through ConstructionInfoDenshiMapper with mode iModeNew, and a
            // positive result is logged together with the current stack trace before being
            // returned.
            int iResult = _objManupuateCsv.CreateCsvFile<ConstructionInfoDenshiCsv, ConstructionInfoDenshiMapper>(constructionDenshiCsvList, iModeNew, false);
            if (iRet < iResult)
            {
                NLogger.Error("CreateCsvFile0:" + iResult.ToString());
                NLogger.Error(Environment.StackTrace);
                return iResult;
            }

            return iRet;
        }

        /// <summary>
        /// DataTableから型Tのリストに変換する
        /// </summary>
        /// <typeparam name="T">型t</typeparam>
        /// <param name="objTable">入力DataTable</param>
        /// <returns>型変換したリスト</returns>
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            // The column names are read once, and properties that match no column keep the default
            // value of a freshly constructed T.
            List<string> vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList<string>();
            PropertyInfo[] vProperties = typeof(T).GetProperties();

            // One T is produced per DataRow, in the table's row order, and an empty table yields
            // an empty list.
            return objTable.AsEnumerable().Select(row => this.GetT<T>(row, vColumns, vProperties)).ToList();
        }

        /// <summary>
        /// CSV1行 -> Tへの変換
        /// ConvertToListからのみ呼ばれる
        /// </summary>
        /// <typeparam name="T">変換後の型</typeparam>
        /// <param name="objRow">CSVの行</param>
        /// <param name="lstColumnName">CSVのカラム名リスト</param>
        /// <param name="objProperties">変換後のプロパティ情報</param>
        /// <returns></returns>
        private T GetT<T>(DataRow objRow, List<string> lstColumnName, PropertyInfo[] objProperties)
        {
            // Activator.CreateInstance<T> needs a public parameterless constructor, and without
            // one it throws at runtime because T carries no new() constraint.
            T t = Activator.CreateInstance<T>();

            foreach (PropertyInfo property in objProperties)
            {
                if (lstColumnName.Contains(property.Name))
                {
                    // A DBNull value becomes an empty string, and SetValue assigns a string, so
                    // each property matching a column must accept a string or SetValue throws.
                    string stValue = Util.DbNullCheck(objRow[property.Name], string.Empty);
                    property.SetValue(t, stValue, null);
                }
            }

            return t;
        }

        /// <summary>
        /// 指定したSQLを実行し、結果をDataTableに出力する
        /// </summary>
        /// <param name="stSql"></param>
        /// <returns></returns>
        private int GetListFromSqlite(DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iRet = 0;
            // The out parameter is assigned first so callers get an empty table, not an unassigned
            // one, when the catch path runs.
            objDataTable = new DataTable();
            try
            {
                // Only SQLiteException is caught and mapped to iErrorSqlite, so any other
                // exception from QuerySelect propagates to the caller.
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
                return iRet;
            }
            catch (SQLiteException ex)
            {
                NLogger.Error(stSql);
                NLogger.Error(ex);
                iRet = iErrorSqlite;
                return iRet;
            }
        }

        /// <summary>
        ///  DBから工事情報電子申請用の一覧を返す
        /// </summary>
        private int GetConstructionInfoForDenshi(out DataTable objDataTable)
        {
            int iRet = 0;
            objDataTable = new DataTable();

            // The parameter names must match the placeholders in the SQL returned by
            // DenshiFileExportFormSql.GetSQLConstructionInfo, and the values are the properties as
            // they stand when this runs.
            SQLiteParameter[] lstParams = new SQLiteParameter[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", BranchCode),
                new SQLiteParameter("@construction_code", ConstructionCode)
            };
            string stSql = DenshiFileExportFormSql.GetSQLConstructionInfo();
            int iResultSql = GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // On a query error the code is returned and objDataTable is left as the empty table
            // created in GetListFromSqlite.
            if (iRet < iResultSql)
            {
                return iResultSql;
            }

            return iRet;
        }
    }
}
