/*
 * Wraps the SQLite reads and writes for multiple-construction proration: each method binds named
 * SQLiteParameters from HashMap keys or DataRow columns, takes SQL text from
 * MultipleConstructionProrationFormSql and runs it through DbControl. Most methods select rows by
 * the three prorate_origination_* codes. The TM construction, TR monthly-hours, history-insert and
 * construction-lookup methods instead read the plain kyosai_keiyaku_code, branch_code and
 * construction_code keys, so callers must fill the key set each method reads. Both TD save
 * methods, and the restore into the TW destination temp table, delete before inserting, so calling
 * them again replaces rows rather than adding to them. The class has no fields, and all shared
 * state lives in the database.
 */
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Ver2103.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// 複数案件分割データを処理する変更点モデルです。
    /// </summary>
    public class MultipleConstructionProrationFormModel : BaseModel
    {
        /// <summary>
        /// 複数案件分割で使用するテンポラリィテーブルをクリアします。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void DeleteTemps(DbControl dbControl)
        {
            // パラメータ
            var spl = new List<SQLiteParameter>();

            // 削除SQL
            var sqlList = new List<string>();

            // 振替先案件工事情報テンポラリィ
            sqlList.Add(MultipleConstructionProrationFormSql.GetSqlDeleteAllTwDestinationConstructionTemp());
            // 協力会社作業員スタンプ調査状況テンポラリィ
            sqlList.Add(MultipleConstructionProrationFormSql.GetSqlDeletetAllOriginationKyosaiWorkerStamps());
            // 按分結果出力用データ
            sqlList.Add(MultipleConstructionProrationFormSql.GetSqlDeleteAllProrateResult());

            // The three deletes run in list order, one ExecuteQuery call each, against the
            // destination construction temp, the worker stamp survey temp and the proration result
            // tables. No parameters are bound, so none of them can be narrowed to one origination.
            // Nothing here wraps them in a transaction, so if a call throws, the remaining deletes
            // are never reached and the earlier ones have already run. DeleteRowAll,
            // DeleteAllOriginationKyosaiWorkerStamps and DeleteAllProrateResult run the same three
            // SQL getters one at a time.
            foreach (var sql in sqlList)
            {
                // spl is created empty and never filled, so each statement gets a zero-length
                // parameter array, and ToArray builds a fresh empty array on every pass. The
                // single-table clears further down call ExecuteQuery(sql) with no array at all,
                // while this loop passes an empty one. If a parameterised statement were added to
                // sqlList, its parameters would have to be bound here, because the shared list
                // supplies none.
                dbControl.ExecuteQuery(sql, spl.ToArray());
            }
        }

        /// <summary>
        /// WH_作業時間（月次集計結果）テーブルから[作業日数]を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>[作業日数]</returns>
        public int GetTotalDaysFromWhMonthly(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlTotalDaysFromWhMonthly();

            // 該当工事登録データを取得
            DataTable dtResult = dbControl.QuerySelect(sql, spl.ToArray());

            // The three origination codes and the cutoff date are bound, so the value comes from
            // one origination and cutoff. The guard, written as 1 > Rows.Count, is true only for
            // an empty result. This keeps Rows[0] from being indexed when nothing matched, which
            // would otherwise throw. Example: no row for the given codes returns 0. A single row
            // whose first cell holds 18 returns whatever Util.DbNullToZero yields for 18.
            if (1 > dtResult.Rows.Count)
            {
                // The early return means an empty table never reaches Util.DbNullToZero. The int 0
                // here stands for "no matching row", and a caller cannot tell it apart from a row
                // whose value converts to 0.
                return 0;
            }
            else
            {
                // Only the first column of the first row is read, and any further rows or columns
                // the SQL returns are ignored, so the query must reduce to a single value. The raw
                // cell object, which is DBNull when the column value is NULL, goes to
                // Util.DbNullToZero, and its int result is returned as the day count.
                return Util.DbNullToZero(dtResult.Rows[0][0]);
            }
        }

        /// <summary>
        /// WH_作業時間（月次集計結果）テーブルから[作業日数]を取得します。ただし締対象年月を除く条件です。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>[作業日数]</returns>
        public int GetTotalDaysFromWhMonthlyAllSpan(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlTotalDaysFromWhMonthlyAllSpan();

            // 該当工事登録データを取得
            DataTable dtResult = dbControl.QuerySelect(sql, spl.ToArray());

            // This is the same lookup as GetTotalDaysFromWhMonthly, except that only the three
            // origination codes are bound and @workingYearMonthCutoffDate is not. Whatever period
            // the SQL covers, a working_year_month_cutoff_date key in the map has no effect here.
            // An empty result again returns early, before Rows[0] is touched.
            if (1 > dtResult.Rows.Count)
            {
                // Example: an origination triple with no matching rows returns 0 here, as it does
                // from GetTotalDaysFromWhMonthly. Callers comparing the cutoff-bound and unbound
                // totals then see 0 and 0 rather than an exception.
                return 0;
            }
            else
            {
                // As in the cutoff-bound variant, only cell [0][0] is converted. If the SQL
                // returned one row per month, only the first row's value would count, so any
                // summing has to happen inside the SQL.
                return Util.DbNullToZero(dtResult.Rows[0][0]);
            }
        }

        /// <summary>
        /// WH_作業時間（月次集計結果）テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>WH_作業時間（月次集計結果）テーブルの情報</returns>
        public DataTable GetDtWhMonthly(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSelectWhMonthly();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql, spl.ToArray());
        }

        /// <summary>
        /// WH_作業時間（日次明細テーブル）テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>WH_作業時間（日次明細テーブル）テーブルの情報</returns>
        public DataTable GetDtWhDaily(
            DbControl dbControl, HashMap map, List<int> targetDayColumnList, string workingYearMonth)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@workingYearMonth", workingYearMonth)
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlWhDaily(targetDayColumnList);

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql, spl.ToArray());
        }

        /// <summary>
        /// WH_作業時間（月次集計結果）テーブルから[表示調整用の日数（その月の合計業務時間がゼロ場合は０で表示する。その月の合計業務時間が１以上の場合は１日）]の統計結果を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>WH_作業時間（月次集計結果）テーブルから[表示調整用の日数（その月の合計業務時間がゼロ場合は０で表示する。その月の合計業務時間が１以上の場合は１日）]の情報</returns>
        public DataTable GetDtWhMonthlyAdjustmentDays(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlWhMonthlyAdjustmentDays();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql, spl.ToArray());
        }

        /// <summary>
        /// 工事情報（TM工事テーブル）テーブルを更新します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void UpdateTmConstruction(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@siteId", map.Get("site_id")),
                new SQLiteParameter("@siteIdSubNumber", map.Get("site_id_sub_number")),
                new SQLiteParameter("@updatedUser", map.Get("updated_user"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlUpdateTmConstruction();

            // 該当工事登録データを更新
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// 振替元工事情報保持（TD振替元工事情報保持テーブル）テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>TD振替元工事情報保持（TD振替元工事情報保持テーブル）テーブルの情報</returns>
        public DataTable GetDtOriginationConstructionSave(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlCountOriginationConstructionSave();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql, spl.ToArray());
        }

        /// <summary>
        /// 工事按分履歴（TE工事按分履歴テーブル）テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>工事按分履歴（TE工事按分履歴テーブル）テーブルの情報</returns>
        public DataTable GetDtProrateHistory(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSelectProrateHistory();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql, spl.ToArray());
        }

        /// <summary>
        /// 工事作業員別月別作業時間集計結果（TR工事作業員別月別作業時間集計結果テーブル）テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>工事作業員別月別作業時間集計結果（TR工事作業員別月別作業時間集計結果テーブル）テーブルの情報</returns>
        public DataTable GetTrWorkingHistoryMonthly(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSelectWorkingHistoryMonthly();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql, spl.ToArray());
        }

        /// <summary>
        /// 振替元工事情報保持（TD振替元工事情報保持テーブル）テーブルの情報を保存します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void TemporarySavingOriginationConstructionSave(DbControl dbControl, HashMap map)
        {
            {
                //****************************
                // TD振替元工事情報保持を削除する
                //****************************

                // パラメータ
                var spl = new List<SQLiteParameter> {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code"))
                };


                // SQL
                var sql = MultipleConstructionProrationFormSql.GetSqlDeleteOriginationConstructionSave();

                // 該当工事登録データを削除
                dbControl.ExecuteQuery(sql, spl.ToArray());

            }

            //****************************
            // TD振替元工事情報保持にデータを追加する
            //****************************

            // パラメータ
            var spl2 = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@prorateOriginationConstructionName", map.Get("prorate_origination_construction_name")),
                new SQLiteParameter("@siteId", map.Get("site_id")),
                new SQLiteParameter("@totalDays", map.Get("TOTAL_DAYS"))
            };


            // SQL
            var sql2 = MultipleConstructionProrationFormSql.GetSqlInsertOriginationConstructionSave();

            // 該当工事登録データを挿入
            dbControl.ExecuteQuery(sql2, spl2.ToArray());

        }

        /// <summary> 
        /// 振替先工事情報保持（TD振替先工事情報保持テーブル）テーブルの情報を保存します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void TemporarySavingTrDestinationConstructionSaveFromGrid(DbControl dbControl, HashMap map)
        {
            {
                //****************************
                // TD振替先工事情報保持を削除する
                //****************************

                // パラメータ
                var spl = new List<SQLiteParameter> {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code"))
                };

                // SQL
                var sql = MultipleConstructionProrationFormSql.GetSqlDeleteTrDestinationConstructionSave();

                // 該当工事登録データを削除
                dbControl.ExecuteQuery(sql, spl.ToArray());

            }

            //****************************
            // TD振替先工事情報保持にデータを追加する
            //****************************

            foreach (DataRow dr in ((DataView)map.GetObject("DataTableObject1")).Table.Rows)
            {
                // パラメータ
                var spl2 = new List<SQLiteParameter> {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                    new SQLiteParameter("@rowNumber", dr["row_number"]),
                    new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", dr["prorate_destination_kyosai_keiyaku_code"]),
                    new SQLiteParameter("@prorateDestinationBranchCode", dr["prorate_destination_branch_code"]),
                    new SQLiteParameter("@prorateDestinationKyosaiKeiyakuName", dr["prorate_destination_kyosai_keiyaku_name"]),
                    new SQLiteParameter("@prorateDestinationConstructionCode", dr["prorate_destination_construction_code"]),
                    new SQLiteParameter("@prorateDestinationConstructionName", dr["prorate_destination_construction_name"]),
                    new SQLiteParameter("@prorateDestinationApplicationConstructionCode", dr["prorate_destination_application_construction_code"]),
                    new SQLiteParameter("@constructionStartingDate", dr["construction_starting_date"]),
                    new SQLiteParameter("@constructionCompletionDate", dr["construction_completion_date"]),
                    new SQLiteParameter("@prorateRatio", dr["prorate_ratio"]),
                    new SQLiteParameter("@inputProrateStamps", dr["input_prorate_stamps"]),
                    new SQLiteParameter("@displayOrder", dr["display_order"])
                };

                // SQL
                var sql2 = MultipleConstructionProrationFormSql.GetSqlInsertTrDestinationConstructionSaveFromGrid();

                // 該当工事登録データを挿入
                dbControl.ExecuteQuery(sql2, spl2.ToArray());
            }
        }

        /// <summary>
        /// 振替先案件工事情報テンポラリィテーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>振替先案件工事情報テンポラリィテーブルの情報</returns>
        public DataTable GetDtTwDestinationConstructionTemp(DbControl dbControl)
        {
            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSelectTwDestinationConstructionTemp();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 振替先案件工事情報テンポラリィ（TW振替先案件工事情報テンポラリィテーブル）テーブルの情報を復元します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void RestoreFromTemporarySaving(DbControl dbControl, HashMap map)
        {
            //****************************
            // TW振替先案件工事情報テンポラリィをすべて削除する
            //****************************

            {
                // SQL
                var sql = MultipleConstructionProrationFormSql.GetSqlDeleteAllTwDestinationConstructionTemp();

                // 該当工事登録データを削除
                dbControl.ExecuteQuery(sql);
            }

            //****************************
            // TW振替先案件工事情報テンポラリィにデータを追加する
            //****************************

            {
                // パラメータ
                var spl = new List<SQLiteParameter> {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
                };

                // SQL
                var sql = MultipleConstructionProrationFormSql.GetSqlInsertTwDestinationConstructionTempFromSave();

                // 該当工事登録データを挿入
                dbControl.ExecuteQuery(sql, spl.ToArray());
            }
        }

        /// <summary>
        /// テンポラリィを更新します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void UpdateRow(
            DbControl dbControl, HashMap map)
        {
            // The TW destination temp row is identified by six codes: the three origination codes
            // and the three destination codes. row_number and the cutoff date are not bound, so
            // those six codes alone must single out the row. prorate_ratio, input_prorate_stamps
            // and display_order are read as strings, and an empty or missing value is bound as
            // null instead of an empty string, so a cleared grid cell is written as NULL. Example:
            // prorate_ratio "" binds null, and "40" binds "40". The six code values pass through
            // unchanged.
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code")),
                new SQLiteParameter("@prorateRatio", string.IsNullOrEmpty(map.Get("prorate_ratio")) ? null : map.Get("prorate_ratio")),
                new SQLiteParameter("@inputProrateStamps", string.IsNullOrEmpty(map.Get("input_prorate_stamps")) ? null : map.Get("input_prorate_stamps")),
                new SQLiteParameter("@displayOrder", string.IsNullOrEmpty(map.Get("display_order")) ? null : map.Get("display_order")),
            };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlUpdateTwDestinationConstructionTemp();

            // 該当工事登録データを更新
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// テンポラリィに行を追加します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void InsertRow(
            DbControl dbControl, HashMap map)
        {
            // Adds one destination row to the TW temp table from the map. It binds the origination
            // codes, row_number, the destination codes and names, and the construction start and
            // completion dates. Unlike UpdateRow, there is no empty-to-null step here, so blank
            // strings are bound as they come. prorate_ratio, input_prorate_stamps, display_order
            // and the cutoff date are not bound at all. In this class UpdateRow is the method that
            // sets the first three, matching on the same six codes, so an inserted row gets them
            // only from the SQL itself or a later UpdateRow.
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@rowNumber", map.Get("row_number")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuName", map.Get("prorate_destination_kyosai_keiyaku_name")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code")),
                new SQLiteParameter("@prorateDestinationConstructionName", map.Get("prorate_destination_construction_name")),
                new SQLiteParameter("@prorateDestinationApplicationConstructionCode", map.Get("prorate_destination_application_construction_code")),
                new SQLiteParameter("@constructionStartingDate", map.Get("construction_starting_date")),
                new SQLiteParameter("@constructionCompletionDate", map.Get("construction_completion_date")),
            };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlInsertTwDestinationConstructionTemp();

            // 該当工事登録データを挿入
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// テンポラリィから行を削除します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void DeleteRow(
            DbControl dbControl, HashMap map)
        {
            // Removes the TW temp row matched by the same six codes UpdateRow uses, origination
            // plus destination. row_number is not bound, so the delete cannot pick out a row by
            // position. DeleteRowAll and DeleteTemps clear the whole table without any codes.
            // RestoreFromTemporarySaving also clears it and then refills it from saved data in one
            // SQL insert, without going through this per-row path.
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code"))
            };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlDeleteTwDestinationConstructionTemp();

            // 該当工事登録データを削除
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// テンポラリィからすべて削除します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void DeleteRowAll(
            DbControl dbControl)
        {
            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlDeleteAllTwDestinationConstructionTemp();

            // 該当工事登録データを削除
            dbControl.ExecuteQuery(sql);
        }

        /// <summary>
        /// 協力会社作業員スタンプ調査状況テーブルの情報をすべて削除します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void DeleteAllOriginationKyosaiWorkerStamps(
            DbControl dbControl)
        {
            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlDeletetAllOriginationKyosaiWorkerStamps();

            // 該当工事登録データを削除
            dbControl.ExecuteQuery(sql);
        }

        /// <summary>
        /// 協力会社作業員スタンプ調査状況テーブルに行を追加します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void InsertOriginationKyosaiWorkerStamps(
            DbControl dbControl, HashMap map)
        {
            // Binds 29 values for one worker row: a sequence number, and the origination codes.
            // Then five code pairs (first, upper, own, receiver, reporter), each a kyosai keiyaku
            // code plus a branch code. Then the cutoff date, row number, worker code, destination
            // codes, technician id and name fields, two CCUS company ids, two flags, total_stamps
            // and input_type_monthly. Every value is bound as map.Get returns it, with no
            // blank-to-null step. DeleteAllOriginationKyosaiWorkerStamps and DeleteTemps empty
            // this table. GetDtOriginationKyosaiWorkerStamps and its Wk2 variant read it back
            // without parameters.
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@seqNumber", map.Get("seq_number")),
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code")),
                new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@rowNumber", map.Get("row_number")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code")),
                new SQLiteParameter("@technicianId", map.Get("technician_id")),
                new SQLiteParameter("@lastName", map.Get("last_name")),
                new SQLiteParameter("@firstName", map.Get("first_name")),
                new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id")),
                new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id")),
                new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg")),
                new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg")),
                new SQLiteParameter("@totalStamps", map.Get("total_stamps")),
                new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly")),
            };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlInsertOriginationKyosaiWorkerStamps();

            // 該当工事登録データを挿入
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// 協力会社作業員スタンプ調査状況テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>協力会社作業員スタンプ調査状況テーブルの情報</returns>
        public DataTable GetDtOriginationKyosaiWorkerStamps(DbControl dbControl)
        {
            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSelectOriginationKyosaiWorkerStamps();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 協力会社作業員スタンプ調査状況テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        /// <returns>協力会社作業員スタンプ調査状況テーブルの情報</returns>
        public DataTable GetDtOriginationKyosaiWorkerStampsWk2(DbControl dbControl)
        {
            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSelectOriginationKyosaiWorkerStampsWk2();

            // 該当工事登録データを取得
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 按分結果出力用データテーブルの全情報を削除します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void DeleteAllProrateResult(
            DbControl dbControl)
        {
            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlDeleteAllProrateResult();

            // 該当工事登録データを削除
            dbControl.ExecuteQuery(sql);
        }

        /// <summary>
        /// 按分結果出力用データテーブルに行を追加します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void InsertProrateResult(
            DbControl dbControl, HashMap map)
        {
            // Takes the same 29 keys as InsertOriginationKyosaiWorkerStamps, except that
            // prorate_result_stamps replaces total_stamps. A map built for a worker stamp row can
            // therefore be reused once that one key is set; a map holding only total_stamps binds
            // whatever Get returns for the missing key. Values again pass through without any
            // blank-to-null conversion. DeleteAllProrateResult and DeleteTemps are the methods
            // that empty this table, so rows from an earlier run remain unless one of them is
            // called before inserting.
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@seqNumber", map.Get("seq_number")),
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code")),
                new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@rowNumber", map.Get("row_number")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code")),
                new SQLiteParameter("@technicianId", map.Get("technician_id")),
                new SQLiteParameter("@lastName", map.Get("last_name")),
                new SQLiteParameter("@firstName", map.Get("first_name")),
                new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id")),
                new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id")),
                new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg")),
                new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg")),
                new SQLiteParameter("@prorateResultStamps", map.Get("prorate_result_stamps")),
                new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly")),
            };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlInsertProrateResult();

            // 該当工事登録データを挿入
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// 工事按分履歴テーブルに行を追加します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public void InsertProrateHistory(
            DbControl dbControl, HashMap map)
        {
            // Binds the plain kyosai_keiyaku_code, branch_code and construction_code keys.
            // GetDtProrateHistory reads with the prorate_origination_* keys instead, so a caller
            // holding an origination map must copy the codes under the plain names before calling.
            // prorate_type, number_of_times and registered_user are bound as given. Nothing here
            // reads existing history or computes the next number_of_times, so the caller must
            // supply a value that fits the rows already stored for the same codes and cutoff date.
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@prorateType", map.Get("prorate_type")),
                new SQLiteParameter("@numberOfTimes", map.Get("number_of_times")),
                new SQLiteParameter("@registeredUser", map.Get("registered_user")),
            };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlInsertProrateHistory();

            // 該当工事登録データを挿入
            dbControl.ExecuteQuery(sql, spl.ToArray());
        }

        /// <summary>
        /// 工事情報テーブルの情報を取得します。
        /// </summary>
        /// <param name="dbControl">データベースコントロール。SqliteControllerの場合は、独自パラメータバインド方式となります。SQLiteParameterリストでパラメータを設定してください。</param>
        public DataTable GetConstructionDataOneForMultipleConstructionProration(DbControl dbControl, HashMap map)
        {
            // パラメータ
            var spl = new List<SQLiteParameter> {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
             };

            // SQL
            var sql = MultipleConstructionProrationFormSql.GetSqlSearchConstruction();

            // Uses the same three plain code keys as UpdateTmConstruction and
            // GetTrWorkingHistoryMonthly. The other readers call QuerySelect, but this one calls
            // QuerySelectOne and returns its DataTable directly, with no row-count check. Unlike
            // the int readers above, which guard Rows[0] themselves, the caller must handle an
            // empty result before reading the first row.
            return dbControl.QuerySelectOne(sql, spl.ToArray());
        }
    }
}
