/*
 * Helpers for the CCUS bulk import that turn one parsed CSV row into an original-record object
 * tied to its source line, and that query the import SQLite database for existing daily or monthly
 * work history, workers, or construction-plus-worker pairs. Each check method binds values from a
 * CcusWorkingHistoryCsvData into SQLiteParameter objects, runs a query obtained from
 * BaseCcusBulkImportSql through the caller's DbControl, and reports whether any row came back.
 * Row-number lookups read a single row_number column, and a company lookup returns its whole
 * result table. The flag update gathers the same key fields plus the current user from
 * _objCurrentCond into a HashMap and passes it to an overload with the bulk-import action.
 */
using PropertyLevelFourKey = System.Tuple<string, string, string, string>;
using PropertyLevelFiveKey = System.Tuple<string, string, string, string, string>;
using PropertyLevelSevenKey = System.Tuple<string, string, string, string, string, string, string>;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using ManipulateCSV.DataMapper;
using NLog;
using SqliteController;
using BrisaTra;
using System.Data.SQLite;

namespace RensaRix.Model.Ver2207
{
#pragma warning disable CS8618
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        /// <summary>
        /// 読み込んだ独自帳票一括取込CSVオリジナルから、指定した行のデータを抽出して
        /// 独自帳票一括取込CSVデータ項目を返します。
        /// </summary>
        private CcusOriginalRecordInfo GetCsvOriginal(CcusCoordinationCsv x, int index)
        {
            // The index is zero-based, so the row at index 0 gets LineNo 1, and the raw text is
            // found by matching that LineNo in CsvOriginalList. If no entry has that number,
            // FirstOrDefault yields the default value of OriginalLine's type. record_type and
            // col02 through col50 are copied field by field, so a column added to
            // CcusCoordinationCsv must also be added here.
            var ret = new CcusOriginalRecordInfo()
            {
                LineNo = index + 1,
                OriginalLine = CsvOriginalList.Where(y => y.LineNo == index + 1).Select(y => y.OriginalLine).FirstOrDefault(),
                record_type = x.record_type,
                col02 = x.col02,
                col03 = x.col03,
                col04 = x.col04,
                col05 = x.col05,
                col06 = x.col06,
                col07 = x.col07,
                col08 = x.col08,
                col09 = x.col09,
                col10 = x.col10,
                col11 = x.col11,
                col12 = x.col12,
                col13 = x.col13,
                col14 = x.col14,
                col15 = x.col15,
                col16 = x.col16,
                col17 = x.col17,
                col18 = x.col18,
                col19 = x.col19,
                col20 = x.col20,
                col21 = x.col21,
                col22 = x.col22,
                col23 = x.col23,
                col24 = x.col24,
                col25 = x.col25,
                col26 = x.col26,
                col27 = x.col27,
                col28 = x.col28,
                col29 = x.col29,
                col30 = x.col30,
                col31 = x.col31,
                col32 = x.col32,
                col33 = x.col33,
                col34 = x.col34,
                col35 = x.col35,
                col36 = x.col36,
                col37 = x.col37,
                col38 = x.col38,
                col39 = x.col39,
                col40 = x.col40,
                col41 = x.col41,
                col42 = x.col42,
                col43 = x.col43,
                col44 = x.col44,
                col45 = x.col45,
                col46 = x.col46,
                col47 = x.col47,
                col48 = x.col48,
                col49 = x.col49,
                col50 = x.col50,
            };
            // A new object is built on every call; nothing in CsvOriginalList or the input row is
            // changed.
            return ret;
        }

        /// <summary>
        /// オリジナル.セル列【08元請職長技能者番号】が入力されているかを返します。
        /// （存在チェックリスト[共通]用。）
        /// </summary>
        private bool ExistsChecklistCommon(CcusOriginalRecordInfo x)
        {
            // オリジナル.セル列【08元請職長技能者番号】から最初の10文字を切り出して空欄出ない場合
            return !string.IsNullOrEmpty(CutOverString(x.col08, 10));
        }

        /// <summary>
        /// 独自帳票一括取込データから、建退共労働者番号と技能者IDの組を返します。
        /// </summary>
        private (string kyosaiWorkerCode, string technicianId) GetCsvWorkerProp1Prop2Anonymous(CcusOriginalRecordInfo x)
        {
            // The tuple's first element is the truncated col08 value and its second is col06
            // unchanged, so a col06 value longer than ten characters is not truncated here.
            return (
                CutOverString(x.col08, 10), // オリジナル.セル列【08元請職長技能者番号】から最初の10文字を切り出したもの
                x.col06 // オリジナル.セル列【06自社技能者ID】
            );
        }

        /// <summary>
        /// 独自帳票一括取込データベースに作業履歴（日報）が
        /// 存在するかチェックを入れます。
        /// </summary>
        protected bool HasWorkingDaily(DbControl dbControl, CcusWorkingHistoryCsvData working)
        {
            // Fifteen parameters identify one daily history row: contractor, site, first-tier,
            // upper-tier, own, receiver and reporter company codes with their branches, plus the
            // working year-month and worker code. Their names must match the placeholders in
            // GetSqlSelectWorkingHistoryDaily.
            List<SQLiteParameter> prmList = new List<SQLiteParameter>();
            // Contractor, first-tier and upper-tier keiyaku codes go through the ForDb getters,
            // while own, receiver and reporter codes are bound as the raw properties, so the
            // stored format differs between these groups.
            prmList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
            prmList.Add(new SQLiteParameter("@constructionCode", working.SiteId));
            prmList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
            prmList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
            prmList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
            prmList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
            prmList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
            prmList.Add(new SQLiteParameter("@workingYearMonth", working.WorkingYearMonth));
            prmList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
            var prms = prmList;
            var sql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryDaily();
            // The result is true as soon as at least one row matches. Duplicates are not told
            // apart from a single match.
            DataTable dt = dbControl.QuerySelect(sql, prms.ToArray());
            return 0 < dt.Rows.Count;
        }

        /// <summary>
        /// 独自帳票一括取込データベースに作業履歴（月報）が
        /// 存在するかチェックを入れます。
        /// </summary>
        protected bool HasWorkingMonthly(DbControl dbControl, CcusWorkingHistoryCsvData working)
        {
            // The same key set as the daily check, except that the period is bound as
            // WorkingYearMonthCutoffDate under @workingYearMonthCutoffDate rather than
            // WorkingYearMonth.
            List<SQLiteParameter> prmList = new List<SQLiteParameter>();
            prmList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
            prmList.Add(new SQLiteParameter("@constructionCode", working.SiteId));
            prmList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", working.GetFirstKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@firstBranchCode", working.FirstBranchCode));
            prmList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", working.GetUpperKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@upperBranchCode", working.UpperBranchCode));
            prmList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
            prmList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", working.ReceiverKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@receiverBranchCode", working.ReceiverBranchCode));
            prmList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@reporterBranchCode", working.ReporterBranchCode));
            prmList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", working.WorkingYearMonthCutoffDate));
            prmList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
            var prms = prmList;
            var sql = BaseCcusBulkImportSql.GetSqlSelectWorkingHistoryMonthly();
            // Any matching row makes the method return true. An empty table returns false.
            DataTable dt = dbControl.QuerySelect(sql, prms.ToArray());
            return 0 < dt.Rows.Count;
        }

        /// <summary>
        /// 独自帳票一括取込データベースに建退共労働者情報が
        /// 存在するかチェックを入れます。
        /// </summary>
        protected bool HasWorker(DbControl dbControl, CcusWorkingHistoryCsvData working)
        {
            // The worker is looked up under the worker's own company code, bound to
            // @kyosaiKeiyakuCode, not the contractor code that the history checks bind to that
            // name.
            List<SQLiteParameter> prmList = new List<SQLiteParameter>();
            prmList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
            var prms = prmList;
            var sql = BaseCcusBulkImportSql.GetSqlSelectWorker();
            // Returns true when at least one worker row matches the own company code and worker
            // code.
            DataTable dt = dbControl.QuerySelect(sql, prms.ToArray());
            return 0 < dt.Rows.Count;
        }

        /// <summary>
        /// 独自帳票一括取込データベースに工事情報、
        /// 建退共労働者情報が両方
        /// 存在するかチェックを入れます。
        /// </summary>
        protected bool HasConstructionAndWorker(DbControl dbControl, CcusWorkingHistoryCsvData working)
        {
            // Six parameters: contractor code (ForDb form), contractor branch, site, own company
            // code and branch, and worker code. Both the construction and the worker must match
            // for a row to come back.
            List<SQLiteParameter> prmList = new List<SQLiteParameter>();
            prmList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", working.GetContractorKyosaiKeiyakuCodeForDb()));
            prmList.Add(new SQLiteParameter("@branchCode", working.ContractorBranchCode));
            prmList.Add(new SQLiteParameter("@constructionCode", working.SiteId));
            prmList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", working.OwnKyosaiKeiyakuCode));
            prmList.Add(new SQLiteParameter("@ownBranchCode", working.OwnBranchCode));
            prmList.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
            var prms = prmList;
            var sql = BaseCcusBulkImportSql.GetSqlSelectConstructionAndWorker();
            // Only a non-empty result counts as present, so a missing construction or a missing
            // worker both yield false.
            DataTable dt = dbControl.QuerySelect(sql, prms.ToArray());
            return 0 < dt.Rows.Count;
        }

        /// <summary>
        /// 独自帳票一括取込データベースから、作業日報の最大行番号を
        /// 取得します（日報用）
        /// </summary>
        protected int GetNextRowNumberOnDaily
            (DbControl dbControl, SQLiteParameter[] parameters)
        {
            // Starts at 0 so that an empty result returns 0 without touching dt.Rows[0].
            int rowNumber = 0;
            var sql = BaseCcusBulkImportSql.GetSqlMaxRowNumberOnDaily();
            // The caller builds the parameter array, and its names must match the placeholders in
            // GetSqlMaxRowNumberOnDaily.
            DataTable dt = dbControl.QuerySelect(sql, parameters);
            if (dt.Rows.Count == 0)
            {
                return rowNumber;
            }
            // Only the first row's row_number column is read, and Util.DbNullToZero turns a
            // database null into 0. The value comes back exactly as the query returns it, with
            // nothing added here.
            rowNumber =
                Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return rowNumber;
        }

        /// <summary>
        /// 独自帳票一括取込データベースから、作業日報の最大行番号を
        /// 取得します（月報用）
        /// </summary>
        protected int GetNextRowNumberOnMonthly
            (DbControl dbControl, SQLiteParameter[] parameters)
        {
            // Same flow as the daily version, but with the monthly SQL. 0 is returned when the
            // query yields no rows.
            int rowNumber = 0;
            var sql = BaseCcusBulkImportSql.GetSqlMaxRowNumberOnMonthly();
            DataTable dt = dbControl.QuerySelect(sql, parameters);
            if (dt.Rows.Count == 0)
            {
                return rowNumber;
            }
            // A DBNull row_number, such as an aggregate over no rows, becomes 0 through
            // Util.DbNullToZero.
            rowNumber =
                Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return rowNumber;
        }

        /// <summary>
        /// 独自帳票一括取込データベースから、CcusCompanyIdに一致する
        /// 会社情報を取得、返却します。
        /// </summary>
        protected DataTable GetDtCompanyByCcusCompanyId(
            DbControl dbControl,
            string ccusCompanyId
        )
        {
            // The query comes from DokujiBulkImportSql rather than BaseCcusBulkImportSql and binds
            // only @ccusCompanyId.
            List<SQLiteParameter> prmList = new List<SQLiteParameter>();
            prmList.Add(new SQLiteParameter("@ccusCompanyId", ccusCompanyId));
            var prms = prmList;
            var sql =
                DokujiBulkImportSql.GetSqlSelectCompanyByCcusCompanyId();
            // The whole DataTable is returned, so callers must handle zero rows or several rows
            // themselves.
            return dbControl.QuerySelect(sql, prms.ToArray());
        }

        /// <summary>
        /// 独自帳票一括取込データベースのインポートフラグを更新します。
        /// </summary>
        protected void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl,
            CcusWorkingHistoryCsvData working)
        {
            // The key set mirrors the monthly check, with the period given as
            // working_year_month_cutoff_date, plus updated_user. It identifies which history row
            // gets its import flag changed.
            var items = new HashMap();
            items.Put("kyosai_keiyaku_code", working.GetContractorKyosaiKeiyakuCodeForDb());
            items.Put("branch_code", working.ContractorBranchCode);
            items.Put("construction_code", working.SiteId);
            items.Put("first_kyosai_keiyaku_code", working.GetFirstKyosaiKeiyakuCodeForDb());
            items.Put("first_branch_code", working.FirstBranchCode);
            items.Put("upper_kyosai_keiyaku_code", working.GetUpperKyosaiKeiyakuCodeForDb());
            items.Put("upper_branch_code", working.UpperBranchCode);
            items.Put("own_kyosai_keiyaku_code", working.OwnKyosaiKeiyakuCode);
            items.Put("own_branch_code", working.OwnBranchCode);
            items.Put("receiver_kyosai_keiyaku_code", working.ReceiverKyosaiKeiyakuCode);
            items.Put("receiver_branch_code", working.ReceiverBranchCode);
            // These two keys are written exactly as shown, and the overload that consumes this map
            // must look them up under the same names.
            items.Put("ReporterKyosaiKeiyakuCode", working.ReporterKyosaiKeiyakuCode);
            items.Put("ReporterBranchCode", working.ReporterBranchCode);
            items.Put("working_year_month_cutoff_date", working.WorkingYearMonthCutoffDate);
            items.Put("kyosai_worker_code", working.KyosaiWorkerCode);
            // _objCurrentCond must be set before this call, because its UserName is written as the
            // updating user.
            items.Put("updated_user", _objCurrentCond.UserName);
            // The map goes to the overload, and
            // CcusWorkingHistoryImportFlgUpdateAction.CcusBulkImport tells it which update path to
            // use.
            UpdateCcusWorkingHistoryImportFlg(dbControl, items,
                CcusWorkingHistoryImportFlgUpdateAction.CcusBulkImport);
        }

        /// <summary>
        /// One logger shared by every instance, named after the declaring class by
        /// GetCurrentClassLogger.
        /// </summary>
        protected static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
    }
#pragma warning restore CS8618
}
