/*
 * Checks whether records from a parsed import CSV already exist in the local SQLite tables, and
 * builds the parameter lists and key maps that the import writes with. Each existence check builds
 * named SQLiteParameter values from one CSV record, fetches SQL text from a static SQL helper,
 * runs it on the caller's DbControl, and returns true when at least one row comes back. The
 * daily-history parameter builder and HasWorkingDailyEndOther apply the same optional one-month
 * shift, so a record checked against the previous month is also written against it.
 * CreateExtraTreeIfNotExists runs HasTree before it inserts, and the two update methods pass a key
 * map to base-class update routines. None of these methods opens or closes a connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using BrisaTra;
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Ver2207.Sql;
using RensaRix.Model.Sql;
using RensaRix.Common;
using RensaRix.Define.Ver2207;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 独自データ一括取込(FormModel)
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        #region インスタンス変数

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region インスタンス取得定義


        /// <summary>
        /// 工事別の稼働履歴(月度終了分)の登録パラメータ作成
        /// </summary>
        /// <param name="working"></param>
        /// <param name="dRowDailyTemp"></param>
        /// <param name="rowNumberDaily"></param>
        /// <param name="nowTime"></param>
        /// <param name="isBeforeMonth"></param>
        /// <returns></returns>
        private List<SQLiteParameter> MakeParamForWorkingHistoryDairyMonthEndOther(DokujiWorkingHistoryCsvData working, DataRow dRowDailyTemp, int rowNumberDaily, string nowTime, bool isBeforeMonth)
        {

            //月次データの場合は前月月度分の日を取り込む
            string workingYearMonthTarget = isBeforeMonth ?
                (BrisaTra.Util.FormatDateTimeFromString(working.WorkingYearMonth + DokujiBulkImportFormModel.RecordTypeFileInfoData)).Value.AddMonths(-1).ToString("yyyyMM") :
                working.WorkingYearMonth;

            // When isBeforeMonth is true, the target month was derived just above:
            // WorkingYearMonth plus RecordTypeFileInfoData is parsed as a date, moved back one
            // month by AddMonths and formatted as yyyyMM, so "202304" becomes "202303" and
            // "202301" rolls over to "202212". The fifteen key parameters below match the key used
            // by HasWorkingDailyEndOther, so the existence check and the write address the same
            // row.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));           //協専支店コード
            paramList.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));           //工事コード
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));  //1次下請負人 協専コード
            paramList.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));           //1次下請負人 協専支店コード
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));  //直上レベル 協専コード
            paramList.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));           //直上レベル 協専支店コード
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));      //自社 協専コード
            paramList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));               //自社 協専支店コード
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));  //受信者 協専コード
            paramList.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));           //受信者 協専支店コード
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));  //報告者 協専コード
            paramList.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));           //報告者 協専支店コード
            // Uses the possibly shifted month and not working.WorkingYearMonth. If this changed
            // while HasWorkingDailyEndOther kept the shift, the check and the write would look at
            // different months.
            paramList.Add(new SQLiteParameter("@workingYearMonth", workingYearMonthTarget));     //稼働年月                
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));        //協専力員コード

            // The row number is used as passed in. This method neither computes it nor checks it
            // against existing rows. Each DataRow value below is turned into a string with
            // ToString, so a DBNull cell becomes an empty string, and a column name absent from
            // the row's table throws.
            paramList.Add(new SQLiteParameter("@rowNumber", rowNumberDaily));  //行番号
            //技術者ID              
            paramList.Add(new SQLiteParameter("@technicianId", dRowDailyTemp["technician_id"].ToString()));
            //姓            
            paramList.Add(new SQLiteParameter("@lastName", dRowDailyTemp["last_name"].ToString()));
            //名            
            paramList.Add(new SQLiteParameter("@firstName", dRowDailyTemp["first_name"].ToString()));
            //追加テキスト①              
            paramList.Add(new SQLiteParameter("@additionalText_01", dRowDailyTemp["additional_text_01"].ToString()));
            //追加テキスト②             
            paramList.Add(new SQLiteParameter("@additionalText_02", dRowDailyTemp["additional_text_02"].ToString()));
            //追加テキスト③             
            paramList.Add(new SQLiteParameter("@additionalText_03", dRowDailyTemp["additional_text_03"].ToString()));

            //登録者
            paramList.Add(new SQLiteParameter("@registeredUser", dRowDailyTemp["registered_user"].ToString()));
            //更新者             
            paramList.Add(new SQLiteParameter("@updatedUser", dRowDailyTemp["updated_user"].ToString()));
            //作成日時              
            paramList.Add(new SQLiteParameter("@registeredAt", nowTime));
            //更新日時              
            paramList.Add(new SQLiteParameter("@updatedAt", nowTime));

            // Parameters are added only for the days in the chosen range, so the number of
            // @date_NN and @date_NNInputType parameters depends on the range. Days outside it get
            // no parameter at all.
            if (isBeforeMonth)
            {
                //前月月度終了分の稼働月日時は取込月度の開始～終了月日までの日数分
                int startDay = working.GetBeforeStartDay();
                // The range comes from the record's previous-month start and end days. If the
                // start day is greater than the end day, the loop below runs zero times and no day
                // parameters are added.
                int endDay = working.GetBeforeEndDay();

                // Each day adds two parameters, an input type and a value, both read from the
                // DataRow by upper-case column names. D2 pads single digits, so day 5 gives
                // @date_05 from DATE_05. With start 21 and end 31 the loop adds 22 parameters,
                // @date_21InputType/@date_21 through @date_31InputType/@date_31.
                for (int setDateIdx = startDay; setDateIdx <= endDay; setDateIdx++)
                {
                    //稼働月日既存入力タイプコード
                    paramList.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", setDateIdx), dRowDailyTemp[string.Format("DATE_{0:D2}_INPUT_TYPE", setDateIdx)].ToString()));
                    //稼働月日             
                    paramList.Add(new SQLiteParameter(string.Format("@date_{0:D2}", setDateIdx), dRowDailyTemp[string.Format("DATE_{0:D2}", setDateIdx)].ToString()));
                }

            }
            else
            {
                //月初から工事締め日までの日数
                int setDateStart = 1;
                // The cutoff day is parsed with int.Parse, so an empty or non-numeric value throws
                // here and stops the build. A cutoff of "20" covers days 1 through 20 and adds 40
                // parameters. A cutoff of "0" or less adds none.
                int setDateEnd = int.Parse(working.ConstructionCutoffDay);

                for (int setDateIdx = setDateStart; setDateIdx <= setDateEnd; setDateIdx++)
                {
                    //稼働月日既存入力タイプコード
                    paramList.Add(new SQLiteParameter(string.Format("@date_{0:D2}InputType", setDateIdx), dRowDailyTemp[string.Format("DATE_{0:D2}_INPUT_TYPE", setDateIdx)].ToString()));
                    //稼働月日             
                    paramList.Add(new SQLiteParameter(string.Format("@date_{0:D2}", setDateIdx), dRowDailyTemp[string.Format("DATE_{0:D2}", setDateIdx)].ToString()));
                }
            }
            // The fixed key, the user and timestamp fields and the variable day parameters are all
            // returned in one list. registeredAt and updatedAt both receive the same nowTime
            // string.
            return paramList;
        }

        /// <summary>
        /// 日付フィールド用の入力形式コードの取得
        /// </summary>
        /// <param name="dateValue"></param>
        private string GetInputType(string dateValue)
        {
            // Null, empty and the literal "0" all count as no date and give code "1". Any other
            // text, including whitespace or a value such as "0.0", gives "7". The content of the
            // value is not checked beyond these cases.
            if (string.IsNullOrEmpty(dateValue) || dateValue == "0")
            {
                return "1";
            }

            return "7";
        }

        /// <summary>
        /// ccus契約社データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        private bool HasCompany(DbControl dbControl, DokujiCompanyCsvData company)
        {
            //jv_company存在判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            //協専契約者コード
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", company.GetKyosaiKeiyakuCodeForDb()));
            //協専支店コード
            paramList.Add(new SQLiteParameter("@branchCode", company.BranchCode));

            //SQLの取得
            string strMainSql = CommonSql.GetSqlSelectCompanyOne();

            // Unlike the other checks, this one runs QuerySelectOne. The lookup key is only the
            // contract code, taken through GetKyosaiKeiyakuCodeForDb, and the branch code.
            DataTable RecCompany = dbControl.QuerySelectOne(strMainSql, paramList.ToArray());

            // Any row count above zero means the company exists. An empty result gives false.
            return 0 < RecCompany.Rows.Count;

        }

        /// <summary>
        /// 工事多階層データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        private bool HasTree(DbControl dbControl, DokujiConstructionTreeCsvData tree)
        {
            //jv_construction_tree存在判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // The tree is identified by nine values: the contractor pair, the construction code,
            // and the first-tier, upper-level and own code/branch pairs.
            // CreateExtraTreeIfNotExists inserts with these same nine names and values, so a row
            // it inserts is found here on the next check.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@branchCode", tree.ContractorBranchCode));           //協専支店コード
            paramList.Add(new SQLiteParameter("@constructionCode", tree.ConstructionCode));           //工事コード
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()));  //1次下請負人 協専コード
            paramList.Add(new SQLiteParameter("@firstBranchCode", tree.FirstBranchCode));           //1次下請負人 協専支店コード
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()));  //直上レベル 協専コード
            paramList.Add(new SQLiteParameter("@upperBranchCode", tree.UpperBranchCode));           //直上レベル 協専支店コード
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", tree.OwnKyosaiKeiyakuCode));      //自社 協専コード
            paramList.Add(new SQLiteParameter("@ownBranchCode", tree.OwnBranchCode));               //自社 協専支店コード

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlSelectTree();
            // Duplicates do not change the result. One or more matching rows give true.
            DataTable RecTree = dbControl.QuerySelect(strMainSql, paramList.ToArray());

            return 0 < RecTree.Rows.Count;
        }

        /// <summary>
        /// 稼働日報データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        /// <returns></returns>
        private bool HasWorkingDaily(DbControl dbControl, DokujiWorkingHistoryCsvData working)
        {
            //tr_working_history_daily存在判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // Fifteen-value key: the tree key plus the receiver and reporter pairs, the working
            // year-month and the worker code.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));           //協専支店コード
            paramList.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));           //工事コード
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));  //1次下請負人 協専コード
            paramList.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));           //1次下請負人 協専支店コード
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));  //直上レベル 協専コード
            paramList.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));           //直上レベル 協専支店コード
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));      //自社 協専コード
            paramList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));               //自社 協専支店コード
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));  //受信者 協専コード
            paramList.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));           //受信者 協専支店コード
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));  //報告者 協専コード
            paramList.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));           //報告者 協専支店コード
            // The unshifted WorkingYearMonth is used here. HasWorkingDailyEndOther runs the same
            // SQL with the month moved back one when asked.
            paramList.Add(new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth));               //稼働年月                
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));        //協専力員コード

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryDaily();
            // The SQL text is the same one HasWorkingDailyEndOther uses. With isBeforeMonth false,
            // that method sends identical parameters and gives the same answer as this one.
            DataTable rdTrWorkingHistoryDaily = dbControl.QuerySelect(strMainSql, paramList.ToArray());

            return 0 < rdTrWorkingHistoryDaily.Rows.Count;
        }

        /// <summary>
        /// 稼働日報月度終了分データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        /// <param name="isBeforeMonth">前月月度終了エリアの確認?</param>
        /// <returns></returns>
        private bool HasWorkingDailyEndOther(DbControl dbControl, DokujiWorkingHistoryCsvData working, bool isBeforeMonth)
        {
            //月次データの場合は前月月度分の日を取り込む
            string workingYearMonthTarget = isBeforeMonth ?
                (BrisaTra.Util.FormatDateTimeFromString(working.WorkingYearMonth + DokujiBulkImportFormModel.RecordTypeFileInfoData)).Value.AddMonths(-1).ToString("yyyyMM") :
                working.WorkingYearMonth;

            //tr_working_history_daily存在判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // The key matches HasWorkingDaily field for field. Only @workingYearMonth differs, and
            // it is the shifted target computed above when isBeforeMonth is true. This keeps the
            // check aligned with MakeParamForWorkingHistoryDairyMonthEndOther, which shifts the
            // month in the same way.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));           //協専支店コード
            paramList.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));           //工事コード
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));  //1次下請負人 協専コード
            paramList.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));           //1次下請負人 協専支店コード
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));  //直上レベル 協専コード
            paramList.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));           //直上レベル 協専支店コード
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));      //自社 協専コード
            paramList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));               //自社 協専支店コード
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));  //受信者 協専コード
            paramList.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));           //受信者 協専支店コード
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));  //報告者 協専コード
            paramList.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));           //報告者 協専支店コード
            // The shifted month, for example "202303" for a record dated "202304" when
            // isBeforeMonth is true.
            paramList.Add(new SQLiteParameter("@workingYearMonth", workingYearMonthTarget));     //稼働年月                
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));        //協専力員コード

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryDaily();
            // Returns true if any row exists for the chosen month.
            DataTable rdTrWorkingHistoryDaily = dbControl.QuerySelect(strMainSql, paramList.ToArray());

            return 0 < rdTrWorkingHistoryDaily.Rows.Count;
        }

        /// <summary>
        /// 稼働月度データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        /// <returns></returns>
        private bool HasWorkingMonthly(DbControl dbControl, DokujiWorkingHistoryCsvData working)
        {
            //tr_working_history_monthly存在判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // The monthly table is matched by the same party codes as the daily checks, with the
            // worker code.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));           //協専支店コード
            paramList.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));           //工事コード
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));  //1次下請負人 協専コード
            paramList.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));           //1次下請負人 協専支店コード
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));  //直上レベル 協専コード
            paramList.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));           //直上レベル 協専支店コード
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));      //自社 協専コード
            paramList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));               //自社 協専支店コード
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));  //受信者 協専コード
            paramList.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));           //受信者 協専支店コード
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));  //報告者 協専コード
            paramList.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));           //報告者 協専支店コード
            // Monthly rows are keyed by the working cutoff date, not by the working year-month the
            // daily checks use.
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate)); //稼働締年月日            
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));        //協専力員コード

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryMonthly();
            // One or more rows mean the monthly record exists.
            DataTable selData = dbControl.QuerySelect(strMainSql, paramList.ToArray());


            return 0 < selData.Rows.Count;
        }

        /// <summary>
        /// 作業員データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        /// <returns></returns>
        private bool HasWorker(DbControl dbControl, DokujiWorkingHistoryCsvData working)
        {
            //jv_worker存在判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // The worker is looked up under the own company's code, passed as @kyosaiKeiyakuCode,
            // and not under the contractor code. The worker code is the only other condition.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));        //協専力員コード

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlSelectWorker();
            // Any returned row counts as the worker being present.
            DataTable worker = dbControl.QuerySelect(strMainSql, paramList.ToArray());

            return 0 < worker.Rows.Count;
        }

        /// <summary>
        /// 工事×作業員データの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        /// <returns></returns>
        private bool HasConstructionAndWorker(DbControl dbControl, DokujiWorkingHistoryCsvData working)
        {
            //tr_construction_worker判定パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // Construction-worker links use six values: the contractor pair, the construction
            // code, the own pair and the worker code. The first-tier, upper-level, receiver and
            // reporter codes take no part in this match.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.ContractorKyosaiKeiyakuCode));  //協専契約者コード
            paramList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));           //協専支店コード
            paramList.Add(new SQLiteParameter("@constructionCode", working.ConstructionCode));           //工事コード
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));      //自社 協専コード
            paramList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));               //自社 協専支店コード
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));        //協専力員コード

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlSelectConstructionAndWorker();
            // Returns true when at least one link row exists.
            DataTable conWorker = dbControl.QuerySelect(strMainSql, paramList.ToArray());

            return 0 < conWorker.Rows.Count;
        }

        /// <summary>
        /// (稼働履歴-工事単位)最大行番号数を返却
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private int GetNextRowNumberOnDaily(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // The caller supplies the parameters, and they must carry every placeholder the
            // max-row-number SQL expects. The method returns the value read, with nothing added to
            // it, so any increment is left to the caller.
            int result = 0;

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlMaxRowNumberOnDaily();

            //( tr_working_history_daily取得)
            DataTable rdWorkingHistoryDaily = dbControl.QuerySelect(strMainSql, parameters);

            //(内部エラー：TrWorkingHistoryDaily-rownumberがNoneだったら0返却)
            if (rdWorkingHistoryDaily.Rows.Count == 0)
            {
                // No rows at all gives 0.
                return result;
            }

            //(rdWorkingHistoryDaily["row_number"])
            result = BrisaTra.Util.DbNullToZero(rdWorkingHistoryDaily.Rows[0]["row_number"]);

            // The first row's row_number goes through DbNullToZero. When that maps a null maximum
            // to 0, a table with no matching rows also yields 0. If the query returns 5, the
            // method returns 5.
            return result;
        }

        /// <summary>
        /// (稼働履歴-月度-工事単位)最大行番号数を返却
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private int GetNextRowNumberOnMonthly(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // Monthly counterpart of GetNextRowNumberOnDaily. It returns the max-row-number
            // query's value as read, and the caller must supply matching parameters.
            int result = 0;

            //SQLの取得
            string strMainSql = BaseCcusBulkImportSql.GetSqlMaxRowNumberOnMonthly();

            //( tr_working_history_monthly取得)
            DataTable rdWorkingHistoryMonthly = dbControl.QuerySelect(strMainSql, parameters);

            //(内部エラー：TrWorkingHistoryMonthly-rownumberがNoneだったら0返却)
            if (rdWorkingHistoryMonthly.Rows.Count == 0)
            {
                // An empty result gives 0.
                return result;
            }

            //(TrWorkingHistoryMonthly["row_number"])
            result = BrisaTra.Util.DbNullToZero(rdWorkingHistoryMonthly.Rows[0]["row_number"]);

            // Returns the row_number read from the first row through DbNullToZero, without
            // changing it.
            return result;
        }

        /// <summary>
        /// 法人番号から被法人の協専コードを取得
        /// </summary>
        /// <param name="corporateNumber"></param>
        /// <returns></returns>
        private string GetKyosaiKeiyakuCodeForHojin(string corporateNumber)
        {
            // The corporate number is re-encoded with the character set passed as the first
            // argument to EncodeNumberToAnyChars. The encoded text is then left-padded with '0' to
            // a minimum of seven characters. If the encoder returns a three-character string such
            // as "A1B", the result is "0000A1B". Results of seven characters or more are returned
            // unchanged and are never cut.
            string result = BrisaTra.Util.EncodeNumberToAnyChars(
                "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz!#$%&()+;=[]^{}~_`"
                , corporateNumber);

            //7桁に満たなかったらゼロ埋め
            if (result.Length < 7)
            {
                //ゼロ埋めは左側に
                result = new string('0', 7 - result.Length) + result;
            }
            // Returns the padded code, which is at least seven characters whenever the encoder
            // returns fewer than seven.
            return result;
        }

        /// <summary>
        /// 工事多階層データの登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        private void CreateExtraTreeIfNotExists(DbControl dbControl, DokujiConstructionTreeCsvData tree)
        {

            // The insert runs only when HasTree finds no match, so importing the same tree record
            // again adds no second row. The check and the insert are separate statements on the
            // same DbControl.
            if (!HasTree(dbControl, tree))
            {
                //jv_construction_tree登録
                List<SQLiteParameter> paramList = new List<SQLiteParameter>();

                // These nine key values repeat HasTree's key, so the inserted row is the one
                // HasTree looks for.
                paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));  //協専契約者コード
                paramList.Add(new SQLiteParameter("@branchCode", tree.ContractorBranchCode));           //協専支店コード
                paramList.Add(new SQLiteParameter("@constructionCode", tree.ConstructionCode));           //工事コード
                paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", tree.GetFirstKyosaiKeiyakuCodeForDb()));  //1次下請負人 協専コード
                paramList.Add(new SQLiteParameter("@firstBranchCode", tree.FirstBranchCode));           //1次下請負人 協専支店コード
                paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", tree.GetUpperKyosaiKeiyakuCodeForDb()));  //直上レベル 協専コード
                paramList.Add(new SQLiteParameter("@upperBranchCode", tree.UpperBranchCode));           //直上レベル 協専支店コード
                paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", tree.OwnKyosaiKeiyakuCode));      //自社 協専コード
                paramList.Add(new SQLiteParameter("@ownBranchCode", tree.OwnBranchCode));               //自社 協専支店コード
                // Names for the three tiers are stored as given in the CSV record.
                paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuName", tree.FirstKyosaiKeiyakuName));  //1次下請負人 協専契約者名
                paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuName", tree.UpperKyosaiKeiyakuName));  //直上レベル 協専契約者名
                paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuName", tree.OwnKyosaiKeiyakuName));   //自社 協専契約者名
                // Fields not taken from the import are stored as empty strings, not NULL.
                paramList.Add(new SQLiteParameter("@remarksToReceptor", string.Empty));   //受信者への確認事項          (取込対象外)
                paramList.Add(new SQLiteParameter("@referenceNumber_01", string.Empty));  //照合番号①                 (取込対象外)
                paramList.Add(new SQLiteParameter("@referenceNumber_02", string.Empty));  //照合番号②                 (取込対象外)
                paramList.Add(new SQLiteParameter("@referenceNumber_03", string.Empty));  //照合番号③                 (取込対象外)
                paramList.Add(new SQLiteParameter("@additionalText_01", string.Empty));   //追加テキスト①             (取込対象外)
                paramList.Add(new SQLiteParameter("@additionalText_02", string.Empty));   //追加テキスト②             (取込対象外)
                paramList.Add(new SQLiteParameter("@additionalText_03", string.Empty));   //追加テキスト③             (取込対象外)
                // The creating party is set to the contractor pair of the record.
                paramList.Add(new SQLiteParameter("@createdKyosaiKeiyakuCode", tree.ContractorKyosaiKeiyakuCode));  //作成元 協専契約者コード
                paramList.Add(new SQLiteParameter("@createdBranchCode", tree.ContractorBranchCode));           //作成元 協専支店コード
                paramList.Add(new SQLiteParameter("@createdEnvironment", string.Empty));    //作成環境
                // Registered and updated user both come from the current session's user name, not
                // from the CSV.
                paramList.Add(new SQLiteParameter("@registeredUser", _objCurrentCond.UserName));     //登録者                         
                paramList.Add(new SQLiteParameter("@updatedUser", _objCurrentCond.UserName));        //更新者                        

                //SQLの取得
                string strMainSql = Sql.BaseCcusBulkImportSql.GetSqlInsertTree();
                // The return value of ExecuteQuery is not checked.
                dbControl.ExecuteQuery(strMainSql, paramList.ToArray());

            }
        }

        /// <summary>
        /// ccus契約社データの取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="ccusCompanyId"></param>
        /// <returns></returns>
        private DataTable GetDtCompanyByCcusCompanyId(DbControl dbControl, String ccusCompanyId)
        {
            //jv_company取得条件
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // The whole company table query runs with one condition, the ID passed in.
            paramList.Add(new SQLiteParameter("@ccusCompanyId", ccusCompanyId));

            //SQLの取得
            string strMainSql = DokujiBulkImportSql.GetSqlSelectCompanyByCcusCompanyId();

            // The raw DataTable is returned. When nothing matches it can have zero rows, so
            // callers must check Rows.Count before reading a row.
            return dbControl.QuerySelect(strMainSql, paramList.ToArray());
            
        }

        /// <summary>
        /// 営業所既存チェック
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchBusinessCode"></param>
        /// <returns></returns>
        private bool HasBranchBusiness(DbControl dbControl, string kyosaiKeiyakuCode, string branchBusinessCode)
        {
            //存在確認パラメータ
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Branch offices are matched by contract code and branch business code only.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchBusinessCode", branchBusinessCode));

            //SQLの取得
            string strMainSql = DokujiBulkImportSql.GetSqlSelectBranchBusiness();

            DataTable RecBranchBusiness = dbControl.QuerySelect(strMainSql, paramList.ToArray());

            // Any matching row means the office already exists.
            return 0 < RecBranchBusiness.Rows.Count;
        }


        /// <summary>
        /// 取込時、月次社員Ｆを更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        private void UpdateTrWorkingHistoryMonthly(DbControl dbControl, DokujiWorkingHistoryCsvData working)
        {
            //稼働履歴結合キー（KyosaiKeiyakuCode,BranchCode,ConstructionCode,FirstKyosaiKeiyakuCode,FirstBranchCode,
            //UpperKyosaiKeiyakuCode,UpperBranchCode,OwnKyosaiKeiyakuCode,OwnBranchCode,ReceiverKyosaiKeiyakuCode,ReceiverBranchCode,
            //ReporterKyosaiKeiyakuCode,ReporterBranchCode,WorkingYearMonth,KyosaiWorkerCode）
            HashMap updateKey = new HashMap();

            // The map holds the fifteen record key values under column-style names, with the
            // cutoff date in place of the year-month, matching the key HasWorkingMonthly uses.
            updateKey.Put("kyosai_keiyaku_code", working.ContractorKyosaiKeiyakuCode);
            updateKey.Put("branch_code", working.ContractorBranchCode);
            updateKey.Put("construction_code", working.ConstructionCode);
            updateKey.Put("first_kyosai_keiyaku_code", working.GetFirstKyosaiKeiyakuCodeForDb());
            updateKey.Put("first_branch_code", working.FirstBranchCode);
            updateKey.Put("upper_kyosai_keiyaku_code", working.GetUpperKyosaiKeiyakuCodeForDb());
            updateKey.Put("upper_branch_code", working.UpperBranchCode);
            updateKey.Put("own_kyosai_keiyaku_code", working.OwnKyosaiKeiyakuCode);
            updateKey.Put("own_branch_code", working.OwnBranchCode);
            updateKey.Put("receiver_kyosai_keiyaku_code", working.ReceiverKyosaiKeiyakuCode);
            updateKey.Put("receiver_branch_code", working.ReceiverBranchCode);
            updateKey.Put("ReporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode);
            updateKey.Put("ReporterBranchCode", working.ReporterBranchCode);
            // The cutoff date identifies the monthly row, consistent with HasWorkingMonthly.
            updateKey.Put("working_year_month_cutoff_date", working.WorkingYearMonthCutoffDate);
            updateKey.Put("kyosai_worker_code", working.KyosaiWorkerCode);

            //更新項目（技術者ID、更新者）
            updateKey.Put("technician_id", working.TechnicianId);     //技術者ID
            // The same map also carries the new technician ID and the session user, so key values
            // and update values travel together.
            // UpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode decides which entries select
            // the row and which are written.
            updateKey.Put("updated_user", _objCurrentCond.UserName);  //更新者

            // sqlite TrWorkingHistoryMonthly 更新
            UpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode(dbControl, updateKey);

        }

        /// <summary>
        /// 取込時、CCUS連携取込Ｆを更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="working"></param>
        private void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl, DokujiWorkingHistoryCsvData working)
        {
            // 稼働情報結合キー(協専契約者コード　支店コード　工事コード　1次下請負人　協専コード　1次下請負人　支店コード　直上レベル　協専契約者コード　直上レベル　支店コード　自社　協専契約者コード　自社　支店コード　受信者　協専コード　受信者　支店コード　報告者　協専コード　報告者　支店コード　稼働年月度　作業員・技術者　協専コード)
            HashMap updateKey = new HashMap();

            // Same fifteen key values and names as in UpdateTrWorkingHistoryMonthly, again with
            // the cutoff date as the period key.
            updateKey.Put("kyosai_keiyaku_code", working.ContractorKyosaiKeiyakuCode);
            updateKey.Put("branch_code", working.ContractorBranchCode);
            updateKey.Put("construction_code", working.ConstructionCode);
            updateKey.Put("first_kyosai_keiyaku_code", working.GetFirstKyosaiKeiyakuCodeForDb());
            updateKey.Put("first_branch_code", working.FirstBranchCode);
            updateKey.Put("upper_kyosai_keiyaku_code", working.GetUpperKyosaiKeiyakuCodeForDb());
            updateKey.Put("upper_branch_code", working.UpperBranchCode);
            updateKey.Put("own_kyosai_keiyaku_code", working.OwnKyosaiKeiyakuCode);
            updateKey.Put("own_branch_code", working.OwnBranchCode);
            updateKey.Put("receiver_kyosai_keiyaku_code", working.ReceiverKyosaiKeiyakuCode);
            updateKey.Put("receiver_branch_code", working.ReceiverBranchCode);
            updateKey.Put("ReporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode);
            updateKey.Put("ReporterBranchCode", working.ReporterBranchCode);
            updateKey.Put("working_year_month_cutoff_date", working.WorkingYearMonthCutoffDate);
            // After the key, only the session user is added as an update value. The map then goes
            // to the base-class overload together with the DokujiBulkImport update action, which
            // selects how the base method applies it.
            updateKey.Put("kyosai_worker_code", working.KyosaiWorkerCode);

            //更新項目（更新者）
            updateKey.Put("updated_user", _objCurrentCond.UserName);  //更新者

            // sqlite CcusWorkingHistoryImportFlg 更新
            UpdateCcusWorkingHistoryImportFlg(dbControl, updateKey, BaseModel.CcusWorkingHistoryImportFlgUpdateAction.DokujiBulkImport);
        }



        #endregion
    }
}
