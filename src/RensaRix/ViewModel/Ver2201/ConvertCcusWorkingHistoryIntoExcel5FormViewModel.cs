/*
 * Converts a CCUS working-history CSV into Excel form-5 workbooks in three background steps that
 * the screen runs in turn. ReadCsvFileConfirmAndInsertTemp checks the file against the reporting
 * company's CCUS company ID and loads each record into a temporary table. SearchTemp reads that
 * table back, adds display, sort and convertibility columns, and stores the result in
 * DtTempDetail. ExecuteConvert takes the convertible rows of DtTempDetail, registers or updates
 * their workers, and writes one workbook per prime contractor and site into the temporary
 * directory; MoveOutputFile then moves those workbooks to the chosen folder. Every step opens and
 * closes the shared CurrentCondition.CurrentDbControl itself and reports through EventDelegation
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2201;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// CCUS就業履歴一覧ファイル変換(Excel5号)画面のViewModel
    /// </summary>
    public class ConvertCcusWorkingHistoryIntoExcel5FormViewModel : BaseViewModel
    {
        #region フィールド

        /// <summary>
        /// The model keeps state between calls: WorkingYearMonth and DifferenceCcusCompanyId are
        /// read from it after ExecuteReadCsvFileConfirm has run.
        /// </summary>
        private readonly ConvertCcusWorkingHistoryIntoExcel5FormModel _model = new ConvertCcusWorkingHistoryIntoExcel5FormModel();

        /// <summary>
        /// Shared by all three background steps; starting a new step overwrites the reference
        /// without waiting for a running one.
        /// </summary>
        private Thread _thread;

        #endregion

        #region プロパティ

        /// <summary>
        /// 一時テーブルの明細(変換可否付き)
        /// </summary>
        public DataTable DtTempDetail { get; set; }

        /// <summary>
        /// 対象年月(yyyy-MM)
        /// </summary>
        public string WorkingYearMonth { get; set; }

        /// <summary>
        /// 所属事業者IDが報告元と一致し、変換できるか
        /// </summary>
        public bool CanConvert { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 取り込みディレクトリを記憶する
        /// </summary>
        /// <param name="inputDirPath">CSVを置いているディレクトリ</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            // The folder is stored and saved as given; a path that does not exist is saved too.
            CurrentCondition.InputDirPath = inputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 出力先フォルダに書き込めるか
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            return Util.CanWriteFile(folderPath);
        }

        /// <summary>
        /// CSVを確認して一時テーブルに登録する（バックグラウンド）
        /// </summary>
        /// <param name="filePath">CSVファイルのパス</param>
        public void EventReadCSVFileConfirmAndInsertTemp(string filePath)
        {
            // The lambda captures filePath, so the worker reads the value passed to this call.
            _thread = new Thread(() => ReadCsvFileConfirmAndInsertTemp(filePath));
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// 一時テーブルから一覧を取り出す（バックグラウンド）
        /// </summary>
        public void EventSearchTemp()
        {
            _thread = new Thread(SearchTemp);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Excel5号様式に変換する（バックグラウンド）
        /// </summary>
        public void EventExecuteConvert()
        {
            // Depends on DtTempDetail and WorkingYearMonth from the earlier read and search; the
            // CSV is not read again.
            _thread = new Thread(ExecuteConvert);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// 一時フォルダに作ったExcel5号様式を出力先フォルダに移す
        /// </summary>
        /// <param name="outputFolderPath">出力先フォルダ</param>
        public void MoveOutputFile(string outputFolderPath)
        {
            // Searches the temporary directory and all its subfolders for .xlsx files whose names
            // start with the form-5 prefix, compared ordinally; other files there are left alone.
            foreach (var file in Directory.GetFiles(CurrentCondition.TemporaryDirectoryPath, "*.xlsx", SearchOption.AllDirectories)
                .Where(x => Path.GetFileName(x).StartsWith("Excel5号様式_", StringComparison.Ordinal)))
            {
                var destination = Path.Combine(outputFolderPath, Path.GetFileName(file));
                // File.Delete does nothing when the target is absent, and removing an existing
                // target first lets File.Move succeed, since the two-argument Move does not
                // overwrite. If two subfolders hold the same name, the one moved last remains.
                File.Delete(destination);
                File.Move(file, destination);
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// CSVを確認し、明細を一時テーブル(TW_INPUT_STYLE_WORKING_HISTORY)に登録する
        /// </summary>
        private void ReadCsvFileConfirmAndInsertTemp(string filePath)
        {
            EventDelegation(DelegateCode.OpenWaitDialogCheckFile);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // The reporter's CCUS company ID is looked up here because the connection is
                // already open; the parsed CSV records come back through csvList.
                var messageId = _model.ExecuteReadCsvFileConfirm(filePath, GetReporterCcusCompanyId(), out List<CcusWorkingHistoryCsvData> csvList);
                // iErrorOther as a string marks an unexpected failure and must be tested before
                // the general message-ID test.
                if (messageId == ConvertCcusWorkingHistoryIntoExcel5FormModel.iErrorOther.ToString())
                {
                    EventDelegation((int)DelegateNumber.KnDialogDisplay);
                    return;
                }
                if (!string.IsNullOrEmpty(messageId))
                {
                    EventDelegation((int)DelegateNumber.ShowOutputMessage, messageId);
                    return;
                }
                WorkingYearMonth = _model.WorkingYearMonth;

                // 報告元と異なる所属事業者の行があれば変換しない
                CanConvert = _model.DifferenceCcusCompanyId;
                // When conversion is refused, the grid gets an empty table and the temp tables are
                // left untouched, so rows from an earlier file stay in the database.
                if (!CanConvert)
                {
                    DtTempDetail = new DataTable();
                    EventDelegation((int)DelegateNumber.ShowDataGrid);
                    return;
                }
                // Checked after the company test, so an empty file from a mismatched company still
                // shows the empty grid rather than W0144.
                if (csvList.Count == 0)
                {
                    EventDelegation((int)DelegateNumber.ShowOutputMessage, "W0144");
                    return;
                }

                // The delete and all inserts share one transaction; any failure rolls back to the
                // previous temp contents.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                _model.DeleteTempTables(CurrentCondition.CurrentDbControl);
                var displayRowNumber = 0;
                foreach (var csv in csvList)
                {
                    // Looks up the prime contractor by CCUS company ID once per record; an unknown
                    // ID stores an empty kyosai_keiyaku_code instead of failing.
                    var dtPrime = _model.GetCompanyDt(CurrentCondition.CurrentDbControl, csv.PrimeContractorCompanyCompanyId);
                    var names = SplitNameKana(csv.TechnicianNameKana);
                    var map = new HashMap();
                    map.Put("kyosai_keiyaku_code", 0 < dtPrime.Rows.Count ? dtPrime.Rows[0]["kyosai_keiyaku_code"].ToString() : string.Empty);
                    map.Put("kyosai_keiyaku_name", csv.PrimeContractorCompanyCompanyName);
                    map.Put("ccus_company_id", csv.PrimeContractorCompanyCompanyId);
                    map.Put("construction_code", csv.SiteId);
                    map.Put("construction_name", csv.SiteName);
                    map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
                    // The pre-increment numbers rows from 1 in CSV order.
                    map.Put("display_row_number", (++displayRowNumber).ToString());
                    map.Put("row_type", "N");
                    // yyyy-MM becomes yyyyMM, so 2022-04 is stored as 202204.
                    map.Put("working_year_month_cutoff_date", WorkingYearMonth.Replace("-", string.Empty));
                    // Hyphens are removed so the stored worker code can meet the 9- or 10-digit
                    // rule that GetConvertPossibility applies later.
                    map.Put("kyosai_worker_code", csv.TechnicianKentaikyoKyosaiWorkerCode.Replace("-", string.Empty));
                    map.Put("last_name", names[0]);
                    map.Put("first_name", names[1]);
                    map.Put("technician_id", csv.TechnicianId);
                    _model.InsertTempTable(CurrentCondition.CurrentDbControl, map, csv);
                }
                CurrentCondition.CurrentDbControl.CommitTransaction();

                // 一時テーブルの検索へ
                EventDelegation((int)DelegateNumber.SearchTemp);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation((int)DelegateNumber.KnDialogDisplay);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 一時テーブルの明細を取り出し、被共済者番号の表示列と変換可否を付ける
        /// </summary>
        private void SearchTemp()
        {
            EventDelegation(DelegateCode.OpenWaitDialogSearch);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                var dt = _model.GetDetailDt(CurrentCondition.CurrentDbControl);
                // Three string columns are added to the table read from the database: the
                // convertibility text, the hyphenated worker code for display, and a zero-padded
                // code for sorting.
                dt.Columns.Add("ConvertPossibility");
                dt.Columns.Add("KyosaiWorkerCodeDisplay");
                dt.Columns.Add("KyosaiWorkerCodeSort");
                foreach (DataRow row in dt.Rows)
                {
                    var kyosaiWorkerCode = row["kyosai_worker_code"].ToString();
                    row["KyosaiWorkerCodeDisplay"] = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(kyosaiWorkerCode);
                    // Padding to 10 characters makes text order match numeric order: 123456789
                    // becomes 0123456789 and sorts before 1000000000.
                    row["KyosaiWorkerCodeSort"] = kyosaiWorkerCode.PadLeft(10, '0');
                    // Each row triggers a worker lookup on the open connection, so the connection
                    // must stay open through this loop.
                    row["ConvertPossibility"] = GetConvertPossibility(row);
                }
                DtTempDetail = dt;
                EventDelegation((int)DelegateNumber.ShowDataGrid);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                EventDelegation((int)DelegateNumber.KnDialogDisplay);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 変換可否(先頭2文字が判定：5．6．は手入力対応、7．は変換不可)
        /// </summary>
        private string GetConvertPossibility(DataRow row)
        {
            var kyosaiWorkerCode = row["kyosai_worker_code"].ToString();
            // The checks run in order and the first failure decides: a technician ID that is not
            // exactly 14 digits gives 7 even if the worker code is also bad.
            if (!Regex.IsMatch(row["technician_id"].ToString(), "^[0-9]{14}$"))
            {
                return "7．技能者IDが不正です";
            }
            // Only a non-empty code reaches the format check, so an empty code always gives 5
            // rather than 6.
            if (string.IsNullOrEmpty(kyosaiWorkerCode))
            {
                return "5．被共済者番号がありません（手入力してください）";
            }
            // Because hyphens were removed on insert, a CSV value of 12-3456789 is stored as
            // 123456789 and passes this check.
            if (!Regex.IsMatch(kyosaiWorkerCode, "^[0-9]{9,10}$"))
            {
                return "6．被共済者番号が不正です（手入力してください）";
            }
            // A valid code is split by whether the worker already exists under the reporting
            // company: 1 means already registered, and 2 means ExecuteConvert will insert the
            // worker.
            var dtWorker = _model.GetWorkerDt(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, kyosaiWorkerCode);
            return 0 < dtWorker.Rows.Count ? "1．変換できます" : "2．変換できます（被共済者を登録します）";
        }

        /// <summary>
        /// 変換可能な行の被共済者を登録し、現場ごとにExcel5号様式を一時フォルダに作る
        /// </summary>
        private void ExecuteConvert()
        {
            EventDelegation(DelegateCode.OpenWaitDialogConvertExecuting);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // Rows[0] requires the reporting company's record to exist; without it the index
                // throws and the step ends as KnDialogDisplay.
                var dtReporter = _model.GetReporterCompanyData(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
                var reporter = dtReporter.Rows[0];
                // Keeps every row whose two-character prefix, including the full-width period, is
                // not 5, 6 or 7, which in practice means rows starting with 1 or 2.
                var targetRows = DtTempDetail.AsEnumerable().Where(x => !new[] { "5．", "6．", "7．" }.Contains(x["ConvertPossibility"].ToString().Substring(0, 2))).ToList();
                // WorkingYearMonth must be yyyy-MM: 2022-04 gives year 2022 and month 04.
                var year = WorkingYearMonth.Substring(0, 4);
                var month = WorkingYearMonth.Substring(5, 2);

                // 現場(元請事業者ID・現場ID)ごとに1ファイル
                foreach (var site in targetRows.GroupBy(x => new { CcusCompanyId = x["ccus_company_id"].ToString(), SiteId = x["site_id"].ToString() }))
                {
                    // Each site has its own transaction, so worker changes and temp rows of
                    // finished sites stay committed if a later site fails.
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    // The convert temp table is cleared per site, so it holds only this site's
                    // workers when the workbook is exported.
                    _model.DeleteTempTableForConvert(CurrentCondition.CurrentDbControl);
                    foreach (var row in site)
                    {
                        var names = SplitNameKana(row["worker_name_kana"].ToString());
                        var worker = new HashMap();
                        worker.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                        worker.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
                        worker.Put("last_name", names[0]);
                        worker.Put("first_name", names[1]);
                        worker.Put("USER_NAME", CurrentCondition.UserName);
                        // An existing worker only has its name updated; a new worker is inserted
                        // with empty book fields and record_status Y.
                        if (0 < _model.GetWorkerDt(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, row["kyosai_worker_code"].ToString()).Rows.Count)
                        {
                            _model.UpdateTmWorker(CurrentCondition.CurrentDbControl, worker);
                        }
                        else
                        {
                            worker.Put("corporate_number", string.Empty);
                            worker.Put("stamp_type", string.Empty);
                            worker.Put("first_book_delivered_date", string.Empty);
                            worker.Put("last_updated_date_of_book", string.Empty);
                            worker.Put("number_of_book", string.Empty);
                            worker.Put("record_status", "Y");
                            _model.InsertTmWorker(CurrentCondition.CurrentDbControl, worker);
                        }

                        var history = new HashMap();
                        history.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                        // The history row uses the CCUS company ID as branch_code and the site ID
                        // as construction_code, matching the grouping key.
                        history.Put("branch_code", site.Key.CcusCompanyId);
                        history.Put("construction_code", site.Key.SiteId);
                        history.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
                        _model.InsertTempTableForConvert(CurrentCondition.CurrentDbControl, history);
                    }
                    // Committed before the workbook is built, so a failed export leaves this
                    // site's worker changes in place.
                    CurrentCondition.CurrentDbControl.CommitTransaction();

                    // The site name and prime contractor for the header come from the first row of
                    // the group.
                    var first = site.First();
                    var header = new HashMap();
                    header.Put("OwnCompanyName", reporter["kyosai_keiyaku_name"].ToString());
                    // The three address parts are joined with no separator.
                    header.Put("Address", $"{reporter["address_1"]}{reporter["address_2"]}{reporter["address_3"]}");
                    header.Put("tel", reporter["tel"].ToString());
                    header.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    header.Put("construction_name", first["site_name"].ToString());
                    header.Put("construction_code", site.Key.SiteId);
                    header.Put("PrimeKyosaiKeiyakuCode", first["kyosai_keiyaku_code"].ToString());
                    header.Put("PrimeCompanyName", first["kyosai_keiyaku_name"].ToString());
                    header.Put("cutoff_date", reporter["cutoff_date"].ToString());
                    header.Put("year", year);
                    header.Put("month", month);
                    header.Put("StartDay", "1");
                    // EndDay is the length of the month, so 2024-02 gives 29.
                    header.Put("EndDay", DateTime.DaysInMonth(int.Parse(year), int.Parse(month)).ToString());
                    header.Put("ccus_company_id", GetReporterCcusCompanyId());
                    header.Put("site_id", site.Key.SiteId);
                    header.Put("PrimeCcusCompanyId", site.Key.CcusCompanyId);

                    // Writes into the temporary directory, where MoveOutputFile later looks for
                    // the workbooks.
                    var output = new OutputDesignatedFileFormModel(CurrentCondition.TemporaryDirectoryPath, string.Empty);
                    var result = output.ExportForExcelFile(CurrentCondition.CurrentDbControl, _model.CreateHeaderInfoForRport(header),
                        (int)OutputKind.Excel, (int)FormType.Form5ForInput);
                    // A positive result stops all remaining sites; workbooks already made stay in
                    // the temporary directory.
                    if (0 < result)
                    {
                        NLogger.Error("Excel5号様式の出力に失敗しました。 result = " + result);
                        EventDelegation((int)DelegateNumber.KnDialogDisplay);
                        return;
                    }
                }

                // 操作履歴の記録と出力先の選択へ
                EventDelegation((int)DelegateNumber.AddOperationReportLog);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                // Undoes the open site transaction when a site fails part-way; sites committed
                // earlier are not undone.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation((int)DelegateNumber.KnDialogDisplay);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// カナ氏名を半角・全角の空白でセイとメイに分ける
        /// </summary>
        private static string[] SplitNameKana(string nameKana)
        {
            var names = Regex.Split(nameKana, "[ 　]+");
            // Any parts after the first are rejoined with single half-width spaces, so the result
            // always has exactly two elements.
            return new[] { names[0], string.Join(" ", names.Skip(1)) };
        }

        /// <summary>
        /// 報告元のCCUS事業者ID(DBを開いた状態で呼ぶ)
        /// </summary>
        private string GetReporterCcusCompanyId()
        {
            var company = new HashMap();
            company.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            company.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
            var dt = _model.GetCcusCompanyId(CurrentCondition.CurrentDbControl, company);
            // Looks up by the reporting company's contract code and branch code; no matching row
            // gives an empty string.
            return 0 < dt.Rows.Count ? dt.Rows[0]["ccus_company_id"].ToString() : string.Empty;
        }

        #endregion
    }
}
