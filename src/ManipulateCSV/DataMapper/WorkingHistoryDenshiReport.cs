using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 就労実績情報電子申請用ファイルの1行 (ヘッダ・明細とも21項目)
    /// </summary>
    public class WorkingHistoryDenshiReportCsv
    {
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
    public class WorkingHistoryDenshiReportMapper : CsvClassMap<WorkingHistoryDenshiReportCsv>
    {
        public WorkingHistoryDenshiReportMapper()
        {
            Map(m => m.record_type).Index(0);
            Map(m => m.working_history_item_id).Index(1);
            Map(m => m.first_kyosai_keiyaku_code).Index(2);
            Map(m => m.first_corporate_number).Index(3);
            Map(m => m.first_kyosai_keiyaku_name).Index(4);
            Map(m => m.kyosai_keiyaku_code).Index(5);
            Map(m => m.kyosai_worker_code).Index(6);
            Map(m => m.last_name).Index(7);
            Map(m => m.first_name).Index(8);
            Map(m => m.total_stamps).Index(9);
            Map(m => m.remarks).Index(10);
            Map(m => m.ext_01).Index(11);
            Map(m => m.ext_02).Index(12);
            Map(m => m.ext_03).Index(13);
            Map(m => m.ext_04).Index(14);
            Map(m => m.ext_05).Index(15);
            Map(m => m.ext_06).Index(16);
            Map(m => m.ext_07).Index(17);
            Map(m => m.ext_08).Index(18);
            Map(m => m.ext_09).Index(19);
            Map(m => m.ext_10).Index(20);
        }
    }

    /// <summary>
    /// 就労実績報告結果ファイルの明細行 (電子申請用の21項目とメッセージ)
    /// </summary>
    public class WorkingHistoryReportStatementCsv
    {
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
        public string message { get; set; }
    }

    /// <summary>
    /// WorkingHistoryReportStatementCsv の列の並び
    /// </summary>
    public class WorkingHistoryReportStatementMapper : CsvClassMap<WorkingHistoryReportStatementCsv>
    {
        public WorkingHistoryReportStatementMapper()
        {
            Map(m => m.record_type).Index(0);
            Map(m => m.working_history_item_id).Index(1);
            Map(m => m.first_kyosai_keiyaku_code).Index(2);
            Map(m => m.first_corporate_number).Index(3);
            Map(m => m.first_kyosai_keiyaku_name).Index(4);
            Map(m => m.kyosai_keiyaku_code).Index(5);
            Map(m => m.kyosai_worker_code).Index(6);
            Map(m => m.last_name).Index(7);
            Map(m => m.first_name).Index(8);
            Map(m => m.total_stamps).Index(9);
            Map(m => m.remarks).Index(10);
            Map(m => m.ext_01).Index(11);
            Map(m => m.ext_02).Index(12);
            Map(m => m.ext_03).Index(13);
            Map(m => m.ext_04).Index(14);
            Map(m => m.ext_05).Index(15);
            Map(m => m.ext_06).Index(16);
            Map(m => m.ext_07).Index(17);
            Map(m => m.ext_08).Index(18);
            Map(m => m.ext_09).Index(19);
            Map(m => m.ext_10).Index(20);
            Map(m => m.message).Index(21);
        }
    }

    /// <summary>
    /// 就労実績報告結果ファイルのヘッダ行 (電子申請用ヘッダの21項目とメッセージ)
    /// </summary>
    public class WorkingHistoryReportHeaderCsv
    {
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
        public string message { get; set; }
    }

    /// <summary>
    /// WorkingHistoryReportHeaderCsv の列の並び
    /// </summary>
    public class WorkingHistoryReportHeaderMapper : CsvClassMap<WorkingHistoryReportHeaderCsv>
    {
        public WorkingHistoryReportHeaderMapper()
        {
            Map(m => m.record_type).Index(0);
            Map(m => m.file_id).Index(1);
            Map(m => m.kyosai_keiyaku_code).Index(2);
            Map(m => m.branch_business_code).Index(3);
            Map(m => m.construction_code).Index(4);
            Map(m => m.site_id).Index(5);
            Map(m => m.report_date).Index(6);
            Map(m => m.reference_starting_date).Index(7);
            Map(m => m.reference_completion_date).Index(8);
            Map(m => m.create_date).Index(9);
            Map(m => m.file_version).Index(10);
            Map(m => m.ext_01).Index(11);
            Map(m => m.ext_02).Index(12);
            Map(m => m.ext_03).Index(13);
            Map(m => m.ext_04).Index(14);
            Map(m => m.ext_05).Index(15);
            Map(m => m.ext_06).Index(16);
            Map(m => m.ext_07).Index(17);
            Map(m => m.ext_08).Index(18);
            Map(m => m.ext_09).Index(19);
            Map(m => m.ext_10).Index(20);
            Map(m => m.message).Index(21);
        }
    }
}
