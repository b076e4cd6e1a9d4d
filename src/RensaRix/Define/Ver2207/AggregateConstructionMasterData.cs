/*
 * Holds one aggregated construction site as flat string fields (company and branch codes,
 * corporate number, site ID, dates and statuses) together with the list of its slave records.
 * Dates and statuses stay strings, so nothing is parsed or validated here; the constructor only
 * makes sure the slave list exists.
 */
using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 総括現場情報マスターデータを保持するクラスです
    /// </summary>
    public class AggregateConstructionMasterData
    {
        /// <summary>共通企業ID</summary>
        public string KyosaiKeiyakuCode { get; set; }

        /// <summary>本支店コード</summary>
        public string BranchCode { get; set; }

        /// <summary>法人番号</summary>
        public string CorporateNumber { get; set; }

        /// <summary>総括現場ID</summary>
        public string ConstructionCode { get; set; }

        /// <summary>総括工期(着工日)</summary>
        public string ConstructionStartingDate { get; set; }

        /// <summary>総括工期(完工日)</summary>
        public string ConstructionCompletionDate { get; set; }

        /// <summary>最終取消日</summary>
        public string CutoffDate { get; set; }

        /// <summary>進捗状況</summary>
        public string ElectronicApplicationStatus { get; set; }

        /// <summary>ＪＶ特記</summary>
        public string JvStatus { get; set; }

        /// <summary>本支店区分</summary>
        public string BranchBusinessCode { get; set; }

        /// <summary>現場状況</summary>
        public string ConstructionStatus { get; set; }

        /// <summary>総括現場情報スレーブデータのリスト</summary>
        public List<AggregateConstructionSlaveData> AggregatedConstructionSlaveDataList { get; set; }

        /// <summary>コンストラクタ</summary>
        public AggregateConstructionMasterData()
        {
            // Starts empty rather than null so callers can Add straight away; the setter can still
            // replace it, including with null.
            this.AggregatedConstructionSlaveDataList = new List<AggregateConstructionSlaveData>();
        }
    }
}
