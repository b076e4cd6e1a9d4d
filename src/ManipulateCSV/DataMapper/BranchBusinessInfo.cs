using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 支店事業情報.csv の1行
    /// </summary>
    public class BranchBusinessInfoCsv
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_business_code { get; set; }
        public string branch_business_name { get; set; }
        public string validity_status { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// BranchBusinessInfoCsv の列の並び
    /// </summary>
    public class BranchBusinessMapper : CsvClassMap<BranchBusinessInfoCsv>
    {
        public BranchBusinessMapper()
        {
            Map(m => m.kyosai_keiyaku_code).Index(0);
            Map(m => m.branch_business_code).Index(1);
            Map(m => m.branch_business_name).Index(2);
            Map(m => m.validity_status).Index(3);
            Map(m => m.registered_at).Index(4);
            Map(m => m.updated_at).Index(5);
        }
    }
}
