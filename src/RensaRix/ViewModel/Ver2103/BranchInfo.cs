/*
 * Holds one contractor branch record (contractor code, branch code, name and short name) and turns
 * it into one display string. GetDisplayText hyphen-formats the contractor code, passes it with
 * the other three values to ApplicationCommon.GetCompanyCodeAndName, and trims the result.
 * CheckError is the input check and reports no error for any values.
 */
using System;
using RensaRix.Common;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 支店情報クラス
    /// </summary>
    public class BranchInfo
    {
        /// <summary>
        /// 「共災契約会社（CCUS受注者）コード」マスターの共災契約会社（CCUS受注者）コード
        /// </summary>
        public string KyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 「共災契約会社（CCUS受注者）支店」マスターの支店コード
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 「共災契約会社（CCUS受注者）コード」マスターの共災契約会社（CCUS受注者）名称
        /// </summary>
        public string KyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 「共災契約会社（CCUS受注者）コード」マスターの共災契約会社（CCUS受注者）略称
        /// </summary>
        public string CompanyNameAlias { get; set; }

        ///----------------------------------------------
        /// <summary>
        /// コンストラクタ (デフォルト値を設定)
        /// </summary>
        ///----------------------------------------------
        public BranchInfo()
        {
            // Every field starts as an empty string, so a default-constructed instance hands empty
            // strings rather than null to the ApplicationCommon helpers in GetDisplayText.
            KyosaiKeiyakuCode = string.Empty;
            BranchCode = string.Empty;
            KyosaiKeiyakuName = string.Empty;
            CompanyNameAlias = string.Empty;
        }

        ///----------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>  
        /// <param name="kyosaiKeiyakuName"></param>
        /// <param name="companyNameAlias"></param>
        ///----------------------------------------------
        public BranchInfo(string kyosaiKeiyakuCode, string branchCode, string kyosaiKeiyakuName, string companyNameAlias)
        {
            // Arguments are stored exactly as given. A null argument stays null here, unlike the
            // empty-string defaults of the parameterless constructor.
            KyosaiKeiyakuCode = kyosaiKeiyakuCode;
            BranchCode = branchCode;
            KyosaiKeiyakuName = kyosaiKeiyakuName;
            CompanyNameAlias = companyNameAlias;
        }

        ///----------------------------------------------
        /// <summary>
        /// 表示テキスト取得
        /// </summary>
        /// <returns>主契約会社の表示テキスト</returns>
        ///----------------------------------------------
        public string GetDisplayText()
        {
            // メンバ変数情報から下記の形式で返す
            // 共災契約会社（CCUS受注者）コード  + p + 支店コード + p + 共災契約会社（CCUS受注者）名称

            //Tostring(必要はないが)共災契約会社（CCUS受注者）名称を表示するときはスペースを消すようにする
            return ApplicationCommon.GetCompanyCodeAndName(
                        ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(KyosaiKeiyakuCode),
                        BranchCode,
                        KyosaiKeiyakuName,
                        CompanyNameAlias,
                        string.Empty,
                        string.Empty,
                        true,
                        false).Trim();
        }

        ///----------------------------------------------
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>エラーメッセージ(エラーなしの場合は空)</returns>
        ///----------------------------------------------
        public string CheckError()
        {
            // Always returns an empty string, which callers read as no input error.
            return string.Empty;
        }
    }
}
