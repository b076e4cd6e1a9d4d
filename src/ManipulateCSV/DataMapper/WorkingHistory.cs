/*
 * Defines the row shapes for two designated-format import sheets, the monthly summary sheet and
 * the daily work sheet, with every column held as a raw string. The daily row inherits the monthly
 * row, so it carries the same judge flag and 15 items and adds the 31 day columns. Each row class
 * is paired with an empty ColumnOrderMapper subclass, so columns are matched to properties by
 * position rather than by header text.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 指定様式(様式5号・日別)の作業票情報取込シートの1行: 判定フラグ、15項目 (WorkingHistoryMonthlyCsv の列)、日付01～31
    /// </summary>
    public class WorkingHistoryCsv : WorkingHistoryMonthlyCsv
    {
        /// <summary>
        /// date_01 to date_31 give one column per calendar day; a month shorter than 31 days still
        /// has all 31 properties, and nothing here parses or checks a day value.
        /// </summary>
        public string date_01 { get; set; }
        public string date_02 { get; set; }
        public string date_03 { get; set; }
        public string date_04 { get; set; }
        public string date_05 { get; set; }
        public string date_06 { get; set; }
        public string date_07 { get; set; }
        public string date_08 { get; set; }
        public string date_09 { get; set; }
        public string date_10 { get; set; }
        public string date_11 { get; set; }
        public string date_12 { get; set; }
        public string date_13 { get; set; }
        public string date_14 { get; set; }
        public string date_15 { get; set; }
        public string date_16 { get; set; }
        public string date_17 { get; set; }
        public string date_18 { get; set; }
        public string date_19 { get; set; }
        public string date_20 { get; set; }
        public string date_21 { get; set; }
        public string date_22 { get; set; }
        public string date_23 { get; set; }
        public string date_24 { get; set; }
        public string date_25 { get; set; }
        public string date_26 { get; set; }
        public string date_27 { get; set; }
        public string date_28 { get; set; }
        public string date_29 { get; set; }
        public string date_30 { get; set; }
        public string date_31 { get; set; }
    }

    /// <summary>
    /// WorkingHistoryCsv の列の並び
    /// </summary>
    public class WorkingHistoryMapper : ColumnOrderMapper<WorkingHistoryCsv>
    {
    }

    /// <summary>
    /// 指定様式(様式4号・月別)の総括表情報取込シートの1行: 判定フラグと15項目 (日付の列がないので、日別のMapperでは読めない)
    /// </summary>
    public class WorkingHistoryMonthlyCsv
    {
        /// <summary>
        /// format_judge_flg is kept as the raw string from the sheet; this class neither checks nor
        /// interprets its value.
        /// </summary>
        public string format_judge_flg { get; set; }
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string own_kyosai_keiyaku_code { get; set; }
        public string own_branch_code { get; set; }
        public string upper_kyosai_keiyaku_code { get; set; }
        public string upper_branch_code { get; set; }
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_branch_code { get; set; }
        public string kyosai_worker_code { get; set; }
        public string last_name { get; set; }
        public string first_name { get; set; }
        /// <summary>
        /// The year-month and cut-off date are kept exactly as written in the sheet, separators
        /// included; no format is enforced here.
        /// </summary>
        public string working_year_month { get; set; }
        public string working_year_month_cutoff_date { get; set; }
        /// <summary>
        /// total_stamps is a string like every other column, so an empty or non-numeric cell is
        /// read without error at this stage.
        /// </summary>
        public string total_stamps { get; set; }
    }

    /// <summary>
    /// WorkingHistoryMonthlyCsv の列の並び
    /// </summary>
    public class WorkingHistoryMonthlyMapper : ColumnOrderMapper<WorkingHistoryMonthlyCsv>
    {
    }
}
