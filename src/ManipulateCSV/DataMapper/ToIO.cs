/*
 * Row types for the working history export files, each paired with a ColumnOrderMapper that maps
 * every property, so declaration order is the column order. Every property is a string, so values
 * pass through without conversion. CompanyInfoCsvToIO matches CompanyInfoCsv column for column
 * except for the name at index 3, and it does not derive from it. The daily and monthly working
 * history types agree on indexes 0 to 18 except index 13 and differ from index 19 on; neither
 * derives from the other.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 就労実績情報エクスポートの会社情報.csv の1行 (OutputWorkingHistoryInfoSQL の列名: data_type は date_type の名で来る)
    /// </summary>
    public class CompanyInfoCsvToIO
    {
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string corporate_number { get; set; }
        /// <summary>
        /// Index 3, holding what CompanyInfoCsv calls data_type, so copying between the two types
        /// means pairing date_type with data_type.
        /// </summary>
        public string date_type { get; set; }
        public string company_type { get; set; }
        public string kyosai_keiyaku_name { get; set; }
        public string post_code { get; set; }
        public string prefecture { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string address_3 { get; set; }
        public string tel { get; set; }
        public string fax { get; set; }
        public string contact_mail_address { get; set; }
        public string contact_department { get; set; }
        public string contact_position { get; set; }
        public string contact_person_name { get; set; }
        public string cutoff_date { get; set; }
        public string cutoff_date_month_type { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
        public string branch_business_code { get; set; }
        /// <summary>
        /// Index 22, the last column, as in CompanyInfoCsv.
        /// </summary>
        public string ccus_company_id { get; set; }
    }

    /// <summary>
    /// CompanyInfoCsvToIO の列の並び
    /// </summary>
    public class CompanyInfoToIOMapper : ColumnOrderMapper<CompanyInfoCsvToIO>
    {
    }

    /// <summary>
    /// 就労実績情報.csv の1行 (tr_working_history の列順)
    /// </summary>
    public class WorkingHistoryCsvToIO
    {
        /// <summary>
        /// Indexes 0 to 12 hold code and branch, then construction_code, then code and branch pairs
        /// for first, upper, own, receiver and reporter; the monthly type repeats this exactly.
        /// </summary>
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_branch_code { get; set; }
        public string upper_kyosai_keiyaku_code { get; set; }
        public string upper_branch_code { get; set; }
        public string own_kyosai_keiyaku_code { get; set; }
        public string own_branch_code { get; set; }
        public string receiver_kyosai_keiyaku_code { get; set; }
        public string receiver_branch_code { get; set; }
        public string reporter_kyosai_keiyaku_code { get; set; }
        public string reporter_branch_code { get; set; }
        /// <summary>
        /// Index 13; the monthly type has working_year_month_cutoff_date here instead.
        /// </summary>
        public string working_year_month { get; set; }
        /// <summary>
        /// Index 14, held as a string like every column, so no numeric check happens on read.
        /// </summary>
        public string row_number { get; set; }
        public string kyosai_worker_code { get; set; }
        public string technician_id { get; set; }
        public string last_name { get; set; }
        public string first_name { get; set; }
        /// <summary>
        /// date_NN sits at index NN plus 18, so date_01 is 19 and date_31 is 49; all 31 columns
        /// exist whatever the month's length.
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
        /// <summary>
        /// Indexes 50 to 52, then registered_at and updated_at at 53 and 54, for 55 columns in all.
        /// </summary>
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// WorkingHistoryCsvToIO の列の並び
    /// </summary>
    public class WorkingHistoryCsvToIOMapper : ColumnOrderMapper<WorkingHistoryCsvToIO>
    {
    }

    /// <summary>
    /// 就労実績月別情報.csv の1行
    /// </summary>
    public class WorkingHistoryMonthlyCsvToIO
    {
        /// <summary>
        /// Repeats indexes 0 to 12 of WorkingHistoryCsvToIO without inheriting them, so a change
        /// there must be made in both types.
        /// </summary>
        public string kyosai_keiyaku_code { get; set; }
        public string branch_code { get; set; }
        public string construction_code { get; set; }
        public string first_kyosai_keiyaku_code { get; set; }
        public string first_branch_code { get; set; }
        public string upper_kyosai_keiyaku_code { get; set; }
        public string upper_branch_code { get; set; }
        public string own_kyosai_keiyaku_code { get; set; }
        public string own_branch_code { get; set; }
        public string receiver_kyosai_keiyaku_code { get; set; }
        public string receiver_branch_code { get; set; }
        public string reporter_kyosai_keiyaku_code { get; set; }
        public string reporter_branch_code { get; set; }
        /// <summary>
        /// Index 13; row_number through first_name then take 14 to 18, as in the daily type.
        /// </summary>
        public string working_year_month_cutoff_date { get; set; }
        public string row_number { get; set; }
        public string kyosai_worker_code { get; set; }
        public string technician_id { get; set; }
        public string last_name { get; set; }
        public string first_name { get; set; }
        /// <summary>
        /// From index 19 the layouts part: position_code through api_system_item_02 fill 19 to 26,
        /// where the daily file has date columns.
        /// </summary>
        public string position_code { get; set; }
        public string input_type { get; set; }
        public string total_stamps { get; set; }
        public string adjustment_days { get; set; }
        public string memo { get; set; }
        public string ccus_working_history_import_flg { get; set; }
        public string api_system_item_01 { get; set; }
        public string api_system_item_02 { get; set; }
        /// <summary>
        /// Indexes 27 to 29, then registered_at and updated_at at 30 and 31, for 32 columns in all.
        /// </summary>
        public string additional_text_01 { get; set; }
        public string additional_text_02 { get; set; }
        public string additional_text_03 { get; set; }
        public string registered_at { get; set; }
        public string updated_at { get; set; }
    }

    /// <summary>
    /// WorkingHistoryMonthlyCsvToIO の列の並び
    /// </summary>
    public class WorkingHistoryMonthlyCSVToIOMapper : ColumnOrderMapper<WorkingHistoryMonthlyCsvToIO>
    {
    }
}
