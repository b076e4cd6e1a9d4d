/*
 * Fetches the data for the summary report export, one DataTable per query. Each method copies the
 * contractor, branch and, where needed, construction codes from the given HashMap into SQLite
 * parameters. It then takes the SQL text from SummaryReportExportFormSql and runs it through the
 * caller's DbControl. The methods hold no state between calls and do not depend on one another, so
 * they can be called in any order.
 */
using SqliteController;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using RensaRix.Define;
using RensaRix.Model.Ver2103.Sql;

namespace RensaRix.Model.Ver2103
{
    public class SummaryReportExportFormModel : BaseModel
    {
        /// <summary>
        /// The methods below read only their map argument, never this property. The constructor
        /// gives it an empty HashMap, so it does not start out null.
        /// </summary>
        public HashMap Map { get; set; }

        public SummaryReportExportFormModel()
        {
            this.Map = new HashMap();
        }

        /// <summary>
        /// 企業情報取得
        /// </summary>
        /// <param name="dbControl">DB操作</param>
        /// <param name="map">引数マップ</param>
        /// <returns>一覧データ</returns>
        public DataTable GetCompanyInfo(DbControl dbControl, HashMap map)
        {
            // Company information needs only the contractor and branch codes, so unlike the other
            // methods it binds no @constructionCode.
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>() {
                    new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),                          // 建退共契約者番号
                    new SQLiteParameter("@branchCode", map.Get("branch_code"))                                 // 枝番
            };

            string sql = SummaryReportExportFormSql.GetSQLSelectCompanyInfo();

            // The DataTable from DbControl.QuerySelect is returned unchanged. How it behaves on
            // zero rows, or when a map key is absent, depends on DbControl and HashMap.
            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>
        /// 工事基本情報取得
        /// </summary>
        /// <param name="dbControl">DB操作</param>
        /// <param name="map">引数マップ</param>
        /// <returns>一覧データ</returns>
        public DataTable GetConstructionInfo(DbControl dbControl, HashMap map)
        {
            // The three map keys kyosai_keiyaku_code, branch_code and construction_code are bound
            // under the parameter names that the generated SQL is expected to use. The same set is
            // repeated for the working-days, companies and workers queries.
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>() {
                    new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),                          // 建退共契約者番号
                    new SQLiteParameter("@branchCode", map.Get("branch_code")),                                 // 枝番
                    new SQLiteParameter("@constructionCode", map.Get("construction_code"))                              // 工事現場整理番号
            };

            string sql = SummaryReportExportFormSql.GetSQLSelectConstructionInfo();

            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>
        /// 工事日数取得
        /// </summary>
        /// <param name="dbControl">DB操作</param>
        /// <param name="map">引数マップ</param>
        /// <returns>一覧データ</returns>
        public DataTable GetWorkingDays(DbControl dbControl, HashMap map)
        {
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>() {
                    new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),                          // 建退共契約者番号
                    new SQLiteParameter("@branchCode", map.Get("branch_code")),                                 // 枝番
                    new SQLiteParameter("@constructionCode", map.Get("construction_code"))                              // 工事現場整理番号
            };

            string sql = SummaryReportExportFormSql.GetSQLSelectWorkingDays();

            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>
        /// 登場会社数、枚数合計取得
        /// </summary>
        /// <param name="dbControl">DB操作</param>
        /// <param name="map">引数マップ</param>
        /// <returns>一覧データ</returns>
        public DataTable GetTotalCompanies(DbControl dbControl, HashMap map)
        {
            // Only the SQL source differs from the working-days method. The parameter set is the
            // same.
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>() {
                    new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),                          // 建退共契約者番号
                    new SQLiteParameter("@branchCode", map.Get("branch_code")),                                 // 枝番
                    new SQLiteParameter("@constructionCode", map.Get("construction_code"))                              // 工事現場整理番号
            };

            string sql = SummaryReportExportFormSql.GetSQLSelectTotalCompanies();

            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>
        /// 延べ労働者数取得
        /// </summary>
        /// <param name="dbControl">DB操作</param>
        /// <param name="map">引数マップ</param>
        /// <returns>一覧データ</returns>
        public DataTable GetWorkers(DbControl dbControl, HashMap map)
        {
            // The parameters are the same again, here paired with the SQL that fetches the workers
            // data for the report.
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>() {
                    new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),                          // 建退共契約者番号
                    new SQLiteParameter("@branchCode", map.Get("branch_code")),                                 // 枝番
                    new SQLiteParameter("@constructionCode", map.Get("construction_code"))                              // 工事現場整理番号
            };

            string sql = SummaryReportExportFormSql.GetSQLSelectWorkers();

            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }
    }
}
