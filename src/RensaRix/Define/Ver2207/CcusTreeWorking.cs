/*
 * Bundles one tree record with a list of working history records; the constructor gives both empty
 * instances so neither starts null.
 */
using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 現場のツリーと作業履歴のデータを保持するクラスです
    /// </summary>
    public class CcusTreeWorking
    {
        /// <summary>ツリーのデータ</summary>
        public CcusConstructionTreeCsvData ConstructionTreeCsvData { get; set; }

        /// <summary>CCUSの作業履歴データ</summary>
        public List<CcusWorkingHistoryCsvData> WorkingHistoryCsvDataList { get; set; }
    
        /// <summary>コンストラクタ</summary>
        public CcusTreeWorking()
        {
            // The new tree's WorkingList is still null and is a different member from
            // WorkingHistoryCsvDataList, so filling one does not fill the other.
            this.ConstructionTreeCsvData = new CcusConstructionTreeCsvData();
            this.WorkingHistoryCsvDataList = new List<CcusWorkingHistoryCsvData>();
        }
    }
}
