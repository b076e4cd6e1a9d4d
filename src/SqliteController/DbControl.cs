/*
 * Wraps one SQLite file behind a lazily opened connection and at most one transaction, both kept
 * in fields that every query and update method shares. CreateCommand opens the connection through
 * GetConnection when needed and binds each command to the current transaction. ExecuteQuery
 * re-reads the attached databases after any ATTACH or DETACH so Connect can replay them on each
 * reconnect. CheckDbVersion rebuilds the target in a ".new" file from the create SQL, copies data
 * across with CopyData, writes user_version and swaps the file in.
 */
#region Using Directives

using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

using NLog;

#endregion

namespace SqliteController
{
    /// <summary>
    /// SQLiteデータベースへのアクセス
    /// 1ファイルに1インスタンス。OpenDbは開いていなければ開き、CloseDbは開いていれば閉じる。
    /// このインスタンスでATTACHしたDBは、閉じて開き直してもATTACHされたままになる（DETACHまで）。
    /// DBのバージョンは PRAGMA user_version に保存する。
    /// </summary>
    public class DbControl
    {
        //ロガー
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region 定数
        /// <summary>
        /// DB作成モード
        /// </summary>
        public enum CreateDbModeEnum
        {
            Normal,                     // バージョンが変わったときだけ作り直す（データは引き継ぐ）
            ForceToCreate,              // バージョンに関係なく作り直す（データは引き継ぐ、バックアップあり）
            FourceToCreateAndNoBackup   // バージョンに関係なく作り直す（バックアップなし）
        }
        #endregion

        #region フィールド
        // DBファイルのパス
        private readonly string _dbFilePath;
        // パスワード
        private readonly string _password;
        // 接続
        private SQLiteConnection _connection;
        // トランザクション
        private SQLiteTransaction _transaction;
        // ATTACHされているDB（名前とファイル）。接続を開き直すたびにATTACHし直す
        private readonly List<KeyValuePair<string, string>> _attachedDbs = new List<KeyValuePair<string, string>>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbFilePath">DBファイルのパス</param>
        /// <param name="password">パスワード</param>
        public DbControl(string dbFilePath, string password)
        {
            // Nothing is opened here; the first OpenDb, GetConnection or command call connects,
            // and a null or empty password leaves the connection string without one.
            _dbFilePath = dbFilePath;
            _password = password;
        }
        #endregion

        #region 接続
        /// <summary>
        /// DBを開く（ファイルがなければ作られる）。開いていれば何もしない。失敗すれば例外。
        /// </summary>
        /// <param name="caller">呼び出し元（ログ用）</param>
        public void OpenDb(string caller = "")
        {
            // A null field is the only sign of being closed; CloseDb resets it, so the next OpenDb
            // reconnects and Connect re-attaches the remembered databases.
            if (_connection == null)
            {
                NLogger.Debug("OpenDb " + _dbFilePath + " " + caller);
                Connect();
            }
        }

        /// <summary>
        /// DBを閉じる。終わっていないトランザクションは破棄する。開いていなければ何もしない。
        /// </summary>
        /// <param name="caller">呼び出し元（ログ用）</param>
        public void CloseDb(string caller = "")
        {
            if (_connection == null)
            {
                return;
            }
            NLogger.Debug("CloseDb " + _dbFilePath + " " + caller);
            // Rolling back first means no transaction outlives its connection, so the next
            // BeginTransaction starts a new one on a fresh connection.
            RollbackTransaction();
            _connection.Dispose();
            _connection = null;
        }

        /// <summary>
        /// 接続を取得する（開いていなければ開く）
        /// </summary>
        /// <returns>接続</returns>
        public SQLiteConnection GetConnection()
        {
            if (_connection == null)
            {
                Connect();
            }
            return _connection;
        }

        /// <summary>
        /// 接続を開き、このインスタンスでATTACHされていたDBをATTACHし直す
        /// </summary>
        private void Connect()
        {
            // The field is assigned only after Open and every ATTACH succeed, so a failure leaves
            // _connection null and the next call tries again from scratch.
            SQLiteConnection connection = CreateConnection(_dbFilePath, _password);
            try
            {
                connection.Open();
                foreach (KeyValuePair<string, string> attached in _attachedDbs)
                {
                    using (SQLiteCommand command = new SQLiteCommand("ATTACH DATABASE @file AS " + Quote(attached.Key), connection))
                    {
                        command.Parameters.Add(new SQLiteParameter("@file", attached.Value));
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                // Disposes a connection that opened but failed while re-attaching, before the
                // exception is passed on.
                connection.Dispose();
                throw;
            }
            _connection = connection;
        }

        /// <summary>
        /// ATTACH/DETACHの後、ATTACHされているDB（名前とファイル）を覚え直す
        /// </summary>
        private void RememberAttachedDbs(string sql)
        {
            // Only the first keyword after leading whitespace is checked, case-insensitively: "
            // attach database ..." triggers a refresh, an INSERT does not.
            string head = sql.TrimStart();
            if (!head.StartsWith("ATTACH", StringComparison.OrdinalIgnoreCase) && !head.StartsWith("DETACH", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            _attachedDbs.Clear();
            using (SQLiteCommand command = new SQLiteCommand("PRAGMA database_list", _connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // database_list rows are (seq, name, file); main and temp belong to the
                    // connection itself rather than being attached, so only the other rows are
                    // remembered as name and file pairs.
                    string name = reader.GetValue(1).ToString();
                    if (name != "main" && name != "temp")
                    {
                        _attachedDbs.Add(new KeyValuePair<string, string>(name, reader.GetValue(2).ToString()));
                    }
                }
            }
        }
        #endregion

        #region トランザクション
        /// <summary>
        /// トランザクション開始
        /// </summary>
        public void BeginTransaction()
        {
            // A second call while a transaction is open does nothing, so calls don't nest:
            // everything up to the next commit or rollback shares one transaction.
            if (_transaction == null)
            {
                _transaction = GetConnection().BeginTransaction();
            }
        }

        /// <summary>
        /// コミット
        /// </summary>
        public void CommitTransaction()
        {
            // Without a transaction this does nothing; if Commit throws, the field stays set and a
            // later RollbackTransaction or CloseDb disposes it.
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction.Dispose();
                _transaction = null;
            }
        }

        /// <summary>
        /// ロールバック。トランザクションがなければ何もしない。
        /// </summary>
        public void RollbackTransaction()
        {
            if (_transaction != null)
            {
                try
                {
                    // A failed rollback is only logged so the transaction is still disposed and
                    // cleared; CloseDb depends on this method not throwing.
                    _transaction.Rollback();
                }
                catch (Exception ex)
                {
                    NLogger.Error(ex.Message);
                }
                _transaction.Dispose();
                _transaction = null;
            }
        }
        #endregion

        #region 検索
        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>結果</returns>
        public DataTable QuerySelect(string sql, IEnumerable<SQLiteParameter> parameters = null)
        {
            return Fill(sql, parameters, false);
        }

        /// <summary>
        /// 検索（先頭の1行だけ）
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>結果（0行か1行）</returns>
        public DataTable QuerySelectOne(string sql, IEnumerable<SQLiteParameter> parameters = null)
        {
            return Fill(sql, parameters, true);
        }

        private DataTable Fill(string sql, IEnumerable<SQLiteParameter> parameters, bool oneRow)
        {
            DataTable dataTable = new DataTable();
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                if (oneRow)
                {
                    // Fill with start 0 and at most 1 record keeps only the first row; a query
                    // that returns no rows gives a table with zero rows.
                    adapter.Fill(0, 1, dataTable);
                }
                else
                {
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新系SQLを実行する
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>影響を受けた行数</returns>
        public int ExecuteQuery(string sql, IEnumerable<SQLiteParameter> parameters = null)
        {
            int count;
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            {
                count = command.ExecuteNonQuery();
            }
            RememberAttachedDbs(sql);
            return count;
        }

        /// <summary>
        /// 同じSQLをパラメータの組ごとに実行する
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="parametersList">パラメータの組のリスト</param>
        /// <returns>影響を受けた行数の合計</returns>
        public int ExecuteQuery(string sql, List<SQLiteParameter[]> parametersList)
        {
            // Each parameter set runs as its own command under the instance's transaction, if any;
            // e.g. three sets that each update one row return 3, and an empty list returns 0. An
            // exception stops the loop with earlier statements already applied.
            int count = 0;
            foreach (SQLiteParameter[] parameters in parametersList)
            {
                count += ExecuteQuery(sql, parameters);
            }
            return count;
        }

        /// <summary>
        /// 更新系SQLを1件実行する
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>影響を受けた行数</returns>
        public int ExecuteQueryOne(string sql, IEnumerable<SQLiteParameter> parameters = null)
        {
            return ExecuteQuery(sql, parameters);
        }

        /// <summary>
        /// パラメータなしのSQLを順に実行する
        /// </summary>
        /// <param name="sqlList">SQLのリスト</param>
        /// <returns>SQLごとの影響を受けた行数</returns>
        public List<int> ExecuteQueries(List<string> sqlList)
        {
            List<int> counts = new List<int>();
            foreach (string sql in sqlList)
            {
                counts.Add(ExecuteQuery(sql));
            }
            return counts;
        }
        #endregion

        #region バージョン
        /// <summary>
        /// DBのバージョンを確認し、違えば（またはmodeが作り直しなら）createSqlsでbaseDbFilePathを作り直す。
        /// このインスタンスのファイル（baseDbFilePathのコピー、またはまだないbaseDbFilePath自身）を確認に使う。
        /// 作り直しは別ファイルで行い、同じ名前のテーブルの同じ名前の列のデータを引き継いでから差し替える。
        /// 差し替える前の元ファイルは、FourceToCreateAndNoBackup以外なら「元ファイル名.yyyyMMddHHmmss.bak」に残す。
        /// </summary>
        /// <param name="version">バージョン</param>
        /// <param name="createSqls">テーブル作成SQL</param>
        /// <param name="baseDbFilePath">対象DBファイル</param>
        /// <param name="mode">作成モード</param>
        /// <param name="tableUpdated">テーブルを作った・作り直したときtrue</param>
        /// <returns>baseDbFilePathが使えるときtrue</returns>
        public bool CheckDbVersion(int version, List<string> createSqls, string baseDbFilePath, CreateDbModeEnum mode, out bool tableUpdated)
        {
            // baseExists is judged on baseDbFilePath, but the version is read from this instance's
            // file. When the two full paths differ (case ignored), the instance's file counts as a
            // copy and the finally block deletes it on every exit.
            tableUpdated = false;
            bool baseExists = File.Exists(baseDbFilePath);
            bool isCopy = !string.Equals(Path.GetFullPath(_dbFilePath), Path.GetFullPath(baseDbFilePath), StringComparison.OrdinalIgnoreCase);
            // For a target "data.db" the rebuild goes into "data.db.new"; any such file is cleared
            // before the build and again in the finally block.
            string newDbFilePath = baseDbFilePath + ".new";
            try
            {
                // まだファイルがなければバージョン0（作る）
                int currentVersion = 0;
                // When the target is missing the version stays 0. Otherwise it is read and the
                // connection closed straight away, so this instance holds no handle on the file
                // during the rebuild.
                if (baseExists)
                {
                    OpenDb("CheckDbVersion");
                    try
                    {
                        currentVersion = ReadUserVersion(_connection);
                    }
                    finally
                    {
                        CloseDb("CheckDbVersion");
                    }
                }

                // Only Normal mode with an existing file at the same version skips the rebuild:
                // stored 3 and requested 3 returns true with tableUpdated false. Stored 2, a
                // missing file, or either force mode rebuilds.
                if (mode == CreateDbModeEnum.Normal && baseExists && currentVersion == version)
                {
                    return true;
                }

                NLogger.Info("CheckDbVersion " + baseDbFilePath + " " + currentVersion + " -> " + version + " " + mode);
                // 新しいファイルにテーブルを作り、データを引き継ぐ
                DeleteIfExists(newDbFilePath);
                using (SQLiteConnection connection = CreateConnection(newDbFilePath, _password))
                {
                    connection.Open();
                    // All create statements commit together; if one fails the transaction is
                    // disposed uncommitted, the exception propagates and the target file is left
                    // as it was.
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (string sql in createSqls)
                        {
                            using (SQLiteCommand command = new SQLiteCommand(sql, connection, transaction))
                            {
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                    if (baseExists)
                    {
                        // Data comes from this instance's file, which may be a copy of the target,
                        // and only when the target existed; otherwise the new file gets tables but
                        // no rows.
                        CopyData(connection, _dbFilePath);
                    }
                    WriteUserVersion(connection, version);
                }
                // Clearing the pools releases pooled handles so the copy, delete and move below
                // can work on the files.
                SQLiteConnection.ClearAllPools();

                // 元ファイルをバックアップして差し替える
                if (baseExists && mode != CreateDbModeEnum.FourceToCreateAndNoBackup)
                {
                    // The backup is named target path + "." + local time as yyyyMMddHHmmss +
                    // ".bak"; a backup from the same second is overwritten.
                    File.Copy(baseDbFilePath, baseDbFilePath + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak", true);
                }
                // 上書きコピーではなく差し替える（元ファイルを開いている接続は元の内容のまま）
                DeleteIfExists(baseDbFilePath);
                // File.Move will not overwrite, which is why the target is deleted first; between
                // these two lines the target path briefly has no file.
                File.Move(newDbFilePath, baseDbFilePath);
                tableUpdated = true;
                return true;
            }
            finally
            {
                // Every return from this method is true, and failures surface only as exceptions.
                // In either case the leftover .new file and the instance's copy are removed here.
                DeleteIfExists(newDbFilePath);
                if (isCopy)
                {
                    DeleteIfExists(_dbFilePath);
                }
            }
        }

        /// <summary>
        /// DBのバージョンを取得する
        /// </summary>
        /// <returns>バージョン（取得できなければ-1）</returns>
        public int GetDbVersion()
        {
            try
            {
                // OpenDb does nothing on an open instance but CloseDb always runs, so this leaves
                // the instance closed with any transaction rolled back. Any failure is logged and
                // gives -1.
                OpenDb("GetDbVersion");
                return ReadUserVersion(_connection);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                return -1;
            }
            finally
            {
                CloseDb("GetDbVersion");
            }
        }

        /// <summary>
        /// DBのバージョンを設定する
        /// </summary>
        /// <param name="dbFilePath">DBファイルのパス</param>
        /// <param name="newVersion">バージョン</param>
        /// <returns>成功したときtrue</returns>
        public bool SetDbVersion(string dbFilePath, int newVersion)
        {
            try
            {
                // Uses its own connection to dbFilePath with this instance's password, independent
                // of _connection and its transaction; errors are logged and reported as false.
                using (SQLiteConnection connection = CreateConnection(dbFilePath, _password))
                {
                    connection.Open();
                    WriteUserVersion(connection, newVersion);
                }
                SQLiteConnection.ClearAllPools();
                return true;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                return false;
            }
        }
        #endregion

        #region 内部処理
        private static SQLiteConnection CreateConnection(string dbFilePath, string password)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = dbFilePath;
            if (!string.IsNullOrEmpty(password))
            {
                builder.Password = password;
            }
            return new SQLiteConnection(builder.ToString());
        }

        private SQLiteCommand CreateCommand(string sql, IEnumerable<SQLiteParameter> parameters)
        {
            // GetConnection opens the instance if needed; _transaction is null when none is open,
            // and the command then runs outside a transaction.
            SQLiteCommand command = new SQLiteCommand(sql, GetConnection(), _transaction);
            if (parameters != null)
            {
                foreach (SQLiteParameter parameter in parameters)
                {
                    // SQLiteの名前付きパラメータは大文字小文字を区別しないため、SQL側の綴りに合わせる
                    Match match = string.IsNullOrEmpty(parameter.ParameterName) || "@:$".IndexOf(parameter.ParameterName[0]) < 0 ? Match.Empty
                        : Regex.Match(sql, Regex.Escape(parameter.ParameterName) + @"(?!\w)", RegexOptions.IgnoreCase);
                    // Example: parameter "@id" with SQL "... WHERE ID = @Id" matches "@Id" and is
                    // renamed to it, while the lookahead keeps "@id" from matching "@idx". A name
                    // without @, : or $, or with no match, stays as given, and the caller's
                    // parameter object itself is renamed.
                    if (match.Success)
                    {
                        parameter.ParameterName = match.Value;
                    }
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        private static int ReadUserVersion(SQLiteConnection connection)
        {
            using (SQLiteCommand command = new SQLiteCommand("PRAGMA user_version", connection))
            {
                // user_version comes back as an integer object, and Convert.ToInt32 turns it into
                // int; a fresh file reads as 0.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        private static void WriteUserVersion(SQLiteConnection connection, int version)
        {
            // PRAGMAはパラメータを取れないため数値を埋め込む
            using (SQLiteCommand command = new SQLiteCommand("PRAGMA user_version = " + version.ToString(), connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// oldDbFilePathのテーブルから、connectionのDBにある同じ名前のテーブルへ、同じ名前の列のデータを写す
        /// </summary>
        private static void CopyData(SQLiteConnection connection, string oldDbFilePath)
        {
            using (SQLiteCommand attach = new SQLiteCommand("ATTACH DATABASE @path AS olddb", connection))
            {
                attach.Parameters.Add(new SQLiteParameter("@path", oldDbFilePath));
                attach.ExecuteNonQuery();
            }
            try
            {
                List<string> tables = ReadNames(connection, "SELECT name FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", 0);
                List<string> oldTables = ReadNames(connection, "SELECT name FROM olddb.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", 0);
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    foreach (string table in tables)
                    {
                        // Names match case-insensitively; a table only in the new schema stays
                        // empty, and one only in the old file is not carried over.
                        if (!oldTables.Exists(t => string.Equals(t, table, StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                        // table_info gives the column name at index 1. Old (id, name, memo) and
                        // new (id, name, kind) give INSERT INTO main."T" ("id","name") SELECT
                        // "id","name" FROM olddb."T": memo is dropped and kind gets nothing from
                        // the old file.
                        List<string> oldColumns = ReadNames(connection, "PRAGMA olddb.table_info(" + Quote(table) + ")", 1);
                        List<string> columns = ReadNames(connection, "PRAGMA main.table_info(" + Quote(table) + ")", 1)
                            .FindAll(c => oldColumns.Exists(o => string.Equals(o, c, StringComparison.OrdinalIgnoreCase)));
                        // With no shared column there is nothing to insert, and an INSERT with an
                        // empty column list would not be valid SQL.
                        if (columns.Count == 0)
                        {
                            continue;
                        }
                        string columnList = string.Join(",", columns.ConvertAll(Quote).ToArray());
                        string sql = "INSERT INTO main." + Quote(table) + " (" + columnList + ") SELECT " + columnList + " FROM olddb." + Quote(table);
                        using (SQLiteCommand command = new SQLiteCommand(sql, connection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    // All tables are copied in one transaction. An insert that breaks a rule of
                    // the new schema throws, nothing is copied, and CheckDbVersion aborts before
                    // any file is swapped.
                    transaction.Commit();
                }
            }
            finally
            {
                // Detaching in finally, after the transaction's using block has ended, keeps olddb
                // from staying attached to the new file's connection even when copying fails.
                using (SQLiteCommand detach = new SQLiteCommand("DETACH DATABASE olddb", connection))
                {
                    detach.ExecuteNonQuery();
                }
            }
        }

        private static List<string> ReadNames(SQLiteConnection connection, string sql, int column)
        {
            List<string> names = new List<string>();
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add(reader.GetValue(column).ToString());
                }
            }
            return names;
        }

        private static string Quote(string name)
        {
            // Wraps an identifier in double quotes and doubles any inner quote, e.g. my"tab
            // becomes "my""tab".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static void DeleteIfExists(string path)
        {
            // A missing file is not an error, which the cleanup in CheckDbVersion relies on, since
            // the .new file has usually been moved away by then.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        #endregion
    }
}
