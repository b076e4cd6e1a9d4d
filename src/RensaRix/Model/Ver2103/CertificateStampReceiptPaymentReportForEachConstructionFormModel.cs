/*
 * Reads and saves the per-construction stamp receipt and payment report data, and writes it out as
 * an Excel or PDF file. Every query and write is keyed on the same three values: contract-holder
 * code, branch code and construction code. Reads take these keys from a HashMap, and saves take
 * them from Form032AllData. Reads bind the keys as SQLite parameters, fetch SQL text from
 * CertificateStampReceiptPaymentReportForEachConstructionFormSql and run it through
 * DbControl.QuerySelect. Saving deletes the stored rows for the key, then inserts a header row, a
 * footer row and one row per detail line, all with the same insert statement. File output passes a
 * string map and the form data to OutputDesignatedFileFormModel.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RensaRix.Define;
using RensaRix.Model.Ver2103.Sql;
using RensaRix.ViewModel.Ver2103;
using SqliteController;
using BrisaTra;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// [6030]証紙受払報告書(工事別)画面のモデルクラスです。
    /// </summary>
    public class CertificateStampReceiptPaymentReportForEachConstructionFormModel : BaseModel
    {
        /// <summary>
        /// 工事に対して稼働年月データが登録されているかをチェックする
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">検索条件格納マップ</param>
        /// <returns>稼働年月履歴が存在しているかのフラグ</returns>
        public bool IsExistsWorkingHistoryMonthly(DbControl dbControl,HashMap map)
        {
            // The three key values come from the map as stored, with no checks here, and bind to
            // the placeholders in the count SQL.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructioncode", map.Get("construction_code")));

            string sql = CertificateStampReceiptPaymentReportForEachConstructionFormSql.GetSqlCountWorkingHistoryMonthly();
            DataTable dt = dbControl.QuerySelect(sql, paramList.ToArray());
            // The query is expected to return at least one row, whose first cell holds a count.
            // The cell goes through ToString and int.Parse, so a count of 3 gives true and 0 gives
            // false. A cell whose text is not an integer makes int.Parse throw instead of
            // returning false.
            return int.Parse(dt.Rows[0][0].ToString()) > 0;
        }

        /// <summary>
        /// ヘッダ・フッタ部分データを検索する。
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">初期処理で受け取った企業情報を含む検索条件情報</param>
        /// <returns>取得したDataTable</returns>
        public DataTable GetDtHeaderFooter(DbControl dbControl,HashMap map)
        {
            // Binds the same three keys as the history check. The DataTable comes back from
            // QuerySelect unchanged, and callers read the header and footer columns from it.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructioncode", map.Get("construction_code")));

            string sql = CertificateStampReceiptPaymentReportForEachConstructionFormSql.GetSqlSelectConstructionCertificateReportHeaderFooter();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// 明細部分データを検索する。
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">初期処理で受け取った企業情報を含む検索条件情報</param>
        /// <returns>取得したDataTable</returns>
        public DataTable GetDtDetail(DbControl dbControl,HashMap map)
        {
            // Same key binding as the header and footer read, but with the detail-row SQL. Any
            // ordering of the returned lines comes from that SQL, not from this method.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructioncode", map.Get("construction_code")));

            string sql = CertificateStampReceiptPaymentReportForEachConstructionFormSql.GetSqlSelectConstructionCertificateReportDetail();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// 初期処理 管理手控（工事別）のヘッダ部分を検索する。（親子会社の親会社かチェックするため）
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">検索条件格納マップ</param>
        /// <param name="flgReporter">報告者フラグ</param>
        /// <returns>取得したDataTable</returns>
        public DataTable SearchDefaultStampMoto(DbControl dbControl,HashMap map, bool flgReporter)
        {
            // The parameter set is the same whatever flgReporter is. The flag only goes to
            // GetSqlSelectDefaultStampMoto, which picks the SQL text that runs.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));

            // Passing true or false selects different SQL from the builder. The result table is
            // returned unchanged.
            string sql = CertificateStampReceiptPaymentReportForEachConstructionFormSql.GetSqlSelectDefaultStampMoto(flgReporter);
            DataTable dt = dbControl.QuerySelect(sql, paramList.ToArray());
            return dt;
        }
        
        /// <summary>
        /// 登録情報をクリアし再登録する。
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="allData">202更新情報一式</param>
        public void SaveRecord(DbControl dbControl, Form032AllData allData)
        {
            //登録済みの証紙受払報告書情報を削除
            string sql = CertificateStampReceiptPaymentReportForEachConstructionFormSql.GetSQLDeleteTrCertificateReport();
            // Deleting every stored row for the key comes first, so the inserts below fully
            // replace the previous save. For example, if the last save had five detail lines and
            // this one has three, the delete is what removes old row numbers 4 and 5. Without it,
            // the old rows would stay beside the new ones.
            List<SQLiteParameter> param = new List<SQLiteParameter>();
            param.Add(new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code));
            param.Add(new SQLiteParameter("@branchCode", allData.Branch_code));
            param.Add(new SQLiteParameter("@constructionCode", allData.Construction_code));
            dbControl.ExecuteQuery(sql, param.ToArray());

            // Reassigned for each inserted row, so that no parameter from a previous row carries
            // over to the next.
            List<SQLiteParameter> paramList;

            // One insert statement serves the header, footer and detail rows. Each call must
            // therefore bind the full set of placeholders, and columns that a row kind does not
            // use are bound to null.
            sql = CertificateStampReceiptPaymentReportForEachConstructionFormSql.GetSQLInsertTrCertificateReport();

            //ヘッダー情報を登録
            paramList = new List<SQLiteParameter>();
            // Header row: class code "1", row number "1" and manual-entry flag "0", all bound as
            // strings. The key values and the registered user match those on the footer and detail
            // rows.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code));
            paramList.Add(new SQLiteParameter("@branchCode", allData.Branch_code));
            paramList.Add(new SQLiteParameter("@constructionCode", allData.Construction_code));
            paramList.Add(new SQLiteParameter("@registeredUser", allData.RegisteredUser));
            paramList.Add(new SQLiteParameter("@classCode", "1"));
            paramList.Add(new SQLiteParameter("@rowNumber", "1"));
            paramList.Add(new SQLiteParameter("@manualEntryFlag", "0"));

            // Only the contract establishment date and the carried-over stamp count hold values on
            // the header. Every per-line column in this block is null.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuEstablishmentDate", allData.Kyosai_keiyaku_establishment_date));
            paramList.Add(new SQLiteParameter("@prophaseCarryOverStamps", allData.Prophase_carry_over_stamps));
            paramList.Add(new SQLiteParameter("@acceptancePayoutDate", null));
            paramList.Add(new SQLiteParameter("@financialInstitutionName", null));
            paramList.Add(new SQLiteParameter("@acceptanceStamps", null));
            paramList.Add(new SQLiteParameter("@acceptanceCumulativeStamps", null));
            paramList.Add(new SQLiteParameter("@pastingStamps", null));
            paramList.Add(new SQLiteParameter("@subcontractName", null));
            paramList.Add(new SQLiteParameter("@payoutStamps", null));
            paramList.Add(new SQLiteParameter("@payoutCumulativeStamps", null));
            paramList.Add(new SQLiteParameter("@balance", null));
            paramList.Add(new SQLiteParameter("@pastingKyosaiWorkerNumber", null));
            paramList.Add(new SQLiteParameter("@payoutKyosaiWorkerNumber", null));
            paramList.Add(new SQLiteParameter("@workingYearMonth", null));
            paramList.Add(new SQLiteParameter("@remarks", null));

            // Totals are left null on the header. They are stored only on the footer row, which
            // uses class code 3.
            paramList.Add(new SQLiteParameter("@acceptanceStampsTotal", null));
            paramList.Add(new SQLiteParameter("@acceptanceAmountTotal", null));
            paramList.Add(new SQLiteParameter("@acceptanceCumulativeStampsTotal", null));
            paramList.Add(new SQLiteParameter("@pastingStampsTotal", null));
            paramList.Add(new SQLiteParameter("@pastingAmountTotal", null));
            paramList.Add(new SQLiteParameter("@payoutStampsTotal", null));
            paramList.Add(new SQLiteParameter("@payoutAmountTotal", null));
            paramList.Add(new SQLiteParameter("@payoutCumulativeStampsTotal", null));
            paramList.Add(new SQLiteParameter("@payoutCumulativeAmountTotal", null));
            paramList.Add(new SQLiteParameter("@balanceTotal", null));
            paramList.Add(new SQLiteParameter("@pastingKyosaiWorkerNumberTotal", null));
            paramList.Add(new SQLiteParameter("@payoutKyosaiWorkerNumberTotal", null));

            // Inserts the header row before the footer and the detail lines.
            dbControl.ExecuteQuery(sql, paramList.ToArray());

            //フッター情報を登録
            paramList = new List<SQLiteParameter>();
            // Footer row: class code "3" with row number "1". It shares the key and user values
            // with the header, so the read methods can find it by key.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code));
            paramList.Add(new SQLiteParameter("@branchCode", allData.Branch_code));
            paramList.Add(new SQLiteParameter("@constructionCode", allData.Construction_code));
            paramList.Add(new SQLiteParameter("@registeredUser", allData.RegisteredUser));
            paramList.Add(new SQLiteParameter("@classCode", "3"));
            paramList.Add(new SQLiteParameter("@rowNumber", "1"));
            paramList.Add(new SQLiteParameter("@manualEntryFlag", "0"));

            // Header-only and per-line columns stay null on the footer.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuEstablishmentDate", null));
            paramList.Add(new SQLiteParameter("@prophaseCarryOverStamps", null));
            paramList.Add(new SQLiteParameter("@acceptancePayoutDate", null));
            paramList.Add(new SQLiteParameter("@financialInstitutionName", null));
            paramList.Add(new SQLiteParameter("@acceptanceStamps", null));
            paramList.Add(new SQLiteParameter("@acceptanceCumulativeStamps", null));
            paramList.Add(new SQLiteParameter("@pastingStamps", null));
            paramList.Add(new SQLiteParameter("@subcontractName", null));
            paramList.Add(new SQLiteParameter("@payoutStamps", null));
            paramList.Add(new SQLiteParameter("@payoutCumulativeStamps", null));
            paramList.Add(new SQLiteParameter("@balance", null));
            paramList.Add(new SQLiteParameter("@pastingKyosaiWorkerNumber", null));
            paramList.Add(new SQLiteParameter("@payoutKyosaiWorkerNumber", null));
            paramList.Add(new SQLiteParameter("@workingYearMonth", null));
            paramList.Add(new SQLiteParameter("@remarks", null));

            // The twelve total columns are copied from allData.SummaryData as given. Nothing here
            // recalculates or checks them against the detail lines.
            paramList.Add(new SQLiteParameter("@acceptanceStampsTotal", allData.SummaryData.Acceptance_stamps_total));
            paramList.Add(new SQLiteParameter("@acceptanceAmountTotal", allData.SummaryData.Acceptance_amount_total));
            paramList.Add(new SQLiteParameter("@acceptanceCumulativeStampsTotal", allData.SummaryData.Acceptance_cumulative_stamps_total));
            paramList.Add(new SQLiteParameter("@pastingStampsTotal", allData.SummaryData.Pasting_stamps_total));
            paramList.Add(new SQLiteParameter("@pastingAmountTotal", allData.SummaryData.Pasting_amount_total));
            paramList.Add(new SQLiteParameter("@payoutStampsTotal", allData.SummaryData.Payout_stamps_total));
            paramList.Add(new SQLiteParameter("@payoutAmountTotal", allData.SummaryData.Payout_amount_total));
            paramList.Add(new SQLiteParameter("@payoutCumulativeStampsTotal", allData.SummaryData.Payout_cumulative_stamps_total));
            paramList.Add(new SQLiteParameter("@payoutCumulativeAmountTotal", allData.SummaryData.Payout_cumulative_amount_total));
            paramList.Add(new SQLiteParameter("@balanceTotal", allData.SummaryData.Balance_total));
            paramList.Add(new SQLiteParameter("@pastingKyosaiWorkerNumberTotal", allData.SummaryData.Pasting_kyosai_worker_number_total));
            paramList.Add(new SQLiteParameter("@payoutKyosaiWorkerNumberTotal", allData.SummaryData.Payout__kyosai_worker_number_total));

            // Inserts the footer row before the detail loop.
            dbControl.ExecuteQuery(sql, paramList.ToArray());

            //明細情報を登録
            int rowNum = 1;
            // Detail rows use class code 2. rowNum starts at 1 and goes up by one after each
            // insert, so rows follow LineDataList order. For example, three lines are stored as
            // rows 1, 2 and 3. An empty list writes only the header and footer rows.
            foreach (Form032LineData data in allData.LineDataList)
            {
                paramList = new List<SQLiteParameter>();
                paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", allData.Kyosai_keiyaku_code));
                paramList.Add(new SQLiteParameter("@branchCode", allData.Branch_code));
                paramList.Add(new SQLiteParameter("@constructionCode", allData.Construction_code));
                paramList.Add(new SQLiteParameter("@registeredUser", allData.RegisteredUser));
                paramList.Add(new SQLiteParameter("@classCode", "2"));
                // Bound as the int counter, while the header and footer rows bind row number as
                // the string "1".
                paramList.Add(new SQLiteParameter("@rowNumber", rowNum));
                // Each line supplies its own manual-entry flag, while the header and footer always
                // store "0".
                paramList.Add(new SQLiteParameter("@manualEntryFlag", data.Manual_entry_flag));

                paramList.Add(new SQLiteParameter("@kyosaiKeiyakuEstablishmentDate", null));
                paramList.Add(new SQLiteParameter("@prophaseCarryOverStamps", null));
                // The payout date and the working year-month both go through
                // Util.FormatDateTimeStringChanger with false before binding. All other line
                // values are bound exactly as they come from the line data.
                paramList.Add(new SQLiteParameter("@acceptancePayoutDate", Util.FormatDateTimeStringChanger(data.Acceptance_payout_date, false)));
                paramList.Add(new SQLiteParameter("@financialInstitutionName", data.Financial_institution_name));
                paramList.Add(new SQLiteParameter("@acceptanceStamps", data.Acceptance_stamps));
                paramList.Add(new SQLiteParameter("@acceptanceCumulativeStamps", data.Acceptance_cumulative_stamps));
                paramList.Add(new SQLiteParameter("@pastingStamps", data.Pasting_stamps));
                paramList.Add(new SQLiteParameter("@subcontractName", data.Subcontract_name));
                paramList.Add(new SQLiteParameter("@payoutStamps", data.Payout_stamps));
                paramList.Add(new SQLiteParameter("@payoutCumulativeStamps", data.Payout_cumulative_stamps));
                paramList.Add(new SQLiteParameter("@balance", data.Balance));
                paramList.Add(new SQLiteParameter("@pastingKyosaiWorkerNumber", data.Pasting_kyosai_worker_number));
                paramList.Add(new SQLiteParameter("@payoutKyosaiWorkerNumber", data.Payout_kyosai_worker_number));
                paramList.Add(new SQLiteParameter("@workingYearMonth", Util.FormatDateTimeStringChanger(data.Working_year_month, false)));
                paramList.Add(new SQLiteParameter("@remarks", data.Remarks));

                // Total columns are null on detail rows. Only the footer row carries totals.
                paramList.Add(new SQLiteParameter("@acceptanceStampsTotal", null));
                paramList.Add(new SQLiteParameter("@acceptanceAmountTotal", null));
                paramList.Add(new SQLiteParameter("@acceptanceCumulativeStampsTotal", null));
                paramList.Add(new SQLiteParameter("@pastingStampsTotal", null));
                paramList.Add(new SQLiteParameter("@pastingAmountTotal", null));
                paramList.Add(new SQLiteParameter("@payoutStampsTotal", null));
                paramList.Add(new SQLiteParameter("@payoutAmountTotal", null));
                paramList.Add(new SQLiteParameter("@payoutCumulativeStampsTotal", null));
                paramList.Add(new SQLiteParameter("@payoutCumulativeAmountTotal", null));
                paramList.Add(new SQLiteParameter("@balanceTotal", null));
                paramList.Add(new SQLiteParameter("@pastingKyosaiWorkerNumberTotal", null));
                paramList.Add(new SQLiteParameter("@payoutKyosaiWorkerNumberTotal", null));

                // Each detail insert runs inside the loop, so every line becomes a separate
                // ExecuteQuery call.
                dbControl.ExecuteQuery(sql, paramList.ToArray());

                // Incremented only after the insert, so the first line gets 1.
                rowNum++;
            }
        }

        /// <summary>
        /// 指定条件でエクセルファイル、もしくはPDFファイルを生成する。
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="allData">フォームの情報</param>
        /// <returns>ファイル生成に成功した場合0, 失敗時にはそれ以外の値</returns>
        public int GenerateFile(DbControl dbControl,Form032AllData allData)
        {
            //出力ファイル種類
            var outputFileType = allData.ExportInfo.FlgPdf == false ? OutputFileType.EXCEL : OutputFileType.PDF;
            
            //出力用テンプレートのシート番号
            int formKindNum = (int)ReportFormKind.CertificateStampReceiptPaymentReportForEachConstruction;

            // Each string key is paired with a value taken directly from ExportInfo. The dates
            // come already split into era, year, month and day parts, so nothing here parses or
            // formats them. The whole map is handed to ExportForExcelFile.
            Dictionary<string, string> replaceWordsMap = new Dictionary<string, string>
            {
                { "OwnerName", allData.ExportInfo.OwnerName }, 
                //工事名称
                { "ConstructionCodeAndName",allData.ExportInfo.ConstructionName },
                //SITE ID
                { "SiteId", allData.ExportInfo.SiteId}, 
                //共済契約者名
                { "KyosaiKeiyakuName", allData.ExportInfo.KyosaiKeiyakuName }, 
                { "KyosaiKeiyakuEstablishmentDateNengo",allData.ExportInfo.KyosaiKeiyakuEstablishmentDateNengo},
                { "KyosaiKeiyakuEstablishmentDateYear",allData.ExportInfo.KyosaiKeiyakuEstablishmentDateYear},
                { "KyosaiKeiyakuEstablishmentDateMonth",allData.ExportInfo.KyosaiKeiyakuEstablishmentDateMonth},
                { "KyosaiKeiyakuEstablishmentDateDay",allData.ExportInfo.KyosaiKeiyakuEstablishmentDateDay},
                { "KyosaiKeiyakuCode", allData.ExportInfo.KyosaiKeiyakuCode },
                { "CcusCompanyId", allData.ExportInfo.CcusCompanyId },
                { "ConstructionKoukiFromDateYear",allData.ExportInfo.ConstructionKoukiFromDateYear},
                { "ConstructionKoukiFromDateMonth",allData.ExportInfo.ConstructionKoukiFromDateMonth},
                { "ConstructionKoukiFromDateDay",allData.ExportInfo.ConstructionKoukiFromDateDay},
                { "ConstructionKoukiToDateYear",allData.ExportInfo.ConstructionKoukiToDateYear},
                { "ConstructionKoukiToDateMonth",allData.ExportInfo.ConstructionKoukiToDateMonth},
                { "ConstructionKoukiToDateDay",allData.ExportInfo.ConstructionKoukiToDateDay},
            };

            // The output directory comes from ExportInfo, and the second constructor argument is
            // passed as string.Empty.
            var fileGenerator = new OutputDesignatedFileFormModel(allData.ExportInfo.OutputDirPath, string.Empty);
            // The exporter also receives the file type (Excel unless FlgPdf is true), the integer
            // value of the report form kind and the full form data. Its code is returned
            // unchanged, with 0 meaning success per the method summary.
            int rtn = fileGenerator.ExportForExcelFile(dbControl, replaceWordsMap, outputFileType, formKindNum, allData);
            return rtn;
        }
    }
}
