/*
 * Holds one monthly working history record for a technician at a site: identities, codes for the
 * contractor, first-tier, upper, own, receiver and reporter companies, thirty-one day fields
 * Date01 to Date31, and import flags. GetDateSum counts days marked "1", GetAdjustmentDays parses
 * AdjustmentDays, and ChangeTraceBackData links the two: it writes the day count into
 * AdjustmentDays and then blanks TotalStamps and every day field. After that call GetDateSum
 * returns 0 and GetAdjustmentDays returns the former count. The three ForDb getters prefer a
 * non-empty ForHojin code over the Csv code for the contractor, first-tier and upper companies.
 */
namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 作業履歴のデータを保持するクラスです
    /// </summary>
    public class CcusWorkingHistoryCsvData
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
        /// <summary>作業年月</summary>
        public string WorkingYearMonth { get; set; }
        /// <summary>作番（会社ID）</summary>
        public string OwnCcusCompanyId { get; set; }
        /// <summary>技能者ID（技術者ID）</summary>
        public string TechnicianId { get; set; }
        /// <summary>建退共連携フラグ</summary>
        public string KentaikyoJointFlag { get; set; }
        /// <summary>技術者コード</summary>
        public string KyosaiWorkerCode { get; set; }
        /// <summary>就労者正式名（漢字）</summary>
        public string KyosaiWorkerKanji { get; set; }
        /// <summary>姓</summary>
        public string LastName { get; set; }
        /// <summary>ミドルネーム</summary>
        public string MiddleName { get; set; }
        /// <summary>名</summary>
        public string FirstName { get; set; }
        /// <summary>職種</summary>
        public string PositionCode { get; set; }
        /// <summary>遡り区分</summary>
        public string TraceBackType { get; set; }
        /// <summary>総取得数</summary>
        public string TotalStamps { get; set; }
        /// <summary>★１</summary>
        public string Date01 { get; set; }
        /// <summary>★２</summary>
        public string Date02 { get; set; }
        /// <summary>★３</summary>
        public string Date03 { get; set; }
        /// <summary>★４</summary>
        public string Date04 { get; set; }
        /// <summary>★５</summary>
        public string Date05 { get; set; }
        /// <summary>★６</summary>
        public string Date06 { get; set; }
        /// <summary>★７</summary>
        public string Date07 { get; set; }
        /// <summary>★８</summary>
        public string Date08 { get; set; }
        /// <summary>★９</summary>
        public string Date09 { get; set; }
        /// <summary>★１０</summary>
        public string Date10 { get; set; }
        /// <summary>★１１</summary>
        public string Date11 { get; set; }
        /// <summary>★１２</summary>
        public string Date12 { get; set; }
        /// <summary>★１３</summary>
        public string Date13 { get; set; }
        /// <summary>★１４</summary>
        public string Date14 { get; set; }
        /// <summary>★１５</summary>
        public string Date15 { get; set; }
        /// <summary>★１６</summary>
        public string Date16 { get; set; }
        /// <summary>★１７</summary>
        public string Date17 { get; set; }
        /// <summary>★１８</summary>
        public string Date18 { get; set; }
        /// <summary>★１９</summary>
        public string Date19 { get; set; }
        /// <summary>★２０</summary>
        public string Date20 { get; set; }
        /// <summary>★２１</summary>
        public string Date21 { get; set; }
        /// <summary>★２２</summary>
        public string Date22 { get; set; }
        /// <summary>★２３</summary>
        public string Date23 { get; set; }
        /// <summary>★２４</summary>
        public string Date24 { get; set; }
        /// <summary>★２５</summary>
        public string Date25 { get; set; }
        /// <summary>★２６</summary>
        public string Date26 { get; set; }
        /// <summary>★２７</summary>
        public string Date27 { get; set; }
        /// <summary>★２８</summary>
        public string Date28 { get; set; }
        /// <summary>★２９</summary>
        public string Date29 { get; set; }
        /// <summary>★３０</summary>
        public string Date30 { get; set; }
        /// <summary>★３１</summary>
        public string Date31 { get; set; }
        /// <summary>作業履歴情報更新時間</summary>
        public string InfoUpdateDateTime { get; set; }
        /// <summary>作業履歴取込みフラグ</summary>
        public string WorkingHistoryImportedFlag { get; set; }
        /// <summary>システム項目１</summary>
        public string ApiSystemItem01 { get; set; }
        /// <summary>システム項目２</summary>
        public string ApiSystemItem02 { get; set; }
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
        /// <summary>上位会社共通企業ID</summary>
        public string UpperKyosaiKeiyakuCodeCsv { get; set; }
        /// <summary>上位会社店支店コード</summary>
        public string UpperBranchCode { get; set; }
        /// <summary>上位会社法人番号</summary>
        public string UpperCorporateNumber { get; set; }
        /// <summary>上位会社共通企業ID（建設キャリアアップシステム用）</summary>
        public string UpperKyosaiKeiyakuCodeForHojin { get; set; }
        /// <summary>作番の会社（作業履歴記録者の会社）の共通企業ID</summary>
        public string OwnKyosaiKeiyakuCode { get; set; }
        /// <summary>作番の会社（作業履歴記録者の会社）の店支店コード</summary>
        public string OwnBranchCode { get; set; }
        /// <summary>受注者の共通企業ID</summary>
        public string ReceiverKyosaiKeiyakuCode { get; set; }
        /// <summary>受注者の店支店コード</summary>
        public string ReceiverBranchCode { get; set; }
        /// <summary>報告者の共通企業ID</summary>
        public string ReporterKyosaiKeiyakuCode { get; set; }
        /// <summary>報告者の店支店コード</summary>
        public string ReporterBranchCode { get; set; }
        /// <summary>作業年月締日</summary>
        public string WorkingYearMonthCutoffDate { get; set; }
        /// <summary>氏名を編集したか</summary>
        public bool IsEditedName { get; set; }
        /// <summary>調整日数</summary>
        public string AdjustmentDays { get; set; }
        /// <summary>遡りデータか</summary>
        public bool IsTraceBackData { get; set; }
        /// <summary>チェックデジットが正しいか</summary>
        public bool IsCheckDigitTrue { get; set; }
        /// <summary>作番共通企業ID（企業名）</summary>
        public string OwnKyosaiKeiyakuName { get; set; }
        /// <summary>編集した作番（会社ID）</summary>
        public string EditedOwnCcusCompanyId { get; set; }
        /// <summary>技術者取込み選択フラグ</summary>
        public bool TechnicianImportSelectFlag { get; set; }

        /// <summary>取得日数の合計を取得する</summary>
        /// <returns> 取得日数の合計</returns>
        public int GetDateSum()
        {
            // Counts day fields equal to exactly "1"; "0", "01", " 1", empty and null add nothing,
            // so the result lies between 0 and 31. Example: Date01 "1", Date02 "1", Date03 "0",
            // rest empty gives 2. TotalStamps is never read, so it can differ from this count.
            var sum = 0;
            sum += this.Date01 == "1" ? 1 : 0;
            sum += this.Date02 == "1" ? 1 : 0;
            sum += this.Date03 == "1" ? 1 : 0;
            sum += this.Date04 == "1" ? 1 : 0;
            sum += this.Date05 == "1" ? 1 : 0;
            sum += this.Date06 == "1" ? 1 : 0;
            sum += this.Date07 == "1" ? 1 : 0;
            sum += this.Date08 == "1" ? 1 : 0;
            sum += this.Date09 == "1" ? 1 : 0;
            sum += this.Date10 == "1" ? 1 : 0;
            sum += this.Date11 == "1" ? 1 : 0;
            sum += this.Date12 == "1" ? 1 : 0;
            sum += this.Date13 == "1" ? 1 : 0;
            sum += this.Date14 == "1" ? 1 : 0;
            sum += this.Date15 == "1" ? 1 : 0;
            sum += this.Date16 == "1" ? 1 : 0;
            sum += this.Date17 == "1" ? 1 : 0;
            sum += this.Date18 == "1" ? 1 : 0;
            sum += this.Date19 == "1" ? 1 : 0;
            sum += this.Date20 == "1" ? 1 : 0;
            sum += this.Date21 == "1" ? 1 : 0;
            sum += this.Date22 == "1" ? 1 : 0;
            sum += this.Date23 == "1" ? 1 : 0;
            sum += this.Date24 == "1" ? 1 : 0;
            sum += this.Date25 == "1" ? 1 : 0;
            sum += this.Date26 == "1" ? 1 : 0;
            sum += this.Date27 == "1" ? 1 : 0;
            sum += this.Date28 == "1" ? 1 : 0;
            // Date29 to Date31 are counted like any other day, with no check against the length of
            // the month in WorkingYearMonth.
            sum += this.Date29 == "1" ? 1 : 0;
            sum += this.Date30 == "1" ? 1 : 0;
            sum += this.Date31 == "1" ? 1 : 0;
            // At most 31 is added, so the sum cannot overflow.
            return sum;
        }
        /// <summary>調整日数を取得する</summary>
        /// <returns>調整日数</returns>
        public int GetAdjustmentDays()
        {
            int returnAdjustmentDays;

            // int.TryParse with its default integer style accepts surrounding whitespace and a
            // leading sign, so " 3" gives 3 and "-2" gives -2.
            if (!int.TryParse(this.AdjustmentDays, out returnAdjustmentDays))
            {
                // Null, empty, non-numeric text such as "3.5", or a value beyond the Int32 range
                // all return 0, the same as a real "0".
                return 0;
            }

            // After ChangeTraceBackData this is the former day count, e.g. 2 for the GetDateSum
            // example.
            return returnAdjustmentDays;
        }
        /// <summary>
        /// 遡りデータに変換する。取得日数の合計を調整日数に設定し、総取得数と日付データをクリアする。
        /// </summary>
        public void ChangeTraceBackData()
        {
            // 取得日数の合計を調整日数に設定する
            this.AdjustmentDays = this.GetDateSum().ToString();
            // The day sum was taken on the line above before any day field is cleared; clearing
            // first would always store "0". TotalStamps is blanked together with the days, so the
            // record no longer carries stamp counts.
            this.TotalStamps = string.Empty;
            // Day fields become empty strings, not null. A second call of this method therefore
            // counts no days and overwrites AdjustmentDays with "0", losing the earlier count.
            this.Date01 = string.Empty;
            this.Date02 = string.Empty;
            this.Date03 = string.Empty;
            this.Date04 = string.Empty;
            this.Date05 = string.Empty;
            this.Date06 = string.Empty;
            this.Date07 = string.Empty;
            this.Date08 = string.Empty;
            this.Date09 = string.Empty;
            this.Date10 = string.Empty;
            this.Date11 = string.Empty;
            this.Date12 = string.Empty;
            this.Date13 = string.Empty;
            this.Date14 = string.Empty;
            this.Date15 = string.Empty;
            this.Date16 = string.Empty;
            this.Date17 = string.Empty;
            this.Date18 = string.Empty;
            this.Date19 = string.Empty;
            this.Date20 = string.Empty;
            this.Date21 = string.Empty;
            this.Date22 = string.Empty;
            this.Date23 = string.Empty;
            this.Date24 = string.Empty;
            this.Date25 = string.Empty;
            this.Date26 = string.Empty;
            this.Date27 = string.Empty;
            this.Date28 = string.Empty;
            this.Date29 = string.Empty;
            this.Date30 = string.Empty;
            // IsTraceBackData and TraceBackType are left unchanged by this method.
            this.Date31 = string.Empty;
        }

        /// <summary>DB用の当初契約会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetContractorKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.ContractorKyosaiKeiyakuCodeForHojin)))
            {
                // Any non-empty contractor ForHojin code wins, e.g. ForHojin "A" with Csv "B"
                // gives "A".
                return this.ContractorKyosaiKeiyakuCodeForHojin;
            }

            // Null or empty ForHojin falls back to the contractor Csv code, returned as is.
            return this.ContractorKyosaiKeiyakuCodeCsv;
        }

        /// <summary>DB用の一次会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetFirstKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.FirstKyosaiKeiyakuCodeForHojin)))
            {
                // The first-tier choice uses only the First pair, independent of the contractor's
                // codes.
                return this.FirstKyosaiKeiyakuCodeForHojin;
            }

            // First-tier fallback; may be null or empty.
            return this.FirstKyosaiKeiyakuCodeCsv;
        }

        /// <summary>DB用の上位会社の共通企業コードを取得する</summary>
        /// <returns>法人の場合は法人用、基幹の場合は基幹用の共通企業（作番）ID</returns>
        public string GetUpperKyosaiKeiyakuCodeForDb()
        {
            //法人の場合は建設キャリアアップシステム用の共通企業IDを返す
            if (!(string.IsNullOrEmpty(this.UpperKyosaiKeiyakuCodeForHojin)))
            {
                // The upper company follows the same rule with its own Upper pair.
                return this.UpperKyosaiKeiyakuCodeForHojin;
            }

            // Upper fallback, returned without trimming or validation.
            return this.UpperKyosaiKeiyakuCodeCsv;
        }
    }
}
