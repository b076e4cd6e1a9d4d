/*
 * Holds one row of the work-record sheet as strings, split into company, worker, per-day stamp
 * counts, adjustment days, total and memo. The list constructor maps fixed positions to fields.
 * IsEmptyLine detects rows with no content, and GetDaysSumAndAdjustmentDays adds the numeric day
 * entries to the adjustment value, ignoring any entry that does not parse.
 */
using System.Collections.Generic;

namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// 「実績情報の記入 (事業主協会用)」の1行分を保持するクラス。
    /// </summary>
    public class OfficeAssociationRecordInfo
    {
        /// <summary>
        /// 行番号
        /// </summary>
        public string Row { get; set; }
        /// <summary>
        /// 自社以外の会社の協企業コード
        /// </summary>
        public string OwnKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// 自社以外の会社の支部コード
        /// </summary>
        public string OwnBranchCode { get; set; }
        /// <summary>
        /// 技能者ID
        /// </summary>
        public string TechnicianId { get; set; }
        /// <summary>
        /// 共済の技能者コード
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
        /// 日付ごとの証紙枚数リスト
        /// </summary>
        public List<string> Days { get; set; }
        /// <summary>
        /// 調整日数
        /// </summary>
        public string AdjustmentDays { get; set; }
        /// <summary>
        /// 合計証紙枚数
        /// </summary>
        public string TotalStamps { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// OfficeAssociationRecordInfoのコンストラクタ
        /// </summary>
        public OfficeAssociationRecordInfo()
        {
            // Days is never null after construction, so IsEmptyLine and the sum can iterate it
            // without a check.
            Days = new List<string>();
        }

        /// <summary>
        /// OfficeAssociationRecordInfoのコンストラクタ
        /// </summary>
        /// <param name="valuesList">実績情報の記入の1行分</param>
        public OfficeAssociationRecordInfo(List<string> valuesList)
        {
            Days = new List<string>();
            // The list must have at least 41 entries, indexes 0 to 40. A shorter list throws
            // ArgumentOutOfRangeException partway through, leaving the fields before that point
            // already set.
            Row = valuesList[0];
            OwnKyosaiKeiyakuCode = valuesList[1];
            OwnBranchCode = valuesList[2];
            TechnicianId = valuesList[3];
            KyosaiWorkerCode = valuesList[4];
            LastName = valuesList[5];
            FirstName = valuesList[6];
            // Indexes 7 to 37 inclusive give exactly 31 day columns, one per possible day of a
            // month.
            for (int index = 7; index <= 37; index++)
            {
                Days.Add(valuesList[index]);
            }
            AdjustmentDays = valuesList[38];
            TotalStamps = valuesList[39];
            Memo = valuesList[40];
        }

        /// <summary>
        /// <see cref="OfficeAssociationRecordInfo"/> が空行であるかを返す
        /// </summary>
        /// <returns></returns>
        public bool IsEmptyLine()
        {
            // Memo is left out of the check, so a row that has only a memo still counts as empty.
            // Null fields concatenate as empty strings.
            string contents = Row + OwnKyosaiKeiyakuCode + OwnBranchCode + TechnicianId + KyosaiWorkerCode + LastName +
                              FirstName;

            foreach (string day in Days)
            {
                contents += day;
            }
            contents += AdjustmentDays + TotalStamps;
            // Trim makes a row of only spaces count as empty.
            return string.IsNullOrEmpty(contents.Trim());
        }

        /// <summary>
        /// 「<see cref="Days"/>」総和に調整日数 (「<see cref="AdjustmentDays"/>」) を足した結果を返す
        /// </summary>
        /// <returns></returns>
        public int GetDaysSumAndAdjustmentDays()
        {
            int sum = 0;
            int adjustmentDays = 0;
            // 日付ごとの証紙枚数の総和をとる
            foreach (string day in Days)
            {
                // Blank or non-numeric entries are skipped rather than rejected. Days "1", "" and
                // "2" add up to 3.
                if (int.TryParse(day, out int dayInt))
                {
                    sum += dayInt;
                }
            }

            if (int.TryParse(AdjustmentDays, out int adjustmentDaysInt))
            {
                // 調整日数を足す
                adjustmentDays = adjustmentDaysInt;
            }
            // With the days above and AdjustmentDays "-1", the result is 2, because int.TryParse
            // accepts a leading minus sign.
            return sum + adjustmentDays;
        }
    }
}
