/*
 * Carries one destination construction for prorating: contractor and branch, construction code and
 * names, start, completion and cutoff dates, site ID and sub-number, JV and aggregation flags, and
 * a stamp count. The class is marked Serializable, so formatters that require that attribute can
 * persist it. Either constructor fills the fields. GetDisplayText then combines the construction
 * code, the construction name and the application construction code through
 * ApplicationCommon.GetConstructionCodeAndName and trims the result for display.
 */
using System;
using RensaRix.Common;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 合計額案分作品情報クラス
    /// </summary>
    [Serializable]
    public class DestinationConstructionInfo
    {
        /// <summary>
        /// 案分先案分情報の共災契約会社（CCUS受注者）コード
        /// </summary>
        public string ProrateDestinationKyosaiKeiyakuCode { get; set; }

        /// <summary>
        ///案分先案分情報の支店コード
        /// </summary>
        public string ProrateDestinationBranchCode { get; set; }

        /// <summary>
        /// 案分先案分情報の共災契約会社（CCUS受注者）名称
        /// </summary>
        public string ProrateDestinationKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 案分先案分情報のCCUS会社ID
        /// </summary>
        public string ProrateDestinationCcusCompanyId { get; set; }

        /// <summary>
        /// 案分先案分情報の工事コード
        /// </summary>
        public string ProrateDestinationConstructionCode { get; set; }

        /// <summary>
        /// 案分先案分情報の工事名称
        /// </summary>
        public string ProrateDestinationConstructionName { get; set; }

        /// <summary>
        /// 案分先案分情報の工事着工日時
        /// </summary>
        public string ConstructionStartingDate { get; set; }

        /// <summary>
        /// 案分先案分情報の工事完成日時
        /// </summary>
        public string ConstructionCompletionDate { get; set; }

        /// <summary>
        /// 案分先案分情報の締め日
        /// </summary>
        public string CutoffDate { get; set; }

        /// <summary>
        /// 案分先案分情報のCCUS立入確認
        /// </summary>
        public string ElectronicApplicationStatus { get; set; }

        /// <summary>
        /// 案分先案分情報の現場SYSID
        /// </summary>
        public string SiteId { get; set; }

        /// <summary>
        /// 案分先案分情報の現場SYSID独自枝番
        /// </summary>
        public int SiteIdSubNumber { get; set; }

        /// <summary>
        /// 案分先案分情報のジョイントベンチャー
        /// </summary>
        public string JvStatus { get; set; }

        /// <summary>
        /// 案分先案分情報の支店業務コード
        /// </summary>
        public string BranchBusinessCode { get; set; }

        /// <summary>
        /// 案分先案分情報の入力案分印紙毎
        /// </summary>
        public int InputProrateStamps { get; set; }

        /// <summary>
        /// 工事情報のCCUS会社ID
        /// </summary>
        public string CcusCompanyId { get; set; }

        /// <summary>
        /// 案分先案分情報の複数工事集約区分
        /// </summary>
        public string MultipleConstructionAggregationStatus { get; set; }

        /// <summary>
        /// 案分先案分情報の申請用工事コード
        /// </summary>
        public string ProrateDestinationApplicationConstructionCode { get; set; }

        /// <summary>
        /// Plain flag set through the property. No constructor here assigns it, so a new instance
        /// starts at false.
        /// </summary>
        public bool IsPrimeConstruction { get; set; }

        /// <summary>
        /// Same as IsPrimeConstruction: it is only set through the property and starts at false.
        /// </summary>
        public bool HasWorkingHistory { get; set; }

        /// <summary>
        /// ----------------------------------------------
        /// コンストラクタ (デフォルト値を設定)
        /// ----------------------------------------------
        /// </summary>
        public DestinationConstructionInfo()
        {
            // Text fields default to empty strings, so GetDisplayText and other readers get ""
            // instead of null from a default-constructed instance.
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
            // Numeric fields start at 0 for the sub-number of the site ID.
            SiteIdSubNumber = 0;
            JvStatus = string.Empty;
            BranchBusinessCode = string.Empty;
            // The stamp count starts at 0. Neither constructor takes it as a parameter.
            InputProrateStamps = 0;
            // The CCUS company ID from construction information starts empty here and in the other
            // constructor.
            CcusCompanyId = string.Empty;
            MultipleConstructionAggregationStatus = string.Empty;
            // The application construction code is the last value GetDisplayText passes to the
            // ApplicationCommon helper, so it starts empty as well.
            ProrateDestinationApplicationConstructionCode = string.Empty;
        }

        ///----------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prorateDestinationKyosaiKeiyakuCode">案分先案分情報の共災契約会社（CCUS受注者）コード</param>
        /// <param name="prorateDestinationBranchCode">案分先案分情報の支店コード</param>
        /// <param name="prorateDestinationKyosaiKeiyakuName">案分先案分情報の共災契約会社（CCUS受注者）名称</param>
        /// <param name="prorateDestinationConstructionCode">案分先案分情報の工事コード</param>
        /// <param name="prorateDestinationConstructionName">案分先案分情報の工事名称</param>
        /// <param name="constructionStartingDate">案分先案分情報の工事着工日時</param>
        /// <param name="constructionCompletionDate">案分先案分情報の工事完成日時</param>
        /// <param name="cutoffDate">案分先案分情報の締め日</param> 
        /// <param name="electronicApplicationStatus">案分先案分情報のCCUS立入確認</param>
        /// <param name="siteId">案分先案分情報の現場SYSID</param>
        /// <param name="siteIdSubNumber">案分先案分情報の現場SYSID独自枝番</param>
        /// <param name="jvStatus">案分先案分情報のジョイントベンチャー</param>
        /// <param name="branchBusinessCode">案分先案分情報の支店業務コード</param>
        /// <param name="multipleConstructionAggregationStatus">案分先案分情報の複数工事集約区分</param>
        /// <param name="prorateDestinationApplicationConstructionCode">案分先案分情報の申請用工事コード</param>
        ///----------------------------------------------
        public DestinationConstructionInfo(string prorateDestinationKyosaiKeiyakuCode, string prorateDestinationBranchCode, string prorateDestinationKyosaiKeiyakuName,
                                                string prorateDestinationConstructionCode, string prorateDestinationConstructionName, string constructionStartingDate,
                                                string constructionCompletionDate, string cutoffDate, string electronicApplicationStatus, string siteId, int siteIdSubNumber,
                                                string jvStatus, string branchBusinessCode, string multipleConstructionAggregationStatus, string prorateDestinationApplicationConstructionCode)
        {
            // Arguments are copied as given with no null or format checks. Dates stay strings in
            // whatever form the caller supplies.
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
            // The site sub-number is the only int parameter. It is stored unchanged, so 0 is a
            // valid value.
            SiteIdSubNumber = siteIdSubNumber;
            JvStatus = jvStatus;
            BranchBusinessCode = branchBusinessCode;
            // InputProrateStamps and CcusCompanyId are not parameters of this constructor. They
            // get fixed starting values, and any other value has to be assigned through the
            // property after construction.
            InputProrateStamps = 0;
            // Starts empty, the same as in the parameterless constructor.
            CcusCompanyId = string.Empty;
            // The aggregation flag and the application construction code come last in the
            // parameter list, so callers must pass them in that order after branchBusinessCode.
            MultipleConstructionAggregationStatus = multipleConstructionAggregationStatus;
            ProrateDestinationApplicationConstructionCode = prorateDestinationApplicationConstructionCode;
        }

        ///----------------------------------------------
        /// <summary>
        /// 表示テキスト取得
        /// </summary>
        /// <returns>案分先案分情報の案件情報の表示テキスト</returns>
        ///----------------------------------------------
        public string GetDisplayText()
        {
            // メンバ変数情報から下記の形式で返す
            // 案分先案分情報の工事コード+ p + 案分先案分情報の工事名称

            //Trim 案分先案分情報の工事名称は表示するとき先頭のスペースを消す
            return ApplicationCommon.GetConstructionCodeAndName(ProrateDestinationConstructionCode, ProrateDestinationConstructionName, string.Empty, false, ProrateDestinationApplicationConstructionCode).Trim();

        }
    }
}
