/*
 * A plain data holder for one record of CCUS working history, with twelve string properties: the
 * company, the technician, the prime contractor, the site and a working-days count. It also holds
 * 31 per-day properties. Every property is a string with a public setter, so no value is parsed,
 * checked or converted here, and the count and day values stay as text. Any parsing into numbers
 * or dates is left to whatever fills or reads an instance.
 */
namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// CCUSCSVデータクラス
    /// </summary>
    public class CcusWorkingHistoryCsvData
    {
        // 事業主システムID
        public string AffiliationCompanyId { get; set; }
        //作業をした会社名
        public string AffiliationCompanyName { get; set; }
        //作業をした会社ID(建退共)
        public string AffiliationCompanyKentaikyoKyosaiWorkerCode { get; set; }
        //作業員派遣会社の技能者ID
        public string TechnicianId { get; set; }
        //作業員派遣会社の技能者名
        public string TechnicianName { get; set; }
        //作業員派遣会社の技能者名(カナ)
        public string TechnicianNameKana { get; set; }
        //作業員派遣会社の技能者ID(建退共)
        public string TechnicianKentaikyoKyosaiWorkerCode { get; set; }
        //元請会社システムID
        public string PrimeContractorCompanyCompanyId { get; set; }
        //元請会社名
        public string PrimeContractorCompanyCompanyName { get; set; }
        //CCUSサイトID(現場ID)
        public string SiteId { get; set; }
        //現場名
        public string SiteName { get; set; }
        //就労実績日数
        public string WorkingHistoryCountFieldRegistered { get; set; }
        //「1」等日のセット(CCUSの1～31)
        public string Date_01 { get; set; }
        /// <summary>
        /// Date_02 to Date_31 go on from Date_01. There is one property per day number, 1 to 31,
        /// kept as text. A month shorter than 31 days simply leaves its trailing properties at
        /// whatever value they were given, which by default is null.
        /// </summary>
        public string Date_02 { get; set; }
        public string Date_03 { get; set; }
        public string Date_04 { get; set; }
        public string Date_05 { get; set; }
        public string Date_06 { get; set; }
        public string Date_07 { get; set; }
        public string Date_08 { get; set; }
        public string Date_09 { get; set; }
        public string Date_10 { get; set; }
        public string Date_11 { get; set; }
        public string Date_12 { get; set; }
        public string Date_13 { get; set; }
        public string Date_14 { get; set; }
        public string Date_15 { get; set; }
        public string Date_16 { get; set; }
        public string Date_17 { get; set; }
        public string Date_18 { get; set; }
        public string Date_19 { get; set; }
        public string Date_20 { get; set; }
        public string Date_21 { get; set; }
        public string Date_22 { get; set; }
        public string Date_23 { get; set; }
        public string Date_24 { get; set; }
        public string Date_25 { get; set; }
        public string Date_26 { get; set; }
        public string Date_27 { get; set; }
        public string Date_28 { get; set; }
        public string Date_29 { get; set; }
        public string Date_30 { get; set; }
        /// <summary>
        /// Date_31 is the last day property, so a record can hold at most 31 day values. Nothing
        /// here ties these properties to a particular month or year.
        /// </summary>
        public string Date_31 { get; set; }
    }
}
