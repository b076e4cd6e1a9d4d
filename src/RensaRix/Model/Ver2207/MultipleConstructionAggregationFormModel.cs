/*
 * Runs the SQLite reads and writes for linking construction records to one contractor
 * construction, and for the prorate lists. Every method builds named parameters from its arguments
 * or from the shared CurrentCondition instance, gets SQL text from
 * MultipleConstructionAggregationFormSql and executes it on the caller's DbControl. HasAggregate,
 * InsertAggregate and DeleteAggregate bind the same four values: the master's three codes plus one
 * slave construction code. A caller can therefore test for a link with the same data it uses to
 * add or remove one. Every catch block logs the message and stack trace, then rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using RensaRix.Define.Ver2207;
using RensaRix.Common;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    public class MultipleConstructionAggregationFormModel : BaseModel
    {
        /// <summary>
        /// This logger is static, so all instances share it. Each catch block writes the exception
        /// message and the stack trace to it as two separate error entries.
        /// </summary>
        private static readonly NLog.Logger NLogger        = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This instance is taken when the model is created, but its properties are read at call
        /// time. GetDtMultipleConstructionAggregationForDisp and UpdateConstruction therefore bind
        /// whatever selection and user name it holds when they run.
        /// </summary>
        CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();


        /// <summary>
        /// 選択した企業の共栄契約コードから支社・事業所コード、支社・事業所名を取得する
        /// </summary>
        /// <returns>支社・事業所コードと支社・事業所名</returns>
        public KeyValuePair<string, string> GetSearchConstructionBranchBusiness(SqliteController.DbControl dbControl, String kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            try
            {

                // The three codes together pick the construction whose branch business is read,
                // and their names must match the placeholders in the select SQL.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode)
                };
                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectConstructionBranchBusiness();
                DataTable dt = dbControl.QuerySelect(sql, lsParams.ToArray());
                // When several rows match, only the first is used. With no rows the result is a
                // pair of two empty strings, for example ("", "").
                if (0 < dt.Rows.Count)
                {
                    // Calling ToString on a DBNull column value gives an empty string, so a null
                    // code or name comes back as "", the same as in the no-row case.
                    string branchBusinessCode = dt.Rows[0]["branch_business_code"].ToString();
                    string branchBusinessName = dt.Rows[0]["branch_business_name"].ToString();

                    return new KeyValuePair<string, string>(branchBusinessCode, branchBusinessName);
                }
                return new KeyValuePair<string, string>(string.Empty, string.Empty);
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller still sees the failure after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// 工事紐づけ結果取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable GetDtMultipleConstructionAggregationForDisp(SqliteController.DbControl dbControl)
        {
            try
            {
                // Unlike the other queries, these three contractor codes are not method arguments.
                // They are the current contractor selection and construction code held in
                // CurrentCondition.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@contractorKyosaiKeiyakuCode", _objCurrentCond.SelectedContractorKyosaiKeiyakuCode),
                    new SQLiteParameter("@contractorBranchCode", _objCurrentCond.SelectedContractorBranchCode),
                    new SQLiteParameter("@contractorConstructionCode", _objCurrentCond.SelectedConstructionCode)
                };
                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectMultipleConstructionAggregationForDisp();
                DataTable DtMultipleConstructionAggregationForDisp = dbControl.QuerySelect(sql, lsParams.ToArray());
                // The table is returned unfiltered, and an empty table simply means no links were
                // found for the current selection.
                return DtMultipleConstructionAggregationForDisp;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 行状態に使用する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="selectedConstructionData"></param>
        /// <returns></returns>
        public DataTable GetDtProrateOriginationConstructionSave(SqliteController.DbControl dbControl, RensaRix.Define.Ver2207.AggregateConstructionSlaveData selectedConstructionData)
        {
            try
            {
                // The selected slave's contract, branch and construction codes are bound under
                // origination names. The destination method below binds the same three values
                // under destination names with its own SQL.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", selectedConstructionData.KyosaiKeiyakuCode),
                new SQLiteParameter("@prorateOriginationBranchCode", selectedConstructionData.BranchCode),
                new SQLiteParameter("@prorateOriginationConstructionCode", selectedConstructionData.ConstructionCode)
            };
                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectOriginationConstructionSave();
                DataTable dtConstructionSave = dbControl.QuerySelect(sql, lsParams.ToArray());
                return dtConstructionSave;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 行状態に使用する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="selectedConstructionData"></param>
        /// <returns></returns>
        public DataTable GetDtProrateDestinationConstructionSave(SqliteController.DbControl dbControl, RensaRix.Define.Ver2207.AggregateConstructionSlaveData selectedConstructionData)
        {
            try
            {
                // The keys are identical to those of the origination lookup, so both tables for
                // one selected slave can be fetched from the same object.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", selectedConstructionData.KyosaiKeiyakuCode),
                new SQLiteParameter("@prorateDestinationBranchCode", selectedConstructionData.BranchCode),
                new SQLiteParameter("@prorateDestinationConstructionCode", selectedConstructionData.ConstructionCode)
            };
                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectDestinationConstructionSave();
                DataTable dtConstructionSave = dbControl.QuerySelect(sql, lsParams.ToArray());
                return dtConstructionSave;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 紐づけ解除
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteAggregate(SqliteController.DbControl dbControl, AggregateConstructionSlaveData deleteSlave, AggregateConstructionMasterData aggregateConstructionMasterData)
        {
            try
            {
                // Only the slave's ConstructionCode is bound, not its contract or branch code. The
                // link is therefore identified by the master's three codes plus that single
                // construction code.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@contractorKyosaiKeiyakuCode", aggregateConstructionMasterData.KyosaiKeiyakuCode),
                    new SQLiteParameter("@contractorBranchCode", aggregateConstructionMasterData.BranchCode),
                    new SQLiteParameter("@contractorConstructionCode", aggregateConstructionMasterData.ConstructionCode),
                    new SQLiteParameter("@constructionCode", deleteSlave.ConstructionCode)
                };

                string sql = MultipleConstructionAggregationFormSql.GetSqlDeleteMultipleConstructionAggregation();
                dbControl.ExecuteQuery(sql, lsParams.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 現在の工事に指定工事の紐づけが存在するかを調べる
        /// </summary>
        /// <param name="dbControl"></param>
        public bool HasAggregate(SqliteController.DbControl dbControl, AggregateConstructionSlaveData validSlave, AggregateConstructionMasterData aggregateConstructionMasterData)
        {
            try
            {
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@contractorKyosaiKeiyakuCode", aggregateConstructionMasterData.KyosaiKeiyakuCode),
                    new SQLiteParameter("@contractorBranchCode", aggregateConstructionMasterData.BranchCode),
                    new SQLiteParameter("@contractorConstructionCode", aggregateConstructionMasterData.ConstructionCode),
                    new SQLiteParameter("@constructionCode", validSlave.ConstructionCode)
                };

                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectMultipleConstructionAggregation();
                DataTable dt = dbControl.QuerySelect(sql, lsParams.ToArray());
                int count = dt.Rows.Count;
                // Any row count above zero gives true. For example, zero rows gives false and one
                // or more rows gives true.
                if (0 < count) return true;
                return false;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 紐づけ登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="validSlave"></param>
        /// <param name="aggregateConstructionMasterData"></param>
        public void InsertAggregate(SqliteController.DbControl dbControl, AggregateConstructionSlaveData validSlave, AggregateConstructionMasterData aggregateConstructionMasterData)
        {
            try
            {
                // The four values bound here are the same as in HasAggregate and DeleteAggregate,
                // so the same master and slave pair can be passed to all three methods.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@contractorKyosaiKeiyakuCode", aggregateConstructionMasterData.KyosaiKeiyakuCode),
                    new SQLiteParameter("@contractorBranchCode", aggregateConstructionMasterData.BranchCode),
                    new SQLiteParameter("@contractorConstructionCode", aggregateConstructionMasterData.ConstructionCode),
                    new SQLiteParameter("@constructionCode", validSlave.ConstructionCode)
                };

                string sql = MultipleConstructionAggregationFormSql.GetSqlInsertMultipleConstructionAggregation();
                dbControl.ExecuteQuery(sql, lsParams.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// アンマッチ解除
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteAll(SqliteController.DbControl dbControl, AggregateConstructionMasterData aggregateConstructionMasterData)
        {
            try
            {
                // Only the master's three contractor codes are bound, with no slave construction
                // code. Unlike DeleteAggregate, the statement is not narrowed to one linked
                // construction by a parameter.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                { 
                    new SQLiteParameter("@contractorKyosaiKeiyakuCode", aggregateConstructionMasterData.KyosaiKeiyakuCode),
                    new SQLiteParameter("@contractorBranchCode", aggregateConstructionMasterData.BranchCode),
                    new SQLiteParameter("@contractorConstructionCode", aggregateConstructionMasterData.ConstructionCode)
                };

                string sql = MultipleConstructionAggregationFormSql.GetSqlDeleteAllMultipleConstructionAggregation();
                dbControl.ExecuteQuery(sql, lsParams.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 工事紐づけ状態を更新する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="slave"></param>
        /// <param name="multipleConstructionAggregationStatus"></param>
        public void UpdateConstruction(SqliteController.DbControl dbControl, RensaRix.Define.Ver2207.AggregateConstructionSlaveData slave, String multipleConstructionAggregationStatus)
        {
            try
            {

                // The slave's own three codes identify the construction. The status string is
                // bound as given, with no check here. The updating user comes from
                // CurrentCondition.UserName, not from a method argument.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode",  slave.KyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", slave.BranchCode), 
                    new SQLiteParameter("@constructionCode", slave.ConstructionCode),
                    new SQLiteParameter("@multipleConstructionAggregationStatus", multipleConstructionAggregationStatus),
                    new SQLiteParameter("@updatedUser",  _objCurrentCond.UserName)
                };

                string sql = MultipleConstructionAggregationFormSql.GetSqlUpdateConstruction();
                dbControl.ExecuteQuery(sql, lsParams.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 配賦元か配賦先かわからない一覧を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable GetDtConstructionForProrate(SqliteController.DbControl dbControl, String KyosaiKeiyakuCode, String BranchCode)
        {
            try
            {

                // Only the contract code and the branch code are bound. Unlike the lookups for a
                // single construction, no construction code narrows the query.
                List<SQLiteParameter> lsParams = new List<SQLiteParameter>()
                {
                     new SQLiteParameter("@kyosaiKeiyakuCode", KyosaiKeiyakuCode),
                     new SQLiteParameter("@branchCode", BranchCode)
                };
                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectConstructionForProrate();
                DataTable DtMultipleConstructionAggregationForDisp = dbControl.QuerySelect(sql, lsParams.ToArray());
                return DtMultipleConstructionAggregationForDisp;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// システム上の企業をすべて検索し、返す
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable GetDtCompanyAll(SqliteController.DbControl dbControl)
        {
            try
            {
                string sql = MultipleConstructionAggregationFormSql.GetSqlSelectCompanyAll();
                // This uses the QuerySelect call without parameters, because the company list
                // takes no filter values.
                DataTable DtCompanyAll = dbControl.QuerySelect(sql);
                return DtCompanyAll;
            }
            catch (Exception e)
            {
                // Only this catch block also prints the whole exception to the console before
                // logging it.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

    }
}
