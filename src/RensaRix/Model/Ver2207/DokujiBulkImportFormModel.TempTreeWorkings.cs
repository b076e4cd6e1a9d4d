/*
 * Fills temporary SQLite tables from parsed CSV import records, one construction tree line at a
 * time, with that line's working-history records nested under it. InsertTempTreeWorkings walks the
 * tree lines and their workers in list order and sends each statement through the caller's
 * DbControl, using SQL text from BaseCcusBulkImportSql. It picks one of three daily layouts from
 * the worker's cutoff day and IsNotHandlePreviousMonth. For every layout except cutoff "99",
 * MakeParamForWorkingHistoryDairyTempMonthEndOther reads Date01 to Date31 by reflection and shifts
 * them into the date_01 to date_31 columns around the cutoff day. Daily and monthly row numbers
 * are local counters kept by the caller and handed to the helper, and the user name for every row
 * comes from _objCurrentCond.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 独自CSV一括インポート画面モデルクラス
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        /// <summary>
        /// Imports one site row per readable tree line and, for each readable worker under it, one
        /// or two daily attendance rows plus one monthly summary row. The return value is always 0;
        /// failures surface only as rethrown exceptions.
        /// </summary>
        private int InsertTempTreeWorkings(DbControl dbControl, List<DokujiConstructionTreeCsvData> treeList)
        {
            // ret is set once here and never reassigned, so the return value carries no count of
            // rows written; the only counts are the local row counters below.
            int ret = 0;
            // Everything below runs inside this try, including the reflection lookups and
            // int.Parse calls in the helper, so those failures are logged and rethrown the same
            // way as SQL errors.
            try
            {
                // 一時テーブルに現場ツリー情報を登録する、データ件数分繰り返す
                foreach (DokujiConstructionTreeCsvData tree in treeList.Where(p => p.IsNeedImport))
                {
                    // A fresh list is built for every statement, and lstPara is reassigned before
                    // each worker insert as well, so parameters from one statement are never
                    // carried into the next one.
                    List<SQLiteParameter> lstPara = new List<SQLiteParameter>();

                    // SQLパラメータ取得
                    lstPara.Add(new SQLiteParameter("@kyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));
                    lstPara.Add(new SQLiteParameter("@branchCode", tree.ContractorBranchCode));
                    lstPara.Add(new SQLiteParameter("@constructionCode", tree.ConstructionCode));
                    // The first and upper contract codes go through the ForDb getters, while the
                    // own contract code and all branch codes are passed exactly as the properties
                    // hold them.
                    lstPara.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()));
                    lstPara.Add(new SQLiteParameter("@firstBranchCode", tree.FirstBranchCode));
                    lstPara.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()));
                    lstPara.Add(new SQLiteParameter("@upperBranchCode", tree.UpperBranchCode));
                    lstPara.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", tree.OwnKyosaiKeiyakuCode));
                    lstPara.Add(new SQLiteParameter("@ownBranchCode", tree.OwnBranchCode));
                    lstPara.Add(new SQLiteParameter("@firstKyosaiKeiyakuName", tree.FirstKyosaiKeiyakuName));
                    lstPara.Add(new SQLiteParameter("@upperKyosaiKeiyakuName", tree.UpperKyosaiKeiyakuName));
                    lstPara.Add(new SQLiteParameter("@ownKyosaiKeiyakuName", tree.OwnKyosaiKeiyakuName));
                    // These optional columns are written as empty strings, not nulls, so the
                    // temporary row always has a value in them.
                    lstPara.Add(new SQLiteParameter("@remarksToReceptor", string.Empty));
                    lstPara.Add(new SQLiteParameter("@referenceNumber_01", string.Empty));
                    lstPara.Add(new SQLiteParameter("@referenceNumber_02", string.Empty));
                    lstPara.Add(new SQLiteParameter("@referenceNumber_03", string.Empty));
                    lstPara.Add(new SQLiteParameter("@additionalText_01", string.Empty));
                    lstPara.Add(new SQLiteParameter("@additionalText_02", string.Empty));
                    lstPara.Add(new SQLiteParameter("@additionalText_03", string.Empty));
                    // The created-by codes repeat the contractor codes from the same CSV line.
                    lstPara.Add(new SQLiteParameter("@createdKyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));
                    lstPara.Add(new SQLiteParameter("@createdBranchCode", tree.ContractorBranchCode));
                    // The created environment is always an empty string for rows written by this
                    // import.
                    lstPara.Add(new SQLiteParameter("@createdEnvironment", string.Empty));
                    // Registering and updating user are both the current user name, so a freshly
                    // imported row shows the same user in both columns.
                    lstPara.Add(new SQLiteParameter("@registeredUser", this._objCurrentCond.UserName));
                    lstPara.Add(new SQLiteParameter("@updatedUser", this._objCurrentCond.UserName));

                    // One insert runs per tree line. Nothing here checks for duplicates, so
                    // repeated tree lines are passed to the SQL as separate inserts.
                    string sql = BaseCcusBulkImportSql.GetSqlInsertConstructionTreeTemp();
                    // The array is built from the list at the moment of the call; the list is not
                    // touched again for this statement.
                    dbControl.ExecuteQueryOne(sql, lstPara.ToArray());

                    // 就業履歴用カウンタを初期化
                    int rowNumberDaily = 1;
                    int rowNumberMonthly = 1;
                    // Workers are filtered by their own IsNeedImport flag, so a tree line whose
                    // workers are all skipped still gets its tree row but no daily or monthly
                    // rows.
                    foreach (DokujiWorkingHistoryCsvData working in tree.WorkingList.Where(p => p.IsNeedImport))
                    {
                        // A cutoff day of exactly "99" takes the one-row path, copying Date01 to
                        // Date31 straight into date_01 to date_31. Every other value goes through
                        // the cutoff-splitting helper.
                        if (working.ConstructionCutoffDay == "99")
                        {
                            // SQLパラメータ取得
                            lstPara = new List<SQLiteParameter>();
                            // This branch builds the parameters inline instead of calling the
                            // helper and never parses the cutoff day, so a cutoff of "99" reaches
                            // no int.Parse call.
                            lstPara.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                            lstPara.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                            lstPara.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                            lstPara.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
                            lstPara.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
                            lstPara.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
                            lstPara.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
                            lstPara.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                            lstPara.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                            lstPara.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
                            lstPara.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
                            lstPara.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
                            lstPara.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
                            lstPara.Add(new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth));
                            // The current daily counter becomes this row's number, and it is
                            // advanced only after the insert returns.
                            lstPara.Add(new SQLiteParameter("@rowNumber", rowNumberDaily));
                            lstPara.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                            lstPara.Add(new SQLiteParameter("@technicianId", working.TechnicianId));
                            lstPara.Add(new SQLiteParameter("@lastName", working.LastName));
                            lstPara.Add(new SQLiteParameter("@firstName", working.FirstName));
                            // Each date column gets a paired input type derived from the same raw
                            // cell value.
                            lstPara.Add(new SQLiteParameter("@date_01InputType", this.GetInputType(working.Date01)));
                            lstPara.Add(new SQLiteParameter("@date_01", working.Date01));
                            lstPara.Add(new SQLiteParameter("@date_02InputType", this.GetInputType(working.Date02)));
                            lstPara.Add(new SQLiteParameter("@date_02", working.Date02));
                            lstPara.Add(new SQLiteParameter("@date_03InputType", this.GetInputType(working.Date03)));
                            lstPara.Add(new SQLiteParameter("@date_03", working.Date03));
                            lstPara.Add(new SQLiteParameter("@date_04InputType", this.GetInputType(working.Date04)));
                            lstPara.Add(new SQLiteParameter("@date_04", working.Date04));
                            lstPara.Add(new SQLiteParameter("@date_05InputType", this.GetInputType(working.Date05)));
                            lstPara.Add(new SQLiteParameter("@date_05", working.Date05));
                            lstPara.Add(new SQLiteParameter("@date_06InputType", this.GetInputType(working.Date06)));
                            lstPara.Add(new SQLiteParameter("@date_06", working.Date06));
                            lstPara.Add(new SQLiteParameter("@date_07InputType", this.GetInputType(working.Date07)));
                            lstPara.Add(new SQLiteParameter("@date_07", working.Date07));
                            lstPara.Add(new SQLiteParameter("@date_08InputType", this.GetInputType(working.Date08)));
                            lstPara.Add(new SQLiteParameter("@date_08", working.Date08));
                            lstPara.Add(new SQLiteParameter("@date_09InputType", this.GetInputType(working.Date09)));
                            lstPara.Add(new SQLiteParameter("@date_09", working.Date09));
                            lstPara.Add(new SQLiteParameter("@date_10InputType", this.GetInputType(working.Date10)));
                            lstPara.Add(new SQLiteParameter("@date_10", working.Date10));
                            lstPara.Add(new SQLiteParameter("@date_11InputType", this.GetInputType(working.Date11)));
                            lstPara.Add(new SQLiteParameter("@date_11", working.Date11));
                            lstPara.Add(new SQLiteParameter("@date_12InputType", this.GetInputType(working.Date12)));
                            lstPara.Add(new SQLiteParameter("@date_12", working.Date12));
                            lstPara.Add(new SQLiteParameter("@date_13InputType", this.GetInputType(working.Date13)));
                            lstPara.Add(new SQLiteParameter("@date_13", working.Date13));
                            lstPara.Add(new SQLiteParameter("@date_14InputType", this.GetInputType(working.Date14)));
                            lstPara.Add(new SQLiteParameter("@date_14", working.Date14));
                            lstPara.Add(new SQLiteParameter("@date_15InputType", this.GetInputType(working.Date15)));
                            lstPara.Add(new SQLiteParameter("@date_15", working.Date15));
                            lstPara.Add(new SQLiteParameter("@date_16InputType", this.GetInputType(working.Date16)));
                            lstPara.Add(new SQLiteParameter("@date_16", working.Date16));
                            lstPara.Add(new SQLiteParameter("@date_17InputType", this.GetInputType(working.Date17)));
                            lstPara.Add(new SQLiteParameter("@date_17", working.Date17));
                            lstPara.Add(new SQLiteParameter("@date_18InputType", this.GetInputType(working.Date18)));
                            lstPara.Add(new SQLiteParameter("@date_18", working.Date18));
                            lstPara.Add(new SQLiteParameter("@date_19InputType", this.GetInputType(working.Date19)));
                            lstPara.Add(new SQLiteParameter("@date_19", working.Date19));
                            lstPara.Add(new SQLiteParameter("@date_20InputType", this.GetInputType(working.Date20)));
                            lstPara.Add(new SQLiteParameter("@date_20", working.Date20));
                            lstPara.Add(new SQLiteParameter("@date_21InputType", this.GetInputType(working.Date21)));
                            lstPara.Add(new SQLiteParameter("@date_21", working.Date21));
                            lstPara.Add(new SQLiteParameter("@date_22InputType", this.GetInputType(working.Date22)));
                            lstPara.Add(new SQLiteParameter("@date_22", working.Date22));
                            lstPara.Add(new SQLiteParameter("@date_23InputType", this.GetInputType(working.Date23)));
                            lstPara.Add(new SQLiteParameter("@date_23", working.Date23));
                            lstPara.Add(new SQLiteParameter("@date_24InputType", this.GetInputType(working.Date24)));
                            lstPara.Add(new SQLiteParameter("@date_24", working.Date24));
                            lstPara.Add(new SQLiteParameter("@date_25InputType", this.GetInputType(working.Date25)));
                            lstPara.Add(new SQLiteParameter("@date_25", working.Date25));
                            lstPara.Add(new SQLiteParameter("@date_26InputType", this.GetInputType(working.Date26)));
                            lstPara.Add(new SQLiteParameter("@date_26", working.Date26));
                            lstPara.Add(new SQLiteParameter("@date_27InputType", this.GetInputType(working.Date27)));
                            lstPara.Add(new SQLiteParameter("@date_27", working.Date27));
                            lstPara.Add(new SQLiteParameter("@date_28InputType", this.GetInputType(working.Date28)));
                            lstPara.Add(new SQLiteParameter("@date_28", working.Date28));
                            lstPara.Add(new SQLiteParameter("@date_29InputType", this.GetInputType(working.Date29)));
                            lstPara.Add(new SQLiteParameter("@date_29", working.Date29));
                            lstPara.Add(new SQLiteParameter("@date_30InputType", this.GetInputType(working.Date30)));
                            lstPara.Add(new SQLiteParameter("@date_30", working.Date30));
                            lstPara.Add(new SQLiteParameter("@date_31InputType", this.GetInputType(working.Date31)));
                            lstPara.Add(new SQLiteParameter("@date_31", working.Date31));
                            // These 5 parameters, the 19 key parameters above and the 62 date
                            // parameters make 86 in all. The helper binds the same names, so both
                            // paths feed one daily insert statement.
                            lstPara.Add(new SQLiteParameter("@additionalText_01", string.Empty));
                            lstPara.Add(new SQLiteParameter("@additionalText_02", string.Empty));
                            lstPara.Add(new SQLiteParameter("@additionalText_03", string.Empty));
                            lstPara.Add(new SQLiteParameter("@registeredUser", this._objCurrentCond.UserName));
                            // This name must match the placeholder in the daily insert SQL. The
                            // helper below uses the same name for the same statement.
                            lstPara.Add(new SQLiteParameter("@updated_user", this._objCurrentCond.UserName));

                            sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryDailyTemp();
                            dbControl.ExecuteQueryOne(sql, lstPara.ToArray());
                            // The daily counter moves once per daily row written, not once per
                            // worker.
                            rowNumberDaily++;
                        }
                        else if (working.IsNotHandlePreviousMonth)
                        {
                            //今月分しか登録しないパターン
                            sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryDailyTemp();
                            // false is passed for isBeforeMonth, but the helper tests
                            // IsNotHandlePreviousMonth first, so with that flag set the argument
                            // has no effect.
                            lstPara = this.MakeParamForWorkingHistoryDairyTempMonthEndOther(working, rowNumberDaily, false);
                            dbControl.ExecuteQueryOne(sql, lstPara.ToArray());
                            rowNumberDaily++;
                        }
                        else
                        {
                            //同じ月のデータを2行で登録するパターン
                            //先月分登録
                            sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryDailyTemp();
                            // The previous-month row is built first with the current counter, so
                            // it always gets the lower row number of the pair.
                            lstPara = this.MakeParamForWorkingHistoryDairyTempMonthEndOther(working, rowNumberDaily, true);
                            dbControl.ExecuteQueryOne(sql, lstPara.ToArray());
                            // Advancing between the two inserts gives the current-month row the
                            // next number; without this step both rows would share one row number.
                            rowNumberDaily++;
                            //今月分登録
                            lstPara = this.MakeParamForWorkingHistoryDairyTempMonthEndOther(working, rowNumberDaily, false);
                            // sql still holds the daily insert text fetched for the first row, so
                            // both rows go through the same statement.
                            dbControl.ExecuteQueryOne(sql, lstPara.ToArray());
                            rowNumberDaily++;
                        }

                        // SQLパラメータ取得
                        lstPara = new List<SQLiteParameter>();
                        // The monthly row is written once per worker whichever daily path ran, and
                        // it uses the same contractor and hierarchy codes as that worker's daily
                        // rows.
                        lstPara.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
                        lstPara.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
                        lstPara.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
                        lstPara.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
                        lstPara.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
                        lstPara.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
                        lstPara.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
                        lstPara.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
                        lstPara.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
                        lstPara.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
                        lstPara.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
                        lstPara.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
                        lstPara.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
                        // The monthly row is keyed by the cutoff-based year and month, while the
                        // daily rows use WorkingYearMonth.
                        lstPara.Add(new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate));
                        // rowNumberMonthly advances once per worker, so it falls behind the daily
                        // counter each time a worker produces two daily rows.
                        lstPara.Add(new SQLiteParameter("@rowNumber", rowNumberMonthly));
                        lstPara.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                        lstPara.Add(new SQLiteParameter("@technicianId", working.TechnicianId));
                        lstPara.Add(new SQLiteParameter("@lastName", working.LastName));
                        lstPara.Add(new SQLiteParameter("@firstName", working.FirstName));
                        // PositionCode, TotalStamps, AdjustmentDays, Memo and the two API system
                        // items are passed only here; the daily rows carry none of them.
                        lstPara.Add(new SQLiteParameter("@positionCode", working.PositionCode));
                        // The input type is always "7" for rows imported by this path.
                        lstPara.Add(new SQLiteParameter("@inputType", "7"));
                        lstPara.Add(new SQLiteParameter("@totalStamps", working.TotalStamps));
                        lstPara.Add(new SQLiteParameter("@adjustmentDays", working.AdjustmentDays));
                        lstPara.Add(new SQLiteParameter("@memo", working.Memo));
                        // 施工体系就業履歴インポートフラグは固定で0
                        lstPara.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "0"));
                        lstPara.Add(new SQLiteParameter("@apiSystemItem_01", working.ApiSystemItem01));
                        lstPara.Add(new SQLiteParameter("@apiSystemItem_02", working.ApiSystemItem02));
                        lstPara.Add(new SQLiteParameter("@additionalText_01", string.Empty));
                        lstPara.Add(new SQLiteParameter("@additionalText_02", string.Empty));
                        lstPara.Add(new SQLiteParameter("@additionalText_03", string.Empty));
                        lstPara.Add(new SQLiteParameter("@registeredUser", this._objCurrentCond.UserName));
                        lstPara.Add(new SQLiteParameter("@updatedUser", this._objCurrentCond.UserName));

                        sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryMonthlyTemp();
                        dbControl.ExecuteQueryOne(sql, lstPara.ToArray());
                        rowNumberMonthly++;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown unchanged. Inserts already executed are
                // not undone here.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so callers see the failing insert, parse or lookup rather than this handler.
                throw;
            }

            // Always 0.
            return ret;
        }
        /// <summary>
        ///     108の前か今月末
        /// </summary>
        private List<SQLiteParameter> MakeParamForWorkingHistoryDairyTempMonthEndOther(DokujiWorkingHistoryCsvData working,
            int rowNumberDaily, bool isBeforeMonth)
        {
            // Builds the full parameter set for one daily insert: 24 shared parameters, then an
            // input type and a value for each of date_01 to date_31, 86 in all, so every
            // placeholder is bound whatever the layout. Columns outside the chosen range get null
            // values. int.Parse is applied to the cutoff day in the loops below, so a non-numeric
            // value throws FormatException.
            List<SQLiteParameter> lstPara = new List<SQLiteParameter>();

            // SQLパラメータ取得
            lstPara.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));
            lstPara.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
            lstPara.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));
            lstPara.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
            lstPara.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
            lstPara.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
            lstPara.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
            lstPara.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
            lstPara.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
            lstPara.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
            lstPara.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
            lstPara.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
            lstPara.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
            // Both rows of a split worker carry the same WorkingYearMonth, because it is read from
            // the record unchanged on each call.
            lstPara.Add(new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth));
            // The counter is used as given and never changed here; the caller advances it after
            // each insert.
            lstPara.Add(new SQLiteParameter("@rowNumber", rowNumberDaily));
            lstPara.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
            lstPara.Add(new SQLiteParameter("@technicianId", working.TechnicianId));
            lstPara.Add(new SQLiteParameter("@lastName", working.LastName));
            lstPara.Add(new SQLiteParameter("@firstName", working.FirstName));
            lstPara.Add(new SQLiteParameter("@additionalText_01", string.Empty));
            lstPara.Add(new SQLiteParameter("@additionalText_02", string.Empty));
            lstPara.Add(new SQLiteParameter("@additionalText_03", string.Empty));
            lstPara.Add(new SQLiteParameter("@registeredUser", this._objCurrentCond.UserName));
            lstPara.Add(new SQLiteParameter("@updated_user", this._objCurrentCond.UserName));

            // This test overrides isBeforeMonth: when IsNotHandlePreviousMonth is true, only the
            // current-month layout is produced.
            if (working.IsNotHandlePreviousMonth)
            {
                // 108が無ければデータを入れる
                for (int date = 1;
                    date <= int.Parse(working.ConstructionCutoffDay);
                    date++)
                {
                    // The property is found by name, so Date01 to Date31 must keep exactly this
                    // two-digit naming. ToString throws if the property value is null.
                    var value = working.GetType().GetProperty(string.Format("Date{0:D2}", date)).GetValue(working).ToString();
                    // In this layout columns match CSV fields one to one: with cutoff 15, date_01
                    // to date_15 take Date01 to Date15. A cutoff above 31 makes the lookup for
                    // Date32 return null and the ToString call throw.
                    lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), this.GetInputType(value)));
                    lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), value));
                }

                // 締日以降はブランク
                for (int date = int.Parse(working.ConstructionCutoffDay) + 1;
                    date <= 31;
                    date++)
                {
                    // With cutoff 15 this blanks date_16 to date_31; with cutoff 31 the loop runs
                    // zero times.
                    lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), null));
                    lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), null));
                }

            }
            else
            {
                //作成年月・先月判定
                var start = working.GetBeforeStartDay();
                var end = working.GetBeforeEndDay();
                // The offset is the number of days in the previous-month segment, and is used only
                // for the current-month row. For example, with start 21 and end 31 it is 11.
                var offset = end - start + 1;
                // The two calls from the caller compute the same start, end and offset. With
                // cutoff 20, start 21 and end 31, the previous-month row reads Date01 to Date11
                // and the current-month row reads Date12 to Date31, so each CSV field lands in
                // exactly one of the two rows.
                if (isBeforeMonth)
                {
                    //締日月の開始日までブランク
                    for (int date = 1; date < start; date++)
                    {
                        // Columns before the segment stay empty; with start 21 these are date_01
                        // to date_20.
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), null));
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), null));
                    }

                    // 締日月の開始日から締日月の終了日まで（今月末の場合はこれだけ）
                    for (int date = start; date <= end; date++)
                    {
                        // Column "date" reads the CSV field shifted back by the cutoff day. For
                        // example, with cutoff 20 and start 21 to end 31, date_21 takes Date01 and
                        // date_31 takes Date11. date minus cutoff must stay within 1 to 31, or the
                        // property lookup returns null and this throws.
                        var value = working.GetType()
                            .GetProperty(string.Format("Date{0:D2}", date - int.Parse(working.ConstructionCutoffDay)))
                            .GetValue(working).ToString();
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), this.GetInputType(value)));
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), value));
                    }

                    // 締日月の終了日以降はブランク
                    for (int date = end + 1; date <= 31;
                        date++)
                    {
                        // With end 31 this loop runs zero times; with end 30 only date_31 is
                        // blanked.
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), null));
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), null));
                    }
                }
                else
                {
                    // 締日月の締日から末日分のデータを入れる
                    for (int date = 1;
                        date <= int.Parse(working.ConstructionCutoffDay);
                        date++)
                    {
                        // The current-month row reads the fields after the previous-month segment,
                        // field number being column plus offset. With offset 11 and cutoff 20,
                        // date_01 reads Date12 and date_20 reads Date31. Cutoff plus offset must
                        // not exceed 31, or the lookup returns null and this throws.
                        var value = working.GetType()
                            .GetProperty(string.Format("Date{0:D2}", date + offset))
                            .GetValue(working).ToString();
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), this.GetInputType(value)));
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), value));
                    }

                    // 締日以降はブランク
                    for (int date = int.Parse(working.ConstructionCutoffDay) + 1;
                        date <= 31;
                        date++)
                    {
                        // Columns after the cutoff stay empty in the current-month row; with
                        // cutoff 20 these are date_21 to date_31.
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", date), null));
                        lstPara.Add(new SQLiteParameter(string.Format("@date_{0:D2}", date), null));
                    }

                }

            }

            // The caller turns this list into an array for the daily insert and does not keep the
            // list afterwards.
            return lstPara;
        }

        /// <summary>
        /// プロパティ情報取得
        /// </summary>
        private System.Reflection.PropertyInfo GetPropertyInfo(Type type, string name)
        {
            // Type.GetProperty returns null when no public property has that name, so a caller has
            // to check the result before reading a value through it.
            return type.GetProperty(name);
        }
    }
}
