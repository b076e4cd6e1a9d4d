/*
 * Checks that electronic-application ZIPs and a CCUS working-history CSV pass through the
 * confirmation and conversion screens. NewSite builds a fresh environment with a prime contractor,
 * one first-tier subcontractor and two workers' November monthly history, and binds the condition
 * to that construction. ExportDenshi then builds a ZIP of the requested operation type from that
 * condition. Each test feeds the ZIP, or a hand-written CSV, into a view model or a real form,
 * runs the same event order the screen uses, and checks the resulting rows, temp tables or Excel
 * cells.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;
using RensaRix.ViewModel.Ver2201;
using Xunit;

namespace Tests
{
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class ConfirmFilesTests
    {
        private const string Code = "00000000000000000001";

        /// <summary>
        /// 元請（0011111、CCUS事業者ID 10000000000001）の電子申請対象の工事を選び、11月の就労実績（月別）に一次下請の作業員2人（2日と3日）を入れる
        /// </summary>
        private static CurrentCondition NewSite(BaseViewModel vm)
        {
            // Each call starts from a new environment; the temporary directory must exist because
            // the working-history test later searches it for the extracted CSV.
            var c = BaseViewModelTests.NewEnvironment();
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            BaseViewModelTests.AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            BaseViewModelTests.AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "下請の工事");
            // Sets the prime contractor's CCUS company ID, branch business code, phone and cutoff
            // value in the index database; the construction row below repeats the same branch
            // business code and cutoff value.
            BaseViewModelTests.Execute(c.IndexDbFilePath, "UPDATE tm_company SET ccus_company_id = '10000000000001', branch_business_code = '1234567', tel = '03-1234-5678', cutoff_date = '99' WHERE kyosai_keiyaku_code = '0011111'");
            // The construction database sits under a year folder and is named code_branch; this
            // UPDATE has no WHERE clause, so it marks every construction in the file for
            // electronic application, with a period from April 2026 to March 2027 that covers the
            // November export window.
            BaseViewModelTests.Execute(Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3"), "UPDATE tm_construction SET construction_starting_date = '20260401', construction_completion_date = '20270331', cutoff_date = '99', report_type = '1', electronic_application_status = 'Y', jv_status = '0', branch_business_code = '1234567', business_code = '12345678901234', owner_name = '発注者'");
            c.RegisteredCompanyKyosaiKeiyakuCode = "0011111";
            c.RegisteredCompanyBranchCode = "001";
            vm.ChangeCompanyConnection("0011111", "001", "", "元請建設", "モトウケ", "");
            // Opened before the inserts below, which write to c.ConstructionDbFilePath.
            vm.ChangeConstructionConnection("0011111", "001", Code);
            // Two tree nodes: the prime as its own first, upper and own company, and the
            // subcontractor with the prime as its upper.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, '0011111', '001', '0011111', '001', '0011111', '001', '元請建設', '元請建設', '元請建設'), ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')", Code);
            const string keys = "kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code";
            string values = "'0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '0011111', '001', '0022222', '002'";
            // Both rows are the subcontractor's, with the prime as receiver; they give 2 and 3
            // stamps for cutoff 20261130, so the working-history test later expects 2 workers and
            // 2+3 = 5 days.
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_working_history_monthly (" + keys + ", working_year_month_cutoff_date, row_number, kyosai_worker_code, last_name, first_name, input_type, total_stamps, adjustment_days) VALUES (" + values + ", '20261130', 1, '010000003', 'ヤマダ', 'タロウ', '1', 2, 0), (" + values + ", '20261130', 2, '020000006', 'スズキ', 'ジロウ', '1', 3, 0)", Code);
            // Uses the same start and end dates as the database row, but written with slashes.
            c.SetConstructionMainInformation("0011111", "001", Code, "元請建設", "モトウケ", "本社ビル新築", "", "2026/04/01", "2027/03/31", "99", "1", "Y", vm.GetSelectedConstructionIcon("0011111", "001", Code), "");
            vm.ChangeAttachFileAndSaveToXml();
            return c;
        }

        /// <summary>
        /// 電子申請用ファイル作成画面のビューモデルと同じ条件で、選んだ工事の電子申請用ファイル（ZIP）を作る
        /// </summary>
        private static string ExportDenshi(CurrentCondition c, string operationType)
        {
            // Each operation type gets its own output folder, and the generator writes into its
            // work subfolder; the final Assert.Single requires exactly one ZIP in that folder.
            string output = Path.Combine(c.ExportDirectoryPath, operationType);
            string work = Path.Combine(output, "work");
            Directory.CreateDirectory(work);
            var map = new HashMap();
            // Every key below is read from the condition that NewSite set up, except for the fixed
            // reporting window.
            map.Put("OutputOperationType", operationType);
            map.Put("own_kyosai_keiyaku_code", c.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", c.ReportingCompanyBranchCode);
            map.Put("own_kyosai_keiyaku_name", c.ReportingCompanyKyosaiKeiyakuName);
            map.Put("construction_code", c.SelectedConstructionCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", c.SelectedContractorKyosaiKeiyakuCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", c.SelectedContractorBranchCode);
            map.Put("first_kyosai_keiyaku_code", c.SelectedFirstKyosaiKeiyakuCode);
            map.Put("first_branch_code", c.SelectedFirstBranchCode);
            map.Put("upper_kyosai_keiyaku_code", c.SelectedUpperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", c.SelectedUpperBranchCode);
            map.Put("cutoff_date", c.SelectedConstructionCutoffDay);
            map.Put("password", "");
            map.Put("FOLDER_NAME", work);
            // The send window is November 2026, which matches the 20261130 cutoff of the inserted
            // history.
            map.Put("SendStartDate", "2026/11/01");
            map.Put("SendEndDate", "2026/11/30");
            // This value comes back as report_date in the working-history test.
            map.Put("reporting_date", "20261210");
            map.Put("CREATED_AT", ApplicationCommon.GetNowYmdhmsShort());
            map.Put("application_construction_code", "");
            var model = new DenshiFileExportFormModel(c);
            // Clears the work space first, so files from an earlier run are not packed into the
            // ZIP.
            model.ClearWorkSpace(c, true);
            // The database is open only while GenerateFile runs, and 0 means success.
            c.CurrentDbControl.OpenDb();
            Assert.Equal(0, model.GenerateFile(c.CurrentDbControl, map));
            c.CurrentDbControl.CloseDb();
            // OutputDirPath must be set before ExecuteOutputZipFile, and the ZIP is looked for in
            // this folder.
            c.OutputDirPath = output;
            Assert.Equal(0, model.ExecuteOutputZipFile());
            // Returns the single ZIP path; the test fails if there are zero ZIPs or more than one.
            return Assert.Single(Directory.GetFiles(output, "*.zip"));
        }

        [Fact]
        public void ConstructionFileFromTheDenshiExportIsShown()
        {
            // The BaseViewModel is only used to build the site; the confirm view model reads the
            // shared condition.
            var c = NewSite(new BaseViewModel());
            var vm = new ConfirmDenshiConstructionFileFormViewModel();
            string zip = ExportDenshi(c, "constructionInfo");

            // 画面と同じく、ファイルとパスワードを渡して読み込む
            vm.Map.Put("file_path", zip);
            // ExportDenshi used an empty password, so the reader gets an empty one too.
            vm.Map.Put("password", "");
            // Run's result must include ReadComplete; the two error codes are passed with it.
            Assert.Contains(ConfirmDenshiConstructionFileFormViewModel.ReadComplete, ModelsTests.Run(vm, vm.EventReadZipFileConfirm,
                ConfirmDenshiConstructionFileFormViewModel.ReadComplete, ConfirmDenshiConstructionFileFormViewModel.ErrorConfirm, ConfirmDenshiConstructionFileFormViewModel.ErrorOther));
            // Exactly one construction row, and it belongs to the prime contractor.
            DataRow row = Assert.Single(vm.DtDetail.Rows.Cast<DataRow>());
            Assert.Equal("0011111", row["kyosai_keiyaku_code"]);
            Assert.Equal("本社ビル新築", row["construction_name"]);
        }

        [Fact]
        public void WorkingHistoryFileFromTheDenshiExportIsShown()
        {
            var c = NewSite(new BaseViewModel());
            var vm = new ConfirmDenshiWorkingHistoryFileFormViewModel();
            string zip = ExportDenshi(c, "workingReport");

            // 画面の確認ボタンと同じ順：一時テーブルを空にし、ファイルを確認して一時テーブルへ入れ、通知を受けて一覧を取り出す
            vm.DeleteTempTables();
            vm.Map.Put("password", "");
            vm.Map.Put("file_path", zip);
            // Success here is notification 1; 10 and 9999 are the other codes passed in.
            Assert.Contains(1, ModelsTests.Run(vm, vm.EventReadZipFileConfirmAndInsertTemp, 1, 10, 9999));
            // ファイルの2行目（ヘッダのデータ行）は レコード区分 1、ファイルID の順。明細もそのファイルIDで一時テーブルに入る
            string csv = Assert.Single(Directory.GetFiles(c.TemporaryDirectoryPath, "*.csv", SearchOption.AllDirectories));
            // Reads the file as Shift_JIS, takes its second line and its second comma field, then
            // strips the quotes to get the file ID.
            string fileId = File.ReadAllLines(csv, Encoding.GetEncoding("shift_jis"))[1].Split(',')[1].Trim('"');
            // Uses SQLite's || operator, so the header table must hold exactly one row, with this
            // file ID and record type 1.
            Assert.Equal(new[] { fileId + " 1" }, BulkImportTests.Select(c.CurrentDbControl, "SELECT file_id || ' ' || record_type FROM tw_working_history_report_header"));
            Assert.Equal(new[] { fileId }, BulkImportTests.Select(c.CurrentDbControl, "SELECT DISTINCT file_id FROM tw_working_history_report_statement"));
            // Searching the temp tables reports notification 0 on success.
            Assert.Contains(0, ModelsTests.Run(vm, vm.EventSearchTemp, 0, 9999));
            Assert.Equal("20261210", vm.Map.Get("report_date"));
            DataRow row = Assert.Single(vm.DtTempDetail.Rows.Cast<DataRow>());
            // Two workers (ヤマダ and スズキ), and 5 days from their 2 + 3 stamps.
            Assert.Equal("2", row["Ninzu"].ToString());
            Assert.Equal("5", row["Nissu"].ToString());
            Assert.Equal("本社ビル新築", row["construction_name"]);
            // 画面は共済契約者番号をハイフン付きの表示列で出す
            Assert.Equal(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen("0011111"), row["KyosaiKeiyakuCodeDisplay"]);
        }

        [Fact]
        public void CcusWorkingHistoryCsvIsConvertedIntoExcel5()
        {
            var c = NewSite(new BaseViewModel());
            var vm = new ConvertCcusWorkingHistoryIntoExcel5FormViewModel();
            // Written next to the temporary directory, not inside it.
            string input = Path.Combine(c.TemporaryDirectoryPath, "..", "ccus.csv");
            // One cell per day of the month; index 1 and index 2 are days 2 and 3, marked "1".
            var days = Enumerable.Repeat("", 31).ToArray();
            days[1] = "1";
            days[2] = "1";
            // 16 fixed fields, then four counts ("2","2","0","0") with the 31 day cells, then the
            // same block again, then 4 job fields, for 90 columns in all; the worker's kyosai
            // number is 1234567890 and the site is 駅前現場.
            string detail = "\"10000000000001\",\"元請建設\",\"\",\"0011111\",\"法人\",\"12345678901234\",\"山田 太郎\",\"ヤマダ タロウ\",\"1234567890\",\"20000000000002\",\"発注元建設\",\"55555555555555\",\"駅前現場\",\"\",\"\",\"\",\"2\",\"2\",\"0\",\"0\","
                + string.Join(",", days.Select(d => "\"" + d + "\"")) + ",\"2\",\"2\",\"0\",\"0\"," + string.Join(",", days.Select(d => "\"" + d + "\"")) + ",\"型枠工\",\"職長\",\"\",\"無\"";
            // The title row has the same layout as the detail row: 16 + 4 + 31 + 4 + 31 + 4 = 90
            // column titles.
            string titles = "所属事業者ＩＤ,所属事業者名,所属事業者_技能者の所属事業者と異なる場合,所属事業者_建設業退職金共済制度共済契約者番号,所属事業者_法人・個人区分,技能者ＩＤ,技能者名,技能者名フリガナ,技能者_建設業退職金共済制度被共済者番号,元請事業者_事業者ID,元請事業者_事業者名,現場ID,現場名,工事名・工事内容,工事種類名,有害物の取り扱いの有無,"
                + "就業履歴数_計上・非計上,就業履歴数_現場登録済（計上）,就業履歴数_現場_登録済_現場未承認（非計上）,就業履歴数_現場未登録_（非計上）," + string.Join(",", Enumerable.Range(1, 31).Select(d => d + "日")) + ","
                + "就業履歴数_計上・非計上,就業履歴数_現場登録済（計上）,就業履歴数_現場_登録済_現場未承認（非計上）,就業履歴数_現場未登録_（非計上）," + string.Join(",", Enumerable.Range(1, 31).Select(d => d + "日")) + ",就業内容_職種,就業内容_立場,就業内容_作業内容,就業内容_有害物質の取り扱い、有害業務への従事有無";
            // The file is a two-line report banner, then the title row, then one detail row, with
            // CRLF line ends and Shift_JIS encoding.
            File.WriteAllText(input, "帳票№,帳票名,対象期間,出力日時,出力者ID,出力者名,出力者立場\r\n\"2-4\",\"就業履歴一覧\",\"2026-11\",\"2026/12/01 10:00\",\"u1\",\"元請\",\"所属\"\r\n" + titles + "\r\n" + detail + "\r\n", Encoding.GetEncoding("shift_jis"));

            // 画面と同じ順：確認して一時テーブルへ → 通知を受けて一覧 → 変換 → 出力先へ移す
            Assert.Contains((int)BaseViewModel.DelegateNumber.SearchTemp, ModelsTests.Run(vm, () => vm.EventReadCSVFileConfirmAndInsertTemp(input),
                (int)BaseViewModel.DelegateNumber.SearchTemp, (int)BaseViewModel.DelegateNumber.ShowDataGrid, (int)BaseViewModel.DelegateNumber.ShowOutputMessage, (int)BaseViewModel.DelegateNumber.KnDialogDisplay));
            Assert.Contains((int)BaseViewModel.DelegateNumber.ShowDataGrid, ModelsTests.Run(vm, vm.EventSearchTemp, (int)BaseViewModel.DelegateNumber.ShowDataGrid, (int)BaseViewModel.DelegateNumber.KnDialogDisplay));
            // Exactly one converted row, which must need the worker registered.
            Assert.Equal("2．変換できます（被共済者を登録します）", Assert.Single(vm.DtTempDetail.Rows.Cast<DataRow>())["ConvertPossibility"]);
            Assert.Contains((int)BaseViewModel.DelegateNumber.AddOperationReportLog, ModelsTests.Run(vm, vm.EventExecuteConvert, (int)BaseViewModel.DelegateNumber.AddOperationReportLog, (int)BaseViewModel.DelegateNumber.KnDialogDisplay));
            string output = Path.Combine(c.ExportDirectoryPath, "excel5");
            Directory.CreateDirectory(output);
            // The converted workbook is moved into the output folder, where exactly one .xlsx must
            // end up.
            vm.MoveOutputFile(output);
            string book = Assert.Single(Directory.GetFiles(output, "*.xlsx"));

            // The reader works in its own random temp folder, apart from the environment's
            // folders.
            string readWork = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(readWork);
            var reader = new ExcelCreate(readWork);
            Assert.Equal(0, reader.Initialize("事務受託様式一式", readWork, 0));
            object objBook;
            // Every reader call returns 0 on success, and GetDataInCellTr needs the book object
            // that StartTran gives.
            Assert.Equal(0, reader.StartTran(0, book, out objBook));
            // 現場名、技能者（被共済者番号・カナ氏名）、CSVで就業した2日の印と日数計が入る
            string[] expected = { "3,13,駅前現場", "4,25,1234567890", "6,25,ヤマダ", "7,25,タロウ", "9,25,1", "40,25,2" };
            foreach (string[] cell in expected.Select(e => e.Split(',')))
            {
                string data;
                Assert.Equal(0, reader.GetDataInCellTr(0, int.Parse(cell[0]), int.Parse(cell[1]), out data, objBook));
                Assert.Equal(cell[2], data);
            }
            // The book is closed with EndTran before the reader is disposed.
            Assert.Equal(0, reader.EndTran(objBook));
            reader.Dispose();
        }

        [Fact]
        public void WorkingHistoryViewerScreenShowsTheRowsOfTheZip()
        {
            var c = NewSite(new BaseViewModel());
            string zip = ExportDenshi(c, "workingReport");
            // The real form is shown and disposed by the using block, so its controls are found by
            // name and driven directly.
            using (var form = new RensaRix.View.Ver2103.ConfirmDenshiWorkingHistoryFileForm())
            {
                form.Show();
                MenuFormsTests.Settle();
                // 画面の内容確認：確認と一覧の検索が待機ダイアログを出しながら続けて走り、明細が表に出る
                form.Controls.Find("uiTextFileName", true).Single().Text = zip;
                // The click is run through Answering, since confirming opens a wait dialog; Settle
                // follows before the grid is read.
                MenuFormsTests.Answering(() => ((System.Windows.Forms.Button)form.Controls.Find("uiButtonConfirm", true).Single()).PerformClick());
                MenuFormsTests.Settle();
                var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("uiGridWorkingHistory", true).Single();
                // Skips the grid's new-row placeholder, so exactly one data row must remain.
                Assert.Equal("本社ビル新築", Assert.Single(grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Where(r => !r.IsNewRow)).Cells["construction_name"].Value);
                MenuFormsTests.Answering(form.Close);
            }
        }

        [Fact]
        public void ConstructionViewerScreenConfirmsTheZipAgain()
        {
            var c = NewSite(new BaseViewModel());
            string zip = ExportDenshi(c, "constructionInfo");
            using (var form = new RensaRix.View.Ver2103.ConfirmDenshiConstructionFileForm())
            {
                form.Show();
                MenuFormsTests.Settle();
                // 確認を続けて2度押す（待機ダイアログが開く前に終わりの通知が届くと、プログラムが終わるかダイアログが閉じなかった）
                form.Controls.Find("uiTextFileName", true).Single().Text = zip;
                var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("uiGridConstructionInfo", true).Single();
                // Confirming twice and checking after each pass shows that the second read
                // replaces the grid rows instead of adding to them.
                for (int i = 0; i < 2; i++)
                {
                    MenuFormsTests.Answering(() => ((System.Windows.Forms.Button)form.Controls.Find("uiButtonConfirm", true).Single()).PerformClick());
                    MenuFormsTests.Settle();
                    Assert.Equal("本社ビル新築", Assert.Single(grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Where(r => !r.IsNewRow)).Cells["construction_name"].Value);
                }
                MenuFormsTests.Answering(form.Close);
            }
        }
    }
}
