/*
 * Builds parameterized SQL text for saved worker import rows in tr_import_worker_save. One query
 * reads the rows for a reporter, branch, working month and file type, optionally limited to one
 * company. The other sets the import flag on one technician's row, and callers bind the named
 * parameters.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2303.Sql
{
    public class TechnicianImportSelectFormSql
    {
        /// <summary>
        /// When flgAll is true the company filter is left out, so rows for every company under the
        /// same reporter, branch, month and file type are returned.
        /// </summary>
        public static string GetSqlSelectImportWorkerSave(bool flgAll)
        {
            StringBuilder sqlSb = new StringBuilder();
            sqlSb.Append(@" SELECT ");
            sqlSb.Append(@"    import_flag ");
            sqlSb.Append(@"    , ccus_company_id ");
            sqlSb.Append(@"    , ccus_company_name ");
            sqlSb.Append(@"    , technician_id ");
            sqlSb.Append(@"    , kyosai_worker_code ");
            sqlSb.Append(@"    , last_name ");
            sqlSb.Append(@"    , first_name ");
            sqlSb.Append(@"    , total_stamps ");
            sqlSb.Append(@" FROM ");
            sqlSb.Append(@"    tr_import_worker_save ");
            sqlSb.Append(@" WHERE ");
            sqlSb.Append(@"    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlSb.Append(@"    AND reporter_branch_code = @reporterBranchCode ");
            sqlSb.Append(@"    AND working_year_month = @workingYearMonth ");
            sqlSb.Append(@"    AND ccus_file_type = @ccusFileType ");
            if (!flgAll)
            {
                sqlSb.Append(@"    AND ccus_company_id = @ccusCompanyId ");
            }
            // The WHERE clause fixes the first four sort columns, so rows effectively sort by
            // company id and then worker code.
            sqlSb.Append(@" ORDER BY ");
            sqlSb.Append(@"    reporter_kyosai_keiyaku_code ");
            sqlSb.Append(@"    , reporter_branch_code ");
            sqlSb.Append(@"    , working_year_month ");
            sqlSb.Append(@"    , ccus_file_type ");
            sqlSb.Append(@"    , ccus_company_id ");
            sqlSb.Append(@"    , kyosai_worker_code ");
            return sqlSb.ToString();
        }

        public static string GetSqlUpdateImportWorkerSave()
        {
            StringBuilder sqlSb = new StringBuilder();
            sqlSb.Append(@" UPDATE tr_import_worker_save ");
            sqlSb.Append(@" SET ");
            // This parameter is snake case, unlike the camel case key parameters, so callers must
            // bind "@import_flag" exactly.
            sqlSb.Append(@"    import_flag = @import_flag ");
            sqlSb.Append(@" WHERE ");
            sqlSb.Append(@"    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlSb.Append(@"    AND reporter_branch_code = @reporterBranchCode ");
            sqlSb.Append(@"    AND working_year_month = @workingYearMonth ");
            sqlSb.Append(@"    AND ccus_file_type = @ccusFileType ");
            // Company and technician id narrow the update to one technician, using the same keys
            // the select filters on.
            sqlSb.Append(@"    AND ccus_company_id = @ccusCompanyId ");
            sqlSb.Append(@"    AND technician_id = @technicianId ");
            return sqlSb.ToString();
        }

    }
}
