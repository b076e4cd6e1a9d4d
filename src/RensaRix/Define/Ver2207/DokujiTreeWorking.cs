/*
 * Pairs one construction tree row with its own list of working records.
 */
using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    public class DokujiTreeWorking
    {
        /// <summary>
        /// ツリー情報
        /// </summary>
        public DokujiConstructionTreeCsvData ConstructionTreeCsvData { get; set; }

        /// <summary>
        /// 就労情報リスト
        /// </summary>
        public List<DokujiWorkingHistoryCsvData> WorkingHistoryCsvDataList { get; set; }


        /// <summary>
        /// Both members start non-null: an empty tree row and an empty working list.
        /// </summary>
        public DokujiTreeWorking()
        {
            this.ConstructionTreeCsvData = new DokujiConstructionTreeCsvData();
            this.WorkingHistoryCsvDataList = new List<DokujiWorkingHistoryCsvData>();
        }
    }
}
