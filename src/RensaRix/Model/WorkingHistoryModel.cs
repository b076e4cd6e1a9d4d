/*
 * Builds and post-processes a SQLite working-history temporary table for report output, then
 * reports how many rows or workers it holds. A caller's condition HashMap is normalised by
 * MakeHashMapForCreateWorkingHistoryTemporary, the create methods rebuild the table from that map
 * and a day-column list, and the summary-update methods recompute totals over the rows just
 * written. CreateTemporaryReportData runs that chain in a fixed order: column lists, parameter
 * map, clear-and-create, summaries, count. The NoTempClear and ByBeingSet paths skip the clear, so
 * successive calls add to the same table. Format numbers "105" and "1051" switch several steps
 * between a worker-list mode and a head-count mode, and backup, restore, zero-clear and
 * summary-row helpers work on a TW working-history table and its Wk2 copy.
 */
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RensaRix.Define;
using RensaRix.Model.Sql;
using BrisaTra;
using NLog;

namespace RensaRix.Model
{
    /// <summary>
    /// 対象の労働者を取得するモデルクラスです。
    /// </summary>
    public class WorkingHistoryModel : BaseModel
    {
        /// <summary>
        /// Instance logger used by the instance methods; the static methods cannot reach this
        /// field, so they fetch their own logger from LogManager.
        /// </summary>
        private Logger NLogger = LogManager.GetCurrentClassLogger();

        #region "Publicメソッド"
        /// <summary>
        /// 引数情報を元にHash情報のHashMapを作成して返します
        /// </summary>
        /// <param name="conditionMap">判定条件の情報</param>
        /// <param name="detailFilterMap">詳細フィルターの情報</param>
        /// <returns></returns>
        public static HashMap MakeHashMapForCreateWorkingHistoryTemporary(
            HashMap conditionMap, HashMap detailFilterMap = null)
        {
            //事業者情報
            var jigyosyoKyosaiKeiyakuCode = conditionMap.Get("kyosai_keiyaku_code");
            // Copies the caller's conditions into a fresh map under the key names that the create
            // and count methods read, so callers only need to fill the condition keys. Nothing is
            // validated here: a key missing from conditionMap is passed on as whatever Get returns
            // for it.
            var jigyosyoBranchCode = conditionMap.Get("branch_code");
            var jigyosyoConstructionCode = conditionMap.Get("construction_code");

            //受注者情報
            var firstKyosaiKeiyakuCode = conditionMap.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = conditionMap.Get("first_branch_code");
            var upperKyosaiKeiyakuCode = conditionMap.Get("upper_kyosai_keiyaku_code");
            var upperBranchCode = conditionMap.Get("upper_branch_code");
            var ownKyosaiKeiyakuCode = conditionMap.Get("own_kyosai_keiyaku_code");
            var ownBranchCode = conditionMap.Get("own_branch_code");

            //宛先情報
            var receiverKyosaiKeiyakuCode = upperKyosaiKeiyakuCode;
            // The receiver is always the upper company and the reporter is always the caller's own
            // company. Both are stored again under extra keys (receiver_*, Reporter*) that
            // GetCountOfWorkersAndStamps reads, while the upper_* and own_* keys stay for the
            // create methods.
            var receiverBranchCode = upperBranchCode;

            //報告者情報
            var reporterKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
            var reporterBranchCode = ownBranchCode;

            //作業日情報
            var cutoffDateYmd = Util.FormatDateTimeStringChanger(conditionMap.Get("CutoffDateYmd"), false);
            // The cutoff date is the only value rewritten rather than copied. It passes through
            // Util.FormatDateTimeStringChanger with false, so the create methods bind this
            // converted form to @cutoffDateYmd, while CreateColumnDisplayList is handed the raw
            // value from the caller's map.
            var workingYearMonth1 = conditionMap.Get("WorkingYearMonth1");
            var workingYearMonth2 = conditionMap.Get("WorkingYearMonth2");

            //事業所名
            var siteKyosaiKeiyakuName = conditionMap.Get("kyosai_keiyaku_name");
            var firstKyosaiKeiyakuName = conditionMap.Get("first_kyosai_keiyaku_name");
            var upperKyosaiKeiyakuName = conditionMap.Get("upper_kyosai_keiyaku_name");
            var ownKyosaiKeiyakuName = conditionMap.Get("own_kyosai_keiyaku_name");

            //詳細フィルター
            var detailFilterWordMode = -1;
            // Defaults used when no detail filter map is given: word mode -1, an empty word and
            // combo mode 0. CreateTemporaryReportData and the representative path always call
            // without a filter map, so their parameter maps always carry these defaults.
            var detailFilterWords = "";
            var detailFilterComboMode = 0;
            if (detailFilterMap != null)
            {
                // With a filter map the three values are taken from it as they are, including
                // whatever GetInt yields for a missing key. In this class they are read only by
                // GetCountOfWorkersAndStamps.
                detailFilterWordMode = detailFilterMap.GetInt("DetailFilterWordMode");
                detailFilterWords = detailFilterMap.Get("DetailFilterWord");
                detailFilterComboMode = detailFilterMap.GetInt("DetailFilterComboMode");
            }

            //作成一時テーブルの指定
            var formatNumber = conditionMap.Get("FormatNumber");

            //一次下請けフィルター、一次元請けフィルター
            var istFilterWordMode = conditionMap.Get("IsFilterFirstCompany");

            //SQLパラメータ作成
            var retMap = new HashMap();
            // Key spellings mix snake_case and PascalCase. Every reader in this class looks them
            // up by exactly these strings, so renaming a key here needs the matching Get changed
            // too.
            retMap.Put("kyosai_keiyaku_code", jigyosyoKyosaiKeiyakuCode);
            retMap.Put("branch_code", jigyosyoBranchCode);
            retMap.Put("construction_code", jigyosyoConstructionCode);
            retMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            retMap.Put("first_branch_code", firstBranchCode);
            retMap.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode);
            retMap.Put("upper_branch_code", upperBranchCode);
            retMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            retMap.Put("own_branch_code", ownBranchCode);

            // These four keys hold the same values as the upper_* and own_* keys above, under the
            // names GetCountOfWorkersAndStamps expects.
            retMap.Put("receiver_kyosai_keiyaku_code", receiverKyosaiKeiyakuCode);
            retMap.Put("receiver_branch_code", receiverBranchCode);
            retMap.Put("ReporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode);
            retMap.Put("ReporterBranchCode", reporterBranchCode);

            // Word mode and combo mode are stored as ints; the create methods never read them,
            // only the count-and-stamps query does.
            retMap.Put("DetailFilterWordMode", detailFilterWordMode);
            retMap.Put("DetailFilterWord", detailFilterWords);
            retMap.Put("DetailFilterComboMode", detailFilterComboMode);
            // This is the converted cutoff date from above, not the caller's original string.
            retMap.Put("CutoffDateYmd", cutoffDateYmd);
            retMap.Put("WorkingYearMonth1", workingYearMonth1);
            retMap.Put("WorkingYearMonth2", workingYearMonth2);

            retMap.Put("kyosai_keiyaku_name", siteKyosaiKeiyakuName);
            retMap.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
            retMap.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
            retMap.Put("own_kyosai_keiyaku_name", ownKyosaiKeiyakuName);

            //SQL選択時の条件
            retMap.Put("FormatNumber", formatNumber);
            // IsFilterFirstCompany is copied as a string. The create methods later compare it to
            // the exact text "True", so any other spelling or casing, or a missing value, leaves
            // the first-company filter off.
            retMap.Put("IsFilterFirstCompany", istFilterWordMode);

            // A new map is returned on each call; conditionMap is only read, never written.
            return retMap;
        }

        /// <summary>
        /// 1次作業者一時テーブルを削除する
        /// </summary>
        /// <param name="dbControl">db接続クラス</param>
        public static void DeleteWorkingHistoryTemporary(DbControl dbControl)
        {
            //月次次作業者を削除
            var sql = WorkingHistorySql.GetSqlDeleteWorkingHistoryForTemporary();
            // Runs two statements in order: the rows of the temporary table are deleted first,
            // then its sequence is reset, so the table and its counter are cleared together before
            // new rows go in. RestoreFromTwWorkingHistoryWk2 and
            // CreateWorkingHistoryDataForDisplay both rely on this pair.
            dbControl.ExecuteQuery(sql);

            //シーケンスをリセット
            var sqlReset = WorkingHistorySql.GetSqlDeleteSequencer();
            dbControl.ExecuteQuery(sqlReset);
        }

        /// <summary>
        /// パラメータに指定された条件で作業者一覧を作成する。
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">Map</param>
        /// <param name="columnDisplayList">作業日表示リスト</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int CreateWorkingHistoryDataForDisplay(DbControl dbControl, HashMap map, List<string> columnDisplayList)
        {
            #region "データ抽出"

            //事業所情報
            var jigyosyoKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // Reads the values MakeHashMapForCreateWorkingHistoryTemporary stored, clears the
            // temporary table, runs the create statement, then prunes and flags rows according to
            // the format number and the first-company flag. The returned int is the create
            // statement's result only; the later delete, filter and error-status statements do not
            // change it.
            var jigyosyoBranchCode = map.Get("branch_code");
            var jigyosyoConstructionCode = map.Get("construction_code");

            //受注者情報
            var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = map.Get("first_branch_code");

            //宛先情報
            var receiverKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            // Receiver values come from the upper_* keys and reporter values from the own_* keys,
            // not from receiver_* and Reporter*, so this method also works with a map holding only
            // the raw condition keys.
            var receiverBranchCode = map.Get("upper_branch_code");

            //報告者情報
            var reporterKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            var reporterBranchCode = map.Get("own_branch_code");

            //作業日情報
            var cutoffDateYmd = map.Get("CutoffDateYmd");
            // Read as strings and bound unchanged; when the map came from
            // MakeHashMapForCreateWorkingHistoryTemporary the cutoff date is already in its
            // converted form.
            var workingYearMonth1 = map.Get("WorkingYearMonth1");
            var workingYearMonth2 = map.Get("WorkingYearMonth2");

            //名称情報
            var siteKyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            // Names are bound as parameters only; unlike the codes, they are not given to the SQL
            // builder.
            var firstKyosaiKeiyakuName = map.Get("first_kyosai_keiyaku_name");
            var receiverKyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");
            var reporterKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");

            //作成条件
            var formatNumber = map.Get("FormatNumber");

            //一次下請けと一次元請け絞り込み
            var isFilterFirstCompany = map.Get("IsFilterFirstCompany");

            //テンポラール削除
            DeleteWorkingHistoryTemporary(dbControl);

            //SQLパラメータ作成
            var paramList = new List<SQLiteParameter>();
            // The list repeats several names (@kyosaiKeiyakuCode, @firstKyosaiKeiyakuCode,
            // @ownBranchCode and others) many times, but every repeat of a name carries the same
            // variable, so each name stands for one value whichever entry gets bound. The same
            // list is also passed to the later delete and filter statements, which therefore see
            // the same names and values.
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@cutoffDateYmd", cutoffDateYmd));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuName", siteKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuName", firstKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuName", receiverKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuName", reporterKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            // @workingYearMonth1 first appears here and @workingYearMonth2 only at the end of this
            // block; every entry for either name holds the value read from the map.
            paramList.Add(new SQLiteParameter("@workingYearMonth1", workingYearMonth1));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@workingYearMonth1", workingYearMonth1));
            paramList.Add(new SQLiteParameter("@workingYearMonth2", workingYearMonth2));

            // The receiver and reporter values are bound again under a second set of names, so
            // statements written with either the upper/own or the receiver/reporter naming find
            // them.
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));

            #endregion

            //一次下請作業者一覧の作成
            Logger log = LogManager.GetCurrentClassLogger();

            // Debug lines bracket each statement with wall-clock timestamps, so the log shows how
            // long each step ran.
            log.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay START AT " + DateTime.Now.ToString());
            // The statement is built from the day-column list and these eight codes; the same
            // codes also go in as values through paramList.
            var sql = WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay(
                columnDisplayList,
                jigyosyoKyosaiKeiyakuCode,
                jigyosyoBranchCode,
                firstKyosaiKeiyakuCode,
                firstBranchCode,
                receiverKyosaiKeiyakuCode,
                receiverBranchCode,
                reporterKyosaiKeiyakuCode,
                reporterBranchCode
                );
            // ret is captured here, before any pruning, and is what the method returns.
            var ret = dbControl.ExecuteQuery(sql, paramList.ToArray());
            log.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay FINISH AT " + DateTime.Now.ToString());

            #region "作成する帳簿ごとに関係のないレコードを削除する処理を行います"

            //作業者一覧かどうかを判定する
            if (formatNumber == "105" || formatNumber == "1051")
            {
                //作業者一覧作成の場合、作業者がいない行の削除
                log.Debug("WorkingHistorySql.GetSqlDeleteNotOwnWorkers START AT " + DateTime.Now.ToString());
                // Only formats "105" and "1051" get rows removed by GetSqlDeleteNotOwnWorkers
                // after creation; every other format keeps all created rows.
                sql = WorkingHistorySql.GetSqlDeleteNotOwnWorkers();
                dbControl.ExecuteQuery(sql, paramList.ToArray());
                log.Debug("WorkingHistorySql.GetSqlDeleteNotOwnWorkers FINISH AT " + DateTime.Now.ToString());
            }

            #endregion

            //一次下請け情報、丸め込み
            if (isFilterFirstCompany == "True")
            {
                log.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany START AT " + DateTime.Now.ToString());
                // Runs only when the flag string equals "True". It comes after the worker
                // deletion, so it works on the rows that survived that step.
                sql = WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany();
                dbControl.ExecuteQuery(sql, paramList.ToArray());
                log.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany FINISH AT " + DateTime.Now.ToString());
            }

            //エラー状態を更新
            log.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus START AT " + DateTime.Now.ToString());
            // The error-status update always runs last and takes no parameters, so it acts on
            // whatever rows the earlier steps left in the table.
            sql = WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus();
            dbControl.ExecuteQuery(sql);
            log.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus FINISH AT " + DateTime.Now.ToString());

            // The count of rows actually left is not this value; callers use the count methods for
            // that.
            return ret;
        }

        /// <summary>
        /// パラメータに指定された条件で作業者一覧を作成する。
        /// (一次テーブルクリアを行わない)
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">Map</param>
        /// <param name="columnDisplayList">作業日表示リスト</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int CreateWorkingHistoryDataForDisplayNoTempClear(DbControl dbControl, HashMap map, List<string> columnDisplayList)
        {
            #region "データ抽出"

            //事業所情報
            var jigyosyoKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // Same flow as CreateWorkingHistoryDataForDisplay except that the temporary table is
            // not cleared first, so each call's rows are added to whatever earlier calls left. The
            // caller must clear the table itself when a fresh start is wanted, and the delete,
            // filter and error-status steps run against the table as it stands, which may already
            // hold rows from earlier calls.
            var jigyosyoBranchCode = map.Get("branch_code");
            var jigyosyoConstructionCode = map.Get("construction_code");

            //受注者情報
            var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = map.Get("first_branch_code");

            //宛先情報
            var receiverKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            var receiverBranchCode = map.Get("upper_branch_code");

            //報告者情報
            var reporterKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            var reporterBranchCode = map.Get("own_branch_code");

            //作業日情報
            var cutoffDateYmd = map.Get("CutoffDateYmd");
            var workingYearMonth1 = map.Get("WorkingYearMonth1");
            var workingYearMonth2 = map.Get("WorkingYearMonth2");

            //名称情報
            var siteKyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            var firstKyosaiKeiyakuName = map.Get("first_kyosai_keiyaku_name");
            var receiverKyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");
            var reporterKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");

            //作成条件
            var formatNumber = map.Get("FormatNumber");


            //一次下請と一次元請け絞り込み
            var isFilterFirstCompany = map.Get("IsFilterFirstCompany");

            //SQLパラメータ作成
            var paramList = new List<SQLiteParameter>();
            // Identical in order and values to the list in CreateWorkingHistoryDataForDisplay;
            // both feed the same SQL builders, so a name change in one list needs the same change
            // in the other.
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@cutoffDateYmd", cutoffDateYmd));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuName", siteKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuName", firstKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuName", receiverKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuName", reporterKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@workingYearMonth1", workingYearMonth1));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@workingYearMonth1", workingYearMonth1));
            paramList.Add(new SQLiteParameter("@workingYearMonth2", workingYearMonth2));

            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));

            #endregion

            //一次下請き作業者一覧の作成
            Logger log = LogManager.GetCurrentClassLogger();

            log.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay START AT " + DateTime.Now.ToString());
            var sql = WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay(
                columnDisplayList,
                jigyosyoKyosaiKeiyakuCode,
                jigyosyoBranchCode,
                firstKyosaiKeiyakuCode,
                firstBranchCode,
                receiverKyosaiKeiyakuCode,
                receiverBranchCode,
                reporterKyosaiKeiyakuCode,
                reporterBranchCode
                );
            // Only the create statement's result is returned, as in the clearing variant.
            var ret = dbControl.ExecuteQuery(sql, paramList.ToArray());
            log.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay FINISH AT " + DateTime.Now.ToString());

            #region "作成する帳簿ごとに関係のないレコードを削除する処理を行います"

            //作業者一覧かどうかを判定する
            if (formatNumber == "105" || formatNumber == "1051")
            {
                //作業者一覧作成の場合、作業者がいない行の削除
                log.Debug("WorkingHistorySql.GetSqlDeleteNotOwnWorkers START AT " + DateTime.Now.ToString());
                sql = WorkingHistorySql.GetSqlDeleteNotOwnWorkers();
                // Same pruning rule as the clearing variant: only formats "105" and "1051" delete
                // rows here.
                dbControl.ExecuteQuery(sql, paramList.ToArray());
                log.Debug("WorkingHistorySql.GetSqlDeleteNotOwnWorkers FINISH AT " + DateTime.Now.ToString());
            }

            #endregion

            //一次下請け情報、丸め込み
            if (isFilterFirstCompany == "True")
            {
                log.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany START AT " + DateTime.Now.ToString());
                // Applied only for the exact string "True", after the worker deletion.
                sql = WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany();
                dbControl.ExecuteQuery(sql, paramList.ToArray());
                log.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany FINISH AT " + DateTime.Now.ToString());
            }

            //エラー状態を更新
            log.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus START AT " + DateTime.Now.ToString());
            // Runs after any pruning and covers the table as it now stands.
            sql = WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus();
            dbControl.ExecuteQuery(sql);
            log.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus FINISH AT " + DateTime.Now.ToString());

            return ret;
        }

        /// <summary>
        /// パラメータに指定された作業者一時テーブルの情報に対して合計計算処理を行った情報を更新する
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static void UpdateWorkingHistoryDataForAddSummaryRecords(DbControl dbControl, HashMap map)
        {
            //UPDATE用SQLリスト
            var sqlQuaryStringList = new List<string>();

            //作業者一覧以外の場合は人数集計を行います
            #region "作業者一覧以外の人数集計"

            //作業者一覧かどうかを判定
            if (map.Get("FormatNumber") != "105" && map.Get("FormatNumber") != "1051")
            {
                //作業者一覧でない場合のみ人数集計する
                sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports01());
            }



            #endregion

            #region "集計項目の更新"


            //毎日のUPDATE
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports02());

            //及び、INT値に保持されている集計用を計算し直す
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports03());
            // Collects the update statements in a fixed order and hands them to ExecuteQueries in
            // one call. Reports01 is placed first only when the format is neither "105" nor
            // "1051", so worker lists skip the head-count step and start at Reports02. The list
            // order is the run order, so where a step sits decides which earlier updates it runs
            // after.
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04A());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04B());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04C());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04D());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04E());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04F());
            
            // Reports05 to Reports08 run after the whole 04 group, 04 through 04F, has been
            // queued.
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports05());
            
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports06());
            
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports07());
            
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports08());

            //シーケンスをリセット
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlDeleteSequencer());

            // The sequence reset is queued between Reports08 and Reports09, so 09 and 10 run after
            // the counter is reset within the same batch; moving it changes which statements see
            // the reset.
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports09());

            // map is consulted only for FormatNumber; none of these statements receives parameters
            // from it.
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports10());

            //SQL一括実行
            dbControl.ExecuteQueries(sqlQuaryStringList);

            #endregion

        }

        /// <summary>
        /// パラメータに指定された作業者一時テーブルの情報に対して合計計算処理を行った情報を更新する
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static void UpdateWorkingHistoryDataForAddSummaryRecordsForRepresentative(DbControl dbControl, HashMap map)
        {
            //UPDATE用SQLリスト
            var sqlQuaryStringList = new List<string>();
             
            //作業者一覧以外の場合は人数集計を行います
            #region "作業者一覧以外の人数集計"

            //作業者一覧かどうかを判定
            if (map.Get("FormatNumber") != "105" && map.Get("FormatNumber") != "1051")
            {
                //作業者一覧でない場合のみ人数集計する
                sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports01());
            }

            #endregion

            #region "集計項目の更新"


            //毎日のUPDATE
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports02ForRepresentative());

            //及び、INT値に保持されている集計用を計算し直す
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports03());
            // Same batch as UpdateWorkingHistoryDataForAddSummaryRecords except that the daily
            // update uses GetSqlUpdateWorkingHistoryForReports02ForRepresentative. The other
            // statements, their order and the format check are the same, so a change to a shared
            // step normally belongs in both methods.
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04A());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04B());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04C());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04D());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04E());
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04F());
            

            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports05());

            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports06());

            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports07());

            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports08());

            //シーケンスをリセット
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlDeleteSequencer());

            // As in the general batch, the sequence reset sits between Reports08 and Reports09 and
            // everything is sent through ExecuteQueries at once.
            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports09());

            sqlQuaryStringList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports10());

            //SQL一括実行
            dbControl.ExecuteQueries(sqlQuaryStringList);

            #endregion

        }

        /// <summary>
        /// データベースの作業者一時テーブルから行数を取得する
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GetCountOfWorkingHistoryDataForDisplay(DbControl dbControl)
        {
            // Returns 0 when the count query gives no rows. Otherwise the first cell of the first
            // row is turned into text and parsed, so a value that is not an integer string makes
            // int.Parse throw; this includes DBNull, whose text is empty.
            var sql = WorkingHistorySql.GetSqlCountOfWorkingHistoryDataForDisplay();
            var select2WkTable = dbControl.QuerySelect(sql);

            // データの存在チェック
            if (select2WkTable.Rows.Count < 1)
            {
                // データが無い場合は0を返す
                return 0;
            }
            else
            {
                // 件数を返す
                return int.Parse(select2WkTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// データベースの作業者一時テーブルから作業者数を取得する
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GetCountOfWorkersForDisplay(DbControl dbControl)
        {
            // Same pattern as GetCountOfWorkingHistoryDataForDisplay but with the worker-count
            // query; CreateTemporaryReportData and its representative variant use it for formats
            // "105" and "1051".
            var sql = WorkingHistorySql.GetSqlCountOfWorkersForDisplay();
            var select2WkTable = dbControl.QuerySelect(sql);

            // データの存在チェック
            if (select2WkTable.Rows.Count < 1)
            {
                // データが無い場合は0を返す
                return 0;
            }
            else
            {
                // 作業者数を返す
                return int.Parse(select2WkTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// データベースの作業者情報から基金加入者数とスタンプ数を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataTable GetCountOfWorkersAndStamps(DbControl dbControl, HashMap map)
        {
            #region "データ抽出"

            //事業所情報
            var jigyosyoKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // Expects a map shaped by MakeHashMapForCreateWorkingHistoryTemporary, because it
            // reads the receiver_*, Reporter* and DetailFilter* keys that only that method writes
            // in this class. It builds a parameter list, lets WorkingHistoryFormSql build a
            // statement whose form depends on the codes and filter modes, and returns the selected
            // table as it comes.
            var jigyosyoBranchCode = map.Get("branch_code");
            var jigyosyoConstructionCode = map.Get("construction_code");

            //受注者情報
            var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = map.Get("first_branch_code");

            //宛先情報
            var receiverKyosaiKeiyakuCode = map.Get("receiver_kyosai_keiyaku_code");
            // With a map from MakeHashMapForCreateWorkingHistoryTemporary these equal the upper_*
            // values.
            var receiverBranchCode = map.Get("receiver_branch_code");

            //報告者情報
            var reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            var reporterBranchCode = map.Get("ReporterBranchCode");

            // The two filter modes are not bound; they go to the SQL builder, which uses them to
            // pick the statement form. Only the filter word is bound, as @filterWord, so with the
            // default empty word the builder still receives mode -1 and combo 0.
            var detailFilterComboMode = map.GetInt("DetailFilterComboMode");
            var detailFilterWordMode = map.GetInt("DetailFilterWordMode");
            var detailFilterWord = map.Get("DetailFilterWord");

            //自社情報
            var ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            // With a map from MakeHashMapForCreateWorkingHistoryTemporary the own_* values equal
            // the Reporter* ones, yet both pairs are bound under separate names.
            var ownBranchCode = map.Get("own_branch_code");

            //SQLパラメータ作成
            #region "パラメータリスト作成"

            var paramList = new List<SQLiteParameter>();
            // Unlike the create methods, each name appears only once in this list.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", jigyosyoKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", jigyosyoBranchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", jigyosyoConstructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@filterWord", detailFilterWord));

            #endregion

            #endregion

            // Receiver codes are bound but not passed to the builder; only the site, first and
            // reporter codes and the two modes shape the statement.
            var sql = WorkingHistoryFormSql.GetSqlWorkingHistoryCountOfWorkersAndStamps(
                jigyosyoKyosaiKeiyakuCode,
                jigyosyoBranchCode,
                firstKyosaiKeiyakuCode,
                firstBranchCode,
                reporterKyosaiKeiyakuCode,
                reporterBranchCode,
                detailFilterComboMode,
                detailFilterWordMode);
            // The DataTable is returned without checks; an empty result is left to the caller.
            var retTable = dbControl.QuerySelect(sql, paramList.ToArray());

            return retTable;
        }

        /// <summary>
        /// 指定の条件から一時テーブルを作成する処理
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <param name="columnDisplayList">out List(Of string)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CreateTemporaryReportData(DbControl dbControl, HashMap map, out List<string> columnDisplayList, bool isSpecialFileSplit = false)
        {

            // Runs the full rebuild for one report: builds the day-column lists, derives the
            // parameter map, clears and recreates the temporary table, applies the summary updates
            // unless isSpecialFileSplit is true, then returns a count. The create step gets
            // columnNameList, which keeps blank slots at fixed day positions, while the caller
            // receives the compacted columnDisplayList through the out parameter.
            var cutoffDay = map.Get("cutoff_date");
            var cutoffDateYmd = map.Get("CutoffDateYmd");
            // report_type decides whether day columns exist at all: only "1" gives non-empty
            // lists, any other value leaves both lists empty.
            var reportType = map.Get("report_type");
            List<string> columnNameList;
            //列情報を作成
            CreateColumnDisplayList(reportType, cutoffDay, cutoffDateYmd, out columnNameList, out columnDisplayList);

            //引数情報を作成
            var sqlPramMap = MakeHashMapForCreateWorkingHistoryTemporary(map);

            //データ一時抽出
            Logger log = NLogger;
            // The parameter map was built without a detail filter map, so its filter keys hold the
            // defaults. The create call's return value is discarded; the result of this method
            // comes from the count queries below.
            log.Debug("CreateWorkingHistoryDataForDisplay START AT " + DateTime.Now.ToString());
            CreateWorkingHistoryDataForDisplay(dbControl, sqlPramMap, columnNameList);
            log.Debug("CreateWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now.ToString());

            //合計情報を追加する
            if (!isSpecialFileSplit)
            {
                // Skipped when isSpecialFileSplit is true, in which case the count below is taken
                // without the summary updates applied.
                log.Debug("UpdateWorkingHistoryDataForAddSummaryRecords START AT " + DateTime.Now.ToString());
                UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, sqlPramMap);
                log.Debug("UpdateWorkingHistoryDataForAddSummaryRecords FINISH AT " + DateTime.Now.ToString());
            }


            //件数を取得
            if (map.Get("FormatNumber") == "105" || map.Get("FormatNumber") == "1051")
            {
                //作業者一覧のときは作業者数を返す
                return GetCountOfWorkersForDisplay(dbControl);
            }
            else
            {
                // Formats "105" and "1051" return the number of workers; any other format returns
                // the table's row count.
                log.Debug("GetCountOfWorkingHistoryDataForDisplay START AT " + DateTime.Now.ToString());
                var count = GetCountOfWorkingHistoryDataForDisplay(dbControl);
                log.Debug("GetCountOfWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now.ToString());
                return count;
            }
        }

        /// <summary>
        /// 指定の条件から一時テーブルを作成する処理(一時テーブルクリアを行わない)
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <param name="columnDisplayList">out List(Of string)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CreateTemporaryReportDataForRepresentativeByBeingSet(
                DbControl dbControl, HashMap map, out List<string> columnDisplayList, bool isConstructionForRepresentative = false)
        {
            // Like CreateTemporaryReportData but built on
            // CreateWorkingHistoryDataForDisplayNoTempClear, so the table is not cleared and
            // repeated calls add to it. Summary updates here run only when
            // isConstructionForRepresentative is true, whereas CreateTemporaryReportData runs them
            // unless its own flag is true.
            var cutoffDay = map.Get("cutoff_date");
            var cutoffDateYmd = map.Get("CutoffDateYmd");
            var reportType = map.Get("report_type");
            List<string> columnNameList;
            //列情報を作成
            CreateColumnDisplayList(reportType, cutoffDay, cutoffDateYmd, out columnNameList, out columnDisplayList);

            //引数情報を作成
            var sqlPramMap = MakeHashMapForCreateWorkingHistoryTemporary(map);

            Logger log = NLogger;

            //データ一時抽出
            log.Debug("CreateWorkingHistoryDataForDisplayNoDelete START AT " + DateTime.Now.ToString());
            // This call's rows join any left by earlier calls, and the count below is taken after
            // that.
            CreateWorkingHistoryDataForDisplayNoTempClear(dbControl, sqlPramMap, columnNameList);
            log.Debug("CreateWorkingHistoryDataForDisplayNoDelete FINISH AT " + DateTime.Now.ToString());

            //請負合計用データ一時抽出
            if (isConstructionForRepresentative)
            {
                //合計情報を追加する
                log.Debug("UpdateWorkingHistoryDataForAddSummaryRecords START AT " + DateTime.Now.ToString());
                // Calls the general summary batch, not
                // UpdateWorkingHistoryDataForAddSummaryRecordsForRepresentative.
                UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, sqlPramMap);
                log.Debug("UpdateWorkingHistoryDataForAddSummaryRecords FINISH AT " + DateTime.Now.ToString());
            }

            //件数を取得
            if (map.Get("FormatNumber") == "105" || map.Get("FormatNumber") == "1051")
            {
                //作業者一覧のときは作業者数を返す
                return GetCountOfWorkersForDisplay(dbControl);
            }
            else
            {
                // Same format rule as CreateTemporaryReportData: the worker count for "105" and
                // "1051", the row count otherwise.
                log.Debug("GetCountOfWorkingHistoryDataForDisplay START AT " + DateTime.Now.ToString());
                var count = GetCountOfWorkingHistoryDataForDisplay(dbControl);
                log.Debug("GetCountOfWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now.ToString());
                return count;
            }
        }

        /// <summary>
        /// TW作業者テーブルの一覧表示情報をバックアップテーブルにコピーする
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <remarks></remarks>
        public void BuckupToTwWorkingHistoryWk2(DbControl dbControl)
        {
            //元に戻す情報を削除
            var sqlDelete = WorkingHistorySql.GetDeleteTwWorkingHistoryWk2();
            // The backup table is emptied before the copy, so after this call it holds only the
            // current contents and never an accumulation of earlier backups.
            dbControl.ExecuteQuery(sqlDelete);

            //元に戻す情報を保存
            var sqlInsert = WorkingHistorySql.GetSqlInsertTwWorkingHistoryWk2FromOriginal();
            dbControl.ExecuteQuery(sqlInsert);
        }

        /// <summary>
        /// TW作業者バックアップテーブルの情報から作業者一覧を作成します
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <remarks></remarks>
        public void RestoreFromTwWorkingHistoryWk2(DbControl dbControl)
        {
            //テンポラール削除
            DeleteWorkingHistoryTemporary(dbControl);

            //バックアップ情報から復元
            var sqlDelete = WorkingHistorySql.GetSqlInsertTwWorkingHistoryFromWk2();
            // Restoring first clears the temporary table and resets its sequence through
            // DeleteWorkingHistoryTemporary, then inserts the rows kept in Wk2. This method does
            // not clear Wk2, so a later restore can repeat the same data.
            dbControl.ExecuteQuery(sqlDelete);
        }

        /// <summary>
        /// TW作業者テーブルの対象作業日の日付をゼロクリアします
        /// </summary>
        /// <param name="dbControl"></param>
        public void UpdateTwWorkingHistoryZeroStampsByDayList(DbControl dbControl, List<int> clearDayList)
        {
            //指定日付を元に作業者のスタンプをクリアする
            var sqlDelete = WorkingHistorySql.GetSqlUpdateTwWorkingHistoryZeroStampsByDayList(clearDayList);
            // The day list goes to the SQL builder and the statement runs with no parameters, so
            // the days reach the database only through the statement text. Stamp totals are not
            // recomputed here; UpdateSummaryStampsTwWorkingHistory does that.
            dbControl.ExecuteQuery(sqlDelete);
        }

        /// <summary>
        /// TW作業者テーブルの集計情報をすべて更新します
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <remarks></remarks>
        public void UpdateSummaryStampsTwWorkingHistory(DbControl dbControl, HashMap map, bool isFirstHalf)
        {
            //スタンプ集計の更新
            var sql = WorkingHistorySql.GetSqlUpdateTwWorkingHistorySummaryStamps();
            // Stamp totals are refreshed first. Then adjustment days are cleared for the first
            // half or applied for the second half, and finally the whole summary batch runs with
            // map, whose FormatNumber decides whether the head-count step is included.
            dbControl.ExecuteQuery(sql);

            //調整日のクリア
            if (isFirstHalf)
            {
                //前半の場合は調整日情報をクリア
                sql = WorkingHistorySql.GetUpdateTwWorkingHistoryClearAdjustmentDays();
                // isFirstHalf true: adjustment-day values are cleared before the summary batch.
                dbControl.ExecuteQuery(sql);
            }
            else
            {
                //後半の場合は調整日情報を更新
                sql = WorkingHistorySql.GetUpdateTwWorkingHistoryApplyAdjustmentDays();
                // isFirstHalf false: adjustment days are applied, again before the summary batch,
                // so the totals include them.
                dbControl.ExecuteQuery(sql);
            }

            // 合計情報を更新する
            UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, map);
        }

        /// <summary>
        /// TW作業者テーブルの集計行を削除
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <remarks></remarks>
        public void DeleteTwWorkingHistorySummaryRows(DbControl dbControl)
        {
            //集計行を削除
            var sql = WorkingHistorySql.GetSqlDeleteTwWorkingHistorySummaryRows();
            // A single statement with no parameters; totals can be rebuilt afterwards through the
            // summary-update methods.
            dbControl.ExecuteQuery(sql);
        }



        /// <summary>
        /// １エントリ情報より、表示する列情報を更新します
        /// </summary>
        /// <param name="reportType">YEENTRY</param>
        /// <param name="cutoffDay">YEENTRY</param>
        /// <param name="columNameList">out List(Of string)</param>
        /// <param name="columnDisplayList">out List(Of string)</param>
        /// <remarks></remarks>
        public void CreateColumnDisplayList(string reportType, string cutoffDay, string cutoffDateYmd, out List<string> columNameList, out List<string> columnDisplayList)
        {
            //返却用列情報
            var retColumNameList = new List<string>();
            // Both out lists start empty and stay empty unless reportType is exactly "1", so
            // callers always receive non-null lists. For "1", the name list keeps 62 fixed slots
            // (31 for the earlier period, 31 for the later one) with blanks where no day applies,
            // and the display list is that list with the blanks removed and then padded.
            var retColumnDisplayList = new List<string>();

            //作業者からTW作業者テーブルの作業日列情報を作成
            if (reportType == "1")
            {
                // cutoffDateYmd and cutoffDay must parse, since DateTime.Parse and int.Parse are
                // used below; otherwise this call throws.
                retColumNameList = CreateColumnDisplayListWithCutoffDate(cutoffDay, cutoffDateYmd);

                //空欄を詰めて表示用の列情報を追加する
                retColumnDisplayList = MoveToDisplayList(retColumNameList);
            }

            //戻り値情報を返します
            columNameList = retColumNameList;
            // Both out parameters are assigned on every path, as C# requires.
            columnDisplayList = retColumnDisplayList;
        }


        #region "作業者一覧用エクセルであるnullのところを詰める処理"

        /// <summary>
        /// Produces exactly 62 strings: indices 0 to 30 for the earlier block and 31 to 61 for the
        /// later one. Slot j in a block holds the two-digit day j+1 when that day is in range and
        /// an empty string otherwise, so a day's position never shifts.
        /// </summary>
        private List<string> CreateColumnDisplayListWithCutoffDate(string cutoffDay, string cutoffDateYmd)
        {
            //締日情報を元に先月度、今月度の文字列を作成する
            var thisCutoffDate = DateTime.Parse(cutoffDateYmd);
            // cutoffDay must be an integer string; "99" is handled as its own case below.
            var cutoffKbn = int.Parse(cutoffDay);
            var previousCutoffDate = new DateTime();
            var followingCutoffDate = new DateTime();
            // Util.GetCutoffDate fills the previous and following cutoff dates from this cutoff
            // date and the cutoff code; only their Day and Month are used below.
            Util.GetCutoffDate(thisCutoffDate, cutoffKbn, out previousCutoffDate, out followingCutoffDate);

            // Default range for the earlier block: from the previous cutoff's day to the last day
            // of that month.
            var startYmd = previousCutoffDate.Day;

            //月の最後の日
            var lastPreviousMonthDay = Util.GetEndOfMonth(previousCutoffDate);

            // 終了日の取得
            var endYmd = lastPreviousMonthDay.Day;

            // result is the last day shown in the later block. For cutoffDay "99" neither branch
            // below runs, so result stays 0 and the later block is all blank, while the earlier
            // block keeps its default range.
            var result = 0;

            // When cutoffDay is not "99" and both cutoff dates fall in the same month, the earlier
            // block is emptied and the later block covers day 1 to the following cutoff's day.
            if (cutoffDay != "99" && previousCutoffDate.Month == followingCutoffDate.Month)
            {
                // With startYmd 62 the test (startYmd - 1) <= j never holds for j up to 30, so
                // every earlier slot is blank.
                startYmd = 62;
                endYmd = 62;
                result = followingCutoffDate.Day;
            }
            else if (cutoffDay != "99" && previousCutoffDate.Month != followingCutoffDate.Month)
            {
                // Recomputes the same end-of-month day already set above; in this branch only
                // result takes a new value.
                lastPreviousMonthDay = Util.GetEndOfMonth(previousCutoffDate);
                endYmd = lastPreviousMonthDay.Day;
                result = followingCutoffDate.Day;
            }

            var columnList = new List<string>();
            //先月度の普通の入力欄
            var j = 0;
            // Both loops run exactly 31 times, so the list length is 62 whatever the dates.
            while (j < 31)
            {
                var dayNumberString = "";

                // Worked example: if previousCutoffDate is the 21st of a 30-day month, startYmd is
                // 21 and endYmd 30, so j = 20 to 29 give "21" to "30" while j = 0 to 19 and j = 30
                // stay blank.
                if ((startYmd - 1) <= j && j < endYmd)
                {
                    //数値はゼロ埋め2桁
                    dayNumberString = string.Format("{0:D2}", j + 1);
                }

                columnList.Add(dayNumberString);
                j = j + 1;
            }

            //今月度の普通の入力欄
            j = 0;
            while (j < 31)
            {
                var dayNumberString = "";

                // Continuing the example: if followingCutoffDate.Day is 20, j = 0 to 19 give "01"
                // to "20" and j = 20 to 30 are blank.
                if (j < result)
                {
                    //数値はゼロ埋め2桁
                    dayNumberString = string.Format("{0:D2}", j + 1);
                }

                columnList.Add(dayNumberString);
                j = j + 1;
            }

            // This 62-entry list is what the caller passes on as columnNameList to the create SQL
            // builder.
            return columnList;
        }


        /// <summary>
        /// Keeps non-empty entries in their original order and pads with empty strings up to 31.
        /// With the example above, 10 earlier days plus 20 later days give 30 entries, and one
        /// blank is added. If more than 31 entries are non-empty, none is removed and the list is
        /// returned longer than 31.
        /// </summary>
        private List<string> MoveToDisplayList(List<string> columnNameList)
        {
            //空欄でない列だけ作成し設定
            var addList = new List<string>();
            foreach (var meisai in columnNameList)
            {
                if (meisai != "")
                {
                    addList.Add(meisai);
                }
            }
            //その後、足りない分を穴埋めし31件にする
            var i = addList.Count;
            // The loop starts at the current count, so when 31 or more entries already exist it
            // adds nothing.
            while (i < 31)
            {
                addList.Add("");
                i = i + 1;
            }

            // Non-empty days come first in date order and padding sits at the end, unlike
            // columnNameList, where blanks stay in their day positions.
            return addList;
        }

        #endregion


        #endregion
    }
}
