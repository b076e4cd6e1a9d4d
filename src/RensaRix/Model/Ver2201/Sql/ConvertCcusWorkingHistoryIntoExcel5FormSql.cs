/*
 * Builds the SQLite statements that move construction-site working history through two staging
 * tables and keep the worker master in step. Rows go into tw_input_style_working_history with one
 * parameterized insert per row and are read back with or without a column list. They are then
 * copied one worker at a time into tw_working_history by an INSERT ... SELECT that adds an input
 * type value. Both staging tables are emptied by deletes that have no filter. Workers in tm_worker
 * are looked up by contract and worker code, then inserted or updated with timestamps the database
 * computes. Each method returns a new string with @-named parameters that the caller must bind,
 * and the copy statement only finds rows that were staged earlier.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2201.Sql
{
    /// <summary>
    /// Has no fields and only static methods, so no state is shared between calls and the methods
    /// can be called in any order; each builds its text from scratch.
    /// </summary>
    public class ConvertCcusWorkingHistoryIntoExcel5FormSql
    {
        #region Select文の取得メソッド
        /// <summary>
        /// 作業員マスタ取得のSQLを取得する。
        /// </summary>
        /// <returns>作業員マスタ取得のSQL</returns>
        public static string GetSqlSelectWorkerDt()
        {
            // Every fragment starts or ends with a space so keywords stay apart when the fragments
            // are joined, e.g. " FROM " followed by "    tm_worker " gives " FROM     tm_worker ";
            // dropping a space would merge words and break the SQL.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    kyosai_worker_code ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            // SQLite's || operator joins the two name parts around one space, so last name A and
            // first name B give "A B"; if either part is NULL the whole result is NULL.
            sb.Append("    , last_name || ' ' || first_name AS worker_name_kana ");
            sb.Append(" FROM ");
            sb.Append("    tm_worker ");
            sb.Append(" WHERE ");
            // Both parameters must be bound; the pair of contract code and worker code is the key
            // that GetSqlUpdateTmWorker also uses in its WHERE clause.
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sb.ToString();
        }
        /// <summary>
        /// 企業マスタ取得のSQLを取得する。
        /// </summary>
        /// <returns>企業マスタ取得のSQL</returns>
        public static string GetSqlSelectCompanyDt()
        {
            // Looks up a company by its CCUS company id and returns the contract code and branch
            // code that the other statements take as @kyosaiKeiyakuCode and @branchCode.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , kyosai_keiyaku_name ");
            sb.Append(" FROM ");
            sb.Append("    tm_company ");
            sb.Append(" WHERE ");
            sb.Append("    ccus_company_id = @ccusCompanyId ");
            return sb.ToString();
        }

        /// <summary>
        /// メンテ時サイト別詳細　一時テーブル『住民』のデータ取得用のSQLを取得する 
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectDetailDt()
        {
            // The aliases rename staging columns to the names the company lookup returns, so
            // branch_code comes back as ccus_company_id and prime_company_name as
            // kyosai_keiyaku_name, and the result can be matched against company rows by name.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    construction_name as site_name ");
            sb.Append("    , construction_code as site_id ");
            sb.Append("    , branch_code as ccus_company_id ");
            sb.Append("    , kyosai_keiyaku_code ");
            sb.Append("    , prime_company_name as kyosai_keiyaku_name ");
            sb.Append("    , kyosai_worker_code ");
            // Builds the same "last first" string as the worker lookup, so names from the staging
            // table and from tm_worker compare as equal strings.
            sb.Append("    , last_name || ' ' || first_name as worker_name_kana ");
            sb.Append("    , technician_id ");
            sb.Append("    , summary_stamps ");
            // There is no WHERE clause, so this returns every staged row, meaning whatever was
            // inserted since the last delete of this table; an empty table gives no rows rather
            // than an error.
            sb.Append(" FROM ");
            sb.Append("    tw_input_style_working_history ");
            return sb.ToString();
        }

        /// <summary>
        /// 変換機能用で使用する『住民』のデータ取得用のSQLを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectDetailDtForConvert()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            // SELECT * returns every column in the table's own definition order, so a reader that
            // uses column positions depends on the table schema and not on this text.
            sb.Append("    * ");
            sb.Append(" FROM ");
            sb.Append("    tw_input_style_working_history ");
            return sb.ToString();
        }

        /// <summary>
        /// 報告元会社情報を取得するSQLを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectReporterCompanyInfo()
        {
            // Unlike GetSqlSelectCompanyDt, which keys on ccus_company_id, this keys on contract
            // code plus branch code and returns all columns of the matching company rows.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    * ");
            sb.Append(" FROM ");
            sb.Append("    tm_company ");
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");
            return sb.ToString();
        }
        #endregion

        #region Delete文の取得メソッド
        /// <summary>
        /// 甲住民（システム利用者が作成する中間ファイル）用の中間テーブルのレコードを削除するSQLを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteTwInputStyleWorkingHistory()
        {
            StringBuilder sb = new StringBuilder();
            // No WHERE clause: every row of the staging table is removed, so later reads see only
            // rows inserted after this call.
            sb.Append(" DELETE ");
            sb.Append(" FROM ");
            sb.Append("    tw_input_style_working_history ");
            return sb.ToString();
        }

        /// <summary>
        /// 住民ファイル取込用の中間テーブルのレコードを削除するSQLを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteTwWorkingHistory()
        {
            StringBuilder sb = new StringBuilder();
            // Also unfiltered, so this clears the whole tw_working_history table and not just one
            // worker's or site's rows.
            sb.Append(" DELETE ");
            sb.Append(" FROM ");
            sb.Append("    tw_working_history ");
            return sb.ToString();
        }
        #endregion

        #region INSERT文の取得メソッド
        /// <summary>
        /// 甲住民（システム利用者が作成する中間ファイル）用の中間テーブルにレコードを追加するSQLを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertTwInputWorkingHistory()
        {
            // The column list and the VALUES list are paired by position, 54 entries each: 23
            // header and worker columns, then 31 day columns; adding a column means adding its
            // parameter at the same position in the VALUES list.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT ");
            sb.Append(" INTO tw_input_style_working_history ( ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , cutoff_date ");
            sb.Append("    , row_number_monthly ");
            sb.Append("    , row_number_1 ");
            sb.Append("    , row_number_2 ");
            sb.Append("    , prime_company_name ");
            sb.Append("    , construction_name ");
            sb.Append("    , own_company_name ");
            sb.Append("    , display_row_number ");
            sb.Append("    , row_type ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , technician_id ");
            sb.Append("    , summary_stamps ");
            // One stamp column per day number from 01 to 31, each filled from its own
            // @dateNNStamps parameter, so all 31 must be bound for every row.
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
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            sb.Append("    @kyosaiKeiyakuCode ");
            sb.Append("    , @branchCode ");
            sb.Append("    , @constructionCode ");
            sb.Append("    , @firstKyosaiKeiyakuCode ");
            sb.Append("    , @firstBranchCode ");
            sb.Append("    , @upperKyosaiKeiyakuCode ");
            sb.Append("    , @upperBranchCode ");
            sb.Append("    , @ownKyosaiKeiyakuCode ");
            sb.Append("    , @ownBranchCode ");
            sb.Append("    , @cutoffDate ");
            sb.Append("    , @rowNumberMonthly ");
            sb.Append("    , @rowNumber1 ");
            sb.Append("    , @rowNumber2 ");
            // The parameter names differ from the column names here: prime_company_name takes
            // @kyosaiKeiyakuName and own_company_name takes @ownKyosaiKeiyakuName, so callers must
            // bind by these parameter names.
            sb.Append("    , @kyosaiKeiyakuName ");
            sb.Append("    , @constructionName ");
            sb.Append("    , @ownKyosaiKeiyakuName ");
            sb.Append("    , @displayRowNumber ");
            sb.Append("    , @rowType ");
            sb.Append("    , @kyosaiWorkerCode ");
            sb.Append("    , @lastName ");
            sb.Append("    , @firstName ");
            sb.Append("    , @technicianId ");
            sb.Append("    , @summaryStamps ");
            sb.Append("    , @date01Stamps ");
            sb.Append("    , @date02Stamps ");
            sb.Append("    , @date03Stamps ");
            sb.Append("    , @date04Stamps ");
            sb.Append("    , @date05Stamps ");
            sb.Append("    , @date06Stamps ");
            sb.Append("    , @date07Stamps ");
            sb.Append("    , @date08Stamps ");
            sb.Append("    , @date09Stamps ");
            sb.Append("    , @date10Stamps ");
            sb.Append("    , @date11Stamps ");
            sb.Append("    , @date12Stamps ");
            sb.Append("    , @date13Stamps ");
            sb.Append("    , @date14Stamps ");
            sb.Append("    , @date15Stamps ");
            sb.Append("    , @date16Stamps ");
            sb.Append("    , @date17Stamps ");
            sb.Append("    , @date18Stamps ");
            sb.Append("    , @date19Stamps ");
            sb.Append("    , @date20Stamps ");
            sb.Append("    , @date21Stamps ");
            sb.Append("    , @date22Stamps ");
            sb.Append("    , @date23Stamps ");
            sb.Append("    , @date24Stamps ");
            sb.Append("    , @date25Stamps ");
            sb.Append("    , @date26Stamps ");
            sb.Append("    , @date27Stamps ");
            sb.Append("    , @date28Stamps ");
            sb.Append("    , @date29Stamps ");
            sb.Append("    , @date30Stamps ");
            sb.Append("    , @date31Stamps ");
            sb.Append(" ) ");
            return sb.ToString();
        }

        /// <summary>
        /// 住民ファイル取込用の中間テーブルにレコードを追加するSQLを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertTwWorkingHistory()
        {
            // Copies staged rows instead of taking values, with 55 target columns: the same 54 as
            // the staging table plus input_type_monthly, matched by position against the SELECT
            // list below.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT ");
            sb.Append(" INTO tw_working_history ( ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , cutoff_date ");
            sb.Append("    , row_number_monthly ");
            sb.Append("    , row_number_1 ");
            sb.Append("    , row_number_2 ");
            sb.Append("    , prime_company_name ");
            sb.Append("    , construction_name ");
            sb.Append("    , own_company_name ");
            sb.Append("    , display_row_number ");
            sb.Append("    , row_type ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , technician_id ");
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
            sb.Append("    , input_type_monthly ");
            sb.Append(" ) ");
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
            sb.Append("    , cutoff_date ");
            sb.Append("    , row_number_monthly ");
            sb.Append("    , row_number_1 ");
            sb.Append("    , row_number_2 ");
            sb.Append("    , prime_company_name ");
            sb.Append("    , construction_name ");
            sb.Append("    , own_company_name ");
            sb.Append("    , display_row_number ");
            sb.Append("    , row_type ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , technician_id ");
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
            // A single bound value, not a column, so every row copied by one execution gets the
            // same input_type_monthly.
            sb.Append("    , @inputTypeMonthly ");
            sb.Append(" FROM ");
            sb.Append("    tw_input_style_working_history ");
            // All four keys must match, so one execution copies only one worker's rows for one
            // contract, branch and construction site; the statement does not check whether those
            // rows already exist in tw_working_history.
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");
            sb.Append("    AND construction_code = @constructionCode ");
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業員マスタのレコードを追加するSQLを取得する
        /// </summary>
        /// <returns>作業員マスタのレコードを追加するSQL</returns>
        public static string GetSqlInsertTmWorker()
        {
            // The 15 columns pair by position with ten bound parameters, three computed timestamps
            // and @userName used twice, for registered_user and updated_user.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT  ");
            sb.Append(" INTO tm_worker ( ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , corporate_number ");
            sb.Append("    , stamp_type ");
            sb.Append("    , first_book_delivered_date ");
            sb.Append("    , last_updated_date_of_book ");
            sb.Append("    , number_of_book ");
            sb.Append("    , record_status ");
            sb.Append("    , imported_at ");
            sb.Append("    , registered_at ");
            sb.Append("    , registered_user ");
            sb.Append("    , updated_at ");
            sb.Append("    , updated_user ");
            sb.Append(" ) VALUES ( ");
            sb.Append("    @kyosaiKeiyakuCode ");
            sb.Append("    , @kyosaiWorkerCode ");
            sb.Append("    , @lastName ");
            sb.Append("    , @firstName ");
            sb.Append("    , @corporateNumber ");
            sb.Append("    , @stampType ");
            sb.Append("    , @firstBookDeliveredDate ");
            sb.Append("    , @lastUpdatedDateOfBook ");
            sb.Append("    , @numberOfBook ");
            sb.Append("    , @recordStatus ");
            // SQLiteの「strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime'))」 は現在の年月日時分秒の文字列
            sb.Append("    , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // registered_at gets the same expression as imported_at; SQLite keeps 'now' fixed
            // within one statement step, so the three timestamps in this row come out equal.
            sb.Append("    , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // One bound @userName fills both the registering and the updating user, so a new row
            // starts with the two equal.
            sb.Append("    , @userName ");
            sb.Append("    , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("    , @userName ");
            sb.Append(" )");
            return sb.ToString();
        }
        #endregion

        #region Update文の取得メソッド
        /// <summary>
        /// 作業員マスタのレコードを更新するSQLを取得する
        /// 更新対象列：作業員名、取込年月日/時、更新年月日/時、更新者
        /// </summary>
        /// <returns>作業員マスタのレコードを更新するSQL</returns>
        public static string GetSqlUpdateTmWorker()
        {
            StringBuilder sb = new StringBuilder();
            // Only the name columns, imported_at, updated_at and updated_user change;
            // registered_at, registered_user and the book and stamp columns keep the values
            // written at insert.
            sb.Append(" UPDATE tm_worker ");
            sb.Append(" SET ");
            sb.Append("    last_name = @lastName ");
            sb.Append("    , first_name = @firstName ");
            // SQLiteの「strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime'))」 は現在の年月日時分秒の文字列
            sb.Append("    , imported_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // Uses the same expression as imported_at, so both columns get the same 14-digit local
            // time string of year, month, day, hour, minute and second.
            sb.Append("    , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("    , updated_user = @userName ");
            // If no row has this contract and worker code pair, the update changes nothing and
            // raises no error, so a new worker needs GetSqlInsertTmWorker instead.
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sb.ToString();
        }
        #endregion
    }
}
