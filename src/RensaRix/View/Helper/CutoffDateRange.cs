using System;
using System.Linq;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 締日期間ドロップダウンの1行（期間の開始日、終了日、行番号）
    /// </summary>
    /// <typeparam name="TFrom">開始日の型</typeparam>
    /// <typeparam name="TTo">終了日の型</typeparam>
    /// <typeparam name="TIndex">行番号の型</typeparam>
    public class CutoffDateRange<TFrom, TTo, TIndex>
    {
        /// <summary>期間の開始日</summary>
        public TFrom FromDate { get; }

        /// <summary>期間の終了日</summary>
        public TTo ToDate { get; }

        /// <summary>ドロップダウンの行番号</summary>
        public TIndex Index { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">ドロップダウンのキー（期間の終了日）</param>
        /// <param name="value">ドロップダウンの表示値（「開始日 ～ 終了日」または開始日）</param>
        /// <param name="index">行番号</param>
        public CutoffDateRange(string key, string value, TIndex index)
        {
            FromDate = (TFrom)Convert.ChangeType(value.Split('～').First().Trim(), typeof(TFrom), System.Globalization.CultureInfo.InvariantCulture);
            ToDate = (TTo)Convert.ChangeType(key, typeof(TTo), System.Globalization.CultureInfo.InvariantCulture);
            Index = index;
        }
    }
}
