using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 指定様式(様式5号・日別)の作業票情報取込シートの1行: 判定フラグ、15項目、日付01～31
    /// </summary>
    public class WorkingHistoryCsv
    {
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
        public string working_year_month { get; set; }
        public string working_year_month_cutoff_date { get; set; }
        public string total_stamps { get; set; }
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
    public class WorkingHistoryMapper : CsvClassMap<WorkingHistoryCsv>
    {
        public WorkingHistoryMapper()
        {
            Map(m => m.format_judge_flg).Index(0);
            Map(m => m.kyosai_keiyaku_code).Index(1);
            Map(m => m.branch_code).Index(2);
            Map(m => m.construction_code).Index(3);
            Map(m => m.own_kyosai_keiyaku_code).Index(4);
            Map(m => m.own_branch_code).Index(5);
            Map(m => m.upper_kyosai_keiyaku_code).Index(6);
            Map(m => m.upper_branch_code).Index(7);
            Map(m => m.first_kyosai_keiyaku_code).Index(8);
            Map(m => m.first_branch_code).Index(9);
            Map(m => m.kyosai_worker_code).Index(10);
            Map(m => m.last_name).Index(11);
            Map(m => m.first_name).Index(12);
            Map(m => m.working_year_month).Index(13);
            Map(m => m.working_year_month_cutoff_date).Index(14);
            Map(m => m.total_stamps).Index(15);
            Map(m => m.date_01).Index(16);
            Map(m => m.date_02).Index(17);
            Map(m => m.date_03).Index(18);
            Map(m => m.date_04).Index(19);
            Map(m => m.date_05).Index(20);
            Map(m => m.date_06).Index(21);
            Map(m => m.date_07).Index(22);
            Map(m => m.date_08).Index(23);
            Map(m => m.date_09).Index(24);
            Map(m => m.date_10).Index(25);
            Map(m => m.date_11).Index(26);
            Map(m => m.date_12).Index(27);
            Map(m => m.date_13).Index(28);
            Map(m => m.date_14).Index(29);
            Map(m => m.date_15).Index(30);
            Map(m => m.date_16).Index(31);
            Map(m => m.date_17).Index(32);
            Map(m => m.date_18).Index(33);
            Map(m => m.date_19).Index(34);
            Map(m => m.date_20).Index(35);
            Map(m => m.date_21).Index(36);
            Map(m => m.date_22).Index(37);
            Map(m => m.date_23).Index(38);
            Map(m => m.date_24).Index(39);
            Map(m => m.date_25).Index(40);
            Map(m => m.date_26).Index(41);
            Map(m => m.date_27).Index(42);
            Map(m => m.date_28).Index(43);
            Map(m => m.date_29).Index(44);
            Map(m => m.date_30).Index(45);
            Map(m => m.date_31).Index(46);
        }
    }

    /// <summary>
    /// 指定様式(様式4号・月別)の総括表情報取込シートの1行: 判定フラグと15項目 (日付の列がないので、日別のMapperでは読めない)
    /// </summary>
    public class WorkingHistoryMonthlyCsv
    {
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
        public string working_year_month { get; set; }
        public string working_year_month_cutoff_date { get; set; }
        public string total_stamps { get; set; }
    }

    /// <summary>
    /// WorkingHistoryMonthlyCsv の列の並び
    /// </summary>
    public class WorkingHistoryMonthlyMapper : CsvClassMap<WorkingHistoryMonthlyCsv>
    {
        public WorkingHistoryMonthlyMapper()
        {
            Map(m => m.format_judge_flg).Index(0);
            Map(m => m.kyosai_keiyaku_code).Index(1);
            Map(m => m.branch_code).Index(2);
            Map(m => m.construction_code).Index(3);
            Map(m => m.own_kyosai_keiyaku_code).Index(4);
            Map(m => m.own_branch_code).Index(5);
            Map(m => m.upper_kyosai_keiyaku_code).Index(6);
            Map(m => m.upper_branch_code).Index(7);
            Map(m => m.first_kyosai_keiyaku_code).Index(8);
            Map(m => m.first_branch_code).Index(9);
            Map(m => m.kyosai_worker_code).Index(10);
            Map(m => m.last_name).Index(11);
            Map(m => m.first_name).Index(12);
            Map(m => m.working_year_month).Index(13);
            Map(m => m.working_year_month_cutoff_date).Index(14);
            Map(m => m.total_stamps).Index(15);
        }
    }
}
