namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// 施工体制確認画面 一覧の1行
    /// （プロパティの順が一覧の列の順：削除チェック、一次会社、記号、二次会社以降、就労日数、人数、取込日時、以降は非表示）
    /// </summary>
    public class ConstructionTreeItemInfo
    {
        /// <summary>
        /// 削除チェック
        /// </summary>
        public bool DeleteCheck { get; set; }

        /// <summary>
        /// 一次会社 表示名
        /// </summary>
        public string FirstCompanyNameDisplay { get; set; }

        /// <summary>
        /// 階層記号
        /// </summary>
        public string HierarchySymbol { get; set; }

        /// <summary>
        /// 二次会社以降 表示名
        /// </summary>
        public string ChildCompanyNameDisplay { get; set; }

        /// <summary>
        /// 就労日数
        /// </summary>
        public string CountOfTotalStamps { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public string CountOfTotalWorkers { get; set; }

        /// <summary>
        /// 取込日時
        /// </summary>
        public string ImportedAt { get; set; }

        /// <summary>
        /// 子行なら true
        /// </summary>
        public bool IsChild { get; set; }

        /// <summary>
        /// 背景色を塗る行なら true
        /// </summary>
        public bool NeedPaint { get; set; }

        /// <summary>
        /// 一次会社 共済契約者番号
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 一次会社 枝番
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// 一次会社 共済契約者名
        /// </summary>
        public string FirstKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 子会社 共済契約者番号
        /// </summary>
        public string ChildKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 子会社 枝番
        /// </summary>
        public string ChildBranchCode { get; set; }
    }
}
