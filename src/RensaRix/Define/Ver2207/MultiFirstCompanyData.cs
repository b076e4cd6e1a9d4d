using System;
using System.Collections.Generic;
using RensaRix.Common;

namespace RensaRix.Define.Ver2207 {
    /// <summary>
    /// マルチ一次管理帳票の初期値設定用
    /// </summary>
    [Serializable]
    public class MultiFirstCompanyData {
        /// <summary>
        /// 工事情報リスト
        /// </summary>
        public List<Ver2207.MultiFirstCompanyConstructionInfo> ConstructionInfoList { get; set; }
        /// <summary>
        /// 最後に選択したサイトＩＤ
        /// </summary>
        public string LastSelectedSiteId { get; set; }
        /// <summary>
        /// 最後に選択した自社
        /// </summary>
        public string LastSelectedOwnCcusCompanyId { get; set; }
        /// <summary>
        /// The list is created here so that a new instance never starts with a null
        /// ConstructionInfoList.
        /// </summary>
        public MultiFirstCompanyData() {
            ConstructionInfoList = new List<MultiFirstCompanyConstructionInfo>();
        }
    }

    /// <summary>
    /// 工事情報
    /// （１つの工事に対して、自社情報が１つ以上含まれる）
    /// </summary>
    [Serializable]
    public class MultiFirstCompanyConstructionInfo {
        /// <summary>
        /// 現場ＩＤ
        /// </summary>
        public string SiteId { get; set; }
        /// <summary>
        /// 工事名称
        /// </summary>
        public string ConstructionName { get; set; }
        /// <summary>
        /// 複数自社数
        /// </summary>
        public int MultipleOwnCount { get { return OwnInfoList.Count; } }
        /// <summary>
        /// 自社情報リスト
        /// </summary>
        public List<MultiFirstCompanyOwnInfo> OwnInfoList { get; set; }
        /// <summary>
        /// OwnInfoList is created here because MultipleOwnCount reads its Count directly.
        /// </summary>
        public MultiFirstCompanyConstructionInfo() {
            OwnInfoList = new List<MultiFirstCompanyOwnInfo>();
        }
    }

    /// <summary>
    /// 一次情報
    /// </summary>
    [Serializable]
    public class MultiFirstCompanyFirstInfo {
        /// <summary>
        /// 一次ＣＣＵＳ企業ＩＤ
        /// </summary>
        public string FirstCcusCompanyId { get; set; }
        /// <summary>
        /// 一次名称
        /// </summary>
        public string FirstKyosaiKeiyakuName { get; set; }
        /// <summary>
        /// 一次就労印紙数（元々の一次の就労印紙数に複数自社分を含めた表示用の就労印紙数）
        /// </summary>
        public int FirstTotalStampsSumDisplay { get { return FirstTotalStampsSumOriginal + OwnTotalStampsSum; } }
        /// <summary>
        /// 選択済みフラグ
        /// </summary>
        public bool Selected { get; set; }

        // 計算用項目
        /// <summary>
        /// 元々の一次就労印紙数
        /// </summary>
        public int FirstTotalStampsSumOriginal { get; set; }
        /// <summary>
        /// 複数自社に紐づく就労印紙数
        /// </summary>
        public int OwnTotalStampsSum { get; set; }
    }

    /// <summary>
    /// 自社情報
    /// </summary>
    [Serializable]
    public class MultiFirstCompanyOwnInfo {

        /// <summary>
        /// 自社就労あり記号（就労印紙１つ以上）
        /// </summary>
        public const string OwnWorkingExists = "○";

        /// <summary>
        /// 自社就労あり記号（就労印紙ゼロ）
        /// </summary>
        public const string OwnWorkingNotExists = "-";

        /// <summary>
        /// 自社ＣＣＵＳ企業ＩＤ
        /// </summary>
        public string OwnCcusCompanyId { get; set; }
        /// <summary>
        /// 自社名称
        /// </summary>
        public string OwnKyosaiKeiyakuName { get; set; }
        /// <summary>
        /// 自社就労あり記号
        /// </summary>
        public string OwnWorkingExistsMark { get; set; }
        /// <summary>
        /// 自社就労印紙数
        /// </summary>
        public int OwnTotalStampsSum { get; set; }
        /// <summary>
        /// 一次情報リスト
        /// </summary>
        public List<MultiFirstCompanyFirstInfo> FirstInfoList { get; set; }
        /// <summary>
        /// FirstInfoList is created here so that a new instance starts with an empty list, not
        /// null.
        /// </summary>
        public MultiFirstCompanyOwnInfo() {
            FirstInfoList = new List<MultiFirstCompanyFirstInfo>();
        }
    }


    /// <summary>
    /// 上次掛金納付一括管理帳票の工事一覧データ
    /// </summary>
    public class AggregateConstructionSlaveData {

        /// <summary>
        /// 削除チェック
        /// </summary>
        public bool CheckDelete { get; set; }

        /// <summary>
        /// 行番号
        /// </summary>
        public int RowNumber { get; set; }

        /// <summary>
        /// 工事施工現場識別番号
        /// </summary>
        public string ConstructionCode { get; set; }

        /// <summary>
        /// 工事名称
        /// </summary>
        public string ConstructionName { get; set; }

        /// <summary>
        /// サイトID（現場ＩＤ）
        /// </summary>
        public string SiteId { get; set; }

        /// <summary>
        /// 着工日
        /// </summary>
        public string ConstructionStartingDate { get; set; }

        /// <summary>
        /// 竣工日
        /// </summary>
        public string ConstructionCompletionDate { get; set; }

        /// <summary>
        /// CCUS現場登録有無フラグ
        /// </summary>
        public string ApplicationConstructionCode { get; set; }

        /// <summary>
        /// 一覧表示フラグ
        /// </summary>
        public bool DisplayFlag { get; set; }

        /// <summary>
        /// These values are only stored here. None of the shown methods reads them.
        /// </summary>
        public string KyosaiKeiyakuCode { get; set; }
        public string BranchCode { get; set; }
        public string CutoffDate { get; set; }
        public string ElectronicApplicationStatus { get; set; }
        public string JvStatus { get; set; }
        public string BranchBusinessCode { get; set; }
        public string ConstructionStatus { get; set; }
        public string MultipleConstructionAggregationStatus { get; set; }

        /// <summary>
        /// 一覧表示用の工事名を取得
        /// </summary>
        /// <returns>一覧表示用の工事名</returns>
        public string GetDisplayText()
        {
            // The display text is built from the code, the name and the CCUS registration flag; an
            // empty string and false are passed for the other two arguments.
            return Common.ApplicationCommon.GetConstructionCodeAndName(ConstructionCode, ConstructionName, string.Empty, false, ApplicationConstructionCode);
        }
    }
}
