/*
 * Drives the program's bulk import and export screens end to end through their view models. Each
 * test builds a fresh environment with a reporting company, and often a construction with two
 * linked workers. It then writes an input file (a filled Excel template, a Shift_JIS CSV or a
 * UTF-8 CSV without BOM) and runs the confirm and import steps on the view models' own threads.
 * Finally it checks the rows that land in the company and construction SQLite databases. Run is
 * the shared bridge to those threads: every asynchronous step goes through it and waits for a
 * finishing notification number.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RensaRix.Common;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2201;
using RensaRix.ViewModel.Ver2207;
using RensaRix.ViewModel.Ver2303;
using Xunit;

namespace Tests
{
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class BulkImportTests
    {
        /// <summary>
        /// 画面と同じくスレッドを起動し、待つ通知番号のどれかが来たらその番号を返す
        /// </summary>
        internal static int Run(BaseViewModel vm, System.Action start, params int[] expected)
        {
            // Holds the notification number that ended the wait; the handler writes it on the view
            // model's thread and Run reads it after WaitOne returns.
            int last = 0;
            var done = new ManualResetEvent(false);
            // Only numbers in expected end the wait, so progress notices raised along the way pass
            // through. If a second expected number arrives before the handler is removed, last
            // holds that later one.
            BaseViewModel.MyEventHandler handler = e => { if (expected.Contains(e.DelegateNumber)) { last = e.DelegateNumber; done.Set(); } };
            // The handler is attached before start runs, so a notice raised before start returns
            // is still seen.
            vm.DelegatedEvent += handler;
            start();
            // Caps the wait at 60 seconds, so a step that never reports fails the test instead of
            // blocking it.
            Assert.True(done.WaitOne(60000));
            vm.DelegatedEvent -= handler;
            return last;
        }

        /// <summary>
        /// レコード区分と項目を列数まで空で埋めた1行
        /// </summary>
        internal static string Line(int columns, params string[] items)
        {
            // Pads with empty strings to exactly columns fields. For example, Line(50, "01", a, b,
            // c, d) gives 5 items plus 45 empties, joined by 49 commas. More items than columns
            // makes the Repeat count negative, which throws.
            return string.Join(",", items.Concat(Enumerable.Repeat("", columns - items.Length)));
        }

        /// <summary>
        /// Path of the compiled entry executable; it is static and non-null once the one-time setup
        /// has run, so later tests skip it.
        /// </summary>
        private static string _entry;

        /// <summary>
        /// プログラムは実行ファイルの親フォルダ名から sysfiles（個社CSVの office）を探す。テストの実行役の下では
        /// 実行ファイル（エントリーアセンブリ）が無いので、最初に一度だけ tool/bin/entry.exe をこのドメインで起動しておく
        /// </summary>
        private static void UseEntryAssembly()
        {
            if (_entry != null) return;
            // A random temp folder keeps separate runs apart; the tool\bin nesting gives the
            // executable the parent folders the program looks at.
            _entry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "tool", "bin", "entry.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(_entry));
            // The source has an empty Main, so the executable returns at once when run.
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = _entry }, "class P { static void Main() {} }");
            Assert.False(result.Errors.HasErrors);
            // Running it through ExecuteAssembly in the current domain makes it the domain's entry
            // assembly for the rest of the process.
            System.AppDomain.CurrentDomain.ExecuteAssembly(_entry);
        }

        internal static CurrentCondition NewReporter(string code, string branch, params string[] officeCodes)
        {
            UseEntryAssembly();
            // Each reporter starts from a fresh environment, so earlier tests' files and databases
            // are not reused.
            var c = BaseViewModelTests.NewEnvironment();
            // 建退共の個社CSV（先頭2桁のファイルに 番号,名称,任意組合フラグ）
            Directory.CreateDirectory(c.OfficeDirectoryPath);
            // Each office code becomes one line, for example "0011111" gives "0011111,office,0".
            // Every code used here starts with 00, which matches the file name.
            File.WriteAllLines(Path.Combine(c.OfficeDirectoryPath, "00.csv"), officeCodes.Select(x => x + ",office,0"));
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            // The company row has to exist before the connection is switched to it below.
            BaseViewModelTests.AddCompany(c, code, branch, "一次工業", "イチジ", "既存工事");
            c.RegisteredCompanyKyosaiKeiyakuCode = code;
            c.RegisteredCompanyBranchCode = branch;
            var vm = new BaseViewModel();
            vm.ChangeCompanyConnection(code, branch, "", "一次工業", "イチジ", "");
            // Saving the attached-file settings lets view models created later in the test find
            // this company.
            vm.ChangeAttachFileAndSaveToXml();
            return c;
        }

        /// <summary>
        /// Opens the database, runs the query and closes it again, so no connection stays open
        /// between assertions. Returns the first column of each row as text, in the query's order.
        /// </summary>
        internal static string[] Select(SqliteController.DbControl db, string sql)
        {
            db.OpenDb();
            DataTable table = db.QuerySelect(sql);
            db.CloseDb();
            return table.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>
        /// 報告会社（0011111 000）の工事（2026/04～2027/03、月末締め）に作業員2人を紐付けて選ぶ
        /// </summary>
        private static CurrentCondition NewConstructionWithWorkers()
        {
            // The reporter is the only office listed, so it is the only company the office CSV
            // knows.
            var c = NewReporter("0011111", "000", "0011111");
            const string code = "00000000000000000001";
            var vm = new BaseViewModel();
            // The connection is switched to the construction first, so the main information set
            // next applies to it, and the save after that persists it.
            vm.ChangeConstructionConnection("0011111", "000", code);
            c.SetConstructionMainInformation("0011111", "000", code, "一次工業", "イチジ", "既存工事", "", "2026/04/01", "2027/03/31", "99", "1", "N", "", "");
            vm.ChangeAttachFileAndSaveToXml();
            // Each worker needs a master row in the company database and a link row in the
            // construction database; @p0 and @p1 take the extra arguments in order.
            foreach (var worker in new[] { "010000003", "020000006" })
            {
                BaseViewModelTests.Execute(c.CompanyDbFilePath, "INSERT INTO tm_worker (kyosai_keiyaku_code, kyosai_worker_code, corporate_number, last_name, first_name, stamp_type, first_book_delivered_date, last_updated_date_of_book) VALUES ('0011111', @p0, '', 'ヤマダ', 'タロウ', '1', '20260401', '20260401')", worker);
                BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_and_worker (kyosai_keiyaku_code, branch_code, construction_code, own_kyosai_keiyaku_code, own_branch_code, kyosai_worker_code) VALUES ('0011111', '000', @p0, '0011111', '000', @p1)", code, worker);
            }
            return c;
        }

        /// <summary>
        /// 書き出したテンプレートを利用者の置き場（作業フォルダは確認のたびに空になる）へ写し、利用者が書く値
        /// （"G4=2026" のようにセル番地と値）を入れる。表計算ソフトが計算するセル（報告期間の初日と、その下の
        /// 日付の行）もここでは値で入れる（2026年11月、月末締め）。画面は確認と取込の間、待機ダイアログを出している
        /// </summary>
        private static string Fill(CurrentCondition c, string template, string name, int kind, int dateRow, params string[] cells)
        {
            // The workbook goes beside the office folder, outside the working folder that each
            // confirm empties.
            string book = Path.Combine(Path.GetDirectoryName(c.OfficeDirectoryPath), name + ".xlsx");
            File.Copy(template, book);
            var excel = new ExcelCreateTools.ExcelCreate(Path.GetDirectoryName(book));
            // kind is passed to Initialize unchanged; the callers give 32 and 31 for their two
            // templates.
            Assert.Equal(0, excel.Initialize(name, Path.GetDirectoryName(book), kind));
            object sheet;
            Assert.Equal(0, excel.StartTran(0, book, out sheet));
            // The computed date cell S{dateRow} is appended after the user's cells.
            foreach (var cell in cells.Concat(new[] { "S" + dateRow + "=2026年11月1日" }))
            {
                // Splits a cell such as "AN14=3" into letters "AN" and digits "14"; the value is
                // whatever follows the '='.
                string column = new string(cell.TakeWhile(char.IsLetter).ToArray()), row = new string(cell.Skip(column.Length).TakeWhile(char.IsDigit).ToArray());
                // Reads the letters as a base-26 column number, then makes it zero-based: AN gives
                // 1*26+14 = 40, so x = 39. Row 14 becomes index 13 in the call below.
                int x = column.Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1) - 1;
                excel.SetDataInCellHorisontalTr(0, x, int.Parse(row) - 1, new List<string> { cell.Substring(cell.IndexOf('=') + 1) }, sheet);
            }
            // Writes 1 to 30 rightward from zero-based column 7 (H) on zero-based row dateRow,
            // which is the sheet row below dateRow. With dateRow 10, S10 holds the date and row 11
            // gets the values in H through AK.
            excel.SetDataInCellHorisontalTr(0, 7, dateRow, Enumerable.Range(1, 30).Select(d => d.ToString()).ToList(), sheet);
            Assert.Equal(0, excel.EndTran(sheet));
            // Prepared before confirm starts, since the screen shows the wait dialog between
            // confirm and import.
            BrisaTra.CommonTools.PrepareWaitDialog();
            return book;
        }

        /// <summary>
        /// 画面のとおり確認してから取り込み、工事の月別就労実績（被共済者番号と合計日数）を返す。二つの画面の
        /// ビューモデルは同じ名前の通知番号（EventConfirmDone など）を持つ
        /// </summary>
        private static string[] ConfirmAndImport(CurrentCondition c, BaseViewModel vm, System.Action confirm, System.Action import)
        {
            // Reads each number by reflection from a static field of the concrete view model type,
            // so one helper serves both screens.
            System.Func<string, int> number = name => (int)vm.GetType().GetField(name).GetValue(null);
            // If confirm fails, Assert.Equal reports the failure number it got; import only starts
            // after a successful confirm.
            Assert.Equal(number("EventConfirmDone"), Run(vm, confirm, number("EventConfirmDone"), number("EventConfirmFailed")));
            Assert.Equal(number("EventImportDone"), Run(vm, import, number("EventImportDone"), number("EventImportFailed")));
            // Each row comes back as "worker total", ordered by worker number, so the expected
            // arrays can be compared directly.
            return Select(new SqliteController.DbControl(c.ConstructionDbFilePath, ""), "SELECT kyosai_worker_code || ' ' || total_stamps FROM tr_working_history_monthly ORDER BY kyosai_worker_code");
        }

        [Fact]
        public void IkkatsuExcelTemplateFilledWithDaysImports()
        {
            var c = NewConstructionWithWorkers();
            var vm = new IkkatsuExcelImportFormViewModel();
            // A result of 0 means the template was exported and TemplateFilePath can be copied.
            Assert.Equal(0, vm.ExportTemplate());
            // 利用者は年・月・締日、元請会社、作業員の行（3日と2日）を書く
            string book = Fill(c, vm.TemplateFilePath, "一括入力用Excel", 32, 10, "G4=2026", "G5=11", "G6=月末", "B8=0011111", "B9=000",
                "B14=0011111", "C14=000", "E14=010000003", "F14=ヤマダ", "G14=タロウ", "H14=1", "I14=1", "J14=1", "AN14=3",
                "B15=0011111", "C15=000", "E15=020000006", "F15=スズキ", "G15=ジロウ", "H15=1", "K15=1", "AN15=2");
            // The expected totals match the AN column of each worker row: 3 and 2.
            Assert.Equal(new[] { "010000003 3", "020000006 2" }, ConfirmAndImport(c, vm, () => vm.EventConfirmFile(book), vm.EventImportFile));
        }

        [Fact]
        public void OfficeAssociationTemplateFilledWithDaysImports()
        {
            var c = NewConstructionWithWorkers();
            var vm = new OfficeAssociationExcelImportFormViewModel();
            Assert.Equal(0, vm.ExportTemplate());
            // 書き出されたテンプレートは共済契約者番号と工事コードも空なので、利用者がそれらも書く
            string book = Fill(c, vm.TemplateFilePath, "事務組合専用就労実績入力様式", 31, 7, "B4=0011111", "B5=00000000000000000001", "G4=2026", "G5=11", "G6=月末",
                "B11=0011111", "C11=000", "E11=010000003", "F11=ヤマダ", "G11=タロウ", "H11=1", "I11=1", "AN11=2");
            // This view model also takes the book path through FileNameFullPath before its confirm
            // runs.
            vm.FileNameFullPath = book;
            Assert.Equal(new[] { "010000003 2" }, ConfirmAndImport(c, vm, () => vm.EventConfirmFile(book, false), vm.EventImportFile));
        }

        [Fact]
        public void DataSharingExportsAConstructionIntoTheChosenFolder()
        {
            var c = NewConstructionWithWorkers();
            string folder = Path.Combine(Path.GetDirectoryName(c.OfficeDirectoryPath), "共有");
            Directory.CreateDirectory(folder);
            // 本支店データ共有のビューモデルは内部クラスなので、画面がするとおりに値を渡して作成を始める
            var type = typeof(BaseViewModel).Assembly.GetType("RensaRix.ViewModel.Ver2010.DataSharingFormViewModel");
            // Passing true lets CreateInstance use a non-public constructor.
            var vm = (BaseViewModel)System.Activator.CreateInstance(type, true);
            foreach (var value in new[] { new[] { "OutputOperationType", "ShareConstruction" }, new[] { "ConstructionCode1", "00000000000000000001" }, new[] { "Password", "" }, new[] { "FolderName", folder } })
            {
                // Each pair is a property name and its value; every value is set as a string.
                type.GetProperty(value[0]).SetValue(vm, value[1]);
            }
            // The done and failed numbers come from static fields of the same type.
            int done = (int)type.GetField("EventFileGenerationDone").GetValue(null), failed = (int)type.GetField("ErrorOutputFile").GetValue(null);
            Assert.Equal(done, Run(vm, () => type.GetMethod("EventOutputFile").Invoke(vm, null), done, failed));
            // Requires exactly one zip whose name carries the reporter's code and branch; the
            // wildcard matches the rest of the name.
            Assert.Single(Directory.GetFiles(folder, "工事情報共有ファイル_0011111_000_*.zip"));
        }

        [Fact]
        public void MemberOfficeUpdateReportsAMisnamedFileAsACaseOfItsForm()
        {
            var c = NewReporter("0011111", "000", "0011111");
            // 内容は正しいが名前が update.csv でないファイル
            string file = Path.Combine(Path.GetDirectoryName(c.OfficeDirectoryPath), "kanyu.csv");
            // Two Shift_JIS lines with quoted fields; only the file name departs from what the
            // check expects.
            File.WriteAllLines(file, new[] { "\"20261201\",\"\",\"\"", "\"0011111\",\"元請建設\",\"0\"" }, Encoding.GetEncoding("shift_jis"));
            var vm = new CompanyNameFinderUpdateCsvImportFormViewModel();
            // The list covers every number that can end the check, so the wait ends whatever the
            // outcome. The assertion then separates warnings from other numbers.
            int code = Run(vm, () => vm.EventCheckData(file), 1001, 1003, 1004, 1005, 2001, 2002, 2003, 3001, 3002, 9999, 10002);
            // 画面は Const.CompanyNameFinderUpdateCsvCheck の各値に警告を出し、それ以外の番号ではプログラムを終える
            Assert.True(System.Enum.IsDefined(typeof(Const.CompanyNameFinderUpdateCsvCheck), code), code.ToString());
        }

        [Fact]
        public void CcusFirstTierCsvImportsItsWorkersAndWorkingHistory()
        {
            // The reporter 0022222 is the first-tier company; both codes are in the office list.
            var c = NewReporter("0022222", "000", "0011111", "0022222");
            // 報告会社（一次）の技能者2人（11月に3日ずつ）
            string csv = WriteCcusFirstCsv(c, new string[0], new[] { First, "30000000000001", "010000003", "山田太郎", "ヤマダ", "タロウ" },
                new[] { First, "30000000000002", "020000006", "鈴木次郎", "スズキ", "ジロウ" });

            // The same CSV path is given for the CSV and for the zip.
            var vm = new CcusBulkImportFirstFormViewModel { CsvFileFullPath = csv, ZipFileFullPath = csv };
            // Passing true confirms and then goes on to import. Any of the four error notices also
            // ends the wait, and the assertion then reports it.
            Assert.Equal(BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, Run(vm, () => vm.EventConfirm(true, null, null, false),
                BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, BaseCcusBulkImportViewModel.EventConfirmFileError, BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure));
            Assert.Equal(BaseCcusBulkImportViewModel.EventImportDone, Run(vm, vm.EventImport,
                BaseCcusBulkImportViewModel.EventImportDone, BaseCcusBulkImportViewModel.EventImportFailure));

            // 作業員は報告会社の会社DBに、就労履歴（月別）は作られた工事DBに入る
            Assert.Equal(new[] { "ヤマダ", "スズキ" }, Select(c.CurrentDbControl, "SELECT last_name FROM tm_worker WHERE kyosai_keiyaku_code = '0022222' ORDER BY kyosai_worker_code"));
            // Finds the construction database created for the site by its ID suffix, searching all
            // subfolders; Assert.Single requires exactly one match.
            var constructionDb = new SqliteController.DbControl(Assert.Single(Directory.GetFiles(c.ConstructionsDirectoryPath, "*_" + Site + ".sqlite3", SearchOption.AllDirectories)), "");
            Assert.Equal(new[] { "010000003 3", "020000006 3" }, Select(constructionDb, "SELECT kyosai_worker_code || ' ' || total_stamps FROM tr_working_history_monthly ORDER BY kyosai_worker_code"));
        }

        [Fact]
        public void DokujiCsvImportsItsWorkersAndWorkingHistory()
        {
            var c = NewReporter("0011111", "000", "0011111", "0022222");
            // The branch business code 0000001 used by the 21 record has to exist in the index
            // database.
            BaseViewModelTests.Execute(c.IndexDbFilePath, "INSERT INTO tm_branch_business (kyosai_keiyaku_code, branch_business_code, branch_business_name, validity_status) VALUES ('0011111', '0000001', '本店', '1')");
            // 31 day flags whose first 3 are "1", so each worker's total is 3, the same as the
            // count field in the row.
            var days = Enumerable.Range(1, 31).Select(d => d <= 3 ? "1" : "0");
            // The header has 55 columns: レコード区分 plus 列02 to 列55, that is 54 names from Range(2,
            // 54).
            var lines = new List<string>
            {
                "レコード区分," + string.Join(",", Enumerable.Range(2, 54).Select(i => "列" + i.ToString("00"))),
                Line(55, "01", "EXT->TOOL", "1.1", "20261201120000", "テスト"),
                Line(55, "11", "0011111", "000", "", "", "元請建設", "", "1000001", "東京都", "千代田区", "1-1"),
                Line(55, "11", "0022222", "000", "", "", "一次工業", "", "1000001", "東京都", "千代田区", "1-2"),
                Line(55, "21", "0011111", "000", "K001", "0000001", "", "本社ビル新築", "", "20260401", "", "0", "202604", "202703", "1", "99"),
            };
            // 報告会社（元請）自身の作業員2人（11月に3日ずつ）
            foreach (var worker in new[] { new[] { "010000003", "ヤマダ", "タロウ" }, new[] { "020000006", "スズキ", "ジロウ" } })
            {
                // 21 fixed items plus 31 day flags make 52 fields, which Line pads to 55.
                lines.Add(Line(55, new[] { "41", "0011111", "000", "K001", "0011111", "000", "", "0011111", "000", "", "0011111", "000", "202611", worker[0], "", worker[1], worker[2], "", "", "3", "" }.Concat(days).ToArray()));
            }
            string csv = Path.Combine(c.TemporaryDirectoryPath, "dokuji.csv");
            File.WriteAllLines(csv, lines, Encoding.GetEncoding("shift_jis"));

            var vm = new DokujiBulkImportFormViewModel { FileFullPath = csv };
            int confirmed = Run(vm, () => vm.EventConfirm(true), BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, BaseCcusBulkImportViewModel.EventConfirmFileError,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory, BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure);
            // On failure the message shows the number received and the text of every .txt file in
            // the working folder.
            Assert.True(confirmed == BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, confirmed + string.Join("\n", Directory.GetFiles(c.TemporaryDirectoryPath, "*.txt").Select(File.ReadAllText)));
            // Import runs only after a confirm that ended in EventConfirmDoneAndImport.
            Assert.Equal(BaseCcusBulkImportViewModel.EventImportDone, Run(vm, vm.EventImport, BaseCcusBulkImportViewModel.EventImportDone, BaseCcusBulkImportViewModel.EventImportFailure));

            Assert.Equal(new[] { "ヤマダ", "スズキ" }, Select(c.CurrentDbControl, "SELECT last_name FROM tm_worker WHERE kyosai_keiyaku_code = '0011111' ORDER BY kyosai_worker_code"));
            var constructionDb = new SqliteController.DbControl(Assert.Single(Directory.GetFiles(c.ConstructionsDirectoryPath, "*_K001.sqlite3", SearchOption.AllDirectories)), "");
            Assert.Equal(new[] { "010000003 3", "020000006 3" }, Select(constructionDb, "SELECT kyosai_worker_code || ' ' || total_stamps FROM tr_working_history_monthly ORDER BY kyosai_worker_code"));
        }

        /// <summary>
        /// CCUS IDs for the prime contractor, first tier, subcontractor and site, used across the
        /// CSV rows.
        /// </summary>
        private const string Prime = "10000000000001", First = "10000000000002", Sub = "10000000000003", Site = "20000000000001";

        /// <summary>
        /// 報告会社（一次 0022222）の一次の一括CSV（元請 0011111、現場1つ）に、足す会社・ツリーの行と、11月に3日ずつの
        /// 就労の行（所属事業者ID, 技能者ID, 被共済者番号, 氏名, 姓, 名）を入れて書き出す
        /// </summary>
        private static string WriteCcusFirstCsv(CurrentCondition c, string[] moreLines, params string[][] workers)
        {
            // As in the Dokuji test, three worked days out of 31 flags give a total of 3.
            var days = Enumerable.Range(1, 31).Select(d => d <= 3 ? "1" : "0");
            var lines = new List<string>
            {
                "レコード区分," + string.Join(",", Enumerable.Range(2, 49).Select(i => "列" + i.ToString("00"))),
                Line(50, "01", "CCUS->TOOL(First)", "1.1", "20261201120000", "テスト"),
                Line(50, "11", Prime, "0011111", "元請建設", "1000001", "東京都", "千代田区", "1-1"),
                Line(50, "11", First, "0022222", "一次工業", "1000001", "東京都", "千代田区", "1-2"),
                Line(50, "21", Prime, Site, "本社ビル新築", "20260401", "", "2", "1"),
                Line(50, "31", Prime, Site, Prime + "+" + First, "1"),
            };
            // Extra company and tree rows go before the working rows.
            lines.AddRange(moreLines);
            // The 41 row takes affiliation ID, technician ID, worker number, full name and family
            // name from w[0] to w[4], then an empty field, then w[5]. It has 15 items plus 31
            // flags, so 46 fields padded to 50.
            lines.AddRange(workers.Select(w => Line(50, new[] { "41", Prime, Site, "202611", w[0], w[1], "1", w[2], w[3], w[4], "", w[5], "10200", "0", "3" }.Concat(days).ToArray())));
            string csv = Path.Combine(c.TemporaryDirectoryPath, "ccus.csv");
            // UTF-8 without a byte order mark, whereas the Dokuji files are Shift_JIS.
            File.WriteAllLines(csv, lines, new UTF8Encoding(false));
            return csv;
        }

        /// <summary>
        /// 画面のとおり確認（取込を続けるなら番号入力の複合情報も渡す）してから取り込む
        /// </summary>
        private static void ConfirmAndImportCcus(BaseCcusBulkImportViewModel vm, bool isImport, RensaRix.Define.Ver2207.CorporateNumberComplexData complexData)
        {
            // The expected notice depends on isImport; the import step runs only when confirm
            // continues to it.
            int done = isImport ? BaseCcusBulkImportViewModel.EventConfirmDoneAndImport : BaseCcusBulkImportViewModel.EventConfirmDone;
            Assert.Equal(done, Run(vm, () => vm.EventConfirm(isImport, complexData, null, false), done, BaseCcusBulkImportViewModel.EventConfirmFileError,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory, BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure));
            if (isImport)
            {
                Assert.Equal(BaseCcusBulkImportViewModel.EventImportDone, Run(vm, vm.EventImport, BaseCcusBulkImportViewModel.EventImportDone, BaseCcusBulkImportViewModel.EventImportFailure));
            }
        }

        [Fact]
        public void CcusFirstTierImportKeepsTheNumberTypedForACompanyWithoutOne()
        {
            var c = NewReporter("0022222", "000", "0011111", "0022222");
            // 共済契約者番号の無い二次の会社と、そのツリー
            string csv = WriteCcusFirstCsv(c, new[] { Line(50, "11", Sub, "", "二次工業", "1000001", "東京都", "千代田区", "1-3"), Line(50, "31", Prime, Site, Prime + "+" + First + "+" + Sub, "1") },
                new[] { First, "30000000000001", "010000003", "山田太郎", "ヤマダ", "タロウ" });
            var vm = new CcusBulkImportFirstFormViewModel { CsvFileFullPath = csv, ZipFileFullPath = csv };
            // A confirm-only pass fills InitializedComplexData with the companies that still need
            // a number.
            ConfirmAndImportCcus(vm, false, null);
            // 利用者は番号入力の画面で二次の会社に法人番号を入れる
            var complexData = vm.InitializedComplexData;
            // Exactly one entry, for the subcontractor, whose row has no contract number.
            Assert.Equal(Sub, Assert.Single(complexData.CorporateNumberInputDataList).CcusCompanyId);
            complexData.CorporateNumberInputDataList[0].CorporateNumber = "1234567890123";
            // The second pass confirms with the typed data and imports.
            ConfirmAndImportCcus(vm, true, complexData);
            Assert.Equal(new[] { "1234567890123" }, Select(c.CurrentDbControl, "SELECT corporate_number FROM tm_company WHERE kyosai_keiyaku_name = '二次工業'"));
        }

        [Fact]
        public void CcusFirstTierDuplicateRowExcludesOnlyItsOwnTechnician()
        {
            var c = NewReporter("0022222", "000", "0011111", "0022222");
            // 2人目の技能者の行が二度ある
            var suzuki = new[] { First, "30000000000002", "020000006", "鈴木次郎", "スズキ", "ジロウ" };
            // suzuki is passed twice, so the CSV has two identical working rows for that
            // technician.
            string csv = WriteCcusFirstCsv(c, new string[0], new[] { First, "30000000000001", "010000003", "山田太郎", "ヤマダ", "タロウ" }, suzuki, suzuki);
            ConfirmAndImportCcus(new CcusBulkImportFirstFormViewModel { CsvFileFullPath = csv, ZipFileFullPath = csv }, true, null);
            var siteDb = new SqliteController.DbControl(Assert.Single(Directory.GetFiles(c.ConstructionsDirectoryPath, "*_" + Site + ".sqlite3", SearchOption.AllDirectories)), "");
            // 1人目の技能者は取り込まれ、2人目は二行とも重複として外れる
            Assert.Equal(new[] { "010000003 3" }, Select(siteDb, "SELECT kyosai_worker_code || ' ' || total_stamps FROM tr_working_history_monthly ORDER BY kyosai_worker_code"));
        }

        [Fact]
        public void DokujiCsvWorkingRowWithAnUnknownFirstCompanyIsReportedAsSuch()
        {
            // Only the reporter is in the office list, and the CSV has no company row for 0099999.
            var c = NewReporter("0011111", "000", "0011111");
            BaseViewModelTests.Execute(c.IndexDbFilePath, "INSERT INTO tm_branch_business (kyosai_keiyaku_code, branch_business_code, branch_business_name, validity_status) VALUES ('0011111', '0000001', '本店', '1')");
            string csv = Path.Combine(c.TemporaryDirectoryPath, "dokuji.csv");
            // 就労の一次の共済契約者番号 0099999 は会社情報に無い
            File.WriteAllLines(csv, new[]
            {
                "レコード区分," + string.Join(",", Enumerable.Range(2, 54).Select(i => "列" + i.ToString("00"))),
                Line(55, "01", "EXT->TOOL", "1.1", "20261201120000", "テスト"),
                Line(55, "11", "0011111", "000", "", "", "元請建設", "", "1000001", "東京都", "千代田区", "1-1"),
                Line(55, "21", "0011111", "000", "K001", "0000001", "", "本社ビル新築", "", "20260401", "", "0", "202604", "202703", "1", "99"),
                Line(55, new[] { "41", "0011111", "000", "K001", "0099999", "000", "", "0011111", "000", "", "0011111", "000", "202611", "010000003", "", "ヤマダ", "タロウ", "", "", "3", "" }.Concat(Enumerable.Range(1, 31).Select(d => d <= 3 ? "1" : "0")).ToArray()),
            }, Encoding.GetEncoding("shift_jis"));
            var vm = new DokujiBulkImportFormViewModel { FileFullPath = csv };
            // Confirm only: it still ends in EventConfirmDone, and the problem shows as the row's
            // status rather than as an error notice.
            Assert.Equal(BaseCcusBulkImportViewModel.EventConfirmDone, Run(vm, () => vm.EventConfirm(false), BaseCcusBulkImportViewModel.EventConfirmDone, BaseCcusBulkImportViewModel.EventConfirmFileError,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory, BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure));
            // 未取込の理由は「会社情報に存在しない共済契約者番号」
            Assert.Equal("NE4014", vm.BulkAllData.ConstructionAndTreeList.SelectMany(x => x.TreeList).SelectMany(x => x.WorkingList).Single().Status);
        }

        [Fact]
        public void CcusCsvExportSendsItsEndNoticeASecondAfterItsStartNotice()
        {
            // Only a fresh environment is needed, because the export is given an empty list.
            BaseViewModelTests.NewEnvironment();
            // 画面は開始の通知で待機ダイアログを別スレッドから開き、終わりの通知（完了か失敗）で閉じる
            var vm = new CcusWorkingHistoryCsvExportFormViewModel();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var at = new Dictionary<int, long>();
            // Keeps the latest time seen for each number. The lock is needed because notices come
            // from worker threads while the test thread reads the dictionary.
            vm.DelegatedEvent += e => { lock (at) at[e.DelegateNumber] = clock.ElapsedMilliseconds; };
            int end = Run(vm, () => vm.EventOutputFileCcusWorkingHistoryCsv(new List<CcusWorkingHistoryCsvExportFormViewModel.WorkingHistorySummaryInfo>()),
                CcusWorkingHistoryCsvExportFormViewModel.EventFileGenerationDone, CcusWorkingHistoryCsvExportFormViewModel.ErrorGenerateFile);
            // The end notice must come at least 900 ms after the start notice, which allows 100 ms
            // under one second.
            lock (at) Assert.True(900 <= at[end] - at[CcusWorkingHistoryCsvExportFormViewModel.EventShowProgressBarOnGenerateFile]);
        }
    }
}
