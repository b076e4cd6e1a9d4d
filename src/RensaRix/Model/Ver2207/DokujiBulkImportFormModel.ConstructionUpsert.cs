/*
 * Copies one imported site from the staging tables into the main tables in a fixed order. The site
 * row is written first. Then, for each tree marked for import, it writes the tree row, a derived
 * extra tree and each marked worker's daily and monthly attendance, plus worker and site-worker
 * link rows for the reporting company's own workers. Last comes an extra tree for the reporting
 * company itself. Staged rows are read with QuerySelect and written with ExecuteQuery on the same
 * DbControl, with a fresh parameter list for each statement. Has... checks choose between update
 * and insert, and the Status fields on the passed-in objects record which one ran.
 */
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;

namespace RensaRix.Model.Ver2207
{
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        /// <summary>
        /// This copies one staged site into the main tables. It writes the site row first, then
        /// each imported contractor tree with its workers' daily and monthly attendance, and
        /// finally the reporting company's own tree. Every staged lookup here expects at least one
        /// row. Any exception is logged and rethrown.
        /// </summary>
        public int UpsertConstructonAndTreeAndWorkingFromTemp(DbControl dbControl, DokujiConstructionAndTree constructionAndTree,bool hasConstructionData)
        {
            // The method hands this value back to the caller as its result.
            int retTree = 0;

            // The whole sequence sits inside this one try, from reading the staged site to
            // creating the final extra tree. A failure at any step is logged and rethrown, for
            // example an empty staged lookup making Rows[0] throw. The method does no rollback of
            // its own, so rows already written by this call stay as they are unless the caller's
            // DbControl undoes them.
            try
            {
                // The three key values of this object (contractor code, contractor branch and
                // construction code) identify the site in both the staging query and the
                // main-table write.
                DokujiConstructionCsvData constructionCsv = constructionAndTree.ConstructionCsvData;

                // This three-part key is the whole filter for the staged site lookup, so it must
                // match exactly one staged row for the result to be meaningful.
                var sqlParams = new List<System.Data.SQLite.SQLiteParameter>();
                sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", constructionCsv.ContractorKyosaiKeiyakuCode));
                sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@branchCode", constructionCsv.ContractorBranchCode));
                sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionCode", constructionCsv.ConstructionCode));

                // The select text comes from BaseCcusBulkImportSql, while the update below comes
                // from DokujiBulkImportSql. The parameter names bound here must match what each
                // statement expects.
                string sql = BaseCcusBulkImportSql.GetSqlSelectConstructionTemp();
                // The staged construction row has to exist. Rows[0] throws if the query returns
                // nothing, so the update branch and the insert branch both depend on it.
                var dr = dbControl.QuerySelect(sql, sqlParams.ToArray()).Rows[0];

                // The caller decides between update and insert. The update writes only a subset of
                // columns, such as name, dates, status and site id. The insert copies the full
                // staged row, including contact, address and JV fields.
                if (hasConstructionData)
                {
                    // The list is replaced rather than extended, so the update gets its own three
                    // key parameters plus the staged values, and none of the select's parameter
                    // objects are reused.
                    sqlParams = new List<System.Data.SQLite.SQLiteParameter>();
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", constructionCsv.ContractorKyosaiKeiyakuCode));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@branchCode", constructionCsv.ContractorBranchCode));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionCode", constructionCsv.ConstructionCode));

                    // Field<string> casts each column, so these staged columns are expected to
                    // hold text or NULL. A NULL column comes through as null here, unlike the
                    // ToString calls used for attendance rows further down, which turn NULL into
                    // an empty string.
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionName", dr.Field<string>("construction_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@branchBusinessCode", dr.Field<string>("branch_business_code")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionStartingDate", dr.Field<string>("construction_starting_date")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionCompletionDate", dr.Field<string>("construction_completion_date")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionStatus", dr.Field<string>("construction_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@siteId", dr.Field<string>("site_id")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@designatedFormatImportStatus", dr.Field<string>("designated_format_import_status")));
                    // The updated time written to the site row is the staged row's own updated_at,
                    // not the timestamp taken later in this method, so the site row and its
                    // attendance rows can carry different times.
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@updatedAt", dr.Field<string>("updated_at")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@updatedUser", dr.Field<string>("updated_user")));

                    //更新
                    sql = Sql.DokujiBulkImportSql.GetSqlUpdateConstruction();
                    // The update runs with the key taken from the in-memory construction object,
                    // and the remaining values come from the staged row read above.
                    dbControl.ExecuteQuery(sql, sqlParams.ToArray());

                    // Callers read this status to tell an update from a new registration.
                    constructionCsv.Status = StatusUpdate;
                }
                else
                {
                    //新規
                    sqlParams = new List<System.Data.SQLite.SQLiteParameter>();
                    // The insert reuses the same three in-memory key values and then copies every
                    // staged column one for one, so a column added to the staged table only
                    // reaches the main table if a parameter is added here and in the insert SQL.
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", constructionCsv.ContractorKyosaiKeiyakuCode));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@branchCode", constructionCsv.ContractorBranchCode));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionCode", constructionCsv.ConstructionCode));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuName", dr.Field<string>("kyosai_keiyaku_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionName", dr.Field<string>("construction_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@dataType", dr.Field<string>("data_type")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@reportType", dr.Field<string>("report_type")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@businessCode", dr.Field<string>("business_code")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@branchBusinessCode", dr.Field<string>("branch_business_code")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@ownerName", dr.Field<string>("owner_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@contractorName", dr.Field<string>("contractor_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@contractorType", dr.Field<string>("contractor_type")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionStartingDate", dr.Field<string>("construction_starting_date")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionCompletionDate", dr.Field<string>("construction_completion_date")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@cutoffDate", dr.Field<string>("cutoff_date")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@cutoffDateMonthType", dr.Field<string>("cutoff_date_month_type")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionNameAlias", dr.Field<string>("construction_name_alias")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@companyNameAlias", dr.Field<string>("company_name_alias")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@postCode", dr.Field<string>("post_code")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@prefecture", dr.Field<string>("prefecture")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@address_1", dr.Field<string>("address_1")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@address_2", dr.Field<string>("address_2")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@address_3", dr.Field<string>("address_3")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@tel", dr.Field<string>("tel")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@fax", dr.Field<string>("fax")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@contactMailAddress", dr.Field<string>("contact_mail_address")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@contactDepartment", dr.Field<string>("contact_department")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@contactPosition", dr.Field<string>("contact_position")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@contactPersonName", dr.Field<string>("contact_person_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_01", dr.Field<string>("additional_text_01")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_02", dr.Field<string>("additional_text_02")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_03", dr.Field<string>("additional_text_03")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@recordStatus", dr.Field<string>("record_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionStatus", dr.Field<string>("construction_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@electronicApplicationStatus", dr.Field<string>("electronic_application_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@siteId", dr.Field<string>("site_id")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@jvName", dr.Field<string>("jv_name")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@jvStatus", dr.Field<string>("jv_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@designatedFormatImportStatus", dr.Field<string>("designated_format_import_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@primeFirstBatchCsvImportStatus", dr.Field<string>("prime_first_batch_csv_import_status")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@multipleConstructionAggregationStatus", dr.Field<string>("multiple_construction_aggregation_status")));
                    // Only user names are passed for the insert. No registered or updated time
                    // parameter is bound here, so any time columns on the new site row depend on
                    // the insert SQL itself.
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@registeredUser", dr.Field<string>("registered_user")));
                    sqlParams.Add(new System.Data.SQLite.SQLiteParameter("@updatedUser", dr.Field<string>("updated_user")));

                    // The insert statement comes from BaseCcusBulkImportSql while the update came
                    // from DokujiBulkImportSql. The two branches therefore depend on different SQL
                    // classes and bind different parameter sets.
                    sql = Model.Ver2207.Sql.BaseCcusBulkImportSql.GetSqlInsertConstruction();
                    dbControl.ExecuteQuery(sql, sqlParams.ToArray());

                    // On this path the site is marked as a new registration. Together with the
                    // update branch, every call that gets this far sets exactly one of the two
                    // statuses.
                    constructionCsv.Status = StatusInsert;
                }

                // One timestamp is taken for the whole call. Every daily and monthly row written
                // in this import therefore carries the same registered and updated time, in
                // yyyyMMddHHmmss form, for example 20240131235959.
                DateTime dateTimeNow = DateTime.Now;
                // The timestamp is taken after the site row is written and is used only for daily
                // and monthly attendance rows. Tree, worker and site rows get no value from it.
                string timestampNow = dateTimeNow.ToString("yyyyMMddHHmmss");

                // ツリー
                var treeList = constructionAndTree.TreeList.Where(tree => tree.IsNeedImport);
                // The Where is evaluated lazily as the loop runs. A tree with IsNeedImport false
                // is skipped completely, including its extra tree and all its workers, even if
                // some of those workers are marked for import.
                foreach (var tree in treeList)
                {
                    // An existing tree row is left untouched, and only missing trees are inserted.
                    // Workers under that tree are still processed either way.
                    if (!HasTree(dbControl, tree))
                    {
                        // 検索SQLパラメータ
                        var sqlSelectParams = new List<SQLiteParameter>();
                        // The nine-part key is contractor, branch and construction, followed by
                        // the first, upper and own company code with branch. It pins the tree's
                        // position under the site.
                        sqlSelectParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@branchCode", tree.ContractorBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@constructionCode", tree.ConstructionCode));
                        // The first and upper codes go through the ForDb getters, while the own
                        // code is passed as stored. The staged tree row must be keyed in those
                        // same forms to be found.
                        sqlSelectParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()));
                        sqlSelectParams.Add(new SQLiteParameter("@firstBranchCode", tree.FirstBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()));
                        sqlSelectParams.Add(new SQLiteParameter("@upperBranchCode", tree.UpperBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", tree.OwnKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@ownBranchCode", tree.OwnBranchCode));

                        sql = Model.Ver2207.Sql.BaseCcusBulkImportSql.GetSqlConstructionTreeTemp();
                        // The staged tree row supplies names, reference numbers and creation
                        // metadata. The key fields come from the in-memory tree object. The query
                        // uses the same nine-part key, so it must return at least one row.
                        var drTree = dbControl.QuerySelect(sql, sqlSelectParams.ToArray()).Rows[0];

                        // 登録SQLパラメータ
                        var sqlInsertParams = new List<SQLiteParameter>();
                        // The inserted key repeats the nine values used for the staged lookup, so
                        // the new main-table row has the same position as the staged row it was
                        // read from.
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@branchCode", tree.ContractorBranchCode));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@constructionCode", tree.ConstructionCode));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@firstBranchCode", tree.FirstBranchCode));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@upperBranchCode", tree.UpperBranchCode));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@ownKyosaiKeiyakuCode", tree.OwnKyosaiKeiyakuCode));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@ownBranchCode", tree.OwnBranchCode));
                        // The three company names come from the staged row rather than from the
                        // company list, so an inserted tree keeps whatever names were staged for
                        // that position.
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@firstKyosaiKeiyakuName", drTree.Field<string>("first_kyosai_keiyaku_name")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@upperKyosaiKeiyakuName", drTree.Field<string>("upper_kyosai_keiyaku_name")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@ownKyosaiKeiyakuName", drTree.Field<string>("own_kyosai_keiyaku_name")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@remarksToReceptor", drTree.Field<string>("remarks_to_receptor")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@referenceNumber_01", drTree.Field<string>("reference_number_01")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@referenceNumber_02", drTree.Field<string>("reference_number_02")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@referenceNumber_03", drTree.Field<string>("reference_number_03")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_01", drTree.Field<string>("additional_text_01")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_02", drTree.Field<string>("additional_text_02")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_03", drTree.Field<string>("additional_text_03")));
                        // The created-by code, branch and environment are copied unchanged from
                        // the staged tree, so the main-table tree records the staging row's
                        // creator rather than the current user.
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@createdKyosaiKeiyakuCode", drTree.Field<string>("CREATED_KYOSAI_KEIYAKU_CODE")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@createdBranchCode", drTree.Field<string>("CREATED_BRANCH_CODE")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@createdEnvironment", drTree.Field<string>("CREATED_ENVIRONMENT")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@registeredUser", drTree.Field<string>("registered_user")));
                        sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@updatedUser", drTree.Field<string>("updated_user")));

                        // The insert only runs inside the not-found branch, so each tree position
                        // is written at most once per call even if the same tree appears again in
                        // a later import.
                        sql = Model.Ver2207.Sql.BaseCcusBulkImportSql.GetSqlInsertTree();
                        dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                    }

                    // This looks up the company whose code and branch match the tree's "own" side.
                    // The extra tree below is built from this company for both its "first" and its
                    // "own" positions.
                    var company = BulkAllData.CompanyCsvDataList.Where(tmpCompany => (tree.OwnKyosaiKeiyakuCode == tmpCompany.GetKyosaiKeiyakuCodeForDb() && tree.OwnBranchCode == tmpCompany.BranchCode)).FirstOrDefault();

                    // 一括後追加ツリー
                    DokujiConstructionTreeCsvData tempDokujiConstructionTreeCsvData = new DokujiConstructionTreeCsvData();

                    // The extra tree is marked for import with an empty status, so it goes into
                    // CreateExtraTreeIfNotExists in the same state as a freshly read tree that has
                    // not yet been processed.
                    tempDokujiConstructionTreeCsvData.IsNeedImport = true;
                    tempDokujiConstructionTreeCsvData.Status = string.Empty;

                    // The contractor and construction codes come from the imported tree, so the
                    // extra tree belongs to the same site as the tree being processed.
                    tempDokujiConstructionTreeCsvData.ContractorKyosaiKeiyakuCode = tree.ContractorKyosaiKeiyakuCode;
                    tempDokujiConstructionTreeCsvData.ContractorBranchCode = tree.ContractorBranchCode;
                    tempDokujiConstructionTreeCsvData.ConstructionCode = tree.ConstructionCode;

                    // GetKyosaiKeiyakuCodeForDb is used here so the codes stored match the form
                    // used in the tree keys and lookups above.
                    tempDokujiConstructionTreeCsvData.FirstKyosaiKeiyakuCodeCsv = company.GetKyosaiKeiyakuCodeForDb();
                    // For example, if the tree's own company has code A and branch 01, the extra
                    // tree has first = A/01, upper = the tree's contractor, and own = A/01.
                    tempDokujiConstructionTreeCsvData.FirstBranchCode = company.BranchCode;
                    // Corporate numbers are left empty for both the first and the upper position.
                    // Only the code and branch identify those positions in this extra tree.
                    tempDokujiConstructionTreeCsvData.FirstCorporateNumber = string.Empty;

                    // The upper position is the tree's contractor, so the extra tree places the
                    // own company directly under the site's contractor, whatever its depth in the
                    // imported tree.
                    tempDokujiConstructionTreeCsvData.UpperKyosaiKeiyakuCodeCsv = tree.ContractorKyosaiKeiyakuCode;
                    tempDokujiConstructionTreeCsvData.UpperBranchCode = tree.ContractorBranchCode;
                    tempDokujiConstructionTreeCsvData.UpperCorporateNumber = string.Empty;

                    tempDokujiConstructionTreeCsvData.OwnKyosaiKeiyakuCode = company.GetKyosaiKeiyakuCodeForDb();
                    tempDokujiConstructionTreeCsvData.OwnBranchCode = company.BranchCode;

                    tempDokujiConstructionTreeCsvData.FirstKyosaiKeiyakuName = company.KyosaiKeiyakuName;
                    // The upper name is the contractor name from the site row, not a name from the
                    // company list. It matches the upper code only as far as the tree and the site
                    // share a contractor.
                    tempDokujiConstructionTreeCsvData.UpperKyosaiKeiyakuName = constructionCsv.ContractorKyosaiKeiyakuName;
                    tempDokujiConstructionTreeCsvData.OwnKyosaiKeiyakuName = company.KyosaiKeiyakuName;

                    // Only the first position gets a ForHojin code, taken from the company. The
                    // upper position's ForHojin code is left empty.
                    tempDokujiConstructionTreeCsvData.FirstKyosaiKeiyakuCodeForHojin = company.KyosaiKeiyakuCodeForHojin;
                    tempDokujiConstructionTreeCsvData.UpperKyosaiKeiyakuCodeForHojin = string.Empty;

                    // ツリーに紐づくワーキング
                    tempDokujiConstructionTreeCsvData.WorkingList = new List<DokujiWorkingHistoryCsvData>();

                    //一括後発注者登録
                    CreateExtraTreeIfNotExists(dbControl, tempDokujiConstructionTreeCsvData);

                    //ワーキングのモデルを変更する
                    foreach (var working in tree.WorkingList.Where(tmpWorking => tmpWorking.IsNeedImport))
                    {
                        #region  ワーキング（日次）のデータを取得

                        // 検索SQLパラメータ
                        var sqlSelectParams = new List<SQLiteParameter>();
                        // The daily key has fifteen parts: the nine tree-position values, receiver
                        // and reporter code with branch, the month, and the worker code.
                        sqlSelectParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                        sqlSelectParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
                        sqlSelectParams.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
                        sqlSelectParams.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
                        // For the daily lookup the month key is WorkingYearMonth. The monthly
                        // lookup below uses WorkingYearMonthCutoffDate instead, so the two tables
                        // are keyed on different month values.
                        sqlSelectParams.Add(new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth));        //送りの勤務年月のデータ
                        sqlSelectParams.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                        
                        // The query may return one row or two. The code uses at most the first two
                        // rows and ignores any others.
                        sql = Sql.BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryDailyTemp();
                        var dt = dbControl.QuerySelect(sql, sqlSelectParams.ToArray());
                        
                        //1レコード目を取得する
                        var drDaily = dt.Rows[0];

                        //2レコード目を取得する(パターン、次月を持っているときは整形が必要で使う)
                        var drDaily2 = dt.Rows.Count <= 1 ? null : dt.Rows[1];

                        // The next row number is the current maximum plus one. It is read with the
                        // same key parameters as the staged select, so the numbering is counted
                        // within this worker's key for the month.
                        int nextRownumberDaily = GetNextRowNumberOnDaily(dbControl, sqlSelectParams.ToArray()) + 1;

                        #endregion  ワーキング（日次）のデータを取得

                        // A cutoff day of "99" takes the whole-month path: one daily row per
                        // worker and month, keyed by WorkingYearMonth and filled from the first
                        // staged row only. Any other cutoff day means a period can cross a month
                        // boundary, so the else branch below works through the month-end helpers
                        // instead.
                        if (constructionCsv.ConstructionCutoffDay == "99")
                        {
                            // 登録SQLパラメータ
                            var sqlInsertParams = new List<SQLiteParameter>();
                            // 【１】検索条件初めのパラメタ
                            sqlInsertParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                            // These are the same fifteen key values as the staged select. The
                            // insert and update both identify the row by them.
                            sqlInsertParams.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                            sqlInsertParams.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                            sqlInsertParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
                            sqlInsertParams.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
                            sqlInsertParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
                            sqlInsertParams.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
                            sqlInsertParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                            sqlInsertParams.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                            sqlInsertParams.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
                            sqlInsertParams.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
                            sqlInsertParams.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
                            sqlInsertParams.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
                            sqlInsertParams.Add(new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth));        //送りの勤務年月のデータ
                            sqlInsertParams.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));

                            // On this path the row number is the maximum plus one, for example 4
                            // when the highest existing number is 3. The month-end paths below
                            // number differently.
                            sqlInsertParams.Add(new SQLiteParameter("@rowNumber", nextRownumberDaily));
                            // In this path every daily column comes from the first staged row.
                            // ToString turns a DBNull into an empty string, so missing staged
                            // values are stored as empty strings.
                            sqlInsertParams.Add(new SQLiteParameter("@technicianId", drDaily["technician_id"].ToString()));
                            sqlInsertParams.Add(new SQLiteParameter("@lastName", drDaily["last_name"].ToString()));
                            sqlInsertParams.Add(new SQLiteParameter("@firstName", drDaily["first_name"].ToString()));
                            // All 31 day slots are copied whatever the month's length. For a
                            // 30-day month, the DATE_31 pair is passed through as staged, usually
                            // empty.
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_01InputType", drDaily["DATE_01_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_01", drDaily["DATE_01"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_02InputType", drDaily["DATE_02_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_02", drDaily["DATE_02"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_03InputType", drDaily["DATE_03_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_03", drDaily["DATE_03"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_04InputType", drDaily["DATE_04_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_04", drDaily["DATE_04"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_05InputType", drDaily["DATE_05_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_05", drDaily["DATE_05"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_06InputType", drDaily["DATE_06_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_06", drDaily["DATE_06"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_07InputType", drDaily["DATE_07_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_07", drDaily["DATE_07"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_08InputType", drDaily["DATE_08_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_08", drDaily["DATE_08"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_09InputType", drDaily["DATE_09_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_09", drDaily["DATE_09"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_10InputType", drDaily["DATE_10_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_10", drDaily["DATE_10"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_11InputType", drDaily["DATE_11_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_11", drDaily["DATE_11"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_12InputType", drDaily["DATE_12_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_12", drDaily["DATE_12"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_13InputType", drDaily["DATE_13_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_13", drDaily["DATE_13"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_14InputType", drDaily["DATE_14_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_14", drDaily["DATE_14"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_15InputType", drDaily["DATE_15_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_15", drDaily["DATE_15"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_16InputType", drDaily["DATE_16_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_16", drDaily["DATE_16"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_17InputType", drDaily["DATE_17_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_17", drDaily["DATE_17"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_18InputType", drDaily["DATE_18_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_18", drDaily["DATE_18"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_19InputType", drDaily["DATE_19_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_19", drDaily["DATE_19"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_20InputType", drDaily["DATE_20_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_20", drDaily["DATE_20"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_21InputType", drDaily["DATE_21_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_21", drDaily["DATE_21"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_22InputType", drDaily["DATE_22_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_22", drDaily["DATE_22"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_23InputType", drDaily["DATE_23_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_23", drDaily["DATE_23"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_24InputType", drDaily["DATE_24_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_24", drDaily["DATE_24"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_25InputType", drDaily["DATE_25_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_25", drDaily["DATE_25"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_26InputType", drDaily["DATE_26_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_26", drDaily["DATE_26"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_27InputType", drDaily["DATE_27_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_27", drDaily["DATE_27"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_28InputType", drDaily["DATE_28_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_28", drDaily["DATE_28"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_29InputType", drDaily["DATE_29_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_29", drDaily["DATE_29"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_30InputType", drDaily["DATE_30_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_30", drDaily["DATE_30"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_31InputType", drDaily["DATE_31_INPUT_TYPE"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@date_31", drDaily["DATE_31"].ToString()));
                            // The additional text fields come from the same first staged row as
                            // the day values, so they are copied unchanged.
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_01", drDaily["additional_text_01"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_02", drDaily["additional_text_02"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@additionalText_03", drDaily["additional_text_03"].ToString()));
                            // User names come from the staged row, while the times below come from
                            // this call, so these rows can name a staging user alongside a current
                            // timestamp.
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@registeredUser", drDaily["registered_user"].ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@updatedUser", drDaily["updated_user"].ToString()));
                            // Both timestamps are set to now even on update, so an updated row
                            // also gets its registered time overwritten, unless the update SQL
                            // leaves that column out.
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@registeredAt", timestampNow.ToString()));
                            sqlInsertParams.Add(new System.Data.SQLite.SQLiteParameter("@updatedAt", timestampNow.ToString()));

                            // The same parameter set serves both the update and the insert. Both
                            // SQL statements must therefore bind the same names.
                            if (HasWorkingDaily(dbControl, working))
                            {
                                //更新
                                sql = Sql.BaseCcusBulkImportSql.GetSqlUpdateWorkingHistoryDaily();
                                // HasWorkingDaily is given only the worker, so it decides
                                // existence from the worker's own fields rather than from the
                                // parameter list built here.
                                dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                            }
                            else
                            {
                                //登録
                                sql = Sql.BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryDaily();
                                // The insert binds the same list as the update, including the row
                                // number. The row number therefore matters mainly when a new row
                                // is created.
                                dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                            }
                        }
                        else
                        {
                            // When the period stays inside one month, a single daily row is
                            // written. The row number is raised by one more before use, so it
                            // starts two above the current maximum instead of one.
                            if (working.IsNotHandlePreviousMonth == true)  // 前月とカットオフ日をまたがないパターン
                            {
                                // For example, with a current maximum of 3 the select step gives
                                // 4, and this line raises it to 5 before the single row is
                                // written.
                                nextRownumberDaily = nextRownumberDaily + 1;
                                // The false flag means the parameters are built for the same half
                                // that the single-month case and the second half of the crossing
                                // case both use. Here that half is filled from the first staged
                                // row.
                                var sqlInsertParams = MakeParamForWorkingHistoryDairyMonthEndOther(working, drDaily, nextRownumberDaily, timestampNow, false);
                                // The flag passed to the existence check matches the one used to
                                // build the parameters, so the check and the write look at the
                                // same half.
                                if (HasWorkingDailyEndOther(dbControl, working, false))
                                {
                                    //更新
                                    sql = Sql.DokujiBulkImportSql.GetSqlUpdateWorkingHistoryDailyMonthEndOther(working, false);
                                    // The update SQL is generated from the worker and the flag, so
                                    // its text can differ per worker. It is not a fixed statement
                                    // like the whole-month path.
                                    dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                                }
                                else
                                {
                                    //登録
                                    sql = Sql.DokujiBulkImportSql.GetSqlInsertWorkingHistoryDailyMonthEndOther(working, false);
                                    // The insert uses the same parameter list as the update would
                                    // have, so any name the insert SQL binds must be produced by
                                    // MakeParamForWorkingHistoryDairyMonthEndOther.
                                    dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                                }
                            }
                            else   // 前月とカットオフ日をまたぐパターンの場合
                            {
                                // 当月分のパラメタで insert or  update を試みる
                                var sqlInsertParams = MakeParamForWorkingHistoryDairyMonthEndOther(working, drDaily, nextRownumberDaily, timestampNow, true);

                                // The existence check and the SQL text both take the same
                                // true/false flag as the parameters. Keep all three in step, or
                                // the update can target one half while the parameters describe the
                                // other.
                                if (HasWorkingDailyEndOther(dbControl, working, true))
                                {
                                    // 更新
                                    sql = Sql.DokujiBulkImportSql.GetSqlUpdateWorkingHistoryDailyMonthEndOther(working, true);
                                    // An existing first-half row is updated in place, and its row
                                    // number parameter is the same value a new row would have
                                    // received.
                                    dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                                }
                                else
                                {
                                    //当月の登録
                                    sql = Sql.DokujiBulkImportSql.GetSqlInsertWorkingHistoryDailyMonthEndOther(working, true);
                                    // A new first-half row is inserted with the maximum plus one
                                    // as its row number.
                                    dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                                }

                                //シートNoをインクリメント
                                nextRownumberDaily = nextRownumberDaily + 1;

                                //次月登録
                                sqlInsertParams = MakeParamForWorkingHistoryDairyMonthEndOther(working, drDaily2, nextRownumberDaily, timestampNow, false);

                                // The false flag here selects the same existence check as the
                                // single-month case, so the next-month half and a single-month row
                                // are looked up the same way.
                                if (HasWorkingDailyEndOther(dbControl, working, false))
                                {
                                    // 更新
                                    sql = Sql.DokujiBulkImportSql.GetSqlUpdateWorkingHistoryDailyMonthEndOther(working, false);
                                    // The update for the next-month half uses the same generated
                                    // SQL as the single-month update, with parameters taken from
                                    // the second staged row.
                                    dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                                }
                                else
                                {
                                    // The next-month insert also comes from the generated
                                    // month-end SQL with the false flag, so it pairs with the
                                    // false-flag parameters built just above.
                                    sql = Sql.DokujiBulkImportSql.GetSqlInsertWorkingHistoryDailyMonthEndOther(working, false);
                                    dbControl.ExecuteQuery(sql, sqlInsertParams.ToArray());
                                }
                            }
                        }

                        #region ワーキング（月次）

                        // 検索SQLパラメータ
                        sqlSelectParams = new List<SQLiteParameter>();
                        // The monthly key repeats the daily key except for the month value, so a
                        // worker's daily and monthly rows share all other key fields.
                        sqlSelectParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                        sqlSelectParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
                        sqlSelectParams.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
                        sqlSelectParams.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
                        sqlSelectParams.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
                        sqlSelectParams.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
                        // For example, a period staged under one WorkingYearMonth but another
                        // cutoff month is read daily by the first and monthly by the second.
                        sqlSelectParams.Add(new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate));
                        sqlSelectParams.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                        // 月次は次月を持たない為、1レコードしかないのでindex0で取得する
                        sql = Sql.BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryMonthlyTemp();
                        // The monthly query returns a single row per key because there is no
                        // next-month part. It must not come back empty.
                        var drMonthly = dbControl.QuerySelect(sql, sqlSelectParams.ToArray()).Rows[0];

                        // 存在チェック用
                        bool hasWorkingMonthly = HasWorkingMonthly(dbControl, working);

                        // シートNo.（SELECT MAX + 1)
                        int nextRownumberMonthly = GetNextRowNumberOnMonthly(dbControl, sqlSelectParams.ToArray()) + 1;

                        // One list serves both the update and the insert, so the update and insert
                        // SQL must bind the same parameter names, including row number and both
                        // timestamps.
                        var sqlInsUpdParam = new List<SQLiteParameter>();
                        sqlInsUpdParam.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
                        sqlInsUpdParam.Add(new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate));
                        sqlInsUpdParam.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));

                        sqlInsUpdParam.Add(new SQLiteParameter("@rowNumber", nextRownumberMonthly));
                        // The technician id is taken from the in-memory worker, not from the
                        // staged monthly row, unlike the name fields that follow.
                        sqlInsUpdParam.Add(new SQLiteParameter("@technicianId", working.TechnicianId));
                        // Name, position, counts, memo and flags come from the staged monthly row
                        // and are stored as strings, so NULL staged values become empty strings.
                        sqlInsUpdParam.Add(new SQLiteParameter("@lastName", drMonthly["last_name"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@firstName", drMonthly["first_name"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@positionCode", drMonthly["position_code"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@inputType", drMonthly["input_type"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@totalStamps", drMonthly["total_stamps"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@adjustmentDays", drMonthly["adjustment_days"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@memo", drMonthly["memo"].ToString()));
                        // The staged import flag is written into the row here. On the update path
                        // it can change again just after, when UpdateCcusWorkingHistoryImportFlg
                        // runs.
                        sqlInsUpdParam.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", drMonthly["ccus_working_history_import_flg"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@apiSystemItem_01", drMonthly["api_system_item_01"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@apiSystemItem_02", drMonthly["api_system_item_02"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@additionalText_01", drMonthly["additional_text_01"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@additionalText_02", drMonthly["additional_text_02"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@additionalText_03", drMonthly["additional_text_03"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@registeredUser", drMonthly["registered_user"].ToString()));
                        sqlInsUpdParam.Add(new SQLiteParameter("@updatedUser", drMonthly["updated_user"].ToString()));
                        // The monthly row gets the same timestamp as the daily rows written for
                        // this worker and for every other worker in this call.
                        sqlInsUpdParam.Add(new SQLiteParameter("@registeredAt", timestampNow));
                        sqlInsUpdParam.Add(new SQLiteParameter("@updatedAt", timestampNow));

                        if (hasWorkingMonthly)
                        {
                            //更新
                            sql = Sql.DokujiBulkImportSql.GetSqlUpdateWorkingMonthly();
                            // After this update the worker's Status is set to update. It reflects
                            // only the monthly outcome, whatever happened to the daily rows.
                            dbControl.ExecuteQuery(sql, sqlInsUpdParam.ToArray());
                            working.Status = StatusUpdate;

                            //CCUS勤務実績作成フラグを更新する
                            UpdateCcusWorkingHistoryImportFlg(dbControl, working);
                        }
                        else
                        {
                            //登録
                            sql = Sql.BaseCcusBulkImportSql.GetSqlInsertWorkingMonthly();

                            // On the insert path the worker's Status becomes the insert value, and
                            // no separate flag update follows.
                            dbControl.ExecuteQuery(sql, sqlInsUpdParam.ToArray());
                            working.Status = StatusInsert;
                        }

                        #endregion ワーキング（月次）

                        #region  受領者、ピッカー登録

                        // Only workers who belong to the reporting company are registered as its
                        // own workers and linked to the site. Workers of other companies get
                        // attendance rows only.
                        if (_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode == working.OwnKyosaiKeiyakuCode)
                        {
                            //一括登録伴うピッカー登録
                            var sqlInsUpdWorkerParam = new List<SQLiteParameter>();
                            // The worker row is keyed by the own company code and the worker code.
                            // The same worker appearing under several trees of that company is
                            // written each time, with update after the first.
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                            // Corporate number, stamp type, book and group fields are passed as
                            // empty strings on both update and insert. How an update treats them
                            // depends on the update SQL it selects.
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@corporateNumber", string.Empty));
                            // Names and technician id come from the in-memory worker, not from the
                            // staged daily or monthly rows used above.
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@lastName", working.LastName));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@firstName", working.FirstName));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@stampType", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@firstBookDeliveredDate", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@lastUpdatedDateOfBook", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@numberOfBook", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@technicianId", working.TechnicianId));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@remarks", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@additionalText_01", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@additionalText_02", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@additionalText_03", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@group_01", string.Empty));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@group_02", string.Empty));
                            // Workers registered here get record status "Y". Book, stamp and group
                            // fields start empty, and the current user is recorded as both creator
                            // and updater.
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@recordStatus", "Y"));
                            // The current user from _objCurrentCond is recorded here, unlike the
                            // attendance rows, which take their user names from the staged rows.
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@registeredUser", _objCurrentCond.UserName));
                            sqlInsUpdWorkerParam.Add(new SQLiteParameter("@updatedUser", _objCurrentCond.UserName));

                            // HasWorker decides from the worker object alone. Both branches bind
                            // the same parameter list, so both statements use the same names.
                            if (HasWorker(dbControl, working))
                            {
                                // WorkerUpdateFlg "1" selects a different update statement. Any
                                // other value, including null, selects the other one.
                                sql = Sql.DokujiBulkImportSql.GetSqlUpdateWorker((working.WorkerUpdateFlg == "1" ? true : false));
                                dbControl.ExecuteQuery(sql, sqlInsUpdWorkerParam.ToArray());
                            }
                            else
                            {
                                // The insert comes from BaseCcusBulkImportSql, while both update
                                // forms come from DokujiBulkImportSql.
                                sql = Sql.BaseCcusBulkImportSql.GetSqlInsertWorker();
                                dbControl.ExecuteQuery(sql, sqlInsUpdWorkerParam.ToArray());
                            }

                            // The site-worker link is inserted once. If a link already exists, it
                            // is left as is.
                            if (!HasConstructionAndWorker(dbControl, working))
                            {
                                //現場作業員紐づけ
                                var sqlInsParam = new List<SQLiteParameter>();
                                // The link key leaves out the first and upper positions. A worker
                                // who appears at several tree positions under the same own company
                                // and site therefore gets one link.
                                sqlInsParam.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                                sqlInsParam.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                                sqlInsParam.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                                sqlInsParam.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                                sqlInsParam.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                                sqlInsParam.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                                // Only the registering user is bound, and it is the current user
                                // from _objCurrentCond.
                                sqlInsParam.Add(new SQLiteParameter("@registeredUser", _objCurrentCond.UserName));

                                sql = Sql.BaseCcusBulkImportSql.GetSqlInsertConstructionAndWorker();

                                dbControl.ExecuteQuery(sql, sqlInsParam.ToArray());
                            }

                        }

                        #endregion 受領者、ピッカー登録

                    }
                }

                //一括後発注者登録
                var company1 = BulkAllData.CompanyCsvDataList.Where(tmpCompany => (_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode == tmpCompany.GetKyosaiKeiyakuCodeForDb() && _objCurrentCond.ReportingCompanyBranchCode == tmpCompany.BranchCode)).FirstOrDefault();

                // 一括後追加ツリー
                DokujiConstructionTreeCsvData tempDokujiConstructionTreeCsvData1 = new DokujiConstructionTreeCsvData();

                // The extra tree is prepared in the same state as the per-tree ones: marked for
                // import, empty status and an empty working list.
                tempDokujiConstructionTreeCsvData1.IsNeedImport = true;
                tempDokujiConstructionTreeCsvData1.Status = string.Empty;

                // The contractor position is the reporting company itself, unlike the per-tree
                // extra trees, which sit under the imported tree's contractor.
                tempDokujiConstructionTreeCsvData1.ContractorKyosaiKeiyakuCode = company1.GetKyosaiKeiyakuCodeForDb();
                tempDokujiConstructionTreeCsvData1.ContractorBranchCode = company1.BranchCode;
                // The construction code comes from the imported site, while the contractor key
                // here is the reporting company's. This row therefore sits under a different
                // contractor key from the site row written above.
                tempDokujiConstructionTreeCsvData1.ConstructionCode = constructionCsv.ConstructionCode;

                // First, upper and own all point at the reporting company, so this tree puts that
                // company at the top of its own chain for the site.
                tempDokujiConstructionTreeCsvData1.FirstKyosaiKeiyakuCodeCsv = company1.GetKyosaiKeiyakuCodeForDb();
                tempDokujiConstructionTreeCsvData1.FirstBranchCode = company1.BranchCode;
                tempDokujiConstructionTreeCsvData1.FirstCorporateNumber = string.Empty;

                tempDokujiConstructionTreeCsvData1.UpperKyosaiKeiyakuCodeCsv = company1.GetKyosaiKeiyakuCodeForDb();
                tempDokujiConstructionTreeCsvData1.UpperBranchCode = company1.BranchCode;
                tempDokujiConstructionTreeCsvData1.UpperCorporateNumber = string.Empty;

                tempDokujiConstructionTreeCsvData1.OwnKyosaiKeiyakuCode = company1.GetKyosaiKeiyakuCodeForDb();
                tempDokujiConstructionTreeCsvData1.OwnBranchCode = company1.BranchCode;

                // All three names come from the company list entry, not from the site row, so they
                // follow BulkAllData even where the site's contractor name differs.
                tempDokujiConstructionTreeCsvData1.FirstKyosaiKeiyakuName = company1.KyosaiKeiyakuName;
                tempDokujiConstructionTreeCsvData1.UpperKyosaiKeiyakuName = company1.KyosaiKeiyakuName;
                tempDokujiConstructionTreeCsvData1.OwnKyosaiKeiyakuName = company1.KyosaiKeiyakuName;

                // Both ForHojin codes come from the reporting company here, whereas the per-tree
                // extra trees leave the upper one empty.
                tempDokujiConstructionTreeCsvData1.FirstKyosaiKeiyakuCodeForHojin = company1.KyosaiKeiyakuCodeForHojin;
                tempDokujiConstructionTreeCsvData1.UpperKyosaiKeiyakuCodeForHojin = company1.KyosaiKeiyakuCodeForHojin;

                // ツリーに紐づくワーキング
                tempDokujiConstructionTreeCsvData1.WorkingList = new List<DokujiWorkingHistoryCsvData>();

                //一括後発注者登録
                CreateExtraTreeIfNotExists(dbControl, tempDokujiConstructionTreeCsvData1);
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged as two separate error entries before
                // the exception goes back to the caller.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // The bare throw passes the original exception on with its stack trace intact, so
                // the caller sees the same exception type that was logged.
                throw;
            }

            // retTree is never assigned after its initial value, so the method returns 0 whenever
            // it finishes without an exception.
            return retTree;
        }
    }
}
