/*
 * Builds the SQL text used to read, aggregate, delete and store certificate stamp report data.
 * Every method is static, keeps no state and returns a new string on each call; callers bind the
 * named parameters themselves. Six columns identify one report: contract code, branch,
 * construction, reporter contract code, reporter branch and working cutoff date. The report
 * selects, the delete and the insert share these columns and parameter names. Stored report rows
 * carry a class_code from 1 to 5, and the selects read each group of columns only from rows of its
 * own class.
 */
using System.Linq;
using System.Data.Common;
using System.Text;


namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// 証紙帳票作成連携フォームのデータベースアクセスに使用するSQL文の提供を行います。
    /// </summary>
    class CertificateStampReportFormSql
    {
        #region　定数

        #region　SELECT句

        /// <summary>
        /// 給振月データ（累計分）の取得を行うSQLを取得
        /// </summary>
        public static string GetSqlSelectTrWorkingHistoryMonthly()
        {
            // Each appended fragment ends with a space, so the pieces never run together when
            // joined, as in "SELECT " followed by "  kyosai_keiyaku_code ".
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("SELECT ");
            sqlStr.Append("  kyosai_keiyaku_code ");
            sqlStr.Append("  , branch_code ");
            sqlStr.Append("  , construction_code ");
            sqlStr.Append("  , reporter_kyosai_keiyaku_code ");
            sqlStr.Append("  , reporter_branch_code ");
            sqlStr.Append("  , working_year_month_cutoff_date ");
            sqlStr.Append("  , total_stamps ");
            sqlStr.Append("FROM ");
            sqlStr.Append("  tr_working_history_monthly ");
            sqlStr.Append("WHERE ");
            // All six key parameters must be bound. A parameter bound to NULL makes its equality
            // test unknown in SQL, so the query then returns no rows rather than ignoring that
            // column.
            sqlStr.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND branch_code = @branchCode ");
            sqlStr.Append("  AND construction_code = @constructionCode ");
            sqlStr.Append("  AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("  AND reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("  AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            return sqlStr.ToString();
        }
        /// <summary>
        /// 証紙帳票情報の取得を行うSQLを取得
        /// </summary>
        public static string GetSqlSelectTrCertificateReport()
        {
            // Produces one output line per class 1 row. Columns from the class 2, 3 and 4 rows
            // that share the same key and row_number are placed beside it, so several stored rows
            // read back as one wide report line.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("SELECT ");
            sqlStr.Append("   b1.row_number ");
            sqlStr.Append("  , b1.reporting_month ");
            sqlStr.Append("  , b1.construction_completion_date ");
            sqlStr.Append("  , b1.reporting_date ");
            sqlStr.Append(" ");
            sqlStr.Append("  , b2.acceptance_date ");
            sqlStr.Append("  , b2.acceptance_stamps ");
            sqlStr.Append(" ");
            sqlStr.Append("  , b3.pasting_date ");
            sqlStr.Append("  , b3.pasting_kyosai_worker_number ");
            sqlStr.Append("  , b3.pasting_stamps ");
            sqlStr.Append(" ");
            sqlStr.Append("  , b4.payout_date ");
            sqlStr.Append("  , b4.subcontract_name ");
            sqlStr.Append("  , b4.payout_kyosai_worker_number ");
            sqlStr.Append("  , b4.payout_stamps ");
            sqlStr.Append("FROM ");
            // b1 holds the base rows. Each LEFT JOIN keeps a b1 row even when it has no partner of
            // that class, leaving that group's columns NULL. For example, if row_number 3 has only
            // class 1 and class 3 rows, the acceptance and payout columns are NULL and the pasting
            // columns are filled.
            sqlStr.Append("  tr_certificate_report b1 ");
            sqlStr.Append("  LEFT JOIN tr_certificate_report b2 ");
            sqlStr.Append("    ON b1.kyosai_keiyaku_code = b2.kyosai_keiyaku_code ");
            sqlStr.Append("    AND b1.branch_code = b2.branch_code ");
            sqlStr.Append("    AND b1.construction_code = b2.construction_code ");
            sqlStr.Append("    AND b1.reporter_kyosai_keiyaku_code = b2.reporter_kyosai_keiyaku_code ");
            sqlStr.Append("    AND b1.reporter_branch_code = b2.reporter_branch_code ");
            sqlStr.Append("    AND b1.working_year_month_cutoff_date = b2.working_year_month_cutoff_date ");
            // row_number ties each partner row to its base row. A base row is repeated once for
            // every matching row, so two class 2 rows at the same row_number give two output
            // lines.
            sqlStr.Append("    AND b1.row_number = b2.row_number ");
            // The class filter belongs in the ON clause. If it were moved to WHERE, the NULL
            // class_code of an unmatched join would drop the base row, and the LEFT JOIN would act
            // like an inner join.
            sqlStr.Append("    AND b2.class_code = 2 "); //CertificateClassClassificationCode.CertificateAcceptance＝２
            sqlStr.Append("  LEFT JOIN tr_certificate_report b3 ");
            sqlStr.Append("    ON b1.kyosai_keiyaku_code = b3.kyosai_keiyaku_code ");
            sqlStr.Append("    AND b1.branch_code = b3.branch_code ");
            sqlStr.Append("    AND b1.construction_code = b3.construction_code ");
            sqlStr.Append("    AND b1.reporter_kyosai_keiyaku_code = b3.reporter_kyosai_keiyaku_code ");
            sqlStr.Append("    AND b1.reporter_branch_code = b3.reporter_branch_code ");
            sqlStr.Append("    AND b1.working_year_month_cutoff_date = b3.working_year_month_cutoff_date ");
            sqlStr.Append("    AND b1.row_number = b3.row_number ");
            // Same alignment as above, for the pasting group (class 3).
            sqlStr.Append("    AND b3.class_code = 3 "); //CertificateClassClassificationCode.CertificatePasting＝３
            sqlStr.Append("  LEFT JOIN tr_certificate_report b4 ");
            sqlStr.Append("    ON b1.kyosai_keiyaku_code = b4.kyosai_keiyaku_code ");
            sqlStr.Append("    AND b1.branch_code = b4.branch_code ");
            sqlStr.Append("    AND b1.construction_code = b4.construction_code ");
            sqlStr.Append("    AND b1.reporter_kyosai_keiyaku_code = b4.reporter_kyosai_keiyaku_code ");
            sqlStr.Append("    AND b1.reporter_branch_code = b4.reporter_branch_code ");
            sqlStr.Append("    AND b1.working_year_month_cutoff_date = b4.working_year_month_cutoff_date ");
            sqlStr.Append("    AND b1.row_number = b4.row_number ");
            // Same alignment as above, for the payout group (class 4).
            sqlStr.Append("    AND b4.class_code = 4 "); //CertificateClassClassificationCode.CertificatePayout＝４
            sqlStr.Append(" ");
            sqlStr.Append("where ");
            sqlStr.Append("  b1.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND b1.branch_code = @branchCode ");
            sqlStr.Append("  AND b1.construction_code =  @constructionCode ");
            sqlStr.Append("  AND b1.reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("  AND b1.reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("  AND b1.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // Only class 1 rows drive the result. Class 2 to 4 rows whose row_number has no class
            // 1 row are never returned.
            sqlStr.Append("  AND b1.class_code = 1 "); //CertificateClassClassificationCode.CertificateReport＝１
            // Rows come back in row_number order, which is the line order of the report.
            sqlStr.Append("order by ");
            sqlStr.Append("    b1.row_number ");
            return sqlStr.ToString();
        }

        /// <summary>
        /// 証紙帳票(集計行)の取得を行うSQLを取得
        /// </summary>
        public static string GetSqlSelectSumCertificate()
        {
            // Reads the total columns from the class 5 rows of one report. It returns no rows when
            // no class 5 row is stored. If several exist, they come back in row_number order.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("SELECT ");
            sqlStr.Append("  acceptance_stamps_total ");
            sqlStr.Append("  , pasting_kyosai_worker_number_total ");
            sqlStr.Append("  , pasting_stamps_total ");
            sqlStr.Append("  , payout_kyosai_worker_number_total ");
            sqlStr.Append("  , payout_stamps_total ");
            sqlStr.Append("FROM ");
            sqlStr.Append("  tr_certificate_report ");
            sqlStr.Append(" ");
            sqlStr.Append("where ");
            sqlStr.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND branch_code = @branchCode ");
            sqlStr.Append("  AND construction_code =  @constructionCode ");
            sqlStr.Append("  AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("  AND reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("  AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlStr.Append("  AND class_code = 5 "); //CertificateClassClassificationCode.SumCertificate＝５
            sqlStr.Append("order by ");
            sqlStr.Append("    row_number ");
            return sqlStr.ToString();
        }

        /// <summary>
        /// 元請事業所別の証紙数集計を行うSQLを取得
        /// </summary>
        /// <param name="flgReporter">true:報告者自身の事業所分、false:報告者以外の事業所分</param>
        public static string GetSqlSelectDefaultStampMoto(bool flgReporter)
        {
            // Groups the monthly history rows of one construction and cutoff date by the
            // first-tier office (first_kyosai_keiyaku_code and first_branch_code). Each group gets
            // a row count and a stamp sum. flgReporter keeps either the rows whose own office is
            // the header office or every other row.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("SELECT ");
            sqlStr.Append("  monthly.first_kyosai_keiyaku_code ");
            sqlStr.Append("  ,monthly.first_branch_code ");
            sqlStr.Append("  ,company.kyosai_keiyaku_name ");
            // COUNT on a column skips NULLs. A group whose first_kyosai_keiyaku_code is NULL
            // therefore reports a workerCnt of 0, even though SUM still adds its stamps.
            sqlStr.Append("  , COUNT(monthly.first_kyosai_keiyaku_code) as workerCnt ");
            sqlStr.Append("  , SUM(monthly.total_stamps) as sum_total_stamps ");
            sqlStr.Append("FROM ");
            sqlStr.Append("  tr_working_history_monthly as monthly ");
            // The LEFT JOIN keeps offices that have no tm_company row, and their name comes back
            // NULL. The name is also listed in GROUP BY because it is selected beside the
            // aggregates.
            sqlStr.Append(" LEFT JOIN tm_company AS company ON (monthly.first_kyosai_keiyaku_code = company.kyosai_keiyaku_code AND monthly.first_branch_code = company.branch_code) ");
            sqlStr.Append(" WHERE ");
            sqlStr.Append("  monthly.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND monthly.branch_code = @branchCode ");
            sqlStr.Append("  AND monthly.construction_code = @constructionCode ");
            sqlStr.Append("  AND ");
            // When flgReporter is false, "Not" goes before the bracketed pair, giving "AND Not
            // (own code = … AND own branch = …)". The brackets make NOT apply to both tests
            // together. A row whose own code is NULL makes the pair unknown, so it is left out of
            // both the true and the false variant.
            if (!flgReporter)
            {
                sqlStr.Append("   Not ");
            }
            // The header's @kyosaiKeiyakuCode and @branchCode are reused here. The test therefore
            // asks whether the worker's own office is the header office itself, and no extra
            // parameter is needed.
            sqlStr.Append("  (monthly.own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND monthly.own_branch_code = @branchCode )");
            sqlStr.Append(" ");
            sqlStr.Append("  and monthly.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlStr.Append(" ");
            sqlStr.Append("group by ");
            sqlStr.Append("  monthly.first_kyosai_keiyaku_code ");
            sqlStr.Append("  ,monthly.first_branch_code ");
            sqlStr.Append("  ,company.kyosai_keiyaku_name ");
            // The group with the largest stamp total comes first. Ties are ordered by the joined
            // company code, which is NULL for offices that have no company row.
            sqlStr.Append("order by ");
            sqlStr.Append("  SUM(monthly.total_stamps) desc ");
            sqlStr.Append("  ,company.kyosai_keiyaku_code ");
            return sqlStr.ToString();
        }

        /// <summary>
        /// 下請事業所別の証紙数集計を行うSQLを取得
        /// </summary>
        /// <param name="flgReporter">true:指定事業所分、false:指定事業所以外の分</param>
        public static string GetSqlSelectDefaultStampUnder(bool flgReporter)
        {
            // Builds the same aggregation as GetSqlSelectDefaultStampMoto, but groups by the
            // worker's own office instead of the first-tier office. The flag test compares against
            // separate parameters, @own_kyosai_keiyaku_code and @own_branch_code. Callers must
            // bind these two as well as the header key, so any office can be singled out, not only
            // the header office.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("SELECT ");
            sqlStr.Append("  monthly.own_kyosai_keiyaku_code ");
            sqlStr.Append("  ,monthly.own_branch_code ");
            sqlStr.Append("  ,company.kyosai_keiyaku_name ");
            sqlStr.Append("  , COUNT(monthly.own_kyosai_keiyaku_code) as workerCnt ");
            sqlStr.Append("  , SUM(monthly.total_stamps) as sum_total_stamps ");
            sqlStr.Append("FROM ");
            sqlStr.Append("  tr_working_history_monthly as monthly ");
            sqlStr.Append(" LEFT JOIN tm_company AS company ON (monthly.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code AND monthly.own_branch_code = company.branch_code) ");
            sqlStr.Append(" WHERE ");
            sqlStr.Append("  monthly.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND monthly.branch_code = @branchCode ");
            sqlStr.Append("  AND monthly.construction_code = @constructionCode ");
            sqlStr.Append("  AND ");
            if (!flgReporter)
            {
                sqlStr.Append("   Not ");
            }
            // As in the first-tier query, flgReporter false puts "Not" before these brackets. Rows
            // with a NULL own code match neither variant.
            sqlStr.Append("  (monthly.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            sqlStr.Append("  AND monthly.own_branch_code = @own_branch_code )");
            sqlStr.Append(" ");
            sqlStr.Append("  and monthly.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlStr.Append(" ");
            sqlStr.Append("group by ");
            sqlStr.Append("  monthly.own_kyosai_keiyaku_code ");
            sqlStr.Append("  ,monthly.own_branch_code ");
            sqlStr.Append("  ,company.kyosai_keiyaku_name ");
            sqlStr.Append("order by ");
            sqlStr.Append("  SUM(monthly.total_stamps) desc ");
            sqlStr.Append("  ,company.kyosai_keiyaku_code ");
            sqlStr.Append("; ");
            return sqlStr.ToString();
        }

        #endregion　SELECT句

        #region　INSERT/DELETE句

        /// <summary>
        /// 証紙帳票情報のINSERT文を取得
        /// </summary>
        public static string GetSQLInsertTrCertificateReport()
        {
            // Stores one report row of any class. The 28 listed columns pair with the VALUES
            // parameters by position, so a column added to one list needs a matching entry at the
            // same place in the other. Every parameter is used on each call, whatever the row's
            // class.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("INSERT ");
            sqlStr.Append("INTO tr_certificate_report( ");
            sqlStr.Append("  kyosai_keiyaku_code ");
            sqlStr.Append("  , branch_code ");
            sqlStr.Append("  , construction_code ");
            sqlStr.Append("  , reporter_kyosai_keiyaku_code ");
            sqlStr.Append("  , reporter_branch_code ");
            sqlStr.Append("  , working_year_month_cutoff_date ");
            // class_code decides which select reads the row back: 1 for the base line, 2 for
            // acceptance, 3 for pasting, 4 for payout and 5 for totals. row_number decides which
            // base line a class 2 to 4 row joins to.
            sqlStr.Append("  , class_code ");
            sqlStr.Append("  , row_number ");
            sqlStr.Append("  , reporting_month ");
            sqlStr.Append("  , construction_completion_date ");
            sqlStr.Append("  , reporting_date ");
            sqlStr.Append("  , acceptance_date ");
            sqlStr.Append("  , acceptance_stamps ");
            sqlStr.Append("  , pasting_date ");
            sqlStr.Append("  , pasting_kyosai_worker_number ");
            sqlStr.Append("  , pasting_stamps ");
            sqlStr.Append("  , payout_date ");
            sqlStr.Append("  , subcontract_name ");
            sqlStr.Append("  , payout_kyosai_worker_number ");
            sqlStr.Append("  , payout_stamps ");
            sqlStr.Append("  , acceptance_stamps_total ");
            sqlStr.Append("  , pasting_kyosai_worker_number_total ");
            sqlStr.Append("  , pasting_stamps_total ");
            sqlStr.Append("  , payout_kyosai_worker_number_total ");
            sqlStr.Append("  , payout_stamps_total ");
            sqlStr.Append("  , certificate_stamp_remaining_number ");
            sqlStr.Append("  , registered_at ");
            sqlStr.Append("  , registered_user ");
            sqlStr.Append(") ");
            sqlStr.Append("VALUES ( ");
            // These key parameter names are the same as in the selects and the delete, so one set
            // of bound key values fits every statement here.
            sqlStr.Append("  @kyosaiKeiyakuCode ");
            sqlStr.Append("  , @branchCode ");
            sqlStr.Append("  , @constructionCode ");
            sqlStr.Append("  , @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("  , @reporterBranchCode ");
            sqlStr.Append("  , @workingYearMonthCutoffDate ");
            sqlStr.Append("  , @class_code ");
            sqlStr.Append("  , @row_number ");
            sqlStr.Append("  , @reporting_month ");
            sqlStr.Append("  , @construction_completion_date ");
            sqlStr.Append("  , @reporting_date ");
            sqlStr.Append("  , @acceptance_date ");
            sqlStr.Append("  , @acceptance_stamps ");
            sqlStr.Append("  , @pasting_date ");
            sqlStr.Append("  , @pasting_kyosai_worker_number ");
            sqlStr.Append("  , @pasting_stamps ");
            sqlStr.Append("  , @payout_date ");
            sqlStr.Append("  , @subcontract_name ");
            sqlStr.Append("  , @payout_kyosai_worker_number ");
            sqlStr.Append("  , @payout_stamps ");
            sqlStr.Append("  , @acceptance_stamps_total ");
            sqlStr.Append("  , @pasting_kyosai_worker_number_total ");
            sqlStr.Append("  , @pasting_stamps_total ");
            sqlStr.Append("  , @payout_kyosai_worker_number_total ");
            sqlStr.Append("  , @payout_stamps_total ");
            sqlStr.Append("  , @certificate_stamp_remaining_number ");
            sqlStr.Append("  , @registered_at ");
            sqlStr.Append("  , @registered_user ");
            sqlStr.Append(") ");
            return sqlStr.ToString();
        }
        /// <summary>
        /// 証紙帳票情報のDELETE文を取得
        /// </summary>
        public static string GetSQLDeleteTrCertificateReport()
        {
            // The WHERE clause has no class_code test, so all rows of one report are removed,
            // whatever their class. If this delete runs before a new set of inserts for the same
            // key, no row from the earlier report stays behind.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append("DELETE ");
            sqlStr.Append("FROM ");
            sqlStr.Append(" tr_certificate_report ");
            sqlStr.Append("WHERE ");
            sqlStr.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("  AND branch_code = @branchCode ");
            sqlStr.Append("  AND construction_code = @constructionCode ");
            sqlStr.Append("  AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("  AND reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("  AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            return sqlStr.ToString();
        }
        #endregion　INSERT/DELETE句

        #endregion　定数
    }
}
