/*
 * Pairs one construction site record with the tree records that belong to it.
 */
using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 現場とツリー（出来高処理済のデータ）を保持するクラスです
    /// </summary>
    public class CcusConstructionAndTree
    {
        /// <summary>現場のデータ</summary>
        public CcusConstructionCsvData ConstructionCsvData { get; set; }

        /// <summary>CCUS会社現場ツリーデータのリスト</summary>
        public List<CcusConstructionTreeCsvData> TreeList { get; set; }

        /// <summary>コンストラクタ</summary>
        public CcusConstructionAndTree()
        {
            // Both members start as empty objects, so callers can set fields and Add trees without
            // null checks.
            this.ConstructionCsvData = new CcusConstructionCsvData();
            this.TreeList = new List<CcusConstructionTreeCsvData>();
        }
    }
}
