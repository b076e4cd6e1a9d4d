namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 就労実績のメモ編集画面に渡す就労者の情報
    /// </summary>
    public class WorkingHistoryMemoEditInfo
    {
        /// <summary>
        /// 被共済者番号
        /// </summary>
        public string KyosaiWorkerCode { get; set; }

        /// <summary>
        /// 姓
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// 名
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 合計枚数
        /// </summary>
        public string SummaryStamps { get; set; }

        /// <summary>
        /// 調整日数
        /// </summary>
        public string AdjustmentDays { get; set; }

        /// <summary>
        /// メモ
        /// </summary>
        public string Memo { get; set; }
    }
}
