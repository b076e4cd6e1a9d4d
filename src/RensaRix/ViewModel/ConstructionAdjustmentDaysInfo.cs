using System;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// Plain data holder with no validation: every string property defaults to null and the int
    /// counts to zero, so a record that was never filled in looks the same as one with zero
    /// worker-days.
    /// </summary>
    public class ConstructionAdjustmentDaysInfo
    {
        /// <summary>
        /// 共済契約コード
        /// </summary>
        public string KyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 枝番
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 工事現場コード
        /// </summary>
        public string ConstructionCode { get; set; }

        /// <summary>
        /// 一次請
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// Branch number that pairs with FirstKyosaiKeiyakuCode; the two together identify the
        /// first-tier contractor.
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// 上請
        /// </summary>
        public string UpperKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// Branch number that pairs with UpperKyosaiKeiyakuCode for the contractor one tier above.
        /// </summary>
        public string UpperBranchCode { get; set; }

        /// <summary>
        /// 自請
        /// </summary>
        public string OwnKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// Branch number that pairs with OwnKyosaiKeiyakuCode for this record's own contractor.
        /// </summary>
        public string OwnBranchCode { get; set; }

        /// <summary>
        /// 締日
        /// </summary>
        public string CutOffDate { get; set; }

        /// <summary>
        /// 前月の対象労務年月
        /// </summary>
        public string WorkingYewarMonthCutoffDatePreviousMonth { get; set; }

        /// <summary>
        /// 対象月の対象労務年月
        /// </summary>
        public string WorkingYewarMonthCutoffDateTargetMonth { get; set; }

        /// <summary>
        /// 翌月の対象労務年月
        /// </summary>
        public string WorkingYewarMonthCutoffDateNextMonth { get; set; }

        /// <summary>
        /// 【月計算単価】［対象月］月別人工：調整金額＋対象月別請求書の月別人工 [対象月]
        /// </summary>
        public int AdjustmentDaysTargetMonth { get; set; }

        /// <summary>
        /// 【月計算単価】［翌月］月別人工：調整金額＋対象月別請求書の月別人工 [翌月]
        /// </summary>
        public int AdjustmentDaysNextMonth { get; set; }

        /// <summary>
        /// 【対象月別請求書の累計人工（調整人工後）】 [対象月]
        /// </summary>
        public int TotalStampsTargetMonthWithAdjust { get; set; }

        /// <summary>
        /// 【対象月別請求書の累計人工（調整人工後）】 [翌月]
        /// </summary>
        public int TotalStampsNextMonthWithAdjust { get; set; }

        /// <summary>
        /// 労務締日の開始日
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 労務締日の末日
        /// </summary>
        public DateTime EndDate { get; set; }
    }
}
