using BrisaTra;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// Holds one construction record from the company-specific file. All dates and codes stay as
    /// the raw strings from the file.
    /// </summary>
    public class DokujiConstructionCsvData
    {
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// BOM除去した行の生のデータ
        /// </summary>
        public string OriginalLine { get; set; }

        /// <summary>
        /// レコード種別
        /// </summary>
        public string RecordType { get; set; }

        /// <summary>
        /// 元請会社の共済契約者番号
        /// </summary>
        public string ContractorKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 元請会社の支店コード
        /// </summary>
        public string ContractorBranchCode { get; set; }

        /// <summary>
        /// 工事コード
        /// </summary>
        public string ConstructionCode { get; set; }

        /// <summary>
        /// 支店業務コード
        /// </summary>
        public string BranchBusinessCode { get; set; }

        /// <summary>
        /// サイトID
        /// </summary>
        public string SiteId { get; set; }

        /// <summary>
        /// 工事名称
        /// </summary>
        public string ConstructionName { get; set; }

        /// <summary>
        /// 工事名称略称
        /// </summary>
        public string ConstructionNameAlias { get; set; }

        /// <summary>
        /// 工事着工日
        /// </summary>
        public string ConstructionStartingDate { get; set; }

        /// <summary>
        /// 工事完工日
        /// </summary>
        public string ConstructionCompletionDate { get; set; }

        /// <summary>
        /// 工事状態
        /// </summary>
        public string ConstructionStatus { get; set; }

        /// <summary>
        /// 就労年月（開始）
        /// </summary>
        public string WorkingYearMonthFrom { get; set; }

        /// <summary>
        /// 就労年月（終了）
        /// </summary>
        public string WorkingYearMonthTo { get; set; }

        /// <summary>
        /// 業務委託フラグ
        /// </summary>
        public string BusinessConsignFlg { get; set; }

        /// <summary>
        ///  締日
        /// </summary>
        public string ConstructionCutoffDay { get; set; }

        /// <summary>
        /// 元請会社の名称
        /// </summary>
        public string ContractorKyosaiKeiyakuName { get; set; }

    }
}
