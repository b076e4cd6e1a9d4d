/*
 * Builds parameterized SQL text for company and cutoff-date lookups. Each static method only
 * assembles a query and returns it, leaving parameter binding and execution to the caller. The
 * company queries read tm_company joined to tm_kyouryoku_company and tm_kyosai_keiyaku, with the
 * contract-name join restricted to group_code '100001'. The two cutoff-date queries read
 * tt_worker_workings_confirmation with the same nine parameters and differ only in whether
 * working_credit_transfer_status is also filtered. The methods share no state, so they can be
 * called in any order.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// Holds static SQL builders only; it has no fields or instance state.
    /// </summary>
    class WorkingHistoryDevelopmentFormSql
    {

        /// <summary>
        /// 報告元会社情報を取得するＳＱＬを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlFirstCompanyInformation()
        {
            // Every fragment starts and ends with a space so appended pieces never run together;
            // dropping one would produce text such as "SELECTMAINCOMPANY".
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append(" MAINCOMPANY.company_type AS first_company_type ");
            sql.Append(" , MAINCOMPANY.kyosai_keiyaku_code AS first_kyosai_keiyaku_code ");
            sql.Append(" , MAINCOMPANY.branch_code  AS first_branch_code ");
            sql.Append(" , KYOSAIKEIYAKU.kyosai_keiyaku_name AS first_kyosai_keiyaku_name ");
            sql.Append(" FROM ");
            sql.Append(" tm_company  MAINCOMPANY ");
            sql.Append(" LEFT OUTER JOIN tm_kyouryoku_company OWNCOMPANY ");
            sql.Append(" ON MAINCOMPANY.kyosai_keiyaku_code = OWNCOMPANY.kyosai_keiyaku_code ");
            sql.Append(" AND MAINCOMPANY.branch_code = OWNCOMPANY.branch_code ");
            // The selected columns come from MAINCOMPANY under first_* aliases, while the
            // parameters match FIRSTCOMPANY, the row reached through OWNCOMPANY's delivery_source
            // codes. So a row is returned for each tm_company whose cooperating-company record for
            // @constructionCode names the given company as its source.
            sql.Append(" LEFT OUTER JOIN tm_kyouryoku_company FIRSTCOMPANY ");
            sql.Append(" ON OWNCOMPANY.delivery_source_kyosai_keiyaku_code = FIRSTCOMPANY.kyosai_keiyaku_code ");
            sql.Append(" AND OWNCOMPANY.delivery_source_branch_code = FIRSTCOMPANY.branch_code ");
            sql.Append(" LEFT OUTER JOIN tm_kyosai_keiyaku KYOSAIKEIYAKU ");
            sql.Append(" ON MAINCOMPANY.kyosai_keiyaku_code = KYOSAIKEIYAKU.kyosai_keiyaku_code ");
            sql.Append(" AND KYOSAIKEIYAKU.group_code = '100001' ");
            
            // The WHERE tests columns of OWNCOMPANY and FIRSTCOMPANY, so rows where those outer
            // joins found nothing are dropped, and the first two LEFT OUTER JOINs act as inner
            // joins; only the tm_kyosai_keiyaku join can still leave the name null.
            sql.Append(" WHERE ");
            sql.Append(" FIRSTCOMPANY.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append(" AND FIRSTCOMPANY.branch_code = @branchCode ");
            sql.Append(" AND OWNCOMPANY.construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// すべて報告元会社情報を取得するＳＱＬを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlAllFirstCompanyInformation()
        {
            // Reads only tm_company with an inner join and takes no construction code. A company
            // with no tm_kyosai_keiyaku row in group '100001' returns no row rather than a null
            // name.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append(" ownCompany.company_type AS first_company_type ");
            sql.Append(" , ownCompany.kyosai_keiyaku_code AS first_kyosai_keiyaku_code ");
            sql.Append(" , ownCompany.branch_code  AS first_branch_code ");
            sql.Append(" , keiyaku.kyosai_keiyaku_name AS first_kyosai_keiyaku_name ");
            sql.Append(" FROM tm_company AS ownCompany ");
            sql.Append(" JOIN tm_kyosai_keiyaku AS keiyaku ");
            sql.Append(" ON ownCompany.kyosai_keiyaku_code = keiyaku.kyosai_keiyaku_code ");
            sql.Append(" AND keiyaku.group_code = '100001' ");
            sql.Append(" WHERE ");
            sql.Append(" ownCompany.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append(" AND ownCompany.branch_code = @branchCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 報告先会社情報を取得するＳＱＬを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpperCompanyInformation()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append(" DELIVERYCOMPANY.kyosai_keiyaku_code AS upper_kyosai_keiyaku_code ");
            sql.Append(" , DELIVERYCOMPANY.branch_code AS upper_branch_code ");
            sql.Append(" , KYOSAIKEIYAKU.kyosai_keiyaku_name AS upper_kyosai_keiyaku_name ");
            sql.Append(" FROM tm_company MAINCOMPANY ");
            sql.Append(" LEFT OUTER JOIN tm_kyouryoku_company OWNCOMPANY ON ");
            sql.Append(" MAINCOMPANY.kyosai_keiyaku_code = OWNCOMPANY.kyosai_keiyaku_code ");
            sql.Append(" AND MAINCOMPANY.branch_code = OWNCOMPANY.branch_code ");
            // Follows OWNCOMPANY's delivery_destination codes, the opposite link to the
            // delivery_source one used by GetSqlFirstCompanyInformation.
            sql.Append(" LEFT OUTER JOIN tm_kyouryoku_company DELIVERYCOMPANY ON ");
            sql.Append(" OWNCOMPANY.delivery_destination_kyosai_keiyaku_code = DELIVERYCOMPANY.kyosai_keiyaku_code ");
            sql.Append(" AND OWNCOMPANY.delivery_destination_branch_code = DELIVERYCOMPANY.branch_code ");
            sql.Append(" LEFT OUTER JOIN tm_kyosai_keiyaku KYOSAIKEIYAKU ON ");
            // The name is joined on the delivery company, so
            // upper_kyosai_keiyaku_name holds the contract name of the upper company.
            sql.Append(" DELIVERYCOMPANY.kyosai_keiyaku_code = KYOSAIKEIYAKU.kyosai_keiyaku_code ");
            sql.Append(" AND KYOSAIKEIYAKU.group_code = '100001' ");
            
            // Parameters here are named @ownKyosaiKeiyakuCode and @ownBranchCode and must be bound
            // under those names. Filtering on OWNCOMPANY makes its outer join act as an inner
            // join, while DELIVERYCOMPANY and the name can still come back null.
            sql.Append(" WHERE ");
            sql.Append(" OWNCOMPANY.kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append(" AND OWNCOMPANY.branch_code = @ownBranchCode ");
            sql.Append(" AND OWNCOMPANY.construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 締年月日付を取得するＳＱＬを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlLastWorkingYearMonthCutoffDate()
        {
            // Uses snake_case parameter names, unlike the company queries, and all nine must be
            // bound. The query can return zero or several cutoff_date rows, and choosing one is
            // left to the caller.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT cutoff_date ");
            sql.Append(" FROM tt_worker_workings_confirmation ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append(" AND branch_code = @branch_code ");
            sql.Append(" AND construction_code = @construction_code ");
            sql.Append(" AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append(" AND receiver_branch_code = @receiver_branch_code ");
            sql.Append(" AND reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sql.Append(" AND reporter_branch_code = @reporter_branch_code ");
            sql.Append(" AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append(" AND first_branch_code = @first_branch_code ");
            // Both status columns are compared with string literals, so only rows matching both
            // fixed values are returned.
            sql.Append(" AND reporting_credit_transfer_status = '2' ");
            sql.Append(" AND working_credit_transfer_status = '0' ");
            return sql.ToString();
        }

        /// <summary>
        /// 締年月日付を取得するＳＱＬを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlLastWorkingYearMonthCutoffDateForSubcon()
        {
            // Same as GetSqlLastWorkingYearMonthCutoffDate except that
            // working_credit_transfer_status is not tested, so its result includes every row that
            // query returns for the same parameters.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT cutoff_date ");
            sql.Append(" FROM tt_worker_workings_confirmation ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append(" AND branch_code = @branch_code ");
            sql.Append(" AND construction_code = @construction_code ");
            sql.Append(" AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append(" AND receiver_branch_code = @receiver_branch_code ");
            sql.Append(" AND reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sql.Append(" AND reporter_branch_code = @reporter_branch_code ");
            sql.Append(" AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append(" AND first_branch_code = @first_branch_code ");
            sql.Append(" AND reporting_credit_transfer_status = '2' ");
            return sql.ToString();
        }
    }
}
