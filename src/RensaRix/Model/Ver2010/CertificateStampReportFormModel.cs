/*
 * Database reads, saving and file export for the certificate stamp check report form, all driven
 * by one Form3AllData instance. Each method builds SQLite parameters from the caller's data, takes
 * its SQL text from Sql.CertificateStampReportFormSql and runs it through the supplied DbControl,
 * so the class keeps no state of its own between calls. Most calls key their rows by the same six
 * values: contract code, branch code, construction code, reporter contract code, reporter branch
 * code and cutoff year-month. SaveRecord deletes the stored rows for that key and then inserts one
 * row per line and class code. GenerateFile hands header values and the whole data set to
 * OutputDesignatedFileFormModel to write an Excel or PDF file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RensaRix.Controller;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and the database behind
    /// dbControl.
    /// </summary>
    internal class CertificateStampReportFormModel : BaseModel
    {
        /// <summary>
        /// 就労日数を検索する.
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        /// <returns>就労日数のデータテーブル</returns>
        public DataTable SearchTrWorkingHistoryMonthly(SqliteController.DbControl dbControl, Form3AllData allData)
        {
            // The six key values scope the monthly working-history query to one construction, one
            // reporter and one cutoff month; the SQL text must use these exact parameter names.
            var parameterList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", allData.Branch_code),
                new SQLiteParameter("@constructionCode", allData.Construction_code),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", allData.Reporter_kyosai_keiyaku_code),
                new SQLiteParameter("@reporterBranchCode", allData.Reporter_branch_code),
                new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date),
            };

            // The SQL comes from a shared builder, so changing the query or its parameter names
            // means editing that builder and this list together.
            string sqlTrWorkingHistoryList = Sql.CertificateStampReportFormSql.GetSqlSelectTrWorkingHistoryMonthly();
            // The rows come back as a DataTable for the caller to read; no rows are filtered or
            // converted here.
            return (dbControl.QuerySelect(sqlTrWorkingHistoryList, parameterList.ToArray()));
        }

        /// <summary>
        /// 証紙チェック表を検索する.
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        /// <returns>証紙チェック表のデータテーブル</returns>
        public DataTable SearchCertificateStampReport(SqliteController.DbControl dbControl, Form3AllData allData)
        {
            // Uses the same six keys as the save and delete in SaveRecord, so this search reads
            // back exactly the rows a save wrote for that key.
            var parameterList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", allData.Branch_code),
                new SQLiteParameter("@constructionCode", allData.Construction_code),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", allData.Reporter_kyosai_keiyaku_code),
                new SQLiteParameter("@reporterBranchCode", allData.Reporter_branch_code),
                new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date),
            };

            string sqlTrWorkingHistoryList = Sql.CertificateStampReportFormSql.GetSqlSelectTrCertificateReport();
            // The local is named after working history but holds the certificate report query.
            return (dbControl.QuerySelect(sqlTrWorkingHistoryList, parameterList.ToArray()));
        }

        /// <summary>
        /// 証紙取扱い及びチェック表の集計データを取得する
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        /// <returns>証紙取扱い及びチェック表の集計データのデータテーブル</returns>
        public DataTable GetSumCertificate(SqliteController.DbControl dbControl, Form3AllData allData)
        {

            // The aggregate query is scoped by the same six keys as the detail searches, so its
            // totals cover the same rows those searches return.
            var parameterList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", allData.Branch_code),
                new SQLiteParameter("@constructionCode", allData.Construction_code),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", allData.Reporter_kyosai_keiyaku_code),
                new SQLiteParameter("@reporterBranchCode", allData.Reporter_branch_code),
                new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date),
            };

            string sqlSumCertificate = Sql.CertificateStampReportFormSql.GetSqlSelectSumCertificate();
            // Returns the summary rows as a DataTable; how the totals are computed lives in the
            // SQL builder.
            return (dbControl.QuerySelect(sqlSumCertificate, parameterList.ToArray()));
        }

        /// <summary>
        /// 既定値を検索する.
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        /// <param name="flgReporter">元請業者<ture>/下請業者<false></param>
        /// <returns>既定値のデータテーブル</returns>
        public DataTable SearchDefaultStampMoto(SqliteController.DbControl dbControl, Form3AllData allData, bool flgReporter)
        {
            // The parameter set does not depend on flgReporter; only the SQL text picked below
            // changes, so both variants must accept these same six names.
            var parameterList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", allData.Branch_code),
                new SQLiteParameter("@constructionCode", allData.Construction_code),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", allData.Reporter_kyosai_keiyaku_code),
                new SQLiteParameter("@reporterBranchCode", allData.Reporter_branch_code),
                new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date)
            };

            // flgReporter picks the SQL variant: true for a prime contractor, false for a
            // subcontractor, as the parameter's doc comment says.
            string sqlDefaultStampMoto = Sql.CertificateStampReportFormSql.GetSqlSelectDefaultStampMoto(flgReporter);
            return (dbControl.QuerySelect(sqlDefaultStampMoto, parameterList.ToArray()));
        }

        /// <summary>
        /// 既定値を検索する(下請けレポートの２番目の下請設定用).
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        /// <param name="own_kyosaiKeiyakuCode">下請け業者共済契約者</param>
        /// <param name="own_branchCode">下請け業者共済契約枝番</param>
        /// <param name="flgReporter">元請業者<ture>/下請業者<false></param>
        public DataTable SearchDefaultStampUnder(SqliteController.DbControl dbControl, Form3AllData allData, string own_kyosaiKeiyakuCode, string own_branchCode, bool flgReporter)
        {
            // Unlike the other queries, this key drops the reporter codes and adds the
            // subcontractor's own contract and branch codes, bound as @own_kyosai_keiyaku_code and
            // @own_branch_code.
            var parameterList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", allData.Branch_code),
                new SQLiteParameter("@constructionCode", allData.Construction_code),
                new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date),
                new SQLiteParameter("@own_kyosai_keiyaku_code", own_kyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", own_branchCode),
            };

            // As in SearchDefaultStampMoto, flgReporter only selects the SQL variant and leaves
            // the parameters unchanged.
            string sqlDefaultStampMoto = Sql.CertificateStampReportFormSql.GetSqlSelectDefaultStampUnder(flgReporter);
            return (dbControl.QuerySelect(sqlDefaultStampMoto, parameterList.ToArray()));
        }

        /// <summary>
        /// データを保存する.
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        public void SaveRecord(SqliteController.DbControl dbControl, Form3AllData allData)
        {
            // 削除
            string sqlDelete = Sql.CertificateStampReportFormSql.GetSQLDeleteTrCertificateReport();
            // The delete is given the same six key values that each insert below uses, so a
            // repeated save clears that key's earlier rows before writing the current ones.
            var delParameterList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                new SQLiteParameter("@branchCode", allData.Branch_code),
                new SQLiteParameter("@constructionCode", allData.Construction_code),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", allData.Reporter_kyosai_keiyaku_code),
                new SQLiteParameter("@reporterBranchCode", allData.Reporter_branch_code),
                new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date)
            };
            // The delete must run before the inserts; if it ran after, it would remove the rows
            // just written.
            dbControl.ExecuteQuery(sqlDelete, delParameterList.ToArray());

            // 登録
            DateTime dtNow = DateTime.Now;
            // Taken once before the loops, so every row from one save gets the same registered_at
            // value; "HH" is the 24-hour clock, so 2 PM is written as "14".
            string nowTimestamp = dtNow.ToString("yyyyMMddHHmmss");
            // The insert SQL is fetched once and reused for every row; only the parameter values
            // change.
            string sqlInsert = Sql.CertificateStampReportFormSql.GetSQLInsertTrCertificateReport();
            // Pages and lines are flattened; the row position stored for each line is its
            // Row_number, not its place in these lists.
            foreach (var pageData in allData.PageDataList)
            {
                // An empty LineDataList on a page writes nothing for that page, and an empty
                // PageDataList leaves the key with no rows after the delete.
                foreach (var lineData in pageData.LineDataList)
                {
                    // Each line is written six times, once per class code; 2 pages of 10 lines
                    // each give 20 lines × 6 = 120 inserts.
                    for (int classCode = 1; classCode <= 6; classCode++)
                    {
                        // Each class code fills only its own column group and sends "" for all
                        // others: 1 carries the report header fields, 2 acceptance, 3 pasting, 4
                        // payout, 5 the summary totals and 6 the remaining stamp count. Class 1
                        // header values and class 5 totals come from allData, so they repeat on
                        // every line. Numeric values are stored as strings via ToString.
                        var parameterList = new List<SQLiteParameter>
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code),
                            new SQLiteParameter("@branchCode", allData.Branch_code),
                            new SQLiteParameter("@constructionCode", allData.Construction_code),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode", allData.Reporter_kyosai_keiyaku_code),
                            new SQLiteParameter("@reporterBranchCode", allData.Reporter_branch_code),
                            new SQLiteParameter("@workingYearMonthCutoffDate", allData.Working_year_month_cutoff_date),
                            new SQLiteParameter("@class_code", classCode),
                            new SQLiteParameter("@row_number", lineData.Row_number),
                            new SQLiteParameter("@reporting_month", classCode == 1 ? allData.Reporting_month : ""),
                            new SQLiteParameter("@construction_completion_date", classCode == 1 ? allData.Construction_completion_date : ""),
                            new SQLiteParameter("@reporting_date", classCode == 1 ? allData.Reporting_date : ""),
                            new SQLiteParameter("@acceptance_date", classCode == 2 ? lineData.Acceptance_date : ""),
                            new SQLiteParameter("@acceptance_stamps", classCode == 2 ? lineData.Acceptance_stamps.ToString() : ""),
                            new SQLiteParameter("@pasting_date", classCode == 3 ? lineData.Pasting_date : ""),
                            new SQLiteParameter("@pasting_kyosai_worker_number", classCode == 3 ? lineData.Pasting_kyosai_worker_number.ToString() : ""),
                            new SQLiteParameter("@pasting_stamps", classCode == 3 ? lineData.Pasting_stamps.ToString() : ""),
                            new SQLiteParameter("@payout_date", classCode == 4 ? lineData.Payout_date : ""),
                            new SQLiteParameter("@subcontract_name", classCode == 4 ? lineData.Subcontract_name : ""),
                            new SQLiteParameter("@payout_kyosai_worker_number", classCode == 4 ? lineData.Payout_kyosai_worker_number.ToString() : ""),
                            new SQLiteParameter("@payout_stamps", classCode == 4 ? lineData.Payout_stamps.ToString() : ""),
                            new SQLiteParameter("@acceptance_stamps_total", classCode == 5 ? allData.SummaryData.Acceptance_stamps_total.ToString() : ""),
                            new SQLiteParameter("@pasting_kyosai_worker_number_total", classCode == 5 ? allData.SummaryData.Pasting_kyosai_worker_number_total.ToString() : ""),
                            new SQLiteParameter("@pasting_stamps_total", classCode == 5 ? allData.SummaryData.Pasting_stamps_total.ToString() : ""),
                            new SQLiteParameter("@payout_kyosai_worker_number_total", classCode == 5 ? allData.SummaryData.Payout_kyosai_worker_number_total.ToString() : ""),
                            new SQLiteParameter("@payout_stamps_total", classCode == 5 ? allData.SummaryData.Payout_stamps_total.ToString() : ""),
                            new SQLiteParameter("@certificate_stamp_remaining_number", classCode == 6 ? lineData.Certificate_stamp_remaining_number.ToString() : ""),
                            new SQLiteParameter("@registered_at", nowTimestamp),
                            new SQLiteParameter("@registered_user", ""),    // 証紙チェック表をできるだけ戻したいため、登録ユーザーは保存しない。
                        };
                        // Runs one insert per row with no batching here, so the number of
                        // statements grows with the lines × 6.
                        dbControl.ExecuteQuery(sqlInsert, parameterList.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// 選択したファイル形式、フォームバージョン、セルリストに対応したファイルを出力する.
        /// </summary>
        /// <param name="dbControl">データベースコントローラー</param>
        /// <param name="allData">全帳票データクラス</param>
        public int GenerateFile(SqliteController.DbControl dbControl, Form3AllData allData)
        {
            // FlgPdf false selects the Excel kind and true selects PDF; both still go through
            // ExportForExcelFile, which receives the kind as a parameter.
            int ExportFormatKbn = allData.ExportInfo.FlgPdf == false ? (int)FileKbn.Kind_excel : (int)FileKbn.Kind_pdf;
            // The form version is fixed to the FORM3 certificate layout for every export from this
            // method.
            int formVersion = (int)FormKbn.CERTIFICATE_FORM3;
            // Maps header field names to the display strings prepared in ExportInfo; the names
            // must match what the exporter expects, and adding a duplicate key would make this
            // initializer throw ArgumentException. ReportingStartDay and ReportingEndDay are
            // always sent empty.
            var hdForm = new Dictionary<string, string>()
            {
                { "ReportingDateYear",              allData.ExportInfo.ReportingDateYear },
                { "ReportingDateMonth",             allData.ExportInfo.ReportingDateMonth },
                { "ReportingDateDay",               allData.ExportInfo.ReportingDateDay },
                { "KyosaiKeiyakuName",              allData.ExportInfo.KyosaiKeiyakuName },
                { "ConstructionName",               allData.ExportInfo.ConstructionName },
                { "ConstructionCode",               allData.ExportInfo.ConstructionCode },
                { "KyosaiKeiyakuNameUnder",         allData.ExportInfo.KyosaiKeiyakuNameUnder },
                { "KyosaiKeiyakuCode1",             allData.ExportInfo.KyosaiKeiyakuCode1 },
                { "KyosaiKeiyakuCode2",             allData.ExportInfo.KyosaiKeiyakuCode2 },
                { "CcusCompanyId",                  allData.ExportInfo.CcusCompanyId },
                { "SiteId",                         allData.ExportInfo.SiteId },
                { "SumWorkers",                     allData.ExportInfo.SumWorkers },
                { "SumWorkingDay",                  allData.ExportInfo.SumWorkingDay },
                { "ConstructionKoukiFromDateYear",  allData.ExportInfo.ConstructionKoukiFromDateYear },
                { "ConstructionKoukiFromDateMonth", allData.ExportInfo.ConstructionKoukiFromDateMonth },
                { "ConstructionKoukiFromDateDay",   allData.ExportInfo.ConstructionKoukiFromDateDay },
                { "ConstructionKoukiToDateYear",    allData.ExportInfo.ConstructionKoukiToDateYear },
                { "ConstructionKoukiToDateMonth",   allData.ExportInfo.ConstructionKoukiToDateMonth },
                { "ConstructionKoukiToDateDay",     allData.ExportInfo.ConstructionKoukiToDateDay },
                { "ReportingMonth",                 allData.ExportInfo.ReportingMonth},
                { "ConstructionCompletionDateYear", allData.ExportInfo.ConstructionCompletionDateYear},
                { "ConstructionCompletionDateMonth",allData.ExportInfo.ConstructionCompletionDateMonth},
                { "ConstructionCompletionDateDay",  allData.ExportInfo.ConstructionCompletionDateDay},
                { "ReportingStartDay",              ""},
                { "ReportingEndDay",                ""},
    };
            // The exporter writes into the directory given in ExportInfo.OutputDirPath; the second
            // constructor argument is passed as an empty string.
            var generate = new OutputDesignatedFileFormModel(allData.ExportInfo.OutputDirPath, string.Empty);
            // The exporter's integer result is returned unchanged, so its meaning is defined by
            // ExportForExcelFile; the database handle and full data set go along with the header
            // dictionary.
            return (generate.ExportForExcelFile(dbControl, hdForm, ExportFormatKbn, formVersion, allData));
        }
    }
}
