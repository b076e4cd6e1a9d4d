using System.Collections.Generic;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// ＣＣＵＳ会社現場エクスポートファイルのデータを保持するクラスです。
    /// </summary>
    public class CcusBulkAllData
    {
        /// <summary>ファイル種別</summary>
        public string FileType { get; set; }

        /// <summary>ファイルバージョン</summary>
        public string FileVersion { get; set; }

        /// <summary>ファイル作成日時</summary>
        public string FileCreationDateTime { get; set; }

        /// <summary>ファイル説明</summary>
        public string FileDiscription { get; set; }

        /// <summary>会社</summary>
        public List<CcusCompanyCsvData> CompanyCsvDataList { get; set; }

        /// <summary>現場・ツリー（出来高処理済）名のリスト</summary>
        public List<CcusConstructionAndTree> ConstructionAndTreeList { get; set; }

        /// <summary>ツリー(出来高未処理)リスト</summary>
        public List<CcusConstructionTreeCsvData> NotTakenTreeList { get; set; }

        /// <summary>作業履歴(出来高未処理)</summary>
        public List<CcusWorkingHistoryCsvData> NotTakenWorkingList { get; set; }

        /// <summary>コンストラクタ</summary>
        public CcusBulkAllData()
        {
            // 会社
            this.CompanyCsvDataList = new List<CcusCompanyCsvData>();
            // 現場・ツリー
            this.ConstructionAndTreeList = new List<CcusConstructionAndTree>();
            // ツリー
            this.NotTakenTreeList = new List<CcusConstructionTreeCsvData>();
            // 作業履歴
            this.NotTakenWorkingList = new List<CcusWorkingHistoryCsvData>();
        }
    }
}
