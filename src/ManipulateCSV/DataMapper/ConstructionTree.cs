/*
 * Row type for the per-construction structure CSV with 23 string columns at indexes 0 to 22. A
 * ver2207 import type inherits them all and adds none, so both maps yield the same layout.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 工事別施工体系情報.csv の1行
    /// </summary>
    public class ConstructionTreeCsv
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        /// <summary>
        /// Indexes 3 to 8 hold code and branch pairs for first, upper and own, in that order; the
        /// three names at 9 to 11 follow the same order.
        /// </summary>
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_branch_code { get; set; }
        public string upper_kyosai_keiyaku_code { get; set; }
        public string upper_branch_code { get; set; }
        public string own_kyosai_keiyaku_code { get; set; }
        public string own_branch_code { get; set; }
        public string first_kyosai_keiyaku_name { get; set; }
        public string upper_kyosai_keiyaku_name { get; set; }
        public string own_kyosai_keiyaku_name { get; set; }
        public string remarks_to_receptor { get; set; }
        public string reference_number_01 { get; set; }
        public string reference_number_02 { get; set; }
        public string reference_number_03 { get; set; }
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        /// <summary>
        /// Creator code and branch sit at 19 and 20, then registered_at and updated_at at 21 and
        /// 22.
        /// </summary>
        public string created_kyosai_keiyaku_code { get; set; }
        public string created_branch_code { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// ConstructionTreeCsv の列の並び
    /// </summary>
    public class ConstructionTreeMapper : ColumnOrderMapper<ConstructionTreeCsv>
    {
    }

    /// <summary>
    /// ver2207形式の工事別施工体系情報.csv の1行 (列は ConstructionTreeCsv と同じ)
    /// </summary>
    public class ConstructionTreeCsvForImportVersion2207 : ConstructionTreeCsv
    {

    }

    /// <summary>
    /// ConstructionTreeCsvForImportVersion2207 の列の並び
    /// </summary>
    public class ConstructionTreeMapperForImportVersion2207 : ColumnOrderMapper<ConstructionTreeCsvForImportVersion2207>
    {
    }
}
