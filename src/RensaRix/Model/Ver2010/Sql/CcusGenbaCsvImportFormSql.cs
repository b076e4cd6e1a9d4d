/*
 * Builds SQL text for bringing CCUS site data into the construction master: a duplicate check on
 * site_id, a one-row update of a construction, and two lookups used before an update. Each method
 * only returns a string with named parameters. The caller must bind every parameter the text names
 * and then run it. All queries are limited to one contract code and branch.
 */
using RensaRix.Common;
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// CCUS現場公開CSV取込画面用SQLクラス
    /// </summary>
    public class CcusGenbaCsvImportFormSql
    {
        #region 工事の登録

        /// <summary>
        /// CCUSサイトコードの件数を取得するＳＱＬを取得する
        /// </summary>
        /// <param name="flgShinki">新旧フラグ</param>
        /// <returns>該当サイトコードの件数</returns>
        public static string GetSqlCountConstructionOfSiteId(bool flgShinki)
        {
            // The result is a single COUNT(*) value; anything above zero means another
            // construction in the same contract code and branch already uses that site_id.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     COUNT(*) ");
            sql.Append(" FROM tm_construction AS construction ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            // With flgShinki false the text also names @constructionCode, so the caller must bind
            // it; the row being edited is left out, so keeping its own site_id counts 0 instead of
            // 1.
            if (!flgShinki)
            {
                // 更新の場合は指定した工事コードは対象としない
                sql.Append("     AND construction_code != @constructionCode ");
            }
            sql.Append("     AND site_id = @siteId ");
            return sql.ToString();
        }

        /// <summary>
        /// 工事1件の更新SQLを取得する
        /// </summary>
        /// <returns>工事1件の更新SQL</returns>
        public static string GetSqlUpdateConstructionOne()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE ");
            sql.Append("   tm_construction ");
            sql.Append(" SET ");
            sql.Append("   construction_name = @constructionName ");
            sql.Append("   , contractor_type = @contractorType ");
            sql.Append("   , post_code = @postCode ");
            sql.Append("   , prefecture = @prefecture ");
            sql.Append("   , address_1 = @address1 ");
            sql.Append("   , address_2 = @address2 ");
            sql.Append("   , address_3 = @address3 ");
            sql.Append("   , tel = @tel ");
            sql.Append("   , fax = @fax ");
            sql.Append("   , site_id = @siteId ");
            // SQLite builds the timestamp itself, in local time, as 14 digits from year to second,
            // so no parameter is bound for updated_at.
            sql.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("   , updated_user = @updatedUser ");
            // The three-part key limits the update to at most one construction; if no row matches,
            // nothing changes and the statement itself raises no error.
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode");
            return sql.ToString();
        }

        #endregion 工事の登録

        #region 工事の更新確認

        /// <summary>
        /// 報告者の業態と業態名を取得するSQLを取得する
        /// </summary>
        /// <returns>報告者の業態と業態名を取得するSQL</returns>
        public static string GetSqlSelectReporterBranchBusines()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     company.kyosai_keiyaku_code ");
            sql.Append("     , business.branch_business_code ");
            sql.Append("     , business.branch_business_name ");
            sql.Append(" FROM ");
            sql.Append("     tm_company company ");
            // LEFT JOIN keeps the company row even when no business matches; branch_business_code
            // and branch_business_name then come back null.
            sql.Append("     LEFT JOIN tm_branch_business business ");
            sql.Append("         ON company.kyosai_keiyaku_code = business.kyosai_keiyaku_code ");
            sql.Append("         AND company.branch_business_code = business.branch_business_code ");
            sql.Append(" WHERE ");
            sql.Append("     company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND company.branch_code = @branchCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事コードまたは申請時工事コードから工事を取得するSQLを取得する
        /// </summary>
        /// <returns>工事コードまたは申請時工事コードから工事を取得するSQL</returns>
        public static string GetSqlSearchConstruction()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_construction ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            // The parentheses keep the OR inside the contract and branch filter; one bound value
            // is compared with both code columns, so a row can match by either code and more than
            // one row may come back.
            sql.Append("     AND (construction_code = @constructionCode ");
            sql.Append("     OR application_construction_code = @constructionCode) ");
            return sql.ToString();
        }
        #endregion 工事の更新確認
    }
}
