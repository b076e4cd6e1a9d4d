/*
 * Carries one company record read from the CCUS export CSV, together with import bookkeeping
 * (import target, line number, status, original text) and boolean flags set by import logic
 * elsewhere. Both helper methods decide only by string emptiness: IsHojin tests CorporateNumber,
 * and GetKyosaiKeiyakuCodeForDb returns KyosaiKeiyakuCodeForHojin whenever it is non-empty and
 * otherwise KyosaiKeiyakuCodeCsv. Neither method reads the other's field, so a company can fail
 * IsHojin and still yield the ForHojin code.
 */
using System;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 会社のデータを保持するクラスです
    /// </summary>
    [Serializable]
    public class CcusCompanyCsvData
    {
        /// <summary>データベースへの取込み対象か</summary>
        public bool IsNeedImport { get; set; }

        #region 取込み用情報
        /// <summary>
        /// LineNo, Status and OriginalLine are only stored here; no member of this class reads
        /// them.
        /// </summary>
        public int LineNo { get; set; }

        public string Status { get; set; }

        public string OriginalLine { get; set; }
        #endregion

        /// <summary>レコード種別</summary>
        public string RecordType { get; set; }
        /// <summary>会社ID</summary>
        public string CcusCompanyId { get; set; }
        /// <summary>共通企業（作番）ID</summary>
        public string KyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>会社名（漢字）</summary>
        public string CcusCompanyName { get; set; }
        /// <summary>郵便番号</summary>
        public string PostCode { get; set; }
        /// <summary>都道府県</summary>
        public string Prefecture { get; set; }
        /// <summary>住所１</summary>
        public string Address1 { get; set; }
        /// <summary>住所２</summary>
        public string Address2 { get; set; }
        /// <summary>住所３</summary>
        public string Address3 { get; set; }
        /// <summary>電話番号</summary>
        public string Tel { get; set; }
        /// <summary>FAX番号</summary>
        public string Fax { get; set; }
        /// <summary>連絡先メールアドレス</summary>
        public string ContactMailAddress { get; set; }
        /// <summary>連絡先部署</summary>
        public string ContactDepartment { get; set; }
        /// <summary>連絡先担当者 姓</summary>
        public string ContactPersonName { get; set; }
        /// <summary>会社情報更新日</summary>
        public string InfoUpdateDateTime { get; set; }
        /// <summary>法人番号</summary>
        public string CorporateNumber { get; set; }
        /// <summary>共通企業（作番）ID（建設キャリアアップシステム用）</summary>
        public string KyosaiKeiyakuCodeForHojin { get; set; }
        /// <summary>任意加入への変更対象か</summary>
        public bool IsChangeToJoin { get; set; }
        /// <summary>任意加入フラグ</summary>
        public bool IsOptionalAssociationFromCsv { get; set; }
        /// <summary>非加入対象社フラグ</summary>
        public bool NonTargetImportFlag { get; set; }
        /// <summary>基幹インポートフラグ</summary>
        public bool ImportToPrimeFlag { get; set; }
        /// <summary>本支店区分未設定フラグ</summary>
        public bool InputNumberFlag { get; set; }

        /// <summary>法人か</summary>
        /// <returns>法人番号の有無</returns>
        public bool IsHojin()
        {
            // Whitespace counts as a value: a CorporateNumber of " " makes this return true,
            // because IsNullOrEmpty does not trim.
            return !(string.IsNullOrEmpty(this.CorporateNumber));
        }

        /// <summary>DB用の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.KyosaiKeiyakuCodeForHojin)))
            {
                // Example: ForHojin "A" with Csv "B" gives "A", whatever CorporateNumber holds.
                return this.KyosaiKeiyakuCodeForHojin;
            }

            // Reached when KyosaiKeiyakuCodeForHojin is null or empty; the CSV code is returned as
            // is and may itself be null or empty.
            return this.KyosaiKeiyakuCodeCsv;
        }
    }
}
