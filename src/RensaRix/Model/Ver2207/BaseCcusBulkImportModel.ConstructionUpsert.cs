/*
 * Copies one construction, its trees and their daily and monthly working histories from staging
 * temp tables into the real tables. Control runs top-down: the construction is inserted or updated
 * first, then each importable tree is inserted if absent, then each importable working entry under
 * that tree gets its daily record, its monthly record and, for the reporting company's own
 * workers, a worker master row and a site-worker link. Each step reads its values from a
 * temp-table row selected by key fields carried on the CSV objects, so those temp rows must
 * already exist. The CSV objects also act as shared state: their IsNeedImport flags decide what is
 * processed, and their Status fields record whether each item was inserted, updated or left alone.
 * All SQL text comes from BaseCcusBulkImportSql and runs through the supplied DbControl.
 */
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// Cleasy IF资料导入model
    /// </summary>
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        #region 2207 start
        /// <summary>
        /// 从temp表导入 工程 树 工作履历(日＆月)
        /// </summary>
        /// <param name="dbControl">AppSettingSqliteController DB操作Controller</param>
        /// <param name="constructionAndTree">CCUS建設項目CSV</param>
        /// <param name="hasConstructionData">工程データが既に存在するか</param>
        /// <returns>回传值</returns>
        public int UpsertConstructonAndTreeAndWorkingFromTemp(DbControl dbControl, CcusConstructionAndTree constructionAndTree, bool hasConstructionData)
        {
            // Nothing in the method assigns this again, so every path that returns normally
            // returns 0. Failures are reported only by the exception rethrown from the catch
            // block.
            int result = 0;
            // The try covers the whole import so that any failure, including a missing temp row,
            // is logged before it reaches the caller.
            try
            {
                // The construction record and its key fields (contractor code, branch code,
                // SiteId) drive every temp lookup and every write made for this construction.
                CcusConstructionCsvData construction = constructionAndTree.ConstructionCsvData;

                // 工程対象外データ場合
                if (!construction.IsNeedImport)
                {
                    // 工程配下のツリーと就業際も対象外設定
                    foreach (CcusConstructionTreeCsvData tree in constructionAndTree.TreeList)
                    {
                        // When the construction itself is skipped, each of its trees is marked as
                        // not needing import as well, so later stages that check IsNeedImport skip
                        // them too.
                        tree.IsNeedImport = false;
                        // The working entries are switched off under every tree, not just the
                        // importable ones, so no daily or monthly history of a skipped
                        // construction is imported.
                        foreach (CcusWorkingHistoryCsvData working in tree.WorkingList)
                        {
                            // Only the flag changes here; Status is left untouched, so skipped
                            // items keep whatever status they held before this call.
                            working.IsNeedImport = false;
                        }
                    }

                    // Returns 0 before any database access, so a skipped construction causes no
                    // reads or writes.
                    return result;
                }

                // 工程の実データ取得
                List<SQLiteParameter> insertParam = new()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", construction.GetContractorKyosaiKeiyakuCodeForDb()),
                    new SQLiteParameter("@branchCode", construction.ContractorBranchCode),
                    new SQLiteParameter("@constructionCode", construction.SiteId),
                };

                // The temp construction row is found by three keys: the contractor code converted
                // by GetContractorKyosaiKeiyakuCodeForDb, the contractor branch code, and SiteId
                // passed as the construction code.
                string sql = BaseCcusBulkImportSql.GetSqlSelectConstructionTemp();
                // Only the first row is used. If the temp table holds no matching row, indexing
                // Rows[0] throws, the catch logs it, and the whole import for this construction
                // stops before any write.
                DataRow tempRow = dbControl.QuerySelect(sql, insertParam.ToArray()).Rows[0];

                // The caller decides between update and insert; this method does no existence
                // check of its own for the construction.
                if (hasConstructionData)
                {
                    // The update uses only a subset of columns: name, branch business code, start
                    // and completion dates, status, site id, the prime first batch import status,
                    // and updated_at and updated_user. Field<string> yields null for a database
                    // NULL, so a NULL in the temp row is written as NULL.
                    insertParam = new()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", construction.GetContractorKyosaiKeiyakuCodeForDb()),
                    new SQLiteParameter("@branchCode", construction.ContractorBranchCode),
                    new SQLiteParameter("@constructionCode", construction.SiteId),
                    new SQLiteParameter("@constructionName", tempRow.Field<string>("construction_name")),
                    new SQLiteParameter("@branchBusinessCode", tempRow.Field<string>("branch_business_code")),
                    new SQLiteParameter("@constructionStartingDate", tempRow.Field<string>("construction_starting_date")),
                    new SQLiteParameter("@constructionCompletionDate", tempRow.Field<string>("construction_completion_date")),
                    new SQLiteParameter("@constructionStatus", tempRow.Field<string>("construction_status")),
                    new SQLiteParameter("@siteId", tempRow.Field<string>("site_id")),
                    new SQLiteParameter("@primeFirstBatchCsvImportStatus", tempRow.Field<string>("prime_first_batch_csv_import_status")),
                    new SQLiteParameter("@updatedAt", tempRow.Field<string>("updated_at")),
                    new SQLiteParameter("@updatedUser", tempRow.Field<string>("updated_user")),
                };

                    // The updated_at value is copied from the temp row rather than taken from the
                    // current clock, unlike the working-history timestamps further down.
                    sql = BaseCcusBulkImportSql.GetSqlUpdateConstruction();
                    // The same three key parameters as the select identify the row to update.
                    dbControl.ExecuteQuery(sql, insertParam.ToArray());
                    // StatusUpdate tells the caller that an existing construction was overwritten
                    // from the temp data.
                    construction.Status = StatusUpdate;
                }
                else
                {
                    // The insert copies the full set of construction columns from the temp row:
                    // names, types, codes, dates, cutoff settings, aliases, address and contact
                    // fields, additional texts, status fields, JV data and the registered and
                    // updated users. No registered_at or updated_at values are passed here.
                    insertParam = new()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", construction.GetContractorKyosaiKeiyakuCodeForDb()),
                    new SQLiteParameter("@branchCode", construction.ContractorBranchCode),
                    new SQLiteParameter("@constructionCode", construction.SiteId),
                    new SQLiteParameter("@kyosaiKeiyakuName", tempRow.Field<string>("kyosai_keiyaku_name")),
                    new SQLiteParameter("@constructionName", tempRow.Field<string>("construction_name")),
                    new SQLiteParameter("@dataType", tempRow.Field<string>("data_type")),
                    new SQLiteParameter("@reportType", tempRow.Field<string>("report_type")),
                    new SQLiteParameter("@businessCode", tempRow.Field<string>("business_code")),
                    new SQLiteParameter("@branchBusinessCode", tempRow.Field<string>("branch_business_code")),
                    new SQLiteParameter("@ownerName", tempRow.Field<string>("owner_name")),
                    new SQLiteParameter("@contractorName", tempRow.Field<string>("contractor_name")),
                    new SQLiteParameter("@contractorType", tempRow.Field<string>("contractor_type")),
                    new SQLiteParameter("@constructionStartingDate", tempRow.Field<string>("construction_starting_date")),
                    new SQLiteParameter("@constructionCompletionDate", tempRow.Field<string>("construction_completion_date")),
                    new SQLiteParameter("@cutoffDate", tempRow.Field<string>("cutoff_date")),
                    new SQLiteParameter("@cutoffDateMonthType", tempRow.Field<string>("cutoff_date_month_type")),
                    new SQLiteParameter("@constructionNameAlias", tempRow.Field<string>("construction_name_alias")),
                    new SQLiteParameter("@companyNameAlias", tempRow.Field<string>("company_name_alias")),
                    new SQLiteParameter("@postCode", tempRow.Field<string>("post_code")),
                    new SQLiteParameter("@prefecture", tempRow.Field<string>("prefecture")),
                    new SQLiteParameter("@address_1", tempRow.Field<string>("address_1")),
                    new SQLiteParameter("@address_2", tempRow.Field<string>("address_2")),
                    new SQLiteParameter("@address_3", tempRow.Field<string>("address_3")),
                    new SQLiteParameter("@tel", tempRow.Field<string>("tel")),
                    new SQLiteParameter("@fax", tempRow.Field<string>("fax")),
                    new SQLiteParameter("@contactMailAddress", tempRow.Field<string>("contact_mail_address")),
                    new SQLiteParameter("@contactDepartment", tempRow.Field<string>("contact_department")),
                    new SQLiteParameter("@contactPosition", tempRow.Field<string>("contact_position")),
                    new SQLiteParameter("@contactPersonName", tempRow.Field<string>("contact_person_name")),
                    new SQLiteParameter("@additionalText_01", tempRow.Field<string>("additional_text_01")),
                    new SQLiteParameter("@additionalText_02", tempRow.Field<string>("additional_text_02")),
                    new SQLiteParameter("@additionalText_03", tempRow.Field<string>("additional_text_03")),
                    new SQLiteParameter("@recordStatus", tempRow.Field<string>("record_status")),
                    new SQLiteParameter("@constructionStatus", tempRow.Field<string>("construction_status")),
                    new SQLiteParameter("@electronicApplicationStatus", tempRow.Field<string>("electronic_application_status")),
                    new SQLiteParameter("@siteId", tempRow.Field<string>("site_id")),
                    new SQLiteParameter("@jvName", tempRow.Field<string>("jv_name")),
                    new SQLiteParameter("@jvStatus", tempRow.Field<string>("jv_status")),
                    new SQLiteParameter("@designatedFormatImportStatus", tempRow.Field<string>("designated_format_import_status")),
                    new SQLiteParameter("@primeFirstBatchCsvImportStatus", tempRow.Field<string>("prime_first_batch_csv_import_status")),
                    new SQLiteParameter("@multipleConstructionAggregationStatus", tempRow.Field<string>("multiple_construction_aggregation_status")),
                    new SQLiteParameter("@registeredUser", tempRow.Field<string>("registered_user")),
                    new SQLiteParameter("@updatedUser", tempRow.Field<string>("updated_user")),
                };

                    // The same key triple used for the temp select becomes the key of the new
                    // construction row, so temp and real rows stay matched on these fields.
                    sql = BaseCcusBulkImportSql.GetSqlInsertConstruction();
                    dbControl.ExecuteQuery(sql, insertParam.ToArray());
                    // StatusInsert marks the construction as newly created by this import.
                    construction.Status = StatusInsert;
                }

                // 插入 or 更新用現在日時
                DateTime now = DateTime.Now;
                // One timestamp is taken for the whole call, so every daily and monthly history
                // row written in this run carries the same 14-digit local-time value, ordered
                // year, month, day, hour, minute, second.
                string nowDatetime = now.ToString("yyyyMMddHHmmss");

                // 工程ツリー実データ取得
                foreach (CcusConstructionTreeCsvData tree in constructionAndTree.TreeList.Where(tree => tree.IsNeedImport))
                {
                    // ツリーが存在しない場合
                    if (!HasTree(dbControl, tree))
                    {
                        // Trees with IsNeedImport false are left out by the Where filter. A tree
                        // is keyed by nine values: the contractor code and branch, SiteId, and the
                        // first, upper and own company codes with their branches. The company
                        // codes go through their ForDb conversions.
                        insertParam = new()
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", tree.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode", tree.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode", tree.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode", tree.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode", tree.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode", tree.GetOwnKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@ownBranchCode", tree.OwnBranchCode),
                        };

                        // The nine key parameters select the tree's temp row, so the insert below
                        // copies the names and extra fields that the CSV object does not carry.
                        sql = BaseCcusBulkImportSql.GetSqlConstructionTreeTemp();
                        // As with the construction, a missing temp row throws here and stops the
                        // import; the tree is only reached after HasTree reported it absent.
                        DataRow treeRow = dbControl.QuerySelect(sql, insertParam.ToArray()).Rows[0];

                        // The insert repeats the nine key values from the CSV object and adds the
                        // company names, remarks, reference numbers, additional texts, creator
                        // code, branch and environment, and the users from the temp row. Nulls in
                        // the temp row stay null through Field<string>.
                        insertParam = new()
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", tree.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode", tree.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode", tree.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode", tree.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode", tree.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode", tree.GetOwnKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@ownBranchCode", tree.OwnBranchCode),
                            new SQLiteParameter("@firstKyosaiKeiyakuName", treeRow.Field<string>("first_kyosai_keiyaku_name")),
                            new SQLiteParameter("@upperKyosaiKeiyakuName", treeRow.Field<string>("upper_kyosai_keiyaku_name")),
                            new SQLiteParameter("@ownKyosaiKeiyakuName", treeRow.Field<string>("own_kyosai_keiyaku_name")),
                            new SQLiteParameter("@remarksToReceptor", treeRow.Field<string>("remarks_to_receptor")),
                            new SQLiteParameter("@referenceNumber_01", treeRow.Field<string>("reference_number_01")),
                            new SQLiteParameter("@referenceNumber_02", treeRow.Field<string>("reference_number_02")),
                            new SQLiteParameter("@referenceNumber_03", treeRow.Field<string>("reference_number_03")),
                            new SQLiteParameter("@additionalText_01", treeRow.Field<string>("additional_text_01")),
                            new SQLiteParameter("@additionalText_02", treeRow.Field<string>("additional_text_02")),
                            new SQLiteParameter("@additionalText_03", treeRow.Field<string>("additional_text_03")),
                            new SQLiteParameter("@createdKyosaiKeiyakuCode", treeRow.Field<string>("CREATED_KYOSAI_KEIYAKU_CODE")),
                            new SQLiteParameter("@createdBranchCode", treeRow.Field<string>("CREATED_BRANCH_CODE")),
                            new SQLiteParameter("@createdEnvironment", treeRow.Field<string>("CREATED_ENVIRONMENT")),
                            new SQLiteParameter("@registeredUser", treeRow.Field<string>("registered_user")),
                            new SQLiteParameter("@updatedUser", treeRow.Field<string>("updated_user")),
                        };

                        // The new tree row is keyed exactly as the temp lookup was, so a later
                        // HasTree check for the same CSV tree finds it.
                        sql = BaseCcusBulkImportSql.GetSqlInsertTree();
                        dbControl.ExecuteQuery(sql, insertParam.ToArray());
                        // Only newly inserted trees get StatusInsert; existing trees are never
                        // modified by this method.
                        tree.Status = StatusInsert;
                    }
                    else
                    {
                        //既に登録済みの場合、更新しない。
                        tree.Status = StatusNoEdit;
                    }


                    // 工作履歴(日)実データ取得
                    foreach (CcusWorkingHistoryCsvData working in tree.WorkingList.Where(working => working.IsNeedImport))
                    {
                        // Working entries under a tree are processed even when the tree already
                        // existed and was marked StatusNoEdit. The daily key has fifteen parts,
                        // including the receiver and reporter codes, the working year-month and
                        // the worker code. The own company code is passed as stored on the CSV
                        // object, while the contractor, first and upper codes use their ForDb
                        // conversions.
                        insertParam = new()
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode", working.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode", working.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode", working.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode", working.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode),
                            new SQLiteParameter("@ownBranchCode", working.OwnBranchCode),
                            new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode),
                            new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode),
                            new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode),
                            new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth),
                            new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode),
                        };

                        // The temp daily row supplies the technician id, the worker name and the
                        // 31 pairs of per-day input type and value.
                        sql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryDailyTemp();
                        // Rows[0] requires the temp daily row to exist; without it the method
                        // throws and no later entries are imported.
                        DataRow workingRow = dbControl.QuerySelect(sql, insertParam.ToArray()).Rows[0];
                        // 工作履历(日)最大值＋1を取得
                        int wrkingRowNumber = GetNextRowNumberOnDaily(dbControl, insertParam.ToArray()) + 1;

                        // Values from the temp row are read through ToString(), so a database NULL
                        // becomes an empty string here rather than null as in the construction and
                        // tree steps. Both registered_at and updated_at get the shared run
                        // timestamp.
                        insertParam = new()
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode", working.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode", working.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode", working.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode", working.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode),
                            new SQLiteParameter("@ownBranchCode", working.OwnBranchCode),
                            new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode),
                            new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode),
                            new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode),
                            new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth),
                            new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode),
                            new SQLiteParameter("@rowNumber", wrkingRowNumber),
                            new SQLiteParameter("@technicianId", workingRow["technician_id"].ToString()),
                            new SQLiteParameter("@lastName", workingRow["last_name"].ToString()),
                            new SQLiteParameter("@firstName", workingRow["first_name"].ToString()),
                            new SQLiteParameter("@date_01InputType", workingRow["DATE_01_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_01", workingRow["DATE_01"].ToString()),
                            new SQLiteParameter("@date_02InputType", workingRow["DATE_02_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_02", workingRow["DATE_02"].ToString()),
                            new SQLiteParameter("@date_03InputType", workingRow["DATE_03_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_03", workingRow["DATE_03"].ToString()),
                            new SQLiteParameter("@date_04InputType", workingRow["DATE_04_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_04", workingRow["DATE_04"].ToString()),
                            new SQLiteParameter("@date_05InputType", workingRow["DATE_05_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_05", workingRow["DATE_05"].ToString()),
                            new SQLiteParameter("@date_06InputType", workingRow["DATE_06_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_06", workingRow["DATE_06"].ToString()),
                            new SQLiteParameter("@date_07InputType", workingRow["DATE_07_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_07", workingRow["DATE_07"].ToString()),
                            new SQLiteParameter("@date_08InputType", workingRow["DATE_08_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_08", workingRow["DATE_08"].ToString()),
                            new SQLiteParameter("@date_09InputType", workingRow["DATE_09_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_09", workingRow["DATE_09"].ToString()),
                            new SQLiteParameter("@date_10InputType", workingRow["DATE_10_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_10", workingRow["DATE_10"].ToString()),
                            new SQLiteParameter("@date_11InputType", workingRow["DATE_11_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_11", workingRow["DATE_11"].ToString()),
                            new SQLiteParameter("@date_12InputType", workingRow["DATE_12_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_12", workingRow["DATE_12"].ToString()),
                            new SQLiteParameter("@date_13InputType", workingRow["DATE_13_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_13", workingRow["DATE_13"].ToString()),
                            new SQLiteParameter("@date_14InputType", workingRow["DATE_14_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_14", workingRow["DATE_14"].ToString()),
                            new SQLiteParameter("@date_15InputType", workingRow["DATE_15_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_15", workingRow["DATE_15"].ToString()),
                            new SQLiteParameter("@date_16InputType", workingRow["DATE_16_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_16", workingRow["DATE_16"].ToString()),
                            new SQLiteParameter("@date_17InputType", workingRow["DATE_17_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_17", workingRow["DATE_17"].ToString()),
                            new SQLiteParameter("@date_18InputType", workingRow["DATE_18_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_18", workingRow["DATE_18"].ToString()),
                            new SQLiteParameter("@date_19InputType", workingRow["DATE_19_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_19", workingRow["DATE_19"].ToString()),
                            new SQLiteParameter("@date_20InputType", workingRow["DATE_20_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_20", workingRow["DATE_20"].ToString()),
                            new SQLiteParameter("@date_21InputType", workingRow["DATE_21_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_21", workingRow["DATE_21"].ToString()),
                            new SQLiteParameter("@date_22InputType", workingRow["DATE_22_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_22", workingRow["DATE_22"].ToString()),
                            new SQLiteParameter("@date_23InputType", workingRow["DATE_23_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_23", workingRow["DATE_23"].ToString()),
                            new SQLiteParameter("@date_24InputType", workingRow["DATE_24_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_24", workingRow["DATE_24"].ToString()),
                            new SQLiteParameter("@date_25InputType", workingRow["DATE_25_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_25", workingRow["DATE_25"].ToString()),
                            new SQLiteParameter("@date_26InputType", workingRow["DATE_26_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_26", workingRow["DATE_26"].ToString()),
                            new SQLiteParameter("@date_27InputType", workingRow["DATE_27_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_27", workingRow["DATE_27"].ToString()),
                            new SQLiteParameter("@date_28InputType", workingRow["DATE_28_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_28", workingRow["DATE_28"].ToString()),
                            new SQLiteParameter("@date_29InputType", workingRow["DATE_29_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_29", workingRow["DATE_29"].ToString()),
                            new SQLiteParameter("@date_30InputType", workingRow["DATE_30_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_30", workingRow["DATE_30"].ToString()),
                            new SQLiteParameter("@date_31InputType", workingRow["DATE_31_INPUT_TYPE"].ToString()),
                            new SQLiteParameter("@date_31", workingRow["DATE_31"].ToString()),
                            new SQLiteParameter("@additionalText_01", workingRow["additional_text_01"].ToString()),
                            new SQLiteParameter("@additionalText_02", workingRow["additional_text_02"].ToString()),
                            new SQLiteParameter("@additionalText_03", workingRow["additional_text_03"].ToString()),
                            new SQLiteParameter("@registeredUser", workingRow["registered_user"].ToString()),
                            new SQLiteParameter("@updatedUser", workingRow["updated_user"].ToString()),
                            new SQLiteParameter("@registeredAt", nowDatetime),
                            new SQLiteParameter("@updatedAt", nowDatetime),
                        };

                        // 工作履历(日)が存在するか判定
                        if (HasWorkingDaily(dbControl, working))
                        {
                            // An existing daily record is updated with the full parameter set,
                            // including the freshly computed row number and both timestamps.
                            sql = BaseCcusBulkImportSql.GetSqlUpdateWorkingHistoryDaily();
                            dbControl.ExecuteQuery(sql, insertParam.ToArray());
                            // The working entry's Status reflects only the daily record; the
                            // monthly outcome below does not change it.
                            working.Status = StatusUpdate;
                        }
                        else
                        {
                            // A new daily record is inserted under the same fifteen-part key with
                            // the computed row number.
                            sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryDaily();
                            dbControl.ExecuteQuery(sql, insertParam.ToArray());
                            working.Status = StatusInsert;

                        }

                        // 工作履歴(月)実データ取得
                        insertParam = new()
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode", working.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode", working.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode", working.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode", working.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode),
                            new SQLiteParameter("@ownBranchCode", working.OwnBranchCode),
                            new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode),
                            new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode),
                            new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode),
                            new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate),
                            new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode),
                        };

                        // The temp monthly row supplies the name, position code, input type, total
                        // stamps, adjustment days, memo, import flag, API items, additional texts
                        // and users.
                        sql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryMonthlyTemp();
                        // A missing temp monthly row throws at Rows[0], after the daily record for
                        // this entry has already been written.
                        DataRow workingMonthlyRow = dbControl.QuerySelect(sql, insertParam.ToArray()).Rows[0];

                        // Existence is captured before the row number is computed and the
                        // parameters are built, and the stored flag picks update or insert below.
                        bool hasWorkingMonthly = HasWorkingMonthly(dbControl, working);
                        // 工作履历(月)最大值＋1を取得
                        int workingMonthlyRowNumber = GetNextRowNumberOnMonthly(dbControl, insertParam.ToArray()) + 1;

                        // The technician id here comes from the CSV object, not from the temp row
                        // as in the daily record; the other copied values come from the temp
                        // monthly row through ToString(), with NULL becoming an empty string.
                        insertParam = new()
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode", working.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode", working.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode", working.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode", working.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode),
                            new SQLiteParameter("@ownBranchCode", working.OwnBranchCode),
                            new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode),
                            new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode),
                            new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode),
                            new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate),
                            new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode),
                            new SQLiteParameter("@rowNumber", workingMonthlyRowNumber),
                            new SQLiteParameter("@technicianId", working.TechnicianId),
                            new SQLiteParameter("@lastName", workingMonthlyRow["last_name"].ToString()),
                            new SQLiteParameter("@firstName", workingMonthlyRow["first_name"].ToString()),
                            new SQLiteParameter("@positionCode", workingMonthlyRow["position_code"].ToString()),
                            new SQLiteParameter("@inputType", workingMonthlyRow["input_type"].ToString()),
                            new SQLiteParameter("@totalStamps", workingMonthlyRow["total_stamps"].ToString()),
                            new SQLiteParameter("@adjustmentDays", workingMonthlyRow["adjustment_days"].ToString()),
                            new SQLiteParameter("@memo", workingMonthlyRow["memo"].ToString()),
                            new SQLiteParameter("@ccusWorkingHistoryImportFlg", workingMonthlyRow["ccus_working_history_import_flg"].ToString()),
                            new SQLiteParameter("@apiSystemItem_01", workingMonthlyRow["api_system_item_01"].ToString()),
                            new SQLiteParameter("@apiSystemItem_02", workingMonthlyRow["api_system_item_02"].ToString()),
                            new SQLiteParameter("@additionalText_01", workingMonthlyRow["additional_text_01"].ToString()),
                            new SQLiteParameter("@additionalText_02", workingMonthlyRow["additional_text_02"].ToString()),
                            new SQLiteParameter("@additionalText_03", workingMonthlyRow["additional_text_03"].ToString()),
                            new SQLiteParameter("@registeredUser", workingMonthlyRow["registered_user"].ToString()),
                            new SQLiteParameter("@updatedUser", workingMonthlyRow["updated_user"].ToString()),
                            new SQLiteParameter("@registeredAt", nowDatetime),
                            new SQLiteParameter("@updatedAt", nowDatetime),
                        };

                        // 工作履歴(月)が存在する判定
                        if (hasWorkingMonthly)
                        {
                            // An existing monthly record is overwritten with all values from the
                            // temp row, and both timestamps are set to the run time.
                            sql = BaseCcusBulkImportSql.GetSqlUpdateWorkingMonthly();
                            dbControl.ExecuteQuery(sql, insertParam.ToArray());

                            // 工作履歴（月）の取込フラグが更新
                            UpdateCcusWorkingHistoryImportFlg(dbControl, working);
                        }
                        else
                        {
                            // A new monthly record is inserted with the computed row number and
                            // the shared run timestamp.
                            sql = BaseCcusBulkImportSql.GetSqlInsertWorkingMonthly();
                            dbControl.ExecuteQuery(sql, insertParam.ToArray());
                        }

                        // Worker master data is only maintained for workers belonging to the
                        // reporting company in the current conditions. The raw own code is
                        // compared with plain string equality, so a code held in another format
                        // than the reporting company code does not match.
                        if (working.OwnKyosaiKeiyakuCode == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode)
                        {
                            // Only the company code, worker code, names and technician id come
                            // from the working entry. Every other worker field is an empty string,
                            // the record status is "Y", and both user fields take the current user
                            // name.
                            insertParam = new()
                            {
                                new SQLiteParameter("@kyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode),
                                new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode),
                                new SQLiteParameter("@corporateNumber", string.Empty),
                                new SQLiteParameter("@lastName", working.LastName),
                                new SQLiteParameter("@firstName", working.FirstName),
                                new SQLiteParameter("@stampType", string.Empty),
                                new SQLiteParameter("@firstBookDeliveredDate", string.Empty),
                                new SQLiteParameter("@lastUpdatedDateOfBook", string.Empty),
                                new SQLiteParameter("@numberOfBook", string.Empty),
                                new SQLiteParameter("@technicianId", working.TechnicianId),
                                new SQLiteParameter("@remarks", string.Empty),
                                new SQLiteParameter("@additionalText_01", string.Empty),
                                new SQLiteParameter("@additionalText_02", string.Empty),
                                new SQLiteParameter("@additionalText_03", string.Empty),
                                new SQLiteParameter("@group_01", string.Empty),
                                new SQLiteParameter("@group_02", string.Empty),
                                new SQLiteParameter("@recordStatus", "Y"),
                                new SQLiteParameter("@registeredUser", _objCurrentCond.UserName),
                                new SQLiteParameter("@updatedUser", _objCurrentCond.UserName),
                            };

                            // 作業者が存在するか判定
                            if (HasWorker(dbControl, working))
                            {
                                // The update receives the same parameter set as the insert, so the
                                // empty-string fields are also passed when an existing worker is
                                // updated.
                                sql = BaseCcusBulkImportSql.GetSqlUpdateWorker();
                                dbControl.ExecuteQuery(sql, insertParam.ToArray());
                            }
                            else
                            {
                                // A new worker row is created from the working entry's identity
                                // and the fixed default values.
                                sql = BaseCcusBulkImportSql.GetSqlInsertWorker();
                                dbControl.ExecuteQuery(sql, insertParam.ToArray());
                            }

                            // The site-worker link is keyed by the construction (contractor code,
                            // branch, SiteId), the own company code and branch, and the worker
                            // code, with the current user as registrant.
                            insertParam = new()
                            {
                                new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()),
                                new SQLiteParameter("@branchCode", working.ContractorBranchCode),
                                new SQLiteParameter("@constructionCode", working.SiteId),
                                new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode),
                                new SQLiteParameter("@ownBranchCode", working.OwnBranchCode),
                                new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode),
                                new SQLiteParameter("@registeredUser", _objCurrentCond.UserName),
                            };

                            // CCUS建設現場作業者が存在するかを判断
                            if (!HasConstructionAndWorker(dbControl, working))
                            {
                                // The link is only inserted when absent; an existing link is left
                                // as it is, so repeated imports do not duplicate it.
                                sql = BaseCcusBulkImportSql.GetSqlInsertConstructionAndWorker();
                                dbControl.ExecuteQuery(sql, insertParam.ToArray());
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Message and stack trace are logged as two separate error entries before the
                // exception propagates.
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                // A bare throw keeps the original stack trace for the caller. Nothing in this
                // catch undoes writes made earlier in the call, so items processed before the
                // failure keep their new rows and Status values.
                throw;
            }
            // Reached only after every importable tree and working entry has been processed, and
            // returns the unchanged 0.
            return result;
        }
        #endregion 2207 end

    }
}
