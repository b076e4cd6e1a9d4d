/*
 * Holds one construction site record from the CCUS export CSV plus import bookkeeping.
 * IsPublicConstruction returns false only for the exact ConstructionStatus "5"; null, empty or any
 * other value gives true. IsHojin and GetContractorKyosaiKeiyakuCodeForDb work independently on
 * the contractor's corporate number and on its two codes, so their answers need not agree.
 */
namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 現場のデータを保持するクラスです
    /// </summary>
    public class CcusConstructionCsvData
    {
        #region 取込み用情報

        /// <summary>データベースへの取込み対象かどうかのフラグ</summary>
        public bool IsNeedImport { get; set; }

        /// <summary>行数</summary>
        public int LineNo { get; set; }

        /// <summary>インポート処理のステータスとエラーメッセージを格納</summary>
        public string Status { get; set; }

        /// <summary>オリジナルの行を格納</summary>
        public string OriginalLine { get; set; }

        #endregion

        /// <summary>レコード種別</summary>
        public string RecordType { get; set; }
        /// <summary>当初契約会社ID</summary>
        public string ContractorCcusCompanyId { get; set; }
        /// <summary>現場ID</summary>
        public string SiteId { get; set; }
        /// <summary>現場の名称（漢字）</summary>
        public string ConstructionName { get; set; }
        /// <summary>着工日</summary>
        public string ConstructionStartingDate { get; set; }
        /// <summary>完工日</summary>
        public string ConstructionCompletionDate { get; set; }
        /// <summary>現場の状況</summary>
        public string ConstructionStatus { get; set; }
        /// <summary>現場ツリー情報ありフラグ</summary>
        public string IsExistConstructionTree { get; set; }
        /// <summary>当初契約会社共通企業ID</summary>
        public string ContractorKyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>当初契約会社店支店コード</summary>
        public string ContractorBranchCode { get; set; }
        /// <summary>当初契約会社企業名（正式名称・漢字）</summary>
        public string ContractorKyosaiKeiyakuName { get; set; }
        /// <summary>当初契約会社法人番号</summary>
        public string ContractorCorporateNumber { get; set; }
        /// <summary>当初契約会社共通企業ID（建設キャリアアップシステム用）</summary>
        public string ContractorKyosaiKeiyakuCodeForHojin { get; set; }

        /// <summary>法人か</summary>
        /// <returns>法人番号の有無</returns>
        public bool IsHojin()
        {
            // Tests only ContractorCorporateNumber; a whitespace-only value still counts as
            // present.
            return !(string.IsNullOrEmpty(this.ContractorCorporateNumber));
        }

        /// <summary>公共事業か</summary>
        /// <returns>公共事業ならtrue</returns>
        public bool IsPublicConstruction()
        {
            // 現場状況が"5"ならfalse
            return this.ConstructionStatus != "5";
        }

        /// <summary>DB用の会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetContractorKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.ContractorKyosaiKeiyakuCodeForHojin)))
            {
                // Any non-empty ForHojin code wins, e.g. ForHojin "A" with Csv "B" yields "A".
                return this.ContractorKyosaiKeiyakuCodeForHojin;
            }

            // Null and empty ForHojin codes both fall through to the CSV code, which is returned
            // without checks.
            return this.ContractorKyosaiKeiyakuCodeCsv;
        }
    }
}
