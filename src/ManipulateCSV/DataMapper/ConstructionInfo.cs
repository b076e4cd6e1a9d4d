using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 工事情報.csv の1行 (tm_construction の列順)
    /// </summary>
    public class ConstructionInfoCsv
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string construction_name { get; set; }
        public string data_type { get; set; }
        public string report_type { get; set; }
        public string business_code { get; set; }
        public string branch_business_code { get; set; }
        public string owner_name { get; set; }
        public string contractor_name { get; set; }
        public string construction_starting_date { get; set; }
        public string construction_completion_date { get; set; }
        public string contractor_type { get; set; }
        public string cutoff_date { get; set; }
        public string cutoff_date_month_type { get; set; }
        public string company_name_alias { get; set; }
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
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
        public string construction_status { get; set; }
        public string electronic_application_status { get; set; }
        public string site_id { get; set; }
        public string jv_name { get; set; }
        public string site_id_sub_number { get; set; }
        public string jv_status { get; set; }
        public string designated_format_import_status { get; set; }
        public string prime_first_batch_csv_import_status { get; set; }
        public string application_construction_code { get; set; }
    }

    /// <summary>
    /// ConstructionInfoCsv の列の並び
    /// </summary>
    public class ConstructionInfoMapper : CsvClassMap<ConstructionInfoCsv>
    {
        public ConstructionInfoMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.construction_code).Index(2);
            Map(m => m.kyosai_keiyaku_name).Index(3);
            Map(m => m.construction_name).Index(4);
            Map(m => m.data_type).Index(5);
            Map(m => m.report_type).Index(6);
            Map(m => m.business_code).Index(7);
            Map(m => m.branch_business_code).Index(8);
            Map(m => m.owner_name).Index(9);
            Map(m => m.contractor_name).Index(10);
            Map(m => m.construction_starting_date).Index(11);
            Map(m => m.construction_completion_date).Index(12);
            Map(m => m.contractor_type).Index(13);
            Map(m => m.cutoff_date).Index(14);
            Map(m => m.cutoff_date_month_type).Index(15);
            Map(m => m.company_name_alias).Index(16);
            Map(m => m.post_code).Index(17);
            Map(m => m.prefecture).Index(18);
            Map(m => m.address_1).Index(19);
            Map(m => m.address_2).Index(20);
            Map(m => m.address_3).Index(21);
            Map(m => m.tel).Index(22);
            Map(m => m.fax).Index(23);
            Map(m => m.contact_mail_address).Index(24);
            Map(m => m.contact_department).Index(25);
            Map(m => m.contact_position).Index(26);
            Map(m => m.contact_person_name).Index(27);
            Map(m => m.additional_text_01).Index(28);
            Map(m => m.additional_text_02).Index(29);
            Map(m => m.additional_text_03).Index(30);
            Map(m => m.registered_at).Index(31);
            Map(m => m.updated_at).Index(32);
            Map(m => m.construction_status).Index(33);
            Map(m => m.electronic_application_status).Index(34);
            Map(m => m.site_id).Index(35);
            Map(m => m.jv_name).Index(36);
            Map(m => m.site_id_sub_number).Index(37);
            Map(m => m.jv_status).Index(38);
            Map(m => m.designated_format_import_status).Index(39);
            Map(m => m.prime_first_batch_csv_import_status).Index(40);
            Map(m => m.application_construction_code).Index(41);
        }
    }

    /// <summary>
    /// ver2207形式の工事情報.csv の1行 (application_construction_code の列がない)
    /// </summary>
    public class ConstructionInfoCsvForImportVersion2207
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string construction_name { get; set; }
        public string data_type { get; set; }
        public string report_type { get; set; }
        public string business_code { get; set; }
        public string branch_business_code { get; set; }
        public string owner_name { get; set; }
        public string contractor_name { get; set; }
        public string construction_starting_date { get; set; }
        public string construction_completion_date { get; set; }
        public string contractor_type { get; set; }
        public string cutoff_date { get; set; }
        public string cutoff_date_month_type { get; set; }
        public string company_name_alias { get; set; }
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
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
        public string construction_status { get; set; }
        public string electronic_application_status { get; set; }
        public string site_id { get; set; }
        public string jv_name { get; set; }
        public string site_id_sub_number { get; set; }
        public string jv_status { get; set; }
        public string designated_format_import_status { get; set; }
        public string prime_first_batch_csv_import_status { get; set; }
    }

    /// <summary>
    /// ConstructionInfoCsvForImportVersion2207 の列の並び
    /// </summary>
    public class ConstructionInfoMapperForImportVersion2207 : CsvClassMap<ConstructionInfoCsvForImportVersion2207>
    {
        public ConstructionInfoMapperForImportVersion2207()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.construction_code).Index(2);
            Map(m => m.kyosai_keiyaku_name).Index(3);
            Map(m => m.construction_name).Index(4);
            Map(m => m.data_type).Index(5);
            Map(m => m.report_type).Index(6);
            Map(m => m.business_code).Index(7);
            Map(m => m.branch_business_code).Index(8);
            Map(m => m.owner_name).Index(9);
            Map(m => m.contractor_name).Index(10);
            Map(m => m.construction_starting_date).Index(11);
            Map(m => m.construction_completion_date).Index(12);
            Map(m => m.contractor_type).Index(13);
            Map(m => m.cutoff_date).Index(14);
            Map(m => m.cutoff_date_month_type).Index(15);
            Map(m => m.company_name_alias).Index(16);
            Map(m => m.post_code).Index(17);
            Map(m => m.prefecture).Index(18);
            Map(m => m.address_1).Index(19);
            Map(m => m.address_2).Index(20);
            Map(m => m.address_3).Index(21);
            Map(m => m.tel).Index(22);
            Map(m => m.fax).Index(23);
            Map(m => m.contact_mail_address).Index(24);
            Map(m => m.contact_department).Index(25);
            Map(m => m.contact_position).Index(26);
            Map(m => m.contact_person_name).Index(27);
            Map(m => m.additional_text_01).Index(28);
            Map(m => m.additional_text_02).Index(29);
            Map(m => m.additional_text_03).Index(30);
            Map(m => m.registered_at).Index(31);
            Map(m => m.updated_at).Index(32);
            Map(m => m.construction_status).Index(33);
            Map(m => m.electronic_application_status).Index(34);
            Map(m => m.site_id).Index(35);
            Map(m => m.jv_name).Index(36);
            Map(m => m.site_id_sub_number).Index(37);
            Map(m => m.jv_status).Index(38);
            Map(m => m.designated_format_import_status).Index(39);
            Map(m => m.prime_first_batch_csv_import_status).Index(40);
        }
    }
}
