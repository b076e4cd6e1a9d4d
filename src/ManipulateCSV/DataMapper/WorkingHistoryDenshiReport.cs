/*
 * Defines the row shapes for the electronic application file and the report result file, each
 * paired with an empty ColumnOrderMapper subclass that maps columns by position. The result file's
 * detail row inherits the application row and appends a message column. The result file's header
 * row is a separate class because its named columns differ; only record_type, the ext columns and
 * message share names with the other classes.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 就労実績情報電子申請用ファイルの1行 (ヘッダ・明細とも21項目)
    /// </summary>
    public class WorkingHistoryDenshiReportCsv
    {
        /// <summary>
        /// The 21 columns are these 11 named items followed by ext_01 to ext_10.
        /// </summary>
        public string record_type { get; set; }
        public string working_history_item_id { get; set; }
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_corporate_number { get; set; }
        public string first_kyosai_keiyaku_name { get; set; }
        public string kyosai_keiyaku_code { get; set; }
        public string kyosai_worker_code { get; set; }
        public string last_name { get; set; }
        public string first_name { get; set; }
        public string total_stamps { get; set; }
        public string remarks { get; set; }
        /// <summary>
        /// ext_01 to ext_10 are carried as plain strings with no meaning given in this code; they
        /// only complete the 21-column layout.
        /// </summary>
        public string ext_01 { get; set; }
        public string ext_02 { get; set; }
        public string ext_03 { get; set; }
        public string ext_04 { get; set; }
        public string ext_05 { get; set; }
        public string ext_06 { get; set; }
        public string ext_07 { get; set; }
        public string ext_08 { get; set; }
        public string ext_09 { get; set; }
        public string ext_10 { get; set; }
    }

    /// <summary>
    /// WorkingHistoryDenshiReportCsv の列の並び
    /// </summary>
    public class WorkingHistoryDenshiReportMapper : ColumnOrderMapper<WorkingHistoryDenshiReportCsv>
    {
    }

    /// <summary>
    /// 就労実績報告結果ファイルの明細行 (電子申請用の21項目とメッセージ)
    /// </summary>
    public class WorkingHistoryReportStatementCsv : WorkingHistoryDenshiReportCsv
    {
        /// <summary>
        /// message is the only member added here, so a result detail row is the 21 application
        /// columns followed by message as the 22nd column.
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// WorkingHistoryReportStatementCsv の列の並び
    /// </summary>
    public class WorkingHistoryReportStatementMapper : ColumnOrderMapper<WorkingHistoryReportStatementCsv>
    {
    }

    /// <summary>
    /// 就労実績報告結果ファイルのヘッダ行 (電子申請用ヘッダの21項目とメッセージ)
    /// </summary>
    public class WorkingHistoryReportHeaderCsv
    {
        /// <summary>
        /// Like the detail row, this row has 11 named items, then ext_01 to ext_10, then message,
        /// which makes 22 columns in total.
        /// </summary>
        public string record_type { get; set; }
        public string file_id { get; set; }
        public string kyosai_keiyaku_code { get; set; }
        public string branch_business_code { get; set; }
        public string construction_code { get; set; }
        public string site_id { get; set; }
        public string report_date { get; set; }
        public string reference_starting_date { get; set; }
        public string reference_completion_date { get; set; }
        public string create_date { get; set; }
        public string file_version { get; set; }
        public string ext_01 { get; set; }
        public string ext_02 { get; set; }
        public string ext_03 { get; set; }
        public string ext_04 { get; set; }
        public string ext_05 { get; set; }
        public string ext_06 { get; set; }
        public string ext_07 { get; set; }
        public string ext_08 { get; set; }
        public string ext_09 { get; set; }
        public string ext_10 { get; set; }
        /// <summary>
        /// message comes last, after the ten ext columns.
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// WorkingHistoryReportHeaderCsv の列の並び
    /// </summary>
    public class WorkingHistoryReportHeaderMapper : ColumnOrderMapper<WorkingHistoryReportHeaderCsv>
    {
    }
}
