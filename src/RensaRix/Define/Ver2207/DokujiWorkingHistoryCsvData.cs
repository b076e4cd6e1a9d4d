using RensaRix.Common;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 独自社員就労履歴CSVデータ
    /// </summary>
    public class DokujiWorkingHistoryCsvData
    {
        /// <summary>
        /// 取込要フラグ
        /// </summary>
        public bool IsNeedImport { get; set; }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 行の元データ(エラー出力用)
        /// </summary>
        public string OriginalLine { get; set; }

        /// <summary>
        /// レコード種別
        /// </summary>
        public string RecordType { get; set; }

        /// <summary>
        /// 登録業者共済契約者番号
        /// </summary>
        public string ContractorKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 登録業者支店コード
        /// </summary>
        public string ContractorBranchCode { get; set; }

        /// <summary>
        /// 工事施工現場識別番号
        /// </summary>
        public string ConstructionCode { get; set; }

        /// <summary>
        /// 一次共済契約者番号
        /// </summary>
        public string FirstKyosaiKeiyakuCodeCsv { get; set; }

        /// <summary>
        /// 一次支店コード
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// 一次法人番号
        /// </summary>
        public string FirstCorporateNumber { get; set; }

        /// <summary>
        /// 上次共済契約者番号
        /// </summary>
        public string UpperKyosaiKeiyakuCodeCsv { get; set; }

        /// <summary>
        /// 上次支店コード
        /// </summary>
        public string UpperBranchCode { get; set; }

        /// <summary>
        /// 上次法人番号
        /// </summary>
        public string UpperCorporateNumber { get; set; }

        /// <summary>
        /// 自社共済契約者番号
        /// </summary>
        public string OwnKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 自社支店コード
        /// </summary>
        public string OwnBranchCode { get; set; }

        /// <summary>
        /// 就労年月
        /// </summary>
        public string WorkingYearMonth { get; set; }

        /// <summary>
        /// 共済証拠データ客先コード
        /// </summary>
        public string KyosaiWorkerCode { get; set; }

        /// <summary>
        /// 技能者ID
        /// </summary>
        public string TechnicianId { get; set; }

        /// <summary>
        /// 本人氏名（姓）
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// 本人氏名（名）
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 就労者明細更新区分
        /// </summary>
        public string WorkerUpdateFlg { get; set; }

        /// <summary>
        /// 職種コード
        /// </summary>
        public string PositionCode { get; set; }

        /// <summary>
        /// 就労印紙数
        /// </summary>
        public string TotalStamps { get; set; }

        /// <summary>
        /// 調整日数
        /// </summary>
        public string AdjustmentDays { get; set; }

        /// <summary>
        /// 01日
        /// </summary>
        public string Date01 { get; set; }

        /// <summary>
        /// 02日
        /// </summary>
        public string Date02 { get; set; }

        /// <summary>
        /// 03日
        /// </summary>
        public string Date03 { get; set; }

        /// <summary>
        /// 04日
        /// </summary>
        public string Date04 { get; set; }

        /// <summary>
        /// 05日
        /// </summary>
        public string Date05 { get; set; }

        /// <summary>
        /// 06日
        /// </summary>
        public string Date06 { get; set; }

        /// <summary>
        /// 07日
        /// </summary>
        public string Date07 { get; set; }

        /// <summary>
        /// 08日
        /// </summary>
        public string Date08 { get; set; }

        /// <summary>
        /// 09日
        /// </summary>
        public string Date09 { get; set; }

        /// <summary>
        /// 10日
        /// </summary>
        public string Date10 { get; set; }

        /// <summary>
        /// 11日
        /// </summary>
        public string Date11 { get; set; }

        /// <summary>
        /// 12日
        /// </summary>
        public string Date12 { get; set; }

        /// <summary>
        /// 13日
        /// </summary>
        public string Date13 { get; set; }

        /// <summary>
        /// 14日
        /// </summary>
        public string Date14 { get; set; }

        /// <summary>
        /// 15日
        /// </summary>
        public string Date15 { get; set; }

        /// <summary>
        /// 16日
        /// </summary>
        public string Date16 { get; set; }

        /// <summary>
        /// 17日
        /// </summary>
        public string Date17 { get; set; }

        /// <summary>
        /// 18日
        /// </summary>
        public string Date18 { get; set; }

        /// <summary>
        /// 19日
        /// </summary>
        public string Date19 { get; set; }

        /// <summary>
        /// 20日
        /// </summary>
        public string Date20 { get; set; }

        /// <summary>
        /// 21日
        /// </summary>
        public string Date21 { get; set; }

        /// <summary>
        /// 22日
        /// </summary>
        public string Date22 { get; set; }

        /// <summary>
        /// 23日
        /// </summary>
        public string Date23 { get; set; }

        /// <summary>
        /// 24日
        /// </summary>
        public string Date24 { get; set; }

        /// <summary>
        /// 25日
        /// </summary>
        public string Date25 { get; set; }

        /// <summary>
        /// 26日
        /// </summary>
        public string Date26 { get; set; }

        /// <summary>
        /// 27日
        /// </summary>
        public string Date27 { get; set; }

        /// <summary>
        /// 28日
        /// </summary>
        public string Date28 { get; set; }

        /// <summary>
        /// 29日
        /// </summary>
        public string Date29 { get; set; }

        /// <summary>
        /// 30日
        /// </summary>
        public string Date30 { get; set; }

        /// <summary>
        /// 31日
        /// </summary>
        public string Date31 { get; set; }

        /// <summary>
        /// 備考
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// システム項目01
        /// </summary>
        public string ApiSystemItem01 { get; set; }

        /// <summary>
        /// システム項目02
        /// </summary>
        public string ApiSystemItem02 { get; set; }

        /// <summary>
        /// 受注者共済契約者番号
        /// </summary>
        public string ReceiverKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 受注者支店コード
        /// </summary>
        public string ReceiverBranchCode { get; set; }

        /// <summary>
        /// 報告者共済契約者番号
        /// </summary>
        public string ReporterKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 報告者支店コード
        /// </summary>
        public string ReporterBranchCode { get; set; }

        /// <summary>
        /// 支払締請求年月
        /// </summary>
        public string WorkingYearMonthCutoffDate { get; set; }

        public string FirstKyosaiKeiyakuCodeForHojin { get; set; }

        public string UpperKyosaiKeiyakuCodeForHojin { get; set; }

        /// <summary>
        /// チェック・デジットI＝正常,D＝エラー有り
        /// </summary>
        public bool IsCheckDigitTrue { get; set; }

        /// <summary>
        /// 工事締日
        /// </summary>
        public string ConstructionCutoffDay { get; set; }

        public bool IsNotHandlePreviousMonth { get; set; }

        /// <summary>
        /// DateNに入力されている日数を取得する
        /// </summary>
        /// <returns>日数</returns>
        public int GetDateSum()
        {
            // Only a value of exactly "1" counts as a worked day. Null, empty, "0" or padded text
            // such as " 1" add nothing, so the result is always between 0 and 31.
            int sum = (Date01 == "1") ? 1 : 0;
            sum += (Date02 == "1") ? 1 : 0;
            sum += (Date03 == "1") ? 1 : 0;
            sum += (Date04 == "1") ? 1 : 0;
            sum += (Date05 == "1") ? 1 : 0;
            sum += (Date06 == "1") ? 1 : 0;
            sum += (Date07 == "1") ? 1 : 0;
            sum += (Date08 == "1") ? 1 : 0;
            sum += (Date09 == "1") ? 1 : 0;
            sum += (Date10 == "1") ? 1 : 0;
            sum += (Date11 == "1") ? 1 : 0;
            sum += (Date12 == "1") ? 1 : 0;
            sum += (Date13 == "1") ? 1 : 0;
            sum += (Date14 == "1") ? 1 : 0;
            sum += (Date15 == "1") ? 1 : 0;
            sum += (Date16 == "1") ? 1 : 0;
            sum += (Date17 == "1") ? 1 : 0;
            sum += (Date18 == "1") ? 1 : 0;
            sum += (Date19 == "1") ? 1 : 0;
            sum += (Date20 == "1") ? 1 : 0;
            sum += (Date21 == "1") ? 1 : 0;
            sum += (Date22 == "1") ? 1 : 0;
            sum += (Date23 == "1") ? 1 : 0;
            sum += (Date24 == "1") ? 1 : 0;
            sum += (Date25 == "1") ? 1 : 0;
            sum += (Date26 == "1") ? 1 : 0;
            sum += (Date27 == "1") ? 1 : 0;
            sum += (Date28 == "1") ? 1 : 0;
            sum += (Date29 == "1") ? 1 : 0;
            sum += (Date30 == "1") ? 1 : 0;
            sum += (Date31 == "1") ? 1 : 0;

            return sum;
        }

        /// <summary>
        /// 調整日数を取得する
        /// </summary>
        /// <returns>調整日数</returns>
        public int GetAdjustmentDays()
        {
            // A null, empty or non-numeric AdjustmentDays gives 0 rather than an error. Negative
            // numbers parse and are returned as they are.
            int num;
            if (!int.TryParse(AdjustmentDays, out num))
            {
                return 0;
            }

            return num;
        }

        /// <summary>
        /// 一次が法人か
        /// </summary>
        /// <returns>○一次が法人ならtrue</returns>
        public bool IsFirstHojin()
        {
            // Having a corporate number is what marks the first-tier company as a corporation; the
            // contract code is not looked at here.
            return !string.IsNullOrEmpty(FirstCorporateNumber);
        }

        /// <summary>
        /// 一次が加入か
        /// </summary>
        /// <returns>○一次が加入ならtrue</returns>
        public bool IsFirstKanyu()
        {
            // Having a contract code from the CSV is what marks the first-tier company as
            // enrolled.
            return !string.IsNullOrEmpty(FirstKyosaiKeiyakuCodeCsv);
        }

        /// <summary>
        /// 上次が法人か
        /// </summary>
        /// <returns>○上次が法人ならtrue</returns>
        public bool IsUpperHojin()
        {
            // Same rule as IsFirstHojin, applied to the upper-tier company.
            return !string.IsNullOrEmpty(UpperCorporateNumber);
        }

        /// <summary>
        /// 上次が加入か
        /// </summary>
        /// <returns>○上次が加入ならtrue</returns>
        public bool IsUpperKanyu()
        {
            // Same rule as IsFirstKanyu, applied to the upper-tier company.
            return !string.IsNullOrEmpty(UpperKyosaiKeiyakuCodeCsv);
        }

        /// <summary>
        /// Returns the first-tier contract code to store. A non-empty
        /// FirstKyosaiKeiyakuCodeForHojin takes priority over the code read from the CSV; otherwise
        /// the CSV value is returned, even if it is null or empty.
        /// </summary>
        public string GetFirstKyosaiKeiyakuCodeForDb()
        {
            if (!string.IsNullOrEmpty(FirstKyosaiKeiyakuCodeForHojin))
            {
                return FirstKyosaiKeiyakuCodeForHojin;
            }

            return FirstKyosaiKeiyakuCodeCsv;
        }

        /// <summary>
        /// Same priority rule as GetFirstKyosaiKeiyakuCodeForDb, for the upper-tier code.
        /// </summary>
        public string GetUpperKyosaiKeiyakuCodeForDb()
        {
            if (!string.IsNullOrEmpty(UpperKyosaiKeiyakuCodeForHojin))
            {
                return UpperKyosaiKeiyakuCodeForHojin;
            }

            return UpperKyosaiKeiyakuCodeCsv;
        }

        /// <summary>
        /// 前対象開始日を取得する
        /// </summary>
        /// <returns>前対象開始日</returns>
        public int GetBeforeStartDay()
        {
            // An empty cutoff day or "99" means there is no previous-month part, and 0 signals
            // that. Any other value must be numeric, because int.Parse throws otherwise. Example:
            // cutoff "20" gives a start day of 21.
            if (string.IsNullOrEmpty(ConstructionCutoffDay) || ConstructionCutoffDay == "99")
            {
                return 0;
            }

            return int.Parse(ConstructionCutoffDay) + 1;
        }

        /// <summary>
        /// 前対象終了日を取得する
        /// </summary>
        /// <returns>前対象終了日</returns>
        public int GetBeforeEndDay()
        {
            // Uses the same "no previous-month part" rule as GetBeforeStartDay, so both methods
            // return 0 together.
            if (string.IsNullOrEmpty(ConstructionCutoffDay) || ConstructionCutoffDay == "99")
            {
                return 0;
            }

            // Gives the last day of the month before WorkingYearMonth, which must be in yyyyMM
            // form so that appending "01" makes a full date. Example: "202203" becomes 2022-03-01,
            // one month back is February, and the result is 28.
            return BrisaTra.Util.GetEndOfMonth(BrisaTra.Util.FormatDateTimeFromString(this.WorkingYearMonth + "01").Value.AddMonths(-1)).Day;
        }
    }
}
