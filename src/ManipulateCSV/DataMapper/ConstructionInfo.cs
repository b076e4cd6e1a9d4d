/*
 * Column layouts for the construction info CSV in two forms. The ver2207 type declares 41 string
 * columns at indexes 0 to 40. ConstructionInfoCsv derives from it, so ColumnOrderMapper lists
 * those inherited columns first and puts application_construction_code last, at index 41. The two
 * maps agree on every column except that final one, and a property added to the base class lands
 * before application_construction_code and shifts it.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 工事情報.csv の1行 (tm_construction の列順: ver2207形式の列の後に application_construction_code)
    /// </summary>
    public class ConstructionInfoCsv : ConstructionInfoCsvForImportVersion2207
    {
        /// <summary>
        /// Depth 2 against the base class's depth 1, so this sorts after all 41 inherited
        /// properties.
        /// </summary>
        public string application_construction_code { get; set; }
    }

    /// <summary>
    /// ConstructionInfoCsv の列の並び
    /// </summary>
    public class ConstructionInfoMapper : ColumnOrderMapper<ConstructionInfoCsv>
    {
    }

    /// <summary>
    /// ver2207形式の工事情報.csv の1行 (application_construction_code の列がない)
    /// </summary>
    public class ConstructionInfoCsvForImportVersion2207
    {
        /// <summary>
        /// Index 0 of both layouts; the order of properties here decides the first 41 columns of
        /// both maps.
        /// </summary>
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string construction_name { get; set; }
        public string data_type { get; set; }
        public string report_type { get; set; }
        public string business_code { get; set; }
        /// <summary>
        /// Index 8, after business_code; the electronic application layout places
        /// branch_business_code at index 1 instead.
        /// </summary>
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
        /// <summary>
        /// Status, site and JV columns take indexes 33 to 40, closing the ver2207 layout.
        /// </summary>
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
    public class ConstructionInfoMapperForImportVersion2207 : ColumnOrderMapper<ConstructionInfoCsvForImportVersion2207>
    {
    }
}
