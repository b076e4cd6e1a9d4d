/*
 * Builds a CCUS working-history CSV file for one site and one working month, and also offers a
 * summary query for the same site. GenerateFileCcusWorkingHistoryCsv writes the header block first
 * through a CsvManipulator held in a field, then appends one "41" record per row of the monthly
 * query through that same instance, and finally rewrites the whole file with LF line endings. The
 * two CSV writes must happen in that order. A nonzero code from either write is logged and
 * returned at once, which skips every later step. ConvDateValue turns each per-day column into a
 * "0" or "1" style flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RensaRix.Common;
using RensaRix.Define;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using BrisaTra;
using NLog;
using System.Linq;
using CsvExportSql = RensaRix.Model.Ver2201.sql.CcusWorkingHistoryCsvExportFormSql;
using System.IO;
using System.Text;

namespace RensaRix.Model.Ver2201
{
    /// <summary>
    /// CCUS就業履歴CSV出力事業所選択
    /// </summary>
    public class CcusWorkingHistoryCsvExportFormModel : BaseModel
    {
        #region 定数

        /// <summary>
        /// UTF-8（BOM無し）
        /// </summary>
        private const string Utf8 = "Utf-8";

        /// <summary>
        ///  新規作成
        /// </summary>
        private static int iModeNew = 0;

        /// <summary>
        /// 追記
        /// </summary>
        private static int iModeAdd = 1;

        #endregion

        #region 変数
        #region 静的クラス

        /// <summary> NLogger </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion

        /// <summary> CSV データ作成 </summary>
        private ManipulateCSV.CsvManipulator _objManupuateCsv;

        #endregion

        /// <summary>
        /// WorkingHistorySummary取得
        /// </summary>
        public DataTable GetDtWorkingHistorySummary(SqliteController.DbControl dbControl, HashMap map)
        {
            // The site is identified by contract code, branch code and construction code taken
            // from the map, and these values are bound as SQLite parameters instead of being
            // placed in the SQL text.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode        = map.Get("branch_code");
            string constructionCode  = map.Get("construction_code");
            var parameters = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode"   , kyosaiKeiyakuCode ),   // 共済契約者番号
                new System.Data.SQLite.SQLiteParameter("@branchCode"          , branchCode    ),      // 枝番
                new System.Data.SQLite.SQLiteParameter("@constructionCode"    , constructionCode),    // 現場番号
            };

            // Query
            string sqlWorkingHistorySummary = CsvExportSql.GetSqlSelectWorkingHistorySummary();
            // The columns of the returned table are defined entirely by the SQL text; no rows are
            // filtered or changed after the query.
            DataTable dtbl = dbControl.QuerySelect(sqlWorkingHistorySummary, parameters.ToArray());

            return dtbl;
        }

        /// <summary>
        /// 月次就業履歴CSVファイルを作成します。
        /// </summary>
        /// <param name="dbControl">DB</param>
        /// <param name="map">条件</param>
        /// <param name="yearMonthAndCutoffDate">年月および締日のペア</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        public int GenerateFileCcusWorkingHistoryCsv(SqliteController.DbControl dbControl, HashMap map, KeyValuePair<string, string> yearMonthAndCutoffDate)
        {
            // Stays 0 unless one of the CSV writes reports a nonzero code; that code is what the
            // caller receives.
            int intResult = 0;

            // The directory comes from "file_path" and the file name from "FILE_NAME". The same
            // two values are joined again later to find the file for the line-ending rewrite.
            string txtFilePath = map.Get("file_path");
            string txtFileName = map.Get("FILE_NAME");


            // 各クラスの初期化
            this._objManupuateCsv = new CsvManipulator(txtFilePath, Utf8, false, true);
            // This manipulator instance, kept in a field, is used for both CreateCsvFile calls
            // below, so a second call to this method on the same object replaces it.
            this._objManupuateCsv.PackCsvFileName = txtFileName;

            // バージョン取得 
            string strVersion = VersionCheck.GetVersionFromSystemSetting(dbControl, ColumnNameConstants.SystemCodeEnum.CCUS_WORKING_HISTORY_CSV.ToString());

            // Four header rows are written together before any data. They are a generic
            // column-label row, a "00" row naming the file-info fields, a "01" row holding those
            // values, and a "40" row naming the detail columns.
            List<CcusCoordinationCsv> lstCsvData = new List<CcusCoordinationCsv>();
            // Label row: record_type plus col02–col50 hold fixed captions, so the file always has
            // 50 columns even where later rows leave cells unset.
            lstCsvData.Add(new CcusCoordinationCsv
            {
                record_type = "レコード区分",
                col02 = "列02",
                col03 = "列03",
                col04 = "列04",
                col05 = "列05",
                col06 = "列06",
                col07 = "列07",
                col08 = "列08",
                col09 = "列09",
                col10 = "列10",
                col11 = "列11",
                col12 = "列12",
                col13 = "列13",
                col14 = "列14",
                col15 = "列15",
                col16 = "列16",
                col17 = "列17",
                col18 = "列18",
                col19 = "列19",
                col20 = "列20",
                col21 = "列21",
                col22 = "列22",
                col23 = "列23",
                col24 = "列24",
                col25 = "列25",
                col26 = "列26",
                col27 = "列27",
                col28 = "列28",
                col29 = "列29",
                col30 = "列30",
                col31 = "列31",
                col32 = "列32",
                col33 = "列33",
                col34 = "列34",
                col35 = "列35",
                col36 = "列36",
                col37 = "列37",
                col38 = "列38",
                col39 = "列39",
                col40 = "列40",
                col41 = "列41",
                col42 = "列42",
                col43 = "列43",
                col44 = "列44",
                col45 = "列45",
                col46 = "列46",
                col47 = "列47",
                col48 = "列48",
                col49 = "列49",
                col50 = "列50"
            });
            // The "00" row names the four fields that the "01" row fills in, in the same column
            // order (col02–col05).
            lstCsvData.Add(new CcusCoordinationCsv
            {
                record_type = "00",
                col02 = "ファイル種別",
                col03 = "ファイルバージョン",
                col04 = "ファイル作成日時",
                col05 = "説明"
            });
            // The file version is read from system settings for the CCUS working-history code, and
            // the creation timestamp is taken at the moment the header is built.
            lstCsvData.Add(new CcusCoordinationCsv
            {
                record_type = "01",
                col02 = "TOOL->CCUS:R",
                col03 = strVersion,
                col04 = ApplicationCommon.GetNowYmdhmsShort(),
                col05 = ""
            });
            // The "40" row names the "41" columns. col16–col46 are days 1–31 of the month,
            // matching DATE_01–DATE_31 in the mapping below.
            lstCsvData.Add(new CcusCoordinationCsv
            {
                record_type = "40",
                col02 = "元請事業者ID",
                col03 = "現場ID",
                col04 = "就業年月",
                col05 = "雇用会社事業者ID",
                col06 = "技能者ID",
                col07 = "建退共加入フラグ",
                col08 = "被共済者番号",
                col09 = "技能者氏名",
                col10 = "技能者姓カナ",
                col11 = "技能者ミドルネームカナ",
                col12 = "技能者名カナ",
                col13 = "立場",
                col14 = "遡及区分",
                col15 = "合計枚数",
                col16 = "日付01",
                col17 = "日付02",
                col18 = "日付03",
                col19 = "日付04",
                col20 = "日付05",
                col21 = "日付06",
                col22 = "日付07",
                col23 = "日付08",
                col24 = "日付09",
                col25 = "日付10",
                col26 = "日付11",
                col27 = "日付12",
                col28 = "日付13",
                col29 = "日付14",
                col30 = "日付15",
                col31 = "日付16",
                col32 = "日付17",
                col33 = "日付18",
                col34 = "日付19",
                col35 = "日付20",
                col36 = "日付21",
                col37 = "日付22",
                col38 = "日付23",
                col39 = "日付24",
                col40 = "日付25",
                col41 = "日付26",
                col42 = "日付27",
                col43 = "日付28",
                col44 = "日付29",
                col45 = "日付30",
                col46 = "日付31",
                col47 = "技能者情報更新日時",
                col48 = "就業履歴取込済フラグ",
                col49 = "API連携認定システム用項目1",
                col50 = "API連携認定システム用項目2"
            });

            // Writes only the four header rows, with mode iModeNew (0). On a nonzero result the
            // code is logged with the stack trace and returned, so no detail rows are written and
            // no line-ending rewrite happens.
            intResult = this._objManupuateCsv.CreateCsvFile<CcusCoordinationCsv, CcusCoordinationMapper>(lstCsvData, iModeNew, true);
            if (intResult != 0)
            {
                NLogger.Error("GenerateFileCcusWorkingHistoryCsv:" + intResult.ToString());
                NLogger.Error(Environment.StackTrace);
                return intResult;
            }

            // Same three site keys as the summary query. The month and cutoff date come from the
            // pair argument, not from the map.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string sqlWorkingHistory1 = CsvExportSql.GetSqlSelectWorkingHistoryOfMonth();
            // The pair's Key is the working year-month and its Value is the cutoff date, bound as
            // @workingYearMonth and @workingYearMonthCutoffDate.
            string workingYearMonth = yearMonthAndCutoffDate.Key;
            string workingYearMonthCutoffDate = yearMonthAndCutoffDate.Value;
            var parameters1 = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode"       , kyosaiKeiyakuCode ),                    // 共済契約者番号
                new System.Data.SQLite.SQLiteParameter("@branchCode"              , branchCode    ),                       // 枝番
                new System.Data.SQLite.SQLiteParameter("@constructionCode"        , constructionCode),                     // 現場番号
                new System.Data.SQLite.SQLiteParameter("@workingYearMonth"        , workingYearMonth),                     // 作業年月
                new System.Data.SQLite.SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate),        // 作業年月締切日
            };
            DataTable dtWh = dbControl.QuerySelect(sqlWorkingHistory1, parameters1.ToArray());
            // Deferred LINQ: nothing is converted until ToList runs. col09 joins surname and given
            // name with one space; a DBNull surname gives null from Field<string>, and string
            // concatenation treats null as empty, so the result becomes " " plus the given name.
            var q = from x in dtWh.AsEnumerable()
                    select new CcusCoordinationCsv
                    {
                        // record_type "41" marks a detail row. col07 is always "1", col14 always
                        // "0", and col11 and col47 are always empty, whatever the query returns.
                        record_type = "41",
                        col02 = x.Field<string>("ccus_company_id"),
                        col03 = x.Field<string>("site_id"),
                        col04 = x.Field<string>("WORKING_YEAR_MONTH"),
                        col05 = x.Field<string>("own_ccus_company_id"),
                        col06 = x.Field<string>("technician_id"),
                        col07 = "1",
                        col08 = x.Field<string>("kyosai_worker_code"),
                        col09 = x.Field<string>("last_name") + " " + x.Field<string>("first_name"),
                        col10 = x.Field<string>("last_name"),
                        col11 = string.Empty,
                        col12 = x.Field<string>("first_name"),
                        col13 = x.Field<string>("position_code"),
                        col14 = "0",
                        col15 = x["total_stamps"].ToString(),
                        col16 = ConvDateValue(x["DATE_01"]),
                        col17 = ConvDateValue(x["DATE_02"]),
                        col18 = ConvDateValue(x["DATE_03"]),
                        col19 = ConvDateValue(x["DATE_04"]),
                        col20 = ConvDateValue(x["DATE_05"]),
                        col21 = ConvDateValue(x["DATE_06"]),
                        col22 = ConvDateValue(x["DATE_07"]),
                        col23 = ConvDateValue(x["DATE_08"]),
                        col24 = ConvDateValue(x["DATE_09"]),
                        col25 = ConvDateValue(x["DATE_10"]),
                        col26 = ConvDateValue(x["DATE_11"]),
                        col27 = ConvDateValue(x["DATE_12"]),
                        col28 = ConvDateValue(x["DATE_13"]),
                        col29 = ConvDateValue(x["DATE_14"]),
                        col30 = ConvDateValue(x["DATE_15"]),
                        col31 = ConvDateValue(x["DATE_16"]),
                        col32 = ConvDateValue(x["DATE_17"]),
                        col33 = ConvDateValue(x["DATE_18"]),
                        col34 = ConvDateValue(x["DATE_19"]),
                        col35 = ConvDateValue(x["DATE_20"]),
                        col36 = ConvDateValue(x["DATE_21"]),
                        col37 = ConvDateValue(x["DATE_22"]),
                        col38 = ConvDateValue(x["DATE_23"]),
                        col39 = ConvDateValue(x["DATE_24"]),
                        col40 = ConvDateValue(x["DATE_25"]),
                        col41 = ConvDateValue(x["DATE_26"]),
                        col42 = ConvDateValue(x["DATE_27"]),
                        col43 = ConvDateValue(x["DATE_28"]),
                        col44 = ConvDateValue(x["DATE_29"]),
                        col45 = ConvDateValue(x["DATE_30"]),
                        col46 = ConvDateValue(x["DATE_31"]),
                        col47 = string.Empty,
                        col48 = x.Field<string>("ccus_working_history_import_flg"),
                        col49 = x.Field<string>("api_system_item_01"),
                        col50 = x.Field<string>("api_system_item_02")
                    };
            // The query runs here, so a FormatException from ConvDateValue on a non-integer day
            // value is thrown from this line. An empty monthly result still reaches the append
            // call, but with an empty list.
            lstCsvData = q.ToList<CcusCoordinationCsv>();
            // Appends the detail rows with mode iModeAdd (1) to the file that the header write
            // created.
            intResult = this._objManupuateCsv.CreateCsvFile<CcusCoordinationCsv, CcusCoordinationMapper>(lstCsvData, iModeAdd, true);
            if (intResult != 0)
            {
                // The "41" suffix in the log message tells a detail-write failure apart from a
                // header-write failure. The file then keeps its header and its CRLF endings.
                NLogger.Error("GenerateFileCcusWorkingHistoryCsv41:" + intResult.ToString());
                NLogger.Error(Environment.StackTrace);
                return intResult;
            }

            // 改行コードをCRLFからLFに変換する
            ChangeNewLineCode(Path.Combine(txtFilePath, txtFileName));

            // Always 0 at this point, because any nonzero write result has already been returned
            // above.
            return intResult;
        }

        /// <summary>
        /// 日付値を0、1に変換します。
        /// </summary>
        /// <param name="val">変換前の値</param>
        /// <returns>変換後の値</returns>
        private string ConvDateValue(Object val)
        {
            // A NULL day value becomes "0", the same as a day with no count.
            if (val == DBNull.Value)
            {
                return "0";
            }

            // Parses the value's text as an int, so a value such as "2.5" or "abc" throws
            // FormatException instead of being mapped.
            int intValue = int.Parse(val.ToString());
            // Counts above one collapse to a flag. For example, 3 becomes "1", while 1 stays "1".
            if (1 < intValue)
            {
                return "1";
            }
            else
            {
                // 0 and 1 pass through unchanged as text. A negative value such as -2 also passes
                // through, as "-2".
                return intValue.ToString();
            }
        }

        /// <summary>
        /// 改行コードをCRLFからLFに変換する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        private void ChangeNewLineCode(string filePath)
        {
            // UTF-8 without a BOM, so the rewritten file does not gain a BOM.
            Encoding enc = new UTF8Encoding(false);
            string txtConv = File.ReadAllText(filePath, enc);
            // Only CRLF pairs are replaced; a lone CR stays as it is. The whole file is held in
            // memory as one string during the rewrite.
            txtConv = txtConv.Replace("\r\n", "\n");
            // Overwrites the file in place. If an exception is thrown here, it is not caught in
            // this method and reaches the caller.
            File.WriteAllText(filePath, txtConv, enc);
        }
    }
}
