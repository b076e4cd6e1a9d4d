/*
 * Tests for the view models, each run against fresh databases in a new temporary folder.
 * NewEnvironment repoints the process-wide CurrentCondition at that folder and creates the index,
 * default, temporary and current databases. AddCompany and Execute then seed companies,
 * constructions and settings. Filter waits for the background filtering thread to announce its
 * result, so lists read after it are complete. The tests cover three things: switching and saving
 * the reporting company (and reading it back), choosing a construction, and reading the run mode.
 * A last test checks how a check box ticked under Mono is counted.
 */
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.ViewModel;
using SqliteController;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test begins with NewEnvironment because CurrentCondition is one instance per process.
    /// Pointing it at a new random folder keeps one test's databases and setting.xml away from
    /// another's.
    /// </summary>
    public class BaseViewModelTests
    {
        /// <summary>
        /// 起動時と同じく、作業フォルダにインデックス・既定会社・既定工事・一時・カレントDBを作る
        /// </summary>
        internal static CurrentCondition NewEnvironment()
        {
            string top = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var c = CurrentCondition.GetInstance();
            c.LocalTopDirectory = top;
            c.ServerTopDirectory = top;
            c.AppDataDirectory = Path.Combine(top, "appdata");
            // Directory.CreateDirectory also creates missing parent folders and does nothing when
            // the folder exists, so these four paths may share parents.
            foreach (var dir in new[] { c.CompaniesDirectoryPath, c.ConstructionsDirectoryPath, Path.GetDirectoryName(c.IndexDbFilePath), c.SettingDirectoryPath })
            {
                Directory.CreateDirectory(dir);
            }
            // Every password is reset to empty to match the empty password that InitializeDatabase
            // and DbControl get below. On the shared instance, a value left by an earlier test
            // would otherwise remain.
            c.IndexDbPassword = c.DefaultCompanyDbPassword = c.DefaultConstructionDbPassword = c.TemporaryDbPassword = c.CurrentDbPassword = "";
            c.CompanyDbPassword = c.ConstructionDbPassword = "";
            var init = new InitializeDatabaseModel();
            // The index DB is created first; AddCompany and the run-mode test later insert into
            // its tr_company_file, tm_company and tm_system_setting tables.
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForIndex(), c.IndexDbFilePath, "", true);
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForCompany(), c.DefaultCompanyDbFilePath, "");
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory(), c.DefaultConstructionDbFilePath, "");
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistoryTemporary(), c.TemporaryDbFilePath, "");
            // InitializeCurrentDatabase reports success as a bool, so a failure stops the test
            // here rather than at a later query.
            Assert.True(init.InitializeCurrentDatabase(c.CurrentDbFilePath, ""));
            return c;
        }

        /// <summary>
        /// 会社（インデックスDBのtm_company）と、その会社DB（companies/2026/番号_支店.sqlite3、工事1件）を作って登録する
        /// </summary>
        internal static void AddCompany(CurrentCondition c, string code, string branch, string name, string alias, string constructionName)
        {
            // For code 0011111 and branch 001 this gives companies/2026/0011111_001.sqlite3,
            // matching the folder '2026' and file name stored in tr_company_file below.
            string file = code + "_" + branch + ".sqlite3";
            string path = Path.Combine(c.CompaniesDirectoryPath, "2026", file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new InitializeDatabaseModel().InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForCompany(), path, "");
            Execute(c.IndexDbFilePath, "INSERT INTO tr_company_file (kyosai_keiyaku_code, branch_code, folder_name, file_name, file_status) VALUES (@p0, @p1, '2026', @p2, '1')", code, branch, file);
            Execute(c.IndexDbFilePath, "INSERT INTO tm_company (kyosai_keiyaku_code, branch_code, data_type, company_type, kyosai_keiyaku_name, company_name_alias, post_code, prefecture, address_1, address_2) VALUES (@p0, @p1, '1', '1', @p2, @p3, '1000001', '東京都', '千代田区', '1-1')", code, branch, name, alias);
            // Both companies get a construction with the same code …0001 but different names.
            // ListConstructions can therefore tell, by construction_name, which company DB is
            // attached.
            Execute(path, "INSERT INTO tm_construction (kyosai_keiyaku_code, branch_code, construction_code, kyosai_keiyaku_name, construction_name, record_status) VALUES (@p0, @p1, '00000000000000000001', @p2, @p3, 'Y')", code, branch, name, constructionName);
        }

        internal static void Execute(string dbFilePath, string sql, params string[] values)
        {
            var dbControl = new DbControl(dbFilePath, "");
            dbControl.OpenDb();
            var parameters = new SQLiteParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new SQLiteParameter("@p" + i, values[i]);
            }
            dbControl.ExecuteQuery(sql, parameters);
            dbControl.CloseDb();
        }

        /// <summary>
        /// 絞込スレッドの表示通知を待つ
        /// </summary>
        private static void Filter(BaseViewModel vm, HashMap map, int showData, System.Action filter)
        {
            // The handler is attached before filter runs because the filtering thread may raise
            // the event before WaitOne is reached. A ManualResetEvent stays set, so an early
            // notice is not lost.
            var done = new ManualResetEvent(false);
            BaseViewModel.MyEventHandler handler = e => { if (e.DelegateNumber == showData) done.Set(); };
            vm.DelegatedEvent += handler;
            // These map entries are set before each filtering so every run starts from the same
            // values, not from those left by an earlier call on the same map.
            map.Put("FilterWord", "");
            map.Put("HiddenMode", "0");
            map.Put("OnlySelectableCompany", "");
            filter();
            // WaitOne returns false after 20 seconds without the notice, which fails the test
            // instead of hanging it.
            Assert.True(done.WaitOne(20000));
            vm.DelegatedEvent -= handler;
        }

        /// <summary>
        /// 工事選択画面の一覧（報告会社の会社DBの工事）
        /// </summary>
        private static string[] ListConstructions()
        {
            // A new view model on each call, so the list reflects whichever company DB is attached
            // at that moment.
            var vm = new ConstructionSelectFormViewModel();
            Filter(vm, vm.Map, ConstructionSelectFormViewModel.EventShowData, vm.EventFilteringData);
            return ((DataTable)vm.Map.GetObject("DataTableObject4")).Rows.Cast<DataRow>().Select(dr => dr["construction_name"].ToString()).ToArray();
        }

        [Fact]
        public void CompanySelectionAttachesTheCompanyDbAndIsKeptInSettingXml()
        {
            var c = NewEnvironment();
            AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "駅前改修");
            var vm = new CompanyListFormViewModel();
            vm.SetCurrentConditionFromXmlFile(vm.ReadSettingXml());
            // The first company is made the reporting company by hand. The save then attaches its
            // company DB, so only its construction is listed.
            c.RegisteredCompanyKyosaiKeiyakuCode = "0011111";
            c.RegisteredCompanyBranchCode = "001";
            c.RegisteredCompanyKyosaiKeiyakuName = "元請建設";
            c.RegisteredCompanyCompanyNameAlias = "モトウケ";
            c.InitializeCompanyInformation();
            Assert.True(vm.ChangeAttachFileAndSaveToXml());
            Assert.Equal(new[] { "本社ビル新築" }, ListConstructions());

            // 会社選択画面の一覧から取引先を選ぶ（メイン画面と同じく、切り替えてから保存する）
            Filter(vm, vm.Map, CompanyListFormViewModel.EventShowData, vm.EventFilteringData);
            // Two rows, one for each company that AddCompany put into tm_company.
            Assert.Equal(2, ((DataTable)vm.Map.GetObject("DataTableObject1")).Rows.Count);
            vm.ChangeCompanyConnection("0022222", "002", "", "下請工業", "シタウケ", "", false);
            // Saving after the switch, as the main screen does, attaches 0022222_002.sqlite3, so
            // the list now holds only 駅前改修.
            Assert.True(vm.ChangeAttachFileAndSaveToXml());
            Assert.Equal("会社情報選択　[報告会社：0022222 002 シタウケ]", vm.GetReportingCompanyInformationWithScreenTitle("会社情報選択", true));
            Assert.Equal(new[] { "駅前改修" }, ListConstructions());

            // 次の起動：setting.xmlを読み直すと、報告会社とその会社DBが戻る
            c.InitializeCompanyInformation();
            // setting.xml is read back from SettingDirectoryPath, where the save above wrote it.
            // The reporting company 0022222 002 comes back from it, and the next save reattaches
            // that company's DB.
            vm.SetCurrentConditionFromXmlFile(ApplicationSettingOperation.ReadXmlFile(Path.Combine(c.SettingDirectoryPath, "setting.xml")));
            Assert.Equal("0022222 002 下請工業", vm.GetReportingCompanyInformation(false));
            vm.ChangeAttachFileAndSaveToXml();
            Assert.Equal(new[] { "駅前改修" }, ListConstructions());

            // 操作履歴はインデックスDBに書かれ、アタッチした接続から読める
            vm.AddActionHistoryStartApplication("S", null);
            c.CurrentDbControl.OpenDb();
            DataTable history = c.CurrentDbControl.QuerySelect("SELECT content FROM tr_action_history");
            c.CurrentDbControl.CloseDb();
            Assert.Equal("アプリケーションを起動しました", Assert.Single(history.Rows.Cast<DataRow>())["content"]);
        }

        [Fact]
        public void ConstructionSelectionCreatesItsDbAndShowsTheOwnPosition()
        {
            var c = NewEnvironment();
            AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "駅前改修");
            var vm = new ConstructionSelectFormViewModel();
            // Here the reporting company is the second company, 0022222/002, which works under
            // 0011111.
            c.RegisteredCompanyKyosaiKeiyakuCode = "0022222";
            c.RegisteredCompanyBranchCode = "002";
            c.InitializeCompanyInformation();
            vm.ChangeAttachFileAndSaveToXml();

            // 一次下請として元請の工事を選ぶと、報告会社と元請と工事番号の工事DBが作られてアタッチされる
            const string code = "00000000000000000001";
            // Choosing 0011111/001's construction creates a construction DB. Its name is reporting
            // company, upper company and construction code, as in
            // 0022222_002_0011111_001_…0001.sqlite3.
            vm.ChangeConstructionConnection("0011111", "001", code);
            Assert.True(File.Exists(c.ConstructionDbFilePath));
            Assert.EndsWith("0022222_002_0011111_001_" + code + ".sqlite3", c.ConstructionDbFilePath);
            c.CurrentDbControl.OpenDb();
            // One tree row makes 0022222/002 first and 0011111/001 upper for this construction.
            // The icon, the upper name and the availability results below follow from it.
            c.CurrentDbControl.ExecuteQuery("INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @code, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')",
                new[] { new SQLiteParameter("@code", code) });
            c.CurrentDbControl.CloseDb();
            Assert.Equal(ApplicationConstants.ConstRuctionIconFirst, vm.GetSelectedConstructionIcon("0011111", "001", code));
            vm.SetConstructionInfoToCurrentConditionCore();
            Assert.Equal("元請建設", c.SelectedUpperKyosaiKeiyakuName);
            // 作業者選択可能チェック：施工体制にある並び（一次=報告会社、上位=元請）だけが選べる
            Assert.True(vm.CheckSelectionAvailability("0022222", "002", "0011111", "001"));
            Assert.False(vm.CheckSelectionAvailability("0011111", "001", "0011111", "001"));

            // 元請の立場では元請アイコン
            vm.ChangeCompanyConnection("0011111", "001", "", "元請建設", "モトウケ", "");
            Assert.Equal(ApplicationConstants.ConstRuctionIconPrime, vm.GetSelectedConstructionIcon("0011111", "001", code));
        }

        [Fact]
        public void RunModeIsReadFromTheSystemSetting()
        {
            var c = NewEnvironment();
            var vm = new BaseViewModel();
            vm.ChangeAttachFileAndSaveToXml();
            // Before RUN_MODE is stored as CcusMode, even a forced read with true gives false.
            Assert.False(vm.IsRunModeCcus(true));

            // 実行モード選択で一括版が保存されると、起動時の読み直しで一括版になり、以後は現場条件から判定する
            Execute(c.IndexDbFilePath, "INSERT OR REPLACE INTO tm_system_setting (user_name, category_code, system_code, value) VALUES ('SYSTEM', 'PROPERTY', 'RUN_MODE', @p0)", "CcusMode");
            Assert.False(vm.IsRunModeCcus());
            Assert.True(vm.IsRunModeCcus(true));
            Assert.Equal(ApplicationConstants.RunMode.CcusMode, c.RunMode);
        }

        // 差分CSV: Mono commits a ticked check box into the bound string column as "True", not as the column's TrueValue "1".
        [Fact]
        public void DifferenceTickCommittedByMonoCountsAsTicked()
        {
            // A column added without a type holds strings, so "0" starts the row unticked and the
            // cell's TrueValue "1" is also a string.
            var table = new DataTable();
            table.Columns.Add("difference_flg");
            table.Rows.Add("0");
            using (var grid = new System.Windows.Forms.DataGridView { DataSource = table })
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add(grid);
                var column = new System.Windows.Forms.DataGridViewCheckBoxColumn { DataPropertyName = "difference_flg", TrueValue = "1", FalseValue = "0" };
                grid.Columns.Add(column);
                // Showing the form lets the grid bind and build its row before the cell is set.
                // Setting it to true then puts "True" into the string column under Mono, and that
                // value must count as ticked.
                form.Show();
                var vm = new BaseViewModel();
                Assert.False(vm.IsExistCheckBoxTrueZeroOrOne(grid, column.Index));
                grid[column.Index, 0].Value = true;
                Assert.True(vm.IsExistCheckBoxTrueZeroOrOne(grid, column.Index));
            }
        }
    }
}
