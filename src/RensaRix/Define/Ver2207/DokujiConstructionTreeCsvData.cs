using System.Collections.Generic;
using RensaRix.Define.Ver2201;
using BrisaTra;
namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// Holds one tree row, which records the prime contractor, the first-tier and upper companies,
    /// and the own company, together with the working records under that row.
    /// </summary>
    public class DokujiConstructionTreeCsvData
    {
        /// <summary>
        /// 取込が必要な行ならtrue。
        /// </summary>
        public bool IsNeedImport { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 元請会社の共済契約者番号
        /// </summary>
        public string ContractorKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 元請会社の支店コード
        /// </summary>
        public string ContractorBranchCode { get; set; }

        /// <summary>
        /// 工事コード
        /// </summary>
        public string ConstructionCode { get; set; }

        /// <summary>
        /// 一次会社の共済契約者番号
        /// </summary>
        public string FirstKyosaiKeiyakuCodeCsv { get; set; }

        /// <summary>
        /// 一次会社の支店コード
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// 一次会社の法人番号
        /// </summary>

        public string FirstCorporateNumber { get; set; }

        /// <summary>
        /// 二次会社の共済契約者番号
        /// </summary>
        public string UpperKyosaiKeiyakuCodeCsv { get; set; }

        /// <summary>
        /// 二次会社の支店コード
        /// </summary>
        public string UpperBranchCode { get; set; }

        /// <summary>
        /// 二次会社の法人番号
        /// </summary>
        public string UpperCorporateNumber { get; set; }

        /// <summary>
        /// 自社の共済契約者番号
        /// </summary>
        public string OwnKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 自社の支店コード
        /// </summary>
        public string OwnBranchCode { get; set; }

        /// <summary>
        /// 一次会社の名称 
        /// </summary>
        public string FirstKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 二次会社の名称
        /// </summary>
        public string UpperKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 自社の名称
        /// </summary>
        public string OwnKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 一次会社の共済契約者番号のうち、法人の場合はデータベースに保存する共済契約者番号。
        /// 元のCSVのデータの保存には使わない。
        /// </summary>
        public string FirstKyosaiKeiyakuCodeForHojin { get; set; }

        /// <summary>
        /// 二次会社の共済契約者番号のうち、法人の場合はデータベースに保存する共済契約者番号。
        /// 元のCSVのデータの保存には使わない。
        /// </summary>
        public string UpperKyosaiKeiyakuCodeForHojin { get; set; }

        /// <summary>
        /// 就労記録リスト
        /// </summary>
        public List<DokujiWorkingHistoryCsvData> WorkingList { get; set; }


        /// <summary>
        /// 一次会社の法人番号が埋まっていたらtrue
        /// </summary>
        /// <returns></returns>
        public bool IsFirstHojin()
        {
            // For the first-tier company, the corporate number and the membership number are
            // checked separately, so both can be true at the same time.
            return !string.IsNullOrEmpty(this.FirstCorporateNumber);
        }
        /// <summary>
        /// 判定に必要な一次会社の共済契約者番号が埋まっていたらtrue。
        /// </summary>
        /// <returns></returns>
        public bool IsFirstKanyu()
        {
            return !string.IsNullOrEmpty(this.FirstKyosaiKeiyakuCodeCsv);
        }


        /// <summary>
        /// 二次会社の法人番号が埋まっていたらtrue
        /// </summary>
        /// <returns></returns>
        public bool IsUpperHojin()
        {
            return !string.IsNullOrEmpty(this.UpperCorporateNumber);
        }

        /// <summary>
        /// 判定に必要な二次会社の共済契約者番号が埋まっていたらtrue。
        /// </summary>
        /// <returns></returns>
        public bool IsUpperKanyu()
        {
            return !string.IsNullOrEmpty(this.UpperKyosaiKeiyakuCodeCsv);
        }



        /// <summary>
        /// DBに入れる一次共済契約者番号。
        /// 一次会社が法人の場合は、ＣＳＶから取得した共済契約者番号ではなく、システムが採番して別に保持しているためその情報を取得する。
        /// 法人以外の場合は、ＣＳＶから取得した共済契約者番号を取得する。
        /// </summary>
        /// <returns>一次の法人の共済契約者番号。</returns>
        public string GetFirstKyosaiKeiyakuCodeForDb()
        {
            // When the first-tier company has a number assigned for a corporation, that number is
            // used for the database instead of the CSV value.
            if (!string.IsNullOrEmpty(this.FirstKyosaiKeiyakuCodeForHojin))
            {
                return this.FirstKyosaiKeiyakuCodeForHojin;
            }

            return this.FirstKyosaiKeiyakuCodeCsv;
        }

        /// <summary>
        /// DBに入れる二次共済契約者番号。
        /// 二次会社が法人の場合は、ＣＳＶから取得した共済契約者番号ではなく、システムが採番して別に保持しているためその情報を取得する。
        /// 法人以外の場合は、ＣＳＶから取得した共済契約者番号を取得する。
        /// </summary>
        /// <returns>二次の法人の共済契約者番号。</returns>
        public string GetUpperKyosaiKeiyakuCodeForDb()
        {
            // The same priority applies here as for the first-tier company: a number assigned for
            // a corporation wins over the CSV value.
            if (!string.IsNullOrEmpty(this.UpperKyosaiKeiyakuCodeForHojin))
            {
                return this.UpperKyosaiKeiyakuCodeForHojin;
            }

            return this.UpperKyosaiKeiyakuCodeCsv;
        }
    }
}
