/*
 * Row type for the electronic application construction file: 26 string columns at indexes 0 to 25,
 * all mapped. Its order differs from ConstructionInfoCsv, so the two types cannot share a map.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 工事情報電子申請用ファイルの1行 (26項目)
    /// </summary>
    public class ConstructionInfoDenshiCsv
    {
        public string kyosai_keiyaku_code { get; set; }
        /// <summary>
        /// Index 1, where ConstructionInfoCsv has branch_code.
        /// </summary>
        public string branch_business_code { get; set; }
        public string construction_code { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string construction_name { get; set; }
        public string data_type { get; set; }
        public string report_type { get; set; }
        public string business_code { get; set; }
        public string owner_name { get; set; }
        public string contractor_name { get; set; }
        /// <summary>
        /// Index 10, ahead of the two construction dates, whereas ConstructionInfoCsv puts
        /// contractor_type after them, at 13.
        /// </summary>
        public string contractor_type { get; set; }
        public string construction_starting_date { get; set; }
        public string construction_completion_date { get; set; }
        public string cutoff_date { get; set; }
        public string cutoff_date_month_type { get; set; }
        /// <summary>
        /// Index 15; ConstructionInfoCsv has no column of this name.
        /// </summary>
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
    public class ConstructionInfoDenshiMapper : ColumnOrderMapper<ConstructionInfoDenshiCsv>
    {
    }
}
