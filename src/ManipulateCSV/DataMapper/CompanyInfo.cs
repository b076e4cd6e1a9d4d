/*
 * Row type for the company info CSV with 23 string columns at indexes 0 to 22. A ver2207 import
 * type inherits every property and adds none, so both maps produce the same layout.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 会社情報.csv の1行 (tm_company の列順)
    /// </summary>
    public class CompanyInfoCsv
    {
        /// <summary>
        /// Index 0; later properties follow in declaration order, so inserting one shifts every
        /// column after it.
        /// </summary>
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
        /// <summary>
        /// Indexes 21 and 22 are the last columns; a property added after ccus_company_id becomes
        /// index 23, in the ver2207 layout as well.
        /// </summary>
        public string branch_business_code { get; set; }
        public string ccus_company_id { get; set; }
    }

    /// <summary>
    /// CompanyInfoCsv の列の並び
    /// </summary>
    public class CompanyInfoMapper : ColumnOrderMapper<CompanyInfoCsv>
    {
    }

    /// <summary>
    /// ver2207形式の会社情報.csv の1行 (列は CompanyInfoCsv と同じ)
    /// </summary>
    public class CompanyInfoCsvForImportVersion2207 : CompanyInfoCsv
    {

    }

    /// <summary>
    /// CompanyInfoCsvForImportVersion2207 の列の並び
    /// </summary>
    public class CompanyInfoMapperForImportVersion2207 : ColumnOrderMapper<CompanyInfoCsvForImportVersion2207>
    {
    }
}
