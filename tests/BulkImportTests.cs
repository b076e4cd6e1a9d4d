using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RensaRix.Common;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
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
            int last = 0;
            var done = new ManualResetEvent(false);
            BaseViewModel.MyEventHandler handler = e => { if (expected.Contains(e.DelegateNumber)) { last = e.DelegateNumber; done.Set(); } };
            vm.DelegatedEvent += handler;
            start();
            Assert.True(done.WaitOne(60000));
            vm.DelegatedEvent -= handler;
            return last;
        }

        /// <summary>
        /// レコード区分と項目を列数まで空で埋めた1行
        /// </summary>
        internal static string Line(int columns, params string[] items)
        {
            return string.Join(",", items.Concat(Enumerable.Repeat("", columns - items.Length)));
        }

        private static string _entry;

        /// <summary>
        /// プログラムは実行ファイルの親フォルダ名から sysfiles（個社CSVの office）を探す。テストの実行役の下では
        /// 実行ファイル（エントリーアセンブリ）が無いので、最初に一度だけ tool/bin/entry.exe をこのドメインで起動しておく
        /// </summary>
        private static void UseEntryAssembly()
        {
            if (_entry != null) return;
            _entry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "tool", "bin", "entry.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(_entry));
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = _entry }, "class P { static void Main() {} }");
            Assert.False(result.Errors.HasErrors);
            System.AppDomain.CurrentDomain.ExecuteAssembly(_entry);
        }

        internal static CurrentCondition NewReporter(string code, string branch, params string[] officeCodes)
        {
            UseEntryAssembly();
            var c = BaseViewModelTests.NewEnvironment();
            // 建退共の個社CSV（先頭2桁のファイルに 番号,名称,任意組合フラグ）
            Directory.CreateDirectory(c.OfficeDirectoryPath);
            File.WriteAllLines(Path.Combine(c.OfficeDirectoryPath, "00.csv"), officeCodes.Select(x => x + ",office,0"));
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            BaseViewModelTests.AddCompany(c, code, branch, "一次工業", "イチジ", "既存工事");
            c.RegisteredCompanyKyosaiKeiyakuCode = code;
            c.RegisteredCompanyBranchCode = branch;
            var vm = new BaseViewModel();
            vm.ChangeCompanyConnection(code, branch, "", "一次工業", "イチジ", "");
            vm.ChangeAttachFileAndSaveToXml();
            return c;
        }

        internal static string[] Select(SqliteController.DbControl db, string sql)
        {
            db.OpenDb();
            DataTable table = db.QuerySelect(sql);
            db.CloseDb();
            return table.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void CcusFirstTierCsvImportsItsWorkersAndWorkingHistory()
        {
            var c = NewReporter("0022222", "000", "0011111", "0022222");
            const string prime = "10000000000001", first = "10000000000002", site = "20000000000001";
            var days = Enumerable.Range(1, 31).Select(d => d <= 3 ? "1" : "0");
            var lines = new List<string>
            {
                "レコード区分," + string.Join(",", Enumerable.Range(2, 49).Select(i => "列" + i.ToString("00"))),
                Line(50, "01", "CCUS->TOOL(First)", "1.1", "20261201120000", "テスト"),
                Line(50, "11", prime, "0011111", "元請建設", "1000001", "東京都", "千代田区", "1-1"),
                Line(50, "11", first, "0022222", "一次工業", "1000001", "東京都", "千代田区", "1-2"),
                Line(50, "21", prime, site, "本社ビル新築", "20260401", "", "2", "1"),
                Line(50, "31", prime, site, prime + "+" + first, "1"),
            };
            // 報告会社（一次）の技能者2人（11月に3日ずつ）
            foreach (var worker in new[] { new[] { "30000000000001", "010000003", "山田太郎", "ヤマダ", "タロウ" }, new[] { "30000000000002", "020000006", "鈴木次郎", "スズキ", "ジロウ" } })
            {
                lines.Add(Line(50, new[] { "41", prime, site, "202611", first, worker[0], "1", worker[1], worker[2], worker[3], "", worker[4], "10200", "0", "3" }.Concat(days).ToArray()));
            }
            string csv = Path.Combine(c.TemporaryDirectoryPath, "ccus.csv");
            File.WriteAllLines(csv, lines, new UTF8Encoding(false));

            var vm = new CcusBulkImportFirstFormViewModel { CsvFileFullPath = csv, ZipFileFullPath = csv };
            Assert.Equal(BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, Run(vm, () => vm.EventConfirm(true, null, null, false),
                BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, BaseCcusBulkImportViewModel.EventConfirmFileError, BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure));
            Assert.Equal(BaseCcusBulkImportViewModel.EventImportDone, Run(vm, vm.EventImport,
                BaseCcusBulkImportViewModel.EventImportDone, BaseCcusBulkImportViewModel.EventImportFailure));

            // 作業員は報告会社の会社DBに、就労履歴（月別）は作られた工事DBに入る
            Assert.Equal(new[] { "ヤマダ", "スズキ" }, Select(c.CurrentDbControl, "SELECT last_name FROM tm_worker WHERE kyosai_keiyaku_code = '0022222' ORDER BY kyosai_worker_code"));
            var constructionDb = new SqliteController.DbControl(Assert.Single(Directory.GetFiles(c.ConstructionsDirectoryPath, "*_" + site + ".sqlite3", SearchOption.AllDirectories)), "");
            Assert.Equal(new[] { "010000003 3", "020000006 3" }, Select(constructionDb, "SELECT kyosai_worker_code || ' ' || total_stamps FROM tr_working_history_monthly ORDER BY kyosai_worker_code"));
        }

        [Fact]
        public void DokujiCsvImportsItsWorkersAndWorkingHistory()
        {
            var c = NewReporter("0011111", "000", "0011111", "0022222");
            BaseViewModelTests.Execute(c.IndexDbFilePath, "INSERT INTO tm_branch_business (kyosai_keiyaku_code, branch_business_code, branch_business_name, validity_status) VALUES ('0011111', '0000001', '本店', '1')");
            var days = Enumerable.Range(1, 31).Select(d => d <= 3 ? "1" : "0");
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
                lines.Add(Line(55, new[] { "41", "0011111", "000", "K001", "0011111", "000", "", "0011111", "000", "", "0011111", "000", "202611", worker[0], "", worker[1], worker[2], "", "", "3", "" }.Concat(days).ToArray()));
            }
            string csv = Path.Combine(c.TemporaryDirectoryPath, "dokuji.csv");
            File.WriteAllLines(csv, lines, Encoding.GetEncoding("shift_jis"));

            var vm = new DokujiBulkImportFormViewModel { FileFullPath = csv };
            int confirmed = Run(vm, () => vm.EventConfirm(true), BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, BaseCcusBulkImportViewModel.EventConfirmFileError,
                BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory, BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop, BaseCcusBulkImportViewModel.EventConfirmFailure);
            Assert.True(confirmed == BaseCcusBulkImportViewModel.EventConfirmDoneAndImport, confirmed + string.Join("\n", Directory.GetFiles(c.TemporaryDirectoryPath, "*.txt").Select(File.ReadAllText)));
            Assert.Equal(BaseCcusBulkImportViewModel.EventImportDone, Run(vm, vm.EventImport, BaseCcusBulkImportViewModel.EventImportDone, BaseCcusBulkImportViewModel.EventImportFailure));

            Assert.Equal(new[] { "ヤマダ", "スズキ" }, Select(c.CurrentDbControl, "SELECT last_name FROM tm_worker WHERE kyosai_keiyaku_code = '0011111' ORDER BY kyosai_worker_code"));
            var constructionDb = new SqliteController.DbControl(Assert.Single(Directory.GetFiles(c.ConstructionsDirectoryPath, "*_K001.sqlite3", SearchOption.AllDirectories)), "");
            Assert.Equal(new[] { "010000003 3", "020000006 3" }, Select(constructionDb, "SELECT kyosai_worker_code || ' ' || total_stamps FROM tr_working_history_monthly ORDER BY kyosai_worker_code"));
        }
    }
}
