using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 独自連携CSVの1行: レコード区分と項目02～55 (レコード区分ごとに項目数が違う)
    /// </summary>
    public class DokujiCoordinationCsv : ICsvOriginalLine
    {
        public string record_type { get; set; }
        public string col02 { get; set; }
        public string col03 { get; set; }
        public string col04 { get; set; }
        public string col05 { get; set; }
        public string col06 { get; set; }
        public string col07 { get; set; }
        public string col08 { get; set; }
        public string col09 { get; set; }
        public string col10 { get; set; }
        public string col11 { get; set; }
        public string col12 { get; set; }
        public string col13 { get; set; }
        public string col14 { get; set; }
        public string col15 { get; set; }
        public string col16 { get; set; }
        public string col17 { get; set; }
        public string col18 { get; set; }
        public string col19 { get; set; }
        public string col20 { get; set; }
        public string col21 { get; set; }
        public string col22 { get; set; }
        public string col23 { get; set; }
        public string col24 { get; set; }
        public string col25 { get; set; }
        public string col26 { get; set; }
        public string col27 { get; set; }
        public string col28 { get; set; }
        public string col29 { get; set; }
        public string col30 { get; set; }
        public string col31 { get; set; }
        public string col32 { get; set; }
        public string col33 { get; set; }
        public string col34 { get; set; }
        public string col35 { get; set; }
        public string col36 { get; set; }
        public string col37 { get; set; }
        public string col38 { get; set; }
        public string col39 { get; set; }
        public string col40 { get; set; }
        public string col41 { get; set; }
        public string col42 { get; set; }
        public string col43 { get; set; }
        public string col44 { get; set; }
        public string col45 { get; set; }
        public string col46 { get; set; }
        public string col47 { get; set; }
        public string col48 { get; set; }
        public string col49 { get; set; }
        public string col50 { get; set; }
        public string col51 { get; set; }
        public string col52 { get; set; }
        public string col53 { get; set; }
        public string col54 { get; set; }
        public string col55 { get; set; }

        /// <summary>生のCSV行</summary>
        public string origin_data { get; set; }

        void ICsvOriginalLine.SetOriginalLine(int lineNo, string originalLine)
        {
            origin_data = originalLine;
        }
    }

    /// <summary>
    /// DokujiCoordinationCsv の列の並び
    /// </summary>
    public class DokujiCoordinationMapper : CsvClassMap<DokujiCoordinationCsv>
    {
        public DokujiCoordinationMapper()
        {
            Map(m => m.record_type).Index(0);
            Map(m => m.col02).Index(1);
            Map(m => m.col03).Index(2);
            Map(m => m.col04).Index(3);
            Map(m => m.col05).Index(4);
            Map(m => m.col06).Index(5);
            Map(m => m.col07).Index(6);
            Map(m => m.col08).Index(7);
            Map(m => m.col09).Index(8);
            Map(m => m.col10).Index(9);
            Map(m => m.col11).Index(10);
            Map(m => m.col12).Index(11);
            Map(m => m.col13).Index(12);
            Map(m => m.col14).Index(13);
            Map(m => m.col15).Index(14);
            Map(m => m.col16).Index(15);
            Map(m => m.col17).Index(16);
            Map(m => m.col18).Index(17);
            Map(m => m.col19).Index(18);
            Map(m => m.col20).Index(19);
            Map(m => m.col21).Index(20);
            Map(m => m.col22).Index(21);
            Map(m => m.col23).Index(22);
            Map(m => m.col24).Index(23);
            Map(m => m.col25).Index(24);
            Map(m => m.col26).Index(25);
            Map(m => m.col27).Index(26);
            Map(m => m.col28).Index(27);
            Map(m => m.col29).Index(28);
            Map(m => m.col30).Index(29);
            Map(m => m.col31).Index(30);
            Map(m => m.col32).Index(31);
            Map(m => m.col33).Index(32);
            Map(m => m.col34).Index(33);
            Map(m => m.col35).Index(34);
            Map(m => m.col36).Index(35);
            Map(m => m.col37).Index(36);
            Map(m => m.col38).Index(37);
            Map(m => m.col39).Index(38);
            Map(m => m.col40).Index(39);
            Map(m => m.col41).Index(40);
            Map(m => m.col42).Index(41);
            Map(m => m.col43).Index(42);
            Map(m => m.col44).Index(43);
            Map(m => m.col45).Index(44);
            Map(m => m.col46).Index(45);
            Map(m => m.col47).Index(46);
            Map(m => m.col48).Index(47);
            Map(m => m.col49).Index(48);
            Map(m => m.col50).Index(49);
            Map(m => m.col51).Index(50);
            Map(m => m.col52).Index(51);
            Map(m => m.col53).Index(52);
            Map(m => m.col54).Index(53);
            Map(m => m.col55).Index(54);
        }
    }
}
