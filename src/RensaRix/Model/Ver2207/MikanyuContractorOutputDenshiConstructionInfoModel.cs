/*
 * Writes the construction-info CSV for the electronic application: one query with five parameters
 * from the caller's map fills a DataTable, each row becomes a ConstructionInfoDenshiCsv by
 * matching column names to property names, and CsvManipulator writes the list under a fixed file
 * name in the temporary directory of the default CurrentCondition instance.
 * ExecuteOutputCsvFileToDenshiConstructionInfo is the entry point, because it stores the DbControl
 * in _dbControl, which the query step reads. Each step returns 0 on success or a positive code,
 * and the first positive code is passed straight back; an SQLite error becomes ErrorSqlite.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 年金事務所提出用：電子申請ファイル作成(年金事務所向け：工事情報)
    /// </summary>
    public class MikanyuContractorOutputDenshiConstructionInfoModel : BaseModel
    {
        #region メンバ変数

        /// <summary>
        /// CSV作成管理用
        /// </summary>
        private readonly CsvManipulator _manupulateCsv;

        /// <summary>共通DB操作</summary>
        private DbControl _dbControl;

        /// <summary>
        /// 出力のみ制御するため、アプリケーションの状態を保持しない（デフォルトインスタンスのみ使用）
        /// </summary>
        private CurrentCondition _currentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// サマリーファイル
        /// </summary>
        private static string SummaryFileCSVName = "SummaryFile.csv";

        /// <summary>
        /// 工事情報ファイル名
        /// </summary>
        public static string ConstractFileName = "工事情報電子申請用";

        /// <summary>
        /// CSVファイルの拡張子
        /// </summary>
        private static string ExtensionCsv = ".csv";

        /// <summary>
        /// 対象DBに接続できない
        /// </summary>
        private static readonly int ErrorSqlite = 7001;

        /// <summary>
        /// NLog
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Passed as the write mode argument of CreateCsvFile.
        /// </summary>
        private static int ModeNew = 0;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="charCode">使用する文字の型</param>
        /// <param name="hasHeader">true;ヘッダー付き</param>
        /// <param name="quoteAllFields">if set to <c>true</c> [quote all fields].</param>
        public MikanyuContractorOutputDenshiConstructionInfoModel(string charCode, bool hasHeader, bool quoteAllFields)
        {
            // CSVの出力制御
            _manupulateCsv = new CsvManipulator(_currentCond.TemporaryDirectoryPath, charCode, hasHeader, quoteAllFields);
        }

        /// <summary>
        /// エクスポート出力の一連の操作を行う。
        /// </summary>
        /// <param name="dbControl">DB接続オブジェクト。</param>
        /// <param name="map">
        /// 工事情報ファイルを作る場合のキーと値のマップ。
        /// primary_kyosai_keiyaku_code：共済契約ID、
        /// primary_branch_code：支店ID、
        /// construction_code：工事コード、
        /// first_kyosai_keiyaku_code：第一会社共済契約ID、first_branch_code：第一会社支店ID
        /// </param>
        /// <returns></returns>
        public int ExecuteOutputCsvFileToDenshiConstructionInfo(DbControl dbControl, HashMap map)
        {
            int iFaiureResult = 0;

            // 値制御
            _dbControl = dbControl;

            // 工事情報
            int iFailedCode = OutputDenshiCsvOfConstructionInfo(map);
            // A positive code from the CSV step is returned unchanged; zero or a negative value
            // falls through to 0.
            if (iFaiureResult < iFailedCode)
            {
                return iFailedCode;
            }

            return iFaiureResult;
        }

        #region 工事情報ファイル

        /// <summary>
        /// 工事情報CSVファイルを出力する
        /// </summary>
        /// <param name="map"></param>
        private int OutputDenshiCsvOfConstructionInfo(HashMap map)
        {
            int iFaiureResult = 0;

            // Set before writing; ConstractFileName is also the base of the zip name built by the
            // export form model, so changing it renames both files.
            _manupulateCsv.PackCsvFileName = ConstractFileName + ExtensionCsv;

            #region CSVファイル内容出力

            //工事情報CSV内容取得
            DataTable dt = new DataTable();
            // On a query failure the code is returned before any CSV is written.
            int failedCode = GetConstructionInfoForDenshi(map, out dt);
            if (iFaiureResult < failedCode)
            {
                return failedCode;
            }

            //DataTableからlistへ変換する
            List<ConstructionInfoDenshiCsv> lstConstructionInfoCsv = new List<ConstructionInfoDenshiCsv>();
            // Columns without a matching property are dropped, and properties without a column
            // keep their default values.
            lstConstructionInfoCsv = ConvertToList<ConstructionInfoDenshiCsv>(dt);

            //CSVファイル書き込み
            int iFailedCode = _manupulateCsv.CreateCsvFile<ConstructionInfoDenshiCsv, ConstructionInfoDenshiMapper>(lstConstructionInfoCsv, ModeNew, false);
            // A writer failure is logged with its code and the current stack trace before being
            // returned.
            if (iFaiureResult < iFailedCode)
            {
                NLogger.Error("CreateCsvFile0:" + iFailedCode);
                NLogger.Error(Environment.StackTrace);
                return iFailedCode;
            }
            #endregion
            return iFaiureResult;
        }

        /// <summary>
        /// ListにDatatableをコンバートする
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objTable"></param>
        /// <returns></returns>
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            // Column names are read once per table and the public property list once per type,
            // then reused for every row.
            var vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            var vProperties = typeof(T).GetProperties();
            return objTable.AsEnumerable().Select(row => GetT<T>(row, vColumns, vProperties)).ToList();
        }

        /// <summary>
        /// DataTableの行を取得して、クラスの型で返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objRow"></param>
        /// <param name="lstColumnName"></param>
        /// <param name="objProperties"></param>
        /// <returns></returns>
        private T GetT<T>(DataRow objRow, List<string> lstColumnName, PropertyInfo[] objProperties)
        {
            // Activator.CreateInstance<T> needs T to have a public parameterless constructor, or
            // it throws.
            T newUser = Activator.CreateInstance<T>();
            foreach (PropertyInfo pInfo in objProperties)
            {
                // List.Contains compares exactly and case-sensitively, so a column must carry the
                // property's exact name to be copied.
                if (lstColumnName.Contains(pInfo.Name))
                {
                    // DBNull becomes an empty string and the value is always set as a string, so a
                    // matched property of another type makes SetValue throw.
                    String objValue = BrisaTra.Util.DbNullCheck(objRow[pInfo.Name], string.Empty);
                    pInfo.SetValue(newUser, objValue, null);
                }
            }

            return newUser;
        }

        /// <summary>
        ///  情報を取得する
        /// </summary>
        /// <param name="dbControl">DB接続オブジェクト。</param>
        /// <param name="stSql">情報取得するSQL</param>
        /// <param name="lstParams">パラメータリスト</param>
        /// <param name="objDataTable">取得情報(out)</param>
        /// <returns></returns>
        private int GetListFromSqlite(DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iFaiureResult = 0;
            
            // Assigned before the try so the out table is an empty DataTable when the query fails.
            objDataTable = new DataTable();
            try
            {
                // Only SQLiteException is caught; any other exception propagates to the caller.
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
            }
            catch (SQLiteException objException)
            {
                // The SQL text and the exception are logged, then ErrorSqlite is returned with the
                // empty table.
                NLogger.Error(stSql);
                NLogger.Error(objException);

                iFaiureResult = ErrorSqlite;
                return iFaiureResult;
            }

            return iFaiureResult;
        }

        #endregion

        #region 工事情報出力書に含める情報を取得する

        /// <summary>
        /// 工事情報
        /// </summary>
        /// <param name="map">SQL条件</param>
        /// <param name="objDataTable">取得するデータテーブル</param>
        /// <returns></returns>
        private int GetConstructionInfoForDenshi(HashMap map, out DataTable objDataTable)
        {
            int iFaiureResult = 0;

            objDataTable = new DataTable();

            // Contractor and branch come from the primary_* keys and the first company from the
            // first_* keys; the map key names differ from the parameter names.
            SQLiteParameter[] arParam = new SQLiteParameter[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", map.Get("primary_kyosai_keiyaku_code")),
                new SQLiteParameter("@branch_code", map.Get("primary_branch_code")),
                new SQLiteParameter("@construction_code", map.Get("construction_code")),
                new SQLiteParameter("@first_kyosai_keiyaku_code", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@first_branch_code", map.Get("first_branch_code"))
            };

            string stSql = MikanyuContractorDenshiFileExportFormSql.GetSQLConstructionInfo();

            // Uses the DbControl stored in _dbControl, so this only works after
            // ExecuteOutputCsvFileToDenshiConstructionInfo has set it.
            int iFailedCode = GetListFromSqlite(this._dbControl, stSql, arParam, out objDataTable);

            if (iFaiureResult < iFailedCode)
            {
                return iFailedCode;
            }

            return iFaiureResult;
        }

        #endregion
    }
}
