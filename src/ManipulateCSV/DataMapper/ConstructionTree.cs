using CsvHelper.Configuration;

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
        public string created_kyosai_keiyaku_code { get; set; }
        public string created_branch_code { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// ConstructionTreeCsv の列の並び
    /// </summary>
    public class ConstructionTreeMapper : CsvClassMap<ConstructionTreeCsv>
    {
        public ConstructionTreeMapper()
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
            Map(m => m.first_kyosai_keiyaku_name).Index(9);
            Map(m => m.upper_kyosai_keiyaku_name).Index(10);
            Map(m => m.own_kyosai_keiyaku_name).Index(11);
            Map(m => m.remarks_to_receptor).Index(12);
            Map(m => m.reference_number_01).Index(13);
            Map(m => m.reference_number_02).Index(14);
            Map(m => m.reference_number_03).Index(15);
            Map(m => m.additional_text_01).Index(16);
            Map(m => m.additional_text_02).Index(17);
            Map(m => m.additional_text_03).Index(18);
            Map(m => m.created_kyosai_keiyaku_code).Index(19);
            Map(m => m.created_branch_code).Index(20);
            Map(m => m.registered_at).Index(21);
            Map(m => m.updated_at).Index(22);
        }
    }

    /// <summary>
    /// ver2207形式の工事別施工体系情報.csv の1行
    /// </summary>
    public class ConstructionTreeCsvForImportVersion2207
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
        public string created_kyosai_keiyaku_code { get; set; }
        public string created_branch_code { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// ConstructionTreeCsvForImportVersion2207 の列の並び
    /// </summary>
    public class ConstructionTreeMapperForImportVersion2207 : CsvClassMap<ConstructionTreeCsvForImportVersion2207>
    {
        public ConstructionTreeMapperForImportVersion2207()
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
            Map(m => m.first_kyosai_keiyaku_name).Index(9);
            Map(m => m.upper_kyosai_keiyaku_name).Index(10);
            Map(m => m.own_kyosai_keiyaku_name).Index(11);
            Map(m => m.remarks_to_receptor).Index(12);
            Map(m => m.reference_number_01).Index(13);
            Map(m => m.reference_number_02).Index(14);
            Map(m => m.reference_number_03).Index(15);
            Map(m => m.additional_text_01).Index(16);
            Map(m => m.additional_text_02).Index(17);
            Map(m => m.additional_text_03).Index(18);
            Map(m => m.created_kyosai_keiyaku_code).Index(19);
            Map(m => m.created_branch_code).Index(20);
            Map(m => m.registered_at).Index(21);
            Map(m => m.updated_at).Index(22);
        }
    }
}
