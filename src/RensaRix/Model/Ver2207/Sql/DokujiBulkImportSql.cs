/*
 * Builds the SQL used by a bulk import: it looks up a company by its CCUS company ID and checks a
 * branch-business entry. It also updates company, construction, worker and monthly history rows,
 * and updates or inserts daily working-history rows. Most methods return fixed text;
 * GetSqlUpdateWorker adds name columns when its flag is set. The two daily-history methods emit
 * one pair of date columns per day, with the day range taken from a DokujiWorkingHistoryCsvData.
 * Every update sets updated_user from @updatedUser; company, construction and worker updates stamp
 * updated_at in SQL, while the history updates take it from @updatedAt.
 */
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    public class DokujiBulkImportSql : BaseCcusBulkImportSql
    {
        /// <summary>
        /// CCUS事業者IDで事業者データを取得するSQLを取得する
        /// </summary>
        /// <returns>取得SQL</returns>
        public static string GetSqlSelectCompanyByCcusCompanyId()
        {
            // Returns the same 31 tm_company columns as
            // CorporateNumberInputFormSql.GetSqlSelectCompanyAll, filtered by @ccusCompanyId;
            // nothing makes the match unique, so a caller may see zero, one or several rows.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , corporate_number ");
            sql.Append("    , data_type ");
            sql.Append("    , company_type ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , post_code ");
            sql.Append("    , prefecture ");
            sql.Append("    , address_1 ");
            sql.Append("    , address_2 ");
            sql.Append("    , address_3 ");
            sql.Append("    , tel ");
            sql.Append("    , fax ");
            sql.Append("    , contact_mail_address ");
            sql.Append("    , contact_department ");
            sql.Append("    , contact_position ");
            sql.Append("    , contact_person_name ");
            sql.Append("    , report_type ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , cutoff_date_month_type ");
            sql.Append("    , company_name_alias ");
            sql.Append("    , record_status ");
            sql.Append("    , effective_date ");
            sql.Append("    , effective_date_termination ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , ccus_company_id ");
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" FROM ");
            sql.Append("    tm_company ");
            sql.Append(" WHERE ");
            sql.Append("    ccus_company_id = @ccusCompanyId ");

            return sql.ToString();
        }

        /// <summary>
        /// 事業者データを更新するSQLを取得する
        /// </summary>
        /// <returns>更新SQL</returns>
        public static string GetSqlUpdateCompany()
        {
            // Matches one company by kyosai_keiyaku_code and branch_code and rewrites only the
            // listed fields. corporate_number, company_type, contact_position, report_type,
            // branch_business_code, record_status and the registration columns keep their stored
            // values.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tm_company ");
            sql.Append(" SET ");
            sql.Append("    data_type = @dataType ");
            sql.Append("    , kyosai_keiyaku_name = @kyosaiKeiyakuName ");
            sql.Append("    , post_code = @postCode ");
            sql.Append("    , prefecture = @prefecture ");
            sql.Append("    , address_1 = @address_1 ");
            sql.Append("    , address_2 = @address_2 ");
            sql.Append("    , address_3 = @address_3 ");
            sql.Append("    , tel = @tel ");
            sql.Append("    , fax = @fax ");
            sql.Append("    , contact_mail_address = @contactMailAddress ");
            sql.Append("    , contact_department = @contactDepartment ");
            sql.Append("    , contact_person_name = @contactPersonName ");
            sql.Append("    , cutoff_date = @cutoffDate ");
            sql.Append("    , company_name_alias = @companyNameAlias ");
            sql.Append("    , ccus_company_id = @ccusCompanyId ");
            // SQLite's DATETIME('now', 'localtime') gives local clock time, and STRFTIME with
            // '%Y%m%d%H%M%S' turns it into a 14-digit string of year, month, day, hour, minute and
            // second; the database clock, not the application, sets updated_at.
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事データを更新するSQLを取得する
        /// </summary>
        /// <returns>更新SQL</returns>
        public static string GetSqlUpdateConstruction()
        {
            // Keys on company code, branch and construction code together, so only one
            // construction of one branch changes; site_id and designated_format_import_status come
            // from parameters like the other fields.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tm_construction ");
            sql.Append(" SET ");
            sql.Append("    construction_name = @constructionName ");
            sql.Append("    , branch_business_code = @branchBusinessCode ");
            sql.Append("    , construction_starting_date = @constructionStartingDate ");
            sql.Append("    , construction_completion_date = @constructionCompletionDate ");
            sql.Append("    , construction_status = @constructionStatus ");
            sql.Append("    , site_id = @siteId ");
            // This fragment has no trailing space; the next fragment's leading spaces keep the
            // following comma off the parameter name.
            sql.Append("    , designated_format_import_status = @designatedFormatImportStatus");
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労者データを更新するSQLを取得する
        /// </summary>
        /// <returns>更新SQL</returns>
        public static string GetSqlUpdateWorker(bool workerUpdateFlg)
        {
            // technician_id is always set and always first, because the optional fragments and the
            // fixed tail each open with a comma that needs a preceding assignment.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tm_worker ");
            sql.Append(" SET ");
            sql.Append("    technician_id = @technicianId ");

            // When workerUpdateFlg is false, the name columns keep their stored values and
            // @lastName and @firstName do not appear in the text; when true, both are overwritten.
            if (workerUpdateFlg)
            {
                sql.Append("    , last_name = @lastName ");
                sql.Append("    , first_name = @firstName ");
            }

            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            // Worker rows are keyed by kyosai_keiyaku_code and kyosai_worker_code only, without
            // branch_code.
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 所属店社マスタを取得する
        /// </summary>
        /// <returns>取得SQL</returns>
        public static string GetSqlSelectBranchBusiness()
        {
            // Returns the tm_branch_business row for a code and branch-business code pair, or no
            // rows when that pair is not registered.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_business_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_branch_business ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_business_code = @branchBusinessCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 月次作業履歴情報を更新するSQLを取得する
        /// </summary>
        /// <returns>更新SQL</returns>
        public static string GetSqlUpdateWorkingMonthly()
        {
            // Overwrites the monthly row identified by a fifteen-column key: the first, upper,
            // own, receiver and reporter company pairs, the cutoff month and the worker.
            // registered_at and registered_user are also rewritten from parameters, and updated_at
            // comes from @updatedAt rather than the SQL clock.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history_monthly ");
            sql.Append(" SET ");
            sql.Append("    row_number = @rowNumber ");
            sql.Append("    , technician_id = @technicianId ");
            sql.Append("    , last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");
            sql.Append("    , position_code = @positionCode ");
            sql.Append("    , input_type = @inputType ");
            sql.Append("    , total_stamps = @totalStamps ");
            sql.Append("    , adjustment_days = @adjustmentDays ");
            sql.Append("    , memo = @memo ");
            sql.Append("    , api_system_item_01 = @apiSystemItem_01 ");
            sql.Append("    , api_system_item_02 = @apiSystemItem_02 ");
            sql.Append("    , registered_at = @registeredAt ");
            sql.Append("    , registered_user = @registereduser ");
            sql.Append("    , updated_at = @updatedAt ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("    AND first_branch_code = @firstBranchCode ");
            sql.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("    AND upper_branch_code = @upperBranchCode ");
            sql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("    AND own_branch_code = @ownBranchCode ");
            sql.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// Builds an UPDATE of one daily tr_working_history row whose SET list covers only the days
        /// chosen by isBeforeMonth; working supplies the day range and nothing else. The WHERE
        /// clause tests the same fifteen key columns the INSERT writes, using working_year_month
        /// instead of the monthly table's cutoff month.
        /// </summary>
        internal static string GetSqlUpdateWorkingHistoryDailyMonthEndOther(DokujiWorkingHistoryCsvData working, bool isBeforeMonth)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history ");
            sql.Append(" SET ");
            sql.Append("    row_number = @rowNumber");
            sql.Append("    , technician_id = @technicianId ");
            sql.Append("    , last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");

            // For the earlier month, the loop counter starts at GetBeforeStartDay(), stored in
            // beforeEndDay, and stops after GetBeforeEndDay(), stored in beforeStartDay; if the
            // first value exceeds the second, no day columns are added.
            if (isBeforeMonth)
            {
                int beforeEndDay = working.GetBeforeStartDay();
                int beforeStartDay = working.GetBeforeEndDay();
                for (int i = beforeEndDay; i <= beforeStartDay; i++)
                {
                    // {0:D2} pads the day to two digits, so day 5 gives date_05_input_type =
                    // @date_05InputType and date_05 = @date_05; each generated day needs both
                    // parameters bound.
                    sql.Append(string.Format("    , date_{0:D2}_input_type = @date_{0:D2}InputType ", i));
                    sql.Append(string.Format("    , date_{0:D2} = @date_{0:D2} ", i));
                }
            }
            else
            {
                // For the current month, days run from 1 to the integer value of
                // ConstructionCutoffDay. int.Parse throws FormatException on non-numeric text. A
                // cutoff of "20" adds date_01 through date_20, which is 40 assignments.
                int formStartDay = 1;
                int formEndDay = int.Parse(working.ConstructionCutoffDay);
                for (int i = formStartDay; i <= formEndDay; i++)
                {
                    sql.Append(string.Format("    , date_{0:D2}_input_type = @date_{0:D2}InputType ", i));
                    sql.Append(string.Format("    , date_{0:D2} = @date_{0:D2} ", i));
                }
            }

            sql.Append("    , updated_at = @updatedAt ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("    AND first_branch_code = @firstBranchCode ");
            sql.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("    AND upper_branch_code = @upperBranchCode ");
            sql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("    AND own_branch_code = @ownBranchCode ");
            sql.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// Builds an INSERT whose column list and VALUES list come from the same day loops, so for
        /// a given working and isBeforeMonth both lists hold the same number of entries and stay
        /// aligned by position. The three additional_text columns and the registration and update
        /// stamps follow the day columns in both lists.
        /// </summary>
        internal static string GetSqlInsertWorkingHistoryDailyMonthEndOther(DokujiWorkingHistoryCsvData working, bool isBeforeMonth)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_working_history( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");

            // This branch picks the same day range as the UPDATE builder; any change to these
            // bounds must be repeated in the VALUES loop below, or the column and value counts
            // will differ and the statement will fail.
            if (isBeforeMonth)
            {
                int beforeEndDay = working.GetBeforeStartDay();
                int beforeStartDay = working.GetBeforeEndDay();
                for (int i = beforeEndDay; i <= beforeStartDay; i++)
                {
                    sql.Append(string.Format("    , date_{0:D2}_input_type ", i));
                    sql.Append(string.Format("    , date_{0:D2} ", i));
                }
            }
            else
            {
                int formStartDay = 1;
                // With a cutoff of "15", this writes date_01_input_type and date_01 through
                // date_15_input_type and date_15, thirty columns.
                int formEndDay = int.Parse(working.ConstructionCutoffDay);
                for (int i = formStartDay; i <= formEndDay; i++)
                {
                    sql.Append(string.Format("    , date_{0:D2}_input_type ", i));
                    sql.Append(string.Format("    , date_{0:D2} ", i));
                }
            }
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @receiverKyosaiKeiyakuCode ");
            sql.Append("    , @receiverBranchCode ");
            sql.Append("    , @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonth ");
            sql.Append("    , @rowNumber ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");

            // Repeats the column loop's bounds to emit the matching parameters, so for day 7 the
            // columns date_07_input_type and date_07 receive @date_07InputType and @date_07.
            if (isBeforeMonth)
            {
                int beforeEndDay = working.GetBeforeStartDay();
                int beforeStartDay = working.GetBeforeEndDay();
                for (int i = beforeEndDay; i <= beforeStartDay; i++)
                {
                    sql.Append(string.Format("    , @date_{0:D2}InputType ", i));
                    sql.Append(string.Format("    , @date_{0:D2} ", i));
                }
            }
            else
            {
                int formStartDay = 1;
                int formEndDay = int.Parse(working.ConstructionCutoffDay);
                for (int i = formStartDay; i <= formEndDay; i++)
                {
                    sql.Append(string.Format("    , @date_{0:D2}InputType ", i));
                    sql.Append(string.Format("    , @date_{0:D2} ", i));
                }
            }
            // These trailing parameters follow the same order as the trailing columns above,
            // additional texts first and update stamps last.
            sql.Append("    , @additionalText_01 ");
            sql.Append("    , @additionalText_02 ");
            sql.Append("    , @additionalText_03 ");
            sql.Append("    , @registeredAt ");
            sql.Append("    , @registeredUser ");
            sql.Append("    , @updatedAt ");
            sql.Append("    , @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }
    }
}
