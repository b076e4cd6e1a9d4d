/*
 * Builds the SQL text for the per-construction stamp receipt and payout report and returns it as
 * plain strings; none of these methods touches the database itself. The report lives in
 * tr_construction_certificate_report, where class_code separates the rows: '1' holds the
 * establishment date and carried-over stamps, '2' holds the ordered detail lines, and '3' holds
 * the totals. The read methods select each kind of row separately, and the insert method writes
 * any of them. Every statement is keyed by the named parameters @kyosaiKeiyakuCode, @branchCode
 * and @constructionCode, which the caller must bind. The SQLite functions used here (STRFTIME,
 * DATETIME) tie the SQL to SQLite.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    /// <summary>
    /// 工事ごとの証紙受払実績報告書のSQLファイル
    /// </summary>
    public class CertificateStampReceiptPaymentReportForEachConstructionFormSql
    {

        /// <summary>
        /// Returns a query that yields a single row whose cnt column counts the monthly
        /// working-history rows for one contractor, branch and construction; COUNT(*) gives 0
        /// rather than no row when nothing matches, so the result can be read directly as a number.
        /// </summary>
        public static string GetSqlCountWorkingHistoryMonthly()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("  COUNT(*) as cnt ");
            sql.Append("FROM ");
            sql.Append("  tr_working_history_monthly ");
            sql.Append("WHERE ");
            sql.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("  AND branch_code = @branchCode ");
            sql.Append("  AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事証紙データテーブル取得
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectConstructionCertificateReportHeaderFooter()
        {
            // Reads the header fields from the class '1' row and the totals from the class '3'
            // row, and joins them side by side on the three key columns so that one result row
            // carries both. Each matching class '1' row pairs with each matching class '3' row.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_establishment_date ");
            sql.Append("    , prophase_carry_over_stamps ");
            sql.Append("    , acceptance_stamps_total ");
            sql.Append("    , acceptance_amount_total ");
            sql.Append("    , acceptance_cumulative_stamps_total ");
            sql.Append("    , pasting_stamps_total ");
            sql.Append("    , pasting_amount_total ");
            sql.Append("    , payout_stamps_total ");
            sql.Append("    , payout_amount_total ");
            sql.Append("    , payout_cumulative_stamps_total ");
            sql.Append("    , payout_cumulative_amount_total ");
            sql.Append("    , balance_total ");
            sql.Append("    , pasting_kyosai_worker_number_total ");
            sql.Append("    , payout_kyosai_worker_number_total ");
            sql.Append(" FROM ");
            sql.Append("    ( ");
            sql.Append("        SELECT ");
            sql.Append("            kyosai_keiyaku_code ");
            sql.Append("            , branch_code ");
            sql.Append("            , construction_code ");
            sql.Append("            , kyosai_keiyaku_establishment_date ");
            sql.Append("            , prophase_carry_over_stamps ");
            sql.Append("        FROM ");
            sql.Append("            tr_construction_certificate_report ");
            sql.Append("        WHERE ");
            sql.Append("            kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("            AND branch_code = @branchCode ");
            sql.Append("            AND construction_code = @constructionCode ");
            // Only the class '1' row supplies the establishment date and carried-over stamps. If
            // it is absent, the query returns no row even when totals exist.
            sql.Append("            AND class_code = '1' ");
            sql.Append("    ) c1 ");
            // LEFT JOIN keeps the header row when no class '3' row exists yet, in which case every
            // total column comes back NULL. The caller must handle NULL totals for a report that
            // has only a header.
            sql.Append("    LEFT JOIN ( ");
            sql.Append("        SELECT ");
            sql.Append("            kyosai_keiyaku_code ");
            sql.Append("            , branch_code ");
            sql.Append("            , construction_code ");
            sql.Append("            , acceptance_stamps_total ");
            sql.Append("            , acceptance_amount_total ");
            sql.Append("            , acceptance_cumulative_stamps_total ");
            sql.Append("            , pasting_stamps_total ");
            sql.Append("            , pasting_amount_total ");
            sql.Append("            , payout_stamps_total ");
            sql.Append("            , payout_amount_total ");
            sql.Append("            , payout_cumulative_stamps_total ");
            sql.Append("            , payout_cumulative_amount_total ");
            sql.Append("            , balance_total ");
            sql.Append("            , pasting_kyosai_worker_number_total ");
            sql.Append("            , payout_kyosai_worker_number_total ");
            sql.Append("        FROM ");
            sql.Append("            tr_construction_certificate_report ");
            sql.Append("        WHERE ");
            sql.Append("            kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("            AND branch_code = @branchCode ");
            sql.Append("            AND construction_code = @constructionCode ");
            sql.Append("            AND class_code = '3' ");
            sql.Append("    ) c3 ");
            // C1 and c1 name the same subquery, because SQLite matches identifiers without regard
            // to case.
            sql.Append("        ON C1.kyosai_keiyaku_code = C3.kyosai_keiyaku_code ");
            sql.Append("        AND c1.branch_code = c3.branch_code ");
            sql.Append("        AND c1.construction_code = c3.construction_code ");

            return sql.ToString();
        }

        public static string GetSqlSelectConstructionCertificateReportDetail()
        {
            // Returns the class '2' detail lines in row_number order. The read order therefore
            // comes from the stored row_number and not from the dates. manual_entry_flag is
            // returned with each line, so the caller can tell typed-in lines from the others.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    acceptance_payout_date ");
            sql.Append("    , financial_institution_name ");
            sql.Append("    , acceptance_stamps ");
            sql.Append("    , acceptance_cumulative_stamps ");
            sql.Append("    , pasting_stamps ");
            sql.Append("    , subcontract_name ");
            sql.Append("    , payout_stamps ");
            sql.Append("    , payout_cumulative_stamps ");
            sql.Append("    , balance ");
            sql.Append("    , pasting_kyosai_worker_number ");
            sql.Append("    , payout_kyosai_worker_number ");
            sql.Append("    , working_year_month ");
            sql.Append("    , remarks ");
            sql.Append("    , row_number ");
            sql.Append("    , manual_entry_flag ");
            sql.Append(" FROM ");
            sql.Append("    tr_construction_certificate_report ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND class_code = '2' ");
            sql.Append(" ORDER BY ");
            sql.Append("    row_number ");

            return sql.ToString();
        }

        /// <summary>
        /// 初期繰越証紙元のデフォルト値取得
        /// </summary>
        /// <param name="flgReporter"></param>
        /// <returns></returns>
        public static string GetSqlSelectDefaultStampMoto(bool flgReporter)
        {
            // The flgReporter argument changes only the SQL text, never a bound value. Each result
            // row is one group of monthly history rows sharing a first contractor, first branch,
            // company name and cutoff date.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("  monthly.first_kyosai_keiyaku_code ");
            sql.Append("  , monthly.first_branch_code ");
            sql.Append("  , company.kyosai_keiyaku_name ");
            sql.Append("  , working_year_month_cutoff_date ");
            // In SQLite, a false comparison OR NULL gives NULL, and COUNT skips NULLs, so only
            // rows with a nonzero total_stamps are counted. For example, rows with 5, 0 and 3
            // stamps give workerCnt 2 and sum_total_stamps 8. A NULL total_stamps is neither
            // counted nor summed.
            sql.Append("  , COUNT(monthly.total_stamps != 0 OR NULL) as workerCnt ");
            sql.Append("  , SUM(monthly.total_stamps) as sum_total_stamps ");
            sql.Append(" FROM ");
            sql.Append("  tr_working_history_monthly as monthly ");
            // The company is joined on the first contractor and branch codes. If it is missing
            // from tm_company, the row is still returned, with a NULL kyosai_keiyaku_name.
            sql.Append("  LEFT JOIN tm_company AS company ON (monthly.first_kyosai_keiyaku_code = company.kyosai_keiyaku_code AND monthly.first_branch_code = company.branch_code) ");
            sql.Append(" WHERE ");
            sql.Append("  monthly.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("  AND monthly.branch_code = @branchCode ");
            sql.Append("  AND monthly.construction_code = @constructionCode ");
            sql.Append("  AND ");
            // When flgReporter is true, only rows whose own codes equal the given contractor and
            // branch are kept. When it is false, the same parenthesised test is negated, which
            // keeps the rows that belong to other companies. The same two parameters serve both
            // branches.
            if (!flgReporter)
            {
                sql.Append("   Not ");
            }
            sql.Append("  (monthly.own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("  AND monthly.own_branch_code = @branchCode )");
            sql.Append(" ");
            sql.Append(" GROUP BY ");
            sql.Append("  monthly.first_kyosai_keiyaku_code ");
            sql.Append("  , monthly.first_branch_code ");
            sql.Append("  , company.kyosai_keiyaku_name ");
            sql.Append("  , working_year_month_cutoff_date ");
            sql.Append(" ORDER BY ");
            sql.Append("  working_year_month_cutoff_date ");
            // Groups are ordered by cutoff date first. Within one date, the group with more
            // history rows comes first, and the company code breaks any remaining tie.
            sql.Append("  , COUNT(monthly.first_kyosai_keiyaku_code) desc ");
            sql.Append("  , company.kyosai_keiyaku_code ");

            return sql.ToString();
        }

        public static string GetSQLDeleteTrCertificateReport()
        {
            // No class_code condition is applied, so the header, detail and total rows of the
            // construction are all removed together.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tr_construction_certificate_report ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");

            return sql.ToString();
        }


        public static string GetSQLInsertTrCertificateReport()
        {
            // A single column list covers the header, detail and total rows. @classCode decides
            // which kind of row is written, and the caller binds every parameter for each insert,
            // including the ones that kind of row does not use.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tr_construction_certificate_report( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , class_code ");
            sql.Append("    , row_number ");
            sql.Append("    , manual_entry_flag ");
            sql.Append("    , kyosai_keiyaku_establishment_date ");
            sql.Append("    , prophase_carry_over_stamps ");
            sql.Append("    , acceptance_payout_date ");
            sql.Append("    , financial_institution_name ");
            sql.Append("    , acceptance_stamps ");
            sql.Append("    , acceptance_cumulative_stamps ");
            sql.Append("    , pasting_stamps ");
            sql.Append("    , subcontract_name ");
            sql.Append("    , payout_stamps ");
            sql.Append("    , payout_cumulative_stamps ");
            sql.Append("    , balance ");
            sql.Append("    , pasting_kyosai_worker_number ");
            sql.Append("    , payout_kyosai_worker_number ");
            sql.Append("    , working_year_month ");
            sql.Append("    , remarks ");
            sql.Append("    , acceptance_stamps_total ");
            sql.Append("    , acceptance_amount_total ");
            sql.Append("    , acceptance_cumulative_stamps_total ");
            sql.Append("    , pasting_stamps_total ");
            sql.Append("    , pasting_amount_total ");
            sql.Append("    , payout_stamps_total ");
            sql.Append("    , payout_amount_total ");
            sql.Append("    , payout_cumulative_stamps_total ");
            sql.Append("    , payout_cumulative_amount_total ");
            sql.Append("    , balance_total ");
            sql.Append("    , pasting_kyosai_worker_number_total ");
            sql.Append("    , payout_kyosai_worker_number_total ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append(") ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @classCode ");
            sql.Append("    , @rowNumber ");
            sql.Append("    , @manualEntryFlag ");
            sql.Append("    , @kyosaiKeiyakuEstablishmentDate ");
            sql.Append("    , @prophaseCarryOverStamps ");
            sql.Append("    , @acceptancePayoutDate ");
            sql.Append("    , @financialInstitutionName ");
            sql.Append("    , @acceptanceStamps ");
            sql.Append("    , @acceptanceCumulativeStamps ");
            sql.Append("    , @pastingStamps ");
            sql.Append("    , @subcontractName ");
            sql.Append("    , @payoutStamps ");
            sql.Append("    , @payoutCumulativeStamps ");
            sql.Append("    , @balance ");
            sql.Append("    , @pastingKyosaiWorkerNumber ");
            sql.Append("    , @payoutKyosaiWorkerNumber ");
            sql.Append("    , @workingYearMonth ");
            sql.Append("    , @remarks ");
            sql.Append("    , @acceptanceStampsTotal ");
            sql.Append("    , @acceptanceAmountTotal ");
            sql.Append("    , @acceptanceCumulativeStampsTotal ");
            sql.Append("    , @pastingStampsTotal ");
            sql.Append("    , @pastingAmountTotal ");
            sql.Append("    , @payoutStampsTotal ");
            sql.Append("    , @payoutAmountTotal ");
            sql.Append("    , @payoutCumulativeStampsTotal ");
            sql.Append("    , @payoutCumulativeAmountTotal ");
            sql.Append("    , @balanceTotal ");
            sql.Append("    , @pastingKyosaiWorkerNumberTotal ");
            sql.Append("    , @payoutKyosaiWorkerNumberTotal ");
            // registered_at is filled from the database clock in local time, as a 14-digit string
            // of year, month, day, hour, minute and second. No parameter is bound for it.
            sql.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append(") ");

            return sql.ToString();
        }

    }
}
