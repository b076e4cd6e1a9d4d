using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 就労実績情報エクスポートの会社情報.csv の1行 (OutputWorkingHistoryInfoSQL の列名: data_type は date_type の名で来る)
    /// </summary>
    public class CompanyInfoCsvToIO
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string corporate_number { get; set; }
        public string date_type { get; set; }
        public string company_type { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string post_code { get; set; }
        public string prefecture { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string address_3 { get; set; }
        public string tel { get; set; }
        public string fax { get; set; }
        public string contact_mail_address { get; set; }
        public string contact_department { get; set; }
        public string contact_position { get; set; }
        public string contact_person_name { get; set; }
        public string cutoff_date { get; set; }
        public string cutoff_date_month_type { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
        public string branch_business_code { get; set; }
        public string ccus_company_id { get; set; }
    }

    /// <summary>
    /// CompanyInfoCsvToIO の列の並び
    /// </summary>
    public class CompanyInfoToIOMapper : CsvClassMap<CompanyInfoCsvToIO>
    {
        public CompanyInfoToIOMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.corporate_number).Index(2);
            Map(m => m.date_type).Index(3);
            Map(m => m.company_type).Index(4);
            Map(m => m.kyosai_keiyaku_name).Index(5);
            Map(m => m.post_code).Index(6);
            Map(m => m.prefecture).Index(7);
            Map(m => m.address_1).Index(8);
            Map(m => m.address_2).Index(9);
            Map(m => m.address_3).Index(10);
            Map(m => m.tel).Index(11);
            Map(m => m.fax).Index(12);
            Map(m => m.contact_mail_address).Index(13);
            Map(m => m.contact_department).Index(14);
            Map(m => m.contact_position).Index(15);
            Map(m => m.contact_person_name).Index(16);
            Map(m => m.cutoff_date).Index(17);
            Map(m => m.cutoff_date_month_type).Index(18);
            Map(m => m.registered_at).Index(19);
            Map(m => m.updated_at).Index(20);
            Map(m => m.branch_business_code).Index(21);
            Map(m => m.ccus_company_id).Index(22);
        }
    }

    /// <summary>
    /// 就労実績情報.csv の1行 (tr_working_history の列順)
    /// </summary>
    public class WorkingHistoryCsvToIO
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_branch_code { get; set; }
        public string upper_kyosai_keiyaku_code { get; set; }
        public string upper_branch_code { get; set; }
        public string own_kyosai_keiyaku_code { get; set; }
        public string own_branch_code { get; set; }
        public string receiver_kyosai_keiyaku_code { get; set; }
        public string receiver_branch_code { get; set; }
        public string reporter_kyosai_keiyaku_code { get; set; }
        public string reporter_branch_code { get; set; }
        public string working_year_month { get; set; }
        public string row_number { get; set; }
        public string kyosai_worker_code { get; set; }
        public string technician_id { get; set; }
        public string last_name { get; set; }
        public string first_name { get; set; }
        public string date_01 { get; set; }
        public string date_02 { get; set; }
        public string date_03 { get; set; }
        public string date_04 { get; set; }
        public string date_05 { get; set; }
        public string date_06 { get; set; }
        public string date_07 { get; set; }
        public string date_08 { get; set; }
        public string date_09 { get; set; }
        public string date_10 { get; set; }
        public string date_11 { get; set; }
        public string date_12 { get; set; }
        public string date_13 { get; set; }
        public string date_14 { get; set; }
        public string date_15 { get; set; }
        public string date_16 { get; set; }
        public string date_17 { get; set; }
        public string date_18 { get; set; }
        public string date_19 { get; set; }
        public string date_20 { get; set; }
        public string date_21 { get; set; }
        public string date_22 { get; set; }
        public string date_23 { get; set; }
        public string date_24 { get; set; }
        public string date_25 { get; set; }
        public string date_26 { get; set; }
        public string date_27 { get; set; }
        public string date_28 { get; set; }
        public string date_29 { get; set; }
        public string date_30 { get; set; }
        public string date_31 { get; set; }
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// WorkingHistoryCsvToIO の列の並び
    /// </summary>
    public class WorkingHistoryCsvToIOMapper : CsvClassMap<WorkingHistoryCsvToIO>
    {
        public WorkingHistoryCsvToIOMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.construction_code).Index(2);
            Map(m => m.first_kyosai_keiyaku_code).Index(3);
            Map(m => m.first_branch_code).Index(4);
            Map(m => m.upper_kyosai_keiyaku_code).Index(5);
            Map(m => m.upper_branch_code).Index(6);
            Map(m => m.own_kyosai_keiyaku_code).Index(7);
            Map(m => m.own_branch_code).Index(8);
            Map(m => m.receiver_kyosai_keiyaku_code).Index(9);
            Map(m => m.receiver_branch_code).Index(10);
            Map(m => m.reporter_kyosai_keiyaku_code).Index(11);
            Map(m => m.reporter_branch_code).Index(12);
            Map(m => m.working_year_month).Index(13);
            Map(m => m.row_number).Index(14);
            Map(m => m.kyosai_worker_code).Index(15);
            Map(m => m.technician_id).Index(16);
            Map(m => m.last_name).Index(17);
            Map(m => m.first_name).Index(18);
            Map(m => m.date_01).Index(19);
            Map(m => m.date_02).Index(20);
            Map(m => m.date_03).Index(21);
            Map(m => m.date_04).Index(22);
            Map(m => m.date_05).Index(23);
            Map(m => m.date_06).Index(24);
            Map(m => m.date_07).Index(25);
            Map(m => m.date_08).Index(26);
            Map(m => m.date_09).Index(27);
            Map(m => m.date_10).Index(28);
            Map(m => m.date_11).Index(29);
            Map(m => m.date_12).Index(30);
            Map(m => m.date_13).Index(31);
            Map(m => m.date_14).Index(32);
            Map(m => m.date_15).Index(33);
            Map(m => m.date_16).Index(34);
            Map(m => m.date_17).Index(35);
            Map(m => m.date_18).Index(36);
            Map(m => m.date_19).Index(37);
            Map(m => m.date_20).Index(38);
            Map(m => m.date_21).Index(39);
            Map(m => m.date_22).Index(40);
            Map(m => m.date_23).Index(41);
            Map(m => m.date_24).Index(42);
            Map(m => m.date_25).Index(43);
            Map(m => m.date_26).Index(44);
            Map(m => m.date_27).Index(45);
            Map(m => m.date_28).Index(46);
            Map(m => m.date_29).Index(47);
            Map(m => m.date_30).Index(48);
            Map(m => m.date_31).Index(49);
            Map(m => m.additional_text_01).Index(50);
            Map(m => m.additional_text_02).Index(51);
            Map(m => m.additional_text_03).Index(52);
            Map(m => m.registered_at).Index(53);
            Map(m => m.updated_at).Index(54);
        }
    }

    /// <summary>
    /// 就労実績月別情報.csv の1行
    /// </summary>
    public class WorkingHistoryMonthlyCsvToIO
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_branch_code { get; set; }
        public string upper_kyosai_keiyaku_code { get; set; }
        public string upper_branch_code { get; set; }
        public string own_kyosai_keiyaku_code { get; set; }
        public string own_branch_code { get; set; }
        public string receiver_kyosai_keiyaku_code { get; set; }
        public string receiver_branch_code { get; set; }
        public string reporter_kyosai_keiyaku_code { get; set; }
        public string reporter_branch_code { get; set; }
        public string working_year_month_cutoff_date { get; set; }
        public string row_number { get; set; }
        public string kyosai_worker_code { get; set; }
        public string technician_id { get; set; }
        public string last_name { get; set; }
        public string first_name { get; set; }
        public string position_code { get; set; }
        public string input_type { get; set; }
        public string total_stamps { get; set; }
        public string adjustment_days { get; set; }
        public string memo { get; set; }
        public string ccus_working_history_import_flg { get; set; }
        public string api_system_item_01 { get; set; }
        public string api_system_item_02 { get; set; }
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// WorkingHistoryMonthlyCsvToIO の列の並び
    /// </summary>
    public class WorkingHistoryMonthlyCSVToIOMapper : CsvClassMap<WorkingHistoryMonthlyCsvToIO>
    {
        public WorkingHistoryMonthlyCSVToIOMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.construction_code).Index(2);
            Map(m => m.first_kyosai_keiyaku_code).Index(3);
            Map(m => m.first_branch_code).Index(4);
            Map(m => m.upper_kyosai_keiyaku_code).Index(5);
            Map(m => m.upper_branch_code).Index(6);
            Map(m => m.own_kyosai_keiyaku_code).Index(7);
            Map(m => m.own_branch_code).Index(8);
            Map(m => m.receiver_kyosai_keiyaku_code).Index(9);
            Map(m => m.receiver_branch_code).Index(10);
            Map(m => m.reporter_kyosai_keiyaku_code).Index(11);
            Map(m => m.reporter_branch_code).Index(12);
            Map(m => m.working_year_month_cutoff_date).Index(13);
            Map(m => m.row_number).Index(14);
            Map(m => m.kyosai_worker_code).Index(15);
            Map(m => m.technician_id).Index(16);
            Map(m => m.last_name).Index(17);
            Map(m => m.first_name).Index(18);
            Map(m => m.position_code).Index(19);
            Map(m => m.input_type).Index(20);
            Map(m => m.total_stamps).Index(21);
            Map(m => m.adjustment_days).Index(22);
            Map(m => m.memo).Index(23);
            Map(m => m.ccus_working_history_import_flg).Index(24);
            Map(m => m.api_system_item_01).Index(25);
            Map(m => m.api_system_item_02).Index(26);
            Map(m => m.additional_text_01).Index(27);
            Map(m => m.additional_text_02).Index(28);
            Map(m => m.additional_text_03).Index(29);
            Map(m => m.registered_at).Index(30);
            Map(m => m.updated_at).Index(31);
        }
    }
}
