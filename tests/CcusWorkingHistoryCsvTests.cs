/*
 * Tests that drive the CCUS working-history CSV export and import view models, the prime
 * contractor's CCUS bulk import, and the site-ID check for a construction stored under an
 * unregistered prime. Each test builds a fresh environment through the BaseViewModelTests or
 * BulkImportTests helpers and seeds the SQLite files with raw SQL. It then calls the view-model
 * methods in the order the screen does and checks the notification numbers raised, the written
 * CSV, or the rows left in the databases. Run waits for background work by pumping WinForms
 * messages until a terminal notification arrives, and Select flattens query results into strings
 * for compact assertions.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Model.Ver2010;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using RensaRix.ViewModel.Ver2201;
using RensaRix.ViewModel.Ver2207;
using Xunit;

namespace Tests
{
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class CcusWorkingHistoryCsvTests
    {
        private const string Code = "00000000000000000001";

        /// <summary>
        /// 画面と同じくスレッドを起動し、待つ通知番号のどれかが来るまで画面のメッセージを回す。それまでの通知番号を返す
        /// </summary>
        private static List<int> Run(BaseViewModel vm, System.Action start, params int[] expected)
        {
            // The handler can fire on the worker thread, so the list is only touched under its own
            // lock.
            var numbers = new List<int>();
            var done = new ManualResetEvent(false);
            // Records every notification, and releases the wait as soon as any of the expected
            // terminal numbers arrives, whether it means success or failure.
            BaseViewModel.MyEventHandler handler = e => { lock (numbers) numbers.Add(e.DelegateNumber); if (expected.Contains(e.DelegateNumber)) done.Set(); };
            // Subscribing before start() ensures a notification raised immediately by the thread
            // is not missed.
            vm.DelegatedEvent += handler;
            start();
            // Waits at most 1200 × 50 ms, about 60 seconds; on timeout the numbers seen so far are
            // returned and the caller's Contains assertion fails instead of hanging.
            for (int i = 0; i < 1200 && !done.WaitOne(50); i++)
            {
                // Pumps queued window messages so work the thread marshals back to the UI thread
                // can run while the test thread waits.
                Application.DoEvents();
            }
            // Unsubscribing matters because several Run calls reuse the same view model, and
            // leftover handlers would keep collecting into old lists.
            vm.DelegatedEvent -= handler;
            // Returns a copy taken under the lock, so late events cannot change the list the
            // caller asserts on.
            lock (numbers) return new List<int>(numbers);
        }

        /// <summary>
        /// Opens and closes the current database around one query, so callers need no connection
        /// state of their own.
        /// </summary>
        private static string[] Select(RensaRix.Common.CurrentCondition c, string sql)
        {
            c.CurrentDbControl.OpenDb();
            DataTable table = c.CurrentDbControl.QuerySelect(sql);
            c.CurrentDbControl.CloseDb();
            // Each row becomes its values joined by single spaces, e.g. seq_no 1 and code
            // 030000009 give "1 030000009".
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// 報告会社（元請 0011111 か一次下請 0022222、事業者IDは 1000000000000 + 3桁目）が元請の工事（現場ID 30000000000001、月末締め）を選ぶ。施工体系は報告会社の行
        /// </summary>
        private static RensaRix.Common.CurrentCondition NewSite(BaseViewModel vm, string own, string ownBranch, string ownName)
        {
            // Each call gets a fresh environment, so tests share no database files.
            var c = BaseViewModelTests.NewEnvironment();
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            BaseViewModelTests.AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            // The prime is always added first; the reporting company is only added when it
            // differs, to avoid a second row for the same key.
            if (own != "0011111")
            {
                BaseViewModelTests.AddCompany(c, own, ownBranch, ownName, ownName, "自社の工事");
            }
            // Derives each company's CCUS ID from the third character of its code: 0011111 gives
            // 10000000000001 and 0022222 gives 10000000000002, the IDs the CSV assertions expect.
            BaseViewModelTests.Execute(c.IndexDbFilePath, "UPDATE tm_company SET ccus_company_id = '1000000000000' || substr(kyosai_keiyaku_code, 3, 1)");
            // The construction row lives in the reporting company's 2026 database but keeps the
            // prime's key, with cutoff '99' (month end), so the monthly cutoff date comes out as
            // 20261130.
            BaseViewModelTests.Execute(Path.Combine(c.CompaniesDirectoryPath, "2026", own + "_" + ownBranch + ".sqlite3"), "INSERT OR REPLACE INTO tm_construction (kyosai_keiyaku_code, branch_code, construction_code, kyosai_keiyaku_name, construction_name, record_status, site_id, construction_starting_date, construction_completion_date, cutoff_date, report_type, electronic_application_status, jv_status) VALUES ('0011111', '001', @p0, '元請建設', '本社ビル新築', 'Y', '30000000000001', '2026/04/01', '2027/03/31', '99', '1', 'Y', '0')", Code);
            // The construction database file must exist before the connection is switched to it
            // and rows are inserted into its tables.
            Assert.True(vm.CreateConstructionDbFile(own, ownBranch, "0011111", "001", Code));
            c.RegisteredCompanyKyosaiKeiyakuCode = own;
            c.RegisteredCompanyBranchCode = ownBranch;
            // The company connection has to be set before the construction connection, and both
            // before ConstructionDbFilePath is used below.
            vm.ChangeCompanyConnection(own, ownBranch, "", ownName, ownName, "");
            vm.ChangeConstructionConnection("0011111", "001", Code);
            // One tree row for the reporter: first and own are the reporting company, upper is the
            // prime; for the prime itself all three are equal.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, @p1, @p2, '0011111', '001', @p1, @p2, @p3, '元請建設', @p3)", Code, own, ownBranch, ownName);
            c.SetConstructionMainInformation("0011111", "001", Code, "元請建設", "モトウケ", "本社ビル新築", "", "2026/04/01", "2027/03/31", "99", "1", "Y", vm.GetSelectedConstructionIcon("0011111", "001", Code), "");
            vm.ChangeAttachFileAndSaveToXml();
            return c;
        }

        [Fact]
        public void ExportWritesOneRFormatCsvPerMonthFromTheWorkingHistory()
        {
            var vm = new CcusWorkingHistoryCsvExportFormViewModel();
            var c = NewSite(vm, "0011111", "001", "元請建設");
            // Every seeded row uses the prime as first, upper, own, receiver and reporter, i.e.
            // the prime reporting its own workers.
            const string keys = "kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code";
            string values = "'0011111', '001', @p0, '0011111', '001', '0011111', '001', '0011111', '001', '0011111', '001', '0011111', '001'";
            // 11月：山田 2日・3日、鈴木 5日。山田はCCUSから取り込んだ技能者（入力区分 2）
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history (" + keys + ", working_year_month, row_number, kyosai_worker_code, last_name, first_name, date_02, date_03, date_05) VALUES (" + values + ", '202611', 1, '010000003', 'ヤマダ', 'タロウ', 1, 1, 0), (" + values + ", '202611', 2, '020000006', 'スズキ', 'ジロウ', 0, 0, 1)", Code);
            // Only Yamada gets a monthly row (input type 2, technician ID, position 1); Suzuki's
            // exported row therefore has empty technician ID and position fields.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history_monthly (" + keys + ", working_year_month_cutoff_date, row_number, kyosai_worker_code, last_name, first_name, input_type, technician_id, position_code, total_stamps, adjustment_days) VALUES (" + values + ", '20261130', 1, '010000003', 'ヤマダ', 'タロウ', '2', '90000000000001', '1', 2, 0)", Code);

            // 画面の表示時：就労年月ごとの集計
            vm.MakeWorkingHistorySummaryInfoList();
            var summary = Assert.Single(vm.WorkingHistorySummaryInfoList);
            // Three stamps (Yamada 2 + Suzuki 1) from two workers in the single month 202611.
            Assert.Equal(new[] { 202611, 3, 2 }, new[] { summary.YearMonth, summary.TotalStamps, summary.TotalWorkers });

            // 作成ボタン：出力先を確かめて記憶し、範囲の月を出力する
            string output = Path.Combine(c.TemporaryDirectoryPath, "..", "out");
            Directory.CreateDirectory(output);
            // Checked before remembering the folder, as the create button does.
            Assert.True(vm.HasWritePermission(output));
            vm.UpdateOutputDirPath(output);
            // Waits for either done or error; only the done number passes.
            Assert.Contains(CcusWorkingHistoryCsvExportFormViewModel.EventFileGenerationDone, Run(vm, () => vm.EventOutputFileCcusWorkingHistoryCsv(vm.WorkingHistorySummaryInfoList),
                CcusWorkingHistoryCsvExportFormViewModel.EventFileGenerationDone, CcusWorkingHistoryCsvExportFormViewModel.ErrorGenerateFile));

            // One file per site and month, named siteID_yyyyMM, in the run's subfolder, read as
            // UTF-8 without a BOM.
            string csv = File.ReadAllText(Path.Combine(vm.OutputSubFolderYmdhmsShort, "30000000000001_202611.csv"), new UTF8Encoding(false));
            // Lines must end in LF only.
            Assert.DoesNotContain("\r", csv);
            // The 01 header record must not be the first line of the file.
            Assert.Contains("\n01,TOOL->CCUS:R,1.1,", csv.Replace("\"", ""));
            // Field values may be quoted, so quotes are stripped before matching worker records
            // (type 41).
            string[] rows = csv.Split('\n').Where(l => l.Trim('"').StartsWith("41")).Select(l => l.Replace("\"", "")).ToArray();
            Assert.Equal(2, rows.Length);
            // After the name fields come the day count, 2 for Yamada and 1 for Suzuki, then one
            // flag per day from day 1: days 2 and 3 for Yamada, day 5 for Suzuki.
            Assert.StartsWith("41,10000000000001,30000000000001,202611,10000000000001,90000000000001,1,010000003,ヤマダ タロウ,ヤマダ,,タロウ,1,0,2,0,1,1,0,0,", rows[0]);
            Assert.StartsWith("41,10000000000001,30000000000001,202611,10000000000001,,1,020000006,スズキ ジロウ,スズキ,,ジロウ,,0,1,0,0,0,0,1,", rows[1]);
        }

        /// <summary>
        /// CCUSの就業履歴一覧（帳票 2-4）：見出し2行・明細の項目名の行・明細（90項目）
        /// </summary>
        private static string CcusListCsv(string yearMonth, params string[][] details)
        {
            // 16 leading titles, then 4 count titles and 31 day titles twice, then 4 work titles:
            // 16+35+35+4 = 90 fields, the same width as CcusDetail.
            var days = Enumerable.Range(1, 31).Select(d => d + "日");
            var counts = new[] { "就業履歴数_計上・非計上", "就業履歴数_現場登録済（計上）", "就業履歴数_現場_登録済_現場未承認（非計上）", "就業履歴数_現場未登録_（非計上）" };
            var titles = new[] { "所属事業者ＩＤ", "所属事業者名", "所属事業者_技能者の所属事業者と異なる場合", "所属事業者_建設業退職金共済制度共済契約者番号", "所属事業者_法人・個人区分", "技能者ＩＤ", "技能者名", "技能者名フリガナ", "技能者_建設業退職金共済制度被共済者番号", "元請事業者_事業者ID", "元請事業者_事業者名", "現場ID", "現場名", "工事名・工事内容", "工事種類名", "有害物の取り扱いの有無" }
                .Concat(counts).Concat(days).Concat(counts).Concat(days)
                .Concat(new[] { "就業内容_職種", "就業内容_立場", "就業内容_作業内容", "就業内容_有害物質の取り扱い、有害業務への従事有無" });
            var lines = new List<IEnumerable<string>>
            {
                new[] { "帳票№", "帳票名", "対象期間", "出力日時", "出力者ID", "出力者名", "出力者立場" },
                new[] { "2-4", "就業履歴一覧", yearMonth, "2026/12/01 10:00", "10000000000001", "元請建設", "元請" },
                titles,
            };
            lines.AddRange(details);
            // Every field is quoted, lines end in CRLF including the last, and quotes inside
            // fields are not escaped.
            return string.Join("\r\n", lines.Select(l => string.Join(",", l.Select(f => "\"" + f + "\"")))) + "\r\n";
        }

        /// <summary>
        /// 明細1行：技能者（技能者ID・被共済者番号）、計上の就業履歴数、出勤した日
        /// </summary>
        private static string[] CcusDetail(string technicianId, string kyosaiWorkerCode, params int[] workedDays)
        {
            // Indexes follow the titles in CcusListCsv: 17 is the second count title, and day d of
            // the first day block is at 19+d (day 1 at 20).
            var f = Enumerable.Repeat("", 90).ToArray();
            f[0] = "10000000000002"; f[1] = "下請工業"; f[3] = "0022222"; f[5] = technicianId; f[6] = "山田 太郎"; f[7] = "ヤマダ タロウ"; f[8] = kyosaiWorkerCode;
            f[9] = "10000000000001"; f[10] = "元請建設"; f[11] = "30000000000001"; f[12] = "本社ビル新築"; f[17] = workedDays.Length.ToString();
            foreach (int d in workedDays)
            {
                // E.g. worked day 2 sets f[21] and day 3 sets f[22].
                f[19 + d] = "1";
            }
            return f;
        }

        [Fact]
        public void ImportLandsTheImportableRowsOfACcusListInTheWorkingHistory()
        {
            var vm = new CcusWorkingHistoryCsvImportFormViewModel();
            // Reports as first subcontractor 0022222/002 under the prime's construction.
            var c = NewSite(vm, "0022222", "002", "下請工業");
            // 一次下請の作業員（山田は工事に登録済み、鈴木は未登録）
            BaseViewModelTests.Execute(c.CompanyDbFilePath, "INSERT INTO tm_worker (kyosai_keiyaku_code, kyosai_worker_code, corporate_number, last_name, first_name, stamp_type, first_book_delivered_date, last_updated_date_of_book) VALUES ('0022222', '010000003', '', 'ヤマダ', 'タロウ', '1', '20200401', '20200401'), ('0022222', '020000006', '', 'スズキ', 'ジロウ', '1', '20200401', '20200401')");
            // Only Yamada is linked to the construction, which is what makes Suzuki's row not
            // importable.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_and_worker (kyosai_keiyaku_code, branch_code, construction_code, own_kyosai_keiyaku_code, own_branch_code, kyosai_worker_code) VALUES ('0011111', '001', @p0, '0022222', '002', '010000003')", Code);
            string file = Path.Combine(c.TemporaryDirectoryPath, "..", "就業履歴一覧.csv");
            // The list file is written in Shift_JIS with CRLF lines.
            File.WriteAllText(file, CcusListCsv("2026-11", CcusDetail("90000000000001", "010000003", 2, 3), CcusDetail("90000000000002", "020000006", 5)), Encoding.GetEncoding("shift_jis"));

            using (var form = new Form())
            {
                // 画面の表示時：施工体系と現場ID、一時データの有無
                Assert.NotEqual(System.IntPtr.Zero, form.Handle);
                vm.GetConstructionTreeTable();
                Assert.Equal("30000000000001", vm.GetSiteId());
                vm.GetDtHeader(false);
                // A fresh site has no temporary header left from an earlier import.
                Assert.Empty(vm.DtTempHeader.Rows.Cast<DataRow>());

                // 内容確認：一時テーブルに入れ、一覧を取り出して取込可否を表示する
                vm.DeleteTempTables();
                // Reading and confirming must finish before EventSearchTemp loads the temp rows
                // into DtTempDetail.
                Assert.Contains(CcusWorkingHistoryCsvImportFormModel.InfoConfirmedOk, Run(vm, () => vm.EventReadCSVFileConfirmAndInsertTemp(file), CcusWorkingHistoryCsvImportFormModel.InfoConfirmedOk, CcusWorkingHistoryCsvImportFormModel.ErrorConfirm, CcusWorkingHistoryCsvImportFormModel.iErrorOther));
                Assert.Contains(CcusWorkingHistoryCsvImportFormModel.SearchTempComplete, Run(vm, vm.EventSearchTemp, CcusWorkingHistoryCsvImportFormModel.SearchTempComplete, CcusWorkingHistoryCsvImportFormModel.iErrorOther));
                // The year-month comes from the file's header row.
                Assert.Equal("2026-11", vm.WorkingYearMonth);
                // 被共済者番号の列はハイフン付きで、見出しを押すと画面は並べ替え用の列で並べ直した表を持たせる
                var view = vm.DtTempDetail.DefaultView;
                view.Sort = "KyosaiWorkerCodeSort DESC, seq_no";
                vm.DtTempDetail = view.ToTable();
                // Sorting on KyosaiWorkerCodeSort descending puts Suzuki first; the display column
                // shows codes with a hyphen after the first two digits.
                Assert.Equal(new[] { "02-0000006", "01-0000003" }, vm.DtTempDetail.Rows.Cast<DataRow>().Select(r => r["KyosaiWorkerCodeDisplay"]).ToArray());
                Assert.Contains(CcusWorkingHistoryCsvImportFormModel.RedisplayCompleteToImport, Run(vm, () => vm.EventCanImportDisplay(true, form), CcusWorkingHistoryCsvImportFormModel.RedisplayCompleteToImport, CcusWorkingHistoryCsvImportFormModel.iErrorOther));
                // The re-check runs on the re-sorted table: Suzuki is marked not importable (1)
                // because he is not on the construction, Yamada importable (0).
                Assert.Equal(new[] { "1 4．被共済者が工事に登録されていません", "0 1．取込可" }, vm.DtTempDetail.Rows.Cast<DataRow>().Select(r => r["import_whether"] + " " + r["message"]).ToArray());

                // 取込実行：取込可の行だけが日別と月別の就労実績に入る
                Assert.Contains(CcusWorkingHistoryCsvImportFormModel.InfoImportDone, Run(vm, vm.EventImportTempToWorkingHistory, CcusWorkingHistoryCsvImportFormModel.InfoImportDone, CcusWorkingHistoryCsvImportFormModel.ErrorImport));
                vm.CreateImportFileHistory();
                vm.DeleteTempTables();
            }
            // 一次下請が元請あてに報告する行として入り、CCUSの技能者IDは一次下請の作業員に記録される
            Assert.Equal(new[] { "0022222 0011111 0022222 0011111 0022222 202611 010000003 90000000000001 0 1 1 0" }, Select(c, "SELECT first_kyosai_keiyaku_code, upper_kyosai_keiyaku_code, own_kyosai_keiyaku_code, receiver_kyosai_keiyaku_code, reporter_kyosai_keiyaku_code, working_year_month, kyosai_worker_code, technician_id, date_01, date_02, date_03, date_05 FROM tr_working_history"));
            // The monthly row gets the month-end cutoff 20261130, input type 2, two stamps and the
            // import flag value 1A.
            Assert.Equal(new[] { "0022222 20261130 010000003 2 2 1A" }, Select(c, "SELECT own_kyosai_keiyaku_code, working_year_month_cutoff_date, kyosai_worker_code, input_type, total_stamps, ccus_working_history_import_flg FROM tr_working_history_monthly"));
            // The technician ID from the file is also written to the worker master.
            Assert.Equal(new[] { "90000000000001" }, Select(c, "SELECT technician_id FROM tm_worker WHERE kyosai_worker_code = '010000003'"));
        }

        [Fact]
        public void SavingAChangedWorkerCodeLeavesTheRowsOfOtherImportsAlone()
        {
            var vm = new CcusWorkingHistoryCsvImportFormViewModel();
            var c = NewSite(vm, "0022222", "002", "下請工業");
            // 別の報告会社が同じ工事で取り込んだ明細（seq_no 1）が残っている
            c.CurrentDbControl.OpenDb();
            // Seeded directly, with an earlier import_date than any new import, so the ordered
            // query below lists it first.
            c.CurrentDbControl.ExecuteQuery("INSERT INTO tr_working_history_import_detail (import_date, seq_no, kyosai_worker_code) VALUES ('20261101000000', 1, '030000009')");
            c.CurrentDbControl.CloseDb();
            string file = Path.Combine(c.TemporaryDirectoryPath, "..", "就業履歴一覧.csv");
            File.WriteAllText(file, CcusListCsv("2026-11", CcusDetail("90000000000001", "010000003", 2, 3)), Encoding.GetEncoding("shift_jis"));
            Assert.Contains(CcusWorkingHistoryCsvImportFormModel.InfoConfirmedOk, Run(vm, () => vm.EventReadCSVFileConfirmAndInsertTemp(file), CcusWorkingHistoryCsvImportFormModel.InfoConfirmedOk, CcusWorkingHistoryCsvImportFormModel.ErrorConfirm, CcusWorkingHistoryCsvImportFormModel.iErrorOther));
            Assert.Contains(CcusWorkingHistoryCsvImportFormModel.SearchTempComplete, Run(vm, vm.EventSearchTemp, CcusWorkingHistoryCsvImportFormModel.SearchTempComplete, CcusWorkingHistoryCsvImportFormModel.iErrorOther));

            // 画面で被共済者番号を直して一時保存する
            Assert.Single(vm.DtTempDetail.Rows.Cast<DataRow>())["KyosaiWorkerCodeDisplay"] = "02-0000006";
            Assert.Contains(CcusWorkingHistoryCsvImportFormModel.SaveTempComplete, Run(vm, vm.EventSaveTemp, CcusWorkingHistoryCsvImportFormModel.SaveTempComplete, CcusWorkingHistoryCsvImportFormModel.iErrorOther));
            // The other import's row keeps 030000009, and only the new row takes the corrected
            // code, stored without the hyphen.
            Assert.Equal(new[] { "1 030000009", "1 020000006" }, Select(c, "SELECT seq_no, kyosai_worker_code FROM tr_working_history_import_detail ORDER BY import_date"));
        }

        [Fact]
        public void PrimeCcusBulkImportFilesThePrimesOwnWorkersUnderThePrime()
        {
            var c = BulkImportTests.NewReporter("0011111", "000", "0011111", "0022222");
            const string prime = "10000000000001", first = "10000000000002", site = "20000000000001";
            // Each worker is flagged on days 1–3 and on no other day.
            var days = Enumerable.Range(1, 31).Select(d => d <= 3 ? "1" : "0");
            var lines = new List<string>
            {
                "レコード区分," + string.Join(",", Enumerable.Range(2, 49).Select(i => "列" + i.ToString("00"))),
                BulkImportTests.Line(50, "01", "CCUS->TOOL(Primary)", "1.1", "20261201120000", "テスト"),
                BulkImportTests.Line(50, "11", prime, "0011111", "元請建設", "1000001", "東京都", "千代田区", "1-1"),
                BulkImportTests.Line(50, "11", first, "0022222", "一次工業", "1000001", "東京都", "千代田区", "1-2"),
                BulkImportTests.Line(50, "21", prime, site, "本社ビル新築", "20260401", "", "2", "1"),
                BulkImportTests.Line(50, "31", prime, site, prime + "+" + first, "1"),
            };
            // 元請自身の技能者2人と一次下請の技能者1人（11月に3日ずつ）
            foreach (var worker in new[] { new[] { prime, "30000000000001", "010000003", "ヤマダ" }, new[] { prime, "30000000000002", "020000006", "スズキ" }, new[] { first, "30000000000003", "030000009", "サトウ" } })
            {
                // Each 41 record carries the reporting company ID in worker[0]: the prime for
                // Yamada and Suzuki, the first subcontractor for Sato.
                lines.Add(BulkImportTests.Line(50, new[] { "41", prime, site, "202611", worker[0], worker[1], "1", worker[2], worker[3], worker[3], "", "タロウ", "10200", "0", "3" }.Concat(days).ToArray()));
            }
            string csv = Path.Combine(c.TemporaryDirectoryPath, "ccus.csv");
            File.WriteAllLines(csv, lines, new UTF8Encoding(false));

            // The same CSV path is given as both the CSV and the ZIP file.
            var vm = new CcusBulkImportPrimaryFormViewModel { CsvFileFullPath = csv, ZipFileFullPath = csv };
            // Confirm must end in EventConfirmDoneAndImport before EventImport is run.
            Assert.Equal(BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, BulkImportTests.Run(vm, () => vm.EventConfirm(true, null, null, false),
                BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, BaseCcusBulkImportViewModel.EventConfirmFileError, BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure));
            Assert.Equal(BaseCcusBulkImportViewModel.EventImportDone, BulkImportTests.Run(vm, vm.EventImport,
                BaseCcusBulkImportViewModel.EventImportDone, BaseCcusBulkImportViewModel.EventImportFailure));

            // 元請の技能者は元請の作業員になり、月別の就労実績も元請の行になる
            Assert.Equal(new[] { "ヤマダ", "スズキ" }, BulkImportTests.Select(c.CurrentDbControl, "SELECT last_name FROM tm_worker WHERE kyosai_keiyaku_code = '0011111' ORDER BY kyosai_worker_code"));
            // Finds the single construction database whose file name ends with the site ID,
            // searching all subfolders.
            var constructionDb = new SqliteController.DbControl(Assert.Single(Directory.GetFiles(c.ConstructionsDirectoryPath, "*_" + site + ".sqlite3", SearchOption.AllDirectories)), "");
            // Prime workers get the prime as own and first company; the subcontractor's worker
            // keeps 0022222 for both.
            Assert.Equal(new[] { "010000003 0011111 0011111", "020000006 0011111 0011111", "030000009 0022222 0022222" }, BulkImportTests.Select(constructionDb, "SELECT kyosai_worker_code || ' ' || own_kyosai_keiyaku_code || ' ' || first_kyosai_keiyaku_code FROM tr_working_history_monthly ORDER BY kyosai_worker_code"));
        }

        [Fact]
        public void MikanyuConstructionStoredUnderThePrimesKeyPassesTheSiteIdCheck()
        {
            var c = BaseViewModelTests.NewEnvironment();
            var vm = new MikanyuContractorDenshiFileExportFormViewModel();
            BaseViewModelTests.AddCompany(c, "0022222", "000", "一次工業", "イチジ", "自社の工事");
            // Sets the CCUS ID for the one company added so far, before the unregistered prime is
            // inserted.
            BaseViewModelTests.Execute(c.IndexDbFilePath, "UPDATE tm_company SET ccus_company_id = '10000000000002'");
            // 一次下請のCCUS取込で入る未加入元請（共済契約者番号なし、法人番号あり）と、そのキー（'' / 000）の工事
            BaseViewModelTests.Execute(c.IndexDbFilePath, "INSERT INTO tm_company (kyosai_keiyaku_code, branch_code, corporate_number, data_type, company_type, kyosai_keiyaku_name, post_code, prefecture, address_1, address_2, ccus_company_id) VALUES ('', '000', '7123456789012', '1', '1', '未加入建設', '', '', '', '', '10000000000009')");
            // The construction is stored under that empty-code key with site ID 20000000000009.
            BaseViewModelTests.Execute(Path.Combine(c.CompaniesDirectoryPath, "2026", "0022222_000.sqlite3"), "INSERT INTO tm_construction (kyosai_keiyaku_code, branch_code, construction_code, kyosai_keiyaku_name, construction_name, record_status, site_id, electronic_application_status, construction_status, prime_first_batch_csv_import_status, branch_business_code, multiple_construction_aggregation_status) VALUES ('', '000', '20000000000009', '未加入建設', '未加入元請の現場', 'Y', '20000000000009', 'Y', '1', '2', '0000000', '0')");
            c.RegisteredCompanyKyosaiKeiyakuCode = "0022222";
            c.RegisteredCompanyBranchCode = "000";
            vm.ChangeCompanyConnection("0022222", "000", "", "一次工業", "イチジ", "");

            // 工事情報ファイル作成の一覧と同じ検索で並べた工事を選び、作成前の現場IDの確認にかける
            vm.Map.Put("electronic_application_status", "Y");
            // The same filters as the construction-info list, so the selected row matches what the
            // screen would show.
            vm.Map.Put("branch_business_code", "0000000");
            c.CurrentDbControl.OpenDb();
            DataTable list = new RensaRix.Model.Ver2207.MikanyuContractorDenshiFileExportFormModel(c).SearchConstructionListForConstructionInfo(c.CurrentDbControl, vm.Map);
            c.CurrentDbControl.CloseDb();
            // Only the construction stored under the empty-code key is listed.
            Assert.Single(list.Rows.Cast<DataRow>());
            using (var form = new Form())
            {
                var grid = new DataGridView();
                form.Controls.Add(grid);
                // Reading Handle creates the window, so the grid has a live parent before binding.
                Assert.NotEqual(System.IntPtr.Zero, form.Handle);
                grid.DataSource = list;
                vm.GridConstructionList = grid;
                // Selects grid row 0, the only listed construction.
                vm.Map.Put("SELECTED_LIST", new List<int> { 0 });
                // The test name treats false from CheckSiteIdByConstruction as passing the site-ID
                // check.
                Assert.False(vm.CheckSiteIdByConstruction());
            }
        }
    }
}
