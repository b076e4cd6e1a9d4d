/*
 * Writes company and construction records read from CSV into the database as temporary data. One
 * method inserts a list of companies and the other inserts a single construction. Each maps record
 * fields and fixed code values onto named SQLite parameters, takes its INSERT text from
 * BaseCcusBulkImportSql and runs it through the DbControl the caller passes in. Both record
 * _objCurrentCond.UserName as the registering and updating user. On any exception they log it and
 * rethrow it unchanged.
 */
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 一括登録 モデルクラス
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        /// <summary>
        /// 企業情報（一時データ）の登録
        /// </summary>
        /// <param name="dbControl">DB接続情報</param>
        /// <param name="companyCsvDataList">csv読込データ</param>
        /// <returns></returns>
        private int InsertTempCompanies(DbControl dbControl, List<DokujiCompanyCsvData> companyCsvDataList)
        {
            // Nothing below changes this value, so a completed call returns 0 however many
            // companies were written. Callers learn of a failure only through the rethrown
            // exception.
            int returnValue = 0;
            try
            {
                // Runs one INSERT per entry, in list order, with a new parameter list built for
                // each company. An empty list makes no database call and returns 0.
                foreach (var company in companyCsvDataList)
                {
                    // DBに登録する
                    var param = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", company.GetKyosaiKeiyakuCodeForDb()),
                        new SQLiteParameter("@branchCode", company.BranchCode),
                        new SQLiteParameter("@corporateNumber", company.CorporateNumber),
                        new SQLiteParameter("@dataType", "1"),
                        new SQLiteParameter("@companyType", "4"),
                        new SQLiteParameter("@kyosaiKeiyakuName", company.KyosaiKeiyakuName),
                        new SQLiteParameter("@postCode", company.PostCode),
                        new SQLiteParameter("@prefecture", company.Prefecture),
                        new SQLiteParameter("@address_1", company.Address1),
                        new SQLiteParameter("@address_2", company.Address2),
                        new SQLiteParameter("@address_3", company.Address3),
                        new SQLiteParameter("@tel", company.Tel),
                        new SQLiteParameter("@fax", company.Fax),
                        new SQLiteParameter("@contactMailAddress", company.ContactMailAddress),
                        new SQLiteParameter("@contactDepartment", company.ContactDepartment),
                        new SQLiteParameter("@contactPosition", string.Empty),
                        new SQLiteParameter("@contactPersonName", company.ContactPersonName),
                        new SQLiteParameter("@reportType", "1"),
                        new SQLiteParameter("@cutoffDate", company.CutoffDate),
                        new SQLiteParameter("@cutoffDateMonthType", DBNull.Value),
                        new SQLiteParameter("@companyNameAlias", company.CompanyNameAlias),
                        new SQLiteParameter("@recordStatus", "Y"),
                        new SQLiteParameter("@effectiveDate", DBNull.Value),
                        new SQLiteParameter("@effectiveDateTermination", DBNull.Value),
                        new SQLiteParameter("@branchBusinessCode", "0000000"),
                        new SQLiteParameter("@ccusCompanyId", company.CcusCompanyId),
                        new SQLiteParameter("@registeredUser", _objCurrentCond.UserName),
                        new SQLiteParameter("@updatedUser", _objCurrentCond.UserName),
                    };

                    // The parameter names above must match the placeholders in this SQL text, so
                    // renaming one on either side needs the other changed too.
                    var sql = BaseCcusBulkImportSql.GetSqlInsertCompanyTemp();
                    // The result of ExecuteQueryOne is discarded, and the number of rows written
                    // is not checked.
                    dbControl.ExecuteQueryOne(sql, param.ToArray());
                }
            }
            catch (Exception e)
            {
                // The message and stack trace are logged as two separate entries. Companies
                // inserted by earlier passes have already been sent through dbControl, and this
                // method does not undo them; whether they are kept depends on how the caller
                // handles that connection.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // A bare throw keeps the original exception object and stack trace for the caller.
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// 工事情報（一時データ）の登録
        /// </summary>
        /// <param name="dbControl">DB接続情報</param>
        /// <param name="constructionCsvData">csv読込データ</param>
        /// <returns></returns>
        private int InsertTempConstruction(DbControl dbControl, DokujiConstructionCsvData constructionCsvData)
        {
            // As in InsertTempCompanies, this stays 0, so only an exception reports a failure.
            int returnValue = 0;
            // Unlike the company insert, kyosaiKeiyakuCode is taken as ContractorKyosaiKeiyakuCode
            // without a ForDb conversion. Columns that the construction record does not supply get
            // empty strings rather than DBNull, so they are stored as '' and not NULL. The flag
            // values (dataType "1", reportType "1", electronicApplicationStatus "Y", jvStatus "0",
            // designatedFormatImportStatus "1") are the same on every row this method writes.
            try
            {
                // DBに登録する
                var param = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", constructionCsvData.ContractorKyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", constructionCsvData.ContractorBranchCode),
                    new SQLiteParameter("@constructionCode", constructionCsvData.ConstructionCode),
                    new SQLiteParameter("@kyosaiKeiyakuName", constructionCsvData.ContractorKyosaiKeiyakuName),
                    new SQLiteParameter("@constructionName", constructionCsvData.ConstructionName),
                    new SQLiteParameter("@dataType", "1"),
                    new SQLiteParameter("@reportType", "1"),
                    new SQLiteParameter("@businessCode", string.Empty),
                    new SQLiteParameter("@branchBusinessCode", constructionCsvData.BranchBusinessCode),
                    new SQLiteParameter("@ownerName", string.Empty),
                    new SQLiteParameter("@contractorName", string.Empty),
                    new SQLiteParameter("@contractorType", string.Empty),
                    new SQLiteParameter("@constructionStartingDate", constructionCsvData.ConstructionStartingDate),
                    new SQLiteParameter("@constructionCompletionDate", constructionCsvData.ConstructionCompletionDate),
                    new SQLiteParameter("@cutoffDate", constructionCsvData.ConstructionCutoffDay),
                    new SQLiteParameter("@cutoffDateMonthType", string.Empty),
                    new SQLiteParameter("@constructionNameAlias", constructionCsvData.ConstructionNameAlias),
                    new SQLiteParameter("@constructionCompanyNameAlias", constructionCsvData.ConstructionNameAlias),
                    new SQLiteParameter("@postCode", string.Empty),
                    new SQLiteParameter("@prefecture", string.Empty),
                    new SQLiteParameter("@address_1", string.Empty),
                    new SQLiteParameter("@address_2", string.Empty),
                    new SQLiteParameter("@address_3", string.Empty),
                    new SQLiteParameter("@tel", string.Empty),
                    new SQLiteParameter("@fax", string.Empty),
                    new SQLiteParameter("@contactMailAddress", string.Empty),
                    new SQLiteParameter("@contactDepartment", string.Empty),
                    new SQLiteParameter("@contactPosition", string.Empty),
                    new SQLiteParameter("@contactPersonName", string.Empty),
                    new SQLiteParameter("@additionalText_01", string.Empty),
                    new SQLiteParameter("@additionalText_02", string.Empty),
                    new SQLiteParameter("@additionalText_03", string.Empty),
                    new SQLiteParameter("@recordStatus", "Y"),
                    new SQLiteParameter("@constructionStatus", constructionCsvData.ConstructionStatus),
                    new SQLiteParameter("@electronicApplicationStatus", "Y"),
                    new SQLiteParameter("@siteId", constructionCsvData.SiteId),
                    new SQLiteParameter("@jvName", string.Empty),
                    new SQLiteParameter("@jvStatus", "0"),
                    new SQLiteParameter("@designatedFormatImportStatus", "1"),
                    new SQLiteParameter("@primeFirstBatchCsvImportStatus", "0"),
                    new SQLiteParameter("@multipleConstructionAggregationStatus", "0"),
                    new SQLiteParameter("@registeredUser", _objCurrentCond.UserName),
                    new SQLiteParameter("@updatedUser", _objCurrentCond.UserName),
                };

                // The SQL placeholders must match the parameter names listed above.
                var sql = BaseCcusBulkImportSql.GetSqlInsertConstructionTemp();
                // Makes exactly one insert for the single construction record, and its result is
                // not inspected.
                dbControl.ExecuteQueryOne(sql, param.ToArray());
            }
            catch (Exception e)
            {
                // Logs the same way as the company insert, message first and then stack trace,
                // before rethrowing.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // A bare throw passes the original exception to the caller unchanged.
                throw;
            }

            // Returns 0 on every call that completes.
            return returnValue;
        }

    }
}
