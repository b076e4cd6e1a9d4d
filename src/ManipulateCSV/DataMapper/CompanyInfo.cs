using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 会社情報.csv の1行 (tm_company の列順)
    /// </summary>
    public class CompanyInfoCsv
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string corporate_number { get; set; }
        public string data_type { get; set; }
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
    /// CompanyInfoCsv の列の並び
    /// </summary>
    public class CompanyInfoMapper : CsvClassMap<CompanyInfoCsv>
    {
        public CompanyInfoMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.corporate_number).Index(2);
            Map(m => m.data_type).Index(3);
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
    /// ver2207形式の会社情報.csv の1行
    /// </summary>
    public class CompanyInfoCsvForImportVersion2207
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string corporate_number { get; set; }
        public string data_type { get; set; }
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
    /// CompanyInfoCsvForImportVersion2207 の列の並び
    /// </summary>
    public class CompanyInfoMapperForImportVersion2207 : CsvClassMap<CompanyInfoCsvForImportVersion2207>
    {
        public CompanyInfoMapperForImportVersion2207()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_code).Index(1);
            Map(m => m.corporate_number).Index(2);
            Map(m => m.data_type).Index(3);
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
}
