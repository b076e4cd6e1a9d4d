/*
 * Holds one JV destination construction record for view-model code: the destination company,
 * branch and construction codes and names, schedule and cut-off strings, site and status strings,
 * and one counter and one flag. One constructor sets the string properties it assigns to empty
 * strings. The other copies them from arguments. GetDisplayText builds the display text from three
 * of these properties through ApplicationCommon. The [Serializable] mark lets the whole object go
 * through .NET serialization, so any property added later must also be of a serializable type.
 */
using System;
using RensaRix.Common;

namespace RensaRix.ViewModel.Ver2103
{    
    /// <summary>
    /// JV受注者工事情報
    /// </summary>
    /// <history>
    /// 240424:275385:CCUSの同行相当対応 SerializableAttr追加
    /// </history>
    [Serializable]
    public class JvDestinationConstructionInfo
    {
        /// <summary>
        /// 按分先許耕管理人CD
        /// </summary>
        public string ProrateDestinationKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 按分先支店CD
        /// </summary>
        public string ProrateDestinationBranchCode { get; set; }

        /// <summary>
        /// 按分先許耕管理人名称
        /// </summary>
        public string ProrateDestinationKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 按分先工事CD
        /// </summary>
        public string ProrateDestinationConstructionCode { get; set; }

        /// <summary>
        /// 按分先工事名
        /// </summary>
        public string ProrateDestinationConstructionName { get; set; }

        /// <summary>
        /// 按分先CCUS会社ID
        /// </summary>
        public string ProrateDestinationCcusCompanyId { get; set; }

        /// <summary>
        /// 着工予定日
        /// </summary>
        public string ConstructionStartingDate { get; set; }

        /// <summary>
        /// 完成予定日
        /// </summary>
        public string ConstructionCompletionDate { get; set; }

        /// <summary>
        /// 締切月日
        /// </summary>
        public string CutoffDate { get; set; }

        /// <summary>
        /// 電子申請状況
        /// </summary>
        public string ElectronicApplicationStatus { get; set; }

        /// <summary>
        /// サイトID
        /// </summary>
        public string SiteId { get; set; }

        /// <summary>
        /// サイトID枝番
        /// </summary>
        public string SiteIdSubNumber { get; set; }

        /// <summary>
        /// JVステータス
        /// </summary>
        public string JvStatus { get; set; }

        /// <summary>
        /// 支店営業所CD
        /// </summary>
        public string BranchBusinessCode { get; set; }

        /// <summary>
        /// 社名略称
        /// </summary>
        public string ConstructionCompanyNameAlias { get; set; }

        /// <summary>
        /// プロレート欄の入力文字数
        /// </summary>
        public int InputProrateStamps { get; set; }

        /// <summary>
        /// CCUS会社ID
        /// </summary>
        public string CcusCompanyId { get; set; }

        /// <summary>
        /// 複数工事統括状況
        /// </summary>
        public string MultipleConstructionAggregationStatus { get; set; }

        /// <summary>
        /// 按分先工事番号
        /// </summary>
        public string ProrateDestinationApplicationConstructionCode { get; set; }

        /// <summary>
        /// 単体建設
        /// </summary>
        public bool IsPrimeConstruction { get; set; }

        /// <summary>
        /// Gives every string property it assigns an empty value instead of null, so code that
        /// reads them can call string methods or compare them without a null check. The
        /// InputProrateStamps counter starts at 0.
        /// </summary>
        public JvDestinationConstructionInfo()
        {
            ProrateDestinationKyosaiKeiyakuCode = string.Empty;
            ProrateDestinationBranchCode = string.Empty;
            ProrateDestinationKyosaiKeiyakuName = string.Empty;
            ProrateDestinationConstructionCode = string.Empty;
            ProrateDestinationConstructionName = string.Empty;
            ConstructionStartingDate = string.Empty;
            ConstructionCompletionDate = string.Empty;
            CutoffDate = string.Empty;
            ElectronicApplicationStatus = string.Empty;
            SiteId = string.Empty;
            SiteIdSubNumber = string.Empty;
            JvStatus = string.Empty;
            BranchBusinessCode = string.Empty;
            ConstructionCompanyNameAlias = string.Empty;
            InputProrateStamps = 0;
            CcusCompanyId = string.Empty;
            MultipleConstructionAggregationStatus = string.Empty;
            ProrateDestinationApplicationConstructionCode = string.Empty;
        }

        /// <summary>
        /// Takes sixteen string arguments in the declared order and copies each straight into its
        /// matching property, with no trimming, validation or null check, so a null argument stays
        /// null. Every parameter is a string, so passing two of them in the wrong order still
        /// compiles and silently fills the wrong properties. InputProrateStamps and CcusCompanyId
        /// are not parameters: they are reset to 0 and empty, and a caller needing other values
        /// must set them after construction.
        /// </summary>
        public JvDestinationConstructionInfo(string prorateDestinationKyosaiKeiyakuCode, string prorateDestinationBranchCode, string prorateDestinationKyosaiKeiyakuName, string prorateDestinationConstructionCode,
                                              string prorateDestinationConstructionName, string constructionStartingDate, string constructionCompletionDate, string cutoffDate, string electronicApplicationStatus, string siteId,
                                              string siteIdSubNumber, string jvStatus, string branchBusinessCode, string constructionCompanyNameAlias,
                                              string multipleConstructionAggregationStatus, string prorateDestinationApplicationConstructionCode)
        {
            ProrateDestinationKyosaiKeiyakuCode = prorateDestinationKyosaiKeiyakuCode;
            ProrateDestinationBranchCode = prorateDestinationBranchCode;
            ProrateDestinationKyosaiKeiyakuName = prorateDestinationKyosaiKeiyakuName;
            ProrateDestinationConstructionCode = prorateDestinationConstructionCode;
            ProrateDestinationConstructionName = prorateDestinationConstructionName;
            ConstructionStartingDate = constructionStartingDate;
            ConstructionCompletionDate = constructionCompletionDate;
            CutoffDate = cutoffDate;
            ElectronicApplicationStatus = electronicApplicationStatus;
            SiteId = siteId;
            SiteIdSubNumber = siteIdSubNumber;
            JvStatus = jvStatus;
            BranchBusinessCode = branchBusinessCode;
            ConstructionCompanyNameAlias = constructionCompanyNameAlias;
            InputProrateStamps = 0;
            CcusCompanyId = string.Empty;
            MultipleConstructionAggregationStatus = multipleConstructionAggregationStatus;
            ProrateDestinationApplicationConstructionCode = prorateDestinationApplicationConstructionCode;
        }

        /// <summary>
        /// 按分先工事の表示文字列を取得する
        /// </summary>
        public string GetDisplayText()
        {
            // The text comes entirely from ApplicationCommon.GetConstructionCodeAndName. Only the
            // construction code, the construction name and the application construction code of
            // this object feed it, with an empty string and false as the fixed third and fourth
            // arguments. Changing any other property therefore never changes what is displayed.
            return ApplicationCommon.GetConstructionCodeAndName(this.ProrateDestinationConstructionCode, this.ProrateDestinationConstructionName
                , string.Empty, false, this.ProrateDestinationApplicationConstructionCode);
        }
    }
}
