using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2103;
using RensaRix.View.Ver2108;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sub menu that opens the forms nothing else opens, and the screens opened from the main menu,
    /// the JV screen, the analysis and the working history: each opened through the handler that opens
    /// it in the program, and closed.
    /// </summary>
    public class ScreenFormsTests
    {
        /// <summary>
        /// Work folders and databases with a reporting company and a construction chosen (the set-up of MenuFormsTests).
        /// </summary>
        private static CurrentCondition NewEnvironment()
        {
            return (CurrentCondition)typeof(MenuFormsTests).GetMethod("NewEnvironment", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        private static void Execute(string dbFilePath, string sql)
        {
            typeof(MenuFormsTests).GetMethod("Execute", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { dbFilePath, sql, new string[0] });
        }

        /// <summary>
        /// Runs the action, then handles the program's messages as a waiting user would until no wait dialog or dialog has
        /// been open for 0.5 s (and the awaited form has shown), while a timer answers (closes) each dialog that opens;
        /// a timer, since Mono raises no Application.Idle in a dialog opened while DoEvents runs. Returns the first dialog.
        /// </summary>
        private static Form Dismissing(Action action, DialogResult answer = DialogResult.No, Type awaited = null)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            Form dialog = null;
            var shown = new System.Collections.Generic.Dictionary<Form, DateTime>();
            var quiet = DateTime.Now.AddMilliseconds(500);
            var waited = DateTime.MinValue;
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Modal && f.Visible).ToList())
                {
                    quiet = DateTime.Now.AddMilliseconds(500);
                    if (f.GetType().Name == "WaitDialogForm") { waited = DateTime.Now; continue; }
                    if (!shown.ContainsKey(f)) shown[f] = DateTime.Now;
                    // The form opened, not a message box asking or telling something: closed once its own load has
                    // settled (shown 1.5 s, no wait dialog for 0.5 s), as a notice from its load thread needs its window.
                    if (f.GetType().Namespace != "System.Windows.Forms")
                    {
                        dialog = dialog ?? f;
                        if (DateTime.Now < shown[f].AddMilliseconds(1500) || DateTime.Now < waited.AddMilliseconds(500)) continue;
                    }
                    f.DialogResult = answer;
                }
            };
            closer.Start();
            try
            {
                action();
                for (var end = DateTime.Now.AddSeconds(20); (DateTime.Now < quiet || awaited != null && dialog?.GetType() != awaited) && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                closer.Dispose();
                // Mono's closed message boxes are not disposed; left to the finalizer they lay out their owner after GDI+ has shut down.
                foreach (var f in shown.Keys.Where(f => !f.Visible && f.GetType().Namespace == "System.Windows.Forms")) f.Dispose();
            }
            return dialog;
        }

        /// <summary>
        /// Calls the opener's handler (with the event's arguments) and returns the form it opened (a dialog is closed
        /// as soon as it shows, answered with the given result).
        /// </summary>
        private static Form Open(Form opener, string method, EventArgs args = null, DialogResult answer = DialogResult.No, Type awaited = null)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var handler = opener.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            var dialog = Dismissing(() => handler.Invoke(opener, handler.GetParameters().Length == 2 ? new object[] { opener, args ?? EventArgs.Empty } : new object[0]), answer, awaited);
            return Application.OpenForms.Cast<Form>().Except(before).SingleOrDefault() ?? dialog;
        }

        private static void Close(Form form)
        {
            Dismissing(form.Close);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SubMenuOpensFromItsTabEachFormNothingElseOpens()
        {
            NewEnvironment();
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            var buttons = new[] { "UiButtonCompany_Click", "UiButtonConstruction_Click", "UiButtonWorkingHistory_Click" };
            for (int tab = 0; tab < buttons.Length; tab++)
            {
                var sub = Assert.IsType<SubMenu2103Form>(Open(main, buttons[tab]));
                var tabs = (TabControl)sub.Controls["uiTabMenu"];
                Assert.Equal(tab, tabs.SelectedIndex);
                foreach (Control button in tabs.TabPages[tab].Controls)
                {
                    var form = Open(sub, "U" + button.Name.Substring(1) + "_Click");
                    Assert.StartsWith(button.Name.Substring("uiButton".Length), form.GetType().Name);
                    Close(form);
                    Assert.True(sub.Visible);
                }
                Close(sub);
            }
            main.Dispose();
        }

        [Fact]
        public void MainMenuOpensTheExportAndJvFormsAndJvOpensTheCompanySelection()
        {
            var c = NewEnvironment();
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            Close(Assert.IsType<DenshiFileExportForm>(Open(main, "UiButtonCreateFile_Click")));
            Close(Assert.IsType<DenshiFileExportForm>(Open(main, "UiButtonCreateFile2_Click")));

            // A JV construction of the reporting company, applied for electronically, with CCUS ids.
            c.SelectedConstructionElectronicApplicationStatus = "Y";
            Execute(c.IndexDbFilePath, "UPDATE tm_company SET ccus_company_id = '12345678901234'");
            Execute(System.IO.Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3"), "UPDATE tm_construction SET jv_status = '1', site_id = '1'");
            var jv = Assert.IsType<JvConstructionProrationForm>(Open(main, "UiButtonJvProrate_Click"));
            Assert.IsType<CompanySelectForProrateForm>(Open(jv, "UiButtonBranchSelection_Click"));
            Close(jv);
            main.Dispose();
        }

        /// <summary>
        /// The construction's company tree (the reporting company alone) and this month's working history of one worker of 0022222 under it.
        /// </summary>
        private static void AddWorkingHistory(CurrentCondition c)
        {
            var file = System.IO.Directory.GetFiles(c.ConstructionsDirectoryPath, "*.sqlite3", System.IO.SearchOption.AllDirectories)
                .Single(f => System.IO.Path.GetFileName(f) != System.IO.Path.GetFileName(c.DefaultConstructionDbFilePath));
            Execute(file, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) " +
                "VALUES ('0011111', '001', '00000000000000000001', '0011111', '001', '0011111', '001', '0011111', '001', '元請建設', '元請建設', '元請建設')");
            Execute(file, "INSERT INTO tr_working_history (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code, working_year_month, kyosai_worker_code, last_name, first_name, date_01_input_type, date_01) " +
                "VALUES ('0011111', '001', '00000000000000000001', '0011111', '001', '0011111', '001', '0022222', '001', '0011111', '001', '0011111', '001', '" + DateTime.Today.ToString("yyyyMM") + "', '00000001', '下請', '太郎', '1', 1)");
            var cutoff = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1).ToString("yyyyMMdd");
            Execute(file, "INSERT INTO tr_working_history_monthly (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, receiver_kyosai_keiyaku_code, receiver_branch_code, reporter_kyosai_keiyaku_code, reporter_branch_code, working_year_month_cutoff_date, row_number, kyosai_worker_code, last_name, first_name, total_stamps) " +
                "VALUES ('0011111', '001', '00000000000000000001', '0011111', '001', '0011111', '001', '0022222', '001', '0011111', '001', '0011111', '001', '" + cutoff + "', 1, '00000001', '下請', '太郎', 1)");
        }

        [Fact]
        public void AnalysisOpensTheCalendarForTheWorkerShown()
        {
            var c = NewEnvironment();
            Execute(System.IO.Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3"), "UPDATE tm_construction SET report_type = '1'");
            AddWorkingHistory(c);
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            var analysis = Assert.IsType<WorkingHistoryAnalysisForm>(Open(main, "UiButtonWorkingHistoryAnalysys_Click"));
            Open(analysis, "UiButtonSearch_Click");
            Open(analysis, "UiGridWorkingHistoryHeader_CellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Assert.IsType<WorkingHistoryCalendarForm>(Open(analysis, "UiButtonCalendar_Click"));
            Close(analysis);
            main.Dispose();
        }

        /// <summary>
        /// Selects and clicks a cell of the first row; returns the form that opened.
        /// </summary>
        private static Form ClickCell(Form form, DataGridView grid, int column)
        {
            grid.CurrentCell = grid[column, 0];
            return Open(form, "UiGridWorkingHistory_CellClick", new DataGridViewCellEventArgs(column, 0));
        }

        [Fact]
        public void WorkingHistoryOpensTheNameEditAndTheReportingDayForTheDifferenceFile()
        {
            var c = NewEnvironment();
            c.SelectedConstructionElectronicApplicationStatus = "Y";
            AddWorkingHistory(c);
            var easy = new EasyMenu2108Form { ShowInTaskbar = false };
            easy.Show();
            var history = Assert.IsType<WorkingHistoryForm>(Open(easy, "ShowEditWorkingHistory"));
            var grid = (DataGridView)history.Controls.Find("uiGridWorkingHistory", true).Single();
            Assert.Equal(1, grid.RowCount);
            Dismissing(() => ((CheckBox)history.Controls.Find("uiCheckBoxCanUpdateLower", true).Single()).Checked = true);
            // With lower companies editable, a click on the subcontractor worker's name opens the name edit; a ticked
            // difference, saved, asks for the reporting day (closed, the export stops).
            Assert.IsType<WorkerNameEditForm>(ClickCell(history, grid, 2));
            var difference = grid.Columns.Cast<DataGridViewColumn>().Single(col => col.HeaderText == "差分").Index;
            grid[difference, 0].Value = "1";
            ClickCell(history, grid, difference);
            // The export goes on after the save, whose notice comes without a wait dialog.
            Assert.IsType<ReportingDayInputForm>(Open(history, "UiButtonSabunCsv_Click", null, DialogResult.Yes, typeof(ReportingDayInputForm)));
            Close(history);
            easy.Dispose();
        }

        [Fact]
        public void TheConstructionSelectionIsDisposedOnceClosed()
        {
            NewEnvironment();
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            // Left undisposed, Mono's finalizer would lay it out with finalized fonts and end the program.
            Assert.True(Assert.IsType<ConstructionSelectForm>(Open(main, "UiButtonSelectConstruction_Click")).IsDisposed);
            main.Dispose();
        }

        [Fact]
        public void TheMigrationIsDisposedWhenItReturns()
        {
            NewEnvironment();
            Form migration = null;
            var boxes = new System.Collections.Generic.List<Form>();
            // 移行しない, clicked from the message loop (not in the Tick, which its C0027 would block), then Yes to C0027.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (migration == null && form is RensaRix.View.Ver2308.Migration2308Form)
                {
                    migration = form;
                    form.BeginInvoke((MethodInvoker)((Button)form.Controls.Find("uiButtonCancel", true)[0]).PerformClick);
                }
                else if (form?.GetType().Name == "MessageBoxForm")
                {
                    boxes.Add(form);
                    form.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            Assert.False(new RensaRix.ViewModel.InitializeFormViewModel().MigrateData(null));
            timer.Dispose();
            // The program ends right after a migration: a form left to the finalizer then ends it with an unhandled exception.
            Assert.True(migration.IsDisposed);
            boxes.ForEach(f => f.Dispose());
        }

        // 移行画面: a result number the form does not list (999, the view models' general error) comes from the worker
        // thread; E0001 is shown and the form closes (Yes to C0027), both on the UI thread.
        [Fact]
        public void AnUnlistedMigrationResultClosesTheFormOnTheUiThread()
        {
            foreach (var form in new Form[] { new Migration2108Form { ShowInTaskbar = false }, new RensaRix.View.Ver2308.Migration2308Form { ShowInTaskbar = false } })
            {
                var map = new RensaRix.Define.HashMap();
                form.GetType().GetProperty("Map").SetValue(form, map);
                form.Show();
                Exception thrown = null;
                var worker = new System.Threading.Thread(() =>
                {
                    try
                    {
                        form.GetType().GetMethod("CallBackDelegatedEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(form, new object[] { new RensaRix.ViewModel.BaseViewModel.MyEventArgs { DelegateNumber = 999 } });
                    }
                    catch (Exception e)
                    {
                        thrown = e.InnerException ?? e;
                    }
                });
                // As under a debugger on Windows: a control touched off its own thread throws.
                bool check = Control.CheckForIllegalCrossThreadCalls;
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Dismissing(worker.Start, DialogResult.Yes);
                    Assert.True(worker.Join(10000));
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = check;
                }
                Assert.Null(thrown);
                Assert.True(form.IsDisposed);
                Assert.Equal(true, map.GetObject("CancelMigration"));
            }
        }

        // 工事選択 / 集約の工事選択: a search whose database cannot be opened ends on its filtering thread (run here
        // directly) without an exception, and tells the screen of the failure (E0001), not to show a table it has not got.
        [Fact]
        public void AConstructionSearchWhoseDatabaseCannotOpenEndsWithoutAnException()
        {
            var c = NewEnvironment();
            var current = c.CurrentDbControl;
            c.CurrentDbControl = new SqliteController.DbControl(System.IO.Path.Combine(c.LocalTopDirectory, "missing", "current.sqlite3"), "");
            try
            {
                foreach (var vm in new RensaRix.ViewModel.BaseViewModel[] { new RensaRix.ViewModel.ConstructionSelectFormViewModel(), new RensaRix.ViewModel.Ver2207.ConstructionSelectForConstructionAggregationFormViewModel() })
                {
                    var events = new System.Collections.Generic.List<int>();
                    vm.DelegatedEvent += e => events.Add(e.DelegateNumber);
                    vm.GetType().GetMethod("FilterConstructions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, null);
                    Assert.Equal(new[] { 101, 110 }, events);
                }
            }
            finally
            {
                // The later tests' set-up keeps the process's database connection.
                c.CurrentDbControl = current;
            }
        }

        [Fact]
        public void ASourceOfAnUnsupportedVersionLeavesTheCurrentIndexInPlace()
        {
            var c = NewEnvironment();
            // The old installation's top folder: its exe and an index of version 2108.
            string source = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            string sourceIndex = System.IO.Path.Combine(source, "appdata", "index", "index.sqlite3");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(sourceIndex));
            string exe = System.IO.Path.Combine(source, "就労実績報告作成ツール.exe");
            System.IO.File.WriteAllText(exe, "");
            System.IO.File.Copy(c.IndexDbFilePath, sourceIndex);
            Execute(sourceIndex, "UPDATE tm_system_setting SET value = '2108' WHERE system_code = 'DATABASE'");
            byte[] index = System.IO.File.ReadAllBytes(c.IndexDbFilePath);
            var vm = new RensaRix.ViewModel.Ver2308.Migration2308FormViewModel();
            typeof(RensaRix.ViewModel.Ver2308.Migration2308FormViewModel).GetMethod("ConfirmMigrationData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, new object[] { exe });
            Assert.Equal("2108", vm.InformationValue01);
            Assert.Equal(index, System.IO.File.ReadAllBytes(c.IndexDbFilePath));
        }

        [Fact]
        public void ADialogClosedInAWorkersInvokeReturnsAndIsDisposed()
        {
            RensaRix.View.Ver2207.SizableBaseForm dialog = null;
            // Closed as the migration closes after its last step: by a worker's Invoke right after the wait dialog closes.
            // Shown on a thread of its own, so that a ShowDialog that never returns fails the test and not the runner.
            var ui = new System.Threading.Thread(() =>
            {
                dialog = new RensaRix.View.Ver2207.SizableBaseForm { ShowInTaskbar = false };
                dialog.Shown += (s, e) =>
                {
                    new System.Threading.Thread(() => dialog.Invoke((MethodInvoker)(() => BrisaTra.CommonTools.OpenWaitDialog(dialog, "")))).Start();
                    new System.Threading.Thread(() =>
                    {
                        System.Threading.Thread.Sleep(1000);
                        BrisaTra.CommonTools.CloseWaitDialog();
                        dialog.Invoke((MethodInvoker)dialog.Close);
                    }).Start();
                };
                dialog.ShowDialog();
                for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
            }) { IsBackground = true };
            ui.Start();
            Assert.True(ui.Join(10000));
            Assert.True(dialog.IsDisposed);
        }

        // 被共済者一覧: 被共済者2人の会社で簡易メニューから開く
        private static WorkerListForm OpenWorkerListOfTwo(out EasyMenu2108Form easy, out DataGridView grid)
        {
            var c = NewEnvironment();
            var company = System.IO.Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3");
            Execute(company, "INSERT INTO tm_worker (kyosai_keiyaku_code, kyosai_worker_code, corporate_number, last_name, first_name, stamp_type, first_book_delivered_date, last_updated_date_of_book, number_of_book, record_status, updated_at) VALUES ('0011111', '123456789', '', 'テスト', 'イチロウ', '', '', '', '1', 'Y', '20260401000000'), ('0011111', '123456703', '', 'テスト', 'ジロウ', '', '', '', '1', 'Y', '20260401000000')");
            easy = new EasyMenu2108Form { ShowInTaskbar = false };
            easy.Show();
            var list = Assert.IsType<WorkerListForm>(Open(easy, "ShowWorkerList"));
            grid = (DataGridView)list.Controls.Find("uiGridWorkers", true).Single();
            return list;
        }

        [Fact]
        public void DeletingAWorkerRefreshesTheListOnce()
        {
            EasyMenu2108Form easy;
            DataGridView grid;
            var list = OpenWorkerListOfTwo(out easy, out grid);
            Assert.Equal(2, grid.RowCount);
            var shown = 0;
            ((RensaRix.ViewModel.BaseViewModel)typeof(WorkerListForm).GetField("_viewModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list))
                .DelegatedEvent += e => { if (e.DelegateNumber == RensaRix.ViewModel.WorkerListFormViewModel.EventShowData) shown++; };
            grid[(int)typeof(WorkerListForm).GetField("_checkBoxColumnIndex", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list), 1].Value = true;
            // Yes to the deletion, OK to its notice: both the notice and the view model then ask for a new search.
            Open(list, "UiButtonDelete_Click", null, DialogResult.Yes);
            Assert.Equal(1, shown);
            Assert.Equal(1, grid.RowCount);
            Close(list);
            easy.Dispose();
        }

        // 同現場複数一次会社選択: 事業者のどの一次会社にもまだ選択が無いとき、画面は開き、事業者を選び直せる
        [Fact]
        public void MultiFirstSelectionOpensWhenNoFirstCompanyIsSelectedYet()
        {
            RensaRix.Define.Ver2207.MultiFirstCompanyData NewData()
            {
                var own = new RensaRix.Define.Ver2207.MultiFirstCompanyOwnInfo
                {
                    OwnCcusCompanyId = "30000000000001", OwnKyosaiKeiyakuName = "下請工業", OwnWorkingExistsMark = "-", OwnTotalStampsSum = 5,
                    FirstInfoList = new System.Collections.Generic.List<RensaRix.Define.Ver2207.MultiFirstCompanyFirstInfo>
                    {
                        new RensaRix.Define.Ver2207.MultiFirstCompanyFirstInfo { FirstCcusCompanyId = "20000000000001", FirstKyosaiKeiyakuName = "一次建設" },
                        new RensaRix.Define.Ver2207.MultiFirstCompanyFirstInfo { FirstCcusCompanyId = "20000000000002", FirstKyosaiKeiyakuName = "二次建設" },
                    },
                };
                var data = new RensaRix.Define.Ver2207.MultiFirstCompanyData { LastSelectedSiteId = "10000000000001", LastSelectedOwnCcusCompanyId = own.OwnCcusCompanyId };
                data.ConstructionInfoList.Add(new RensaRix.Define.Ver2207.MultiFirstCompanyConstructionInfo { SiteId = "10000000000001", ConstructionName = "本社ビル新築", OwnInfoList = { own } });
                return data;
            }
            using (var form = new RensaRix.View.Ver2207.MultiFirstCompanySelectForm(NewData(), NewData()) { ShowInTaskbar = false })
            {
                form.Show();
                Application.DoEvents();
                var first = (DataGridView)form.Controls.Find("uiGridFirst", true).Single();
                Assert.Equal(2, first.RowCount);
                var own = (DataGridView)form.Controls.Find("uiGridOwn", true).Single();
                own.CurrentCell = own[own.Columns.Cast<DataGridViewColumn>().First(col => col.Visible).Index, 0];
                typeof(RensaRix.View.Ver2207.MultiFirstCompanySelectForm).GetMethod("UiGridOwn_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { own, new DataGridViewCellEventArgs(own.CurrentCell.ColumnIndex, 0) });
                Assert.Equal(2, first.RowCount);
                form.Close();
            }
        }

        [Fact]
        public void AWorkerThatFailsItsCheckOnCloseKeepsTheScreenOpenAfterAnEarlierSave()
        {
            var c = NewEnvironment();
            // Opened as the worker list's 個別登録 opens it (add mode)
            var condition = new RensaRix.Define.HashMap();
            condition.Put("kyosai_worker_code", "");
            condition.Put("kyosai_keiyaku_code", "0011111");
            condition.Put("branch_code", "001");
            condition.Put("kyosai_keiyaku_name", "元請建設");
            condition.Put("company_name_alias", "");
            condition.Put("corporate_number", "");
            condition.Put("branch_business_code_OF_COMPANY", "");
            var form = new WorkerForm { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", condition);
            form.Show();
            Func<string, TextBox> text = name => (TextBox)form.Controls.Find(name, true).Single();

            // The first worker is saved (Yes, then OK); the screen starts again empty
            text("uiTextWorkerCode").Text = "123456789";
            text("uiTextLastName").Text = "テスト";
            text("uiTextFirstName").Text = "イチロウ";
            Dismissing(() => typeof(WorkerForm).GetMethod("SaveRecord", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { false }), DialogResult.Yes);
            Assert.Equal("saved", condition.Get("IsUpdateRecord"));
            Assert.Equal("", text("uiTextWorkerCode").Text);

            // The second is typed without its first name and the screen closed: Yes to saving, then the missing name is told
            text("uiTextWorkerCode").Text = "123456703";
            text("uiTextLastName").Text = "テスト";
            Dismissing(form.Close, DialogResult.Yes);
            Assert.False(form.IsDisposed);
            Assert.Equal("123456703", text("uiTextWorkerCode").Text);
            form.Dispose();
        }

        [Fact]
        public void TheWorkerCheckedAfterSortingIsTheOneExported()
        {
            EasyMenu2108Form easy;
            DataGridView grid;
            var list = OpenWorkerListOfTwo(out easy, out grid);
            Assert.Equal("123456703", ((System.Data.DataTable)grid.DataSource).Rows[0]["kyosai_worker_code"]);
            // Two clicks on the worker-number header (descending), then the first row shown is checked and exported
            grid.Sort(grid.Columns["KyosaiWorkerCodeDisplay"], System.ComponentModel.ListSortDirection.Ascending);
            grid.Sort(grid.Columns["KyosaiWorkerCodeDisplay"], System.ComponentModel.ListSortDirection.Descending);
            Assert.Equal("イチロウ", grid.Rows[0].Cells["first_name"].Value);
            grid[(int)typeof(WorkerListForm).GetField("_checkBoxColumnIndex", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list), 0].Value = true;
            Assert.Equal("I0030", typeof(WorkerListForm).GetMethod("ViewToViewModel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { 2 }));
            var viewModel = (RensaRix.ViewModel.WorkerListFormViewModel)typeof(WorkerListForm).GetField("_viewModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            var exported = (System.Data.DataTable)viewModel.Map.GetObject("ComboCheckedRecords");
            Assert.Equal(new[] { "123456789" }, exported.Rows.Cast<System.Data.DataRow>().Select(r => r["kyosai_worker_code"].ToString()).ToArray());
            Close(list);
            easy.Dispose();
        }

        [Fact]
        public void TheStampReportsWorkingDaysAsTheStampsAffixedAndPaidOut()
        {
            NewEnvironment();
            var form = new CertificateStampReportForm();
            var data = new RensaRix.ViewModel.Ver2010.Form3AllData(form);
            // 100 stamps received, 40 affixed for 2 workers and 30 paid out for 1: 3 workers worked 70 days
            data.AddForm3LineData(new RensaRix.ViewModel.Ver2010.Form3LineData { Acceptance_date = "20261101", Acceptance_stamps = 100, Pasting_date = "20261110", Pasting_kyosai_worker_number = 2, Pasting_stamps = 40, Payout_date = "20261120", Subcontract_name = "下請", Payout_kyosai_worker_number = 1, Payout_stamps = 30 });
            data.CalculateAll();
            data.DisplayCurrentPage(1);
            Assert.Equal("3人", form.uiTextSumWorkers.Text);
            Assert.Equal("70日", form.uiTextSumWorkingDay.Text);
            form.Dispose();
        }
    }
}
