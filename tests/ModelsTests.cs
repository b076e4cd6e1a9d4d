/*
 * Integration tests that build a working environment with BaseViewModelTests helpers, write rows
 * straight into the company, index, construction and temporary SQLite files, and then drive view
 * models and model queries. They check the rows those calls leave behind, or the messages they
 * show. Export and import view models do their work on their own thread. Run collects that
 * thread's event numbers until an awaited one arrives, and Join then waits for the import thread,
 * which is found through its private _Thread field. In every test, rows go into
 * ConstructionDbFilePath only after ChangeConstructionConnection has selected that construction.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Ver2108;
using RensaRix.ViewModel;
using Xunit;

namespace Tests
{
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class ModelsTests
    {
        /// <summary>
        /// Returns a new, empty folder under the temp path. Only the Excel 5 import test uses it,
        /// to hold its placeholder file.
        /// </summary>
        private static string NewWorkFolder()
        {
            // GetRandomFileName gives a fresh name, so each call gets its own folder and files
            // from earlier runs cannot be counted.
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            return work;
        }

        /// <summary>
        /// 画面と同じくスレッドを起動し、待つ通知番号のどれかが来たらそれまでの通知番号を返す
        /// </summary>
        internal static List<int> Run(BaseViewModel vm, System.Action start, params int[] expected)
        {
            // Every event number is recorded here, not only the awaited ones, so callers can
            // assert on the whole sequence.
            var numbers = new List<int>();
            var done = new ManualResetEvent(false);
            // The handler runs on the view model's worker thread, so the shared list is locked.
            // Only a number listed in expected sets the event; for example, awaiting
            // InfoImportDone and WarnInComplateRefrectionToConstruction stops at whichever comes
            // first.
            BaseViewModel.MyEventHandler handler = e => { lock (numbers) numbers.Add(e.DelegateNumber); if (expected.Contains(e.DelegateNumber)) done.Set(); };
            // Subscribing before start() means an event raised at once by the worker thread is not
            // lost.
            vm.DelegatedEvent += handler;
            start();
            // WaitOne returns false after 60 seconds, so a worker that never reports fails the
            // test instead of hanging it.
            Assert.True(done.WaitOne(60000));
            // Numbers raised after done is set but before this removal are still kept in the list.
            vm.DelegatedEvent -= handler;
            // The copy is taken under the same lock, because the handler may still be adding a
            // number.
            lock (numbers) return new List<int>(numbers);
        }

        /// <summary>
        /// 通知の後も確認・取込スレッドは確定して閉じるまで続くので、その終わりを待つ
        /// </summary>
        private static void Join(DataImportFormViewModel vm)
        {
            ((Thread)typeof(DataImportFormViewModel).GetField("_Thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(vm)).Join();
        }

        /// <summary>
        /// 元請（工事1件）を登録した作業フォルダを作り、元請を報告会社に選ぶ
        /// </summary>
        private static CurrentCondition SelectPrime(out ConstructionSelectFormViewModel select)
        {
            // NewEnvironment supplies the CurrentCondition, and AddCompany registers the prime
            // contractor with one construction.
            var c = BaseViewModelTests.NewEnvironment();
            BaseViewModelTests.AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            // The registered company is set to the prime contractor, the same code and branch as
            // the connection below.
            c.RegisteredCompanyKyosaiKeiyakuCode = "0011111";
            c.RegisteredCompanyBranchCode = "001";
            select = new ConstructionSelectFormViewModel();
            // The empty arguments are left blank; only the code, branch and the two names are
            // given.
            select.ChangeCompanyConnection("0011111", "001", "", "元請建設", "モトウケ", "");
            return c;
        }

        /// <summary>
        /// Round trip of the construction report: the prime contractor exports a ZIP and the
        /// subcontractor imports it twice. Between the two imports, the subcontractor adds a
        /// second-tier row of its own.
        /// </summary>
        [Fact]
        public void ConstructionZipFromTheExportIsReadByTheImport()
        {
            ConstructionSelectFormViewModel select;
            var c = SelectPrime(out select);
            // Both folders must exist before the export writes its work files and the ZIP.
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            Directory.CreateDirectory(c.ExportDirectoryPath);
            BaseViewModelTests.AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "駅前改修");
            // One 20-digit construction code keys every row of this test.
            const string code = "00000000000000000001";
            select.ChangeAttachFileAndSaveToXml();
            // Dates, a cutoff of '31', report type '1' and status 'N' are written into the company
            // database before the construction is selected.
            BaseViewModelTests.Execute(c.CompanyDbFilePath, "UPDATE tm_construction SET construction_starting_date = '2026/04/01', construction_completion_date = '2027/03/31', cutoff_date = '31', report_type = '1', electronic_application_status = 'N'");
            // This selects the prime contractor's construction, so the tree rows below go into
            // that construction's database file.
            select.ChangeConstructionConnection("0011111", "001", code);
            // 施工体系：元請と、その下の一次下請
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, '', '', '', '', '0011111', '001', '', '', '元請建設'), ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')", code);
            // The condition is given the same values that were written to tm_construction, plus
            // the icon computed by the select view model.
            c.SetConstructionMainInformation("0011111", "001", code, "元請建設", "モトウケ", "本社ビル新築", "", "2026/04/01", "2027/03/31", "31", "1", "N",
                select.GetSelectedConstructionIcon("0011111", "001", code), "");
            select.ChangeAttachFileAndSaveToXml();

            // 元請が工事情報ZIPを作る
            var export = new DataExportFormViewModel { OutputOperationType = DataExportFormViewModel.OutputOperationTypeConstructionReport, OutputType = DataExportFormViewModel.ZipOutput, Password = "", FolderName = c.ExportDirectoryPath };
            // EventOutputFile is the start action, and the test waits for EventFileGenerationDone.
            Assert.Contains(DataExportFormViewModel.EventFileGenerationDone, Run(export, export.EventOutputFile, DataExportFormViewModel.EventFileGenerationDone));
            // Assert.Single requires exactly one ZIP, which holds because the export folder was
            // created empty for this test.
            string zip = Assert.Single(Directory.GetFiles(c.ExportDirectoryPath, "*.zip"));

            // 下請が取り込む
            select.ChangeCompanyConnection("0022222", "002", "", "下請工業", "シタウケ", "");
            // From here on, the subcontractor is the company that imports.
            select.ChangeAttachFileAndSaveToXml();
            // FunctionType 4 is the construction-information import here; the working-history test
            // uses 3.
            var import = new DataImportFormViewModel { FunctionType = 4 };
            import.Map.Put("FILE_NAME", zip);
            import.Map.Put("password", "");
            // LoadData is the confirmation step, and InfoConfirmedOk ends the wait.
            Assert.Contains(DataImportFormViewModel.InfoConfirmedOk, Run(import, import.LoadData, DataImportFormViewModel.InfoConfirmedOk));
            // The thread keeps running after the event, so it is joined before ImportData starts a
            // new one.
            Join(import);
            // 同じ機械の会社マスタに両社が既にあるため、会社の反映は一部のみ（8004）になる
            Assert.Contains(DataImportFormViewModel.WarnInComplateRefrectionToConstruction, Run(import, () => import.ImportData(false, false),
                DataImportFormViewModel.InfoImportDone, DataImportFormViewModel.WarnInComplateRefrectionToConstruction));
            // Both companies already exist in the company master on this machine, which is why the
            // partial-reflection warning was awaited above.
            Join(import);
            c.CurrentDbControl.OpenDb();
            // Only the prime contractor's construction rows are read, to check that the import
            // neither duplicated nor renamed the construction.
            var names = c.CurrentDbControl.QuerySelect("SELECT construction_name FROM tm_construction WHERE kyosai_keiyaku_code = '0011111'");
            c.CurrentDbControl.CloseDb();
            // Single fails if the import added a second tm_construction row for the same company.
            Assert.Equal("本社ビル新築", Assert.Single(names.Rows.Cast<DataRow>())["construction_name"]);

            // 下請がその工事に自社の下の二次下請を足してから同じZIPをもう一度取り込んでも、その行は自分の値のまま残る
            select.ChangeConstructionConnection("0011111", "001", code);
            // The second-tier row hangs under the subcontractor (upper 0022222) and carries a
            // remark of its own, so the re-import can be checked against it.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name, remarks_to_receptor) VALUES ('0011111', '001', @p0, '0022222', '002', '0022222', '002', '0033333', '003', '下請工業', '下請工業', '孫請設備', '二次の備考')", code);
            // The selection is saved again after the construction database changed.
            select.ChangeAttachFileAndSaveToXml();
            import = new DataImportFormViewModel { FunctionType = 4 };
            import.Map.Put("FILE_NAME", zip);
            import.Map.Put("password", "");
            // A new view model is used for the second import of the same ZIP, and it goes through
            // the same confirm-then-import order.
            Assert.Contains(DataImportFormViewModel.InfoConfirmedOk, Run(import, import.LoadData, DataImportFormViewModel.InfoConfirmedOk));
            Join(import);
            // Either completion event is accepted here, because only the table contents are
            // checked afterwards.
            Run(import, () => import.ImportData(false, false), DataImportFormViewModel.InfoImportDone, DataImportFormViewModel.WarnInComplateRefrectionToConstruction);
            Join(import);
            // The construction is reselected before ConstructionDbFilePath is read after the
            // import.
            select.ChangeConstructionConnection("0011111", "001", code);
            // A separate DbControl opens the construction file directly, rather than going through
            // CurrentDbControl.
            var dbControl = new SqliteController.DbControl(c.ConstructionDbFilePath, "");
            dbControl.OpenDb();
            // All tree rows are read; the assertions below pick rows out by company code.
            var rows = dbControl.QuerySelect("SELECT own_kyosai_keiyaku_code, own_kyosai_keiyaku_name, remarks_to_receptor FROM tr_construction_tree ORDER BY own_kyosai_keiyaku_code");
            dbControl.CloseDb();
            // Exactly one 0033333 row must survive the re-import; a missing or doubled row fails
            // here.
            var second = Assert.Single(rows.Rows.Cast<DataRow>().Where(r => r["own_kyosai_keiyaku_code"].ToString() == "0033333"));
            // The name comes from the subcontractor's own insert, not from the ZIP.
            Assert.Equal("孫請設備", second["own_kyosai_keiyaku_name"].ToString());
            // The remark the ZIP never had is kept as well.
            Assert.Equal("二次の備考", second["remarks_to_receptor"].ToString());
            // 既にある自社の行の更新でも、自社名は上位会社の名ではなく取り込む会社の名のまま
            Assert.Equal("下請工業", rows.Rows.Cast<DataRow>().Single(r => r["own_kyosai_keiyaku_code"].ToString() == "0022222")["own_kyosai_keiyaku_name"].ToString());
        }

        /// <summary>
        /// GetConstructionTreeLower, asked about the prime contractor, must return its one lower
        /// company with the address and phone from the index database.
        /// </summary>
        [Fact]
        public void LowerCompaniesOfTheTreeCarryTheirOwnAddressAndPhone()
        {
            ConstructionSelectFormViewModel select;
            var c = SelectPrime(out select);
            BaseViewModelTests.AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "駅前改修");
            // Only the subcontractor gets an address and phone, so these values can come only from
            // its company master row.
            BaseViewModelTests.Execute(c.IndexDbFilePath, "UPDATE tm_company SET address_1 = '横浜市', tel = '045-000-0000' WHERE kyosai_keiyaku_code = '0022222'");
            const string code = "00000000000000000001";
            select.ChangeConstructionConnection("0011111", "001", code);
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, '', '', '', '', '0011111', '001', '', '', '元請建設'), ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')", code);
            // The map's keys name the construction and the company whose lower companies are
            // wanted.
            var map = new RensaRix.Define.HashMap();
            map.Put("kyosai_keiyaku_code", "0011111");
            map.Put("branch_code", "001");
            map.Put("construction_code", code);
            // The own code and branch choose the prime contractor; its lower company in the tree
            // is 0022222.
            map.Put("own_kyosai_keiyaku_code", "0011111");
            map.Put("own_branch_code", "001");
            c.CurrentDbControl.OpenDb();
            // The database is opened around the query and closed right after it.
            var lower = new RensaRix.Model.BaseModel().GetConstructionTreeLower(c.CurrentDbControl, map);
            c.CurrentDbControl.CloseDb();
            // Single shows that the prime contractor's own row, whose upper fields are empty, is
            // not returned.
            var row = Assert.Single(lower.Rows.Cast<DataRow>());
            Assert.Equal("横浜市", row["address_1"].ToString());
            Assert.Equal("045-000-0000", row["tel"].ToString());
        }

        // 元請の工事（月末締め）を一次下請が選び、11月の就労実績を入力してある。reportType は工事の届出区分（1 日報、2 月報）
        private static CurrentCondition SelectSubcontractorSite(string reportType, out ConstructionSelectFormViewModel select)
        {
            // Builds two company views of one prime contractor's construction. Each view gets the
            // same two tree rows, and November work is entered as the subcontractor. The
            // reportType argument is written into both tm_construction rows and into the
            // condition.
            var c = BaseViewModelTests.NewEnvironment();
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            Directory.CreateDirectory(c.ExportDirectoryPath);
            BaseViewModelTests.AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            BaseViewModelTests.AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "駅前改修");
            const string code = "00000000000000000001";
            // The nine key columns shared by the tree and working-history inserts.
            const string keys = "kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code";
            select = new ConstructionSelectFormViewModel();
            // 元請の工事（月末締め）を元請と一次下請がそれぞれ持つ。施工体系は自社工事の行（一次・直上・自社とも元請）と一次下請の行
            foreach (var own in new[] { "0011111,001", "0022222,002" })
            {
                // Each entry is split into the company code and branch for the connection.
                select.ChangeCompanyConnection(own.Split(',')[0], own.Split(',')[1], "", "", "", "");
                // The row always belongs to the prime contractor, and '99' is the cutoff for the
                // month-end close described above. INSERT OR REPLACE keeps the insert from failing
                // with a duplicate key if both companies share one file.
                BaseViewModelTests.Execute(c.CompanyDbFilePath, "INSERT OR REPLACE INTO tm_construction (kyosai_keiyaku_code, branch_code, construction_code, kyosai_keiyaku_name, construction_name, record_status, construction_starting_date, construction_completion_date, cutoff_date, report_type, electronic_application_status) VALUES ('0011111', '001', @p0, '元請建設', '本社ビル新築', 'Y', '2026/04/01', '2027/03/31', '99', @p1, 'N')", code, reportType);
                // This selects the construction for the company just connected, so each company's
                // construction file gets its own tree rows.
                select.ChangeConstructionConnection("0011111", "001", code);
                // In the first row, first, upper and own are all the prime contractor. In the
                // second, the subcontractor is first and own, with the prime contractor as upper.
                BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (" + keys + ", first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, '0011111', '001', '0011111', '001', '0011111', '001', '元請建設', '元請建設', '元請建設'), ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')", code);
            }
            // 一次下請が元請あてに11月の就労実績（日ごとの出面と月別の集計）を入力してある
            string values = "VALUES ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '0011111', '001', '0022222', '002', ";
            // The loop ended on 0022222, so the work rows go only into the subcontractor's
            // construction file. W001 has an input of type '1' with the value 1 on the 2nd of
            // 202611.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history (" + keys + ", receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code, working_year_month, row_number, kyosai_worker_code, last_name, first_name, date_02_input_type, date_02) " + values + "'202611', 1, 'W001', '山田', '太郎', '1', 1)", code);
            // The monthly row is keyed by the cutoff date 20261130, and its total_stamps of 1
            // matches the single daily entry.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history_monthly (" + keys + ", receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code, working_year_month_cutoff_date, row_number, kyosai_worker_code, last_name, first_name, input_type, total_stamps, adjustment_days) " + values + "'20261130', 1, 'W001', '山田', '太郎', '1', 1, 0)", code);
            // 工事選択画面が選んだ工事と、外部ファイル作成画面が施工体系から選ぶ一次・提出先
            c.SetConstructionAllInformationForUpdatePartially(primaryKyosaiKeiyakuName: "元請建設", constructionName: "本社ビル新築", startingDate: "2026/04/01", completionDate: "2027/03/31",
                cutoffDay: "99", reportType: reportType, electronicApplicationStatus: "N", firstKyosaiKeiyakuCode: "0022222", firstBranchCode: "002", firstKyosaiKeiyakuName: "下請工業",
                upperKyosaiKeiyakuCode: "0011111", upperBranchCode: "001", upperKyosaiKeiyakuName: "元請建設");
            // The selection is saved with the first-company and upper values set just above.
            select.ChangeAttachFileAndSaveToXml();
            return c;
        }

        /// <summary>
        /// The subcontractor exports November's working history as a ZIP, and the prime contractor
        /// imports it and must end up with the same daily and monthly rows.
        /// </summary>
        [Fact]
        public void WorkingHistoryZipFromTheExportIsReadByTheImport()
        {
            ConstructionSelectFormViewModel select;
            // Report type "1" is the daily report, so the daily columns are filled.
            var c = SelectSubcontractorSite("1", out select);

            // 一次下請が就労実績ZIPを作る
            var export = new DataExportFormViewModel { OutputOperationType = DataExportFormViewModel.OutputOperationTypeWorkingReport, OutputType = DataExportFormViewModel.ZipOutput,
                Password = "", FolderName = c.ExportDirectoryPath, ReportStartDate = "2026/11/01", ReportEndDate = "2026/11/30" };
            // The report period covers all of November, which holds both the daily entry and the
            // 20261130 cutoff.
            Assert.Contains(DataExportFormViewModel.EventFileGenerationDone, Run(export, export.EventOutputFile, DataExportFormViewModel.EventFileGenerationDone));
            string zip = Assert.Single(Directory.GetFiles(c.ExportDirectoryPath, "*.zip"));

            // 元請が取り込む
            select.ChangeCompanyConnection("0011111", "001", "", "元請建設", "モトウケ", "");
            // FunctionType 3 selects the working-history import.
            var import = new DataImportFormViewModel { FunctionType = 3 };
            import.Map.Put("FILE_NAME", zip);
            import.Map.Put("password", "");
            Assert.Contains(DataImportFormViewModel.InfoConfirmedOk, Run(import, import.LoadData, DataImportFormViewModel.InfoConfirmedOk));
            // The confirm thread must finish before ImportData is called.
            Join(import);
            // Only InfoImportDone is awaited, because no company master warning is expected for
            // this import.
            Assert.Contains(DataImportFormViewModel.InfoImportDone, Run(import, () => import.ImportData(false, false), DataImportFormViewModel.InfoImportDone));
            Join(import);
            c.CurrentDbControl.OpenDb();
            // The rows are filtered by reporter, so only what came from the subcontractor is
            // counted.
            var daily = c.CurrentDbControl.QuerySelect("SELECT date_02 FROM tr_working_history WHERE reporter_kyosai_keiyaku_code = '0022222'");
            var monthly = c.CurrentDbControl.QuerySelect("SELECT total_stamps FROM tr_working_history_monthly WHERE reporter_kyosai_keiyaku_code = '0022222'");
            c.CurrentDbControl.CloseDb();
            // Single on each table also shows that the import wrote exactly one row.
            Assert.Equal("1", Assert.Single(daily.Rows.Cast<DataRow>())["date_02"].ToString());
            Assert.Equal("1", Assert.Single(monthly.Rows.Cast<DataRow>())["total_stamps"].ToString());
        }

        /// <summary>
        /// Exports the business-report Excel for a monthly-report construction.
        /// </summary>
        [Fact]
        public void BusinessReportOfAMonthlySiteIsWritten()
        {
            // 月報の工事には日ごとの列が無い。事務受託様式（全様式）のExcelはそれでも書かれる
            ConstructionSelectFormViewModel select;
            // Report type "2" is the monthly report, which has no per-day columns.
            var c = SelectSubcontractorSite("2", out select);
            var export = new DataExportFormViewModel { OutputOperationType = DataExportFormViewModel.OutputOperationTypeBusinessReport, OutputType = DataExportFormViewModel.ExcelOutput,
                Password = "", FolderName = c.ExportDirectoryPath, ReportStartDate = "2026/11/01", ReportEndDate = "2026/11/30" };
            Assert.Contains(DataExportFormViewModel.EventFileGenerationDone, Run(export, export.EventOutputFile, DataExportFormViewModel.EventFileGenerationDone));
            // The test checks only that at least one xlsx was written.
            Assert.NotEmpty(Directory.GetFiles(c.ExportDirectoryPath, "*.xlsx"));
        }

        /// <summary>
        /// Importing the Excel 5 form twice must leave one monthly row, addressed to the receiver
        /// chosen in the condition rather than the one in the temporary row.
        /// </summary>
        [Fact]
        public void Excel5OldLayoutImportWritesOneMonthlyRowToTheChosenReceiver()
        {
            ConstructionSelectFormViewModel select;
            var c = SelectPrime(out select);
            const string code = "00000000000000000001";
            // The construction selection comes before the condition values are set and before the
            // import.
            select.ChangeConstructionConnection("0011111", "001", code);
            // 内容確認が残した一時行：提出先はまだ選ばれていないので空
            BaseViewModelTests.Execute(c.TemporaryDbFilePath, "INSERT INTO tw_input_style_working_history (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, cutoff_date, display_order, kyosai_worker_code, last_name, first_name, summary_stamps, date_01_ymd, date_01_stamps) VALUES ('0011111', '001', @p0, '0011111', '001', '', '', '0011111', '001', '20261130', 1, '010000003', 'ヤマダ', 'タロウ', 1, '20261101', 1)", code);
            // 取込実行がコンボから選んだ一次会社・提出先
            c.SetConstructionAllInformationForUpdatePartially(cutoffDay: "99", firstKyosaiKeiyakuCode: "0011111", firstBranchCode: "001", upperKyosaiKeiyakuCode: "0011111", upperBranchCode: "001");
            // The file is empty; the rows to import come from the temporary table filled above.
            string file = Path.Combine(NewWorkFolder(), "form5.xlsx");
            File.WriteAllText(file, "");
            var vm = new RensaRix.ViewModel.Ver2010.Excel5FileImportFormViewModel();
            vm.Map.Put("FILE_NAME", file);
            // ImportData runs twice on purpose, so that the Single below catches a second monthly
            // row.
            vm.ImportData(true);
            vm.ImportData(true);
            c.CurrentDbControl.OpenDb();
            var monthly = c.CurrentDbControl.QuerySelect("SELECT receiver_kyosai_keiyaku_code, total_stamps FROM tr_working_history_monthly");
            c.CurrentDbControl.CloseDb();
            // One row after two imports means the second import replaced the row instead of adding
            // one.
            var row = Assert.Single(monthly.Rows.Cast<DataRow>());
            // The receiver is the upper company set in the condition, because the temporary row's
            // upper fields are empty.
            Assert.Equal("0011111", row["receiver_kyosai_keiyaku_code"]);
            // total_stamps matches the summary_stamps of 1 in the temporary row.
            Assert.Equal("1", row["total_stamps"].ToString());
        }

        /// <summary>
        /// 元請が施工体系のない工事を選んだ状態で、簡易メニューから画面を開いてボタンを押し、出たメッセージを返す
        /// （メッセージには利用者のように最初のボタンで答える）
        /// </summary>
        private static List<string> PressWithoutConstructionTree(string opener, string button)
        {
            // No tree rows are inserted, so the opened screen finds no construction tree for this
            // construction.
            ConstructionSelectFormViewModel select;
            var c = SelectPrime(out select);
            const string code = "00000000000000000001";
            select.ChangeConstructionConnection("0011111", "001", code);
            // Empty strings are passed for the last two values, and the cutoff is '99'.
            c.SetConstructionMainInformation("0011111", "001", code, "元請建設", "モトウケ", "本社ビル新築", "", "2026/04/01", "2027/03/31", "99", "1", "N", "", "");
            // The menu form is shown without a taskbar entry so the test can open screens from it.
            var easy = new EasyMenu2108Form { ShowInTaskbar = false };
            easy.Show();
            // The opener is a private method of the menu, so it is looked up by name and called
            // with no arguments.
            typeof(EasyMenu2108Form).GetMethod(opener, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(easy, null);
            MenuFormsTests.Settle();
            // The last visible open form other than the menu is taken to be the screen the opener
            // showed.
            var form = Application.OpenForms.Cast<Form>().Last(f => f != easy && f.Visible);
            var texts = new List<string>();
            // Every 100 ms the timer looks for visible MessageBoxForm windows. A box opened by the
            // button handler is recorded and answered, so it does not block the test.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because clicking a button closes the box and
                    // changes Application.OpenForms.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        // The text is read from the box's private msgbox_text field.
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                // The handler is called with the form as sender and EventArgs.Empty, the same way
                // a click would reach it.
                form.GetType().GetMethod(button, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, System.EventArgs.Empty });
            }
            // The screen is closed through MenuFormsTests.Answering, and the menu is disposed
            // afterwards.
            MenuFormsTests.Answering(form.Close);
            easy.Dispose();
            return texts;
        }

        /// <summary>
        /// For a cutoff on the 20th, the totals for the period ending 2026/12/20 add up both months
        /// of that period for each worker.
        /// </summary>
        [Fact]
        public void CutoffChangeTotalsEachWorkerOverBothMonthsOfThePeriod()
        {
            // 20日締めの期間 2026/11/21～12/20：W002 は11月と12月、W001 は12月だけ出面がある
            ConstructionSelectFormViewModel select;
            var c = SelectPrime(out select);
            const string code = "00000000000000000001";
            select.ChangeConstructionConnection("0011111", "001", code);
            select.ChangeAttachFileAndSaveToXml();
            // Each insert names one date column, and the value supplied for it is the stamp count
            // for that day.
            string insert = "INSERT INTO tr_working_history (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code, working_year_month, row_number, kyosai_worker_code, last_name, first_name, ";
            string values = " VALUES ('0011111', '001', @p0, '0011111', '001', '0011111', '001', '0011111', '001', '0011111', '001', '0011111', '001', ";
            // W002 has 2 stamps on November 25, which falls inside the period that starts on
            // November 21.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, insert + "date_25) " + values + "'202611', 1, 'W002', '山田', '太郎', 2)", code);
            // W001 has 1 stamp on December 3, its only entry.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, insert + "date_03) " + values + "'202612', 1, 'W001', '佐藤', '一郎', 1)", code);
            // W002's December row uses row_number 2, so its key differs from W001's December row.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, insert + "date_05) " + values + "'202612', 2, 'W002', '山田', '太郎', 3)", code);

            var map = new RensaRix.Define.HashMap();
            map.Put("kyosai_keiyaku_code", "0011111");
            map.Put("branch_code", "001");
            map.Put("construction_code", code);
            c.CurrentDbControl.OpenDb();
            // "20" is the cutoff day and "20261220" is the end of the period.
            var totals = new RensaRix.Model.ConstructionFormModel().GetMapListForUpdateTotalStamps(c.CurrentDbControl, map, "20", "20261220");
            c.CurrentDbControl.CloseDb();
            // W002 totals 2 + 3 = 5 across the two months, and W001 totals 1. The strings are
            // sorted, so the order the model returns does not matter.
            Assert.Equal(new[] { "W001 1", "W002 5" }, totals.Select(m => m.Get("kyosai_worker_code") + " " + m.Get("total_stamps")).OrderBy(t => t));
        }

        /// <summary>
        /// Expects exactly one message, W0114. No box at all, or a second box, makes the arrays
        /// differ.
        /// </summary>
        [Fact]
        public void ConstructionReportWithoutTreeWarnsInsteadOfThrowing()
        {
            // 工事情報作成：一次・提出先のコンボは空のまま、施工体系がないことを知らせて止まる
            Assert.Equal(new[] { ApplicationCommon.GetMessageString("W0114") }, PressWithoutConstructionTree("ShowExportConstruction", "UiButtonGenerate_Click"));
        }

        /// <summary>
        /// Uses the same helper, but opens the deployment screen and presses its execute button.
        /// </summary>
        [Fact]
        public void ConstructionDeploymentWithoutTreeWarnsInsteadOfThrowing()
        {
            // 工事情報展開（元請の工事）：同じく施工体系がないことを知らせて止まる
            Assert.Equal(new[] { ApplicationCommon.GetMessageString("W0114") }, PressWithoutConstructionTree("ShowConstructionDeployment", "ButtonExecute_click"));
        }

        /// <summary>
        /// Only W0100 is expected; a W0114 would mean the check stopped at the missing tree first.
        /// </summary>
        [Fact]
        public void WorkingHistoryDeploymentWithEmptyCombosWarnsInsteadOfThrowing()
        {
            // 就労実績情報展開：一次会社のコンボが空なら、一次会社が選ばれていないことを知らせて止まる
            Assert.Equal(new[] { ApplicationCommon.GetMessageString("W0100") }, PressWithoutConstructionTree("ShowWorkingHistoryDeployment", "UiButtonExecute_Click"));
        }
    }
}
