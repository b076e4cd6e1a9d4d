/*
 * Holds one JV sub-company's contractor code, branch code, name, short name and branch-office
 * code, and turns them into display text through ApplicationCommon. The parameterless constructor
 * fills all five with empty strings. The other constructor copies its arguments in the declared
 * order without checks, so a null argument stays null.
 */
using RensaRix.Common;

namespace RensaRix.ViewModel.Ver2103
{

    /// <summary>
    /// JVで施工体系図を作成するための施工体系図画面初期表示に必要な従業員情報
    /// </summary>
    public class JvSubCompanyInfo
    {
        /// <summary>
        /// 许耕CD
        /// </summary>
        public string KyosaiKeiyakuCode { get; set; }
        
        /// <summary>
        /// 支店CD
        /// </summary> 
        public string BranchCode { get; set; }

        /// <summary>
        /// 许耕管理人格順社名
        /// </summary>
        public string KyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 社名略称
        /// </summary>       
        public string CompanyNameAlias { get; set; }

        /// <summary>
        /// 支店営業所CD
        /// </summary>
        public string BranchBusinessCode { get; set; }
        
        public JvSubCompanyInfo()
        {
            KyosaiKeiyakuCode = string.Empty;
            BranchCode = string.Empty;
            KyosaiKeiyakuName = string.Empty;
            CompanyNameAlias = string.Empty;
            BranchBusinessCode = string.Empty;
        }

        public JvSubCompanyInfo(string kyosaiKeiyakuCode, string branchCode, string kyosaiKeiyakuName
                                   , string companyNameAlias, string branchBusinessCode)
        {
            KyosaiKeiyakuCode = kyosaiKeiyakuCode;
            BranchCode = branchCode;
            KyosaiKeiyakuName = kyosaiKeiyakuName;
            CompanyNameAlias = companyNameAlias;
            BranchBusinessCode = branchBusinessCode;
        }

        /// <summary>
        /// 施工体系図画面初期表示　受注者情報の入力部分の表示文字列設定用関数
        /// </summary>
        ///<returns>　（D-D） 社名   （略称）の形式</returns>
        public string GetDisplayText()
        {
            // The contractor code first goes through GetKyosaiKeiyakuCodeWithHyphen. That result
            // is passed to GetCompanyCodeAndName with the branch code, name and alias, an empty
            // fifth argument, the branch-office code and the flags true and false. The layout of
            // the returned text is decided by those two helpers, not here.
            return ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(this.KyosaiKeiyakuCode)
                , this.BranchCode, this.KyosaiKeiyakuName, this.CompanyNameAlias, string.Empty, this.BranchBusinessCode, true, false);
        }
    }
}
