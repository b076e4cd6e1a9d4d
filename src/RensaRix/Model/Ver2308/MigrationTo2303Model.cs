/*
 * Holds status-code constants for a file check (1, 11 to 13, 999) and a migration data check (20
 * to 28), plus properties describing a file. Its eight insert methods each take a caller's
 * DbControl, fetch one fixed SQL statement from MigrationTo2303Sql, and run it with an empty
 * parameter array. Four use the statements whose names end in Temp; the other four use the
 * same-named statements without that suffix. The methods keep no state and read none of the
 * properties, so call order and any transaction around them are left to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using NLog;
using System.Data.SQLite;
using RensaRix.Model.Ver2308.Sql;
using SqliteController;

namespace RensaRix.Model.Ver2308{
    /// <summary>
    /// 移行依存関係モデル(2.3.03ツール)
    /// </summary>
    public class MigrationTo2303Model : BaseModel{

        /// <summary>
        /// Nlogインスタンス
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        // ↓---ファイルチェック処理で使用する定数---↓

        /// <summary>
        /// 対象外ファイル
        /// </summary>
        public const int NoError = 1;

        /// <summary>
        /// 一般エラー
        /// </summary>
        public const int GeneralError = 999;

        /// <summary>
        /// ファイル存在エラー
        /// </summary>
        public const int NoFileExists = 11;

        /// <summary>
        /// ファイル名エラー
        /// </summary>
        public const int FileNameError = 12;

        /// <summary>
        /// ファイルバージョンエラー
        /// </summary>
        public const int FileVersionError = 13;

        // ↑---ファイルチェック処理で使用する定数---↑

        // ↓---移行データチェック処理で使用する定数---↓

        /// <summary>
        /// 移行成功
        /// </summary>
        public const int MigrationSuccess = 20;

        /// <summary>
        /// 移行エラー：必須ファイル不足
        /// </summary>
        public const int MigrationErrorRequiredFileDeficiency = 21;

        /// <summary>
        /// 移行エラー：作成したローカルフォルダ削除
        /// </summary>
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;

        /// <summary>
        /// 移行エラー：ファイルディレクトリ構造異常
        /// </summary>
        public const int MigrationErrorFileAndDirectoryStructure = 23;

        /// <summary>
        /// 移行エラー：ファイルサイズ
        /// </summary>
        public const int MigrationErrorFileSize = 24;

        /// <summary>
        /// 移行エラー：想定外
        /// </summary>
        public const int MigrationErrorUnexpected = 25;

        /// <summary>
        /// 移行エラー：索引ファイル情報確認
        /// </summary>
        public const int MigrationErrorIndex = 26;

        /// <summary>
        /// 移行エラー：会社マスタ情報確認
        /// </summary>
        public const int MigrationErrorCompany = 27;

        /// <summary>
        /// 移行エラー：移行データ項目チェック
        /// </summary>
        public const int MigrationErrorConstruction = 28;

        // ↑---移行データチェック処理で使用する定数---↑

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public string FileVersion { get; set; }

        /// <summary>
        /// 会社コード登録済み会社名
        /// </summary>
        public string RegisteredCompanyName { get; set; }

        /// <summary>
        /// ファイル保存更新日時
        /// </summary>
        public string LatestDateTime { get; set; }

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public string TotalFileSize { get; set; }

        /// <summary>
        /// ファイルサイズ(バイト型)
        /// </summary>
        public long TotalFileSizeByte { get; set; }

        /// <summary>
        /// アプリケーションバージョン
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// マスタ情報データ挿入：工事関係情報
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTemp(DbControl dbControl) {

            // The statement comes wholly from MigrationTo2303Sql, so changing what is inserted
            // means changing that SQL builder, not this method.
            string query = MigrationTo2303Sql.InsertTmConstructionTemp();
            // The list is empty, so the SQL text must have no parameter placeholders; adding one
            // there needs a matching SQLiteParameter here.
            var parameterList = new List<SQLiteParameter> {

            };
            
            // There is no try/catch, so any exception from ExecuteQuery reaches the caller
            // unlogged and nothing is retried.
            dbControl.ExecuteQuery(query, parameterList.ToArray());
        }

        /// <summary>
        /// マスタ情報データ挿入：労務者情報
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkerTemp(DbControl dbControl) {

            // Pairs with InsertWorker, which runs the statement of the same name without the Temp
            // suffix.
            string query = MigrationTo2303Sql.InsertTmWorkerTemp();
            var parameterList = new List<SQLiteParameter> {

            };

            // The dbControl passed in is used as is and neither opened nor disposed here, so the
            // caller owns the connection's lifetime.
            dbControl.ExecuteQuery(query, parameterList.ToArray());
        }

        /// <summary>
        /// 【口ヘッダ】作業員名簿情報データ挿入
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportHeaderTemp(DbControl dbControl) {

            // Header counterpart of InsertWorkingHistoryImportDetailTemp; nothing in this class
            // orders header and detail calls.
            string query = MigrationTo2303Sql.InsertTrWorkingHistoryImportHeaderTemp();
            var parameterList = new List<SQLiteParameter> {

            };

            // The method returns nothing, so a caller cannot see from it how many rows were
            // inserted.
            dbControl.ExecuteQuery(query, parameterList.ToArray());

        }

        /// <summary>
        /// 【口明細】作業員名簿情報データ挿入
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportDetailTemp(DbControl dbControl) {

            // Detail statement for the Temp side; like the header method, it passes no values from
            // C#.
            string query = MigrationTo2303Sql.InsertTrWorkingHistoryImportDetailTemp();
            var parameterList = new List<SQLiteParameter> {

            };

            // Whatever rows are inserted depend only on the SQL text and the database's current
            // contents.
            dbControl.ExecuteQuery(query, parameterList.ToArray());

        }

        /// <summary>
        /// マスタ情報データ挿入：工事関係情報
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstruction(DbControl dbControl) {

            // Shares its summary with InsertConstructionTemp but runs the statement without the
            // Temp suffix.
            string query = MigrationTo2303Sql.InsertTmConstruction();
            var parameterList = new List<SQLiteParameter> {

            };
            
            // Same execution path as the Temp variant: empty parameter array and no local error
            // handling.
            dbControl.ExecuteQuery(query, parameterList.ToArray());
        }

        /// <summary>
        /// マスタ情報データ挿入：労務者情報
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorker(DbControl dbControl) {

            // Counterpart of InsertWorkerTemp; the two differ only in which MigrationTo2303Sql
            // method supplies the query.
            string query = MigrationTo2303Sql.InsertTmWorker();
            var parameterList = new List<SQLiteParameter> {

            };

            // Exceptions and connection handling are left entirely to the caller, as in the other
            // insert methods.
            dbControl.ExecuteQuery(query, parameterList.ToArray());
        }

        /// <summary>
        /// 【口ヘッダ】作業員名簿情報データ挿入
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportHeader(DbControl dbControl) {

            // Non-Temp header statement; pairs with InsertWorkingHistoryImportDetail below.
            string query = MigrationTo2303Sql.InsertTrWorkingHistoryImportHeader();
            var parameterList = new List<SQLiteParameter> {

            };

            // As with the Temp pair, this class does not require the header to run before the
            // detail.
            dbControl.ExecuteQuery(query, parameterList.ToArray());

        }

        /// <summary>
        /// 【口明細】作業員名簿情報データ挿入
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportDetail(DbControl dbControl) {

            // Final non-Temp statement; its query takes no bound values.
            string query = MigrationTo2303Sql.InsertTrWorkingHistoryImportDetail();
            var parameterList = new List<SQLiteParameter> {

            };

            // Executes on the caller's dbControl with an empty array, the same as the seven other
            // insert methods.
            dbControl.ExecuteQuery(query, parameterList.ToArray());

        }
    }
}
