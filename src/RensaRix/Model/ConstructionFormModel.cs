/*
 * Reads and writes SQLite rows for a construction record, its tree of affiliation codes and its
 * working history. Each method pulls values out of a HashMap by string key and binds them as named
 * SQLiteParameters. It then runs SQL from ConstructionFormSql, CommonSql or WorkingHistoryFormSql
 * through the DbControl passed in. SaveRecord chooses between insert and update, and the private
 * writers share one parameter builder so they bind the same names. GetMapListForUpdateTotalStamps
 * sums per-day stamp columns over a cutoff period that may span two months, and returns maps whose
 * keys UpdateTotalStamps reads back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using SqliteController;
using System.Data.SQLite;
using BrisaTra;

namespace RensaRix.Model
{
    /// <summary>
    /// 工事帳簿情報クラス
    /// </summary>
    public class ConstructionFormModel : BaseModel
    {
        /// <summary>
        /// Obtained once per model instance from CurrentCondition.GetInstance(). Only
        /// InsertWorkingHistoryMonthlyByBeforeMonth reads it, taking UserName as both the
        /// registering and the updating user of the history row it inserts.
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        public HashMap Map { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConstructionFormModel()
        {
            // Gives each new instance its own empty HashMap, so Map is non-null right after
            // construction.
            Map = new HashMap();
        }

        #region 共通の処理

        /// <summary>
        /// 「工事」テーブルのデータを登録する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <param name="mode">ダウンロードモード[1:ダウンロード、2:インポート]</param>
        /// <returns>true:登録成功、false:処理を中断</returns>
        public bool SaveRecord(DbControl dbControl, HashMap map, Int32 mode)
        {
            // 工事データから指定した工期改訂番号のデータを取得する
            var dt = GetConstructionDataOne(dbControl, map);

            // インポートの処理で、取得した指定した工期改訂番号のデータが存在する場合
            if ((mode == 2) && 0 < dt.Rows.Count) {
                // 中断
                return false;
            }

            // 工期改訂番号のデータが存在しない場合
            if (dt.Rows.Count == 0) {

                // 工事情報を登録する
                if (InsertRecord(dbControl, map) != 1) {

                    // Reached when no row for the key was found and the insert did not report
                    // exactly 1. The exception carries the failure to the caller, so a false
                    // return from SaveRecord only ever means an import (mode 2) met an existing
                    // row. Any mode other than 2, including 1, goes on to insert or update.
                    throw new Exception("Error insert tm_company.");
                }

            } else {
                // 工事情報を更新する
                if (UpdateRecord(dbControl, map) != 1) {

                    // An existing row is updated in any mode other than 2. After a successful
                    // update, an electronic_application_status of exactly "N" (a case-sensitive
                    // string comparison) also runs DeleteWorkingHistoryDifference with the full
                    // GetSqlParameters list. A fresh insert never runs that delete.
                    throw new Exception("Error update tm_company.");
                }

                // 電子申請状態が"N"の場合
                if (map.Get("electronic_application_status") == "N") {
                    // 稼動情報（差分管理用）、過去時間外作業届から登録者と同じ登録元環境の当該データを削除する
                    DeleteWorkingHistoryDifference(dbControl, map);
                }
            }

            // 中断せず終了
            return true;
        }

        /// <summary>
        /// 工事工程ツリーテーブルに新規の工事工程ツリーデータを追加する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事工程ツリー情報</param>
        /// <returns>SQL実行結果</returns>
        public int InsertConstructionTree(DbControl dbControl, HashMap map)
        {
            // SQLパラメータに設定する値を取得
            var kyosai_keiyaku_code = map.Get("kyosai_keiyaku_code");
            // Every value is looked up by its exact string key, so the snake_case keys and the
            // upper-case CREATED_* keys must be spelled the way the caller filled the map.
            var branch_code = map.Get("branch_code");
            var construction_code = map.Get("construction_code");
            var first_kyosai_keiyaku_code = map.Get("first_kyosai_keiyaku_code");
            var first_branch_code = map.Get("first_branch_code");
            var upper_kyosai_keiyaku_code = map.Get("upper_kyosai_keiyaku_code");
            var upper_branch_code = map.Get("upper_branch_code");
            var own_kyosai_keiyaku_code = map.Get("own_kyosai_keiyaku_code");
            var own_branch_code = map.Get("own_branch_code");
            var first_kyosai_keiyaku_name = map.Get("first_kyosai_keiyaku_name");
            var upper_kyosai_keiyaku_name = map.Get("upper_kyosai_keiyaku_name");
            var own_kyosai_keiyaku_name = map.Get("own_kyosai_keiyaku_name");
            var remarks_to_receptor = map.Get("remarks_to_receptor");
            var reference_number_01 = map.Get("reference_number_01");
            var reference_number_02 = map.Get("reference_number_02");
            var reference_number_03 = map.Get("reference_number_03");
            var additional_text_01 = map.Get("additional_text_01");
            var additional_text_02 = map.Get("additional_text_02");
            var additional_text_03 = map.Get("additional_text_03");
            var CREATED_KYOSAI_KEIYAKU_CODE = map.Get("CREATED_KYOSAI_KEIYAKU_CODE");
            var CREATED_BRANCH_CODE = map.Get("CREATED_BRANCH_CODE");
            var CREATED_ENVIRONMENT = map.Get("CREATED_ENVIRONMENT");
            var imported_at = map.Get("imported_at");
            var registered_at = map.Get("registered_at");
            var registered_user = map.Get("registered_user");
            var updated_at = map.Get("updated_at");
            var updated_user = map.Get("updated_user");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // These snake_case parameter names must match the placeholders in the SQL from
            // GetSqlInsertConstructionTree. The three key codes plus the first, upper and own code
            // pairs are the same nine values that IsConstructionTreeExists binds.
            parameters.Add(new SQLiteParameter("@kyosai_keiyaku_code", kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@branch_code", branch_code));
            parameters.Add(new SQLiteParameter("@construction_code", construction_code));
            parameters.Add(new SQLiteParameter("@first_kyosai_keiyaku_code", first_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@first_branch_code", first_branch_code));
            parameters.Add(new SQLiteParameter("@upper_kyosai_keiyaku_code", upper_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@upper_branch_code", upper_branch_code));
            parameters.Add(new SQLiteParameter("@own_kyosai_keiyaku_code", own_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@own_branch_code", own_branch_code));
            parameters.Add(new SQLiteParameter("@first_kyosai_keiyaku_name", first_kyosai_keiyaku_name));
            parameters.Add(new SQLiteParameter("@upper_kyosai_keiyaku_name", upper_kyosai_keiyaku_name));
            parameters.Add(new SQLiteParameter("@own_kyosai_keiyaku_name", own_kyosai_keiyaku_name));
            parameters.Add(new SQLiteParameter("@remarks_to_receptor", remarks_to_receptor));
            parameters.Add(new SQLiteParameter("@reference_number_01", ""));
            parameters.Add(new SQLiteParameter("@reference_number_02", ""));
            parameters.Add(new SQLiteParameter("@reference_number_03", ""));
            parameters.Add(new SQLiteParameter("@additional_text_01", ""));
            parameters.Add(new SQLiteParameter("@additional_text_02", ""));
            parameters.Add(new SQLiteParameter("@additional_text_03", ""));
            // The CREATED_* values are read under upper-case map keys but bound under lower-case
            // parameter names. Map keys and parameter names are independent strings, so renaming
            // one side does not rename the other.
            parameters.Add(new SQLiteParameter("@created_kyosai_keiyaku_code", CREATED_KYOSAI_KEIYAKU_CODE));
            parameters.Add(new SQLiteParameter("@created_branch_code", CREATED_BRANCH_CODE));
            parameters.Add(new SQLiteParameter("@created_environment", CREATED_ENVIRONMENT));
            // Timestamps and user names are bound exactly as the map holds them. No current time
            // or current user is filled in here, unlike InsertWorkingHistoryMonthlyByBeforeMonth,
            // which takes the user from CurrentCondition.
            parameters.Add(new SQLiteParameter("@imported_at", imported_at));
            parameters.Add(new SQLiteParameter("@registered_at", registered_at));
            parameters.Add(new SQLiteParameter("@registered_user", registered_user));
            parameters.Add(new SQLiteParameter("@updated_at", updated_at));
            parameters.Add(new SQLiteParameter("@updated_user", updated_user));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlInsertConstructionTree();

            // SQLを実行して結果を返却
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }

        /// <summary>
        /// 工事工程ツリーテーブルの既存の工事工程ツリーデータを更新する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事工程ツリー情報</param>
        /// <returns>SQL実行結果</returns>
        public int UpdateConstructionTree(DbControl dbControl, HashMap map)
        {
            // SQLパラメータに設定する値を取得
            var key_kyosai_keiyaku_code = map.Get("kyosai_keiyaku_code");
            // The three key values are held under key_ names to keep them apart from the values
            // being written.
            var key_branch_code = map.Get("branch_code");
            var key_construction_code = map.Get("construction_code");
            var first_kyosai_keiyaku_code = map.Get("first_kyosai_keiyaku_code");
            var first_branch_code = map.Get("first_branch_code");
            var first_kyosai_keiyaku_name = map.Get("first_kyosai_keiyaku_name");
            var upper_kyosai_keiyaku_code = map.Get("upper_kyosai_keiyaku_code");
            var upper_branch_code = map.Get("upper_branch_code");
            var upper_kyosai_keiyaku_name = map.Get("upper_kyosai_keiyaku_name");
            var own_kyosai_keiyaku_code = map.Get("own_kyosai_keiyaku_code");
            var own_branch_code = map.Get("own_branch_code");
            var own_kyosai_keiyaku_name = map.Get("own_kyosai_keiyaku_name");
            var CREATED_KYOSAI_KEIYAKU_CODE = map.Get("CREATED_KYOSAI_KEIYAKU_CODE");
            var CREATED_BRANCH_CODE = map.Get("CREATED_BRANCH_CODE");
            var registered_at = map.Get("registered_at");
            var updated_at = map.Get("updated_at");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@first_kyosai_keiyaku_code", first_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@first_branch_code", first_branch_code));
            parameters.Add(new SQLiteParameter("@upper_kyosai_keiyaku_code", upper_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@upper_branch_code", upper_branch_code));
            parameters.Add(new SQLiteParameter("@own_kyosai_keiyaku_code", own_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@own_branch_code", own_branch_code));
            parameters.Add(new SQLiteParameter("@own_kyosai_keiyaku_name", own_kyosai_keiyaku_name));
            // The key codes are bound under the same parameter names and read from the same map
            // keys as in InsertConstructionTree. A map that was used to insert a tree row can
            // therefore be passed unchanged to update it.
            parameters.Add(new SQLiteParameter("@kyosai_keiyaku_code", key_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@branch_code", key_branch_code));
            // The result of ExecuteQueryOne is returned without any check. Unlike SaveRecord, this
            // method leaves it to the caller to decide what a value other than 1 means.
            parameters.Add(new SQLiteParameter("@construction_code", key_construction_code));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlUpdateConstructionTree();

            // SQLを実行して結果を返却
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }

        /// <summary>
        /// 工事工程ツリーテーブルに同一キーの工事工程ツリーデータが存在するか確認する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事工程ツリー情報</param>
        /// <returns>存在確認結果[true:存在する、false：存在しない]</returns>
        public bool IsConstructionTreeExists(DbControl dbControl, HashMap map)
        {
            // SQLパラメータに設定する値を取得
            var kyosai_keiyaku_code = map.Get("kyosai_keiyaku_code");
            var branch_code = map.Get("branch_code");
            var construction_code = map.Get("construction_code");
            var first_kyosai_keiyaku_code = map.Get("first_kyosai_keiyaku_code");
            var first_branch_code = map.Get("first_branch_code");
            var upper_kyosai_keiyaku_code = map.Get("upper_kyosai_keiyaku_code");
            var upper_branch_code = map.Get("upper_branch_code");
            var own_kyosai_keiyaku_code = map.Get("own_kyosai_keiyaku_code");
            var own_branch_code = map.Get("own_branch_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // All nine values are bound. The result is true once the query returns one or more
            // rows; the row contents are never examined.
            parameters.Add(new SQLiteParameter("@kyosai_keiyaku_code", kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@branch_code", branch_code));
            parameters.Add(new SQLiteParameter("@construction_code", construction_code));
            parameters.Add(new SQLiteParameter("@first_kyosai_keiyaku_code", first_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@first_branch_code", first_branch_code));
            parameters.Add(new SQLiteParameter("@upper_kyosai_keiyaku_code", upper_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@upper_branch_code", upper_branch_code));
            parameters.Add(new SQLiteParameter("@own_kyosai_keiyaku_code", own_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@own_branch_code", own_branch_code));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlConstructionTreeExists();

            // SQLを実行して結果を返却
            return dbControl.QuerySelect(sql, parameters.ToArray()).Rows.Count > 0;
        }

        /// <summary>
        /// 工事明細テーブルから元請事業所情報を取得する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <returns>SQL実行結果</returns>
        public DataTable SearchReporterBranchBusiness(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // These parameter names are camelCase (@kyosaiKeiyakuCode and so on), unlike the
            // snake_case names of the tree methods. The SQL from GetSqlSelectReporterBranchBusines
            // must use the same spelling.
            var branchCode = map.Get("branch_code");
            var branchBusinessCode = map.Get("branch_business_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            // The third key here is branch_business_code, where SearchConstructionBranchBusiness
            // uses construction_code. The DataTable is returned as QuerySelect gives it and may
            // have no rows.
            parameters.Add(new SQLiteParameter("@branchBusinessCode", branchBusinessCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlSelectReporterBranchBusines();

            // SQLを実行して結果を返却
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 工事明細テーブルから工事事業所情報を取得する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <returns>SQL実行結果</returns>
        public DataTable SearchConstructionBranchBusiness(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // The three construction keys are bound, and the resulting DataTable is passed back
            // without inspection.
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlSelectConstructionBranchBusines();

            // SQLを実行して結果を返却
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 複数工事一括集計の存在を確認する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <returns>true: 複数工事一括集計が存在する, false: 一括集計が存在しない</returns>
        public bool IsMultipleConstructionAggregationExists(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Any returned row counts as existing, so one row and many rows both give true; only
            // an empty result gives false.
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlMultipleConstructionAggregationExists();

            // SQLを実行して結果を返却
            var resultDt = dbControl.QuerySelect(sql, parameters.ToArray());
            return 0 < resultDt.Rows.Count;
        }

        /// <summary>
        /// 稼働履歴テーブルにデータが存在する場合は「true」、存在しない場合は「false」を返す
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <returns>true: 稼働履歴テーブルにデータが存在する, false: 存在しない</returns>
        public bool IsWorkingHistoryExists(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // Same three-key lookup and row-count test as IsMultipleConstructionAggregationExists;
            // only the SQL from GetSqlWorkingHistoryExists differs.
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlWorkingHistoryExists();

            // SQLを実行して結果を返却
            var resultDt = dbControl.QuerySelect(sql, parameters.ToArray());
            return 0 < resultDt.Rows.Count;
        }

        /// <summary>
        /// 稼働履歴テーブルのデータの他月調整と合計を更新する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        public void UpdateWorkingHistoryMonthlyAdjustmentAndTotal(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // The value returned by ExecuteQuery is discarded, so the caller gets no count of the
            // history rows this update changed.
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlUpdateWorkingHistoryMonthlyAdjustmentAndTotal();

            // SQLを実行
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 稼働履歴テーブルの稼働年月締日を更新する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <param name="beforeCutoffDate">変更前の稼働年月締日</param>
        /// <param name="afterCutoffDate">変更後の稼働年月締日</param>
        public void UpdateWorkingYearMonthCutoffDate(DbControl dbControl, HashMap map, string beforeCutoffDate, string afterCutoffDate)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
            // Both cutoff values are bound as plain strings, without parsing or format checks. Any
            // conversion to the form the SQL compares against has to happen before the call.
            parameters.Add(new SQLiteParameter("@beforeCutoffDate", beforeCutoffDate));
            parameters.Add(new SQLiteParameter("@afterCutoffDate", afterCutoffDate));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlUpdateWorkingYearMonthCutoffDate();

            // SQLを実行
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 総印紙数を更新するための工事、所属、作業者別で稼働履歴を集計して更新用マップで返す
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <param name="cutoffDay">稼働年月締日</param>
        /// <param name="cutoffDateYmd">締日（年月日）</param>
        /// <returns>更新用マップの一覧</returns>
        public List<HashMap> GetMapListForUpdateTotalStamps(DbControl dbControl, HashMap map, string cutoffDay, string cutoffDateYmd)
        {
            // 締日（年月日）を日付に変換
            DateTime cutoffDate = DateTime.Parse(Util.FormatDateTimeStringChanger(cutoffDateYmd, true));
            // 締日を数値に変換
            int cutoffDayInt = int.Parse(cutoffDay);

            // 締日から期間の開始日と終了日を取得
            DateTime start;
            DateTime end;
            // Before this point, cutoffDateYmd passes through Util.FormatDateTimeStringChanger and
            // then DateTime.Parse, and cutoffDay passes through int.Parse. Either parse throws
            // FormatException on text it cannot read, so a bad cutoff stops the method before any
            // query runs. From here on, start and end are treated as the first and last days of
            // the period.
            Util.GetCutoffDate(cutoffDate, cutoffDayInt, out start, out end);

            // 稼働履歴の開始日を抽出
            int start_idx = start.Day;

            // 稼働履歴の終了日を抽出
            DateTime endOfMonth = Util.GetEndOfMonth(start);
            // By default the start-month columns run from start.Day to the last day of start's
            // month. For example, a start on day 21 of a 31-day month gives columns 21 through 31.
            int end_idx = endOfMonth.Day;
            
            // 稼働年月締日の「その他」を選択した場合
            int end_day = 0;
            // Three cases follow. With cutoffDay "99" both branches are skipped and end_day stays
            // 0, so only start's month, from start.Day to its end, is read. Any other cutoffDay
            // with start and end in the same month moves the whole range to the end-month query.
            // With start and end in different months, the sum is split across both months.
            if (cutoffDay != "99" && start.Month == end.Month)
            {
                // With start_idx at 62, start_idx - 1 (61) exceeds every loop day from 0 to 30, so
                // start_list stays empty. end_list becomes 01 through end.Day; a period ending on
                // day 30 reads date_01 to date_30 of end's month. Start-month rows still produce
                // maps, but they add 0.
                start_idx = 62;
                end_idx = 62;
                end_day = end.Day;
            }
            else if (cutoffDay != "99" && start.Month != end.Month)
            {
                // This yields the same end-of-month value as before, so start_list still runs from
                // start.Day to the end of start's month, and end_list covers 01 through end.Day of
                // end's month. For example, from day 21 to day 20 of the next month gives 21–31
                // (11 columns in a 31-day month) and 01–20 (20 columns).
                endOfMonth = Util.GetEndOfMonth(start);
                end_idx = endOfMonth.Day;
                end_day = end.Day;
            }

            // Builds two-digit day suffixes for the history table's date_NN columns. Days outside
            // start_idx..end_idx leave col empty and are dropped, so the list is in order and has
            // no gaps.
            List<string> start_list = new List<string>();
            for (int day = 0; day < 31; day++)
            {
                string col = "";

                // 開始日と終了日の間の場合
                if (start_idx - 1 <= day && day < end_idx)
                {
                    // day is zero-based, so day 0 becomes "01" and day 30 becomes "31". The D2
                    // format keeps the leading zero that the column names need.
                    col = string.Format("{0:D2}", day + 1);
                }

                if (!string.IsNullOrEmpty(col))
                {
                    start_list.Add(col);
                }
            }

            // end_list always starts at "01" and stops at end_day, so it is empty whenever end_day
            // is 0, which is the "99" case. End-month rows then still produce maps, but SumDays
            // over an empty list adds 0.
            List<string> end_list = new List<string>();
            for (int day = 0; day < 31; day++)
            {
                string col = "";

                // 開始日と月初の間の場合
                if (day < end_day)
                {
                    col = string.Format("{0:D2}", day + 1);
                }

                if (!string.IsNullOrEmpty(col))
                {
                    end_list.Add(col);
                }
            }

            // マップから必要な値を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // The same three construction keys filter both queries; only the working year-month
            // and the list of day columns differ between them.
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");
            // SQLパラメータの設定
            // 開始日の変更後を算出
            var workingYearMonth = Util.FormatDateTimeFromDateTime(start).Substring(0, 7).Replace("/", "");
            // workingYearMonth is made from the first seven characters of the formatted start date
            // with the slashes removed, so a value formatted yyyy/MM/dd yields yyyyMM. This relies
            // on Util.FormatDateTimeFromDateTime putting year and month first.
            List<SQLiteParameter> parameterStar = new List<SQLiteParameter>();
            parameterStar.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameterStar.Add(new SQLiteParameter("@branchCode", branchCode));
            parameterStar.Add(new SQLiteParameter("@constructionCode", constructionCode));
            parameterStar.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));

            // SQLを取得
            var sqlStar = ConstructionFormSql.GetSqlWorkingHistory(start_list);

            // SQLを実行して結果を返却
            var resultStart = dbControl.QuerySelect(sqlStar, parameterStar.ToArray());

            // 終了日の変更後を算出
            var workingYearMonthChange = Util.FormatDateTimeFromDateTime(end).Substring(0, 7).Replace("/", "");
            List<SQLiteParameter> parameterChange = new List<SQLiteParameter>();
            parameterChange.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameterChange.Add(new SQLiteParameter("@branchCode", branchCode));
            parameterChange.Add(new SQLiteParameter("@constructionCode", constructionCode));
            parameterChange.Add(new SQLiteParameter("@workingYearMonth", workingYearMonthChange));

            // SQLを取得
            var sqlChange = ConstructionFormSql.GetSqlWorkingHistory(end_list);

            // SQLを実行して結果を返却
            var resultChange = dbControl.QuerySelect(sqlChange, parameterChange.ToArray());

            // The result holds one map per distinct worker key set across both query results.
            // Start-month rows come first, followed by end-month rows that have no start-month
            // partner.
            List<HashMap> resultMapList = new List<HashMap>();

            // Each start-month row is paired with the end-month row of the same construction,
            // affiliation and worker. End-month rows with no start-month partner follow after the
            // start-month rows, so a worker with rows in only one month is still counted.
            for (int increment = 0; increment < resultStart.Rows.Count + resultChange.Rows.Count; increment++)
            {
                // An end-month row with a start-month partner is already counted with that partner.
                if (resultStart.Rows.Count <= increment && FindWorkerRow(resultStart, resultChange.Rows[increment - resultStart.Rows.Count]) != null)
                {
                    continue;
                }
                // For example, start rows A and B with end rows B and C give four iterations. A
                // gets start days only, B gets start plus its matched end days, end-row B is
                // skipped, and C gets end days only, making three maps. FindWorkerRow returns the
                // first match, so duplicate keys within one result are always paired with the same
                // partner.
                HashMap resultMap = new HashMap();
                // The total starts at zero for each map. It is stored as a string under
                // total_stamps, which UpdateTotalStamps binds as @totalStamps.
                int totalStamps = 0;
                // 工事、所属、作業者別で稼働履歴を集計して更新用マップを作成
                if (increment < resultStart.Rows.Count)
                {
                    // 開始日の変更後を取得
                    DataRow row_start = resultStart.Rows[increment];
                    // The map's keys come from the start-month row, with the reporter columns
                    // stored under the PascalCase keys ReporterKyosaiKeiyakuCode and
                    // ReporterBranchCode.
                    PutWorkerKeys(resultMap, row_start);

                    // 合計を計算
                    totalStamps += SumDays(row_start, start_list);
                }

                // Past the start-month rows, the map and the total come only from an end-month row
                // that has no start-month partner.
                if (resultStart.Rows.Count <= increment)
                {
                    // 終了日の変更後を取得
                    DataRow row_change = resultChange.Rows[increment - resultStart.Rows.Count];
                    // PutWorkerKeys reads fourteen named columns, so both queries must return them
                    // all; a column absent from the row makes the DataRow indexer throw
                    // ArgumentException.
                    PutWorkerKeys(resultMap, row_change);
                
                    // 合計を計算
                    totalStamps += SumDays(row_change, end_list);
                }
                else if (FindWorkerRow(resultChange, resultStart.Rows[increment]) is DataRow row_change)
                {
                    // 合計を計算
                    totalStamps += SumDays(row_change, end_list);
                }

                // 総印紙枚数の更新用のマップを作成
                resultMap.Put("total_stamps", totalStamps.ToString());
                // Each map carries the fourteen key values and total_stamps, but not
                // working_year_month_cutoff_date, which UpdateTotalStamps also reads from its map.
                resultMapList.Add(resultMap);
            }
            // The list is empty when neither query returns rows.
            return resultMapList;
        }

        /// <summary>
        /// 稼働履歴テーブルの総印紙枚数を更新する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">総印紙を算出した情報を含むマップ</param>
        public void UpdateTotalStamps(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");
            var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = map.Get("first_branch_code");
            var upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            var upperBranchCode = map.Get("upper_branch_code");
            var ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            var ownBranchCode = map.Get("own_branch_code");
            var receiverKyosaiKeiyakuCode = map.Get("receiver_kyosai_keiyaku_code");
            var receiverBranchCode = map.Get("receiver_branch_code");
            // The reporter values use the PascalCase keys that PutWorkerKeys writes, while every
            // other key here stays snake_case. A map built elsewhere has to use the same mixed
            // spelling.
            var reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            var reporterBranchCode = map.Get("ReporterBranchCode");
            var workingYearMonthCutoffDate = map.Get("working_year_month_cutoff_date");
            var kyosaiWorkerCode = map.Get("kyosai_worker_code");
            var totalStamps = map.Get("total_stamps");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Sixteen parameters are bound: the fourteen worker key values, the cutoff date and
            // the new total. The value returned by ExecuteQuery is discarded.
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            parameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));
            parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode));
            parameters.Add(new SQLiteParameter("@totalStamps", totalStamps));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlUpdateTotalStamps();

            // SQLを実行して結果を返却
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 稼働履歴テーブルにデータが存在するか確認する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <returns>true:稼働履歴データが存在する、false:存在しない</returns>
        public bool IsConstructionAndWorkerExists(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            // True once the query returns any row; the returned rows are not read.
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlConstructionAndWorkerExists();

            // SQLを実行して結果を返却
            var resultDt = dbControl.QuerySelect(sql, parameters.ToArray());
            return 0 < resultDt.Rows.Count;
        }

        /// <summary>
        /// 工事工程ツリーテーブルにデータが存在するか確認する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事工程ツリー情報を格納したマップ</param>
        /// <returns>true:データが存在する、false:存在しない</returns>
        public bool IsSubcontractorConstructionTreeExists(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            // Same three-key existence pattern, with the SQL from
            // GetSqlSubcontractorConstructionTreeExists; any returned row gives true.
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlSubcontractorConstructionTreeExists();

            // SQLを実行して結果を返却
            var resultDt = dbControl.QuerySelect(sql, parameters.ToArray());
            return 0 < resultDt.Rows.Count;
        }

        /// <summary>
        /// 稼働履歴テーブルから月締日に重複がないかを確認するため月締日の重複削除を取得
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <returns>スタンプの稼働情報の稼働年月締日一覧</returns>
        public List<string> GetWorkingHistoryMonthlyCutOffDateDistinctList(DbControl dbControl, HashMap map)
        {
            // マップから対象情報を取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            // Each result row contributes its working_year_month_cutoff_date through
            // Field<string>. A NULL cell therefore appears as null in the list, and a column that
            // is not a string throws InvalidCastException. The list keeps the query's row order.
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlWorkingHistoryMonthlyCutOffDateDistinct();

            // SQLを実行して結果を返却
            return new List<string>(dbControl.QuerySelect(sql, parameters.ToArray()).AsEnumerable().Select(x => x.Field<string>("working_year_month_cutoff_date")));
        }

        /// <summary>
        /// 前月のデータをもとに、稼働履歴テーブルに新規データを入力する
        /// </summary>
        /// <param name="dbControl">発注者へ送信(POST)するデータを管理しているテーブルのコントローラー</param>
        /// <param name="map">工事情報を格納したマップ</param>
        /// <param name="afterCutoffDateYmd">締め日(年月日)、日部分01</param>
        /// <param name="nextCutoffDateYmd">締め日(年月日)、日部分02</param>
        public void InsertWorkingHistoryMonthlyByBeforeMonth(DbControl dbControl, HashMap map, string afterCutoffDateYmd, string nextCutoffDateYmd)
        {
            // マップから対象情報を取得
            List<SQLiteParameter> parameterNextNumber = new List<SQLiteParameter>();
            // This first list holds the thirteen construction and affiliation keys without
            // kyosai_worker_code, so the worker code plays no part in the row-number lookup.
            parameterNextNumber.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameterNextNumber.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            parameterNextNumber.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            parameterNextNumber.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            parameterNextNumber.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));
            parameterNextNumber.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")));
            parameterNextNumber.Add(new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")));
            parameterNextNumber.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            parameterNextNumber.Add(new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")));
            parameterNextNumber.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")));
            parameterNextNumber.Add(new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")));
            parameterNextNumber.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")));
            parameterNextNumber.Add(new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")));

            // GetNextRowNumberOnMonthly returns the current maximum, or 0 when its query yields no
            // row, so adding 1 gives the next number. A maximum of 3 yields 4, and no rows yields
            // 1.
            int rowNumber = GetNextRowNumberOnMonthly(dbControl, parameterNextNumber.ToArray()) + 1;

            // SQLパラメータの設定
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Built again from the same map rather than reusing the first list, because the insert
            // also needs the worker code, both cutoff dates, the row number and the user names.
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));
            parameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")));
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")));
            parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")));
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")));
            parameters.Add(new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")));
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));
            parameters.Add(new SQLiteParameter("@afterCutoffDateYmd", afterCutoffDateYmd));
            parameters.Add(new SQLiteParameter("@nextCutoffDateYmd", nextCutoffDateYmd));
            parameters.Add(new SQLiteParameter("@rowNumber", rowNumber));
            // Both user parameters come from the shared CurrentCondition instance, not from the
            // map. The mixed names @registeredUser and @updated_user must match the SQL from
            // GetSqlInsertWorkingHistoryMonthlyByBeforeMonth exactly.
            parameters.Add(new SQLiteParameter("@registeredUser", _objCurrentCond.UserName));
            parameters.Add(new SQLiteParameter("@updated_user", _objCurrentCond.UserName));

            // SQLを取得
            var sql = ConstructionFormSql.GetSqlInsertWorkingHistoryMonthlyByBeforeMonth();

            // SQLを実行
            dbControl.ExecuteQuery(sql, parameters.ToArray());
            
        }
        #endregion

        #region アップロードを実行する際の処理

        /// <summary>
        ///「工事」テーブルのデータが存在するか確認する
        ///※アップロードを実行する際の処理
        /// </summary>
        /// <param name="currentDbControl">Aid_PostDataController</param>
        /// <param name="map"></param>
        /// <returns></returns>
        public bool ConfirmRecordExistence(DbControl currentDbControl, HashMap map)
        {
            // 工事情報（既存データ）を取得する
            string constructionCode = map.Get("construction_code");
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");

            // Existence is decided by GetConstructionData, which runs CommonSql's construction
            // search through QuerySelectOne. The rows it returns are only counted, never read.
            DataTable dt = GetConstructionData(currentDbControl, kyosaiKeiyakuCode, branchCode, constructionCode);

            // データが1件以上取得されたら
            if (0 < dt.Rows.Count) {
                // 戻り値:データ有り。
                return true;

            } else {
                // 戻り値:データなし。
                return false;
            }
        }

        /// <summary>
        /// 「工事」テーブルから指定したキーのデータを取得する。
        /// </summary>
        /// <param name="constructionCode"></param>
        /// <returns></returns>
        public DataTable GetConstructionData(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            //SQLパラメータの設定。
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode",kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };

            //SQLの取得
            var sql = CommonSql.GetSqlSearchConstruction();

            // SQLを実行して結果を返す
            return dbControl.QuerySelectOne(sql, parameters.ToArray());
        }

        /// <summary>
        ///  新規データをアップロードする際に、工事略称にあるキーのデータがあるかを確認する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public bool CheckApplicationConstructionCode(DbControl dbControl, HashMap map)
        {
            // 工事情報のデータを取得する
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string applicationConstructionCode = map.Get("application_construction_code");

            // Four values are bound: the three construction keys plus
            // application_construction_code.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode",kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@applicationConstructionCode", applicationConstructionCode)
            };

            //SQLの取得
            var sql = ConstructionFormSql.GetSqlApplicationConstructionCodeExists();

            // SQLを実行して結果を返す
            DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray());

            // True as soon as the query returns any row, whatever the row holds.
            if (0 < dt.Rows.Count) {
                // 戻り値: trueデータが存在すればデータがあるの戻り値 
                return true;

            } else {
                // 戻り値: falseデータがなければその戻り値
                return false;

            }
        }

        /// <summary>
        ///  新規データをアップロードする際に、工事名称にあるキーのデータがあるかを確認する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public bool CheckConstructionCodeExistsInApplicationConstructionCode(DbControl dbControl, HashMap map)
        {
            // 工事情報のデータを取得する
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");

            // Only the three construction keys are bound, without application_construction_code,
            // unlike CheckApplicationConstructionCode. Any returned row gives true.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode",kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };

            //SQLの取得
            var sql = ConstructionFormSql.GetSqlConstructionCodeExistsInApplicationConstructionCode();

            // SQLを実行して結果を返す
            DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray());

            if (0 < dt.Rows.Count) {
                // 戻り値: trueデータが存在すればデータがあるの戻り値 
                return true;

            } else {
                // 戻り値: falseデータがなければその戻り値
                return false;

            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Sums the numeric day columns of the row; empty or non-numeric days count as 0.
        /// </summary>
        private static int SumDays(DataRow row, List<string> dateColumns)
        {
            int sum = 0;
            foreach (var date_col in dateColumns)
            {
                int add_num;
                // Column names are built as date_ plus the suffix, for example date_05.
                // Util.DbNullToStringEmpty turns the cell into text for TryParse. For example,
                // date_01 = "2", date_02 NULL and date_03 = "x" sum to 2. A column absent from the
                // row throws ArgumentException.
                if (int.TryParse(Util.DbNullToStringEmpty(row["date_" + date_col]), out add_num))
                {
                    sum += add_num;
                }
            }
            return sum;
        }

        /// <summary>
        /// Puts the construction, affiliation and worker keys of the row into the map.
        /// </summary>
        private static void PutWorkerKeys(HashMap map, DataRow row)
        {
            map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"]);
            map.Put("branch_code", row["branch_code"]);
            map.Put("construction_code", row["construction_code"]);
            map.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"]);
            map.Put("first_branch_code", row["first_branch_code"]);
            map.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"]);
            map.Put("upper_branch_code", row["upper_branch_code"]);
            map.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"]);
            map.Put("own_branch_code", row["own_branch_code"]);
            map.Put("receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"]);
            map.Put("receiver_branch_code", row["receiver_branch_code"]);
            // The row's reporter_* columns are stored under the PascalCase keys that
            // UpdateTotalStamps and InsertWorkingHistoryMonthlyByBeforeMonth read, so changing
            // either spelling breaks that lookup.
            map.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"]);
            map.Put("ReporterBranchCode", row["reporter_branch_code"]);
            map.Put("kyosai_worker_code", row["kyosai_worker_code"]);
        }

        /// <summary>
        /// Returns the row of the table with the same construction, affiliation and worker, or null.
        /// </summary>
        private static DataRow FindWorkerRow(DataTable table, DataRow row)
        {
            // These fourteen key columns match the set PutWorkerKeys copies, and a pair requires
            // all of them to be equal. Adding a key to one list without the other changes which
            // rows pair up.
            string[] keys = { "kyosai_keiyaku_code", "branch_code", "construction_code",
                "first_kyosai_keiyaku_code", "first_branch_code", "upper_kyosai_keiyaku_code", "upper_branch_code",
                "own_kyosai_keiyaku_code", "own_branch_code", "receiver_kyosai_keiyaku_code", "receiver_branch_code",
                "reporter_kyosai_keiyaku_code", "reporter_branch_code", "kyosai_worker_code" };
            foreach (DataRow candidate in table.Rows)
            {
                bool same = true;
                foreach (var k in keys)
                {
                    // Values are compared as ToString() text, so DBNull and an empty string both
                    // become "" and count as equal. The scan is linear and returns the first
                    // match, so calling it once per row makes the pairing in
                    // GetMapListForUpdateTotalStamps quadratic in the row counts.
                    if (candidate[k].ToString() != row[k].ToString())
                    {
                        same = false;
                        break;
                    }
                }
                if (same)
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// 工事情報のパラメータを取得
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        private List<SQLiteParameter> GetSqlParameters(HashMap map)
        {
            // 画面のコントロールからの情報
            var kyosai_keiyaku_code = map.Get("kyosai_keiyaku_code");
            var branch_code = map.Get("branch_code");
            var construction_code = map.Get("construction_code");
            var kyosai_keiyaku_name = map.Get("kyosai_keiyaku_name");
            var construction_name = map.Get("construction_name");
            var data_type = map.Get("data_type");
            var report_type = map.Get("report_type");
            var business_code = map.Get("business_code");
            var branch_business_code = map.Get("branch_business_code");
            string owner_name = map.Get("owner_name");
            string contractor_name = map.Get("contractor_name");
            string contractor_type = map.Get("contractor_type");
            string construction_starting_date = map.Get("construction_starting_date");
            string construction_completion_date = map.Get("construction_completion_date");
            string cutoff_date = map.Get("cutoff_date");
            string cutoff_date_month_type = map.Get("cutoff_date_month_type");
            string construction_name_alias = map.Get("construction_name_alias");
            string construction_company_name_alias = map.Get("construction_company_name_alias");
            string post_code = map.Get("post_code");
            string prefecture = map.Get("prefecture");
            string address_1 = map.Get("address_1");
            string address_2 = map.Get("address_2");
            string address_3 = map.Get("address_3");
            string tel = map.Get("tel");
            string fax = map.Get("fax");
            string contact_mail_address = map.Get("contact_mail_address");
            string contact_department = map.Get("contact_department");
            string contact_position = map.Get("contact_position");
            string contact_person_name = map.Get("contact_person_name");
            string additional_text_01 = map.Get("additional_text_01");
            string additional_text_02 = map.Get("additional_text_02");
            string additional_text_03 = map.Get("additional_text_03");
            string record_status = map.Get("record_status");
            string construction_status = map.Get("construction_status");
            string electronic_application_status = map.Get("electronic_application_status");
            string site_id = map.Get("site_id");
            string jv_name = map.Get("jv_name");
            string jv_status = map.Get("jv_status");
            string imported_at = map.Get("imported_at");
            // The registering user and the updating user are both read from the USER_NAME key, so
            // the same value is bound to both.
            var registered_user = map.Get("USER_NAME");
            string registered_at = map.Get("registered_at");
            var updated_user = map.Get("USER_NAME");
            string updated_at = map.Get("updated_at");
            string multiple_construction_aggregation_status = map.Get("multiple_construction_aggregation_status");
            string application_construction_code = map.Get("application_construction_code");

            if (registered_user == "")
            {
                registered_user = updated_user;
            }

            // These camelCase parameter names are shared by InsertRecord, UpdateRecord and
            // DeleteWorkingHistoryDifference, each of which passes the whole list to its own SQL.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", branch_code),
                new SQLiteParameter("@constructionCode", construction_code),
                new SQLiteParameter("@kyosaiKeiyakuName", kyosai_keiyaku_name),
                new SQLiteParameter("@constructionName", construction_name),
                new SQLiteParameter("@dataType", data_type),
                new SQLiteParameter("@reportType", report_type),
                new SQLiteParameter("@businessCode", business_code),
                new SQLiteParameter("@ownerName", owner_name),
                new SQLiteParameter("@contractorName", contractor_name),
                new SQLiteParameter("@contractorType", contractor_type),
                new SQLiteParameter("@constructionStartingDate", construction_starting_date),
                new SQLiteParameter("@constructionCompletionDate", construction_completion_date),
                new SQLiteParameter("@cutoffDate", cutoff_date),
                new SQLiteParameter("@cutoffDateMonthType", cutoff_date_month_type),
                new SQLiteParameter("@constructionNameAlias", construction_name_alias),
                new SQLiteParameter("@constructionCompanyNameAlias", construction_company_name_alias),
                new SQLiteParameter("@postCode", post_code),
                new SQLiteParameter("@prefecture", prefecture),
                new SQLiteParameter("@address1", address_1),
                new SQLiteParameter("@address2", address_2),
                new SQLiteParameter("@address3", address_3),
                new SQLiteParameter("@tel", tel),
                new SQLiteParameter("@fax", fax),
                new SQLiteParameter("@contactMailAddress", contact_mail_address),
                new SQLiteParameter("@contactDepartment", contact_department),
                new SQLiteParameter("@contactPosition", contact_position),
                new SQLiteParameter("@contactPersonName", contact_person_name),
                new SQLiteParameter("@additionalText01", additional_text_01),
                new SQLiteParameter("@additionalText02", additional_text_02),
                new SQLiteParameter("@additionalText03", additional_text_03),
                new SQLiteParameter("@recordStatus", record_status),
                new SQLiteParameter("@constructionStatus", construction_status),
                new SQLiteParameter("@electronicApplicationStatus", electronic_application_status),
                new SQLiteParameter("@siteId", site_id),
                new SQLiteParameter("@jvName", jv_name),
                new SQLiteParameter("@jvStatus", jv_status),
                new SQLiteParameter("@importedAt", imported_at),
                new SQLiteParameter("@registeredAt", registered_at),
                new SQLiteParameter("@registeredUser", registered_user),
                new SQLiteParameter("@updatedAt", updated_at),
                new SQLiteParameter("@updatedUser", updated_user),
                new SQLiteParameter("@multipleConstructionAggregationStatus", multiple_construction_aggregation_status),
                new SQLiteParameter("@applicationConstructionCode", application_construction_code)
            };

            // @branchBusinessCode is added only for a non-empty, non-null branch_business_code.
            // UpdateRecord chooses its SQL with the same test, so the two conditions have to stay
            // identical for the SQL and the parameter list to agree. InsertRecord uses a single
            // SQL either way.
            if (!string.IsNullOrEmpty(branch_business_code))
            {
                parameters.Add(new SQLiteParameter("@branchBusinessCode", branch_business_code));
            }

            return parameters;
        }

        /// <summary>
        /// 工事情報を追加する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        private int InsertRecord(DbControl dbControl, HashMap map)
        {
            // パラメータを取得する
            var parameters = GetSqlParameters(map);

            // SQLを取得する
            var sql = ConstructionFormSql.GetSqlInsertConstructionOne();

            // SQL実行
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }

        /// <summary>
        /// 工事情報を更新する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        private int UpdateRecord(DbControl dbControl, HashMap map)
        {
            // パラメータを取得する
            var parameters = GetSqlParameters(map);

            // SQLを取得する
            var branchBusinessCode = map.Get("branch_business_code");
            // Repeats the IsNullOrEmpty test from GetSqlParameters. For example, "" or null calls
            // GetSqlUpdateConstructionOne(false), while "01" calls it with true and the list then
            // holds @branchBusinessCode.
            var branchBusinessCodeExists = false;

            if (!string.IsNullOrEmpty(branchBusinessCode))
            {
                branchBusinessCodeExists = true;
            }

            var sql = ConstructionFormSql.GetSqlUpdateConstructionOne(branchBusinessCodeExists);

            // SQL実行
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }

        /// <summary>
        /// 稼働情報（差分管理用）、過去時間外作業届から登録者と同じ登録元環境の当該データを削除する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        private int DeleteWorkingHistoryDifference(DbControl dbControl, HashMap map)
        {
            // パラメータを取得する
            var parameters = GetSqlParameters(map);

            //SQLを取得する
            var sql = ConstructionFormSql.GetSqlDeleteWorkingHistoryDifference();

            // SQL実行
            return dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 次の月度順を算出する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <returns>次の月度順</returns>
        private int GetNextRowNumberOnMonthly(DbControl dbControl,
                                                   SQLiteParameter[] parameters)
        {
            // Starts at 0, which is returned unchanged when the query yields no row.
            int rowNumber = 0;

            // 現在設定されている月度順の最大値を取得
            var sqlMaxRownumber = WorkingHistoryFormSql.GetSqlMaxRowNumberOnMonthly();
            // The SQL comes from WorkingHistoryFormSql rather than ConstructionFormSql, and it
            // receives the thirteen affiliation parameters built by
            // InsertWorkingHistoryMonthlyByBeforeMonth.
            var dtMaxRownumber = dbControl.QuerySelect(sqlMaxRownumber, parameters);

            if (dtMaxRownumber.Rows.Count == 0)
            {
                return rowNumber;
            }

            // Only the first row's row_number is read, converted with Util.DbNullToZero. The value
            // returned is the current maximum, not the next number, so the caller adds 1.
            rowNumber = Util.DbNullToZero(dtMaxRownumber.Rows[0]["row_number"]);

            return rowNumber;
        }
        #endregion

    }
}
