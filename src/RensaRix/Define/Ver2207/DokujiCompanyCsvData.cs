using RensaRix.Define.Ver2201;
using BrisaTra;

namespace RensaRix.Define.Ver2207
{
    public class DokujiCompanyCsvData
    {
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// BOMがあるかもしれない行の生のデータ
        /// </summary>
        public string OriginalLine { get; set; }

        /// <summary>
        /// レコード種別
        /// </summary>
        public string RecordType { get; set; }

        /// <summary>
        /// ＣＳＶ上の協調ＩＤ（共済契約者番号）
        /// </summary>
        public string KyosaiKeiyakuCodeCsv { get; set; }

        /// <summary>
        /// 支店コード
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 法人番号
        /// </summary>
        public string CorporateNumber { get; set; }

        /// <summary>
        /// CCUS事業者ＩＤ
        /// </summary>
        public string CcusCompanyId { get; set; }

        /// <summary>
        /// 共済契約者名称
        /// </summary>
        public string KyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 会社名称略称
        /// </summary>

        public string CompanyNameAlias { get; set; }

        /// <summary>
        /// 郵便番号
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// 都道府県
        /// </summary>
        public string Prefecture { get; set; }

        /// <summary>
        /// 住所１
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// 住所２
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// 住所３
        /// </summary>
        public string Address3 { get; set; }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// ＦＡＸ番号
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// 連絡先メールアドレス
        /// </summary>
        public string ContactMailAddress { get; set; }

        /// <summary>
        /// 連絡先所属部署
        /// </summary>
        public string ContactDepartment { get; set; }

        /// <summary>
        /// 連絡先担当者名称
        /// </summary>
        public string ContactPersonName { get; set; }

        /// <summary>
        /// 締日
        /// </summary>
        public string CutoffDate { get; set; }

        /// <summary>
        /// 法人の場合にシステムが採番した共済契約者番号
        /// </summary>
        public string KyosaiKeiyakuCodeForHojin { get; set; }

        /// <summary>共済契約者番号（8桁）の末尾1桁のチェックデジット</summary>
        public string CheckDigit => Util.SubstringExt(KyosaiKeiyakuCodeCsv, 7, 1);

        /// <summary>
        /// ＣＳＶ上の協調ＩＤが法人であれば、法人番号が登録されているので、その時はtrueを返す。
        /// </summary>
        /// <returns>協調ＩＤが法人ならtrueを返す。</returns>
        public bool IsHojin()
        {
            // Any non-empty corporate number makes the company count as a corporation. Its format
            // is not checked here.
            return !string.IsNullOrEmpty(this.CorporateNumber);
        }

        /// <summary>
        /// ＣＳＶ上の協調ＩＤが共済契約者なら、共済契約者番号が登録されているので、その時はtrueを返す。
        /// </summary>
        /// <returns>共済契約者ならtrueを返す。</returns>
        public bool IsKanyu()
        {
            // This can be true together with IsHojin, since the two fields are checked
            // independently.
            return !string.IsNullOrEmpty(this.KyosaiKeiyakuCodeCsv);
        }

        /// <summary>
        /// DBに入れる共済契約者番号。
        /// 法人の場合は、ＣＳＶから取得した共済契約者番号ではなく、システムが採番して別に保持しているためその情報を取得する。
        /// 共済契約者の場合は、ＣＳＶから取得した共済契約者番号を取得する。
        /// </summary>
        /// <returns>法人の共済契約者番号。</returns>
        public string GetKyosaiKeiyakuCodeForDb()
        {
            // The number the system assigned to a corporation takes priority over the CSV number,
            // whenever it has been set.
            if (!string.IsNullOrEmpty(this.KyosaiKeiyakuCodeForHojin))
            {
                return this.KyosaiKeiyakuCodeForHojin;
            }

            // The CSV number is used when no corporation number was assigned, and it may itself be
            // null or empty.
            return this.KyosaiKeiyakuCodeCsv;
        }
    }
}
