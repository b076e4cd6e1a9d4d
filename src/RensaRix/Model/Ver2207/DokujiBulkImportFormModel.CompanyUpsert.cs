/*
 * Reads and writes SQLite rows for a bulk import, keyed by a contractor code and a branch code.
 * The lookup methods bind named parameters and run a query through DbControl. They return the
 * result as a table, a code/name pair or a yes/no answer. InsertTempDataAll fills staging tables
 * in a fixed order: it clears them, stages the companies, then stages each construction followed
 * by its tree. UpsertCompanyFromTemp later reads staged company rows back and writes each one into
 * the company table as an update or an insert, recording which on the CSV object.
 * GetSearchBranchBusinessDefault also stores the code it finds in BranchBusinessCodeDefault, which
 * the rest of the class shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using RensaRix.Model.Sql;
using SqliteController;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 独自 一括登録取込画面のFormModelクラス
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        /// <summary>
        /// 工事テーブルから工事を取得する。
        /// </summary>
        /// <param name="dbControl">DBコントローラー</param>
        /// <param name="applicationConstructionCode">申請者工事コード</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支店コード</param>
        /// <returns>工事データ</returns>
        private DataTable GetDtConstructionByApplicationConstructionCode(
            DbControl dbControl,
            string applicationConstructionCode,
            string kyosaiKeiyakuCode,
            string branchCode)
        {
            // The three parameter names must match the placeholders in the SQL text from
            // BaseCcusBulkImportSql. The values are bound as parameters, not spliced into the SQL
            // string.
            var sqlParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@applicationConstructionCode", applicationConstructionCode),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
            };
            var sql = BaseCcusBulkImportSql.GetSqlSelectConstructionByApplicationConstructionCode();
            // The table is returned without filtering or checks, so callers must look at
            // Rows.Count themselves.
            var result = dbControl.QuerySelect(sql, sqlParamList.ToArray());
            return result;
        }

        /// <summary>
        /// 契約枝同志で契約者テーブルの契約者コードが一致する場合の、契約先支店支社コードを取得して返します。
        /// </summary>
        /// <param name="dbControl">DBコントローラー</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支店コード</param>
        /// <returns>初期表示用の支店支社コードと名称</returns>
        public KeyValuePair<string, string> GetSearchBranchBusinessDefault(
            DbControl dbControl,
            string kyosaiKeiyakuCode,
            string branchCode)
        {
            // Only the contractor code and branch code are bound. Their names must match the
            // placeholders in the branch business search SQL.
            var sqlParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
            };
            var sql = BaseCcusBulkImportSql.GetSqlSearchBranchBusiness();
            var result = dbControl.QuerySelect(sql, sqlParamList.ToArray());
            // Only the first row is read when several match. With no match,
            // BranchBusinessCodeDefault keeps whatever value it held before the call.
            if (0 < result.Rows.Count)
            {
                // The code is stored on the model before it is returned, so the value stays on the
                // instance after the call. A DBNull column turns into an empty string through
                // ToString.
                this.BranchBusinessCodeDefault = result.Rows[0]["branch_business_code"].ToString();
                var branchBusinessName = result.Rows[0]["branch_business_name"].ToString();
                return new KeyValuePair<string, string>(this.BranchBusinessCodeDefault, branchBusinessName);
            }

            // An empty key and value mean no match. Callers cannot tell this apart from a matching
            // row whose code column is empty or null.
            return new KeyValuePair<string, string>(string.Empty, string.Empty);
        }

        /// <summary>
        /// 指定された工事CSVデータの工事が登録済みかを判断します。
        /// </summary>
        /// <param name="dbControl">DBコントローラー</param>
        /// <param name="construction">工事CSVデータ</param>
        /// <returns>
        /// true: 登録済み
        /// false: 未登録
        /// </returns>
        public bool HasConstructionData(
            DbControl dbControl,
            DokujiConstructionCsvData construction)
        {
            // Contractor code, branch code and construction code together identify the
            // construction. All three are taken from the CSV record.
            var sqlParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", construction.ContractorKyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", construction.ContractorBranchCode),
                new SQLiteParameter("@constructionCode", construction.ConstructionCode),
            };
            var sql = CommonSql.GetSqlSearchConstruction();
            var result = dbControl.QuerySelectOne(sql, sqlParamList.ToArray());
            // Any returned row counts as registered. One matching row gives true and zero rows
            // give false.
            return 0 < result.Rows.Count;
        }

        /// <summary>
        /// 指定されたDokujiBulkAllDataのデータを一時テーブルに登録します。
        /// </summary>
        /// <param name="dbControl">DBコントローラー</param>
        /// <param name="bulkAllData">独自INSERT対象 一括登録取込のデータ</param>
        /// <returns>最後に実行した登録処理の結果</returns>
        public int InsertTempDataAll(
            DbControl dbControl,
            DokujiBulkAllData bulkAllData)
        {
            // Each step overwrites result, so only the value from the last call survives. Earlier
            // results are neither summed nor checked.
            var result = 0;

            // 一時テーブルデータ削除
            result = ClearTempTables(dbControl);

            // 会社一時テーブル追加
            result = InsertTempCompanies(dbControl, bulkAllData.CompanyCsvDataList);

            // 工事 & 階層 & 作業（mix）一時テーブル追加
            foreach (var data in bulkAllData.ConstructionAndTreeList)
            {
                // Each construction is staged just before its own tree, so the staging tables fill
                // in the same order as ConstructionAndTreeList.
                result = InsertTempConstruction(dbControl, data.ConstructionCsvData);
                result = InsertTempTreeWorkings(dbControl, data.TreeList);
            }

            // With an empty ConstructionAndTreeList the loop is skipped, and the value from
            // InsertTempCompanies is returned.
            return result;
        }

        /// <summary>
        /// 会社一時テーブルから指定された独自CSVの会社データを会社テーブルに更新または登録し、
        /// ステータスをセットします。
        /// </summary>
        /// <param name="dbControl">DBコントローラー</param>
        /// <param name="company">独自CSVの会社データ</param>
        /// <returns>ステータス</returns>
        public int UpsertCompanyFromTemp(
            DbControl dbControl,
            DokujiCompanyCsvData company)
        {
            var result = 0;

            try
            {
                // The contractor code goes through GetKyosaiKeiyakuCodeForDb before binding, while
                // the branch code is bound as it is.
                var sql = BaseCcusBulkImportSql.GetSqlSelectCompanysTemp();
                var sqlParamList = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", company.GetKyosaiKeiyakuCodeForDb()),
                    new SQLiteParameter("@branchCode", company.BranchCode),
                };
                var tempCompanys = dbControl.QuerySelect(sql, sqlParamList.ToArray());
                // Every matching staged row is written. If no staged row matches, the loop does
                // nothing and company.Status is left unchanged.
                foreach (DataRow temp in tempCompanys.Rows)
                {
                    // A new list replaces the one used for the select, with every value read from
                    // the staged row. Field<string> gives null for a DBNull column. The same list
                    // feeds both the update and the insert, so the placeholders in both statements
                    // are filled from it.
                    sqlParamList = new List<SQLiteParameter>()
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", temp.Field<string>("kyosai_keiyaku_code")),
                        new SQLiteParameter("@branchCode", temp.Field<string>("branch_code")),
                        new SQLiteParameter("@corporateNumber", temp.Field<string>("corporate_number")),
                        new SQLiteParameter("@dataType", temp.Field<string>("data_type")),
                        new SQLiteParameter("@companyType", temp.Field<string>("company_type")),
                        new SQLiteParameter("@kyosaiKeiyakuName", temp.Field<string>("kyosai_keiyaku_name")),
                        new SQLiteParameter("@postCode", temp.Field<string>("post_code")),
                        new SQLiteParameter("@prefecture", temp.Field<string>("prefecture")),
                        new SQLiteParameter("@address_1", temp.Field<string>("address_1")),
                        new SQLiteParameter("@address_2", temp.Field<string>("address_2")),
                        new SQLiteParameter("@address_3", temp.Field<string>("address_3")),
                        new SQLiteParameter("@tel", temp.Field<string>("tel")),
                        new SQLiteParameter("@fax", temp.Field<string>("fax")),
                        new SQLiteParameter("@contactMailAddress", temp.Field<string>("contact_mail_address")),
                        new SQLiteParameter("@contactDepartment", temp.Field<string>("contact_department")),
                        new SQLiteParameter("@contactPosition", temp.Field<string>("contact_position")),
                        new SQLiteParameter("@contactPersonName", temp.Field<string>("contact_person_name")),
                        new SQLiteParameter("@reportType", temp.Field<string>("report_type")),
                        new SQLiteParameter("@cutoffDate", temp.Field<string>("cutoff_date")),
                        new SQLiteParameter("@cutoffDateMonthType", temp.Field<string>("cutoff_date_month_type")),
                        new SQLiteParameter("@companyNameAlias", temp.Field<string>("company_name_alias")),
                        new SQLiteParameter("@recordStatus", temp.Field<string>("record_status")),
                        new SQLiteParameter("@effectiveDate", temp.Field<string>("effective_date")),
                        new SQLiteParameter("@effectiveDateTermination", temp.Field<string>("effective_date_termination")),
                        new SQLiteParameter("@branchBusinessCode", temp.Field<string>("branch_business_code")),
                        new SQLiteParameter("@ccusCompanyId", temp.Field<string>("ccus_company_id")),
                        new SQLiteParameter("@registeredUser", temp.Field<string>("registered_user")),
                        new SQLiteParameter("@updatedUser", temp.Field<string>("updated_user")),
                    };

                    // 指定された会社テーブルにデータが存在するかを確認
                    if (this.HasCompany(dbControl, company))
                    {
                        // 更新
                        sql = DokujiBulkImportSql.GetSqlUpdateCompany();
                        // The update SQL comes from DokujiBulkImportSql, while the select and
                        // insert SQL come from BaseCcusBulkImportSql.
                        dbControl.ExecuteQuery(
                            sql, sqlParamList.ToArray());

                        // Status records the action taken for the row just written. With several
                        // staged rows, the last row decides whether it ends as StatusUpdate or
                        // StatusInsert.
                        company.Status = StatusUpdate;
                    }
                    else
                    {
                        // 登録
                        sql = BaseCcusBulkImportSql.GetSqlInsertCompany();
                        // Insert is chosen only when HasCompany reports no existing company for
                        // the CSV company's codes.
                        dbControl.ExecuteQuery(
                            sql, sqlParamList.ToArray());

                        company.Status = StatusInsert;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace go to the log as two separate entries before the
                // exception is passed on.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller still receives the failure after it has been logged.
                throw;
            }

            return result;
        }
    }
}
