/*
 * Tests the two proration view models (JV and multiple construction) end to end against SQLite
 * files built fresh for each test. NewSite creates the origin company 0011111, a second company
 * 0033333 with a construction under the same code, a tree with first-tier company 0022222, and
 * monthly working history of 2 + 3 = 5 days. Each test calls the view model in the screen's order:
 * DeleteTemps, then destinations, then proration through ModelsTests.Run, which waits for the done
 * or error notice. It then reads tw_prorate_result or the exported zips. Other tests check the
 * order and timing of notices, the split at October 1, and the real JV form.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;
using Xunit;

namespace Tests
{
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class ProrationTests
    {
        /// <summary>
        /// Both companies get a construction with this same code, so destinations in these tests
        /// are told apart by company code, not construction code.
        /// </summary>
        private const string Code = "00000000000000000001";

        /// <summary>
        /// Reads only the first entry of the archive and decodes it as Shift_JIS, so the Japanese
        /// name fields in the asserted CSV substrings compare as text.
        /// </summary>
        private static string ReadZippedCsv(string zip)
        {
            using (var file = Ionic.Zip.ZipFile.Read(zip))
            using (var reader = new StreamReader(file[0].OpenReader(), Encoding.GetEncoding("shift_jis")))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 画面の表と同じ列・値の行（グリッドの行を受け取るメソッドへ渡す）
        /// </summary>
        private static DataGridViewRow GridRow(DataTable table, string column, string value)
        {
            // An unbound grid gets one column per table column, in table order, so the ItemArray
            // added below lines up with the cells by position.
            var grid = new DataGridView();
            foreach (DataColumn col in table.Columns)
            {
                grid.Columns.Add(col.ColumnName, col.ColumnName);
            }
            // First throws when no row has the value, which fails the test there. The grid is
            // unbound, so the returned row holds the values as they were when this was called.
            grid.Rows.Add(table.AsEnumerable().First(r => r[column].ToString() == value).ItemArray);
            return grid.Rows[0];
        }

        /// <summary>
        /// Each row is flattened to its values joined by spaces, so one assertion can compare whole
        /// rows, e.g. "0033333 010000003 2".
        /// </summary>
        private static string[] Select(CurrentCondition c, string sql)
        {
            c.CurrentDbControl.OpenDb();
            DataTable table = c.CurrentDbControl.QuerySelect(sql);
            c.CurrentDbControl.CloseDb();
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// 元請（0011111）の工事（電子申請対象）を選び、締切年月日の就労実績（月別）に一次下請の作業員2人（2日と3日）を入れる。
        /// 按分先候補として別の会社（0033333）の工事も作る
        /// </summary>
        private static CurrentCondition NewSite(BaseViewModel vm, string cutoffDay = "99", string cutoffDate = "20261130")
        {
            // The temporary directory must exist because the export tests write to an "out" folder
            // beside it.
            var c = BaseViewModelTests.NewEnvironment();
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            // Each entry is contract code, branch code, name and the value stored in
            // ccus_company_id, split on commas.
            foreach (var company in new[] { "0011111,001,元請建設,10000000000001", "0033333,003,別元請建設,10000000000003" })
            {
                string[] f = company.Split(',');
                BaseViewModelTests.AddCompany(c, f[0], f[1], f[2], f[2], f[2] + "の工事");
                BaseViewModelTests.Execute(c.IndexDbFilePath, "UPDATE tm_company SET ccus_company_id = @p0 WHERE kyosai_keiyaku_code = @p1", f[3], f[0]);
                Assert.True(vm.CreateConstructionDbFile(f[0], f[1], f[0], f[1], Code));
                // Company DBs live under the "2026" folder. The construction period 2020/04/01 to
                // 2027/03/31 covers both cutoff dates the tests use (2020 and 2026). jv_status '0'
                // is set here, and OpenJvScreen later changes it to '1'.
                BaseViewModelTests.Execute(Path.Combine(c.CompaniesDirectoryPath, "2026", f[0] + "_" + f[1] + ".sqlite3"), "UPDATE tm_construction SET construction_starting_date = '2020/04/01', construction_completion_date = '2027/03/31', cutoff_date = @p0, report_type = '1', electronic_application_status = 'Y', jv_status = '0'", cutoffDay);
            }
            // 0022222 gets a company record but no construction DB. It appears only as the
            // first-tier company in the tree and in the working history.
            BaseViewModelTests.AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "下請の工事");
            // The inserts below go to c.ConstructionDbFilePath, so the registered company and the
            // connection to the origin construction are set before them.
            c.RegisteredCompanyKyosaiKeiyakuCode = "0011111";
            c.RegisteredCompanyBranchCode = "001";
            vm.ChangeCompanyConnection("0011111", "001", "", "元請建設", "元請建設", "");
            vm.ChangeConstructionConnection("0011111", "001", Code);
            // Key columns shared by both workers' rows: 0011111/001 owns the construction, is the
            // upper company and the receiver, and 0022222/002 is the first-tier company, the own
            // company and the reporter.
            const string keys = "kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code";
            string values = "'0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '0011111', '001', '0022222', '002'";
            // Two tree rows: the origin at the top, with itself as first, upper and own company,
            // and 0022222 directly under it.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, '0011111', '001', '0011111', '001', '0011111', '001', '元請建設', '元請建設', '元請建設'), ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')", Code);
            // Two workers at the cutoff date with total_stamps 2 and 3 and no adjustment. That
            // gives the 5 days that GetTotalDaysFromWhMonthly is asserted to return.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history_monthly (" + keys + ", working_year_month_cutoff_date, row_number, kyosai_worker_code, last_name, first_name, input_type, total_stamps, adjustment_days) VALUES (" + values + ", @p1, 1, '010000003', '山田', '太郎', '1', 2, 0), (" + values + ", @p1, 2, '020000006', '鈴木', '次郎', '1', 3, 0)", Code, cutoffDate);
            // Mirrors into the condition the same period, cutoff day, report type and status that
            // were written to the construction table above.
            c.SetConstructionMainInformation("0011111", "001", Code, "元請建設", "元請建設", "元請建設の工事", "", "2020/04/01", "2027/03/31", cutoffDay, "1", "Y", vm.GetSelectedConstructionIcon("0011111", "001", Code), "");
            vm.ChangeAttachFileAndSaveToXml();
            return c;
        }

        /// <summary>
        /// 画面と同じくJV工事の按分先を入れる：幹事会社（元請）自身の工事に2日、構成員（0033333）の工事に3日。一次下請（0022222）は構成員に割り当てる
        /// </summary>
        private static List<JvDestinationConstructionInfo> EnterJvDestinations(JvConstructionProrationFormViewModel vm)
        {
            // Clears the work tables so the day count and destination table start empty. Proration
            // later reads these tables.
            vm.DeleteTemps();
            Assert.Equal(5, vm.GetTotalDaysFromWhMonthly());
            // Both companies have a construction under Code, so the same code picks the sponsor's
            // and the partner's destination.
            var sponsor = vm.GetConstructionInfoNow("0011111", "001", Code);
            var partner = vm.GetConstructionInfoNow("0033333", "003", Code);
            // InsertRow only adds the destinations. DtTwDestinationConstructionTemp is filled by
            // the search event that Run waits on.
            vm.InsertRow(sponsor);
            vm.InsertRow(partner);
            ModelsTests.Run(vm, vm.EventSearchTwDestinationConstructionTemp, JvConstructionProrationFormViewModel.EventSearchTempComplete);
            foreach (DataRow row in vm.DtTwDestinationConstructionTemp.Rows)
            {
                // Sponsor 2 days and partner 3 days, which adds up to the monthly total of 5.
                row["input_prorate_stamps"] = row["prorate_destination_kyosai_keiyaku_code"].ToString() == "0011111" ? 2 : 3;
                // UpdateRow takes a grid row, so the DataRow just edited is copied into one first.
                vm.UpdateRow(GridRow(vm.DtTwDestinationConstructionTemp, "prorate_destination_kyosai_keiyaku_code", row["prorate_destination_kyosai_keiyaku_code"].ToString()));
            }
            // Loads the first-tier companies into the left list. AddRight then assigns 0022222 to
            // the partner's destination, and both lists are reloaded afterwards.
            vm.RefreshTwFirstCompany();
            vm.GetDtLeft();
            vm.AddRight(GridRow(vm.DtLeft, "first_kyosai_keiyaku_code", "0022222"), GridRow(vm.DtTwDestinationConstructionTemp, "prorate_destination_kyosai_keiyaku_code", "0033333"));
            vm.GetDtRight();
            vm.GetDtLeft();
            // A second search refreshes the destination table after the assignment.
            ModelsTests.Run(vm, vm.EventSearchTwDestinationConstructionTemp, JvConstructionProrationFormViewModel.EventSearchTempComplete);
            // EventProration gets these objects, not the table, so their stamps are set to the
            // same 2 and 3.
            sponsor.InputProrateStamps = 2;
            partner.InputProrateStamps = 3;
            return new List<JvDestinationConstructionInfo> { sponsor, partner };
        }

        /// <summary>
        /// 20日締めの 2020/09/21～2020/10/20（10/1 で分割する月）の日報：山田 9/25・10/5、鈴木 9/26・10/6・10/7
        /// </summary>
        private static void AddDailyAcrossOctoberFirst(CurrentCondition c)
        {
            const string keys = "kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code, working_year_month, row_number, kyosai_worker_code, last_name, first_name";
            string values = "'0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '0011111', '001', '0022222', '002'";
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history (" + keys + ", date_25, date_26) VALUES (" + values + ", '202009', 1, '010000003', '山田', '太郎', 1, 0), (" + values + ", '202009', 2, '020000006', '鈴木', '次郎', 0, 1)", Code);
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history (" + keys + ", date_05, date_06, date_07) VALUES (" + values + ", '202010', 1, '010000003', '山田', '太郎', 1, 0, 0), (" + values + ", '202010', 2, '020000006', '鈴木', '次郎', 0, 1, 1)", Code);
        }

        /// <summary>
        /// Partner 0033333 takes its 3 days from its first-tier company, worker by worker in seq
        /// order: 010000003's 2, then 1 of 020000006. The sponsor gets the other 2 days of
        /// 020000006.
        /// </summary>
        [Fact]
        public void JvConstructionProrationGivesThePartnersFirstCompanyToItAndTheRestToTheSponsor()
        {
            var vm = new JvConstructionProrationFormViewModel();
            var c = NewSite(vm);
            vm.WorkingYearMonthCutoffDate = "20261130";
            var destinations = EnterJvDestinations(vm);
            Assert.DoesNotContain(JvConstructionProrationFormViewModel.ErrorProration, ModelsTests.Run(vm, () => vm.EventProration(destinations), JvConstructionProrationFormViewModel.EventProrationDone, JvConstructionProrationFormViewModel.ErrorProration));
            // 構成員は割り当てた一次下請の作業員から3日を取り、残りの2日は幹事会社へ
            Assert.Equal(new[] { "0033333 010000003 2", "0033333 020000006 1", "0011111 020000006 2" },
                Select(c, "SELECT prorate_destination_kyosai_keiyaku_code, kyosai_worker_code, prorate_result_stamps FROM tw_prorate_result ORDER BY seq_number"));

            // The output folder sits beside the temporary directory.
            string output = Path.Combine(c.TemporaryDirectoryPath, "..", "out");
            Directory.CreateDirectory(output);
            // The export period is passed as yyyyMMdd here. The multiple-construction test passes
            // it with slashes.
            Assert.DoesNotContain(JvConstructionProrationFormViewModel.ErrorCreateZip, ModelsTests.Run(vm, () => vm.EventExportZip(output, "20261101", "20261130", ""), JvConstructionProrationFormViewModel.EventCreateZipDone, JvConstructionProrationFormViewModel.ErrorCreateZip));
            // One zip per destination, so 2.
            Assert.Equal(2, Directory.GetFiles(output, "*.zip", SearchOption.AllDirectories).Length);
            // The pattern keeps the underscore before the origin's name, so it cannot match the
            // partner's zip, whose name has one more character before that same text.
            Assert.Contains(",0022222,020000006,鈴木,次郎,2,", ReadZippedCsv(Assert.Single(Directory.GetFiles(output, "*_元請建設*.zip", SearchOption.AllDirectories))));
        }

        /// <summary>
        /// Both destinations belong to the origin company: its own construction and a second
        /// construction, 00000000000000000002.
        /// </summary>
        [Fact]
        public void MultipleConstructionProrationSplitsTheWorkersDaysOverTheConstructionsAndWritesTheirZips()
        {
            var vm = new MultipleConstructionProrationFormViewModel();
            var c = NewSite(vm);
            vm.WorkingYearMonthCutoffDate = "20261130";
            vm.DeleteTemps();
            Assert.Equal(5, vm.GetTotalDaysFromWhMonthly());

            // 按分日数は元請自身の工事に4日、同じ現場の元請の二期工事に1日
            BaseViewModelTests.Execute(Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3"), "INSERT INTO tm_construction (kyosai_keiyaku_code, branch_code, construction_code, kyosai_keiyaku_name, construction_name, record_status, construction_starting_date, construction_completion_date, cutoff_date, report_type, electronic_application_status, jv_status) VALUES ('0011111', '001', '00000000000000000002', '元請建設', '二期工事', 'Y', '2020/04/01', '2027/03/31', '99', '1', 'Y', '0')");
            Assert.True(vm.CreateConstructionDbFile("0011111", "001", "0011111", "001", "00000000000000000002"));
            var own = vm.GetConstructionInfoNow("0011111", "001", Code);
            var other = vm.GetConstructionInfoNow("0011111", "001", "00000000000000000002");
            // 按分先に選べるのは就労実績のない工事（画面は按分元以外で、選ぶときと按分するときにこれを確かめる）
            Assert.False(vm.CheckHasWorkingHistory(other) || other.HasWorkingHistory);
            Assert.True(vm.CheckHasWorkingHistory(own) && own.HasWorkingHistory);
            own.InputProrateStamps = 4;
            other.InputProrateStamps = 1;
            var destinations = new List<DestinationConstructionInfo> { own, other };
            // Fills the site ID sub-number of each destination before proration.
            vm.SetSiteIdSubNumberToDestinationConstruction(destinations);
            Assert.DoesNotContain(JvConstructionProrationFormViewModel.ErrorProration, ModelsTests.Run(vm, () => vm.EventProration(destinations), JvConstructionProrationFormViewModel.EventProrationDone, JvConstructionProrationFormViewModel.ErrorProration));
            // The 4 days for the origin are filled in seq order: 2 of worker 010000003, then 2 of
            // 020000006. The last day of 020000006 goes to the second construction.
            Assert.Equal(new[] { Code + " 010000003 2", Code + " 020000006 2", "00000000000000000002 020000006 1" },
                Select(c, "SELECT prorate_destination_construction_code, kyosai_worker_code, prorate_result_stamps FROM tw_prorate_result ORDER BY seq_number"));

            string output = Path.Combine(c.TemporaryDirectoryPath, "..", "out");
            Directory.CreateDirectory(output);
            Assert.DoesNotContain(JvConstructionProrationFormViewModel.ErrorCreateZip, ModelsTests.Run(vm, () => vm.EventExportZip(output, "2026/11/01", "2026/11/30", ""), JvConstructionProrationFormViewModel.EventCreateZipDone, JvConstructionProrationFormViewModel.ErrorCreateZip));
            // 按分先の工事ごとのZIP（就労実績のCSV）には、その工事へ按分した日数が載る
            Assert.Equal(2, Directory.GetFiles(output, "*.zip", SearchOption.AllDirectories).Length);
            // The second construction's zip carries only the 1 day prorated to it.
            Assert.Contains(",0022222,020000006,鈴木,次郎,1,", ReadZippedCsv(Assert.Single(Directory.GetFiles(output, "*_00000000000000000002_*.zip", SearchOption.AllDirectories))));
        }

        /// <summary>
        /// With no cutoff date set, proration fails at once. The test checks that the failure
        /// notice still comes at least 900 ms after the start notice.
        /// </summary>
        [Fact]
        public void MultipleConstructionProrationSendsItsFailureASecondAfterItsStartNotice()
        {
            var vm = new MultipleConstructionProrationFormViewModel();
            NewSite(vm);
            // 締切年月日が無いので按分はすぐ失敗する。画面は開始の通知で待機ダイアログを別スレッドから開き、失敗の通知で閉じる
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var at = new Dictionary<int, long>();
            vm.DelegatedEvent += e => { lock (at) at[e.DelegateNumber] = clock.ElapsedMilliseconds; };
            ModelsTests.Run(vm, () => vm.EventProrationForSpecialZipSplit(new List<DestinationConstructionInfo>()), JvConstructionProrationFormViewModel.ErrorProration);
            // Indexing throws if either notice never arrived, which also fails the test.
            lock (at) Assert.True(900 <= at[JvConstructionProrationFormViewModel.ErrorProration] - at[JvConstructionProrationFormViewModel.EventShowProgressBarOnProration]);
        }

        /// <summary>
        /// The screen starts the zip export on the done notice, so a failed proration must never
        /// send it.
        /// </summary>
        [Fact]
        public void JvConstructionProrationThatFailsSendsNoDoneNoticeThatWouldStartTheExport()
        {
            var vm = new JvConstructionProrationFormViewModel();
            NewSite(vm);
            // 締切年月日が無いので按分は失敗する。画面は按分完了の通知でZIP出力を始める
            var numbers = new List<int>();
            vm.DelegatedEvent += e => { lock (numbers) numbers.Add(e.DelegateNumber); };
            ModelsTests.Run(vm, () => vm.EventProrationForSpecialZipSplit(new List<JvDestinationConstructionInfo>()), JvConstructionProrationFormViewModel.ErrorProration);
            ((Thread)typeof(JvConstructionProrationFormViewModel).GetField("_Thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(vm)).Join();
            lock (numbers) Assert.DoesNotContain(JvConstructionProrationFormViewModel.EventProrationSpecialZipSplitDone, numbers);
        }

        /// <summary>
        /// Cutoff day 20 and cutoff date 2020/10/20 give the period 9/21 to 10/20. The daily rows
        /// split it into 2 days before 10/1 and 3 days from 10/1 on.
        /// </summary>
        [Fact]
        public void MultipleConstructionProrationOverTheOctoberFirstSplitProratesEachHalf()
        {
            var vm = new MultipleConstructionProrationFormViewModel();
            var c = NewSite(vm, "20", "20201020");
            AddDailyAcrossOctoberFirst(c);
            vm.WorkingYearMonthCutoffDate = "20201020";
            vm.DeleteTemps();

            // 按分日数：元請自身の工事に4日、別の会社の工事に1日（画面と同じく按分先の表にも入れる）
            var own = vm.GetConstructionInfoNow("0011111", "001", Code);
            var other = vm.GetConstructionInfoNow("0033333", "003", Code);
            vm.InsertRow(own);
            vm.InsertRow(other);
            ModelsTests.Run(vm, vm.EventSearchTwDestinationConstructionTemp, JvConstructionProrationFormViewModel.EventSearchTempComplete);
            foreach (DataRow row in vm.DtTwDestinationConstructionTemp.Rows)
            {
                // Origin 4 days and the other company 1 day, entered in the table as well as on
                // the objects below.
                row["input_prorate_stamps"] = row["prorate_destination_kyosai_keiyaku_code"].ToString() == "0011111" ? 4 : 1;
                vm.UpdateRow(GridRow(vm.DtTwDestinationConstructionTemp, "prorate_destination_kyosai_keiyaku_code", row["prorate_destination_kyosai_keiyaku_code"].ToString()));
            }
            own.InputProrateStamps = 4;
            other.InputProrateStamps = 1;
            var destinations = new List<DestinationConstructionInfo> { own, other };
            vm.SetSiteIdSubNumberToDestinationConstruction(destinations);
            Assert.DoesNotContain(JvConstructionProrationFormViewModel.ErrorProration, ModelsTests.Run(vm, () => vm.EventProrationForSpecialZipSplit(destinations), JvConstructionProrationFormViewModel.EventProrationSpecialZipSplitDone, JvConstructionProrationFormViewModel.ErrorProration));

            // 9/30 までの2日は元請の工事へ。10/1 以降の3日は元請の残り2日と別の会社の1日へ
            Assert.Equal(new[] { "0011111 010000003 1", "0011111 020000006 1" },
                Select(c, "SELECT prorate_destination_kyosai_keiyaku_code, kyosai_worker_code, prorate_result_stamps FROM tw_prorate_result ORDER BY seq_number"));
            Assert.Equal(new[] { "0011111 010000003 1", "0011111 020000006 1", "0033333 020000006 1" },
                Select(c, "SELECT prorate_destination_kyosai_keiyaku_code, kyosai_worker_code, prorate_result_stamps FROM tw_prorate_result_wk2 ORDER BY seq_number"));
        }

        /// <summary>
        /// The partner still takes its 3 days from first-tier company 0022222, now across the
        /// split. That is 1 day for each worker before 10/1 and 010000003's 10/5 after it. The
        /// sponsor gets 020000006's 10/6 and 10/7.
        /// </summary>
        [Fact]
        public void JvConstructionProrationOverTheOctoberFirstSplitWritesEachDestinationsOwnHalves()
        {
            var vm = new JvConstructionProrationFormViewModel();
            var c = NewSite(vm, "20", "20201020");
            AddDailyAcrossOctoberFirst(c);
            vm.WorkingYearMonthCutoffDate = "20201020";
            var destinations = EnterJvDestinations(vm);
            Assert.DoesNotContain(JvConstructionProrationFormViewModel.ErrorProration, ModelsTests.Run(vm, () => vm.EventProrationForSpecialZipSplit(destinations), JvConstructionProrationFormViewModel.EventProrationSpecialZipSplitDone, JvConstructionProrationFormViewModel.ErrorProration));

            // 画面は按分対象の期間が 10/1 をまたぐときにこれを立てる
            typeof(JvConstructionProrationFormViewModel).GetProperty("IsSpecialZipSplit").SetValue(vm, true);
            string output = Path.Combine(c.TemporaryDirectoryPath, "..", "out");
            Directory.CreateDirectory(output);
            Assert.Contains(JvConstructionProrationFormViewModel.EventCreateZipSpecialZipSplitDone, ModelsTests.Run(vm, () => vm.EventExportZipForSpecialZipSplit(output, "20200921", "20201020", ""), JvConstructionProrationFormViewModel.EventCreateZipSpecialZipSplitDone, JvConstructionProrationFormViewModel.ErrorCreateZip));
            // 構成員は 9/30 までに一次下請の2人の1日ずつと 10/1 以降に山田の1日、幹事会社は 10/1 以降に鈴木の2日
            string partnerBefore = ReadZippedCsv(Assert.Single(Directory.GetFiles(output, "*別元請建設* 9月30日まで.zip", SearchOption.AllDirectories)));
            Assert.Contains(",0022222,010000003,山田,太郎,1,", partnerBefore);
            Assert.Contains(",0022222,020000006,鈴木,次郎,1,", partnerBefore);
            Assert.Contains(",0022222,010000003,山田,太郎,1,", ReadZippedCsv(Assert.Single(Directory.GetFiles(output, "*別元請建設* 10月1日以降.zip", SearchOption.AllDirectories))));
            Assert.Contains(",0022222,020000006,鈴木,次郎,2,", ReadZippedCsv(Assert.Single(Directory.GetFiles(output, "*_元請建設* 10月1日以降.zip", SearchOption.AllDirectories))));
        }

        /// <summary>
        /// 今月の就労実績がある JV 工事を選んで画面を開き（対象期間は今月から）、検索が終わるまで待つ
        /// </summary>
        private static RensaRix.View.Ver2103.JvConstructionProrationForm OpenJvScreen()
        {
            // The cutoff date is the last day of the current month, so the working history falls
            // in the period the screen opens with.
            var today = System.DateTime.Today;
            var c = NewSite(new BaseViewModel(), "99", new System.DateTime(today.Year, today.Month, System.DateTime.DaysInMonth(today.Year, today.Month)).ToString("yyyyMMdd"));
            // Marks every construction in the origin's company DB as JV, so the JV screen accepts
            // the origin construction.
            BaseViewModelTests.Execute(Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3"), "UPDATE tm_construction SET jv_status = '1'");
            var form = new RensaRix.View.Ver2103.JvConstructionProrationForm();
            form.Show();
            // Waits for the form's search to finish before the tests read the grid.
            MenuFormsTests.Settle();
            return form;
        }

        private static string[] DestinationRows(Form form)
        {
            // Searches child controls as well. Single fails unless there is exactly one grid with
            // that name.
            var grid = (DataGridView)form.Controls.Find("uiGridDestinationConstructionTemp", true).Single();
            // Skips the grid's empty new-row line. Each row becomes "company code construction
            // code".
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["prorate_destination_kyosai_keiyaku_code"].Value + " " + r.Cells["prorate_destination_construction_code"].Value).ToArray();
        }

        [Fact]
        public void JvProrationScreenListsTheOriginConstructionWhenItsSearchIsDone()
        {
            using (var form = OpenJvScreen())
            {
                // 検索が終わると按分先の表に元請の工事が1行入り、按分先を選んで足せる
                Assert.Equal(new[] { "0011111 " + Code }, DestinationRows(form));
                // The branch selection button is enabled once the search is done.
                Assert.True(form.Controls.Find("uiButtonBranchSelection", true).Single().Enabled);
                MenuFormsTests.Answering(form.Close);
            }
        }

        [Fact]
        public void JvProrationScreenDeletesNoRowWhenNoneIsChecked()
        {
            using (var form = OpenJvScreen())
            {
                // 行削除：チェックのない行は消さず、チェックを求める知らせを出すだけ
                MenuFormsTests.Answering(((Button)form.Controls.Find("uiButtonDeleteRow", true).Single()).PerformClick);
                Assert.Equal(new[] { "0011111 " + Code }, DestinationRows(form));
                MenuFormsTests.Answering(form.Close);
            }
        }
    }
}
