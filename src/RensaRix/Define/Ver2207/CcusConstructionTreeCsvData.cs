/*
 * Holds one site tree record that names a chain of four companies, the original contractor, the
 * first-tier company, the upper company and the own company, each with an ID, branch code,
 * corporate number and two candidate codes. The four ForDb getters share one rule: return the
 * ForHojin code of that company when it is non-empty, else its Csv code, and each looks only at
 * its own pair of fields. WorkingList is not created here and stays null until a caller assigns
 * it. The edited route and the Y-route flags are plain state with no logic in this class.
 */
using System.Collections.Generic;


namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// ツリーのデータを保持するクラスです
    /// </summary>
    public class CcusConstructionTreeCsvData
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
        /// <summary>施工体系ルート</summary>
        public string ConstructionSystemRoute { get; set; }
        /// <summary>事務委託の有無</summary>
        public string OfficeConsignmentFlag { get; set; }
        /// <summary>当初契約会社共通企業ID</summary>
        public string ContractorKyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>当初契約会社店支店コード</summary>
        public string ContractorBranchCode { get; set; }
        /// <summary>当初契約会社法人番号</summary>
        public string ContractorCorporateNumber { get; set; }
        /// <summary>当初契約会社共通企業ID（建設キャリアアップシステム用）</summary>
        public string ContractorKyosaiKeiyakuCodeForHojin { get; set; }
        /// <summary>一次会社ID</summary>
        public string FirstCcusCompanyId { get; set; }
        /// <summary>一次会社共通企業ID（企業名）</summary>
        public string FirstKyosaiKeiyakuName { get; set; }
        /// <summary>一次会社共通企業ID</summary>
        public string FirstKyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>一次会社店支店コード</summary>
        public string FirstBranchCode { get; set; }
        /// <summary>一次会社法人番号</summary>
        public string FirstCorporateNumber { get; set; }
        /// <summary>一次会社共通企業ID（建設キャリアアップシステム用）</summary>
        public string FirstKyosaiKeiyakuCodeForHojin { get; set; }
        /// <summary>上位会社ID</summary>
        public string UpperCcusCompanyId { get; set; }
        /// <summary>上位会社共通企業ID（企業名）</summary>
        public string UpperKyosaiKeiyakuName { get; set; }
        /// <summary>上位会社共通企業ID</summary>
        public string UpperKyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>上位会社店支店コード</summary>
        public string UpperBranchCode { get; set; }
        /// <summary>上位会社法人番号</summary>
        public string UpperCorporateNumber { get; set; }
        /// <summary>上位会社共通企業ID（建設キャリアアップシステム用）</summary>
        public string UpperKyosaiKeiyakuCodeForHojin { get; set; }
        /// <summary>作番ID</summary>
        public string OwnCcusCompanyId { get; set; }
        /// <summary>作番共通企業ID（企業名）</summary>
        public string OwnKyosaiKeiyakuName { get; set; }
        /// <summary>作番共通企業ID</summary>
        public string OwnKyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>作番店支店コード</summary>
        public string OwnBranchCode { get; set; }
        /// <summary>作番法人番号</summary>
        public string OwnCorporateNumber { get; set; }
        /// <summary>作番共通企業ID（建設キャリアアップシステム用）</summary>
        public string OwnKyosaiKeiyakuCodeForHojin { get; set; }
        /// <summary>作番の作業履歴リスト</summary>
        public List<CcusWorkingHistoryCsvData> WorkingList { get; set; }
        /// <summary>編集した施工体系ルート</summary>
        public string EditedConstructionSystemRoute { get; set; }
        /// <summary>Y-route有無フラグ</summary>
        public bool IsYRoute { get; set; }
        /// <summary>Y-routeの一次会社として選択されているか</summary>
        public bool IsSelectedFirstOfYRoute { get; set; }

        /// <summary>DB用の当初契約会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetContractorKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.ContractorKyosaiKeiyakuCodeForHojin)))
            {
                // Chosen whenever ContractorKyosaiKeiyakuCodeForHojin has any characters,
                // whitespace included.
                return this.ContractorKyosaiKeiyakuCodeForHojin;
            }

            // Contractor fallback; gives null when neither code was set.
            return this.ContractorKyosaiKeiyakuCodeCsv;
        }

        /// <summary>DB用の一次会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetFirstKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.FirstKyosaiKeiyakuCodeForHojin)))
            {
                // Same rule for the first-tier company; the contractor's codes are never consulted
                // here.
                return this.FirstKyosaiKeiyakuCodeForHojin;
            }

            // Example: FirstKyosaiKeiyakuCodeForHojin "" with FirstKyosaiKeiyakuCodeCsv "B" yields
            // "B".
            return this.FirstKyosaiKeiyakuCodeCsv;
        }

        /// <summary>DB用の上位会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetUpperKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.UpperKyosaiKeiyakuCodeForHojin)))
            {
                // The upper company is decided by its own Upper pair only.
                return this.UpperKyosaiKeiyakuCodeForHojin;
            }

            // Upper fallback, returned without trimming or validation.
            return this.UpperKyosaiKeiyakuCodeCsv;
        }

        /// <summary>DB用の作番の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetOwnKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.OwnKyosaiKeiyakuCodeForHojin)))
            {
                // Own company: the ForHojin code wins when non-empty.
                return this.OwnKyosaiKeiyakuCodeForHojin;
            }

            // Own fallback; null in both fields gives null.
            return this.OwnKyosaiKeiyakuCodeCsv;
        }
    }
}
