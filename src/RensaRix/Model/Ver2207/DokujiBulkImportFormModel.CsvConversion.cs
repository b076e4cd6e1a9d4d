/*
 * Part of the model for bulk-importing CSV files in the custom format. It turns one parsed CSV row
 * into the shared record type used by the common import path, and it checks a company row against
 * the current reporting company. The conversion reads the class's CsvOriginalList to attach each
 * row's raw text. The company check reads the _objCurrentCond state held by the model.
 */
using System.Linq;

using RensaRix.Common;
using ManipulateCSV.DataMapper;
using RensaRix.Define.Ver2207;


namespace RensaRix.Model.Ver2207 {
    /// <summary>
    /// 独自フォーマットCSV一括取込画面のモデルクラス
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel {

        /// <summary>
        /// 独自一括取込様式のCSVデータを共済取込共通のクラス用に変換する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private DokujiOriginalRecordInfo ToOriginalCsvData(DokujiCoordinationCsv x, int index) {
            // 元データの行番号
            var LineNo = index + 1;

            // 格納先のクラス
            var result = new DokujiOriginalRecordInfo {
                LineNo = LineNo,
                OriginalLine = CsvOriginalList.Where(y => y.LineNo == LineNo).Select(y => y.OriginalLine).FirstOrDefault(),
                record_type = x.record_type,
                col02 = x.col02,
                col03 = x.col03,
                col04 = x.col04,
                col05 = x.col05,
                col06 = x.col06,
                col07 = x.col07,
                col08 = x.col08,
                col09 = x.col09,
                col10 = x.col10,
                col11 = x.col11,
                col12 = x.col12,
                col13 = x.col13,
                col14 = x.col14,
                col15 = x.col15,
                col16 = x.col16,
                col17 = x.col17,
                col18 = x.col18,
                col19 = x.col19,
                col20 = x.col20,
                col21 = x.col21,
                col22 = x.col22,
                col23 = x.col23,
                col24 = x.col24,
                col25 = x.col25,
                col26 = x.col26,
                col27 = x.col27,
                col28 = x.col28,
                col29 = x.col29,
                col30 = x.col30,
                col31 = x.col31,
                col32 = x.col32,
                col33 = x.col33,
                col34 = x.col34,
                col35 = x.col35,
                col36 = x.col36,
                col37 = x.col37,
                col38 = x.col38,
                col39 = x.col39,
                col40 = x.col40,
                col41 = x.col41,
                col42 = x.col42,
                col43 = x.col43,
                col44 = x.col44,
                col45 = x.col45,
                col46 = x.col46,
                col47 = x.col47,
                col48 = x.col48,
                col49 = x.col49,
                col50 = x.col50,
                col51 = x.col51,
                col52 = x.col52,
                col53 = x.col53,
                col54 = x.col54,
                col55 = x.col55
            };

            return result;
        }

        /// <summary>
        /// ログイン事業所と元請事業所が一致するかどうかを返す
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private bool IsEqualsCurrent(DokujiCompanyCsvData x) {
            // Both values must match for a true result. The contract code is compared in its
            // database form from GetKyosaiKeiyakuCodeForDb, not as raw CSV text. A row with the
            // right contract code but a different branch code returns false.
            return x.GetKyosaiKeiyakuCodeForDb() == _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode
                && x.BranchCode == _objCurrentCond.ReportingCompanyBranchCode;
        }
    }
}
