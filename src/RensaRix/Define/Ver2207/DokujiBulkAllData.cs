/*
 * Holds one parsed proprietary-format file: header strings plus lists of companies, constructions
 * with their trees, and working records not attached to any tree.
 */
using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 独自形式ファイル全体
    /// </summary>
    public class DokujiBulkAllData
    {
        /// <summary>
        /// ファイル種別識別子
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public string FileVersion { get; set; }

        /// <summary>
        /// ファイル作成日時
        /// </summary>
        public string FileCreationDateTime { get; set; }

        /// <summary>
        /// ファイル説明
        /// </summary>
        public string FileDiscription { get; set; }

        /// <summary>
        /// 事業者リスト
        /// </summary>
        public List<DokujiCompanyCsvData> CompanyCsvDataList { get; set; }

        /// <summary>
        /// 工事＆ツリーリスト
        /// </summary>
        public List<DokujiConstructionAndTree> ConstructionAndTreeList { get; set; }

        /// <summary>
        /// 取られてない就労リスト
        /// </summary>
        public List<DokujiWorkingHistoryCsvData> NotTakenWorkingList { get; set; }


        /// <summary>
        /// All three lists start empty, so a file with no records of a kind still gives an empty
        /// list rather than null.
        /// </summary>
        public DokujiBulkAllData()
        {
            this.CompanyCsvDataList = new List<DokujiCompanyCsvData>();
            this.ConstructionAndTreeList = new List<DokujiConstructionAndTree>();
            this.NotTakenWorkingList = new List<DokujiWorkingHistoryCsvData>();
        }
    }
}
