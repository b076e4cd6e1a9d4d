/*
 * Builds the SQL text for registering workers against a construction and for searching, updating
 * and pruning those registrations; each method returns a new string whose @-named parameters the
 * caller must bind. The functions used for the registration timestamp are SQLite functions. A
 * resync is done in steps across these methods. First every registration row of a construction is
 * marked with imported_at = 'DELETE'. Each worker that should stay is then either reset to NULL or
 * inserted with NULL. The rows still marked are deleted, and finally the daily and monthly history
 * rows whose worker registration is gone are deleted.
 */
using System.Text;

namespace RensaRix.Model.Sql
{
    class ConstructionAndWorkerFormSql
    {
        /// <summary>
        /// 共済従事者情報登録・参照のための検索処理のSQLを取得します。
        /// </summary>
        public static string GetSqlSearchWorkers()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("   kyosai_keiyaku_code, ");
            sql.Append("   kyosai_worker_code, ");
            sql.Append("   last_name, ");
            sql.Append("   first_name, ");
            sql.Append("   remarks, ");
            sql.Append("   additional_text_01, ");
            sql.Append("   record_status, ");
            sql.Append("   imported_at, ");
            sql.Append("   registered_at, ");
            sql.Append("   registered_user ");
            sql.Append(" FROM tm_worker ");
            // The parentheses keep the OR group together, so the record_status and contract
            // filters below apply to every match and not only to the last LIKE term.
            sql.Append(" WHERE ( ");
            // The worker code is matched against its own parameter, so the caller can give it a
            // different pattern from the one used for the name, remarks and text columns. A NULL
            // in either parameter makes that LIKE yield NULL, which never matches.
            sql.Append("   kyosai_worker_code LIKE @searchWordForKyosaiWorkerCode OR ");
            sql.Append("   first_name LIKE @searchWord OR ");
            sql.Append("   last_name LIKE @searchWord OR ");
            sql.Append("   remarks LIKE @searchWord OR ");
            sql.Append("   additional_text_01 LIKE @searchWord");
            sql.Append(" ) AND ");
            // Only rows whose record_status is exactly 'Y' are returned, whatever the search words
            // match.
            sql.Append("   record_status = 'Y' AND ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            // The ordering starts with registered_at, so the oldest registrations come first, with
            // the codes breaking ties.
            sql.Append(" ORDER BY registered_at, kyosai_keiyaku_code, kyosai_worker_code ");

            return sql.ToString();
        }


        /// <summary>
        /// 共済従事者・工事登録情報照会のための検索処理のSQLを取得します。
        /// </summary>
        public static string GetSqlSearchConstructionsAndWorkers()
        {
            // Lists the registration rows for one construction, identified by five key parameters,
            // along with the worker's name columns where a worker row is found.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("   cw.kyosai_keiyaku_code, ");
            sql.Append("   cw.kyosai_worker_code, ");
            sql.Append("   wk.last_name, ");
            sql.Append("   wk.first_name, ");
            sql.Append("   remarks, ");
            sql.Append("   additional_text_01, ");
            sql.Append("   record_status, ");
            sql.Append("   wk.additional_text_01, ");
            sql.Append("   cw.branch_code, ");
            sql.Append("   cw.construction_code, ");
            sql.Append("   cw.own_kyosai_keiyaku_code, ");
            sql.Append("   cw.own_branch_code, ");
            sql.Append("   cw.imported_at, ");
            sql.Append("   cw.registered_at, ");
            sql.Append("   cw.registered_user ");
            sql.Append(" FROM tr_construction_and_worker as cw ");
            // A LEFT JOIN keeps a registration row even when no tm_worker row matches it; in that
            // case the wk columns come back NULL.
            sql.Append(" LEFT JOIN tm_worker AS wk ON (");
            // The worker is looked up under the registration's own_kyosai_keiyaku_code, not under
            // its kyosai_keiyaku_code.
            sql.Append("   cw.own_kyosai_keiyaku_code = wk.kyosai_keiyaku_code AND ");
            sql.Append("   cw.kyosai_worker_code = wk.kyosai_worker_code) ");
            sql.Append(" WHERE ");
            sql.Append("   cw.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sql.Append("   cw.branch_code = @branchCode AND ");
            sql.Append("   cw.construction_code = @constructionCode AND ");
            sql.Append("   cw.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sql.Append("   cw.own_branch_code = @ownBranchCode ");
            sql.Append(" ORDER BY cw.registered_at, cw.kyosai_keiyaku_code, cw.kyosai_worker_code ");

            return sql.ToString();
        }


        /// <summary>
        /// 工事従事者情報を更新します（取り込み後のフラグに更新）。
        /// </summary>
        public static string GetSqlUpdateConstructionsAndWorkers()
        {
            // Setting imported_at back to NULL lifts the 'DELETE' mark from this one row. A row
            // reset here survives the later sweep, so this update must run after the marking
            // update and before the delete.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_construction_and_worker ");
            sql.Append(" SET ");
            sql.Append("   imported_at = NULL ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sql.Append("   branch_code = @branchCode AND ");
            sql.Append("   construction_code = @constructionCode AND ");
            sql.Append("   own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sql.Append("   own_branch_code = @ownBranchCode AND ");
            // All six key columns are matched, so only the one worker's registration under this
            // construction is changed.
            sql.Append("   kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }


        /// <summary>
        /// 工事従事者情報を登録します。
        /// </summary>
        public static string GetSqlInsertConstructionsAndWorkers()
        {
            // The new registration row takes the same five construction key columns plus the
            // worker code that the update and existence query match on.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_and_worker ");
            sql.Append("   ( ");
            sql.Append("      kyosai_keiyaku_code, ");
            sql.Append("      branch_code, ");
            sql.Append("      construction_code, ");
            sql.Append("      own_kyosai_keiyaku_code, ");
            sql.Append("      own_branch_code, ");
            sql.Append("      kyosai_worker_code, ");
            sql.Append("      imported_at, ");
            sql.Append("      registered_at, ");
            sql.Append("      registered_user ");
            sql.Append("   ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode, ");
            sql.Append("     @branchCode, ");
            sql.Append("     @constructionCode, ");
            sql.Append("     @ownKyosaiKeiyakuCode, ");
            sql.Append("     @ownBranchCode, ");
            sql.Append("     @kyosaiWorkerCode, ");
            // A new row starts with imported_at NULL, so a delete sweep that removes only 'DELETE'
            // rows leaves it in place.
            sql.Append("     NULL, ");
            // The registration time is taken from the database clock in local time and stored as a
            // 14-digit string of year, month, day, hour, minute and second, with no separators.
            sql.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("     @userName ");
            sql.Append("   ) ");

            return sql.ToString();
        }


        /// <summary>
        /// 工事従事者情報が工事従事者情報登録情報に存在しているか確認するためのSQLを取得します。
        /// </summary>
        public static string GetSqlRecordExists()
        {
            // Selects by the full six-column key. An empty result means this worker has no
            // registration under the construction, and any returned row means it does.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("   kyosai_keiyaku_code, ");
            sql.Append("   kyosai_worker_code ");
            sql.Append(" FROM tr_construction_and_worker ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode ");
            sql.Append("   AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("   AND own_branch_code = @ownBranchCode ");
            sql.Append("   AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }


        /// <summary>
        /// 工事従事者情報を削除するための状態を更新します。
        /// </summary>
        public static string GetSqlUpdateConstructionAndWorkersToPrepareDeletion()
        {
            // Marks every registration row of the construction for removal by putting the literal
            // 'DELETE' into imported_at.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_construction_and_worker ");
            sql.Append(" SET imported_at = 'DELETE' ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode ");
            sql.Append("   AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            // There is no worker filter, so every worker registered under these five key values is
            // marked at once.
            sql.Append("   AND own_branch_code = @ownBranchCode ");

            return sql.ToString();
        }


        /// <summary>
        /// 削除準備済みの工事従事者情報登録情報を削除します。
        /// </summary>
        public static string GetSqlDeleteConstructionAndWorkers()
        {
            // Removes the registration rows of one construction that still carry the mark. It must
            // run after the marking update and after the survivors have been reset or inserted.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM tr_construction_and_worker ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode ");
            sql.Append("   AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("   AND own_branch_code = @ownBranchCode ");
            // The filter is on the marker value, so rows whose imported_at is NULL or any other
            // value are kept.
            sql.Append("   AND imported_at = 'DELETE' ");

            return sql.ToString();
        }


        /// <summary>
        /// 不要な作業時間（月度）情報を削除します。
        /// </summary>
        public static string GetSqlDeleteWorkingHistoryMonthly()
        {
            // Removes monthly history rows of the construction whose worker no longer has a
            // registration row. It should run after the registration delete, or it will find the
            // marked rows still present and keep their history.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode ");
            sql.Append("   AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("   AND own_branch_code = @ownBranchCode ");
            // A history row is deleted only when no registration row shares all six key values
            // with it. For example, if worker W had monthly rows but its registration was swept
            // away, the subquery finds nothing for W, so W's rows go, while rows of re-registered
            // workers stay.
            sql.Append("   AND NOT EXISTS ");
            sql.Append("   ( ");
            sql.Append("     SELECT * FROM tr_construction_and_worker AS a ");
            sql.Append("     WHERE ");
            sql.Append("       a.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("       AND a.branch_code = @branchCode ");
            sql.Append("       AND a.construction_code = @constructionCode ");
            sql.Append("       AND a.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("       AND a.own_branch_code = @ownBranchCode ");
            // These six equalities tie the subquery to the outer history row being tested; the
            // parameter filters above limit it to the same construction.
            sql.Append("       AND a.kyosai_keiyaku_code = tr_working_history_monthly.kyosai_keiyaku_code ");
            sql.Append("       AND a.branch_code = tr_working_history_monthly.branch_code ");
            sql.Append("       AND a.construction_code = tr_working_history_monthly.construction_code ");
            sql.Append("       AND a.own_kyosai_keiyaku_code = tr_working_history_monthly.own_kyosai_keiyaku_code ");
            sql.Append("       AND a.own_branch_code = tr_working_history_monthly.own_branch_code ");
            sql.Append("       AND a.kyosai_worker_code = tr_working_history_monthly.kyosai_worker_code ");
            sql.Append("   ) ");

            return sql.ToString();
        }


        /// <summary>
        /// 不要な作業時間（日次）情報を削除します。
        /// </summary>
        public static string GetSqlDeleteWorkingHistory()
        {
            // Applies the same rule as the monthly delete to the daily history table: rows of this
            // construction without a matching six-column registration are removed.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM tr_working_history ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode ");
            sql.Append("   AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("   AND own_branch_code = @ownBranchCode ");
            sql.Append("   AND NOT EXISTS ");
            sql.Append("   ( ");
            sql.Append("     SELECT * FROM tr_construction_and_worker AS a ");
            sql.Append("     WHERE ");
            sql.Append("       a.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("       AND a.branch_code = @branchCode ");
            sql.Append("       AND a.construction_code = @constructionCode ");
            sql.Append("       AND a.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("       AND a.own_branch_code = @ownBranchCode ");
            sql.Append("       AND a.kyosai_keiyaku_code = tr_working_history.kyosai_keiyaku_code ");
            sql.Append("       AND a.branch_code = tr_working_history.branch_code ");
            sql.Append("       AND a.construction_code = tr_working_history.construction_code ");
            sql.Append("       AND a.own_kyosai_keiyaku_code = tr_working_history.own_kyosai_keiyaku_code ");
            sql.Append("       AND a.own_branch_code = tr_working_history.own_branch_code ");
            sql.Append("       AND a.kyosai_worker_code = tr_working_history.kyosai_worker_code ");
            sql.Append("   ) ");

            return sql.ToString();
        }
    }
}
