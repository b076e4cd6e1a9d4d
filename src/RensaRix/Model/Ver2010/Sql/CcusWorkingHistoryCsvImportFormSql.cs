/*
 * Builds the parameterized SQL text for importing CCUS working-history CSV data, as static methods
 * with no shared state. Each method creates a new StringBuilder, appends fixed fragments and
 * returns the result, so calls are independent and can come in any order. The statements fall into
 * five groups: reading the company chain and workers for a site; managing the import header and
 * detail staging tables; reading, updating and inserting daily rows in tr_working_history; doing
 * the same for monthly rows in tr_working_history_monthly; and updating a worker's technician_id.
 * Four methods take arguments that change the text: a day range decides which date_XX columns
 * appear, and a flag adds an extra filter or SET clause. When the extra clause appears, the caller
 * must bind the extra parameter. The caller binds every @-named value under exactly the spelling
 * written here, because the case used varies from one statement to another.
 */
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// CCUS就労実績CSV取込(CcusWorkingHistoryCsvImportForm)用のSQLを管理するクラス
    /// </summary>
    public class CcusWorkingHistoryCsvImportFormSql
    {
        /// <summary>
        /// 建設現場の施工体系情報を取得するSQLを取得
        /// </summary>
        /// <returns>建設現場の施工体系情報を取得するSQL</returns>
        public static string GetSqlSelectConstructionTreeTable()
        {
            // Every fragment begins or ends with spaces, so consecutive Append calls never join
            // two SQL tokens. The same pattern is used in every method below.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // The tree row names a site by three codes and refers to three related companies,
            // called first, upper and own. Each company is given as a contract-code and
            // branch-code pair.
            sb.Append("    tree.kyosai_keiyaku_code ");
            sb.Append("    , tree.branch_code ");
            sb.Append("    , tree.construction_code ");
            sb.Append("    , tree.first_kyosai_keiyaku_code ");
            sb.Append("    , tree.first_branch_code ");
            sb.Append("    , tree.upper_kyosai_keiyaku_code ");
            sb.Append("    , tree.upper_branch_code ");
            sb.Append("    , tree.own_kyosai_keiyaku_code ");
            sb.Append("    , tree.own_branch_code ");
            // The names come from three separate aliases of tm_company. Because these are LEFT
            // JOINs, a tree row whose first, upper or own pair has no match in tm_company is still
            // returned, with that company's name and alias columns NULL.
            sb.Append("    , first.kyosai_keiyaku_name AS first_kyosai_keiyaku_name ");
            sb.Append("    , upper.kyosai_keiyaku_name AS upper_kyosai_keiyaku_name ");
            sb.Append("    , own.kyosai_keiyaku_name AS own_kyosai_keiyaku_name ");
            // These three result columns use camelCase aliases, unlike the snake_case names around
            // them. Code that reads the result by column name must use exactly these spellings.
            sb.Append("    , first.company_name_alias AS firstCompanyNameAlias ");
            sb.Append("    , upper.company_name_alias AS upperCompanyNameAlias ");
            sb.Append("    , own.company_name_alias AS ownCompanyNameAlias ");
            sb.Append(" FROM ");
            sb.Append("    tr_construction_tree tree ");
            // Each join matches on both the contract code and the branch code. If it matched on
            // the contract code alone, a company with several branch rows in tm_company would
            // multiply every tree row once per branch.
            sb.Append("    LEFT JOIN tm_company first ");
            sb.Append("        ON tree.first_kyosai_keiyaku_code = first.kyosai_keiyaku_code ");
            sb.Append("        AND tree.first_branch_code = first.branch_code ");
            sb.Append("    LEFT JOIN tm_company upper ");
            sb.Append("        ON tree.upper_kyosai_keiyaku_code = upper.kyosai_keiyaku_code ");
            sb.Append("        AND tree.upper_branch_code = upper.branch_code ");
            sb.Append("    LEFT JOIN tm_company own ");
            sb.Append("        ON tree.own_kyosai_keiyaku_code = own.kyosai_keiyaku_code ");
            sb.Append("        AND tree.own_branch_code = own.branch_code ");
            sb.Append(" WHERE ");
            // The filter needs five bound values: the site's three-part key plus the own company
            // pair. GetSqlSelectConstructionAndWorkerDt uses exactly the same parameter names.
            sb.Append("    tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND tree.branch_code = @branchCode ");
            sb.Append("    AND tree.construction_code = @constructioncode ");
            sb.Append("    AND tree.own_kyosai_keiyaku_code = @ownkyosaikeiyakucode ");
            sb.Append("    AND tree.own_branch_code = @ownbranchcode;");

            return sb.ToString();
        }

        /// <summary>
        /// 技能労働者情報を取得するSQLを取得
        /// </summary>
        /// <returns>技能労働者情報を取得するSQL</returns>
        public static string GetSqlSelectWorkerDt()
        {
            // Unlike the other select statements, this one reads the worker master table rather
            // than a transaction table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    kyosai_worker_code ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            // The kana name is built in SQL by joining last_name and first_name with one space, so
            // 'A' and 'B' give 'A B'. In SQL, || with a NULL operand yields NULL, so a worker
            // missing either part gets a NULL worker_name_kana.
            sb.Append("    , last_name || ' ' || first_name AS worker_name_kana ");
            sb.Append(" FROM ");
            sb.Append("    tm_worker ");
            sb.Append(" WHERE ");
            // The only filter is the contract code, so every worker under that contract is
            // returned, whatever the branch or site. GetSqlSelectDetailDt returns a
            // worker_name_kana column of the same name, but it is always an empty string.
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 建設現場と技能労働者の関連情報を取得するSQLを取得
        /// </summary>
        /// <returns>建設現場と技能労働者の関連情報を取得するSQL</returns>
        public static string GetSqlSelectConstructionAndWorkerDt()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // Only key columns are returned. Each row links one kyosai_worker_code to one site and
            // one own company, and no worker names are included; those live in tm_worker and are
            // read by GetSqlSelectWorkerDt.
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append(" FROM ");
            sb.Append("    tr_construction_and_worker ");
            sb.Append(" WHERE ");
            // This uses the same five parameter names as GetSqlSelectConstructionTreeTable, so one
            // set of bound values serves both statements for the same site and own company.
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND own_kyosai_keiyaku_code = @ownkyosaikeiyakucode ");
            sb.Append("    AND own_branch_code = @ownbranchcode ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込ヘッダデータを取得するSQLを取得
        /// </summary>
        /// <param name="isFilterConstruction">施工体系番号で絞込むかを指定します。(絞込む：true、絞込まない：false)</param>
        /// <returns>就労実績取込ヘッダデータを取得するSQL</returns>
        public static string GetSqlSelectHeaderDt(bool isFilterConstruction)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // import_date is the value that ties a header to its detail rows. GetSqlSelectDetailDt
            // and GetSqlDeleteDetail both select detail rows by @importdate.
            sb.Append("    import_date ");
            sb.Append("    , kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , site_id ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            // The header stores a reporter company pair where the construction tree queries use an
            // own pair. It stores no own pair at all.
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month ");
            sb.Append("    , construction_name ");
            sb.Append("    , prime_company_name ");
            sb.Append("    , first_company_name ");
            sb.Append("    , upper_company_name ");
            sb.Append("    , reporter_company_name ");
            sb.Append("    , folder_name ");
            sb.Append("    , file_name ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_import_header ");
            sb.Append("WHERE ");
            // The parameters here are all lower case, unlike the @kyosaiKeiyakuCode and
            // @branchCode of the tree query, so a parameter set built for one statement does not
            // fit the other by name.
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");

            // When isFilterConstruction is false, the WHERE clause has two conditions and returns
            // every header for the contract and branch, across all sites. When it is true, a third
            // condition narrows the result to one construction_code, and @constructioncode must
            // then be bound as well.
            if (isFilterConstruction)
            {
                sb.Append("    AND construction_code = @constructioncode ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込詳細データを取得するSQLを取得
        /// </summary>
        /// <returns>就労実績取込詳細データを取得するSQL</returns>
        public static string GetSqlSelectDetailDt()
        {
            // The columns read here match the ones GetSqlInsertDetail writes, plus four columns
            // that are computed in the query rather than read from the table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     seq_no ");
            // message, worker_name_kana, last_name and first_name are not read from the table.
            // Each comes back as '' on every row, so the result set already has these columns
            // under those names.
            sb.Append("    , '' AS message ");
            sb.Append("    ,  kyosai_worker_code ");
            sb.Append("    , '' AS worker_name_kana ");
            sb.Append("    ,  technician_name_kana ");
            sb.Append("    ,  technician_id ");
            sb.Append("    ,  summary_stamps ");
            // There is one stamp column for each day number from 01 to 31, next to summary_stamps.
            // All 31 are always selected, even for a month with fewer days.
            sb.Append("    ,  date_01_stamps ");
            sb.Append("    ,  date_02_stamps ");
            sb.Append("    ,  date_03_stamps ");
            sb.Append("    ,  date_04_stamps ");
            sb.Append("    ,  date_05_stamps ");
            sb.Append("    ,  date_06_stamps ");
            sb.Append("    ,  date_07_stamps ");
            sb.Append("    ,  date_08_stamps ");
            sb.Append("    ,  date_09_stamps ");
            sb.Append("    ,  date_10_stamps ");
            sb.Append("    ,  date_11_stamps ");
            sb.Append("    ,  date_12_stamps ");
            sb.Append("    ,  date_13_stamps ");
            sb.Append("    ,  date_14_stamps ");
            sb.Append("    ,  date_15_stamps ");
            sb.Append("    ,  date_16_stamps ");
            sb.Append("    ,  date_17_stamps ");
            sb.Append("    ,  date_18_stamps ");
            sb.Append("    ,  date_19_stamps ");
            sb.Append("    ,  date_20_stamps ");
            sb.Append("    ,  date_21_stamps ");
            sb.Append("    ,  date_22_stamps ");
            sb.Append("    ,  date_23_stamps ");
            sb.Append("    ,  date_24_stamps ");
            sb.Append("    ,  date_25_stamps ");
            sb.Append("    ,  date_26_stamps ");
            sb.Append("    ,  date_27_stamps ");
            sb.Append("    ,  date_28_stamps ");
            sb.Append("    ,  date_29_stamps ");
            sb.Append("    ,  date_30_stamps ");
            sb.Append("    ,  date_31_stamps ");
            sb.Append("    ,  import_date ");
            sb.Append("    ,  prime_business_id ");
            sb.Append("    ,  prime_business_name ");
            sb.Append("    ,  site_id ");
            sb.Append("    ,  site_name ");
            sb.Append("    ,  kyosai_keiyaku_code ");
            sb.Append("    ,  business_id ");
            sb.Append("    ,  business_name ");
            sb.Append("    ,  technician_name ");
            // import_kyosai_worker_code is read next to kyosai_worker_code. GetSqlUpdateDetail
            // changes only kyosai_worker_code, so this column keeps the value that was inserted.
            sb.Append("    ,  import_kyosai_worker_code ");
            sb.Append("    ,  import_whether ");
            sb.Append("    ,'' AS last_name ");
            sb.Append("    ,'' AS first_name ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_import_detail ");
            sb.Append(" WHERE ");
            // Rows are chosen by import_date alone, so all detail rows of one import come back
            // together. They are ordered by the seq_no assigned when they were inserted.
            sb.Append("     import_date = @importdate ");
            sb.Append(" ORDER BY ");
            sb.Append("     seq_no ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込ヘッダデータを削除するSQLを取得
        /// </summary>
        /// <returns>就労実績取込ヘッダデータを削除するSQL</returns>
        public static string GetSqlDeleteHeader()
        {
            // Only header rows are removed here; detail rows are left in place.
            StringBuilder sb = new StringBuilder();

            sb.Append(" DELETE ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_import_header ");
            sb.Append(" WHERE ");
            // This deletes every header for the contract and branch, with no construction filter,
            // so headers for all sites of that branch go at once. Detail rows are removed
            // separately by import_date through GetSqlDeleteDetail. Reading each header's
            // import_date with GetSqlSelectHeaderDt before this delete runs keeps those dates
            // available.
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込明細データを削除するSQLを取得
        /// </summary>
        /// <returns>就労実績取込明細データを削除するSQL</returns>
        public static string GetSqlDeleteDetail()
        {
            // This statement and GetSqlDeleteHeader are independent, and neither cascades to the
            // other.
            StringBuilder sb = new StringBuilder();

            sb.Append(" DELETE ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_import_detail ");
            sb.Append(" WHERE ");
            // import_date is the only condition, so every detail row that carries that date is
            // deleted, including rows from different headers that share the same import_date
            // value.
            sb.Append("    import_date = @importdate ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込ヘッダデータを登録するSQLを取得
        /// </summary>
        /// <returns>就労実績取込ヘッダデータを登録するSQL</returns>
        public static string GetSqlInsertHeader()
        {
            // The values are given positionally: the nth column in the list receives the nth
            // placeholder in VALUES.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT ");
            sb.Append(" INTO tr_working_history_import_header( ");
            // There are 19 columns and 19 placeholders, in the same order. Adding a column means
            // adding its placeholder at the same position in the VALUES list.
            sb.Append("    import_date ");
            sb.Append("    , kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , site_id ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month ");
            sb.Append("    , construction_name ");
            sb.Append("    , prime_company_name ");
            sb.Append("    , first_company_name ");
            sb.Append("    , upper_company_name ");
            sb.Append("    , reporter_company_name ");
            sb.Append("    , folder_name ");
            sb.Append("    , file_name ");
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            // Header placeholders are all lower case. The binding code must use these names, not
            // the mixed-case names of the construction tree query.
            sb.Append("    @importdate ");
            sb.Append("    , @kyosaikeiyakucode ");
            sb.Append("    , @branchcode ");
            sb.Append("    , @constructioncode ");
            sb.Append("    , @siteid ");
            sb.Append("    , @firstkyosaikeiyakucode ");
            sb.Append("    , @firstbranchcode ");
            sb.Append("    , @upperkyosaikeiyakucode ");
            sb.Append("    , @upperbranchcode ");
            sb.Append("    , @reporterkyosaikeiyakucode ");
            sb.Append("    , @reporterbranchcode ");
            sb.Append("    , @workingyearmonth ");
            sb.Append("    , @constructionname ");
            sb.Append("    , @primecompanyname ");
            sb.Append("    , @firstcompanyname ");
            sb.Append("    , @uppercompanyname ");
            sb.Append("    , @reportercompanyname ");
            sb.Append("    , @foldername ");
            sb.Append("    , @filename ");
            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込明細データを登録するSQLを取得
        /// </summary>
        /// <returns>就労実績取込明細データを登録するSQL</returns>
        public static string GetSqlInsertDetail()
        {
            // This writes one staging row per detail record. The empty placeholder columns
            // returned by GetSqlSelectDetailDt are not stored.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT ");
            sb.Append(" INTO tr_working_history_import_detail( ");
            sb.Append("    import_date ");
            // seq_no together with import_date is how GetSqlUpdateDetail finds this row later.
            // Each row of one import therefore needs its own seq_no; otherwise one update would
            // change several rows.
            sb.Append("    , seq_no ");
            sb.Append("    , prime_business_id ");
            sb.Append("    , prime_business_name ");
            sb.Append("    , site_id ");
            sb.Append("    , site_name ");
            sb.Append("    , kyosai_keiyaku_code ");
            sb.Append("    , business_id ");
            sb.Append("    , business_name ");
            // kyosai_worker_code and import_kyosai_worker_code are bound as two separate
            // parameters. They can start equal, but only the first is changed afterwards.
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , technician_name ");
            sb.Append("    , technician_name_kana ");
            sb.Append("    , import_kyosai_worker_code ");
            // summary_stamps and the 31 day columns are stored exactly as bound; this statement
            // does not check that summary_stamps equals the total of the days.
            sb.Append("    , summary_stamps ");
            sb.Append("    , date_01_stamps ");
            sb.Append("    , date_02_stamps ");
            sb.Append("    , date_03_stamps ");
            sb.Append("    , date_04_stamps ");
            sb.Append("    , date_05_stamps ");
            sb.Append("    , date_06_stamps ");
            sb.Append("    , date_07_stamps ");
            sb.Append("    , date_08_stamps ");
            sb.Append("    , date_09_stamps ");
            sb.Append("    , date_10_stamps ");
            sb.Append("    , date_11_stamps ");
            sb.Append("    , date_12_stamps ");
            sb.Append("    , date_13_stamps ");
            sb.Append("    , date_14_stamps ");
            sb.Append("    , date_15_stamps ");
            sb.Append("    , date_16_stamps ");
            sb.Append("    , date_17_stamps ");
            sb.Append("    , date_18_stamps ");
            sb.Append("    , date_19_stamps ");
            sb.Append("    , date_20_stamps ");
            sb.Append("    , date_21_stamps ");
            sb.Append("    , date_22_stamps ");
            sb.Append("    , date_23_stamps ");
            sb.Append("    , date_24_stamps ");
            sb.Append("    , date_25_stamps ");
            sb.Append("    , date_26_stamps ");
            sb.Append("    , date_27_stamps ");
            sb.Append("    , date_28_stamps ");
            sb.Append("    , date_29_stamps ");
            sb.Append("    , date_30_stamps ");
            sb.Append("    , date_31_stamps ");
            sb.Append("    , import_whether ");
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            // The VALUES list follows the column list position by position, so the 1st placeholder
            // fills import_date and @importwhether, the last, fills import_whether.
            sb.Append("    @importdate ");
            sb.Append("    , @seqno ");
            sb.Append("    , @primebusinessid ");
            sb.Append("    , @primebusinessname ");
            sb.Append("    , @siteid ");
            sb.Append("    , @sitename ");
            sb.Append("    , @kyosaikeiyakucode");
            sb.Append("    , @businessid ");
            sb.Append("    , @businessname ");
            sb.Append("    , @kyosaiworkercode ");
            sb.Append("    , @technicianid ");
            sb.Append("    , @technicianname ");
            sb.Append("    , @techniciannamekana ");
            sb.Append("    , @importkyosaiworkercode ");
            sb.Append("    , @summarystamps ");
            sb.Append("    , @date01stamps ");
            sb.Append("    , @date02stamps ");
            sb.Append("    , @date03stamps ");
            sb.Append("    , @date04stamps ");
            sb.Append("    , @date05stamps ");
            sb.Append("    , @date06stamps ");
            sb.Append("    , @date07stamps ");
            sb.Append("    , @date08stamps ");
            sb.Append("    , @date09stamps ");
            sb.Append("    , @date10stamps ");
            sb.Append("    , @date11stamps ");
            sb.Append("    , @date12stamps ");
            sb.Append("    , @date13stamps ");
            sb.Append("    , @date14stamps ");
            sb.Append("    , @date15stamps ");
            sb.Append("    , @date16stamps ");
            sb.Append("    , @date17stamps ");
            sb.Append("    , @date18stamps ");
            sb.Append("    , @date19stamps ");
            sb.Append("    , @date20stamps ");
            sb.Append("    , @date21stamps ");
            sb.Append("    , @date22stamps ");
            sb.Append("    , @date23stamps ");
            sb.Append("    , @date24stamps ");
            sb.Append("    , @date25stamps ");
            sb.Append("    , @date26stamps ");
            sb.Append("    , @date27stamps ");
            sb.Append("    , @date28stamps ");
            sb.Append("    , @date29stamps ");
            sb.Append("    , @date30stamps ");
            sb.Append("    , @date31stamps ");
            // import_whether is the last column in both lists. A new column added after it must
            // also go after @importwhether.
            sb.Append("    , @importwhether ");
            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績取込明細データを更新するSQLを取得
        /// </summary>
        /// <returns>就労実績取込明細データを更新するSQL</returns>
        public static string GetSqlUpdateDetail()
        {
            // This is the only statement here that changes a detail row after it has been
            // inserted.
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tr_working_history_import_detail ");
            sb.Append(" SET ");
            // Only the worker code is rewritten. The stamps, technician fields and
            // import_kyosai_worker_code keep their inserted values.
            sb.Append("    kyosai_worker_code = @kyosaiworkercode ");
            sb.Append(" WHERE ");
            // seq_no is numbered per import, so the row is matched by its import date as well.
            sb.Append("    import_date = @importdate ");
            // If no row matches the date and sequence pair, the statement changes nothing and does
            // not insert a row.
            sb.Append("    AND seq_no = @seqno ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績を取得を取得するSQLを取得
        /// </summary>
        /// <returns>就労実績を取得を取得するSQL</returns>
        public static string GetSqlSelectWorkingHistory()
        {
            // This reads daily rows so that their keys can be used to target updates.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // The columns returned include all 15 that GetSqlUpdateWorkingHistory uses in its
            // WHERE clause: the site, the five company pairs, the month and row_number. A row read
            // here carries everything needed to update exactly that row. No date_XX values are
            // returned.
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month ");
            sb.Append("    , row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history ");
            sb.Append(" WHERE ");
            // The filter covers the site, month and worker, but not the company chain. One worker
            // can therefore match several rows, one for each distinct chain or row_number.
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND working_year_month = @workingyearmonth ");
            sb.Append("    AND kyosai_worker_code = @kyosaiworkercode ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績を更新するSQLを取得
        /// </summary>
        /// <returns>就労実績を更新するSQL</returns>
        public static string GetSqlUpdateWorkingHistory()
        {
            // This rewrites one daily row completely, rather than only the days that are imported.
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tr_working_history ");
            sb.Append(" SET ");
            // The SET clause overwrites the worker code, technician id, all 31 day values and all
            // 31 input types. To leave a day unchanged, the caller must bind its current value,
            // because every date_XX and date_XX_input_type is assigned.
            sb.Append("    kyosai_worker_code = @kyosaiworkercode ");
            sb.Append("    , technician_id = @technicianid ");
            sb.Append("    , date_01 = @date01 ");
            sb.Append("    , date_02 = @date02 ");
            sb.Append("    , date_03 = @date03 ");
            sb.Append("    , date_04 = @date04 ");
            sb.Append("    , date_05 = @date05 ");
            sb.Append("    , date_06 = @date06 ");
            sb.Append("    , date_07 = @date07 ");
            sb.Append("    , date_08 = @date08 ");
            sb.Append("    , date_09 = @date09 ");
            sb.Append("    , date_10 = @date10 ");
            sb.Append("    , date_11 = @date11 ");
            sb.Append("    , date_12 = @date12 ");
            sb.Append("    , date_13 = @date13 ");
            sb.Append("    , date_14 = @date14 ");
            sb.Append("    , date_15 = @date15 ");
            sb.Append("    , date_16 = @date16 ");
            sb.Append("    , date_17 = @date17 ");
            sb.Append("    , date_18 = @date18 ");
            sb.Append("    , date_19 = @date19 ");
            sb.Append("    , date_20 = @date20 ");
            sb.Append("    , date_21 = @date21 ");
            sb.Append("    , date_22 = @date22 ");
            sb.Append("    , date_23 = @date23 ");
            sb.Append("    , date_24 = @date24 ");
            sb.Append("    , date_25 = @date25 ");
            sb.Append("    , date_26 = @date26 ");
            sb.Append("    , date_27 = @date27 ");
            sb.Append("    , date_28 = @date28 ");
            sb.Append("    , date_29 = @date29 ");
            sb.Append("    , date_30 = @date30 ");
            sb.Append("    , date_31 = @date31 ");
            // The input types are separate parameters from the day values.
            // GetSqlHasInputTypeCcusType1 later tests these columns for '2', so the values bound
            // here affect that check.
            sb.Append("    , date_01_input_type = @date01inputtype ");
            sb.Append("    , date_02_input_type = @date02inputtype ");
            sb.Append("    , date_03_input_type = @date03inputtype ");
            sb.Append("    , date_04_input_type = @date04inputtype ");
            sb.Append("    , date_05_input_type = @date05inputtype ");
            sb.Append("    , date_06_input_type = @date06inputtype ");
            sb.Append("    , date_07_input_type = @date07inputtype ");
            sb.Append("    , date_08_input_type = @date08inputtype ");
            sb.Append("    , date_09_input_type = @date09inputtype ");
            sb.Append("    , date_10_input_type = @date10inputtype ");
            sb.Append("    , date_11_input_type = @date11inputtype ");
            sb.Append("    , date_12_input_type = @date12inputtype ");
            sb.Append("    , date_13_input_type = @date13inputtype ");
            sb.Append("    , date_14_input_type = @date14inputtype ");
            sb.Append("    , date_15_input_type = @date15inputtype ");
            sb.Append("    , date_16_input_type = @date16inputtype ");
            sb.Append("    , date_17_input_type = @date17inputtype ");
            sb.Append("    , date_18_input_type = @date18inputtype ");
            sb.Append("    , date_19_input_type = @date19inputtype ");
            sb.Append("    , date_20_input_type = @date20inputtype ");
            sb.Append("    , date_21_input_type = @date21inputtype ");
            sb.Append("    , date_22_input_type = @date22inputtype ");
            sb.Append("    , date_23_input_type = @date23inputtype ");
            sb.Append("    , date_24_input_type = @date24inputtype ");
            sb.Append("    , date_25_input_type = @date25inputtype ");
            sb.Append("    , date_26_input_type = @date26inputtype ");
            sb.Append("    , date_27_input_type = @date27inputtype ");
            sb.Append("    , date_28_input_type = @date28inputtype ");
            sb.Append("    , date_29_input_type = @date29inputtype ");
            sb.Append("    , date_30_input_type = @date30inputtype ");
            sb.Append("    , date_31_input_type = @date31inputtype ");
            // updated_at comes from a bound parameter here, whereas GetSqlUpdateWorkerTechnicianId
            // computes its timestamp in SQL.
            sb.Append("    , updated_at = @updatedAt ");
            sb.Append("    , updated_user = @updateduser ");
            sb.Append(" WHERE ");
            // The row is found by its 15 key columns, the same ones GetSqlInsertWorkingHistory
            // writes before kyosai_worker_code. The worker code is not part of the filter because
            // it is one of the values being set.
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND first_kyosai_keiyaku_code = @firstkyosaikeiyakucode ");
            sb.Append("    AND first_branch_code = @firstbranchcode ");
            sb.Append("    AND upper_kyosai_keiyaku_code = @upperkyosaikeiyakucode ");
            sb.Append("    AND upper_branch_code = @upperbranchcode ");
            sb.Append("    AND own_kyosai_keiyaku_code = @ownkyosaikeiyakucode ");
            sb.Append("    AND own_branch_code = @ownbranchcode ");
            sb.Append("    AND receiver_kyosai_keiyaku_code = @receiverkyosaikeiyakucode ");
            sb.Append("    AND receiver_branch_code = @receiverbranchcode ");
            sb.Append("    AND reporter_kyosai_keiyaku_code = @reporterkyosaikeiyakucode ");
            sb.Append("    AND reporter_branch_code = @reporterbranchcode ");
            sb.Append("    AND working_year_month = @workingyearmonth ");
            // row_number tells apart rows that share the same chain and month. Binding the
            // row_number read by GetSqlSelectWorkingHistory updates the row it came from.
            sb.Append("    AND row_number = @rownumber ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績を登録するSQLを取得
        /// </summary>
        /// <returns>就労実績を登録するSQL</returns>
        public static string GetSqlInsertWorkingHistory()
        {
            // This creates a daily row when no existing row is to be updated.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT ");
            sb.Append(" INTO tr_working_history( ");
            // Compared with the update, the insert also writes last_name, first_name,
            // additional_text_01 to 03 and the registered_* columns.
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month ");
            sb.Append("    , row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            // After the 19 key and worker columns, the day columns alternate input type then
            // value, and VALUES follows the same order. So the 20th column, date_01_input_type,
            // receives @date01inputtype and the 21st, date_01, receives @date01.
            sb.Append("    , date_01_input_type ");
            sb.Append("    , date_01 ");
            sb.Append("    , date_02_input_type ");
            sb.Append("    , date_02 ");
            sb.Append("    , date_03_input_type ");
            sb.Append("    , date_03 ");
            sb.Append("    , date_04_input_type ");
            sb.Append("    , date_04 ");
            sb.Append("    , date_05_input_type ");
            sb.Append("    , date_05 ");
            sb.Append("    , date_06_input_type ");
            sb.Append("    , date_06 ");
            sb.Append("    , date_07_input_type ");
            sb.Append("    , date_07 ");
            sb.Append("    , date_08_input_type ");
            sb.Append("    , date_08 ");
            sb.Append("    , date_09_input_type ");
            sb.Append("    , date_09 ");
            sb.Append("    , date_10_input_type ");
            sb.Append("    , date_10 ");
            sb.Append("    , date_11_input_type ");
            sb.Append("    , date_11 ");
            sb.Append("    , date_12_input_type ");
            sb.Append("    , date_12 ");
            sb.Append("    , date_13_input_type ");
            sb.Append("    , date_13 ");
            sb.Append("    , date_14_input_type ");
            sb.Append("    , date_14 ");
            sb.Append("    , date_15_input_type ");
            sb.Append("    , date_15 ");
            sb.Append("    , date_16_input_type ");
            sb.Append("    , date_16 ");
            sb.Append("    , date_17_input_type ");
            sb.Append("    , date_17 ");
            sb.Append("    , date_18_input_type ");
            sb.Append("    , date_18 ");
            sb.Append("    , date_19_input_type ");
            sb.Append("    , date_19 ");
            sb.Append("    , date_20_input_type ");
            sb.Append("    , date_20 ");
            sb.Append("    , date_21_input_type ");
            sb.Append("    , date_21 ");
            sb.Append("    , date_22_input_type ");
            sb.Append("    , date_22 ");
            sb.Append("    , date_23_input_type ");
            sb.Append("    , date_23 ");
            sb.Append("    , date_24_input_type ");
            sb.Append("    , date_24 ");
            sb.Append("    , date_25_input_type ");
            sb.Append("    , date_25 ");
            sb.Append("    , date_26_input_type ");
            sb.Append("    , date_26 ");
            sb.Append("    , date_27_input_type ");
            sb.Append("    , date_27 ");
            sb.Append("    , date_28_input_type ");
            sb.Append("    , date_28 ");
            sb.Append("    , date_29_input_type ");
            sb.Append("    , date_29 ");
            sb.Append("    , date_30_input_type ");
            sb.Append("    , date_30 ");
            sb.Append("    , date_31_input_type ");
            sb.Append("    , date_31 ");
            // The three additional_text columns are written only here; the update statement leaves
            // them as they are.
            sb.Append("    , additional_text_01 ");
            sb.Append("    , additional_text_02 ");
            sb.Append("    , additional_text_03 ");
            // Both the registration and the update timestamps are bound by the caller rather than
            // computed in SQL.
            sb.Append("    , registered_at ");
            sb.Append("    , registered_user ");
            sb.Append("    , updated_at ");
            sb.Append("    , updated_user ");
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            // The placeholder names use lower case, apart from @registeredAt and @updatedAt
            // further down, and must be bound exactly as spelled.
            sb.Append("    @kyosaikeiyakucode ");
            sb.Append("    , @branchcode ");
            sb.Append("    , @constructioncode ");
            sb.Append("    , @firstkyosaikeiyakucode ");
            sb.Append("    , @firstbranchcode ");
            sb.Append("    , @upperkyosaikeiyakucode ");
            sb.Append("    , @upperbranchcode ");
            sb.Append("    , @ownkyosaikeiyakucode ");
            sb.Append("    , @ownbranchcode ");
            sb.Append("    , @receiverkyosaikeiyakucode ");
            sb.Append("    , @receiverbranchcode ");
            sb.Append("    , @reporterkyosaikeiyakucode ");
            sb.Append("    , @reporterbranchcode ");
            sb.Append("    , @workingyearmonth ");
            sb.Append("    , @rownumber ");
            sb.Append("    , @kyosaiworkercode ");
            sb.Append("    , @technicianid ");
            sb.Append("    , @lastname ");
            sb.Append("    , @firstname ");
            sb.Append("    , @date01inputtype ");
            sb.Append("    , @date01 ");
            sb.Append("    , @date02inputtype ");
            sb.Append("    , @date02 ");
            sb.Append("    , @date03inputtype ");
            sb.Append("    , @date03 ");
            sb.Append("    , @date04inputtype ");
            sb.Append("    , @date04 ");
            sb.Append("    , @date05inputtype ");
            sb.Append("    , @date05 ");
            sb.Append("    , @date06inputtype ");
            sb.Append("    , @date06 ");
            sb.Append("    , @date07inputtype ");
            sb.Append("    , @date07 ");
            sb.Append("    , @date08inputtype ");
            sb.Append("    , @date08 ");
            sb.Append("    , @date09inputtype ");
            sb.Append("    , @date09 ");
            sb.Append("    , @date10inputtype ");
            sb.Append("    , @date10 ");
            sb.Append("    , @date11inputtype ");
            sb.Append("    , @date11 ");
            sb.Append("    , @date12inputtype ");
            sb.Append("    , @date12 ");
            sb.Append("    , @date13inputtype ");
            sb.Append("    , @date13 ");
            sb.Append("    , @date14inputtype ");
            sb.Append("    , @date14 ");
            sb.Append("    , @date15inputtype ");
            sb.Append("    , @date15 ");
            sb.Append("    , @date16inputtype ");
            sb.Append("    , @date16 ");
            sb.Append("    , @date17inputtype ");
            sb.Append("    , @date17 ");
            sb.Append("    , @date18inputtype ");
            sb.Append("    , @date18 ");
            sb.Append("    , @date19inputtype ");
            sb.Append("    , @date19 ");
            sb.Append("    , @date20inputtype ");
            sb.Append("    , @date20 ");
            sb.Append("    , @date21inputtype ");
            sb.Append("    , @date21 ");
            sb.Append("    , @date22inputtype ");
            sb.Append("    , @date22 ");
            sb.Append("    , @date23inputtype ");
            sb.Append("    , @date23 ");
            sb.Append("    , @date24inputtype ");
            sb.Append("    , @date24 ");
            sb.Append("    , @date25inputtype ");
            sb.Append("    , @date25 ");
            sb.Append("    , @date26inputtype ");
            sb.Append("    , @date26 ");
            sb.Append("    , @date27inputtype ");
            sb.Append("    , @date27 ");
            sb.Append("    , @date28inputtype ");
            sb.Append("    , @date28 ");
            sb.Append("    , @date29inputtype ");
            sb.Append("    , @date29 ");
            sb.Append("    , @date30inputtype ");
            sb.Append("    , @date30 ");
            sb.Append("    , @date31inputtype ");
            sb.Append("    , @date31 ");
            sb.Append("    , @additionaltext01 ");
            sb.Append("    , @additionaltext02 ");
            sb.Append("    , @additionaltext03 ");
            sb.Append("    , @registeredAt ");
            sb.Append("    , @registereduser ");
            sb.Append("    , @updatedAt ");
            sb.Append("    , @updateduser ");
            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労月報を取得するSQLを取得
        /// </summary>
        /// <returns>就労月報を取得するSQL</returns>
        public static string GetSqlSelectWHMonthly()
        {
            // This reads monthly rows with the same layout as the daily select, plus the monthly
            // totals.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            // Monthly rows are keyed by working_year_month_cutoff_date rather than the daily
            // table's working_year_month. The caller binds @workingyearmonthcutoffdate here.
            sb.Append("    , working_year_month_cutoff_date ");
            sb.Append("    , row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , input_type ");
            // adjustment_days is only read by the statements here. GetSqlInsertWHMonthly writes a
            // literal 0 into it, and neither monthly update touches it.
            sb.Append("    , total_stamps ");
            sb.Append("    , adjustment_days ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_monthly ");
            sb.Append(" WHERE ");
            // As with the daily select, the company chain is not filtered, so one worker can match
            // several monthly rows for the same site and cutoff date.
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND working_year_month_cutoff_date = @workingyearmonthcutoffdate ");
            sb.Append("    AND kyosai_worker_code = @kyosaiworkercode ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労月報を更新するSQLを取得
        /// </summary>
        /// <param name="hasInputTypeCcusType1">
        /// 入力種別がCCUSの実績が存在するかを指定します
        /// true:存在する false:存在しない
        /// </param>
        /// <returns>就労月報を更新するSQL</returns>
        public static string GetSqlUpdateWHMonthly(bool hasInputTypeCcusType1)
        {

            // This rewrites one monthly row, found by its full key.
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tr_working_history_monthly ");
            sb.Append(" SET ");
            sb.Append("    kyosai_worker_code = @kyosaiworkercode ");
            sb.Append("    , technician_id = @technicianid ");

            // input_type is rewritten only when hasInputTypeCcusType1 is true. With true, the SET
            // list becomes "... technician_id = @technicianid , input_type = @inputtype ,
            // total_stamps ...". With false, the stored input_type stays and @inputtype appears
            // nowhere in the text.
            if (hasInputTypeCcusType1)
            {
                sb.Append("    , input_type = @inputtype ");
            }

            sb.Append("    , total_stamps = @totalstamps ");
            // This update also sets registered_at and registered_user, so the bound values replace
            // the ones the row was created with.
            sb.Append("    , registered_at = @registeredAt ");
            sb.Append("    , registered_user = @registereduser ");
            sb.Append("    , updated_at = @updatedAt ");
            sb.Append("    , updated_user = @updateduser ");
            sb.Append(" WHERE ");
            // The WHERE clause uses the same 15-column key as GetSqlUpdateWorkingHistory, with the
            // cutoff date in place of the month.
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND first_kyosai_keiyaku_code = @firstkyosaikeiyakucode ");
            sb.Append("    AND first_branch_code = @firstbranchcode ");
            sb.Append("    AND upper_kyosai_keiyaku_code = @upperkyosaikeiyakucode ");
            sb.Append("    AND upper_branch_code = @upperbranchcode ");
            sb.Append("    AND own_kyosai_keiyaku_code = @ownkyosaikeiyakucode ");
            sb.Append("    AND own_branch_code = @ownbranchcode ");
            sb.Append("    AND receiver_kyosai_keiyaku_code = @receiverkyosaikeiyakucode ");
            sb.Append("    AND receiver_branch_code = @receiverbranchcode ");
            sb.Append("    AND reporter_kyosai_keiyaku_code = @reporterkyosaikeiyakucode ");
            sb.Append("    AND reporter_branch_code = @reporterbranchcode ");
            sb.Append("    AND working_year_month_cutoff_date = @workingyearmonthcutoffdate ");
            sb.Append("    AND row_number = @rownumber ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労月報を登録するSQLを取得
        /// </summary>
        /// <returns>就労月報を登録するSQL</returns>
        public static string GetSqlInsertWHMonthly()
        {
            // This creates a monthly row. Its column order matches the monthly select, plus the
            // import flag and text columns.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT ");
            sb.Append(" INTO tr_working_history_monthly( ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month_cutoff_date ");
            sb.Append("    , row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            // Here input_type is always written from @inputtype, unlike the monthly updates, where
            // it depends on a flag.
            sb.Append("    , input_type ");
            sb.Append("    , total_stamps ");
            sb.Append("    , adjustment_days ");
            sb.Append("    , ccus_working_history_import_flg ");
            sb.Append("    , additional_text_01 ");
            sb.Append("    , additional_text_02 ");
            sb.Append("    , additional_text_03 ");
            sb.Append("    , registered_at ");
            sb.Append("    , registered_user ");
            sb.Append("    , updated_at ");
            sb.Append("    , updated_user ");
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            sb.Append("    @kyosaikeiyakucode ");
            sb.Append("    , @branchcode ");
            sb.Append("    , @constructioncode ");
            sb.Append("    , @firstkyosaikeiyakucode ");
            sb.Append("    , @firstbranchcode ");
            sb.Append("    , @upperkyosaikeiyakucode ");
            sb.Append("    , @upperbranchcode ");
            sb.Append("    , @ownkyosaikeiyakucode ");
            sb.Append("    , @ownbranchcode ");
            sb.Append("    , @receiverkyosaikeiyakucode ");
            sb.Append("    , @receiverbranchcode ");
            sb.Append("    , @reporterkyosaikeiyakucode ");
            sb.Append("    , @reporterbranchcode ");
            sb.Append("    , @workingyearmonthcutoffdate ");
            sb.Append("    , @rownumber ");
            sb.Append("    , @kyosaiworkercode ");
            sb.Append("    , @technicianid ");
            sb.Append("    , @lastname ");
            sb.Append("    , @firstname ");
            sb.Append("    , @inputtype ");
            sb.Append("    , @totalstamps ");
            // adjustment_days is given a literal 0 rather than a parameter, so new monthly rows
            // always start at 0 and there is no placeholder for it.
            sb.Append("    , 0 ");
            // ccus_working_history_import_flg is written only on insert. Neither monthly update
            // sets it, so a row keeps the flag it was created with.
            sb.Append("    , @ccusWorkingHistoryImportFlg ");
            sb.Append("    , @additionaltext01 ");
            sb.Append("    , @additionaltext02 ");
            sb.Append("    , @additionaltext03 ");
            sb.Append("    , @registeredAt ");
            sb.Append("    , @registereduser ");
            sb.Append("    , @updatedAt ");
            sb.Append("    , @updateduser ");
            sb.Append(" ) ");

            return sb.ToString();
        }


        /// <summary>
        /// 取込対象の日付範囲内の現場就労年月実績の日毎の合計打刻数のSQLを取得
        /// </summary>
        /// <param name="startDay">取込対象の日付範囲開始日</param>
        /// <param name="endDay">取込対象の日付範囲終了日</param>
        /// <returns>日毎の合計打刻数を取得するSQL</returns>
        public static string GetSqlCountTotalStampsWorkingHistory(int startDay, int endDay)
        {
            // This builds a per-row stamp total over only the days inside the import range.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // The expression starts at a literal 0 so that each day can be appended as "+ term"
            // without treating the first one differently. If no day falls in the range, for
            // example startDay greater than endDay, summary is simply 0.
            sb.Append("    0 ");


            // date_XXXXXXの合計を計算するSQL部
            for (int day = 1; day <= 31; day++)
            {

                // 取込対象の日付範囲内にあるDay項目
                if (startDay <= day && day <= endDay)
                {
                    // In SQL, one NULL term makes the whole sum NULL, so coalesce turns a NULL day
                    // into 0. {0:D2} pads the day to two digits, so day 5 becomes date_05. With
                    // startDay 3 and endDay 5 the text reads "0 + coalesce(date_03, 0) +
                    // coalesce(date_04, 0) + coalesce(date_05, 0)". The loop runs only from 1 to
                    // 31, so a range of 0 to 40 behaves like 1 to 31.
                    sb.Append(string.Format("    + coalesce(date_{0:D2}, 0) ", day));
                }
            }

            // There is no SUM aggregate, so the query gives one summary per matching row. If the
            // site, month and worker match several rows, one per chain, the caller gets several
            // values.
            sb.Append("    as summary ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history ");
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND working_year_month = @workingyearmonth ");
            // The worker parameter is spelled @kyosaiWorkerCode here, unlike @kyosaiworkercode in
            // the other daily selects.
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sb.ToString();
        }


        /// <summary>
        /// 取込対象の応援先を含む実績情報の取得
        /// (入力種別が、CCUSの日付データが1件以上であれば、
        /// CCUS配下の応援先も取り込む)
        /// を行うSQLを取得
        /// </summary>
        /// <param name="startDay">取込対象の日付範囲開始日</param>
        /// <param name="endDay">取込対象の日付範囲終了日</param>
        /// <returns>
        /// 入力種別が、CCUSの日付データが1件以上あるかを取得するSQL
        /// </returns>
        public static string GetSqlHasInputTypeCcusType1(int startDay, int endDay)
        {
            // The CSV day range limits which day columns are checked for the input-type value.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // Whole rows are returned. Whether any row exists, judged from the row count, is what
            // the caller needs. The day conditions below sit inside one parenthesised group, which
            // is joined to the key filter with AND.
            sb.Append("    * ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history ");
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaikeiyakucode ");
            sb.Append("    AND branch_code = @branchcode ");
            sb.Append("    AND construction_code = @constructioncode ");
            sb.Append("    AND working_year_month = @workingyearmonth ");
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            sb.Append("    AND ( ");

            // isFirst keeps OR off the first condition, so the group starts with a plain
            // comparison and every later day is prefixed with OR.
            bool isFirst = true;

            // 入力種別が、CCUSの日付データが1件以上あるか
            for (int day = 1; day <= 31; day++)
            {

                // 対象の日付外であれば、飛ばす
                if (day < startDay ||
                    day > endDay)
                {
                    // Days outside the range add no condition. With startDay 10 and endDay 12 the
                    // group reads "( date_10_input_type = '2' OR date_11_input_type = '2' OR
                    // date_12_input_type = '2' )".
                    continue;
                }

                if (isFirst)
                {
                    // The value '2' is written into the text as a quoted string literal through
                    // string.Format, not bound as a parameter. It is a constant in the code, not
                    // taken from input.
                    sb.Append(string.Format("        date_{0:D2}_input_type = '{1}' ", day, "2"));
                    isFirst = false;
                }
                else
                {
                    sb.Append(string.Format("        OR date_{0:D2}_input_type = '{1}' ", day, "2"));
                }
            }

            // The group contains a condition only if the range covers at least one day from 1 to
            // 31, so callers pass a range with startDay no greater than endDay inside that span.
            sb.Append("    ) ");

            return sb.ToString();
        }


        /// <summary>
        /// 就労月報の日毎の合計打刻数を更新するSQLを取得
        /// </summary>
        /// <param name="hasInputTypeCcusType1">
        /// 入力種別がCCUSの実績が存在するかを指定します
        /// true:存在する false:存在しない
        /// </param>
        /// <returns>就労月報の日毎の合計打刻数を更新するSQL</returns>
        public static string GetSqlUpdateTotalStampsWHMonthly(bool hasInputTypeCcusType1)
        {
            // This changes the monthly totals without rewriting the rest of the row.
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tr_working_history_monthly ");
            sb.Append(" SET ");
            // Unlike GetSqlUpdateWHMonthly, this sets only total_stamps, the update stamps and
            // optionally input_type. The worker code, technician id and registration columns are
            // left as they are.
            sb.Append("   total_stamps = @totalStamps ");
            sb.Append("   , updated_at = @updatedAt ");
            sb.Append("   , updated_user = @updatedUser ");

            // The rule is the same as in GetSqlUpdateWHMonthly: input_type is added only when the
            // flag is true, and then @inputtype must be bound. Here it comes after updated_user in
            // the SET list.
            if (hasInputTypeCcusType1)
            {
                sb.Append("   , input_type = @inputtype ");
            }

            // The filter is the site, cutoff date and worker, not the full chain and row_number.
            // Every monthly row for that worker, site and cutoff date gets the same total, so two
            // rows with different upper companies would both receive it.
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");
            sb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sb.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 技能者情報の更新を行うSQLを取得
        /// </summary>
        /// <returns>技能者情報の更新を行うSQL</returns>
        public static string GetSqlUpdateWorkerTechnicianId()
        {
            // This is the only statement here that writes to the worker master table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tm_worker ");
            sb.Append(" SET ");
            // The parameter is spelled with an underscore, @technician_id, unlike @technicianid in
            // the other statements, and must be bound under this name.
            sb.Append("    technician_id = @technician_id ");
            // The database computes updated_at from its own clock, so the caller cannot set it.
            // strftime formats local time as 14 digits, year-month-day then hour-minute-second, so
            // a local time of 09:05:03 makes the value end in 090503.
            sb.Append("    , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("    , updated_user = @updatedUser ");
            sb.Append(" WHERE ");
            // The row is found by contract code and worker code only, with no branch condition, so
            // every tm_worker row with that pair is updated.
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sb.ToString();
        }


    }
}
