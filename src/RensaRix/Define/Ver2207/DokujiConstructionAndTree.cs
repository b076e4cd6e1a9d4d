/*
 * Groups one construction record with its tree rows, and lets a working record be matched to that
 * construction by key.
 */
using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 工事情報、ツリー情報、配下の就労記録情報まで格納するクラス
    /// </summary>
    public class DokujiConstructionAndTree
    {

        /// <summary>
        ///  工事情報CSVデータ 
        /// </summary>
        public DokujiConstructionCsvData ConstructionCsvData { get; set; }

        /// <summary>
        /// ツリー情報リスト
        ///  配下に就労情報リストあり
        /// </summary>
        public List<DokujiConstructionTreeCsvData> TreeList { get; set; }

        /// <summary>
        /// Both members start as empty objects, so callers can fill ConstructionCsvData fields and
        /// add tree rows without null checks.
        /// </summary>
        public DokujiConstructionAndTree()
        {
            this.ConstructionCsvData = new DokujiConstructionCsvData();
            this.TreeList = new List<DokujiConstructionTreeCsvData>();
        }

        /// <summary>
        /// 就労記録の工事（元請共済契約者番号・元請枝番・工事コード）がこの工事か
        /// </summary>
        /// <param name="working">就労記録CSVデータ</param>
        /// <returns>同じ工事なら true</returns>
        public bool ComparePk(DokujiWorkingHistoryCsvData working)
        {
            // All three keys must be equal. String == compares ordinally and treats two nulls as
            // equal, so a blank key on both sides still matches.
            return this.ConstructionCsvData.ContractorKyosaiKeiyakuCode == working.ContractorKyosaiKeiyakuCode
                && this.ConstructionCsvData.ContractorBranchCode == working.ContractorBranchCode
                && this.ConstructionCsvData.ConstructionCode == working.ConstructionCode;
        }
    }
}
