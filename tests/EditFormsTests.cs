/*
 * Drives real WinForms screens and view models against a freshly built environment. Controls are
 * filled by name, and buttons are clicked or private handlers invoked through reflection. Each
 * test then checks either the database rows or the values the form put into the caller's HashMap.
 * Environment setup, SQL execution and message-box answering come from helpers of MenuFormsTests,
 * ScreenFormsTests and BaseViewModelTests, most of them reached by reflection.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.View;
using RensaRix.View.Ver2108;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2207;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 支店事業情報登録・編集（保存して開き直すと読める）、自社工事の工事開始日入力と就労実績のメモ編集（入力を呼出し元の HashMapForCondition に返す）を画面の操作どおりに
    /// </summary>
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class EditFormsTests
    {
        /// <summary>
        /// Searches the whole control tree, nested containers included. Single throws if the name
        /// is missing or found twice, so a renamed control fails the test at once.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Opens the database for one query and closes it. Each row becomes its values joined by
        /// single spaces, so a row of 001, 本店, 1 compares as "001 本店 1".
        /// </summary>
        private static string[] Select(CurrentCondition c, string sql)
        {
            c.CurrentDbControl.OpenDb();
            DataTable table = c.CurrentDbControl.QuerySelect(sql);
            c.CurrentDbControl.CloseDb();
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// 支店事業一覧と同じく Map に支店事業コード（新規は空）と HashMapForCondition を入れて開く
        /// </summary>
        private static BranchBusinessForm OpenBranchBusiness(string code, HashMap condition)
        {
            var form = new BranchBusinessForm { ShowInTaskbar = false };
            form.Map.Put("branch_business_code", code);
            form.Map.Put("HashMapForCondition", condition);
            form.Show();
            return form;
        }

        /// <summary>
        /// 保存（閉じるときの確認に「はい」と答えたときと同じく、上書き確認なし）。メッセージには OK で答える
        /// </summary>
        private static void SaveBranchBusiness(BranchBusinessForm form)
        {
            // SaveRecord is private and is found by reflection; Invoke passes true as its only
            // parameter.
            var save = typeof(BranchBusinessForm).GetMethod("SaveRecord", BindingFlags.NonPublic | BindingFlags.Instance);
            MenuFormsTests.Answering(() => save.Invoke(form, new object[] { true }));
        }

        [Fact]
        public void BranchBusinessIsRegisteredAsDefaultAndEditedAndReadBack()
        {
            // 報告会社 0011111 001（既定の支店事業 001 本店）
            var c = (CurrentCondition)typeof(MenuFormsTests).GetMethod("NewEnvironment", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // This HashMap plays the caller's HashMapForCondition, and the form reports the save
            // result in its IsUpdateRecord entry.
            var condition = new HashMap();
            var form = OpenBranchBusiness("", condition);

            // コード未入力は W0146 で保存しない
            Control<TextBox>(form, "uiTextBranchBusinessName").Text = "チバ";
            SaveBranchBusiness(form);
            // A refused save leaves IsUpdateRecord empty; a successful one sets it to "saved".
            Assert.Equal("", condition.Get("IsUpdateRecord"));

            // 新規登録（初期表示○）：保存すると空の新規画面に戻る
            Control<TextBox>(form, "uiTextBranchBusinessCode").Text = "7654321";
            // Index 1 is the ○ entry, as the reopened form shows below.
            Control<ComboBox>(form, "uiComboDefaultSelect").SelectedIndex = 1;
            SaveBranchBusiness(form);
            Assert.Equal("saved", condition.Get("IsUpdateRecord"));
            // After a new registration the form stays open with cleared fields. It is therefore
            // closed explicitly, with Answering covering any prompt on close.
            Assert.Equal("", Control<TextBox>(form, "uiTextBranchBusinessCode").Text);
            MenuFormsTests.Answering(form.Close);
            // Marking the record as the default writes its code into the reporting company's row.
            Assert.Equal(new[] { "7654321" }, Select(c, "SELECT branch_business_code FROM tm_company WHERE kyosai_keiyaku_code = '0011111'"));

            // 一覧から開き直すと保存した値が出て、名称と有効区分を変えて保存すると閉じる
            form = OpenBranchBusiness("7654321", new HashMap());
            Assert.Equal("チバ", Control<TextBox>(form, "uiTextBranchBusinessName").Text);
            Assert.Equal("有効", Control<ComboBox>(form, "uiComboValidityStatus").Text);
            Assert.Equal("○", Control<ComboBox>(form, "uiComboDefaultSelect").Text);
            Control<TextBox>(form, "uiTextBranchBusinessName").Text = "チバ北";
            // Index 0 stores validity_status 0, which the query below checks.
            Control<ComboBox>(form, "uiComboValidityStatus").SelectedIndex = 0;
            SaveBranchBusiness(form);
            // Saving an existing record closes the form, unlike the new registration above.
            Assert.True(form.IsDisposed);
            // The existing 001 本店 row must stay as it was.
            Assert.Equal(new[] { "001 本店 1", "7654321 チバ北 0" }, Select(c, "SELECT branch_business_code, branch_business_name, validity_status FROM tm_branch_business ORDER BY branch_business_code"));
        }

        [Fact]
        public void FailedBranchBusinessSearchIsReportedAsAnError()
        {
            // 支店事業のテーブルが読めないと、支店事業情報別工事情報一覧の検索は一覧表示でなくエラーを通知する
            var c = (CurrentCondition)typeof(MenuFormsTests).GetMethod("NewEnvironment", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // Renaming the table in the index database makes every query on tm_branch_business
            // fail.
            BaseViewModelTests.Execute(c.IndexDbFilePath, "ALTER TABLE tm_branch_business RENAME TO tm_branch_business_x");
            var vm = new BranchBusinessAndConstructionFormViewModel();
            var events = new System.Collections.Generic.List<int>();
            // Each raised event's number is recorded in order, so the exact sequence can be
            // compared.
            vm.DelegatedEvent += e => events.Add(e.DelegateNumber);
            vm.Map.Put("branch_business_code", "");
            vm.FilterData();
            // Exactly two events are expected: the loading progress bar, then the failure. Any
            // list-display event would break the equality.
            Assert.Equal(new[] { BranchBusinessAndConstructionFormViewModel.EventShowProgressBarOnLoading, BranchBusinessAndConstructionFormViewModel.EventSearchFailure }, events);
        }

        [Fact]
        public void FailedConstructionAndWorkerListSearchesAreReportedAsErrors()
        {
            // 現在のDBが開けないと、工事情報一覧・被共済者一覧の検索は一覧表示・該当なしでなくエラーを通知する
            var c = (CurrentCondition)typeof(MenuFormsTests).GetMethod("NewEnvironment", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // A directory at the database file's path keeps it from being opened as a database.
            System.IO.File.Delete(c.CurrentDbFilePath);
            System.IO.Directory.CreateDirectory(c.CurrentDbFilePath);
            var events = new System.Collections.Generic.List<int>();
            var constructions = new RensaRix.ViewModel.ConstructionListFormViewModel();
            constructions.DelegatedEvent += e => events.Add(e.DelegateNumber);
            constructions.Map.Put("FilterWord", "");
            // FilterData is expected both to raise its failure event and to throw, so the
            // exception and the event list are checked separately.
            Assert.ThrowsAny<Exception>(() => constructions.FilterData());
            // This view model gets its Map assigned here before use, unlike the construction list
            // above.
            var workers = new RensaRix.ViewModel.WorkerListFormViewModel { Map = new HashMap() };
            workers.DelegatedEvent += e => events.Add(e.DelegateNumber);
            workers.Map.Put("FilterWord", "");
            Assert.ThrowsAny<Exception>(() => workers.FilterWorker());
            // Both view models add to one list, so the expected order is the construction list's
            // two events followed by the worker list's two.
            Assert.Equal(new[] { RensaRix.ViewModel.ConstructionListFormViewModel.EventShowProgressBarOnLoading, RensaRix.ViewModel.ConstructionListFormViewModel.EventSearchFailure,
                RensaRix.ViewModel.WorkerListFormViewModel.EventShowProgressBarOnLoading, RensaRix.ViewModel.WorkerListFormViewModel.EventSearchFailure }, events);
        }

        [Fact]
        public void NewConstructionIsSavedShownNotJvAndWithTheCompanyInItsTree()
        {
            // 工事情報一覧の新規作成と同じく、共済契約者番号を空にして開く（報告会社 0011111 001）
            var c = (CurrentCondition)typeof(MenuFormsTests).GetMethod("NewEnvironment", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            var form = new ConstructionForm { ShowInTaskbar = false };
            form.Map.Put("kyosai_keiyaku_code", "");
            form.Map.Put("HashMapForCondition", new HashMap());
            form.Show();
            // This 20-character construction code is the same value both queries below filter on.
            Control<TextBox>(form, "uiTextConstructionCode").Text = "00000000000000000002";
            Control<TextBox>(form, "uiTextConstructionName").Text = "倉庫新築";
            Control<TextBox>(form, "uiTextConstructionStartingDate").Text = "2026/05/01";
            // The Save button goes through the same handler as a user click, and the form is
            // expected to close once the record is saved.
            MenuFormsTests.Answering(Control<Button>(form, "uiButtonSave").PerformClick);
            Assert.True(form.IsDisposed);

            // 一覧・選択に出る（Y）、手動（2）、非JV（0）、集約の対象外（0）。施工体系は一次・上位・自社とも報告会社
            Assert.Equal(new[] { "Y 2 0 0" }, Select(c, "SELECT record_status, data_type, jv_status, multiple_construction_aggregation_status FROM tm_construction WHERE construction_code = '00000000000000000002'"));
            Assert.Equal(new[] { "0011111 001 0011111 001 0011111 001 元請建設" }, Select(c, "SELECT first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, own_kyosai_keiyaku_name FROM tr_construction_tree WHERE construction_code = '00000000000000000002'"));
        }

        [Fact]
        public void OwnConstructionStartingDateRefusesABadDateAndHandsTheEnteredOneBack()
        {
            var condition = new HashMap();
            var form = new OwnConstructionStartingDateEditForm { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", condition);
            form.Show();
            var text = Control<TextBox>(form, "uiTextConstructionStartingDate");

            // 日付でない入力は W0065 を出して画面に残る
            text.Text = "2026/13/45";
            // An impossible month and day cannot parse. The warning is answered and the caller's
            // entry stays empty.
            MenuFormsTests.Answering(Control<Button>(form, "uiButtonOK").PerformClick);
            Assert.False(form.IsDisposed);
            Assert.Equal("", condition.Get("construction_starting_date"));

            text.Text = "2026/04/01";
            // No Answering wrapper is used for a valid date. The form closes and hands the date
            // back as typed.
            Control<Button>(form, "uiButtonOK").PerformClick();
            Assert.True(form.IsDisposed);
            Assert.Equal("2026/04/01", condition.Get("construction_starting_date"));
        }

        [Fact]
        public void WorkingHistoryMemoShowsTheRowAndHandsBackTheEditedMemo()
        {
            // The same info object feeds both forms below, so each starts from 前のメモ.
            var info = new WorkingHistoryMemoEditInfo { KyosaiWorkerCode = "010000003", LastName = "ヤマダ", FirstName = "タロウ", SummaryStamps = "2", AdjustmentDays = "0", Memo = "前のメモ" };

            // 変えずに OK：更新なし
            var form = new WorkingHistoryMemoEditForm(info) { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", new HashMap());
            form.Show();
            Assert.Equal("前のメモ", Control<TextBox>(form, "uiTextMemo").Text);
            Assert.Equal("ヤマダ", Control<TextBox>(form, "uiTextLastName").Text);
            Control<Button>(form, "uiButtonOK").PerformClick();
            Assert.False(form.IsWorkingHistoryMemoUpdated);

            // 書き換えて OK：前後の空白と改行を除いたメモを返す
            var condition = new HashMap();
            form = new WorkingHistoryMemoEditForm(info) { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", condition);
            form.Show();
            Control<TextBox>(form, "uiTextMemo").Text = " 雨天\n中止 ";
            Control<Button>(form, "uiButtonOK").PerformClick();
            Assert.True(form.IsWorkingHistoryMemoUpdated);
            // From " 雨天\n中止 " the outer spaces and the line break are removed, leaving 雨天中止.
            Assert.Equal("雨天中止", condition.Get("memo"));
        }

        [Fact]
        public void AnalysisDetailShowsEachDayOfThePeriodUnderItsHeader()
        {
            // 月末締めの工事（日報）に今月の就労実績（ScreenFormsTests の準備）。メインメニューから開き、検索して作業員をダブルクリック
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            // NewEnvironment, Execute, AddWorkingHistory, Open and Close are private static
            // helpers of other test classes, reached through reflection with these flags.
            var c = (CurrentCondition)typeof(MenuFormsTests).GetMethod("NewEnvironment", flags).Invoke(null, null);
            // This updates every construction in the company database under the 2026 folder before
            // any working history is added.
            typeof(MenuFormsTests).GetMethod("Execute", flags).Invoke(null, new object[] { System.IO.Path.Combine(c.CompaniesDirectoryPath, "2026", "0011111_001.sqlite3"), "UPDATE tm_construction SET report_type = '1'", new string[0] });
            typeof(ScreenFormsTests).GetMethod("AddWorkingHistory", flags).Invoke(null, new object[] { c });
            var open = typeof(ScreenFormsTests).GetMethod("Open", flags);
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            // Each Open call invokes the named private handler with the given event arguments and
            // DialogResult.No; this first call returns the analysis form it opened.
            var analysis = (WorkingHistoryAnalysisForm)open.Invoke(null, new object[] { main, "UiButtonWorkingHistoryAnalysys_Click", null, DialogResult.No, null });
            open.Invoke(null, new object[] { analysis, "UiButtonSearch_Click", null, DialogResult.No, null });
            // Arguments (0, 0) are column 0 and row 0, the first worker row of the header grid.
            open.Invoke(null, new object[] { analysis, "UiGridWorkingHistoryHeader_CellDoubleClick", new DataGridViewCellEventArgs(0, 0), DialogResult.No, null });

            // 日付列は今月の日だけ、見出しは日と曜日
            var first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // There is one header per day of the current month: a space, the two-digit day, a line
            // break, then the abbreviated weekday in parentheses. A 30-day month gives 30 headers
            // starting " 01".
            var expected = Enumerable.Range(0, DateTime.DaysInMonth(first.Year, first.Month)).Select(i => " " + first.AddDays(i).ToString("dd") + Environment.NewLine + "(" + first.AddDays(i).ToString("ddd") + ")");
            // Only visible columns named date_… are compared, so date columns past the month's end
            // must be hidden or absent.
            Assert.Equal(expected, analysis.uiGridWorkingHistoryDetailDaily.Columns.Cast<DataGridViewColumn>().Where(col => col.Visible && col.Name.StartsWith("date_")).Select(col => col.HeaderText));
            typeof(ScreenFormsTests).GetMethod("Close", flags).Invoke(null, new object[] { analysis });
            main.Dispose();
        }

        [Fact]
        public void MultiFirstCompanyAutoSelectRestoresTheInitialChoiceEachTimeIntoTheCallersData()
        {
            // 現場1つ・事業者1つに一次 A（初期選択）と B。呼出し元（元請取込）と同じく、生データと初期値の複製を渡す
            var own = new MultiFirstCompanyOwnInfo { OwnCcusCompanyId = "O1", OwnKyosaiKeiyakuName = "自社", OwnWorkingExistsMark = "-", OwnTotalStampsSum = 5 };
            own.FirstInfoList.Add(new MultiFirstCompanyFirstInfo { FirstCcusCompanyId = "A", FirstKyosaiKeiyakuName = "一次A", Selected = true });
            own.FirstInfoList.Add(new MultiFirstCompanyFirstInfo { FirstCcusCompanyId = "B", FirstKyosaiKeiyakuName = "一次B" });
            var site = new MultiFirstCompanyConstructionInfo { SiteId = "S1", ConstructionName = "現場" };
            site.OwnInfoList.Add(own);
            var live = new MultiFirstCompanyData { LastSelectedSiteId = "S1", LastSelectedOwnCcusCompanyId = "O1" };
            live.ConstructionInfoList.Add(site);
            // The form gets the live data plus a deep copy that keeps the initial selections.
            var form = new MultiFirstCompanySelectForm(live, BrisaTra.Util.DeepClone(live)) { ShowInTaskbar = false };
            form.Show();
            var first = Control<DataGridView>(form, "uiGridFirst");
            var click = typeof(MultiFirstCompanySelectForm).GetMethod("UiGridFirst_CellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Setting CurrentCell does not raise CellClick, so the private handler is invoked
            // directly for row 1, the B row.
            System.Action chooseB = () =>
            {
                first.CurrentCell = first.Rows[1].Cells[0];
                click.Invoke(form, new object[] { first, new DataGridViewCellEventArgs(0, 1) });
            };
            // Single throws unless there is one site, one company and exactly one selected first
            // company, so this also checks that a new choice clears the old one.
            System.Func<MultiFirstCompanyData, string> selected = d => d.ConstructionInfoList.Single().OwnInfoList.Single().FirstInfoList.Single(f => f.Selected).FirstCcusCompanyId;

            // 自動選択 → B を選ぶ → 自動選択：2回目も初期の A に戻る
            Control<Button>(form, "uiButtonAuto").PerformClick();
            chooseB();
            Control<Button>(form, "uiButtonAuto").PerformClick();
            // Auto selection restores A from the copy each time, even after B was picked in
            // between.
            Assert.Equal("A", selected(form.MultiFirstData));

            // そのあと B を選んで戻る：取込に使う呼出し元のデータに B が入る
            chooseB();
            Control<Button>(form, "uiButtonClose").PerformClick();
            // Closing writes the current choice into the object that was passed in, so the caller
            // sees B without reading the form.
            Assert.Equal("B", selected(live));
        }
    }
}
