/*
 * Provides the shared scaffolding that the other test classes reach by reflection, and checks that
 * every menu opens and closes its screens. NewEnvironment builds a temporary working folder with
 * all the databases the program expects, registers a reporting company with one construction, and
 * points the CurrentCondition singleton at it. Answering and Settle pump the message loop while a
 * timer answers message boxes. OpenThrough calls a private handler and returns the single form it
 * produced. The tests call NewEnvironment, show a menu, and then use AssertOpensAndCloses, which
 * chains OpenThrough, Settle and Answering in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SQLite;
using RensaRix.Common;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.View;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2103;
using RensaRix.View.Ver2108;
using RensaRix.ViewModel;
using SqliteController;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The screens opened from the main, easy and sub menus and from the construction list (back-up,
    /// working-history analysis, data import, report confirmation, company list and others), each
    /// opened through the handler of the screen that opens it in the program, and closed again.
    /// </summary>
    public class MenuFormsTests
    {
        /// <summary>
        /// 作業フォルダにインデックス・既定会社・既定工事・一時・カレントDBを作り、報告会社（会社DBに工事1件）と
        /// その工事を選んだ状態にする
        /// </summary>
        private static CurrentCondition NewEnvironment()
        {
            // GetRandomFileName gives a new folder name on every call, so each test starts from
            // empty databases.
            string top = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var c = CurrentCondition.GetInstance();
            // The local and server roots are the same folder, so every path the program derives
            // from either root lands inside the one working folder.
            c.LocalTopDirectory = top;
            c.ServerTopDirectory = top;
            c.AppDataDirectory = Path.Combine(top, "appdata");
            // Each folder is created before InitializeDatabase writes a file into it, because the
            // database files are placed directly in these folders.
            foreach (var dir in new[] { c.CompaniesDirectoryPath, c.ConstructionsDirectoryPath, Path.GetDirectoryName(c.IndexDbFilePath), c.SettingDirectoryPath, c.TemporaryDirectoryPath })
            {
                Directory.CreateDirectory(dir);
            }
            c.IndexDbPassword = c.DefaultCompanyDbPassword = c.DefaultConstructionDbPassword = c.TemporaryDbPassword = c.CurrentDbPassword = "";
            c.CompanyDbPassword = c.ConstructionDbPassword = "";
            var init = new InitializeDatabaseModel();
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForIndex(), c.IndexDbFilePath, "", true);
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForCompany(), c.DefaultCompanyDbFilePath, "");
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory(), c.DefaultConstructionDbFilePath, "");
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistoryTemporary(), c.TemporaryDbFilePath, "");
            // The success flag is asserted so that a broken setup stops here rather than surfacing
            // later in a screen.
            Assert.True(init.InitializeCurrentDatabase(c.CurrentDbFilePath, ""));

            // 報告会社の会社DB（工事1件）を作って登録し、その会社と工事を選ぶ
            const string code = "0011111", branch = "001", construction = "00000000000000000001";
            // The same folder name and file name are registered in tr_company_file below, and that
            // row is how the index database refers to this company file.
            string file = code + "_" + branch + ".sqlite3";
            string path = Path.Combine(c.CompaniesDirectoryPath, "2026", file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            init.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForCompany(), path, "");
            Execute(c.IndexDbFilePath, "INSERT INTO tr_company_file (kyosai_keiyaku_code, branch_code, folder_name, file_name, file_status) VALUES (@p0, @p1, '2026', @p2, '1')", code, branch, file);
            // branch_business_code 001 ties the company to the branch-business row inserted next,
            // which the branch-business test expects to find as the existing entry.
            Execute(c.IndexDbFilePath, "INSERT INTO tm_company (kyosai_keiyaku_code, branch_code, data_type, company_type, kyosai_keiyaku_name, company_name_alias, post_code, prefecture, address_1, address_2, branch_business_code) VALUES (@p0, @p1, '1', '1', '元請建設', 'モトウケ', '1000001', '東京都', '千代田区', '1-1', '001')", code, branch);
            Execute(c.IndexDbFilePath, "INSERT INTO tm_branch_business (kyosai_keiyaku_code, branch_business_code, branch_business_name, validity_status) VALUES (@p0, '001', '本店', '1')", code);
            // The construction goes into the company file created above, not the index database,
            // using the same code, branch and construction keys selected below.
            Execute(path, "INSERT INTO tm_construction (kyosai_keiyaku_code, branch_code, construction_code, kyosai_keiyaku_name, construction_name, owner_name, construction_starting_date, construction_completion_date, cutoff_date, record_status) VALUES (@p0, @p1, @p2, '元請建設', '本社ビル新築', '発注者', '20260401', '20270331', '99', 'Y')", code, branch, construction);
            // The registered company fields are assigned before InitializeCompanyInformation is
            // called.
            c.RegisteredCompanyKyosaiKeiyakuCode = code;
            c.RegisteredCompanyBranchCode = branch;
            c.RegisteredCompanyKyosaiKeiyakuName = "元請建設";
            c.RegisteredCompanyCompanyNameAlias = "モトウケ";
            c.InitializeCompanyInformation();
            var vm = new BaseViewModel();
            // The XML save must succeed before the construction connection is switched, and the
            // order of the calls below follows the order in which they are made here.
            Assert.True(vm.ChangeAttachFileAndSaveToXml());
            vm.ChangeConstructionConnection(code, branch, construction);
            // The in-memory selection repeats the inserted row's names, dates and cutoff, so the
            // screens show the same construction the database holds.
            c.SetConstructionMainInformation(code, branch, construction, "元請建設", "モトウケ", "本社ビル新築", "",
                "20260401", "20270331", "99", "1", "N", "", "");
            // 起動時と同じく、画面表示用の分類を読み込む
            typeof(InitializeFormViewModel).GetMethod("InitializeClassificationInfoList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new InitializeFormViewModel(), null);
            return c;
        }

        private static void Execute(string dbFilePath, string sql, params string[] values)
        {
            // Values bind by position as @p0, @p1 and so on. In Execute(path, "… @p0, @p1", code,
            // branch), code fills @p0 and branch fills @p1.
            var dbControl = new DbControl(dbFilePath, "");
            dbControl.OpenDb();
            dbControl.ExecuteQuery(sql, values.Select((v, i) => new SQLiteParameter("@p" + i, v)).ToArray());
            dbControl.CloseDb();
        }

        /// <summary>
        /// 最後に待機ダイアログかメッセージボックスが開いていた時刻（ダイアログの中でも進むタイマーが記す）
        /// </summary>
        private static DateTime _lastBusy;

        /// <summary>
        /// 画面の読込スレッドが終わるまで、利用者が待つように画面のメッセージを処理する
        /// （待機ダイアログやメッセージが 0.5秒開かないままになるまで）
        /// </summary>
        internal static void Settle()
        {
            // The 20-second cap ends the loop even if a dialog never closes.
            var end = DateTime.Now.AddSeconds(20);
            // _lastBusy is shared with the timer tick in Answering, and both run on this thread.
            // Starting it at now guarantees at least 0.5 s of pumping before the loop may stop.
            _lastBusy = DateTime.Now;
            Answering(() =>
            {
                // The loop stops once 500 ms pass without a wait dialog or message box being seen.
                // A box seen at 1.2 s keeps the loop running until at least 1.7 s.
                while (DateTime.Now < _lastBusy.AddMilliseconds(500) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    // Sleeping between pumps keeps the loop from spinning, while the 100 ms timer
                    // still refreshes _lastBusy several times within each 500 ms window.
                    System.Threading.Thread.Sleep(20);
                }
            });
        }

        /// <summary>
        /// 処理の間に出たメッセージボックスに利用者のように答える（問い合わせには「いいえ」、知らせには OK）
        /// texts があれば、答えたメッセージの文言をそこに集める
        /// </summary>
        internal static void Answering(Action action, List<string> texts = null)
        {
            // Idle ではなくタイマー：DoEvents 中に開いたダイアログでは Mono は Idle を出さない
            using (var timer = new Timer { Interval = 100 })
            {
                // The tick fires from the message pump, both inside DoEvents and inside any modal
                // loop that a message box runs.
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied to a list first, because clicking a button closes
                    // a box and changes Application.OpenForms during the loop.
                    var forms = Application.OpenForms.Cast<Form>().ToList();
                    // The dialog types are matched by their class names, so the check needs no
                    // reference to those classes.
                    if (forms.Any(f => f.GetType().Name == "WaitDialogForm" || f.GetType().Name == "MessageBoxForm")) _lastBusy = DateTime.Now;
                    foreach (var box in forms.Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible))
                    {
                        // If the box has no msgbox_text field, the null-conditional operator adds
                        // null to texts instead of throwing.
                        texts?.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        // A box with a No button gets No. Any other box gets its first button,
                        // which for a one-button notice is OK.
                        var buttons = box.Controls.OfType<Button>().ToList();
                        (buttons.FirstOrDefault(b => b.Text == "No") ?? buttons.First()).PerformClick();
                    }
                };
                timer.Start();
                // The action runs inside the using block, so the timer keeps answering during any
                // modal loop the action starts, and it stops once the action returns.
                action();
            }
        }

        /// <summary>
        /// 開く側の画面の処理（ボタンのクリックなど）を呼び、新しく開いた画面を返す
        /// </summary>
        private static Form OpenThrough(Form opener, string method)
        {
            // Snapshot of the open forms before the handler runs, so the difference afterwards is
            // the form the handler opened.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var handler = opener.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            // Event handlers receive the opener and EventArgs.Empty. Parameterless methods such as
            // ShowImportConstruction are called with no arguments.
            handler.Invoke(opener, handler.GetParameters().Length == 2 ? new object[] { opener, EventArgs.Empty } : new object[0]);
            // Settle lets load threads finish and answers any messages before the open forms are
            // compared.
            Settle();
            // Single throws if the handler opened no form or more than one form.
            return Application.OpenForms.Cast<Form>().Except(before).Single();
        }

        /// <summary>
        /// 開いた画面を閉じると、開いた側の画面に戻る
        /// </summary>
        private static void AssertOpensAndCloses(Form opener, string method, Type expected, Action<Form> check = null)
        {
            var form = OpenThrough(opener, method);
            Assert.IsType(expected, form);
            Assert.True(form.Visible);
            check?.Invoke(form);
            // Closing runs under Answering in case the screen asks a question when it closes. The
            // checks after it require the form to be disposed and the opener to be visible again.
            Answering(form.Close);
            Assert.True(form.IsDisposed);
            Assert.True(opener.Visible);
        }

        [Fact]
        public void MenusOpenTheirForms()
        {
            NewEnvironment();
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            // Each call opens, checks and closes one screen before the next call, so only one
            // child form exists at a time.
            AssertOpensAndCloses(main, "UiButtonBackup_Click", typeof(BackUpForm));
            AssertOpensAndCloses(main, "UiButtonWorkingHistoryAnalysys_Click", typeof(WorkingHistoryAnalysisForm),
                f => Assert.NotNull(((WorkingHistoryAnalysisForm)f).uiGridWorkingHistoryDetailDaily));
            AssertOpensAndCloses(main, "UiButtonConstructionViewer_Click", typeof(ConfirmDenshiConstructionFileForm));
            AssertOpensAndCloses(main, "UiButtonConfirmError_Click", typeof(DenshiResultReportForm));
            main.Dispose();

            var easy = new EasyMenu2108Form { ShowInTaskbar = false };
            easy.Show();
            // Both import entries open the same DataImportForm type, and only the title label
            // shows which mode the form is in.
            AssertOpensAndCloses(easy, "ShowImportConstruction", typeof(DataImportForm), f => Assert.Equal("工事情報取込", f.Controls["uiLabelTitle"].Text));
            AssertOpensAndCloses(easy, "ShowImportWorkingHistory", typeof(DataImportForm), f => Assert.Equal("就労実績取込", f.Controls["uiLabelTitle"].Text));
            AssertOpensAndCloses(easy, "ShowConfirmReport", typeof(ConfirmReportForm));
            easy.Dispose();

            var sub = new SubMenu2103Form { ShowInTaskbar = false };
            sub.Show();
            AssertOpensAndCloses(sub, "UiButtonCertificateStampReceiptPaymentReport_Click", typeof(CertificateStampReceiptPaymentReportForEachConstructionForm),
                f => Assert.Equal("発注者", f.Controls["uiTextOwnerName"].Text));
            AssertOpensAndCloses(sub, "UiButtonCompanyList_Click", typeof(CompanyListForm));
            sub.Dispose();
        }

        [Fact]
        public void SubMenuWarnsAsTheMainMenuWithoutASelectedConstruction()
        {
            // InitializeConstructionInformation clears the construction that NewEnvironment
            // selected, leaving none chosen.
            NewEnvironment().InitializeConstructionInformation();
            var sub = new SubMenu2103Form { ShowInTaskbar = false };
            sub.Show();
            var texts = new List<string>();
            // The form count taken before the click lets the test prove that the handler opened
            // nothing.
            var before = Application.OpenForms.Count;
            var handler = typeof(SubMenu2103Form).GetMethod("UiButtonMultipleConstructionAggregation_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            // The handler is invoked directly with the menu as sender, and its message texts are
            // collected as they are answered.
            Answering(() => handler.Invoke(sub, new object[] { sub, EventArgs.Empty }), texts);
            Assert.Equal(before, Application.OpenForms.Count);
            // Contains passes if W0030 appears anywhere among the answered texts.
            Assert.Contains(ApplicationCommon.GetMessageString("W0030"), texts);
            sub.Dispose();
        }

        [Fact]
        public void EasyMenuPosterAreaOpensItsPanel()
        {
            NewEnvironment();
            var easy = new EasyMenu2108Form { ShowInTaskbar = false };
            easy.Show();
            // Settle lets the menu finish loading before any control positions are measured.
            Settle();
            // 一次下請（工事情報）の枠の、設計時の大きさ（97x78）の真ん中にマウスを入れてクリックする
            var poster = easy.Controls["uiPictureBoxPoster02a"];
            // With integer division, the designed size 97x78 gives a centre offset of (48, 39)
            // from the picture's top-left corner.
            var middle = new Point(poster.Left + 97 / 2, poster.Top + 78 / 2);
            // Before the hover, the visible control at the centre point must be the 02a picture
            // itself.
            Assert.Same(poster, easy.GetChildAtPoint(middle, GetChildAtPointSkip.Invisible));
            // OnMouseEnter is called directly to raise MouseEnter without a real pointer.
            // Afterwards a different picture must cover the same point.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(poster, new object[] { EventArgs.Empty });
            var hover = easy.GetChildAtPoint(middle, GetChildAtPointSkip.Invisible);
            Assert.Equal("uiPictureBoxPoster02b", hover.Name);
            // The click goes to the picture now under the point, as a user's click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hover, new object[] { EventArgs.Empty });
            Assert.True(easy.Controls["uiPanel01"].Visible);
            easy.Dispose();
        }

        [Fact]
        public void ConstructionListOpensTheEditAndImportForms()
        {
            NewEnvironment();
            var list = new ConstructionListForm { ShowInTaskbar = false };
            list.Show();
            Settle();
            AssertOpensAndCloses(list, "ShowDataImportForm", typeof(DataImportForm));

            // The edit form is a dialog: it is closed as soon as it shows, with nothing changed.
            Type shown = null;
            // closer is declared before it is assigned, so the lambda can refer to itself when it
            // unsubscribes.
            EventHandler closer = null;
            closer = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<ConstructionForm>().FirstOrDefault();
                // The handler waits until the dialog is visible, so Close is never called while
                // the form is still loading.
                if (dialog == null || !dialog.Visible) return;
                // The handler removes itself first, so it closes the dialog only once even if Idle
                // fires again.
                Application.Idle -= closer;
                shown = dialog.GetType();
                dialog.Close();
            };
            Application.Idle += closer;
            // AddConstruction returns only after the dialog closes. The Idle handler does that
            // from inside the dialog's modal loop.
            typeof(ConstructionListForm).GetMethod("AddConstruction", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[0]);
            // shown stays null if the dialog never appeared, so this assertion also catches a
            // missing dialog.
            Assert.Equal(typeof(ConstructionForm), shown);
            list.Dispose();
        }

        [Fact]
        public void BackUpZipsTheDataFoldersAndRestoreCopiesThemBack()
        {
            var c = NewEnvironment();
            var form = new BackUpForm { ShowInTaskbar = false };
            var zip = Path.Combine(c.AppDataDirectory, "backup.zip");
            var backUp = typeof(BackUpForm).GetMethod("BackUp", BindingFlags.Instance | BindingFlags.NonPublic);
            var restore = typeof(BackUpForm).GetMethod("Restore", BindingFlags.Instance | BindingFlags.NonPublic);
            // The current settings are written to XML first, so the setting folder holds a file
            // when the backup runs.
            Assert.True(new BaseViewModel().SaveXmlFileFromCurrentCondition());

            Assert.True((bool)backUp.Invoke(form, new object[] { zip }));
            // BackUp records the day it ran in yyyy/MM/dd form in LastBackUpDate.
            Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), c.LastBackUpDate);
            var indexBytes = File.ReadAllBytes(c.IndexDbFilePath);
            // The index file is deleted after its bytes are kept, so the restore must recreate it
            // for the comparison to pass.
            File.Delete(c.IndexDbFilePath);

            Assert.True((bool)restore.Invoke(form, new object[] { zip }));
            Assert.Equal(indexBytes, File.ReadAllBytes(c.IndexDbFilePath));
            // A zip without the index and setting folders is not a backup.
            var other = Path.Combine(c.AppDataDirectory, "other.zip");
            // The extra file gives the companies folder something to compress. The resulting zip
            // holds neither the index folder nor the setting folder.
            File.WriteAllText(Path.Combine(c.CompaniesDirectoryPath, "x.txt"), "x");
            // ExecuteCompress is expected to return 0 when it succeeds here.
            Assert.Equal(0, new ZipFileArchiver.ZipFileArchive(c.CompaniesDirectoryPath).ExecuteCompress(other, "", ""));
            Assert.False((bool)restore.Invoke(form, new object[] { other }));
            form.Dispose();
        }
    }
}
