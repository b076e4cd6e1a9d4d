/*
 * Builds parameterized SQL text for importing work records from a spreadsheet. It supplies lookup
 * queries that check whether a construction, a company, a construction-tree link, a worker, or a
 * worker-to-construction pairing exists. It also supplies insert, select and delete statements for
 * the staging table tw_input_style_working_history, queries for the highest row number in the
 * daily and monthly history tables, and an update of names and stamp totals on one monthly history
 * row. Every method is static and only returns SQL strings with @-named parameters, so the caller
 * must bind each value and run the statement. The methods share no state and can be called in any
 * order. The staging statements fit together: the delete empties the whole table, the insert adds
 * one row each time it runs, and the select reads every row back by display_order.
 */
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. It declares no fields, so nothing
    /// is cached between calls and each call builds a new string from scratch.
    /// </summary>
    class Excel5FileImportFormSql
    {
        #region 建退共サイトコードの存在チェック用

        public static string GetSqlSearchConstructionCode()
        {
            // Each fragment starts with a space, so the pieces stay separate words when they are
            // joined. For example, "    , construction_name" has no trailing space, but the next
            // fragment begins with a space, which still gives "construction_name    ,
            // electronic_application_status".
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     construction_code ");
            sql.Append("    , construction_name");
            sql.Append("    , electronic_application_status");
            sql.Append("    , site_id ");
            sql.Append(" FROM tm_construction AS construction ");
            sql.Append(" WHERE construction_code = @constructionCode ");
            return sql.ToString();
        }

        #endregion

        #region 共済契約者番号の存在チェック用

        /// <summary>
        /// Checks a contract code together with a name. The row counts as a match when the name
        /// equals either kyosai_keiyaku_name or company_name_alias. branch_code is not filtered, so
        /// one code can return several rows, one for each branch.
        /// </summary>
        public static string GetSqlSearchCompany()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     ,branch_code ");
            sql.Append("     ,kyosai_keiyaku_name");
            sql.Append(" FROM tm_company AS company ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            // The parentheses are needed. AND binds tighter than OR, so without them a row whose
            // alias alone equals the name would match under any contract code. The single
            // @KyosaiKeiyakuName parameter appears twice, and one binding serves both comparisons.
            sql.Append(" AND ( kyosai_keiyaku_name = @KyosaiKeiyakuName ");
            sql.Append("    OR company_name_alias = @KyosaiKeiyakuName) ");
            return sql.ToString();
        }

        #endregion

        #region 共済契約者番号の紐付きチェック用

        /// <summary>
        /// 工事と会社の紐付けを返却を返します。
        /// </summary>
        public static string GetSqlSearchConstructionTree(
            bool bFilterOwnCompany
            , bool bFilterPrimeCompany
            , bool bFilterFirstCompany
            )
        {
            // Always filters on @constructionCode. Each true flag adds one more AND condition, and
            // the caller must then bind that flag's parameter too. For example, own=true,
            // prime=false, first=true gives "construction_code = @constructionCode AND
            // own_kyosai_keiyaku_code = @OwnKyosaiKeiyakuCode AND first_kyosai_keiyaku_code =
            // @FirstKyosaiKeiyakuCode". With all three flags false, every tree row for the
            // construction comes back.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("    ,first_kyosai_keiyaku_code");
            sql.Append("    ,own_kyosai_keiyaku_code");
            sql.Append("    ,first_kyosai_keiyaku_name");
            sql.Append("    ,own_kyosai_keiyaku_name");
            sql.Append(" FROM tr_construction_tree AS tree ");
            sql.Append(" WHERE construction_code = @constructionCode ");
            // The conditions are joined with AND, so the order of these three checks does not
            // change which rows match. It only changes the order of the text in the WHERE clause.
            if (bFilterOwnCompany)
            {
                sql.Append(" AND own_kyosai_keiyaku_code = @OwnKyosaiKeiyakuCode ");
            }
            if (bFilterPrimeCompany)
            {
                sql.Append(" AND kyosai_keiyaku_code = @PrimeKyosaiKeiyakuCode ");
            }
            if (bFilterFirstCompany)
            {
                sql.Append(" AND first_kyosai_keiyaku_code = @FirstKyosaiKeiyakuCode ");
            }
            return sql.ToString();
        }

        #endregion

        #region 共済労働者番号、技能者IDの存在チェック用

        /// <summary>
        /// Filters only on kyosai_worker_code and selects only that same column. The result can
        /// therefore tell the caller only whether the worker code exists: one row or more means it
        /// does, and zero rows means it does not.
        /// </summary>
        public static string GetSqlSearchWorkerCode()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_worker_code ");
            sql.Append(" FROM tm_worker AS worker ");
            sql.Append(" WHERE kyosai_worker_code = @KyosaiWorkerCode ");
            return sql.ToString();
        }

        #endregion


        public static string GetSqlSearchConstructionAndWorker()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     construction_code ");
            sql.Append("     ,kyosai_worker_code ");
            sql.Append(" FROM tr_construction_and_worker AS constandworker ");
            sql.Append(" WHERE kyosai_worker_code = @KyosaiWorkerCode ");
            sql.Append("   AND construction_code = @constructionCode ");
            return sql.ToString();
        }

        /// <summary>
        /// １か月間の作業情報登録SQLを取得します。
        /// </summary>
        /// <returns>１か月間の作業情報登録SQL</returns>
        public static List<string> RegistTwInputStyleWorkingHistory()
        {
            // The returned list always holds exactly one statement, the INSERT built below.
            List<string> lstSql = new List<string>();

            StringBuilder sql = new StringBuilder();

            sql = new StringBuilder();
            sql.Length = 0;

            // The column list has 18 key and row-control columns, then 11 name, remark and summary
            // columns, then 31 day blocks of four columns each (124 columns), then registered_at
            // and difference_flg, for 155 columns in total. VALUES is matched by position. Any
            // column added or removed here must be changed at the same position in the VALUES
            // list, or the values will land in the wrong columns.
            sql.Append(" INSERT INTO tw_input_style_working_history( ");
            sql.Append("    kyosai_keiyaku_code");
            sql.Append("    ,branch_code");
            sql.Append("    ,construction_code");
            sql.Append("    ,first_kyosai_keiyaku_code");
            sql.Append("    ,first_branch_code");
            sql.Append("    ,upper_kyosai_keiyaku_code");
            sql.Append("    ,upper_branch_code");
            sql.Append("    ,own_kyosai_keiyaku_code");
            sql.Append("    ,own_branch_code");
            sql.Append("    ,cutoff_date");
            sql.Append("    ,row_number_monthly");
            sql.Append("    ,row_number_1");
            sql.Append("    ,row_number_2");
            sql.Append("    ,display_order");
            sql.Append("    ,display_row_number");
            sql.Append("    ,row_type");
            sql.Append("    ,row_error_status");
            sql.Append("    ,row_edit_status");

            // The 11 descriptive columns from kyosai_worker_code to summary_stamps follow the 18
            // key and row-control columns. The same split appears in the VALUES list.
            sql.Append("    ,kyosai_worker_code");
            sql.Append("    ,technician_id");
            sql.Append("    ,last_name");
            sql.Append("    ,first_name");
            sql.Append("    ,construction_name");
            sql.Append("    ,prime_company_name");
            sql.Append("    ,first_company_name");
            sql.Append("    ,upper_company_name");
            sql.Append("    ,own_company_name");
            sql.Append("    ,remarks");
            sql.Append("    ,summary_stamps");
            // Days 01 to 31 each add the same four columns: ymd, input_type, stamps and display.
            // Thirty-one blocks cover the longest month. Only the two-digit number changes from
            // block to block.
            sql.Append("    ,date_01_ymd");
            sql.Append("    ,date_01_input_type");
            sql.Append("    ,date_01_stamps");
            sql.Append("    ,date_01_display");
            sql.Append("    ,date_02_ymd");
            sql.Append("    ,date_02_input_type");
            sql.Append("    ,date_02_stamps");
            sql.Append("    ,date_02_display");
            sql.Append("    ,date_03_ymd");
            sql.Append("    ,date_03_input_type");
            sql.Append("    ,date_03_stamps");
            sql.Append("    ,date_03_display");
            sql.Append("    ,date_04_ymd");
            sql.Append("    ,date_04_input_type");
            sql.Append("    ,date_04_stamps");
            sql.Append("    ,date_04_display");
            sql.Append("    ,date_05_ymd");
            sql.Append("    ,date_05_input_type");
            sql.Append("    ,date_05_stamps");
            sql.Append("    ,date_05_display");
            sql.Append("    ,date_06_ymd");
            sql.Append("    ,date_06_input_type");
            sql.Append("    ,date_06_stamps");
            sql.Append("    ,date_06_display");
            sql.Append("    ,date_07_ymd");
            sql.Append("    ,date_07_input_type");
            sql.Append("    ,date_07_stamps");
            sql.Append("    ,date_07_display");
            sql.Append("    ,date_08_ymd");
            sql.Append("    ,date_08_input_type");
            sql.Append("    ,date_08_stamps");
            sql.Append("    ,date_08_display");
            sql.Append("    ,date_09_ymd");
            sql.Append("    ,date_09_input_type");
            sql.Append("    ,date_09_stamps");
            sql.Append("    ,date_09_display");
            sql.Append("    ,date_10_ymd");
            sql.Append("    ,date_10_input_type");
            sql.Append("    ,date_10_stamps");
            sql.Append("    ,date_10_display");
            sql.Append("    ,date_11_ymd");
            sql.Append("    ,date_11_input_type");
            sql.Append("    ,date_11_stamps");
            sql.Append("    ,date_11_display");
            sql.Append("    ,date_12_ymd");
            sql.Append("    ,date_12_input_type");
            sql.Append("    ,date_12_stamps");
            sql.Append("    ,date_12_display");
            sql.Append("    ,date_13_ymd");
            sql.Append("    ,date_13_input_type");
            sql.Append("    ,date_13_stamps");
            sql.Append("    ,date_13_display");
            sql.Append("    ,date_14_ymd");
            sql.Append("    ,date_14_input_type");
            sql.Append("    ,date_14_stamps");
            sql.Append("    ,date_14_display");
            sql.Append("    ,date_15_ymd");
            sql.Append("    ,date_15_input_type");
            sql.Append("    ,date_15_stamps");
            sql.Append("    ,date_15_display");
            sql.Append("    ,date_16_ymd");
            sql.Append("    ,date_16_input_type");
            sql.Append("    ,date_16_stamps");
            sql.Append("    ,date_16_display");
            sql.Append("    ,date_17_ymd");
            sql.Append("    ,date_17_input_type");
            sql.Append("    ,date_17_stamps");
            sql.Append("    ,date_17_display");
            sql.Append("    ,date_18_ymd");
            sql.Append("    ,date_18_input_type");
            sql.Append("    ,date_18_stamps");
            sql.Append("    ,date_18_display");
            sql.Append("    ,date_19_ymd");
            sql.Append("    ,date_19_input_type");
            sql.Append("    ,date_19_stamps");
            sql.Append("    ,date_19_display");
            sql.Append("    ,date_20_ymd");
            sql.Append("    ,date_20_input_type");
            sql.Append("    ,date_20_stamps");
            sql.Append("    ,date_20_display");
            sql.Append("    ,date_21_ymd");
            sql.Append("    ,date_21_input_type");
            sql.Append("    ,date_21_stamps");
            sql.Append("    ,date_21_display");
            sql.Append("    ,date_22_ymd");
            sql.Append("    ,date_22_input_type");
            sql.Append("    ,date_22_stamps");
            sql.Append("    ,date_22_display");
            sql.Append("    ,date_23_ymd");
            sql.Append("    ,date_23_input_type");
            sql.Append("    ,date_23_stamps");
            sql.Append("    ,date_23_display");
            sql.Append("    ,date_24_ymd");
            sql.Append("    ,date_24_input_type");
            sql.Append("    ,date_24_stamps");
            sql.Append("    ,date_24_display");
            sql.Append("    ,date_25_ymd");
            sql.Append("    ,date_25_input_type");
            sql.Append("    ,date_25_stamps");
            sql.Append("    ,date_25_display");
            sql.Append("    ,date_26_ymd");
            sql.Append("    ,date_26_input_type");
            sql.Append("    ,date_26_stamps");
            sql.Append("    ,date_26_display");
            sql.Append("    ,date_27_ymd");
            sql.Append("    ,date_27_input_type");
            sql.Append("    ,date_27_stamps");
            sql.Append("    ,date_27_display");
            sql.Append("    ,date_28_ymd");
            sql.Append("    ,date_28_input_type");
            sql.Append("    ,date_28_stamps");
            sql.Append("    ,date_28_display");
            sql.Append("    ,date_29_ymd");
            sql.Append("    ,date_29_input_type");
            sql.Append("    ,date_29_stamps");
            sql.Append("    ,date_29_display");
            sql.Append("    ,date_30_ymd");
            sql.Append("    ,date_30_input_type");
            sql.Append("    ,date_30_stamps");
            sql.Append("    ,date_30_display");
            sql.Append("    ,date_31_ymd");
            sql.Append("    ,date_31_input_type");
            sql.Append("    ,date_31_stamps");
            sql.Append("    ,date_31_display");
            // registered_at and difference_flg are the last two of the 155 columns. Their
            // parameters must also come last in VALUES.
            sql.Append("    ,registered_at");
            sql.Append("    ,difference_flg");
            // The parameter names are the column names with an @ prefix in snake_case. The other
            // methods here use camelCase parameter names, so the binding code must use the exact
            // names written in each statement.
            sql.Append(" ) VALUES(");
            sql.Append("     @kyosai_keiyaku_code");
            sql.Append("    ,@branch_code");
            sql.Append("    ,@construction_code");
            sql.Append("    ,@first_kyosai_keiyaku_code");
            sql.Append("    ,@first_branch_code");
            sql.Append("    ,@upper_kyosai_keiyaku_code");
            sql.Append("    ,@upper_branch_code");
            sql.Append("    ,@own_kyosai_keiyaku_code");
            sql.Append("    ,@own_branch_code");
            sql.Append("    ,@cutoff_date");
            sql.Append("    ,@row_number_monthly");
            sql.Append("    ,@row_number_1");
            sql.Append("    ,@row_number_2");
            sql.Append("    ,@display_order");
            sql.Append("    ,@display_row_number");
            sql.Append("    ,@row_type");
            sql.Append("    ,@row_error_status");
            sql.Append("    ,@row_edit_status");

            // This starts the 11 descriptive values, in the same order as the columns from
            // kyosai_worker_code to summary_stamps.
            sql.Append("    ,@kyosai_worker_code");
            sql.Append("    ,@technician_id");
            sql.Append("    ,@last_name");
            sql.Append("    ,@first_name");
            sql.Append("    ,@construction_name");
            sql.Append("    ,@prime_company_name");
            sql.Append("    ,@first_company_name");
            sql.Append("    ,@upper_company_name");
            sql.Append("    ,@own_company_name");
            sql.Append("    ,@remarks");
            sql.Append("    ,@summary_stamps");
            // The day parameters follow the same order as the column list: block 01 comes first,
            // with ymd, input_type, stamps and display in that order, then block 02, and so on up
            // to block 31.
            sql.Append("    ,@date_01_ymd");
            sql.Append("    ,@date_01_input_type");
            sql.Append("    ,@date_01_stamps");
            sql.Append("    ,@date_01_display");
            sql.Append("    ,@date_02_ymd");
            sql.Append("    ,@date_02_input_type");
            sql.Append("    ,@date_02_stamps");
            sql.Append("    ,@date_02_display");
            sql.Append("    ,@date_03_ymd");
            sql.Append("    ,@date_03_input_type");
            sql.Append("    ,@date_03_stamps");
            sql.Append("    ,@date_03_display");
            sql.Append("    ,@date_04_ymd");
            sql.Append("    ,@date_04_input_type");
            sql.Append("    ,@date_04_stamps");
            sql.Append("    ,@date_04_display");
            sql.Append("    ,@date_05_ymd");
            sql.Append("    ,@date_05_input_type");
            sql.Append("    ,@date_05_stamps");
            sql.Append("    ,@date_05_display");
            sql.Append("    ,@date_06_ymd");
            sql.Append("    ,@date_06_input_type");
            sql.Append("    ,@date_06_stamps");
            sql.Append("    ,@date_06_display");
            sql.Append("    ,@date_07_ymd");
            sql.Append("    ,@date_07_input_type");
            sql.Append("    ,@date_07_stamps");
            sql.Append("    ,@date_07_display");
            sql.Append("    ,@date_08_ymd");
            sql.Append("    ,@date_08_input_type");
            sql.Append("    ,@date_08_stamps");
            sql.Append("    ,@date_08_display");
            sql.Append("    ,@date_09_ymd");
            sql.Append("    ,@date_09_input_type");
            sql.Append("    ,@date_09_stamps");
            sql.Append("    ,@date_09_display");
            sql.Append("    ,@date_10_ymd");
            sql.Append("    ,@date_10_input_type");
            sql.Append("    ,@date_10_stamps");
            sql.Append("    ,@date_10_display");
            sql.Append("    ,@date_11_ymd");
            sql.Append("    ,@date_11_input_type");
            sql.Append("    ,@date_11_stamps");
            sql.Append("    ,@date_11_display");
            sql.Append("    ,@date_12_ymd");
            sql.Append("    ,@date_12_input_type");
            sql.Append("    ,@date_12_stamps");
            sql.Append("    ,@date_12_display");
            sql.Append("    ,@date_13_ymd");
            sql.Append("    ,@date_13_input_type");
            sql.Append("    ,@date_13_stamps");
            sql.Append("    ,@date_13_display");
            sql.Append("    ,@date_14_ymd");
            sql.Append("    ,@date_14_input_type");
            sql.Append("    ,@date_14_stamps");
            sql.Append("    ,@date_14_display");
            sql.Append("    ,@date_15_ymd");
            sql.Append("    ,@date_15_input_type");
            sql.Append("    ,@date_15_stamps");
            sql.Append("    ,@date_15_display");
            sql.Append("    ,@date_16_ymd");
            sql.Append("    ,@date_16_input_type");
            sql.Append("    ,@date_16_stamps");
            sql.Append("    ,@date_16_display");
            sql.Append("    ,@date_17_ymd");
            sql.Append("    ,@date_17_input_type");
            sql.Append("    ,@date_17_stamps");
            sql.Append("    ,@date_17_display");
            sql.Append("    ,@date_18_ymd");
            sql.Append("    ,@date_18_input_type");
            sql.Append("    ,@date_18_stamps");
            sql.Append("    ,@date_18_display");
            sql.Append("    ,@date_19_ymd");
            sql.Append("    ,@date_19_input_type");
            sql.Append("    ,@date_19_stamps");
            sql.Append("    ,@date_19_display");
            sql.Append("    ,@date_20_ymd");
            sql.Append("    ,@date_20_input_type");
            sql.Append("    ,@date_20_stamps");
            sql.Append("    ,@date_20_display");
            sql.Append("    ,@date_21_ymd");
            sql.Append("    ,@date_21_input_type");
            sql.Append("    ,@date_21_stamps");
            sql.Append("    ,@date_21_display");
            sql.Append("    ,@date_22_ymd");
            sql.Append("    ,@date_22_input_type");
            sql.Append("    ,@date_22_stamps");
            sql.Append("    ,@date_22_display");
            sql.Append("    ,@date_23_ymd");
            sql.Append("    ,@date_23_input_type");
            sql.Append("    ,@date_23_stamps");
            sql.Append("    ,@date_23_display");
            sql.Append("    ,@date_24_ymd");
            sql.Append("    ,@date_24_input_type");
            sql.Append("    ,@date_24_stamps");
            sql.Append("    ,@date_24_display");
            sql.Append("    ,@date_25_ymd");
            sql.Append("    ,@date_25_input_type");
            sql.Append("    ,@date_25_stamps");
            sql.Append("    ,@date_25_display");
            sql.Append("    ,@date_26_ymd");
            sql.Append("    ,@date_26_input_type");
            sql.Append("    ,@date_26_stamps");
            sql.Append("    ,@date_26_display");
            sql.Append("    ,@date_27_ymd");
            sql.Append("    ,@date_27_input_type");
            sql.Append("    ,@date_27_stamps");
            sql.Append("    ,@date_27_display");
            sql.Append("    ,@date_28_ymd");
            sql.Append("    ,@date_28_input_type");
            sql.Append("    ,@date_28_stamps");
            sql.Append("    ,@date_28_display");
            sql.Append("    ,@date_29_ymd");
            sql.Append("    ,@date_29_input_type");
            sql.Append("    ,@date_29_stamps");
            sql.Append("    ,@date_29_display");
            sql.Append("    ,@date_30_ymd");
            sql.Append("    ,@date_30_input_type");
            sql.Append("    ,@date_30_stamps");
            sql.Append("    ,@date_30_display");
            sql.Append("    ,@date_31_ymd");
            sql.Append("    ,@date_31_input_type");
            sql.Append("    ,@date_31_stamps");
            sql.Append("    ,@date_31_display");
            // These last two parameters match registered_at and difference_flg. With them, the
            // VALUES list has 155 entries, the same as the column list.
            sql.Append("    ,@registered_at");
            sql.Append("    ,@difference_flg");
            // The statement ends with a semicolon, and the single finished string is added to the
            // list.
            sql.Append(" );");

            lstSql.Add(sql.ToString());

            return lstSql;
        }
        /// <summary>
        /// 日報入力調整SQLを取得します。
        /// </summary>
        /// <returns>日報入力調整SQL</returns>
        public static string SearchTwInputStyleWorkingHistory()
        {
            List<string> lstSql = new List<string>();

            StringBuilder sql = new StringBuilder();
            sql = new StringBuilder();
            sql.Length = 0;

            // SELECT * returns every column of the staging table, including all 124 day columns,
            // so readers of the result get the full row as inserted. ORDER BY display_order
            // returns rows in the order given by the display_order values bound at insert time.
            // Rows that share a display_order value come back in no defined order relative to each
            // other.
            sql.Append(" SELECT * ");
            sql.Append(" FROM tw_input_style_working_history tiwh");
            sql.Append(" ORDER BY tiwh.display_order ;");

            return sql.ToString();
        }
        /// <summary>
        /// 日報入力調整削除SQLを取得します。
        /// </summary>
        /// <returns>日報入力調整削除SQL</returns>
        public static string ClearTwInputStyleWorkingHistory()
        {
            List<string> lstSql = new List<string>();

            StringBuilder sql = new StringBuilder();

            sql = new StringBuilder();
            sql.Length = 0;

            // There is no WHERE clause, so this removes every row of the staging table and needs
            // no parameters. Running it before the inserts means the later SELECT sees only the
            // newly inserted rows.
            sql.Append(" DELETE ");
            sql.Append(" FROM tw_input_style_working_history");
            sql.Append(" ;");

            return sql.ToString();
        }

        #region 行№最大値取得SQL

        /// <summary>
        /// 行№(Daily)のSELECT文を返します。
        /// </summary>
        public static string GetSqlMaxRowNumberOnDaily(bool filterWorker)
        {
            // MAX returns the highest row_number among the rows that match. For example, matching
            // rows numbered 1, 2 and 5 give 5. When no row matches, the aggregate still returns
            // one row whose row_number is NULL, so the caller must handle a null result rather
            // than an empty one. The nine conditions that are always applied fix the company,
            // branch, construction and tree position.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM tr_working_history ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            // When filterWorker is true, six more conditions narrow the search to one receiver,
            // one reporter, one working_year_month and one worker, and those six parameters must
            // be bound. When it is false, the maximum is taken across all of them.
            if (filterWorker)
            {
                sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
                sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
                sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
                sql.Append("     AND reporter_branch_code = @reporterBranchCode ");
                sql.Append("     AND working_year_month = @workingYearMonth ");
                sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            }
            return sql.ToString();
        }

        /// <summary>
        /// 行№(Monthly)のSELECT文を返します。
        /// </summary>
        public static string GetSqlMaxRowNumberOnMonthly(bool filterWorker)
        {
            // Has the same shape and NULL-on-empty behaviour as the daily version. The differences
            // are that it reads tr_working_history_monthly and filters the period on
            // working_year_month_cutoff_date rather than working_year_month.
            StringBuilder sql = new StringBuilder();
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
            // The worker filter here binds @workingYearMonthCutoffDate. The daily query binds
            // @workingYearMonth instead, so a caller that shares binding code between the two must
            // supply the right name.
            if (filterWorker)
            {
                sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
                sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
                sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
                sql.Append("     AND reporter_branch_code = @reporterBranchCode ");
                sql.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
                sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            }
            return sql.ToString();
        }

        #endregion

        #region 要返信・作業情報（月報）関連のSQL

        /// <summary>
        /// 要返信・作業情報（月報）の合計スタンプ数/氏名カナを更新するSQL文を返します。
        /// <br />※作業従業員依存
        /// </summary>
        /// <returns>「要返信・作業情報(Monthly)の合計スタンプ数/氏名カナを更新するSQL文」</returns>
        public static string GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode()
        {
            // Sets last_name, first_name, total_stamps and updated_user from parameters, and sets
            // updated_at from the database clock. All 16 WHERE conditions must be bound, and the
            // row changes only when every key, the cutoff date, the monthly row number and the
            // worker code match. When nothing matches, the statement updates zero rows and raises
            // no error.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history_monthly ");
            sql.Append(" SET ");
            sql.Append("   last_name = @lastName ");
            sql.Append("   , first_name = @firstName");
            sql.Append("   , total_stamps = @totalStamps ");
            // SQLite's strftime and DATETIME('now', 'localtime') produce the current local time as
            // 14 digits in the form year, month, day, hour, minute, second. For example, a local
            // time of 14:05:09 gives a string ending in 140509. The value comes from the database
            // host's clock, not from a bound parameter.
            sql.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("   , updated_user = @updatedUser ");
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
            sql.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // The column row_number is compared with a parameter named @rowNumberMonthly, not
            // @rowNumber. The binding must use that exact name, or the parameter stays unbound.
            sql.Append("     AND row_number = @rowNumberMonthly ");
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sql.ToString();
        }

        #endregion

    }
}
