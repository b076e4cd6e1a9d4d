/*
 * Row type for the branch business CSV and its map; ColumnOrderMapper binds the six properties to
 * columns 0 to 5 in declaration order, so reordering them changes the file layout.
 */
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
    public class BranchBusinessMapper : ColumnOrderMapper<BranchBusinessInfoCsv>
    {
    }
}
