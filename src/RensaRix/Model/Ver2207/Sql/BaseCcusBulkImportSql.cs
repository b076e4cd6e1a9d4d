/*
 * Builds, as plain SQL text for SQLite, the statements used by a bulk import of company,
 * construction, construction-tree, worker and work-history data. Five methods empty the tw_*_temp
 * staging tables, five insert rows into them and five read rows back by key. The rest look up,
 * update or insert rows in the tm_* and tr_* tables, find the highest row_number, count daily rows
 * that have filled-in days, and save and read rows in tr_import_worker_save. Every method is
 * static, creates its own StringBuilder and returns a new string, so no state is shared between
 * calls. Values reach the database only through @-named parameters, which the caller binds under
 * matching names. Where a statement sets audit timestamps, it either computes them in SQLite or
 * takes them from parameters, depending on the method.
 */
using System.Text;
namespace RensaRix.Model.Ver2207.Sql {
    /// <summary>
    /// The class has no fields and no instance members, and every method can be called without
    /// creating an object. Each appended fragment starts and ends with spaces, so joining two
    /// fragments never runs two SQL words together. The resulting runs of blanks have no other
    /// meaning and SQLite ignores them.
    /// </summary>
    public class BaseCcusBulkImportSql {

        #region [152] 作業履歴一括取込します テーブル一時削除

        #region [API] 協力会社テーブル削除
        /// <summary>
        /// 協力会社一時テーブルを全部削除する。
        /// </summary>
        public static string GetSqlDeleteCompanyTemp()
        {
            // Builds a DELETE with no WHERE clause, so every row in tw_company_temp is removed
            // whatever its key. Appending " DELETE ", " FROM " and "    tw_company_temp " yields "
            // DELETE  FROM     tw_company_temp ". The padding keeps the keywords apart, and the
            // extra blanks are harmless. Running it on an empty table removes nothing and is not
            // an error.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tw_company_temp ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 工事テーブル削除
        /// <summary>
        /// 工事一時テーブルを全部削除する。
        /// </summary>
        public static string GetSqlDeleteConstructionTemp()
        {
            // Uses the same unconditional DELETE shape as the company version, aimed at
            // tw_construction_temp. Every staged construction row is dropped, so rows inserted
            // afterwards through GetSqlInsertConstructionTemp start from an empty table.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tw_construction_temp ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 工事ツリーテーブル削除
        /// <summary>
        /// 工事ツリー一時テーブルを全部削除する。
        /// </summary>
        public static string GetSqlDeleteConstructionTreeTemp()
        {
            // Clears tw_construction_tree_temp completely. GetSqlConstructionTreeTemp matches on
            // nine key columns, so an old row left here with the same nine values would be found
            // alongside, or instead of, a newly staged one. An empty table makes a match depend
            // only on rows staged since the delete.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tw_construction_tree_temp ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 作業履歴テーブル削除
        /// <summary>
        /// 作業履歴一時テーブルを全部削除する。
        /// </summary>
        public static string GetSqlDeleteWorkingHistoryTemp()
        {
            // Removes every row of tw_working_history_temp, the table that
            // GetSqlInsertWorkingHistoryDailyTemp fills and GetSqlSelectWorkingHistoryDailyTemp
            // reads. No filter is applied, so rows for all codes, constructions and months go at
            // once.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tw_working_history_temp ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 作業履歴(月間)テーブル削除
        /// <summary>
        /// 作業履歴(月間)一時テーブルを全部削除する。
        /// </summary>
        public static string GetSqlDeleteWorkingHistoryMonthlyTemp()
        {
            // Removes every row of tw_working_history_monthly_temp. That table is filled by
            // GetSqlInsertWorkingHistoryMonthlyTemp and read by
            // GetSqlSelectWorkingHistoryMonthlyTemp, in the same pairing the daily trio uses.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tw_working_history_monthly_temp ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 協力会社一時テーブル追加

        /// <summary>
        /// 協力会社一時テーブルを追加する。
        /// </summary>
        public static string GetSqlInsertCompanyTemp()
        {
            // Builds a single-row INSERT for tw_company_temp with 31 columns and 31 values matched
            // by position: the first listed column receives the first listed value, and so on.
            // When adding or removing a column, change both lists at the same place. Otherwise
            // values shift into the wrong columns, or SQLite rejects the count mismatch. The
            // column list is the same as in GetSqlInsertCompany and GetSqlSelectCompanysTemp, so a
            // staged row reads back in the same shape.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" INSERT ");
            sqlbld.Append(" INTO tw_company_temp( ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , corporate_number ");
            sqlbld.Append("    , data_type ");
            sqlbld.Append("    , company_type ");
            sqlbld.Append("    , kyosai_keiyaku_name ");
            sqlbld.Append("    , post_code ");
            sqlbld.Append("    , prefecture ");
            sqlbld.Append("    , address_1 ");
            sqlbld.Append("    , address_2 ");
            sqlbld.Append("    , address_3 ");
            sqlbld.Append("    , tel ");
            sqlbld.Append("    , fax ");
            sqlbld.Append("    , contact_mail_address ");
            sqlbld.Append("    , contact_department ");
            sqlbld.Append("    , contact_position ");
            sqlbld.Append("    , contact_person_name ");
            sqlbld.Append("    , report_type ");
            sqlbld.Append("    , cutoff_date ");
            sqlbld.Append("    , cutoff_date_month_type ");
            sqlbld.Append("    , company_name_alias ");
            sqlbld.Append("    , record_status ");
            sqlbld.Append("    , effective_date ");
            sqlbld.Append("    , effective_date_termination ");
            sqlbld.Append("    , branch_business_code ");
            // ccus_company_id is staged like any other bound column. On tm_company the same column
            // is the sole match key of GetSqlUpdateCompanyToClearCcusCompanyId.
            sqlbld.Append("    , ccus_company_id ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" ) ");
            sqlbld.Append(" VALUES ( ");
            // Positional pairing example: post_code is the seventh column listed and @postCode is
            // the seventh value listed, so the two stay linked only while both lists keep the same
            // order.
            sqlbld.Append("    @kyosaiKeiyakuCode ");
            sqlbld.Append("    , @branchCode ");
            sqlbld.Append("    , @corporateNumber ");
            sqlbld.Append("    , @dataType ");
            sqlbld.Append("    , @companyType ");
            sqlbld.Append("    , @kyosaiKeiyakuName ");
            sqlbld.Append("    , @postCode ");
            sqlbld.Append("    , @prefecture ");
            sqlbld.Append("    , @address_1 ");
            sqlbld.Append("    , @address_2 ");
            sqlbld.Append("    , @address_3 ");
            sqlbld.Append("    , @tel ");
            sqlbld.Append("    , @fax ");
            sqlbld.Append("    , @contactMailAddress ");
            sqlbld.Append("    , @contactDepartment ");
            sqlbld.Append("    , @contactPosition ");
            sqlbld.Append("    , @contactPersonName ");
            sqlbld.Append("    , @reportType ");
            sqlbld.Append("    , @cutoffDate ");
            sqlbld.Append("    , @cutoffDateMonthType ");
            sqlbld.Append("    , @companyNameAlias ");
            sqlbld.Append("    , @recordStatus ");
            sqlbld.Append("    , @effectiveDate ");
            sqlbld.Append("    , @effectiveDateTermination ");
            sqlbld.Append("    , @branchBusinessCode ");
            sqlbld.Append("    , @ccusCompanyId ");
            // imported_at, registered_at and updated_at are computed by SQLite rather than bound.
            // DATETIME('now', 'localtime') takes the current time in the database host's local
            // zone, and STRFTIME with '%Y%m%d%H%M%S' turns it into 14 digits with no separators,
            // year first. The width is fixed and larger units come first, so comparing these
            // strings as text orders them by time.
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // In the audit block only the two user columns come from parameters. @registeredUser
            // and @updatedUser are separate parameters even when they carry the same user, so each
            // needs its own binding.
            sqlbld.Append("    , @registeredUser ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @updatedUser ");
            sqlbld.Append(" ) ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 工事一時テーブル追加

        /// <summary>
        /// 工事一時テーブルを追加する。
        /// </summary>
        public static string GetSqlInsertConstructionTemp()
        {
            // Builds a 46-column INSERT into tw_construction_temp, matched by position with 46
            // parameters in VALUES. Its columns are the ones GetSqlInsertConstruction writes to
            // tm_construction, and nearly all parameter names are shared. The company alias
            // parameter is the one name that differs between the two inserts.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" INSERT ");
            sqlbld.Append(" INTO tw_construction_temp( ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , kyosai_keiyaku_name ");
            sqlbld.Append("    , construction_name ");
            sqlbld.Append("    , data_type ");
            sqlbld.Append("    , report_type ");
            sqlbld.Append("    , business_code ");
            sqlbld.Append("    , branch_business_code ");
            sqlbld.Append("    , owner_name ");
            sqlbld.Append("    , contractor_name ");
            sqlbld.Append("    , contractor_type ");
            sqlbld.Append("    , construction_starting_date ");
            sqlbld.Append("    , construction_completion_date ");
            sqlbld.Append("    , cutoff_date ");
            sqlbld.Append("    , cutoff_date_month_type ");
            sqlbld.Append("    , construction_name_alias ");
            sqlbld.Append("    , company_name_alias ");
            sqlbld.Append("    , post_code ");
            sqlbld.Append("    , prefecture ");
            sqlbld.Append("    , address_1 ");
            sqlbld.Append("    , address_2 ");
            sqlbld.Append("    , address_3 ");
            sqlbld.Append("    , tel ");
            sqlbld.Append("    , fax ");
            sqlbld.Append("    , contact_mail_address ");
            sqlbld.Append("    , contact_department ");
            sqlbld.Append("    , contact_position ");
            sqlbld.Append("    , contact_person_name ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , record_status ");
            sqlbld.Append("    , construction_status ");
            sqlbld.Append("    , electronic_application_status ");
            // site_id is staged here. tm_construction rows can be looked up by the same column
            // through GetSqlSelectConstructionBySiteId.
            sqlbld.Append("    , site_id ");
            sqlbld.Append("    , jv_name ");
            sqlbld.Append("    , jv_status ");
            sqlbld.Append("    , designated_format_import_status ");
            sqlbld.Append("    , prime_first_batch_csv_import_status ");
            sqlbld.Append("    , multiple_construction_aggregation_status ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" ) ");
            sqlbld.Append(" VALUES ( ");
            sqlbld.Append("   @kyosaiKeiyakuCode ");
            sqlbld.Append("    , @branchCode ");
            sqlbld.Append("    , @constructionCode ");
            sqlbld.Append("    , @kyosaiKeiyakuName ");
            sqlbld.Append("    , @constructionName ");
            sqlbld.Append("    , @dataType ");
            sqlbld.Append("    , @reportType ");
            sqlbld.Append("    , @businessCode ");
            sqlbld.Append("    , @branchBusinessCode ");
            sqlbld.Append("    , @ownerName ");
            sqlbld.Append("    , @contractorName ");
            sqlbld.Append("    , @contractorType ");
            sqlbld.Append("    , @constructionStartingDate ");
            sqlbld.Append("    , @constructionCompletionDate ");
            sqlbld.Append("    , @cutoffDate ");
            sqlbld.Append("    , @cutoffDateMonthType ");
            sqlbld.Append("    , @constructionNameAlias ");
            // company_name_alias takes its value from @constructionCompanyNameAlias here, whereas
            // GetSqlInsertConstruction feeds the same column from @companyNameAlias. A caller
            // reusing one parameter set for both inserts has to bind both names. This spelling
            // mirrors the construction_company_name_alias alias that
            // GetSqlSelectConstructionBySiteId gives construction.company_name_alias.
            sqlbld.Append("    , @constructionCompanyNameAlias ");
            sqlbld.Append("    , @postCode ");
            sqlbld.Append("    , @prefecture ");
            sqlbld.Append("    , @address_1 ");
            sqlbld.Append("    , @address_2 ");
            sqlbld.Append("    , @address_3 ");
            sqlbld.Append("    , @tel ");
            sqlbld.Append("    , @fax ");
            sqlbld.Append("    , @contactMailAddress ");
            sqlbld.Append("    , @contactDepartment ");
            sqlbld.Append("    , @contactPosition ");
            sqlbld.Append("    , @contactPersonName ");
            sqlbld.Append("    , @additionalText_01 ");
            sqlbld.Append("    , @additionalText_02 ");
            sqlbld.Append("    , @additionalText_03 ");
            sqlbld.Append("    , @recordStatus ");
            sqlbld.Append("    , @constructionStatus ");
            sqlbld.Append("    , @electronicApplicationStatus ");
            sqlbld.Append("    , @siteId ");
            sqlbld.Append("    , @jvName ");
            sqlbld.Append("    , @jvStatus ");
            sqlbld.Append("    , @designatedFormatImportStatus ");
            sqlbld.Append("    , @primeFirstBatchCsvImportStatus ");
            sqlbld.Append("    , @multipleConstructionAggregationStatus ");
            // Each of the three audit times comes from its own SQLite expression. SQLite evaluates
            // 'now' once per statement step, so within one executed INSERT, imported_at,
            // registered_at and updated_at receive the same 14-digit value.
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @registeredUser ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @updatedUser ");
            sqlbld.Append(" ) ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 工事ツリー一時テーブル追加
        /// <summary>
        /// 工事ツリー一時テーブルを追加する。
        /// </summary>
        public static string GetSqlInsertConstructionTreeTemp()
        {
            // Builds a 27-column INSERT into tw_construction_tree_temp. The first nine columns are
            // the construction key plus three code/branch pairs named first, upper and own. These
            // are exactly the nine columns that GetSqlConstructionTreeTemp and GetSqlSelectTree
            // filter on. A staged row is found again only if all nine parameters are bound to the
            // same values used here.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" INSERT ");
            sqlbld.Append(" INTO tw_construction_tree_temp( ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            // The first, upper and own groups each appear twice in the row: once as a code/branch
            // pair here and once as a name further on. Only the code/branch pairs take part in any
            // WHERE clause in this class; the names are carried data.
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_name ");
            sqlbld.Append("    , upper_kyosai_keiyaku_name ");
            sqlbld.Append("    , own_kyosai_keiyaku_name ");
            sqlbld.Append("    , remarks_to_receptor ");
            sqlbld.Append("    , reference_number_01 ");
            sqlbld.Append("    , reference_number_02 ");
            sqlbld.Append("    , reference_number_03 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            // created_kyosai_keiyaku_code, created_branch_code and created_environment are bound
            // by the caller like every other non-audit column. No statement in this class filters
            // on them.
            sqlbld.Append("    , created_kyosai_keiyaku_code ");
            sqlbld.Append("    , created_branch_code ");
            sqlbld.Append("    , created_environment ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" ) ");
            sqlbld.Append(" VALUES ( ");
            sqlbld.Append("    @kyosaiKeiyakuCode ");
            sqlbld.Append("    , @branchCode ");
            sqlbld.Append("    , @constructionCode ");
            sqlbld.Append("    , @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    , @firstBranchCode ");
            sqlbld.Append("    , @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    , @upperBranchCode ");
            sqlbld.Append("    , @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    , @ownBranchCode ");
            sqlbld.Append("    , @firstKyosaiKeiyakuName ");
            sqlbld.Append("    , @upperKyosaiKeiyakuName ");
            sqlbld.Append("    , @ownKyosaiKeiyakuName ");
            sqlbld.Append("    , @remarksToReceptor ");
            sqlbld.Append("    , @referenceNumber_01 ");
            sqlbld.Append("    , @referenceNumber_02 ");
            sqlbld.Append("    , @referenceNumber_03 ");
            sqlbld.Append("    , @additionalText_01 ");
            sqlbld.Append("    , @additionalText_02 ");
            sqlbld.Append("    , @additionalText_03 ");
            sqlbld.Append("    , @createdKyosaiKeiyakuCode ");
            sqlbld.Append("    , @createdBranchCode ");
            sqlbld.Append("    , @createdEnvironment ");
            // Uses the same database-side timestamp block as the other staging inserts.
            // registered_user and updated_user stay parameters.
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @registeredUser ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @updatedUser ");
            sqlbld.Append(" ) ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 作業履歴テーブル（施工日別）一時追加
        /// <summary>
        /// 作業履歴テーブル（施工日別）一時テーブルを追加する。
        /// </summary>
        public static string GetSqlInsertWorkingHistoryDailyTemp()
        {
            // Builds an 88-column INSERT into tw_working_history_temp. The columns are 19
            // identifying and person columns, then 31 pairs of date_NN_input_type and date_NN,
            // then three free-text columns and four audit columns (19 + 62 + 3 + 4 = 88).
            // Parameters follow the same order, so any new column has to be placed at the same
            // position in both lists.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" INSERT ");
            sqlbld.Append(" INTO tw_working_history_temp( ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , receiver_kyosai_keiyaku_code ");
            sqlbld.Append("    , receiver_branch_code ");
            sqlbld.Append("    , reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            // working_year_month is one of the columns the daily selects and the daily update
            // match on, alongside the five code/branch pairs and kyosai_worker_code.
            sqlbld.Append("    , working_year_month ");
            // row_number is stored as given. It is not part of any WHERE clause on the daily
            // tables. It appears only in the SET of the daily update, the ORDER BY of
            // GetSqlSelectWorkingHistoryDailyTemp and the MAX of GetSqlMaxRowNumberOnDaily.
            sqlbld.Append("    , row_number ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            // Each day slot is a pair, with date_NN_input_type first and then date_NN. The
            // parameter names drop the underscore before InputType (@date_01InputType), while the
            // column names keep it (date_01_input_type). Bindings must therefore use the parameter
            // spelling, not the column spelling.
            sqlbld.Append("    , date_01_input_type ");
            sqlbld.Append("    , date_01 ");
            sqlbld.Append("    , date_02_input_type ");
            sqlbld.Append("    , date_02 ");
            sqlbld.Append("    , date_03_input_type ");
            sqlbld.Append("    , date_03 ");
            sqlbld.Append("    , date_04_input_type ");
            sqlbld.Append("    , date_04 ");
            sqlbld.Append("    , date_05_input_type ");
            sqlbld.Append("    , date_05 ");
            sqlbld.Append("    , date_06_input_type ");
            sqlbld.Append("    , date_06 ");
            sqlbld.Append("    , date_07_input_type ");
            sqlbld.Append("    , date_07 ");
            sqlbld.Append("    , date_08_input_type ");
            sqlbld.Append("    , date_08 ");
            sqlbld.Append("    , date_09_input_type ");
            sqlbld.Append("    , date_09 ");
            sqlbld.Append("    , date_10_input_type ");
            sqlbld.Append("    , date_10 ");
            sqlbld.Append("    , date_11_input_type ");
            sqlbld.Append("    , date_11 ");
            sqlbld.Append("    , date_12_input_type ");
            sqlbld.Append("    , date_12 ");
            sqlbld.Append("    , date_13_input_type ");
            sqlbld.Append("    , date_13 ");
            sqlbld.Append("    , date_14_input_type ");
            sqlbld.Append("    , date_14 ");
            sqlbld.Append("    , date_15_input_type ");
            sqlbld.Append("    , date_15 ");
            sqlbld.Append("    , date_16_input_type ");
            sqlbld.Append("    , date_16 ");
            sqlbld.Append("    , date_17_input_type ");
            sqlbld.Append("    , date_17 ");
            sqlbld.Append("    , date_18_input_type ");
            sqlbld.Append("    , date_18 ");
            sqlbld.Append("    , date_19_input_type ");
            sqlbld.Append("    , date_19 ");
            sqlbld.Append("    , date_20_input_type ");
            sqlbld.Append("    , date_20 ");
            sqlbld.Append("    , date_21_input_type ");
            sqlbld.Append("    , date_21 ");
            sqlbld.Append("    , date_22_input_type ");
            sqlbld.Append("    , date_22 ");
            sqlbld.Append("    , date_23_input_type ");
            sqlbld.Append("    , date_23 ");
            sqlbld.Append("    , date_24_input_type ");
            sqlbld.Append("    , date_24 ");
            sqlbld.Append("    , date_25_input_type ");
            sqlbld.Append("    , date_25 ");
            sqlbld.Append("    , date_26_input_type ");
            sqlbld.Append("    , date_26 ");
            sqlbld.Append("    , date_27_input_type ");
            sqlbld.Append("    , date_27 ");
            sqlbld.Append("    , date_28_input_type ");
            sqlbld.Append("    , date_28 ");
            sqlbld.Append("    , date_29_input_type ");
            sqlbld.Append("    , date_29 ");
            sqlbld.Append("    , date_30_input_type ");
            sqlbld.Append("    , date_30 ");
            sqlbld.Append("    , date_31_input_type ");
            sqlbld.Append("    , date_31 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            // This staging insert has no imported_at column and only two database-computed
            // timestamps: registered_at and updated_at.
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" ) ");
            sqlbld.Append(" VALUES ( ");
            // The thirteen code/branch values bound here are the ones
            // GetSqlSelectWorkingHistoryDailyTemp later compares one by one. Each must be bound
            // identically for the staged row to be found.
            sqlbld.Append("    @kyosaiKeiyakuCode ");
            sqlbld.Append("    , @branchCode ");
            sqlbld.Append("    , @constructionCode ");
            sqlbld.Append("    , @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    , @firstBranchCode ");
            sqlbld.Append("    , @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    , @upperBranchCode ");
            sqlbld.Append("    , @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    , @ownBranchCode ");
            sqlbld.Append("    , @receiverKyosaiKeiyakuCode ");
            sqlbld.Append("    , @receiverBranchCode ");
            sqlbld.Append("    , @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    , @reporterBranchCode ");
            sqlbld.Append("    , @workingYearMonth ");
            sqlbld.Append("    , @rowNumber ");
            sqlbld.Append("    , @kyosaiWorkerCode ");
            sqlbld.Append("    , @technicianId ");
            sqlbld.Append("    , @lastName ");
            sqlbld.Append("    , @firstName ");
            sqlbld.Append("    , @date_01InputType ");
            sqlbld.Append("    , @date_01 ");
            sqlbld.Append("    , @date_02InputType ");
            sqlbld.Append("    , @date_02 ");
            sqlbld.Append("    , @date_03InputType ");
            sqlbld.Append("    , @date_03 ");
            sqlbld.Append("    , @date_04InputType ");
            sqlbld.Append("    , @date_04 ");
            sqlbld.Append("    , @date_05InputType ");
            sqlbld.Append("    , @date_05 ");
            sqlbld.Append("    , @date_06InputType ");
            sqlbld.Append("    , @date_06 ");
            sqlbld.Append("    , @date_07InputType ");
            sqlbld.Append("    , @date_07 ");
            sqlbld.Append("    , @date_08InputType ");
            sqlbld.Append("    , @date_08 ");
            sqlbld.Append("    , @date_09InputType ");
            sqlbld.Append("    , @date_09 ");
            sqlbld.Append("    , @date_10InputType ");
            sqlbld.Append("    , @date_10 ");
            sqlbld.Append("    , @date_11InputType ");
            sqlbld.Append("    , @date_11 ");
            sqlbld.Append("    , @date_12InputType ");
            sqlbld.Append("    , @date_12 ");
            sqlbld.Append("    , @date_13InputType ");
            sqlbld.Append("    , @date_13 ");
            sqlbld.Append("    , @date_14InputType ");
            sqlbld.Append("    , @date_14 ");
            sqlbld.Append("    , @date_15InputType ");
            sqlbld.Append("    , @date_15 ");
            sqlbld.Append("    , @date_16InputType ");
            sqlbld.Append("    , @date_16 ");
            sqlbld.Append("    , @date_17InputType ");
            sqlbld.Append("    , @date_17 ");
            sqlbld.Append("    , @date_18InputType ");
            sqlbld.Append("    , @date_18 ");
            sqlbld.Append("    , @date_19InputType ");
            sqlbld.Append("    , @date_19 ");
            sqlbld.Append("    , @date_20InputType ");
            sqlbld.Append("    , @date_20 ");
            sqlbld.Append("    , @date_21InputType ");
            sqlbld.Append("    , @date_21 ");
            sqlbld.Append("    , @date_22InputType ");
            sqlbld.Append("    , @date_22 ");
            sqlbld.Append("    , @date_23InputType ");
            sqlbld.Append("    , @date_23 ");
            sqlbld.Append("    , @date_24InputType ");
            sqlbld.Append("    , @date_24 ");
            sqlbld.Append("    , @date_25InputType ");
            sqlbld.Append("    , @date_25 ");
            sqlbld.Append("    , @date_26InputType ");
            sqlbld.Append("    , @date_26 ");
            sqlbld.Append("    , @date_27InputType ");
            sqlbld.Append("    , @date_27 ");
            sqlbld.Append("    , @date_28InputType ");
            sqlbld.Append("    , @date_28 ");
            sqlbld.Append("    , @date_29InputType ");
            sqlbld.Append("    , @date_29 ");
            sqlbld.Append("    , @date_30InputType ");
            sqlbld.Append("    , @date_30 ");
            sqlbld.Append("    , @date_31InputType ");
            sqlbld.Append("    , @date_31 ");
            sqlbld.Append("    , @additionalText_01 ");
            sqlbld.Append("    , @additionalText_02 ");
            sqlbld.Append("    , @additionalText_03 ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @registeredUser ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // This value binds @updated_user, with an underscore, whereas the other inserts in
            // this class use @updatedUser. The caller has to add a parameter under this exact
            // spelling for updated_user.
            sqlbld.Append("    , @updated_user ");
            sqlbld.Append(" ) ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 作業履歴テーブル（月間）一時追加
        /// <summary>
        /// 作業履歴テーブル（月間）一時テーブルを追加する。
        /// </summary>
        public static string GetSqlInsertWorkingHistoryMonthlyTemp()
        {
            // Builds a 34-column INSERT into tw_working_history_monthly_temp. It shares the
            // leading 13 code/branch columns with the daily staging insert. In place of
            // working_year_month and the 31 day pairs, it carries working_year_month_cutoff_date
            // and a single set of position, input type, stamp total, adjustment and memo columns.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" INSERT ");
            sqlbld.Append(" INTO tw_working_history_monthly_temp( ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , receiver_kyosai_keiyaku_code ");
            sqlbld.Append("    , receiver_branch_code ");
            sqlbld.Append("    , reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            // working_year_month_cutoff_date plays the matching role that working_year_month plays
            // on the daily side. The monthly select, the monthly update and the monthly staging
            // select all compare it for equality.
            sqlbld.Append("    , working_year_month_cutoff_date ");
            sqlbld.Append("    , row_number ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , position_code ");
            sqlbld.Append("    , input_type ");
            // total_stamps and adjustment_days are bound values, not derived from any day columns.
            // Nothing in this statement computes them.
            sqlbld.Append("    , total_stamps ");
            sqlbld.Append("    , adjustment_days ");
            sqlbld.Append("    , memo ");
            // ccus_working_history_import_flg, api_system_item_01 and api_system_item_02 are
            // written on insert, here and in GetSqlInsertWorkingMonthly.
            // GetSqlUpdateWorkingMonthly does not set them, so on the permanent table they keep
            // whatever the insert stored.
            sqlbld.Append("    , ccus_working_history_import_flg ");
            sqlbld.Append("    , api_system_item_01 ");
            sqlbld.Append("    , api_system_item_02 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" ) ");
            sqlbld.Append(" VALUES ( ");
            sqlbld.Append("    @kyosaiKeiyakuCode ");
            sqlbld.Append("    , @branchCode ");
            sqlbld.Append("    , @constructionCode ");
            sqlbld.Append("    , @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    , @firstBranchCode ");
            sqlbld.Append("    , @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    , @upperBranchCode ");
            sqlbld.Append("    , @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    , @ownBranchCode ");
            sqlbld.Append("    , @receiverKyosaiKeiyakuCode ");
            sqlbld.Append("    , @receiverBranchCode ");
            sqlbld.Append("    , @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    , @reporterBranchCode ");
            sqlbld.Append("    , @workingYearMonthCutoffDate ");
            sqlbld.Append("    , @rowNumber ");
            sqlbld.Append("    , @kyosaiWorkerCode ");
            sqlbld.Append("    , @technicianId ");
            sqlbld.Append("    , @lastName ");
            sqlbld.Append("    , @firstName ");
            sqlbld.Append("    , @positionCode ");
            sqlbld.Append("    , @inputType ");
            sqlbld.Append("    , @totalStamps ");
            sqlbld.Append("    , @adjustmentDays ");
            sqlbld.Append("    , @memo ");
            sqlbld.Append("    , @ccusWorkingHistoryImportFlg ");
            sqlbld.Append("    , @apiSystemItem_01 ");
            sqlbld.Append("    , @apiSystemItem_02 ");
            sqlbld.Append("    , @additionalText_01 ");
            sqlbld.Append("    , @additionalText_02 ");
            sqlbld.Append("    , @additionalText_03 ");
            // Two database-side timestamps fill registered_at and updated_at.
            // GetSqlInsertWorkingMonthly binds @registeredAt and @updatedAt instead, whereas this
            // staging insert never takes times from the caller.
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @registeredUser ");
            sqlbld.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlbld.Append("    , @updatedUser ");
            sqlbld.Append(" ) ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 一時協力会社抽出

        /// <summary>
        /// 一時協力会社を抽出する。
        /// </summary>
        public static string GetSqlSelectCompanysTemp()
        {
            // Reads staged company rows by kyosai_keiyaku_code and branch_code only, returning all
            // 31 columns in the order GetSqlInsertCompanyTemp wrote them. There is no ORDER BY, so
            // if several staged rows share the pair, their order is whatever SQLite returns.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , corporate_number ");
            sqlbld.Append("    , data_type ");
            sqlbld.Append("    , company_type ");
            sqlbld.Append("    , kyosai_keiyaku_name ");
            sqlbld.Append("    , post_code ");
            sqlbld.Append("    , prefecture ");
            sqlbld.Append("    , address_1 ");
            sqlbld.Append("    , address_2 ");
            sqlbld.Append("    , address_3 ");
            sqlbld.Append("    , tel ");
            sqlbld.Append("    , fax ");
            sqlbld.Append("    , contact_mail_address ");
            sqlbld.Append("    , contact_department ");
            sqlbld.Append("    , contact_position ");
            sqlbld.Append("    , contact_person_name ");
            sqlbld.Append("    , report_type ");
            sqlbld.Append("    , cutoff_date ");
            sqlbld.Append("    , cutoff_date_month_type ");
            sqlbld.Append("    , company_name_alias ");
            sqlbld.Append("    , record_status ");
            sqlbld.Append("    , effective_date ");
            sqlbld.Append("    , effective_date_termination ");
            sqlbld.Append("    , branch_business_code ");
            sqlbld.Append("    , ccus_company_id ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tw_company_temp ");
            // Both conditions are equality tests. A parameter bound to NULL matches no row,
            // because NULL = NULL is not true in SQL.
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 一時工事抽出

        /// <summary>
        /// 一時工事を抽出する。
        /// </summary>
        public static string GetSqlSelectConstructionTemp()
        {
            // Reads staged construction rows that match kyosai_keiyaku_code, branch_code and
            // construction_code. The three parameters carry the same names as in
            // GetSqlUpdateConstruction, whose WHERE uses the same key.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , kyosai_keiyaku_name ");
            sqlbld.Append("    , construction_name ");
            sqlbld.Append("    , data_type ");
            sqlbld.Append("    , report_type ");
            sqlbld.Append("    , business_code ");
            sqlbld.Append("    , branch_business_code ");
            sqlbld.Append("    , owner_name ");
            sqlbld.Append("    , contractor_name ");
            sqlbld.Append("    , contractor_type ");
            sqlbld.Append("    , construction_starting_date ");
            sqlbld.Append("    , construction_completion_date ");
            sqlbld.Append("    , cutoff_date ");
            sqlbld.Append("    , cutoff_date_month_type ");
            sqlbld.Append("    , construction_name_alias ");
            sqlbld.Append("    , company_name_alias ");
            sqlbld.Append("    , post_code ");
            sqlbld.Append("    , prefecture ");
            sqlbld.Append("    , address_1 ");
            sqlbld.Append("    , address_2 ");
            sqlbld.Append("    , address_3 ");
            sqlbld.Append("    , tel ");
            sqlbld.Append("    , fax ");
            sqlbld.Append("    , contact_mail_address ");
            sqlbld.Append("    , contact_department ");
            sqlbld.Append("    , contact_position ");
            sqlbld.Append("    , contact_person_name ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , record_status ");
            sqlbld.Append("    , construction_status ");
            sqlbld.Append("    , electronic_application_status ");
            sqlbld.Append("    , site_id ");
            sqlbld.Append("    , site_id_sub_number ");
            sqlbld.Append("    , jv_name ");
            sqlbld.Append("    , jv_status ");
            sqlbld.Append("    , designated_format_import_status ");
            sqlbld.Append("    , prime_first_batch_csv_import_status ");
            sqlbld.Append("    , multiple_construction_aggregation_status ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tw_construction_temp ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append(" ORDER BY ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");

            return sqlbld.ToString();
        }

        #endregion
        #region [API] 一時工事ツリー抽出

        /// <summary>
        /// 一時建設業振興基金ID-工事番号ツリーを抽出する。
        /// </summary>
        public static string GetSqlConstructionTreeTemp()
        {
            // Looks up a staged tree row by all nine key columns. A row is returned only when
            // every pair matches exactly, so a difference in any one of the first, upper or own
            // pairs gives no result. The returned columns are the 27 written by
            // GetSqlInsertConstructionTreeTemp.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_name ");
            sqlbld.Append("    , upper_kyosai_keiyaku_name ");
            sqlbld.Append("    , own_kyosai_keiyaku_name ");
            sqlbld.Append("    , remarks_to_receptor ");
            sqlbld.Append("    , reference_number_01 ");
            sqlbld.Append("    , reference_number_02 ");
            sqlbld.Append("    , reference_number_03 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , created_kyosai_keiyaku_code ");
            sqlbld.Append("    , created_branch_code ");
            sqlbld.Append("    , created_environment ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tw_construction_tree_temp ");
            // Unlike GetSqlSelectTree on tr_construction_tree, this query returns the full staged
            // row. That includes the names, reference numbers and created_* columns.
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    AND first_branch_code = @firstBranchCode ");
            sqlbld.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 一時作業履歴(施工日別)データ抽出

        /// <summary>
        /// 一時作業履歴(施工日別)データを抽出する。
        /// </summary>
        public static string GetSqlSelectWorkingHistoryDailyTemp()
        {
            // Reads staged daily rows by 15 equality conditions. These are the three
            // construction-key columns, the five code/branch pairs named first, upper, own,
            // receiver and reporter, working_year_month and kyosai_worker_code. All 88 inserted
            // columns come back.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , receiver_kyosai_keiyaku_code ");
            sqlbld.Append("    , receiver_branch_code ");
            sqlbld.Append("    , reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            sqlbld.Append("    , working_year_month ");
            sqlbld.Append("    , row_number ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , date_01_input_type ");
            sqlbld.Append("    , date_01 ");
            sqlbld.Append("    , date_02_input_type ");
            sqlbld.Append("    , date_02 ");
            sqlbld.Append("    , date_03_input_type ");
            sqlbld.Append("    , date_03 ");
            sqlbld.Append("    , date_04_input_type ");
            sqlbld.Append("    , date_04 ");
            sqlbld.Append("    , date_05_input_type ");
            sqlbld.Append("    , date_05 ");
            sqlbld.Append("    , date_06_input_type ");
            sqlbld.Append("    , date_06 ");
            sqlbld.Append("    , date_07_input_type ");
            sqlbld.Append("    , date_07 ");
            sqlbld.Append("    , date_08_input_type ");
            sqlbld.Append("    , date_08 ");
            sqlbld.Append("    , date_09_input_type ");
            sqlbld.Append("    , date_09 ");
            sqlbld.Append("    , date_10_input_type ");
            sqlbld.Append("    , date_10 ");
            sqlbld.Append("    , date_11_input_type ");
            sqlbld.Append("    , date_11 ");
            sqlbld.Append("    , date_12_input_type ");
            sqlbld.Append("    , date_12 ");
            sqlbld.Append("    , date_13_input_type ");
            sqlbld.Append("    , date_13 ");
            sqlbld.Append("    , date_14_input_type ");
            sqlbld.Append("    , date_14 ");
            sqlbld.Append("    , date_15_input_type ");
            sqlbld.Append("    , date_15 ");
            sqlbld.Append("    , date_16_input_type ");
            sqlbld.Append("    , date_16 ");
            sqlbld.Append("    , date_17_input_type ");
            sqlbld.Append("    , date_17 ");
            sqlbld.Append("    , date_18_input_type ");
            sqlbld.Append("    , date_18 ");
            sqlbld.Append("    , date_19_input_type ");
            sqlbld.Append("    , date_19 ");
            sqlbld.Append("    , date_20_input_type ");
            sqlbld.Append("    , date_20 ");
            sqlbld.Append("    , date_21_input_type ");
            sqlbld.Append("    , date_21 ");
            sqlbld.Append("    , date_22_input_type ");
            sqlbld.Append("    , date_22 ");
            sqlbld.Append("    , date_23_input_type ");
            sqlbld.Append("    , date_23 ");
            sqlbld.Append("    , date_24_input_type ");
            sqlbld.Append("    , date_24 ");
            sqlbld.Append("    , date_25_input_type ");
            sqlbld.Append("    , date_25 ");
            sqlbld.Append("    , date_26_input_type ");
            sqlbld.Append("    , date_26 ");
            sqlbld.Append("    , date_27_input_type ");
            sqlbld.Append("    , date_27 ");
            sqlbld.Append("    , date_28_input_type ");
            sqlbld.Append("    , date_28 ");
            sqlbld.Append("    , date_29_input_type ");
            sqlbld.Append("    , date_29 ");
            sqlbld.Append("    , date_30_input_type ");
            sqlbld.Append("    , date_30 ");
            sqlbld.Append("    , date_31_input_type ");
            sqlbld.Append("    , date_31 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tw_working_history_temp ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    AND first_branch_code = @firstBranchCode ");
            sqlbld.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");
            sqlbld.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlbld.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sqlbld.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sqlbld.Append("    AND working_year_month = @workingYearMonth ");
            sqlbld.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            // Results are sorted by row_number ascending, so several staged rows for the same key
            // come back in row order. In SQLite, rows with a NULL row_number sort before numbered
            // ones.
            sqlbld.Append(" ORDER BY ");
            sqlbld.Append("    row_number ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 一時作業履歴(月間)データ抽出

        /// <summary>
        /// 一時作業履歴(月間)データを抽出する。
        /// </summary>
        public static string GetSqlSelectWorkingHistoryMonthlyTemp()
        {
            // Staging counterpart of GetSqlSelectWorkingHistoryMonthly, with the same 34 columns
            // and the same 15 equality conditions. It reads tw_working_history_monthly_temp
            // instead and has no ORDER BY.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , receiver_kyosai_keiyaku_code ");
            sqlbld.Append("    , receiver_branch_code ");
            sqlbld.Append("    , reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            sqlbld.Append("    , working_year_month_cutoff_date ");
            sqlbld.Append("    , row_number ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , position_code ");
            sqlbld.Append("    , input_type ");
            sqlbld.Append("    , total_stamps ");
            sqlbld.Append("    , adjustment_days ");
            sqlbld.Append("    , memo ");
            sqlbld.Append("    , ccus_working_history_import_flg ");
            sqlbld.Append("    , api_system_item_01 ");
            sqlbld.Append("    , api_system_item_02 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tw_working_history_monthly_temp ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    AND first_branch_code = @firstBranchCode ");
            sqlbld.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");
            sqlbld.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlbld.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sqlbld.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    AND reporter_branch_code = @reporterBranchCode ");
            // The WHERE uses the same 15 columns as GetSqlUpdateWorkingMonthly. A staged row found
            // here therefore carries exactly the key values needed to address the permanent row in
            // that update.
            sqlbld.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlbld.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 建設業振興基金ID-工事番号ツリー抽出

        /// <summary>
        /// 建設業振興基金ID-工事番号ツリーを抽出する。
        /// </summary>
        public static string GetSqlSelectTree()
        {
            // Checks tr_construction_tree for a row with the given nine key columns and returns
            // only those nine. A non-empty result only says the combination is stored; names and
            // other columns are not read. GetSqlInsertTree writes the same nine columns first.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append(" FROM ");
            // Reads the permanent table, not the staging one. The nine parameter names are the
            // same as in GetSqlConstructionTreeTemp, so one set of bindings can serve both
            // lookups.
            sqlbld.Append("    tr_construction_tree ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    AND first_branch_code = @firstBranchCode ");
            sqlbld.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 作業履歴(施工日別)データ抽出
        /// <summary>
        /// 作業履歴(施工日別)データを抽出する。
        /// </summary>
        public static string GetSqlSelectWorkingHistoryDaily()
        {
            // Reads permanent daily rows from tr_working_history using the same 15 conditions as
            // GetSqlUpdateWorkingHistoryDaily. Whether a row comes back tells a caller whether
            // that update has a target. No ORDER BY is applied.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , receiver_kyosai_keiyaku_code ");
            sqlbld.Append("    , receiver_branch_code ");
            sqlbld.Append("    , reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            sqlbld.Append("    , working_year_month ");
            sqlbld.Append("    , row_number ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , date_01_input_type ");
            sqlbld.Append("    , date_01 ");
            sqlbld.Append("    , date_02_input_type ");
            sqlbld.Append("    , date_02 ");
            sqlbld.Append("    , date_03_input_type ");
            sqlbld.Append("    , date_03 ");
            sqlbld.Append("    , date_04_input_type ");
            sqlbld.Append("    , date_04 ");
            sqlbld.Append("    , date_05_input_type ");
            sqlbld.Append("    , date_05 ");
            sqlbld.Append("    , date_06_input_type ");
            sqlbld.Append("    , date_06 ");
            sqlbld.Append("    , date_07_input_type ");
            sqlbld.Append("    , date_07 ");
            sqlbld.Append("    , date_08_input_type ");
            sqlbld.Append("    , date_08 ");
            sqlbld.Append("    , date_09_input_type ");
            sqlbld.Append("    , date_09 ");
            sqlbld.Append("    , date_10_input_type ");
            sqlbld.Append("    , date_10 ");
            sqlbld.Append("    , date_11_input_type ");
            sqlbld.Append("    , date_11 ");
            sqlbld.Append("    , date_12_input_type ");
            sqlbld.Append("    , date_12 ");
            sqlbld.Append("    , date_13_input_type ");
            sqlbld.Append("    , date_13 ");
            sqlbld.Append("    , date_14_input_type ");
            sqlbld.Append("    , date_14 ");
            sqlbld.Append("    , date_15_input_type ");
            sqlbld.Append("    , date_15 ");
            sqlbld.Append("    , date_16_input_type ");
            sqlbld.Append("    , date_16 ");
            sqlbld.Append("    , date_17_input_type ");
            sqlbld.Append("    , date_17 ");
            sqlbld.Append("    , date_18_input_type ");
            sqlbld.Append("    , date_18 ");
            sqlbld.Append("    , date_19_input_type ");
            sqlbld.Append("    , date_19 ");
            sqlbld.Append("    , date_20_input_type ");
            sqlbld.Append("    , date_20 ");
            sqlbld.Append("    , date_21_input_type ");
            sqlbld.Append("    , date_21 ");
            sqlbld.Append("    , date_22_input_type ");
            sqlbld.Append("    , date_22 ");
            sqlbld.Append("    , date_23_input_type ");
            sqlbld.Append("    , date_23 ");
            sqlbld.Append("    , date_24_input_type ");
            sqlbld.Append("    , date_24 ");
            sqlbld.Append("    , date_25_input_type ");
            sqlbld.Append("    , date_25 ");
            sqlbld.Append("    , date_26_input_type ");
            sqlbld.Append("    , date_26 ");
            sqlbld.Append("    , date_27_input_type ");
            sqlbld.Append("    , date_27 ");
            sqlbld.Append("    , date_28_input_type ");
            sqlbld.Append("    , date_28 ");
            sqlbld.Append("    , date_29_input_type ");
            sqlbld.Append("    , date_29 ");
            sqlbld.Append("    , date_30_input_type ");
            sqlbld.Append("    , date_30 ");
            sqlbld.Append("    , date_31_input_type ");
            sqlbld.Append("    , date_31 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            // The selected column list is identical to the staging read of
            // tw_working_history_temp, so rows from either table map onto the same 88 fields.
            sqlbld.Append("    tr_working_history ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    AND first_branch_code = @firstBranchCode ");
            sqlbld.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");
            sqlbld.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlbld.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sqlbld.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sqlbld.Append("    AND working_year_month = @workingYearMonth ");
            sqlbld.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 作業履歴(月間)データ抽出
        /// <summary>
        /// 作業履歴(月間)データを抽出する。
        /// </summary>
        public static string GetSqlSelectWorkingHistoryMonthly()
        {
            // Reads tr_working_history_monthly by the same 15 conditions that
            // GetSqlUpdateWorkingMonthly uses, returning all 34 columns. A row here is one that
            // update would touch; an empty result means the update would change nothing.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , first_kyosai_keiyaku_code ");
            sqlbld.Append("    , first_branch_code ");
            sqlbld.Append("    , upper_kyosai_keiyaku_code ");
            sqlbld.Append("    , upper_branch_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , receiver_kyosai_keiyaku_code ");
            sqlbld.Append("    , receiver_branch_code ");
            sqlbld.Append("    , reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            sqlbld.Append("    , working_year_month_cutoff_date ");
            sqlbld.Append("    , row_number ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , position_code ");
            sqlbld.Append("    , input_type ");
            sqlbld.Append("    , total_stamps ");
            sqlbld.Append("    , adjustment_days ");
            sqlbld.Append("    , memo ");
            sqlbld.Append("    , ccus_working_history_import_flg ");
            sqlbld.Append("    , api_system_item_01 ");
            sqlbld.Append("    , api_system_item_02 ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            // The column list matches GetSqlInsertWorkingMonthly and the staging table. It
            // includes the import flag and api_system_item columns that the monthly update leaves
            // alone.
            sqlbld.Append("    tr_working_history_monthly ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlbld.Append("    AND first_branch_code = @firstBranchCode ");
            sqlbld.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlbld.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");
            sqlbld.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlbld.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sqlbld.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sqlbld.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlbld.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 就労者情報抽出

        /// <summary>
        /// 就労者情報を抽出する。
        /// </summary>
        public static string GetSqlSelectWorker()
        {
            // Reads a tm_worker row by kyosai_keiyaku_code and kyosai_worker_code. No branch_code
            // appears in any tm_worker statement in this class, so a worker is identified by those
            // two values alone. The same pair forms the WHERE of GetSqlUpdateWorker.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , corporate_number ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , stamp_type ");
            sqlbld.Append("    , first_book_delivered_date ");
            sqlbld.Append("    , last_updated_date_of_book ");
            sqlbld.Append("    , number_of_book ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , remarks ");
            sqlbld.Append("    , additional_text_01 ");
            sqlbld.Append("    , additional_text_02 ");
            sqlbld.Append("    , additional_text_03 ");
            sqlbld.Append("    , group_01 ");
            sqlbld.Append("    , group_02 ");
            sqlbld.Append("    , record_status ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append("    , updated_at ");
            sqlbld.Append("    , updated_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tm_worker ");
            // Both parameter names match those in GetSqlUpdateWorker and GetSqlInsertWorker, so
            // bindings prepared for this lookup can be reused for either write.
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlbld.ToString();
        }

        #endregion

        #region [API] 工事と就労者情報抽出

        /// <summary>
        /// 工事と就労者情報を抽出する。
        /// </summary>
        public static string GetSqlSelectConstructionAndWorker()
        {
            // Filters tr_construction_and_worker on the same six columns that
            // GetSqlInsertConstructionAndWorker writes as data. Those six are the construction
            // key, an own code/branch pair and kyosai_worker_code. It returns them together with
            // imported_at, registered_at and registered_user.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    kyosai_keiyaku_code ");
            sqlbld.Append("    , branch_code ");
            sqlbld.Append("    , construction_code ");
            sqlbld.Append("    , own_kyosai_keiyaku_code ");
            sqlbld.Append("    , own_branch_code ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , imported_at ");
            sqlbld.Append("    , registered_at ");
            sqlbld.Append("    , registered_user ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tr_construction_and_worker ");
            // No statement in this class updates tr_construction_and_worker; its rows are only
            // looked up and inserted. That is why no updated_at or updated_user column appears
            // here.
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");
            sqlbld.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 協力会社ビジネス区分情報抽出

        /// <summary>
        /// 協力会社テーブル、協力会社ビジネス区分から、ビジネス区分コードとビジネス区分名称を取得します。
        /// </summary>
        public static string GetSqlSearchBranchBusiness()
        {
            // Looks up a company's branch business code and name. tm_company is filtered by
            // kyosai_keiyaku_code and branch_code, and tm_branch_business is joined on
            // kyosai_keiyaku_code plus the company's branch_business_code.
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    company.kyosai_keiyaku_code ");
            sqlBuilder.Append("    , business.branch_business_code ");
            sqlBuilder.Append("    , business.branch_business_name ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tm_company company ");
            // LEFT JOIN keeps the company row even when no tm_branch_business row matches. Because
            // both business columns are taken from the joined side, they then come back NULL. If
            // no company matches the WHERE, the result is empty rather than a row of NULLs.
            sqlBuilder.Append("    LEFT JOIN tm_branch_business business ");
            sqlBuilder.Append("        ON company.kyosai_keiyaku_code = business.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND company.branch_business_code = business.branch_business_code ");
            // The filter applies to company columns only, so the join condition alone decides
            // which business rows attach. Two business rows matching the same code pair would
            // yield two result rows.
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND company.branch_code = @branchCode ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 協力会社情報更新
        public static string GetSqlUpdateCompanyToClearCcusCompanyId()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append(" UPDATE tm_company ");
            sqlBuilder.Append(" SET ");
            // The new value is written as an SQL string literal, not as a parameter, so it does
            // not depend on caller bindings.
            sqlBuilder.Append("    ccus_company_id = '' ");
            sqlBuilder.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("    , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE ");
            // Matching is on the id alone, so one execution can detach the same id from any number
            // of rows. GetSqlUpdateCompany, by contrast, writes ccus_company_id for a single
            // code/branch pair.
            sqlBuilder.Append("    ccus_company_id = @ccusCompanyId ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 協力会社テーブル更新
        /// <summary>
        /// 協力会社テーブルを更新します。
        /// </summary>
        public static string GetSqlUpdateCompany()
        {
            // Overwrites twelve data columns of one tm_company row chosen by kyosai_keiyaku_code
            // and branch_code, plus updated_at (computed in SQLite) and updated_user. Columns not
            // listed keep their stored values. Among them are corporate_number, company_type, tel,
            // fax, contact_mail_address, contact_position, report_type, record_status, the
            // effective dates and branch_business_code.
            var sql = new StringBuilder();
            sql.Append(" UPDATE tm_company ");
            sql.Append(" SET ");
            // Every listed column is assigned from its parameter unconditionally. A parameter
            // bound to NULL overwrites the stored value rather than leaving it as it was.
            sql.Append("    data_type = @dataType ");
            sql.Append("    , kyosai_keiyaku_name = @kyosaiKeiyakuName ");
            sql.Append("    , post_code = @postCode ");
            sql.Append("    , prefecture = @prefecture ");
            sql.Append("    , address_1 = @address_1 ");
            sql.Append("    , address_2 = @address_2 ");
            sql.Append("    , address_3 = @address_3 ");
            sql.Append("    , contact_department = @contactDepartment ");
            sql.Append("    , contact_person_name = @contactPersonName ");
            sql.Append("    , cutoff_date = @cutoffDate ");
            sql.Append("    , company_name_alias = @companyNameAlias ");
            sql.Append("    , ccus_company_id = @ccusCompanyId ");
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            // If no row has this code/branch pair, the UPDATE affects zero rows and raises no
            // error. It never creates a row; GetSqlInsertCompany does that.
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            return sql.ToString();
        }
        #endregion

        #region [API] 協力会社テーブル追加
        /// <summary>
        /// 協力会社テーブルを追加します。
        /// </summary>
        public static string GetSqlInsertCompany()
        {
            // Inserts one tm_company row with the same 31 columns, order and parameter names as
            // GetSqlInsertCompanyTemp, differing only in the target table. A parameter set built
            // for staging can be bound here unchanged.
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tm_company( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , corporate_number ");
            sql.Append("    , data_type ");
            sql.Append("    , company_type ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , post_code ");
            sql.Append("    , prefecture ");
            sql.Append("    , address_1 ");
            sql.Append("    , address_2 ");
            sql.Append("    , address_3 ");
            sql.Append("    , tel ");
            sql.Append("    , fax ");
            sql.Append("    , contact_mail_address ");
            sql.Append("    , contact_department ");
            sql.Append("    , contact_position ");
            sql.Append("    , contact_person_name ");
            sql.Append("    , report_type ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , cutoff_date_month_type ");
            sql.Append("    , company_name_alias ");
            sql.Append("    , record_status ");
            sql.Append("    , effective_date ");
            sql.Append("    , effective_date_termination ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , ccus_company_id ");
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @corporateNumber ");
            sql.Append("    , @dataType ");
            sql.Append("    , @companyType ");
            sql.Append("    , @kyosaiKeiyakuName ");
            sql.Append("    , @postCode ");
            sql.Append("    , @prefecture ");
            sql.Append("    , @address_1 ");
            sql.Append("    , @address_2 ");
            sql.Append("    , @address_3 ");
            sql.Append("    , @tel ");
            sql.Append("    , @fax ");
            sql.Append("    , @contactMailAddress ");
            sql.Append("    , @contactDepartment ");
            sql.Append("    , @contactPosition ");
            sql.Append("    , @contactPersonName ");
            sql.Append("    , @reportType ");
            sql.Append("    , @cutoffDate ");
            sql.Append("    , @cutoffDateMonthType ");
            sql.Append("    , @companyNameAlias ");
            sql.Append("    , @recordStatus ");
            sql.Append("    , @effectiveDate ");
            sql.Append("    , @effectiveDateTermination ");
            sql.Append("    , @branchBusinessCode ");
            sql.Append("    , @ccusCompanyId ");
            // imported_at, registered_at and updated_at are all set from SQLite's current local
            // time as 14 digits. Of these three, GetSqlUpdateCompany rewrites only updated_at.
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }
        #endregion

        #region [API] 工事テーブル更新
        /// <summary>
        /// 工事テーブルを更新します。
        /// </summary>
        public static string GetSqlUpdateConstruction()
        {
            // Updates six data columns of one tm_construction row chosen by kyosai_keiyaku_code,
            // branch_code and construction_code. The six are the name, the start and completion
            // dates, construction_status, site_id and prime_first_batch_csv_import_status.
            // updated_at is computed in SQLite. All other columns, including addresses, contacts
            // and the other status columns, keep their stored values.
            var sql = new StringBuilder();
            sql.Append(" UPDATE tm_construction ");
            sql.Append(" SET ");
            sql.Append("    construction_name = @constructionName ");
            sql.Append("    , construction_starting_date = @constructionStartingDate ");
            sql.Append("    , construction_completion_date = @constructionCompletionDate ");
            sql.Append("    , construction_status = @constructionStatus ");
            sql.Append("    , site_id = @siteId ");
            sql.Append("    , prime_first_batch_csv_import_status = @primeFirstBatchCsvImportStatus ");
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            // A key with no tm_construction row makes this statement affect nothing. It does not
            // fall back to inserting; GetSqlInsertConstruction is the separate statement for that.
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            return sql.ToString();
        }
        #endregion

        #region [API] 工事テーブル追加
        /// <summary>
        /// 工事テーブルを追加します。
        /// </summary>
        public static string GetSqlInsertConstruction()
        {
            // Inserts one tm_construction row with 46 columns matched by position to 46 values.
            // These are the columns GetSqlInsertConstructionTemp stages. The three audit times are
            // computed in SQLite as in the other master inserts.
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tm_construction( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , construction_name ");
            sql.Append("    , data_type ");
            sql.Append("    , report_type ");
            sql.Append("    , business_code ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , owner_name ");
            sql.Append("    , contractor_name ");
            sql.Append("    , contractor_type ");
            sql.Append("    , construction_starting_date ");
            sql.Append("    , construction_completion_date ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , cutoff_date_month_type ");
            sql.Append("    , construction_name_alias ");
            sql.Append("    , company_name_alias ");
            sql.Append("    , post_code ");
            sql.Append("    , prefecture ");
            sql.Append("    , address_1 ");
            sql.Append("    , address_2 ");
            sql.Append("    , address_3 ");
            sql.Append("    , tel ");
            sql.Append("    , fax ");
            sql.Append("    , contact_mail_address ");
            sql.Append("    , contact_department ");
            sql.Append("    , contact_position ");
            sql.Append("    , contact_person_name ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , record_status ");
            sql.Append("    , construction_status ");
            sql.Append("    , electronic_application_status ");
            sql.Append("    , site_id ");
            sql.Append("    , jv_name ");
            sql.Append("    , jv_status ");
            sql.Append("    , designated_format_import_status ");
            sql.Append("    , prime_first_batch_csv_import_status ");
            sql.Append("    , multiple_construction_aggregation_status ");
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("   @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @kyosaiKeiyakuName ");
            sql.Append("    , @constructionName ");
            sql.Append("    , @dataType ");
            sql.Append("    , @reportType ");
            sql.Append("    , @businessCode ");
            sql.Append("    , @branchBusinessCode ");
            sql.Append("    , @ownerName ");
            sql.Append("    , @contractorName ");
            sql.Append("    , @contractorType ");
            sql.Append("    , @constructionStartingDate ");
            sql.Append("    , @constructionCompletionDate ");
            sql.Append("    , @cutoffDate ");
            sql.Append("    , @cutoffDateMonthType ");
            sql.Append("    , @constructionNameAlias ");
            // Here company_name_alias is fed from @companyNameAlias, while the staging insert
            // feeds the same column from @constructionCompanyNameAlias.
            sql.Append("    , @companyNameAlias ");
            sql.Append("    , @postCode ");
            sql.Append("    , @prefecture ");
            sql.Append("    , @address_1 ");
            sql.Append("    , @address_2 ");
            sql.Append("    , @address_3 ");
            sql.Append("    , @tel ");
            sql.Append("    , @fax ");
            sql.Append("    , @contactMailAddress ");
            sql.Append("    , @contactDepartment ");
            sql.Append("    , @contactPosition ");
            sql.Append("    , @contactPersonName ");
            sql.Append("    , @additionalText_01 ");
            sql.Append("    , @additionalText_02 ");
            sql.Append("    , @additionalText_03 ");
            sql.Append("    , @recordStatus ");
            sql.Append("    , @constructionStatus ");
            sql.Append("    , @electronicApplicationStatus ");
            sql.Append("    , @siteId ");
            sql.Append("    , @jvName ");
            sql.Append("    , @jvStatus ");
            sql.Append("    , @designatedFormatImportStatus ");
            sql.Append("    , @primeFirstBatchCsvImportStatus ");
            sql.Append("    , @multipleConstructionAggregationStatus ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }
        #endregion

        #region [API] 工事ツリーテーブル追加
        /// <summary>
        /// 工事ツリーテーブルを追加します。
        /// </summary>
        public static string GetSqlInsertTree()
        {
            // Inserts one tr_construction_tree row with the same 27 columns and parameter names as
            // GetSqlInsertConstructionTreeTemp. The first nine values form the combination
            // GetSqlSelectTree searches for. Binding them identically here and in that select is
            // what lets a stored tree row be found again.
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_construction_tree( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , first_kyosai_keiyaku_name ");
            sql.Append("    , upper_kyosai_keiyaku_name ");
            sql.Append("    , own_kyosai_keiyaku_name ");
            sql.Append("    , remarks_to_receptor ");
            sql.Append("    , reference_number_01 ");
            sql.Append("    , reference_number_02 ");
            sql.Append("    , reference_number_03 ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , created_kyosai_keiyaku_code ");
            sql.Append("    , created_branch_code ");
            sql.Append("    , created_environment ");
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @firstKyosaiKeiyakuName ");
            sql.Append("    , @upperKyosaiKeiyakuName ");
            sql.Append("    , @ownKyosaiKeiyakuName ");
            sql.Append("    , @remarksToReceptor ");
            sql.Append("    , @referenceNumber_01 ");
            sql.Append("    , @referenceNumber_02 ");
            sql.Append("    , @referenceNumber_03 ");
            sql.Append("    , @additionalText_01 ");
            sql.Append("    , @additionalText_02 ");
            sql.Append("    , @additionalText_03 ");
            sql.Append("    , @createdKyosaiKeiyakuCode ");
            sql.Append("    , @createdBranchCode ");
            sql.Append("    , @createdEnvironment ");
            // Sets three audit times from SQLite's local clock. No statement in this class updates
            // tr_construction_tree, so updated_at keeps the insert time as far as this code is
            // concerned.
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @updatedUser ");
            sql.Append(") ");

            return sql.ToString();
        }
        #endregion

        #region [API] 作業履歴(施工日別)テーブル更新
        /// <summary>
        /// 作業履歴(施工日別)テーブルを更新します。
        /// </summary>
        public static string GetSqlUpdateWorkingHistoryDaily()
        {
            // Rewrites one tr_working_history row found by the same 15 columns
            // GetSqlSelectWorkingHistoryDaily filters on. It sets row_number, technician_id, both
            // name columns, all 31 input-type/date pairs, updated_at and updated_user. The key
            // columns, additional_text_01 to 03, registered_at and registered_user are left as
            // stored.
            var sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history ");
            sql.Append(" SET ");
            // This fragment ends right after @rowNumber with no trailing space. The next fragment
            // starts with spaces, so the text still reads "@rowNumber    , technician_id". A
            // fragment inserted between them would need its own leading space.
            sql.Append("    row_number = @rowNumber");
            sql.Append("    , technician_id = @technicianId ");
            sql.Append("    , last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");
            // All 31 day pairs are assigned, so the update replaces every day slot. A slot the
            // caller binds as NULL becomes NULL rather than keeping its earlier value.
            sql.Append("    , date_01_input_type = @date_01InputType ");
            sql.Append("    , date_01 = @date_01 ");
            sql.Append("    , date_02_input_type = @date_02InputType ");
            sql.Append("    , date_02 = @date_02 ");
            sql.Append("    , date_03_input_type = @date_03InputType ");
            sql.Append("    , date_03 = @date_03 ");
            sql.Append("    , date_04_input_type = @date_04InputType ");
            sql.Append("    , date_04 = @date_04 ");
            sql.Append("    , date_05_input_type = @date_05InputType ");
            sql.Append("    , date_05 = @date_05 ");
            sql.Append("    , date_06_input_type = @date_06InputType ");
            sql.Append("    , date_06 = @date_06 ");
            sql.Append("    , date_07_input_type = @date_07InputType ");
            sql.Append("    , date_07 = @date_07 ");
            sql.Append("    , date_08_input_type = @date_08InputType ");
            sql.Append("    , date_08 = @date_08 ");
            sql.Append("    , date_09_input_type = @date_09InputType ");
            sql.Append("    , date_09 = @date_09 ");
            sql.Append("    , date_10_input_type = @date_10InputType ");
            sql.Append("    , date_10 = @date_10 ");
            sql.Append("    , date_11_input_type = @date_11InputType ");
            sql.Append("    , date_11 = @date_11 ");
            sql.Append("    , date_12_input_type = @date_12InputType ");
            sql.Append("    , date_12 = @date_12 ");
            sql.Append("    , date_13_input_type = @date_13InputType ");
            sql.Append("    , date_13 = @date_13 ");
            sql.Append("    , date_14_input_type = @date_14InputType ");
            sql.Append("    , date_14 = @date_14 ");
            sql.Append("    , date_15_input_type = @date_15InputType ");
            sql.Append("    , date_15 = @date_15 ");
            sql.Append("    , date_16_input_type = @date_16InputType ");
            sql.Append("    , date_16 = @date_16 ");
            sql.Append("    , date_17_input_type = @date_17InputType ");
            sql.Append("    , date_17 = @date_17 ");
            sql.Append("    , date_18_input_type = @date_18InputType ");
            sql.Append("    , date_18 = @date_18 ");
            sql.Append("    , date_19_input_type = @date_19InputType ");
            sql.Append("    , date_19 = @date_19 ");
            sql.Append("    , date_20_input_type = @date_20InputType ");
            sql.Append("    , date_20 = @date_20 ");
            sql.Append("    , date_21_input_type = @date_21InputType ");
            sql.Append("    , date_21 = @date_21 ");
            sql.Append("    , date_22_input_type = @date_22InputType ");
            sql.Append("    , date_22 = @date_22 ");
            sql.Append("    , date_23_input_type = @date_23InputType ");
            sql.Append("    , date_23 = @date_23 ");
            sql.Append("    , date_24_input_type = @date_24InputType ");
            sql.Append("    , date_24 = @date_24 ");
            sql.Append("    , date_25_input_type = @date_25InputType ");
            sql.Append("    , date_25 = @date_25 ");
            sql.Append("    , date_26_input_type = @date_26InputType ");
            sql.Append("    , date_26 = @date_26 ");
            sql.Append("    , date_27_input_type = @date_27InputType ");
            sql.Append("    , date_27 = @date_27 ");
            sql.Append("    , date_28_input_type = @date_28InputType ");
            sql.Append("    , date_28 = @date_28 ");
            sql.Append("    , date_29_input_type = @date_29InputType ");
            sql.Append("    , date_29 = @date_29 ");
            sql.Append("    , date_30_input_type = @date_30InputType ");
            sql.Append("    , date_30 = @date_30 ");
            sql.Append("    , date_31_input_type = @date_31InputType ");
            sql.Append("    , date_31 = @date_31 ");
            // updated_at takes @updatedAt from the caller here, unlike the master-table updates in
            // this class that compute it with STRFTIME. Its stored form is whatever the caller
            // binds.
            sql.Append("    , updated_at = @updatedAt ");
            sql.Append("    , updated_user = @updatedUser ");
            // With 15 equality conditions, only rows sharing all 15 values change. If any one
            // differs, including working_year_month or kyosai_worker_code, nothing is updated.
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("    AND first_branch_code = @firstBranchCode ");
            sql.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("    AND upper_branch_code = @upperBranchCode ");
            sql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("    AND own_branch_code = @ownBranchCode ");
            sql.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sql.ToString();
        }
        #endregion

        #region [API] 作業履歴(施工日別)テーブル追加
        /// <summary>
        /// 作業履歴(施工日別)テーブルを追加します。
        /// </summary>
        public static string GetSqlInsertWorkingHistoryDaily()
        {
            // Inserts one tr_working_history row with the same 88 columns as the staging table, in
            // the same order. All four audit values come from parameters (@registeredAt,
            // @registeredUser, @updatedAt, @updatedUser) rather than from SQLite's clock. The
            // final parameter is spelled @updatedUser here.
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_working_history( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , date_01_input_type ");
            sql.Append("    , date_01 ");
            sql.Append("    , date_02_input_type ");
            sql.Append("    , date_02 ");
            sql.Append("    , date_03_input_type ");
            sql.Append("    , date_03 ");
            sql.Append("    , date_04_input_type ");
            sql.Append("    , date_04 ");
            sql.Append("    , date_05_input_type ");
            sql.Append("    , date_05 ");
            sql.Append("    , date_06_input_type ");
            sql.Append("    , date_06 ");
            sql.Append("    , date_07_input_type ");
            sql.Append("    , date_07 ");
            sql.Append("    , date_08_input_type ");
            sql.Append("    , date_08 ");
            sql.Append("    , date_09_input_type ");
            sql.Append("    , date_09 ");
            sql.Append("    , date_10_input_type ");
            sql.Append("    , date_10 ");
            sql.Append("    , date_11_input_type ");
            sql.Append("    , date_11 ");
            sql.Append("    , date_12_input_type ");
            sql.Append("    , date_12 ");
            sql.Append("    , date_13_input_type ");
            sql.Append("    , date_13 ");
            sql.Append("    , date_14_input_type ");
            sql.Append("    , date_14 ");
            sql.Append("    , date_15_input_type ");
            sql.Append("    , date_15 ");
            sql.Append("    , date_16_input_type ");
            sql.Append("    , date_16 ");
            sql.Append("    , date_17_input_type ");
            sql.Append("    , date_17 ");
            sql.Append("    , date_18_input_type ");
            sql.Append("    , date_18 ");
            sql.Append("    , date_19_input_type ");
            sql.Append("    , date_19 ");
            sql.Append("    , date_20_input_type ");
            sql.Append("    , date_20 ");
            sql.Append("    , date_21_input_type ");
            sql.Append("    , date_21 ");
            sql.Append("    , date_22_input_type ");
            sql.Append("    , date_22 ");
            sql.Append("    , date_23_input_type ");
            sql.Append("    , date_23 ");
            sql.Append("    , date_24_input_type ");
            sql.Append("    , date_24 ");
            sql.Append("    , date_25_input_type ");
            sql.Append("    , date_25 ");
            sql.Append("    , date_26_input_type ");
            sql.Append("    , date_26 ");
            sql.Append("    , date_27_input_type ");
            sql.Append("    , date_27 ");
            sql.Append("    , date_28_input_type ");
            sql.Append("    , date_28 ");
            sql.Append("    , date_29_input_type ");
            sql.Append("    , date_29 ");
            sql.Append("    , date_30_input_type ");
            sql.Append("    , date_30 ");
            sql.Append("    , date_31_input_type ");
            sql.Append("    , date_31 ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @receiverKyosaiKeiyakuCode ");
            sql.Append("    , @receiverBranchCode ");
            sql.Append("    , @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonth ");
            sql.Append("    , @rowNumber ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");
            sql.Append("    , @date_01InputType ");
            sql.Append("    , @date_01 ");
            sql.Append("    , @date_02InputType ");
            sql.Append("    , @date_02 ");
            sql.Append("    , @date_03InputType ");
            sql.Append("    , @date_03 ");
            sql.Append("    , @date_04InputType ");
            sql.Append("    , @date_04 ");
            sql.Append("    , @date_05InputType ");
            sql.Append("    , @date_05 ");
            sql.Append("    , @date_06InputType ");
            sql.Append("    , @date_06 ");
            sql.Append("    , @date_07InputType ");
            sql.Append("    , @date_07 ");
            sql.Append("    , @date_08InputType ");
            sql.Append("    , @date_08 ");
            sql.Append("    , @date_09InputType ");
            sql.Append("    , @date_09 ");
            sql.Append("    , @date_10InputType ");
            sql.Append("    , @date_10 ");
            sql.Append("    , @date_11InputType ");
            sql.Append("    , @date_11 ");
            sql.Append("    , @date_12InputType ");
            sql.Append("    , @date_12 ");
            sql.Append("    , @date_13InputType ");
            sql.Append("    , @date_13 ");
            sql.Append("    , @date_14InputType ");
            sql.Append("    , @date_14 ");
            sql.Append("    , @date_15InputType ");
            sql.Append("    , @date_15 ");
            sql.Append("    , @date_16InputType ");
            sql.Append("    , @date_16 ");
            sql.Append("    , @date_17InputType ");
            sql.Append("    , @date_17 ");
            sql.Append("    , @date_18InputType ");
            sql.Append("    , @date_18 ");
            sql.Append("    , @date_19InputType ");
            sql.Append("    , @date_19 ");
            sql.Append("    , @date_20InputType ");
            sql.Append("    , @date_20 ");
            sql.Append("    , @date_21InputType ");
            sql.Append("    , @date_21 ");
            sql.Append("    , @date_22InputType ");
            sql.Append("    , @date_22 ");
            sql.Append("    , @date_23InputType ");
            sql.Append("    , @date_23 ");
            sql.Append("    , @date_24InputType ");
            sql.Append("    , @date_24 ");
            sql.Append("    , @date_25InputType ");
            sql.Append("    , @date_25 ");
            sql.Append("    , @date_26InputType ");
            sql.Append("    , @date_26 ");
            sql.Append("    , @date_27InputType ");
            sql.Append("    , @date_27 ");
            sql.Append("    , @date_28InputType ");
            sql.Append("    , @date_28 ");
            sql.Append("    , @date_29InputType ");
            sql.Append("    , @date_29 ");
            sql.Append("    , @date_30InputType ");
            sql.Append("    , @date_30 ");
            sql.Append("    , @date_31InputType ");
            sql.Append("    , @date_31 ");
            sql.Append("    , @additionalText_01 ");
            sql.Append("    , @additionalText_02 ");
            sql.Append("    , @additionalText_03 ");
            // registered_at and updated_at are bound, so the caller sets their value and form.
            // Nothing in this statement supplies a time when those parameters are NULL.
            sql.Append("    , @registeredAt ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , @updatedAt ");
            sql.Append("    , @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }
        #endregion

        #region [API] 作業履歴(月間)テーブル更新
        /// <summary>
        /// 作業履歴(月間)テーブルを更新します。
        /// </summary>
        public static string GetSqlUpdateWorkingMonthly()
        {
            // Rewrites one tr_working_history_monthly row found by its 15 key columns. It sets
            // row_number, technician_id, both names, position_code, input_type, total_stamps,
            // adjustment_days, memo and all four audit columns from parameters.
            // ccus_working_history_import_flg, api_system_item_01/02 and additional_text_01 to 03
            // are not listed and keep their stored values.
            var sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history_monthly ");
            sql.Append(" SET ");
            sql.Append("    row_number = @rowNumber ");
            sql.Append("    , technician_id = @technicianId ");
            sql.Append("    , last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");
            sql.Append("    , position_code = @positionCode ");
            sql.Append("    , input_type = @inputType ");
            sql.Append("    , total_stamps = @totalStamps ");
            sql.Append("    , adjustment_days = @adjustmentDays ");
            sql.Append("    , memo = @memo ");
            // Unlike the daily update, this one also overwrites registered_at and registered_user.
            // The row's registration fields therefore take whatever the caller binds for this
            // update.
            sql.Append("    , registered_at = @registeredAt ");
            sql.Append("    , registered_user = @registereduser ");
            sql.Append("    , updated_at = @updatedAt ");
            sql.Append("    , updated_user = @updatedUser ");
            // The WHERE list matches, column for column, the one used by
            // GetSqlSelectWorkingHistoryMonthly and its staging twin. A row read through either
            // can supply the 15 key values this update needs.
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("    AND first_branch_code = @firstBranchCode ");
            sql.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("    AND upper_branch_code = @upperBranchCode ");
            sql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("    AND own_branch_code = @ownBranchCode ");
            sql.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sql.ToString();
        }
        #endregion

        #region [API] 作業履歴(月間)テーブル追加
        /// <summary>
        /// 作業履歴(月間)テーブルを追加します。
        /// </summary>
        public static string GetSqlInsertWorkingMonthly()
        {
            // Inserts one tr_working_history_monthly row with the same 34 columns as the staging
            // table. As in the daily master insert, registered_at and updated_at come from
            // @registeredAt and @updatedAt instead of SQLite's clock.
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_working_history_monthly( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , position_code ");
            sql.Append("    , input_type ");
            sql.Append("    , total_stamps ");
            sql.Append("    , adjustment_days ");
            sql.Append("    , memo ");
            sql.Append("    , ccus_working_history_import_flg ");
            sql.Append("    , api_system_item_01 ");
            sql.Append("    , api_system_item_02 ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @receiverKyosaiKeiyakuCode ");
            sql.Append("    , @receiverBranchCode ");
            sql.Append("    , @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonthCutoffDate ");
            sql.Append("    , @rowNumber ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");
            sql.Append("    , @positionCode ");
            sql.Append("    , @inputType ");
            sql.Append("    , @totalStamps ");
            sql.Append("    , @adjustmentDays ");
            sql.Append("    , @memo ");
            sql.Append("    , @ccusWorkingHistoryImportFlg ");
            sql.Append("    , @apiSystemItem_01 ");
            sql.Append("    , @apiSystemItem_02 ");
            sql.Append("    , @additionalText_01 ");
            sql.Append("    , @additionalText_02 ");
            sql.Append("    , @additionalText_03 ");
            // Nothing here formats the bound times; they are stored exactly as the caller passes
            // them.
            sql.Append("    , @registeredAt ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , @updatedAt ");
            sql.Append("    , @updatedUser ");
            sql.Append(") ");

            return sql.ToString();
        }
        #endregion

        #region [API] 就労者テーブル更新
        /// <summary>
        /// 就労者テーブルを更新します。
        /// </summary>
        public static string GetSqlUpdateWorker()
        {
            // Changes last_name, first_name and technician_id of the tm_worker row identified by
            // kyosai_keiyaku_code and kyosai_worker_code. updated_at is stamped in SQLite and
            // updated_user comes from the caller. Stamp type, book fields, remarks, groups and
            // record_status are not touched.
            var sql = new StringBuilder();
            sql.Append(" UPDATE tm_worker ");
            sql.Append(" SET ");
            sql.Append("    last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");
            sql.Append("    , technician_id = @technicianId ");
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            // The two-column key matches GetSqlSelectWorker. Zero affected rows means no such
            // worker exists, and the statement does not insert one.
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sql.ToString();
        }
        #endregion

        #region [API] 就労者テーブル追加
        /// <summary>
        /// 就労者テーブルを追加します。
        /// </summary>
        public static string GetSqlInsertWorker()
        {
            // Inserts one tm_worker row with 22 columns, matched by position to 19 parameters plus
            // three SQLite-computed timestamps (imported_at, registered_at, updated_at).
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tm_worker( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , corporate_number ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , stamp_type ");
            sql.Append("    , first_book_delivered_date ");
            sql.Append("    , last_updated_date_of_book ");
            sql.Append("    , number_of_book ");
            sql.Append("    , technician_id ");
            sql.Append("    , remarks ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , group_01 ");
            sql.Append("    , group_02 ");
            sql.Append("    , record_status ");
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @corporateNumber ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");
            sql.Append("    , @stampType ");
            sql.Append("    , @firstBookDeliveredDate ");
            sql.Append("    , @lastUpdatedDateOfBook ");
            sql.Append("    , @numberOfBook ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @remarks ");
            sql.Append("    , @additionalText_01 ");
            sql.Append("    , @additionalText_02 ");
            sql.Append("    , @additionalText_03 ");
            sql.Append("    , @group_01 ");
            sql.Append("    , @group_02 ");
            sql.Append("    , @recordStatus ");
            // Produces the same local-time 14-digit stamps as the other master inserts. Of the
            // three, GetSqlUpdateWorker rewrites only updated_at.
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }
        #endregion

        #region [API] 工事と就労者情報テーブル追加
        /// <summary>
        /// 工事と就労者情報テーブルを追加します。
        /// </summary>
        public static string GetSqlInsertConstructionAndWorker()
        {
            // Records a link between a construction key, an own code/branch pair and a worker,
            // using six bound columns. imported_at and registered_at come from SQLite's local
            // time, and registered_user comes from the caller. GetSqlSelectConstructionAndWorker
            // checks the same six columns.
            var sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_construction_and_worker( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , kyosai_worker_code ");
            // This insert has no updated_at/updated_user pair, which matches the select: it reads
            // only the three audit columns inserted here.
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }
        #endregion

        #region [API] 作業履歴(施工日別)行番号最大値抽出
        /// <summary>
        /// 作業履歴(施工日別)行番号最大値抽出
        /// </summary>
        public static string GetSqlMaxRowNumberOnDaily()
        {
            // Returns the largest row_number in tr_working_history for one construction key and
            // the first, upper and own code/branch pairs. receiver, reporter, working_year_month
            // and kyosai_worker_code are not filtered. The maximum therefore spans every month and
            // worker stored under those nine values.
            var sql = new System.Text.StringBuilder();

            sql.Append(" SELECT ");
            // An aggregate without GROUP BY always yields exactly one row, and that row holds NULL
            // when nothing matches. A caller deriving a number from it has to treat NULL
            // separately. Example: stored row numbers 1, 2 and 5 give 5; no matching rows give
            // NULL.
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM tr_working_history ");
            // The AS alias keeps the result column named row_number, so it can be read by the same
            // name as the table column.
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");

            return sql.ToString();
        }
        #endregion
        #region [API] 作業履歴(月間)行番号最大値抽出
        /// <summary>
        /// 作業履歴(月間)行番号最大値抽出
        /// </summary>
        public static string GetSqlMaxRowNumberOnMonthly()
        {
            // Monthly counterpart that filters on four more columns than the daily version: the
            // receiver and reporter code/branch pairs. It still ignores
            // working_year_month_cutoff_date and kyosai_worker_code, so the maximum covers all
            // cutoff dates and workers for those 13 values. With no match, the single result row
            // holds NULL.
            var sql = new System.Text.StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM tr_working_history_monthly ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("     AND reporter_branch_code = @reporterBranchCode ");

            return sql.ToString();
        }
        #endregion

        #region [API] 工事情報抽出（建退共システム施工ID）
        /// <summary>
        /// 工事情報抽出（建退共システム施工ID）
        /// </summary>
        public static string GetSqlSelectConstructionBySiteId()
        {
            // Finds tm_construction rows by kyosai_keiyaku_code, branch_code and site_id. Each row
            // is enriched from tm_company with the company name, company alias and branch business
            // code, and from tm_classification with text descriptions of report_type and
            // data_type.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    construction.kyosai_keiyaku_code ");
            sqlbld.Append("    , construction.branch_code ");
            sqlbld.Append("    , company.kyosai_keiyaku_name ");
            sqlbld.Append("    , construction.construction_code ");
            sqlbld.Append("    , construction.construction_name ");
            sqlbld.Append("    , construction.construction_name_alias ");
            sqlbld.Append("    , construction.business_code ");
            sqlbld.Append("    , company.branch_business_code ");
            sqlbld.Append("    , construction.owner_name ");
            sqlbld.Append("    , construction.contractor_name ");
            sqlbld.Append("    , construction.contractor_type ");
            sqlbld.Append("    , construction.report_type ");
            sqlbld.Append("    , construction.construction_starting_date ");
            sqlbld.Append("    , construction.construction_completion_date ");
            sqlbld.Append("    , construction.cutoff_date ");
            // report_type_description and data_type_description are looked up, not stored. Each
            // joins tm_classification on a fixed category_code literal ('report_type' or
            // 'data_type') plus the construction's code value. A code with no classification entry
            // leaves its description NULL.
            sqlbld.Append("    , class1.class_name AS report_type_description ");
            sqlbld.Append("    , class2.class_name AS data_type_description ");
            sqlbld.Append("    , construction.record_status ");
            sqlbld.Append("    , construction.construction_status ");
            sqlbld.Append("    , construction.electronic_application_status ");
            sqlbld.Append("    , construction.site_id ");
            sqlbld.Append("    , construction.jv_name ");
            sqlbld.Append("    , construction.additional_text_01 ");
            sqlbld.Append("    , construction.additional_text_02 ");
            sqlbld.Append("    , construction.additional_text_03 ");
            sqlbld.Append("    , company.company_name_alias ");
            // Both tm_company and tm_construction have company_name_alias. The construction's
            // value is renamed construction_company_name_alias so the two result columns stay
            // apart.
            sqlbld.Append("    , construction.company_name_alias AS construction_company_name_alias ");
            sqlbld.Append("    , construction.post_code ");
            sqlbld.Append("    , construction.prefecture ");
            sqlbld.Append("    , construction.address_1 ");
            sqlbld.Append("    , construction.address_2 ");
            sqlbld.Append("    , construction.address_3 ");
            sqlbld.Append("    , construction.tel ");
            sqlbld.Append("    , construction.fax ");
            sqlbld.Append("    , construction.contact_mail_address ");
            sqlbld.Append("    , construction.contact_department ");
            sqlbld.Append("    , construction.contact_position ");
            sqlbld.Append("    , construction.contact_person_name ");
            // company.branch_business_code is selected twice: once under its own name and once as
            // branch_business_code_OF_COMPANY. Both result columns carry the same value.
            sqlbld.Append("    , company.branch_business_code AS branch_business_code_OF_COMPANY ");
            sqlbld.Append("    , construction.jv_status ");
            sqlbld.Append("    , construction.site_id_sub_number ");
            sqlbld.Append("    , construction.designated_format_import_status ");
            sqlbld.Append("    , construction.prime_first_batch_csv_import_status ");
            sqlbld.Append("    , construction.multiple_construction_aggregation_status ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tm_construction AS construction ");
            // All three joins are LEFT OUTER, so a construction row is returned even when its
            // company or classification rows are missing, with the joined columns NULL. A join
            // that matches more than one row repeats the construction once per match.
            sqlbld.Append("    LEFT OUTER JOIN tm_classification AS class1 ");
            sqlbld.Append("        ON class1.category_code = 'report_type' ");
            sqlbld.Append("        AND construction.report_type = class1.class_code ");
            sqlbld.Append("    LEFT OUTER JOIN tm_classification AS class2 ");
            sqlbld.Append("        ON class2.category_code = 'data_type' ");
            sqlbld.Append("        AND construction.data_type = class2.class_code ");
            // The company is matched on both kyosai_keiyaku_code and branch_code, the same pair
            // GetSqlUpdateCompany uses to address a tm_company row.
            sqlbld.Append("    LEFT OUTER JOIN tm_company AS company ");
            sqlbld.Append("        ON construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sqlbld.Append("        AND construction.branch_code = company.branch_code ");
            sqlbld.Append(" WHERE ");
            // The filters are on construction columns only. If several constructions share a
            // site_id under the same code and branch, all of them are returned, in no specified
            // order.
            sqlbld.Append("    construction.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND construction.branch_code = @branchCode ");
            sqlbld.Append("    AND construction.site_id = @siteId ");

            return sqlbld.ToString();
        }
        #endregion

        #region [API] 工事情報抽出（受注時の工事番号）
        /// <summary>
        /// 工事情報抽出（受注時の工事番号）
        /// </summary>
        public static string GetSqlSelectConstructionByApplicationConstructionCode()
        {
            // Reads tm_construction by application_construction_code together with
            // kyosai_keiyaku_code and branch_code, with no joins. kyosai_keiyaku_name comes from
            // the construction row itself, unlike the site-id lookup, which takes it from
            // tm_company.
            var sql = new StringBuilder();
            // In this method, SELECT, FROM and WHERE have no leading space. Each preceding
            // fragment ends in a space, so the words still stay separate. Moving a fragment to the
            // start of another string would need that space added.
            sql.Append("SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , construction_name ");
            sql.Append("    , data_type ");
            sql.Append("    , report_type ");
            sql.Append("    , application_construction_code ");
            sql.Append("    , business_code ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , owner_name ");
            sql.Append("    , contractor_name ");
            sql.Append("    , contractor_type ");
            sql.Append("    , construction_starting_date ");
            sql.Append("    , construction_completion_date ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , cutoff_date_month_type ");
            sql.Append("    , construction_name_alias ");
            sql.Append("    , company_name_alias ");
            sql.Append("    , post_code ");
            sql.Append("    , prefecture ");
            sql.Append("    , address_1 ");
            sql.Append("    , address_2 ");
            sql.Append("    , address_3 ");
            sql.Append("    , tel ");
            sql.Append("    , fax ");
            sql.Append("    , contact_mail_address ");
            sql.Append("    , contact_department ");
            sql.Append("    , contact_position ");
            sql.Append("    , contact_person_name ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , record_status ");
            sql.Append("    , construction_status ");
            sql.Append("    , electronic_application_status ");
            sql.Append("    , site_id ");
            sql.Append("    , site_id_sub_number ");
            sql.Append("    , jv_name ");
            sql.Append("    , jv_status ");
            sql.Append("    , designated_format_import_status ");
            sql.Append("    , prime_first_batch_csv_import_status ");
            sql.Append("    , multiple_construction_aggregation_status ");
            sql.Append("FROM ");
            sql.Append("    tm_construction ");
            sql.Append("WHERE ");
            // None of the inserts or updates in this class writes application_construction_code.
            // This is the only statement here that filters on it.
            sql.Append("    application_construction_code = @applicationConstructionCode ");
            sql.Append("    AND kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");

            return sql.ToString();
        }
        #endregion

        #region [API] 作業履歴（施工日別）の登録チェック
        /// <summary>
        /// 作業履歴（施工日別）の登録チェック
        /// </summary>
        public static string GetSqlCountWorkingHisrotyByOwnCompany()
        {
            // Counts tr_working_history rows for one construction key, one own code/branch pair
            // and one working_year_month whose day columns sum to more than zero. The first,
            // upper, receiver, reporter and worker columns are not filtered, so every such row
            // under that own pair for the month counts together. The result is one row with column
            // cnt, which is 0 when none qualify.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" SELECT ");
            sqlbld.Append("    COUNT(*) AS cnt ");
            sqlbld.Append(" FROM ");
            sqlbld.Append("    tr_working_history ");
            sqlbld.Append(" WHERE ");
            sqlbld.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlbld.Append("    AND branch_code = @branchCode ");
            sqlbld.Append("    AND construction_code = @constructionCode ");
            sqlbld.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlbld.Append("    AND own_branch_code = @ownBranchCode ");
            sqlbld.Append("    AND working_year_month = @workingYearMonth ");
            // The parenthesised expression adds up date_01 to date_31 of each row. The literal 0
            // gives the sum a first term, so every generated fragment can begin with "+".
            sqlbld.Append("    AND ( ");
            sqlbld.Append("         0 ");
            // The loop runs i from 1 to 31, one iteration per date_NN column of the daily table.
            for (int i = 1; i <= 31; i++)
            {
                // {0:D2} pads i to two digits: i = 1 gives "    + COALESCE(date_01, 0) " and i =
                // 31 gives the same with date_31. COALESCE turns a NULL day into 0. Without it,
                // one NULL day would make the whole sum NULL, the comparison would be unknown, and
                // the row would never be counted.
                sqlbld.Append(string.Format("    + COALESCE(date_{0:D2}, 0) ", i));
            }
            // Example: a row with date_03 = 1, date_17 = 1 and all other days NULL sums to 2 and
            // is counted. A row whose 31 days are all NULL sums to 0 and is not counted.
            sqlbld.Append("    ) > 0 ");



            return sqlbld.ToString();
        }
        #endregion

        #region [API] 一時インポート作業者情報の抽出
        /// <summary>
        /// 一時インポート作業者情報を抽出する。
        /// </summary>
        public static string GetSqlSelectImportWorkerSaveByWorker()
        {
            // Reads saved import rows from tr_import_worker_save by six values: the reporter
            // code/branch pair, working_year_month, ccus_file_type, ccus_company_id and
            // technician_id. These are the first six columns GetSqlInsertImportWorkerSave writes.
            // The select returns the remaining six columns plus ccus_company_id and technician_id.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    import_flag ");
            sqlBuilder.Append("    , ccus_company_id ");
            sqlBuilder.Append("    , ccus_company_name ");
            sqlBuilder.Append("    , technician_id ");
            sqlBuilder.Append("    , kyosai_worker_code ");
            sqlBuilder.Append("    , last_name ");
            sqlBuilder.Append("    , first_name ");
            sqlBuilder.Append("    , total_stamps ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_import_worker_save ");
            // All six conditions are equalities, so a row is found only when the same six values
            // were bound at insert. NULL parameters match nothing.
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("    AND working_year_month = @workingYearMonth ");
            sqlBuilder.Append("    AND ccus_file_type = @ccusFileType ");
            sqlBuilder.Append("    AND ccus_company_id = @ccusCompanyId ");
            sqlBuilder.Append("    AND technician_id = @technicianId ");

            return sqlBuilder.ToString();
        }
        #endregion

        #region [API] 一時インポート作業者情報のGrid行追加

        /// <summary>
        /// 一時インポート作業者情報のテーブルを追加する。
        /// </summary>
        public static string GetSqlInsertImportWorkerSave()
        {
            // Inserts one tr_import_worker_save row with 12 bound columns. Unlike the other
            // inserts in this class, it has no timestamp or user columns. The first six values are
            // the ones GetSqlSelectImportWorkerSaveByWorker filters on.
            StringBuilder sqlbld = new StringBuilder();
            sqlbld.Append(" INSERT ");
            sqlbld.Append(" INTO tr_import_worker_save( ");
            sqlbld.Append("    reporter_kyosai_keiyaku_code ");
            sqlbld.Append("    , reporter_branch_code ");
            sqlbld.Append("    , working_year_month ");
            sqlbld.Append("    , ccus_file_type ");
            sqlbld.Append("    , ccus_company_id ");
            sqlbld.Append("    , technician_id ");
            sqlbld.Append("    , import_flag ");
            sqlbld.Append("    , ccus_company_name ");
            sqlbld.Append("    , kyosai_worker_code ");
            sqlbld.Append("    , last_name ");
            sqlbld.Append("    , first_name ");
            sqlbld.Append("    , total_stamps ");
            // The column and VALUES lists have 12 entries each, in the same order. Adding a column
            // means adding it to both lists at the same position.
            sqlbld.Append(" ) ");
            sqlbld.Append(" VALUES ( ");
            sqlbld.Append("    @reporterKyosaiKeiyakuCode ");
            sqlbld.Append("    , @reporterBranchCode ");
            sqlbld.Append("    , @workingYearMonth ");
            sqlbld.Append("    , @ccusFileType ");
            sqlbld.Append("    , @ccusCompanyId ");
            sqlbld.Append("    , @technicianId ");
            sqlbld.Append("    , @importFlag ");
            sqlbld.Append("    , @ccusCompanyName ");
            sqlbld.Append("    , @kyosaiWorkerCode ");
            sqlbld.Append("    , @lastName ");
            sqlbld.Append("    , @firstName ");
            sqlbld.Append("    , @totalStamps ");
            sqlbld.Append(" ) ");

            return sqlbld.ToString();
        }


        #endregion

        #endregion
    }
}
