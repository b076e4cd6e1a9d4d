/*
 * Checks a monthly work-history CSV and keeps its matching data rows, and provides the SQLite
 * reads and writes used to turn those rows into temporary table records and report header values.
 * ExecuteReadCsvFileConfirm copies the chosen file into the temporary directory and reads it one
 * record at a time. It checks the first three records as fixed header rows, then passes each later
 * 90-field record to CheckCsvData, which appends a typed row to CcusWorkingHistoryCsvDataList.
 * Three pieces of state are shared between calls: that list, WorkingYearMonth (set while checking
 * row 2) and DifferenceCcusCompanyId. The insert helpers build their parameters from a HashMap
 * and, for work-history rows, from one of those CSV rows, reducing each day cell to a "0" or "1"
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel.Ver2010;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2201;
using ManipulateCSV;
using BrisaTra;
using SqliteController;
using System.Data.SQLite;
using CsvHelper;
using CsvHelper.Configuration;
using NLog;
using RensaRix.Model.Ver2201.Sql;

namespace RensaRix.Model.Ver2201
{
    public class ConvertCcusWorkingHistoryIntoExcel5FormModel : BaseModel
    {
        /// <summary>
        /// Holds the trimmed report number (field 0) and target term (field 2) of CSV row 2 while
        /// CheckCsvHeader validates them.
        /// </summary>
        private class HeaderData
        {
            public string ReportNo { get; set; }
            public string TargetTerm { get; set; }

            public HeaderData() { }
        }

        /// <summary>
        /// Used in the catch block of ExecuteReadCsvFileConfirm to record any exception before the
        /// generic error code is returned.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        public const int EventShowProgressBarOnSearchTemp = 5000;
        public const int EventShowProgressBarOnCheckData = 5001;
        public const int EventShowProgressBarConvertFile = 5002;

        /// <summary>
        /// Result codes exposed to callers. iErrorOther (9999) is the only one
        /// ExecuteReadCsvFileConfirm returns itself, as the string "9999" when an exception is
        /// caught; its other results are message codes such as "W0301" or an empty string.
        /// </summary>
        public const int SearchTempComplete = 0;
        public const int InfoConfirmedOk = 1;
        public const int ErrorConfirm = 10;
        public const int InfoConvertDone = 2;
        public const int ErrorConvert = 20;
        public const int ErrorFolderPermissionError = 3000;
        public const int iErrorOther = 9999;

        /// <summary>
        /// Filled by CheckCsvData and cleared at the start of each ExecuteReadCsvFileConfirm call.
        /// That method hands out this same list instance through its out parameter, so a later call
        /// clears the list a caller is still holding.
        /// </summary>
        private List<CcusWorkingHistoryCsvData> CcusWorkingHistoryCsvDataList { get; set; }
        /// <summary>
        /// Set only by CheckCsvHeader, and only after row 2 passes every check; it then holds the
        /// trimmed target term text. ExecuteReadCsvFileConfirm does not reset it, so a file
        /// rejected before row 2 passes leaves the previous value in place.
        /// </summary>
        public string WorkingYearMonth { get; set; }
        /// <summary>
        /// Set to true before the CSV records are read. CheckCsvData sets it to false at the first
        /// data row whose company ID differs from the reporter's, and the read loop then returns at
        /// once.
        /// </summary>
        public bool DifferenceCcusCompanyId { get; set; }

        /// <summary>
        /// Shared instance that supplies the temporary directory path used for the copied CSV and
        /// passed to ClearWorkSpace.
        /// </summary>
        private readonly CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        public ConvertCcusWorkingHistoryIntoExcel5FormModel()
        {
            this.CcusWorkingHistoryCsvDataList = new List<CcusWorkingHistoryCsvData>();
            this.WorkingYearMonth = string.Empty;
        }

        /// <summary>
        /// 一時テーブル（TW_WORKER）シートに登録されたデータを取得
        /// </summary>
        public DataTable GetWorkerDt(DbControl dbControl, string kyosaiKeiyakuCode, string kyosaiWorkerCode)
        {
            // Both values are bound as named parameters, so the SQL text from
            // ConvertCcusWorkingHistoryIntoExcel5FormSql must use exactly these placeholder names.
            var paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode)
            };

            var sql = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlSelectWorkerDt();
            var dt = dbControl.QuerySelect(sql, paramList.ToArray());
            return dt;
        }

        /// <summary>
        /// 一時テーブル（TW_INPUT_WORKING_HISTORY、TW_INPUT_STYLE_WORKING_HISTORY）から
        /// convertToExcel5Form()関数の元データとして取得したデータ（ドキュメントNo、立場＝月間_就労履歴書作成数）を取得
        /// </summary>
        public DataTable GetDetailDt(DbControl dbControl)
        {
            // An empty parameter array is passed because this query binds no values.
            var paramList = new List<SQLiteParameter>();
            var sqlWorkingHistory = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlSelectDetailDt();
            var dt = dbControl.QuerySelect(sqlWorkingHistory, paramList.ToArray());
            return dt;
        }

        /// <summary>
        /// 　CSVファイルの項目チェック
        /// </summary>
        /// <param name="stTargetFileFullPath">チェック対象のファイルパス</param>
        public string ExecuteReadCsvFileConfirm(string stTargetFileFullPath, string reporterCcusCompanyId, out List<CcusWorkingHistoryCsvData> ccusWorkingHistoryCsvDataList)
        {
            // An empty string here means the file passed every check; every other exit returns a
            // message code instead.
            string retCheckMessage = string.Empty; //戻り値
            // Declared outside the try block so that the finally block can dispose whichever
            // readers were actually created, even when an early return or an exception occurs.
            StreamReader readerCheck = null;
            CsvReader csvreaderCheck = null;

            try
            {
                //前回の処理で残ってしまっているゴミファイルを消す。
                var tmpDir = _objCurrentCond.TemporaryDirectoryPath;
                // Clears the temporary workspace and the row list before the copy, so leftovers
                // from a previous file cannot mix with this one.
                ClearWorkSpace(_objCurrentCond, true);
                this.CcusWorkingHistoryCsvDataList.Clear();

                //ファイル名取得
                var fileName = Path.GetFileName(stTargetFileFullPath);

                //対象ファイルパス
                var stMovedFileFullPath = Path.Combine(tmpDir, fileName);

                //対象ファイルを一時ディレクトリにコピー
                File.Copy(stTargetFileFullPath, stMovedFileFullPath, true);
                // The text-file check runs on the copy in the temporary directory. A failure
                // returns W0301 together with the just-cleared, empty list.
                CsvManipulator csvManipulator = new CsvManipulator(tmpDir, "shift_jis", false, true);
                if (!csvManipulator.IsTextFile(stMovedFileFullPath))
                {
                    // C# requires the out parameter to be assigned on every return path; each exit
                    // here assigns the same field list.
                    ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                    return "W0301";
                }

                // Reset before any data row is read, so a false value left over from a previous
                // file does not stop this run.
                DifferenceCcusCompanyId = true;
                CsvManipulator checkCsvManipulator = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, "shift_jis", false, true);
                readerCheck = new StreamReader(stMovedFileFullPath, Encoding.GetEncoding("shift_jis"));

                // HasHeaderRecord is false, so the three header rows come back from Read as
                // ordinary records and the switch below checks them by row number.
                csvreaderCheck = new CsvReader(readerCheck, new CsvConfiguration() { Encoding = Encoding.GetEncoding("shift_jis"), HasHeaderRecord = false, QuoteAllFields = true });

                // Keeps the number of the last record read, so the check after the loop can tell
                // whether any data row was reached.
                int row = 0;
                // Becomes true when a data row does not have 90 fields. That ends the reading
                // quietly and keeps the rows already collected.
                bool dataSame = false;
                while (csvreaderCheck.Read())
                {
                    // The switch treats rows 1 to 3 as the fixed header rows and every later row
                    // as data.
                    row = csvreaderCheck.Row;
                    switch (csvreaderCheck.Row)
                    {
                        // Row 1 must have exactly 7 fields whose text matches the expected column
                        // titles in order; otherwise the file is rejected with W0301.
                        case 1:
                            if (csvreaderCheck.CurrentRecord.Length != 7)
                            {
                                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                return "W0301";
                            }
                            if (!CheckCsvHeaderStringHeader(csvreaderCheck.CurrentRecord.ToList()))
                            {
                                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                return "W0301";
                            }

                            break;
                        // Row 2 holds the header values. After the 7-field check, CheckCsvHeader
                        // returns its own code, such as W0229 or W0237, which is passed straight
                        // back to the caller.
                        case 2:
                            if (csvreaderCheck.CurrentRecord.Length != 7)
                            {
                                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                return "W0301";
                            }
                            string headerCheckMessage = CheckCsvHeader(csvreaderCheck.CurrentRecord.ToList());
                            if (!string.IsNullOrEmpty(headerCheckMessage))
                            {
                                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                return headerCheckMessage;
                            }
                            break;

                        // Row 3 must have exactly 90 column titles matching the expected list, or
                        // the file is rejected with W0301.
                        case 3:
                            if (csvreaderCheck.CurrentRecord.Length != 90)
                            {
                                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                return "W0301";
                            }
                            if (!CheckCsvHeaderStringData(csvreaderCheck.CurrentRecord.ToList()))
                            {
                                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                return "W0301";
                            }

                            break;
                        // For rows 4 and later, a record whose field count is not 90 (for example
                        // a trailing record with one field) ends reading without an error. A
                        // 90-field record goes to CheckCsvData instead. When the company IDs
                        // differ, that message is empty, so the caller gets an empty string and
                        // has to read DifferenceCcusCompanyId to tell this case apart from
                        // success.
                        default:
                            if (csvreaderCheck.CurrentRecord.Length != 90)
                            {
                                dataSame = true;
                                // This break only leaves the switch; the dataSame check after the
                                // switch is what leaves the while loop.
                                break;
                            }
                            else
                            {
                                string dataCheckMessage = CheckCsvData(csvreaderCheck.CurrentRecord.ToList(), reporterCcusCompanyId);
                                if (!string.IsNullOrEmpty(dataCheckMessage) || !DifferenceCcusCompanyId)
                                {
                                    ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                                    return dataCheckMessage;
                                }
                            }
                            break;
                    }
                    if (dataSame)
                    {
                        break;
                    }
                }

                // Rejects a file that never reached a data row. An empty file leaves row at 0, and
                // a file with only the three header rows leaves it at 3, so both return W0301.
                if (row < 4)
                {
                    ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                    return "W0301";
                }
                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                return retCheckMessage;
            }
            catch (Exception e)
            {
                NLogger.Error(e);
                ccusWorkingHistoryCsvDataList = this.CcusWorkingHistoryCsvDataList;
                return iErrorOther.ToString(); ;
            }
            finally
            {
                // Disposes the CsvReader before the StreamReader it reads from, the reverse of the
                // order they were created in.
                if (csvreaderCheck != null) csvreaderCheck.Dispose();
                if (readerCheck != null) readerCheck.Dispose();
            }
        }

        /// <summary>
        /// 現場代理人（直用）、現場管理者（常用）データの取得
        /// </summary>
        public DataTable GetCompanyDt(DbControl dbControl, string ccusCompanyId)
        {
            var paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@ccusCompanyId", ccusCompanyId)
            };

            var sql = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlSelectCompanyDt();
            var dt = dbControl.QuerySelect(sql, paramList.ToArray());
            return dt;
        }

        /// <summary>
        /// 一時テーブル（TW_INPUT_WORKING_HISTORY）にデータを登録
        /// </summary>
        public void InsertTempTable(DbControl dbControl, HashMap map, CcusWorkingHistoryCsvData csv)
        {
            // Combines the values from the map with the CSV row's count and day flags into one
            // parameter list for the TW_INPUT_WORKING_HISTORY insert.
            var paramList = GetSqlParametersForInsert(map, csv);
            string sqlInsert = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlInsertTwInputWorkingHistory();
            dbControl.ExecuteQueryOne(sqlInsert, paramList.ToArray());
        }
        /// <summary>
        /// 変換用一時テーブル（TW_WORKING_HISTORY）にデータを登録後に取得
        /// </summary>
        public DataTable GetTempDataForConvert(DbControl dbControl)
        {
            // No values are bound for this select.
            var paramList = new List<SQLiteParameter>();
            var sql = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlSelectDetailDtForConvert();
            var dt = dbControl.QuerySelect(sql, paramList.ToArray());
            return dt;
        }

        /// <summary>
        /// 報告者（ログインユーザー）の事業主情報取得
        /// </summary>
        public DataTable GetReporterCompanyData(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode)
        {
            // Filters the reporter lookup by contract code and branch code.
            var paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode)
            };
            var sql = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlSelectReporterCompanyInfo();
            var dt = dbControl.QuerySelect(sql, paramList.ToArray());
            return dt;
        }
        /// <summary>
        /// 変換用一時テーブル（TW_WORKING_HISTORY）のデータ削除
        /// </summary>
        public void DeleteTempTableForConvert(DbControl dbControl)
        {
            var paramList = new List<SQLiteParameter>();
            // Passes an empty parameter array because the delete binds nothing.
            var sqlDel = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlDeleteTwWorkingHistory();
            dbControl.ExecuteQuery(sqlDel, paramList.ToArray());
        }
        /// <summary>
        /// 変換用一時テーブル（TW_WORKING_HISTORY）にデータを登録
        /// </summary>
        public void InsertTempTableForConvert(DbControl dbControl, HashMap map)
        {
            // Uses the one-argument overload, which binds only the key columns and a fixed monthly
            // input type.
            var paramList = GetSqlParametersForInsert(map);
            string sqlInsert = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlInsertTwWorkingHistory();
            dbControl.ExecuteQuery(sqlInsert, paramList.ToArray());
        }

        /// <summary>
        /// CSV取込画面から変換画面へ渡されるデータ整形
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public Dictionary<string, string> CreateHeaderInfoForRport(HashMap map)
        {
            // ここでresultMapにreportParameterInfoを格納する
            var result = new Dictionary<string, string>();
            // Map keys are read exactly as written, with their mixed case; the Tel entry, for
            // example, reads the lower-case key "tel".
            result.Add("OwnCompanyName", map.Get("OwnCompanyName"));
            result.Add("Address", map.Get("Address"));
            result.Add("Tel", map.Get("tel"));
            // FormatKyosaiKeiyakuCodeWithHyphen reads the string's Length, so this map value and
            // PrimeKyosaiKeiyakuCode must not be null.
            result.Add("OwnKyosaiKeiyakuName", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));
            result.Add("ConstructionName", map.Get("construction_name"));
            result.Add("ConstructionCode", map.Get("construction_code"));
            result.Add("Remarks", string.Empty);
            result.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
            result.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
            // These keys are always added, with empty values, rather than left out of the
            // dictionary.
            result.Add("FirstKyosaiKeiyakuCode", string.Empty);
            result.Add("FirstCompanyName2", string.Empty);
            result.Add("FirstCompanyName", string.Empty);
            result.Add("upper_kyosai_keiyaku_code", string.Empty);

            result.Add("NowYearFormat5", string.Empty);
            result.Add("NowMonthFormat5", string.Empty);
            result.Add("NowDayFormat5", string.Empty);
            result.Add("ReferenceNumberFormat5", string.Empty);

            result.Add("ConsignorAgreement", string.Empty);
            result.Add("cutoff_date", map.Get("cutoff_date"));
            result.Add("year", map.Get("year"));
            result.Add("month", map.Get("month"));
            // The start and end year and month both come from the map's single year and month
            // values, so the period always stays within one month; only StartDay and EndDay can
            // differ.
            result.Add("StartYear", map.Get("year"));
            result.Add("StartMonth", map.Get("month"));
            result.Add("StartDay", map.Get("StartDay"));
            result.Add("EndYear", map.Get("year"));
            result.Add("EndMonth", map.Get("month"));
            result.Add("EndDay", map.Get("EndDay"));
            result.Add("ccus_company_id", map.Get("ccus_company_id"));
            result.Add("site_id", map.Get("site_id"));
            // Flags are stored as the text Boolean.TrueString ("True") because the dictionary
            // holds only strings.
            result.Add("DispConsignorAgreement", Boolean.TrueString);

            result.Add("PrimeCcusCompanyId", map.Get("PrimeCcusCompanyId"));

            result.Add("TemplateFlg", Boolean.TrueString);
            result.Add("ConvertToExcel5Flg", Boolean.TrueString);

            result.Add("ForCompanyConfirmation", string.Empty);

            return result;

        }
        /// <summary>
        /// Deletes from the style table first and then from TW_WORKING_HISTORY, reusing the same
        /// empty parameter list for both statements.
        /// </summary>
        public void DeleteTempTables(DbControl dbControl)
        {
            var paramList = new List<SQLiteParameter>();
            var sqlDelStyle = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlDeleteTwInputStyleWorkingHistory();
            dbControl.ExecuteQuery(sqlDelStyle, paramList.ToArray());
            var sqlDelHistory = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlDeleteTwWorkingHistory();
            dbControl.ExecuteQuery(sqlDelHistory, paramList.ToArray());
        }

        /// <summary>
        /// Binds eleven values from the map for a new worker row. The user name is read from the
        /// upper-case key USER_NAME.
        /// </summary>
        public void InsertTmWorker(DbControl dbControl, HashMap map)
        {
            // パラメータの設定
            var paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@lastName",map.Get("last_name")),
                new SQLiteParameter("@firstName",map.Get("first_name")),
                new SQLiteParameter("@corporateNumber",map.Get("corporate_number")),
                new SQLiteParameter("@stampType",map.Get("stamp_type")),
                new SQLiteParameter("@firstBookDeliveredDate", map.Get("first_book_delivered_date")),
                new SQLiteParameter("@lastUpdatedDateOfBook", map.Get("last_updated_date_of_book")),
                new SQLiteParameter("@numberOfBook",map.Get("number_of_book")),
                new SQLiteParameter("@recordStatus",map.Get("record_status")),
                new SQLiteParameter("@userName", map.Get("USER_NAME")),
            };

            var sql = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlInsertTmWorker();
            dbControl.ExecuteQueryOne(sql, paramList.ToArray());
        }

        /// <summary>
        /// The update binds only the two key codes, the two name parts and the user name; the other
        /// worker columns are not passed.
        /// </summary>
        public void UpdateTmWorker(DbControl dbControl, HashMap map)
        {
            // パラメータの設定
            var paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@lastName",map.Get("last_name")),
                new SQLiteParameter("@firstName",map.Get("first_name")),
                new SQLiteParameter("@userName", map.Get("USER_NAME")),
            };

            var sql = ConvertCcusWorkingHistoryIntoExcel5FormSql.GetSqlUpdateTmWorker();
            dbControl.ExecuteQueryOne(sql, paramList.ToArray());
        }

        /// <summary>
        ///  CSVヘッダー項目（帳票№、帳票名、対象期間、出力日時、出力者ID、出力者名、出力者立場）のチェック
        /// </summary>
        /// <param name="headerStringHeaderlist"></param>
        /// <returns>一致する場合true</returns>
        private bool CheckCsvHeaderStringHeader(List<string> headerStringHeaderlist)
        {
            // SequenceEqual needs the same number of items in the same order, with each string
            // equal. The record is compared as it was read, without trimming, so a title with
            // extra spaces fails.
            List<string> headerStringResultList = new List<string>()
            {
                "帳票№",
                "帳票名",
                "対象期間",
                "出力日時",
                "出力者ID",
                "出力者名",
                "出力者立場"
            };
            return headerStringHeaderlist.SequenceEqual(headerStringResultList);
        }

        /// <summary>
        ///  CSV明細ヘッダー項目のチェック
        /// </summary>
        /// <param name="headerStringDataList"></param>
        /// <returns>一致する場合true</returns>
        private bool CheckCsvHeaderStringData(List<string> headerStringDataList)
        {
            // The 90 titles are 16 item columns, then 4 count columns and 31 day columns (indexes
            // 16 to 50), then the same 4 count titles and 31 day titles again (51 to 85), then 4
            // work-content columns (86 to 89). CheckCsvData reads only the first day block and the
            // count at index 17.
            List<string> headerStringResultList = new List<string>()
            {
                "所属事業者ＩＤ",
                "所属事業者名",
                "所属事業者_技能者の所属事業者と異なる場合",
                "所属事業者_建設業退職金共済制度共済契約者番号",
                "所属事業者_法人・個人区分",
                "技能者ＩＤ",
                "技能者名",
                "技能者名フリガナ",
                "技能者_建設業退職金共済制度被共済者番号",
                "元請事業者_事業者ID",
                "元請事業者_事業者名",
                "現場ID",
                "現場名",
                "工事名・工事内容",
                "工事種類名",
                "有害物の取り扱いの有無",
                "就業履歴数_計上・非計上",
                "就業履歴数_現場登録済（計上）",
                "就業履歴数_現場_登録済_現場未承認（非計上）",
                "就業履歴数_現場未登録_（非計上）",
                "1日",
                "2日",
                "3日",
                "4日",
                "5日",
                "6日",
                "7日",
                "8日",
                "9日",
                "10日",
                "11日",
                "12日",
                "13日",
                "14日",
                "15日",
                "16日",
                "17日",
                "18日",
                "19日",
                "20日",
                "21日",
                "22日",
                "23日",
                "24日",
                "25日",
                "26日",
                "27日",
                "28日",
                "29日",
                "30日",
                "31日",
                "就業履歴数_計上・非計上",
                "就業履歴数_現場登録済（計上）",
                "就業履歴数_現場_登録済_現場未承認（非計上）",
                "就業履歴数_現場未登録_（非計上）",
                "1日",
                "2日",
                "3日",
                "4日",
                "5日",
                "6日",
                "7日",
                "8日",
                "9日",
                "10日",
                "11日",
                "12日",
                "13日",
                "14日",
                "15日",
                "16日",
                "17日",
                "18日",
                "19日",
                "20日",
                "21日",
                "22日",
                "23日",
                "24日",
                "25日",
                "26日",
                "27日",
                "28日",
                "29日",
                "30日",
                "31日",
                "就業内容_職種",
                "就業内容_立場",
                "就業内容_作業内容",
                "就業内容_有害物質の取り扱い、有害業務への従事有無"
            };
            return headerStringDataList.SequenceEqual(headerStringResultList);
        }
        /// <summary>
        /// CSV帳票№、対象期間のチェック
        /// </summary>
        /// <param name="dataList"></param>
        private string CheckCsvHeader(List<string> dataList)
        {
            // Fields 0 and 2 of row 2 are the report number and target term; the other five fields
            // are not checked.
            HeaderData headerData = new HeaderData()
            {
                //帳票№
                ReportNo = dataList[0].Trim(),

                //対象期間
                TargetTerm = dataList[2].Trim(),
            };
            // The report number must be exactly "2-4" after trimming; "2-04", for example, returns
            // W0229.
            if(headerData.ReportNo != "2-4")
            {
                return "W0229";
            }
            if (string.IsNullOrEmpty(headerData.TargetTerm.Trim()))
            {
                return "W0230";
            }
            // The pattern is anchored only at the start. It needs four digits, a hyphen and a
            // month from 01 to 12, so "1234-05" passes, "1234-13" returns W0237, and longer text
            // that begins correctly also passes.
            if (!Regex.IsMatch(headerData.TargetTerm, "^[0-9]{4}-(0[1-9]|1[0-2])"))
            {
                return "W0237";
            }
            // Builds a yyyyMMdd string for the first day of the target month by removing every
            // hyphen and appending "01", so "1234-05" becomes "12340501"; .Value then reads the
            // parsed DateTime.
            var targetDate = BrisaTra.Util.FormatDateTimeFromString(headerData.TargetTerm.Replace("-","")+"01");
            // Both sides are six-digit yyyyMM strings, so comparing them as text orders them the
            // same way as the months. Only a month after the current month returns W0194; the
            // current month itself is accepted.
            if (targetDate.Value.ToString("yyyyMM").CompareTo(DateTime.Now.ToString("yyyyMM")) > 0)
            {
                return "W0194";
            }
            // Stores the trimmed term text as it appeared in the CSV, not the parsed date.
            WorkingYearMonth = headerData.TargetTerm;
            return string.Empty;
        }

        /// <summary>
        /// CSV明細データのチェック
        /// </summary>
        /// <param name="dataList"></param>
        private string CheckCsvData(List<string> dataList, string reporterCcusCompanyId)
        {
            // The reporter's ID is compared with the trimmed first field using an exact,
            // case-sensitive match, and reporterCcusCompanyId must not be null. A mismatching row
            // is not added to the list.
            if (!reporterCcusCompanyId.Equals(dataList[0].Trim()))
            {
                DifferenceCcusCompanyId = false;
                return string.Empty;
            }
            // Copies only the listed columns. Indexes 2, 4, 13 to 16, 18 to 19 and 51 to 89 are
            // read neither here nor anywhere else in this class.
            var csvData = new CcusWorkingHistoryCsvData
            {
                //所属事業者ＩＤ
                AffiliationCompanyId = dataList[0].Trim(),

                //所属事業者名
                AffiliationCompanyName = dataList[1].Trim(),

                //所属事業者_建設業退職金共済制度共済契約者番号
                AffiliationCompanyKentaikyoKyosaiWorkerCode = dataList[3].Trim(),

                //技能者ＩＤ
                TechnicianId = dataList[5].Trim(),

                //技能者名
                TechnicianName = dataList[6].Trim(),

                //技能者名フリガナ
                TechnicianNameKana = dataList[7].Trim(),

                //技能者_建設業退職金共済制度被共済者番号
                TechnicianKentaikyoKyosaiWorkerCode = dataList[8].Trim(),

                //元請事業者_事業者ID
                PrimeContractorCompanyCompanyId = dataList[9].Trim(),

                //元請事業者_事業者名
                PrimeContractorCompanyCompanyName = dataList[10].Trim(),

                //現場ID
                SiteId = dataList[11].Trim(),

                //現場名
                SiteName = dataList[12].Trim(),

                //就業履歴数_現場登録済（計上）
                WorkingHistoryCountFieldRegistered = dataList[17].Trim(),

                Date_01 = dataList[20].Trim(),
                Date_02 = dataList[21].Trim(),
                Date_03 = dataList[22].Trim(),
                Date_04 = dataList[23].Trim(),
                Date_05 = dataList[24].Trim(),
                Date_06 = dataList[25].Trim(),
                Date_07 = dataList[26].Trim(),
                Date_08 = dataList[27].Trim(),
                Date_09 = dataList[28].Trim(),
                Date_10 = dataList[29].Trim(),
                Date_11 = dataList[30].Trim(),
                Date_12 = dataList[31].Trim(),
                Date_13 = dataList[32].Trim(),
                Date_14 = dataList[33].Trim(),
                Date_15 = dataList[34].Trim(),
                Date_16 = dataList[35].Trim(),
                Date_17 = dataList[36].Trim(),
                Date_18 = dataList[37].Trim(),
                Date_19 = dataList[38].Trim(),
                Date_20 = dataList[39].Trim(),
                Date_21 = dataList[40].Trim(),
                Date_22 = dataList[41].Trim(),
                Date_23 = dataList[42].Trim(),
                Date_24 = dataList[43].Trim(),
                Date_25 = dataList[44].Trim(),
                Date_26 = dataList[45].Trim(),
                Date_27 = dataList[46].Trim(),
                Date_28 = dataList[47].Trim(),
                Date_29 = dataList[48].Trim(),
                Date_30 = dataList[49].Trim(),
                Date_31 = dataList[50].Trim(),
            };

            // Rows are appended in file order, and that is the order in which callers see them.
            CcusWorkingHistoryCsvDataList.Add(csvData);
            return string.Empty;
        }
        private List<SQLiteParameter> GetSqlParametersForInsert(HashMap map, CcusWorkingHistoryCsvData csv)
        {
            // Each day flag is "1" when the trimmed cell has any text and "0" when it is empty. A
            // cell containing only spaces is emptied by the Trim in CheckCsvData, so it also gives
            // "0". The summary count is passed through as raw text, and the branch code is read
            // from the map's ccus_company_id key. The first, upper and own contract and branch
            // codes default to empty strings, and the three row counts default to "0".
            var paramList = new List<SQLiteParameter>
            {
                // 契約者コード
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                // 契約者名
                new SQLiteParameter("@kyosaiKeiyakuName",map.Get("kyosai_keiyaku_name")),
                // 工事コード
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                // 工事名
                new SQLiteParameter("@constructionName", map.Get("construction_name")),
                // 事業主コード
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                // 事業主名
                new SQLiteParameter("@ownKyosaiKeiyakuName", map.Get("own_kyosai_keiyaku_name")),
                new SQLiteParameter("@displayRowNumber", map.Get("display_row_number")),
                new SQLiteParameter("@rowType", map.Get("row_type")),
                // 締年月_締め処理をした日
                new SQLiteParameter("@cutoffDate", map.Get("working_year_month_cutoff_date")),
                // 共済労働者コード
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                // 姓
                new SQLiteParameter("@lastName", map.Get("last_name")),
                // 名
                new SQLiteParameter("@firstName", map.Get("first_name")),
                // 技能者ID
                new SQLiteParameter("@technicianId", map.Get("technician_id")),
                new SQLiteParameter("@summarystamps", csv.WorkingHistoryCountFieldRegistered),
                // 就労日の判定はCSVのデータ有無で行う
                new SQLiteParameter("@date01stamps", (string.IsNullOrEmpty(csv.Date_01) ? "0" : "1")),
                new SQLiteParameter("@date02stamps", (string.IsNullOrEmpty(csv.Date_02) ? "0" : "1")),
                new SQLiteParameter("@date03stamps", (string.IsNullOrEmpty(csv.Date_03) ? "0" : "1")),
                new SQLiteParameter("@date04stamps", (string.IsNullOrEmpty(csv.Date_04) ? "0" : "1")),
                new SQLiteParameter("@date05stamps", (string.IsNullOrEmpty(csv.Date_05) ? "0" : "1")),
                new SQLiteParameter("@date06stamps", (string.IsNullOrEmpty(csv.Date_06) ? "0" : "1")),
                new SQLiteParameter("@date07stamps", (string.IsNullOrEmpty(csv.Date_07) ? "0" : "1")),
                new SQLiteParameter("@date08stamps", (string.IsNullOrEmpty(csv.Date_08) ? "0" : "1")),
                new SQLiteParameter("@date09stamps", (string.IsNullOrEmpty(csv.Date_09) ? "0" : "1")),
                new SQLiteParameter("@date10stamps", (string.IsNullOrEmpty(csv.Date_10) ? "0" : "1")),
                new SQLiteParameter("@date11stamps", (string.IsNullOrEmpty(csv.Date_11) ? "0" : "1")),
                new SQLiteParameter("@date12stamps", (string.IsNullOrEmpty(csv.Date_12) ? "0" : "1")),
                new SQLiteParameter("@date13stamps", (string.IsNullOrEmpty(csv.Date_13) ? "0" : "1")),
                new SQLiteParameter("@date14stamps", (string.IsNullOrEmpty(csv.Date_14) ? "0" : "1")),
                new SQLiteParameter("@date15stamps", (string.IsNullOrEmpty(csv.Date_15) ? "0" : "1")),
                new SQLiteParameter("@date16stamps", (string.IsNullOrEmpty(csv.Date_16) ? "0" : "1")),
                new SQLiteParameter("@date17stamps", (string.IsNullOrEmpty(csv.Date_17) ? "0" : "1")),
                new SQLiteParameter("@date18stamps", (string.IsNullOrEmpty(csv.Date_18) ? "0" : "1")),
                new SQLiteParameter("@date19stamps", (string.IsNullOrEmpty(csv.Date_19) ? "0" : "1")),
                new SQLiteParameter("@date20stamps", (string.IsNullOrEmpty(csv.Date_20) ? "0" : "1")),
                new SQLiteParameter("@date21stamps", (string.IsNullOrEmpty(csv.Date_21) ? "0" : "1")),
                new SQLiteParameter("@date22stamps", (string.IsNullOrEmpty(csv.Date_22) ? "0" : "1")),
                new SQLiteParameter("@date23stamps", (string.IsNullOrEmpty(csv.Date_23) ? "0" : "1")),
                new SQLiteParameter("@date24stamps", (string.IsNullOrEmpty(csv.Date_24) ? "0" : "1")),
                new SQLiteParameter("@date25stamps", (string.IsNullOrEmpty(csv.Date_25) ? "0" : "1")),
                new SQLiteParameter("@date26stamps", (string.IsNullOrEmpty(csv.Date_26) ? "0" : "1")),
                new SQLiteParameter("@date27stamps", (string.IsNullOrEmpty(csv.Date_27) ? "0" : "1")),
                new SQLiteParameter("@date28stamps", (string.IsNullOrEmpty(csv.Date_28) ? "0" : "1")),
                new SQLiteParameter("@date29stamps", (string.IsNullOrEmpty(csv.Date_29) ? "0" : "1")),
                new SQLiteParameter("@date30stamps", (string.IsNullOrEmpty(csv.Date_30) ? "0" : "1")),
                new SQLiteParameter("@date31stamps", (string.IsNullOrEmpty(csv.Date_31) ? "0" : "1")),

                new SQLiteParameter("@branchCode", map.Get("ccus_company_id")),

                // DEFAULT値設定
                // 初めての契約者コード
                new SQLiteParameter("@firstKyosaiKeiyakuCode", string.Empty),
                // 初めての支店コード
                new SQLiteParameter("@firstBranchCode", string.Empty),
                // 上位契約者コード
                new SQLiteParameter("@upperKyosaiKeiyakuCode", string.Empty),
                // 上位支店コード
                new SQLiteParameter("@upperBranchCode", string.Empty),
                // 事業主の支店コード
                new SQLiteParameter("@ownBranchCode", string.Empty),
                // 月間行数
                new SQLiteParameter("@rowNumberMonthly", "0"),
                // 行数1
                new SQLiteParameter("@rowNumber1", "0"),
                // 行数2
                new SQLiteParameter("@rowNumber2", "0"),
            };

            return paramList;
        }

        private List<SQLiteParameter> GetSqlParametersForInsert(HashMap map)
        {
            // Binds only the key columns plus a fixed input type of "2", which the existing
            // comment marks as the monthly form.
            var paramList = new List<SQLiteParameter>
            {
                // 契約者コード
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                // 工事コード
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                // 共済労働者コード
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                // 履歴書様式_月間
                new SQLiteParameter("@inputTypeMonthly", "2")
            };

            return paramList;
        }

        /// <summary>
        /// Inserts a hyphen after the first two characters, or after the first three when the code
        /// begins with "100". For example, "1234567" becomes "12-34567" and "1001234" becomes
        /// "100-1234". A code shorter than 7 characters is returned unchanged, and a null code
        /// throws when Length is read.
        /// </summary>
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            int insert = 2;
            if(kyosaiKeiyakuCode.Length < 7)
            {
                return kyosaiKeiyakuCode;
            } else if (kyosaiKeiyakuCode.Substring(0, 3).Equals("100"))
            {
                insert = 3;
            }
            return kyosaiKeiyakuCode.Substring(0, insert) + "-" + kyosaiKeiyakuCode.Substring(insert);
        }
    }
}
