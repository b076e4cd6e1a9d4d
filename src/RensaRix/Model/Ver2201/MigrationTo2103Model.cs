/*
 * Runs the fixed SQL statements of one database migration step and holds the status and file
 * details that go with it. Each Insert and Search method gets a ready-made statement from
 * Migration2103FormSql, builds an empty SQLiteParameter list, and passes both to the caller's
 * DbControl. Insert methods use ExecuteQuery and return nothing. The two Search methods use
 * QuerySelect and return its DataTable. The class opens no connection of its own, so connection
 * lifetime, any transaction and the order in which the methods run all belong to the caller. The
 * int constants are status codes for callers, and the class never reads its own properties.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RensaRix.Define;
using RensaRix.Model.Ver2103.Sql;
using SqliteController;
using NLog;

namespace RensaRix.Model.Ver2201
{
    /// <summary>
    /// マイグレーション用のモデルクラス
    /// </summary>
    public class MigrationTo2103Model : BaseModel
    {
        /// <summary>指定したファイルが存在している場合</summary>
        public const int NoError = 1;

        /// <summary>一般的なエラーの場合</summary>
        public const int GeneralError = 999;

        /// <summary>指定したファイルが存在しない場合</summary>
        public const int NoFileExists = 11;

        /// <summary>指定したファイルの名称が異常な場合</summary>
        public const int FileNameError = 12;

        /// <summary>指定したファイルのバージョンが異常な場合（ファイルが存在しない場合も含む）</summary>
        public const int FileVersionError = 13;

        /// <summary>指定したファイルが正常にマイグレーションされた場合</summary>
        public const int MigrationSuccess = 20;

        /// <summary>必要なファイルが不足している場合</summary>
        public const int MigrationErrorRequiredFileDeficiency = 21;

        /// <summary>マイグレーションによって作成されたフォルダ及びファイルの削除中に例外が発生した場合</summary>
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;

        /// <summary>ファイル及びディレクトリ構造が異常な場合</summary>
        public const int MigrationErrorFileAndDirectoryStructure = 23;

        /// <summary>余剰ファイルなどからファイルサイズのオーバーフローを検知した場合</summary>
        public const int MigrationErrorFileSize = 24;

        /// <summary>想定外のエラー</summary>
        public const int MigrationErrorUnexpected = 25;

        /// <summary>Indexファイルにデータが含まれていない場合</summary>
        public const int MigrationErrorIndex = 26;

        /// <summary>会社ファイルにデータが含まれていない場合</summary>
        public const int MigrationErrorCompany = 27;

        /// <summary>現場ファイルにデータが含まれていない場合</summary>
        public const int MigrationErrorConstruction = 28;

        /// <summary>ロガーのファイル名にクラス名を使用する為のメンバ変数</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// HashMapクラス
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// ファイルバージョン（select設定時に取得したファイルからセットする項目）
        /// </summary>
        public string FileVersion { get; set; }

        /// <summary>
        /// 前回登録会社名称（select設定時に前回登録会社名称をセットする項目）
        /// </summary>
        public string RegisteredCompanyName { get; set; }

        /// <summary>
        /// 更新日時（DB更新時にセットする項目）
        /// </summary>
        public string LatestDateTime { get; set; }

        /// <summary>
        /// 合計ファイルサイズ
        /// </summary>
        public string TotalFileSize { get; set; }

        /// <summary>
        /// 合計ファイルサイズ（文字列ではなく数値）
        /// </summary>
        public long TotalFileSizeByte { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MigrationTo2103Model()
        {
            // Map is created here so that a newly built model never starts with a null Map. The
            // public setter can still replace it, even with null, so code that reads Map later
            // cannot rely on this alone.
            Map = new HashMap();
        }


        /// ************************************************************************************
        /// DB Insert
        /// ************************************************************************************
        /// <summary>
        /// 会社別ファイル履歴情報テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertCompanyFileTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrCompanyFileTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 現場ファイル履歴情報テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionFileTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrConstructionFileTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 作業者点呼記録履歴テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertActionHistoryTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrActionHistoryTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 会社マスタテーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertCompanyTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmCompanyTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// システム設定マスタテーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertSystemSettingTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmSystemSettingTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }



        /// <summary>
        /// 入出力ファイル履歴情報テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertIoFilesHistoryTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrIoFilesHistoryTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 会社ファイル情報テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertCompanyFile(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrCompanyFile();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 現場ファイル履歴情報テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionFile(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrConstructionFile();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 作業者点呼記録履歴テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertActionHistory(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrActionHistory();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 会社マスタテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertCompany(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmCompany();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// システム設定マスタテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertSystemSetting(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmSystemSetting();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 入出力ファイル履歴情報テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertIoFilesHistory(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrIoFilesHistory();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// ************************************************************************************
        /// DB Search
        /// ************************************************************************************
        /// <summary>
        /// 会社ファイルテーブルから取得したデータの検索処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public DataTable SearchCompanyFile(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.SearchTrCompanyFile();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // The DataTable from QuerySelect is handed back as it is. Nothing here checks the row
            // count or the columns, and nothing turns an empty table into one of the status codes
            // above, such as MigrationErrorCompany, so any caller that needs rows must test for
            // that itself. The parameter array passed in is always empty, so the statement must
            // not contain placeholders. Adding a filter would mean adding SQLiteParameter entries
            // to paramList before ToArray is called.
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// 現場ファイルテーブルから取得したデータの検索処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public DataTable SearchConstructionFile(DbControl dbControl)
        {

            //sqlの取得
            var sql = Migration2103FormSql.SearchTrConstructionFile();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // This works the same way as the company search: a parameterless statement, and the
            // QuerySelect result returned without checks. It gives the caller the data it can test
            // before reporting MigrationErrorConstruction. The same DbControl the Insert methods
            // used must be passed in if the search is meant to see rows written earlier through
            // it.
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }



        /// ************************************************************************************
        /// DB InsertTemp 
        /// ************************************************************************************
        /// <summary>
        /// 現場マスタテーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmConstructionTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 作業者マスタテーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkerTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmWorkerTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 現場マスタテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstruction(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmConstruction();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 作業者マスタテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorker(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTmWorker();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }




        /// <summary>
        /// 現場別作業者一時ファイル情報テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionAndWorkerTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrConstructionAndWorkerTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 現場分類機能テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionTreeTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrConstructionTreeTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 月报情報テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertMonthlyTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrMonthlyTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }
        

        /// <summary>
        /// 月「就業工数」統計テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrWorkingHistoryMonthlyTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 就業工数テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkingHistoryTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrWorkingHistoryTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 就業工数差分テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTwWorkingHistoryDifferenceTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 施工体感情報テーブルのバックアップテーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertCertificateReportTemp(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrCertificateReportTemp();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }




        /// ************************************************************************************
        /// DB Insert
        /// ************************************************************************************
        /// <summary>
        /// 現場別作業者一時ファイル情報テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionAndWorker(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrConstructionAndWorker();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 現場分類機能テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertConstructionTree(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrConstructionTree();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 月报情報テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertMonthly(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrMonthly();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 月「就業工数」統計テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkingHistoryMonthly(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrWorkingHistoryMonthly();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 就業工数テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkingHistory(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrWorkingHistory();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 就業工数差分テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertWorkingHistoryDifference(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTwWorkingHistoryDifference();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }


        /// <summary>
        /// 施工体感情報テーブルにデータをインサートする処理
        /// </summary>
        /// <param name="dbControl">DbControlクラス</param>
        public void InsertCertificateReport(DbControl dbControl)
        {
            //sqlの取得
            var sql = Migration2103FormSql.InsertTrCertificateReport();
            //パラメータマップの生成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            //sqlの実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }



    }


}
