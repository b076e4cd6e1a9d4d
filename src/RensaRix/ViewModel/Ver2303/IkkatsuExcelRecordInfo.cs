/*
 * Holds one row of a bulk spreadsheet as strings: identifying codes, names, 31 per-day values,
 * adjustment days, total stamps and a memo. The list constructor maps positional cells 0 to 40
 * onto these properties. IsEmptyLine checks whether the row is blank, and
 * GetDaysSumAndAdjustmentDays totals the numeric day cells plus the adjustment value.
 */
using System.Collections.Generic;

namespace RensaRix.ViewModel.Ver2303
{
    /// <summary>
    /// 一括エクセルのレコード情報
    /// </summary>
    public class IkkatsuExcelRecordInfo
    {
        /// <summary>
        /// 行
        /// </summary>
        public string Row { get; set; }
        /// <summary>
        /// 共済契約番号（自支部）
        /// </summary>
        public string OwnKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// （自支部）支部番号
        /// </summary>
        public string OwnBranchCode { get; set; }
        /// <summary>
        /// 技術者ID
        /// </summary>
        public string TechnicianId { get; set; }
        /// <summary>
        /// 共済勤労者番号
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
        /// 1日～31日
        /// </summary>
        public List<string> Days { get; set; }
        /// <summary>
        /// 調整日数
        /// </summary>
        public string AdjustmentDays { get; set; }
        /// <summary>
        /// 合計印数
        /// </summary>
        public string TotalStamps { get; set; }
        /// <summary>
        /// 備考
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IkkatsuExcelRecordInfo()
        {
            // Days starts as an empty list so the emptiness check and the sum can iterate it
            // without a null check.
            Days = new List<string>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="valuesList">valuesList</param>
        public IkkatsuExcelRecordInfo(List<string> valuesList)
        {
            // valuesList must hold at least 41 entries; a shorter list throws
            // ArgumentOutOfRangeException at the first missing index.
            Days = new List<string>();
            Row = valuesList[0];
            OwnKyosaiKeiyakuCode = valuesList[1];
            OwnBranchCode = valuesList[2];
            TechnicianId = valuesList[3];
            KyosaiWorkerCode = valuesList[4];
            LastName = valuesList[5];
            FirstName = valuesList[6];
            // Indices 7 through 37 inclusive give exactly 31 entries, stored in cell order as days
            // 1 to 31.
            for (int i = 7; i <= 37; i++)
            {
                Days.Add(valuesList[i]);
            }
            AdjustmentDays = valuesList[38];
            TotalStamps = valuesList[39];
            Memo = valuesList[40];
        }

        /// <summary>
        /// 空行かどうかを判定する
        /// </summary>
        public bool IsEmptyLine()
        {
            // Memo is left out of the concatenation, so a row with only a memo still counts as
            // empty; null fields concatenate as empty strings.
            string strChkEmpty = this.Row + this.OwnKyosaiKeiyakuCode + this.OwnBranchCode + this.TechnicianId + this.KyosaiWorkerCode
                + this.LastName + this.FirstName + this.AdjustmentDays + this.TotalStamps;
            foreach (string j in this.Days)
            {
                strChkEmpty += j;
            }
            // Trim makes a row whose cells are only whitespace count as empty.
            return string.IsNullOrEmpty(strChkEmpty.Trim());
        }
        
        /// <summary>
        /// 日別の値の合計と調整日数の和を返す
        /// </summary>
        public int GetDaysSumAndAdjustmentDays()
        {
            int totalDays = 0;
            int totalAdjustmentDays = 0;

            foreach (string day in Days)
            {
                // Blank or non-numeric cells are skipped rather than failing, so days "1", "",
                // "x", "2" sum to 3.
                if (int.TryParse(day, out int result))
                {
                    totalDays += result;
                }
            }

            // An unparseable adjustment counts as zero; with days summing to 3 and an adjustment
            // of "-1", the result is 2.
            if (int.TryParse(AdjustmentDays, out int resultAdjustment))
            {
                totalAdjustmentDays = resultAdjustment;
            }
            
            return totalDays + totalAdjustmentDays;
        }
    }
}
