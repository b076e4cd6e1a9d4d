using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 工事情報電子申請用ファイルの1行 (26項目)
    /// </summary>
    public class ConstructionInfoDenshiCsv
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_business_code { get; set; }
        public string construction_code { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string construction_name { get; set; }
        public string data_type { get; set; }
        public string report_type { get; set; }
        public string business_code { get; set; }
        public string owner_name { get; set; }
        public string contractor_name { get; set; }
        public string contractor_type { get; set; }
        public string construction_starting_date { get; set; }
        public string construction_completion_date { get; set; }
        public string cutoff_date { get; set; }
        public string cutoff_date_month_type { get; set; }
        public string construction_name_alias { get; set; }
        public string company_name_alias { get; set; }
        public string post_code { get; set; }
        public string prefecture { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string address_3 { get; set; }
        public string tel { get; set; }
        public string site_id { get; set; }
        public string jv_name { get; set; }
        public string construction_status { get; set; }
    }

    /// <summary>
    /// ConstructionInfoDenshiCsv の列の並び
    /// </summary>
    public class ConstructionInfoDenshiMapper : CsvClassMap<ConstructionInfoDenshiCsv>
    {
        public ConstructionInfoDenshiMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_business_code).Index(1);
            Map(m => m.construction_code).Index(2);
            Map(m => m.kyosai_keiyaku_name).Index(3);
            Map(m => m.construction_name).Index(4);
            Map(m => m.data_type).Index(5);
            Map(m => m.report_type).Index(6);
            Map(m => m.business_code).Index(7);
            Map(m => m.owner_name).Index(8);
            Map(m => m.contractor_name).Index(9);
            Map(m => m.contractor_type).Index(10);
            Map(m => m.construction_starting_date).Index(11);
            Map(m => m.construction_completion_date).Index(12);
            Map(m => m.cutoff_date).Index(13);
            Map(m => m.cutoff_date_month_type).Index(14);
            Map(m => m.construction_name_alias).Index(15);
            Map(m => m.company_name_alias).Index(16);
            Map(m => m.post_code).Index(17);
            Map(m => m.prefecture).Index(18);
            Map(m => m.address_1).Index(19);
            Map(m => m.address_2).Index(20);
            Map(m => m.address_3).Index(21);
            Map(m => m.tel).Index(22);
            Map(m => m.site_id).Index(23);
            Map(m => m.jv_name).Index(24);
            Map(m => m.construction_status).Index(25);
        }
    }
}
