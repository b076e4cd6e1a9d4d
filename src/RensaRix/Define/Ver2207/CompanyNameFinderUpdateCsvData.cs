using System;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 更新ファイルの1件分のデータを保持するクラスです
    /// </summary>
    [Serializable]
    public class CompanyNameFinderUpdateCsvData
    {
        /// <summary>共通企業ID</summary>
        public string KyosaiKeiyakuCode { get; set; }

        /// <summary>共通企業名（本社）</summary>
        public string KyosaiKeiyakuName { get; set; }
    }
}
