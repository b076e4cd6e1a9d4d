/*
 * Builds the SQL that groups the companies on a construction's working history by tier, plus a
 * statement that trims a working table to one source company. The three SELECTs share one shape:
 * they filter tr_working_history by @kyosaiKeiyakuCode, @branchCode and @constructionCode and LEFT
 * JOIN tm_company on the own company's code and branch. Each returns every distinct own company
 * with its name, alias and corporate number. They differ only in how the own company pair is
 * compared with the row's main company pair and its first-tier pair. All methods are static and
 * return fresh strings.
 */
using RensaRix.Define.Ver2207;

namespace RensaRix.Model.Ver2207.Sql
{
    internal class DataExportForm2207Sql
    {
        /// <summary>
        /// 就労者に元方情報が存在するかSQLを取得する
        /// </summary>
        /// <returns>取得SQL</returns>
        public static string GetSqlHasWorkingHistoryContractorCompanyInformation()
        {
            // Selects own companies whose code and branch equal the row's main company pair.
            // DISTINCT collapses the many history rows of one company to one row. The LEFT JOIN
            // keeps a company with no tm_company match and returns NULL name, alias and corporate
            // number for it. No ORDER BY is applied.
            string sql =
                  " SELECT DISTINCT "
                + "     history.own_kyosai_keiyaku_code "
                + "     , history.own_branch_code "
                + "     , company.kyosai_keiyaku_name "
                + "     , company.company_name_alias "
                + "     , company.corporate_number "
                + " FROM "
                + "     tr_working_history AS history "
                + " LEFT JOIN "
                + "     tm_company AS company "
                + "     ON history.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code "
                + "     AND history.own_branch_code = company.branch_code "
                + " WHERE "
                + "     history.kyosai_keiyaku_code = @kyosaiKeiyakuCode "
                + "     AND history.branch_code = @branchCode "
                + "     AND history.construction_code = @constructionCode "
                + "     AND history.kyosai_keiyaku_code = history.own_kyosai_keiyaku_code "
                + "     AND history.branch_code = history.own_branch_code "
                ;
            return sql;
        }

        /// <summary>
        /// 就労者に一次下請情報が存在するかSQLを取得する
        /// </summary>
        /// <returns>取得SQL</returns>
        public static string GetSqlHasWorkingHistoryFirstCompanyInformation()
        {
            // Keeps own companies equal to the first-tier pair but differing from the main pair in
            // code or branch; the OR in parentheses makes a change in either field count as
            // different. With non-null codes, each history row meets exactly one of the three tier
            // conditions: equal to main, else equal to first tier, else neither.
            string sql =
                  " SELECT DISTINCT "
                + "     history.own_kyosai_keiyaku_code "
                + "     , history.own_branch_code "
                + "     , company.kyosai_keiyaku_name "
                + "     , company.company_name_alias "
                + "     , company.corporate_number "
                + " FROM "
                + "     tr_working_history AS history "
                + " LEFT JOIN "
                + "     tm_company AS company "
                + "     ON history.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code "
                + "     AND history.own_branch_code = company.branch_code "
                + " WHERE "
                + "     history.kyosai_keiyaku_code = @kyosaiKeiyakuCode "
                + "     AND history.branch_code = @branchCode "
                + "     AND history.construction_code = @constructionCode "
                + "     AND history.first_kyosai_keiyaku_code = history.own_kyosai_keiyaku_code "
                + "     AND history.first_branch_code = history.own_branch_code "
                + "     AND (history.kyosai_keiyaku_code != history.own_kyosai_keiyaku_code "
                + "     OR history.branch_code != history.own_branch_code) "
                + " ORDER BY "
                + "     history.own_kyosai_keiyaku_code "
                + "     , history.own_branch_code "
                ;
            return sql;
        }

        /// <summary>
        /// 就労者に二次下請情報が存在するかSQLを取得する
        /// </summary>
        /// <returns>取得SQL</returns>
        public static string GetSqlHasWorkingHistorySecondCompanyInformation()
        {
            // Keeps own companies that differ from both the main pair and the first-tier pair,
            // sorted by own code and branch like the first-tier query.
            string sql =
                  " SELECT DISTINCT "
                + "     history.own_kyosai_keiyaku_code "
                + "     , history.own_branch_code "
                + "     , company.kyosai_keiyaku_name "
                + "     , company.company_name_alias "
                + "     , company.corporate_number "
                + " FROM "
                + "     tr_working_history AS history "
                + " LEFT JOIN "
                + "     tm_company AS company "
                + "     ON history.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code "
                + "     AND history.own_branch_code = company.branch_code "
                + " WHERE "
                + "     history.kyosai_keiyaku_code = @kyosaiKeiyakuCode "
                + "     AND history.branch_code = @branchCode "
                + "     AND history.construction_code = @constructionCode "
                + "     AND (history.kyosai_keiyaku_code != history.own_kyosai_keiyaku_code "
                + "     OR history.branch_code != history.own_branch_code) "
                + "     AND (history.first_kyosai_keiyaku_code != history.own_kyosai_keiyaku_code "
                + "     OR history.first_branch_code != history.own_branch_code) "
                + " ORDER BY "
                + "     history.own_kyosai_keiyaku_code "
                + "     , history.own_branch_code "
                ;
            return sql;
        }

        /// <summary>
        /// ソース元以外の会社情報を削除する
        /// </summary>
        /// <returns>取得SQL</returns>
        public static string GetSqlDeleteExceptSourceUnitCompany ()
        {
            // Deletes from tw_working_history every row whose own company differs from the source
            // pair in code or branch. A NULL own code makes != yield NULL, so that row is kept.
            // With @sourceUnitKyosaiKeiyakuCode A and @sourceUnitBranchCode B, only rows owned by
            // A/B or with NULL codes remain.
            string sql =
                  " DELETE FROM "
                + "     tw_working_history "
                +" WHERE "
                + "     (own_kyosai_keiyaku_code != @sourceUnitKyosaiKeiyakuCode "
                + "     OR own_branch_code != @sourceUnitBranchCode) "
                ;
            return sql;
        }
    }
}
