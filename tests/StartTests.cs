/*
 * Runs the application executable end to end inside a separate AppDomain and checks what the
 * first-run flow leaves on disk. The test copies the build output into a fresh temporary tree,
 * installs StartDriver in the new domain and runs the program on an STA thread, then waits on a
 * shared ManualResetEvent. StartDriver checks the frontmost visible form every 300 ms and answers
 * each screen by its type name. It records form names, message texts and the main menu values with
 * AppDomain.SetData. Once the event is set, the test reads those values with GetData and inspects
 * the SQLite files and setting.xml written under the temporary folder.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 起動の流れ：新しいトップフォルダで実行ファイルを動かし、初回登録からメインメニューまで画面を操作する
    /// </summary>
    /// <summary>
    /// 作業フォルダ（プロセス共通）を切り替えるので、ほかのテストと並行して動かさない
    /// </summary>
    [CollectionDefinition("Start", DisableParallelization = true)]
    public class StartCollection
    {
    }

    /// <summary>
    /// Joins the "Start" collection, which has parallelization disabled because this test changes
    /// the process-wide current directory.
    /// </summary>
    [Collection("Start")]
    public class StartTests
    {
        /// <summary>
        /// Must be among the files copied from the test's base directory.
        /// </summary>
        private const string ExeName = "就労実績報告作成ツール.exe";

        [Fact]
        public void FirstRunRegistersOwnCompanyAndOpensMainMenu()
        {
            // トップフォルダ/RensaRix/bin/実行ファイル（ビルド出力をそのまま写す）
            string top = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string bin = Path.Combine(top, "RensaRix", "bin");
            Directory.CreateDirectory(bin);
            // Only top-level files are copied; subfolders of the base directory are not.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            }

            // 実行ファイルを自分の AppDomain で起動する（Program.Main、画面はその中の操作役が進める）
            string currentDirectory = Environment.CurrentDirectory;
            // The assertions below read appdata beneath this top folder.
            Environment.CurrentDirectory = top;
            // ApplicationBase points at the copy, so the new domain loads assemblies from bin.
            var domain = AppDomain.CreateDomain("start", null, new AppDomainSetup { ApplicationBase = bin });
            var done = new ManualResetEvent(false);
            // ManualResetEvent derives from MarshalByRefObject, so the driver in the other domain
            // sets this same event.
            domain.SetData("done", done);
            var thread = new Thread(() =>
            {
                try
                {
                    // DoCallBack runs Install inside the new domain on this same thread, so the
                    // Forms timer belongs to the thread whose message loop ExecuteAssembly starts.
                    domain.DoCallBack(StartDriver.Install);
                    domain.ExecuteAssembly(Path.Combine(bin, ExeName));
                }
                catch (AppDomainUnloadedException)
                {
                    // テストの最後に AppDomain ごと止めた
                }
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment, and the apartment must be chosen
            // before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // On timeout, the failure message carries the form names logged so far.
            bool reached = done.WaitOne(TimeSpan.FromMinutes(3));
            // The directory is restored before asserting, so a failure does not leave it changed.
            Environment.CurrentDirectory = currentDirectory;
            Assert.True(reached, "main menu not reached: " + domain.GetData("log"));

            // 支店事業所名を空にした保存では画面が自分の警告（W0003）を出した
            Assert.Contains("事業所名称を入力してください", (string)domain.GetData("warning"));
            // 自社工事は開始日設定画面で開始日を入力してから作る
            Assert.Contains("OwnConstructionStartingDateEditForm", (string)domain.GetData("log"));
            // メインメニューに登録した会社が出る
            Assert.Equal(RensaRix.Common.ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen("5512345"), domain.GetData("menuCode"));
            Assert.Equal("テスト建設株式会社", domain.GetData("menuName"));

            // The index database holds one row whose columns are joined with slashes into a single
            // string and compared in one assertion.
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(top, "appdata", "index", "index.sqlite3")))
            {
                connection.Open();
                var command = new SQLiteCommand("SELECT kyosai_keiyaku_code || '/' || branch_code || '/' || kyosai_keiyaku_name || '/' || company_type FROM tm_company", connection);
                Assert.Equal("5512345/000/テスト建設株式会社/1", command.ExecuteScalar());
            }

            // 自社工事（入力した開始日）は登録した会社のDBにあり、会社DBの雛形には書かれない
            Assert.Equal("20260401", Scalar(Path.Combine(top, "appdata", "companies", DateTime.Today.Year.ToString(), "5512345_000.sqlite3"),
                "SELECT construction_starting_date FROM tm_construction WHERE construction_code = '00000000000000000000'"));
            // SQLite returns COUNT as a 64-bit integer, hence 0L.
            Assert.Equal(0L, Scalar(Path.Combine(top, "appdata", "companies", "_defaultCompany.sqlite3"), "SELECT COUNT(*) FROM tm_construction"));
            // 共済契約者番号の検索（該当なしの警告）は入力したときだけで、保存して閉じるときには出ない
            Assert.Equal(1, ((string)domain.GetData("messages")).Split('|').Count(m => m.StartsWith("共済契約者番号に該当する会社が見つかりません")));

            // The ?. operator turns a missing element into null, so a missing setting fails the
            // Equal check.
            var setting = XDocument.Load(Path.Combine(top, "appdata", "setting", "setting.xml")).Root;
            Assert.Equal("5512345", setting.Element("RegisteredCompanyKyosaiKeiyakuCode")?.Value);
            Assert.Equal("000", setting.Element("RegisteredCompanyBranchCode")?.Value);
            Assert.Equal("テスト建設株式会社", setting.Element("RegisteredCompanyKyosaiKeiyakuName")?.Value);
            Assert.Equal("1", setting.Element("SelectedMenuType")?.Value);

            // メニューを閉じるとプロセスごと終わる（Environment.Exit）ので、閉じずに AppDomain ごと止める
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row as
        /// the provider types it.
        /// </summary>
        private static object Scalar(string database, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + database))
            {
                connection.Open();
                return new SQLiteCommand(sql, connection).ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// 起動した AppDomain の画面スレッドで、いちばん手前の画面を利用者のように操作する
    /// </summary>
    public static class StartDriver
    {
        /// <summary>
        /// Number of Save presses on CompanyForm. It is incremented before the click, so messages
        /// raised by the first save see 1.
        /// </summary>
        private static int _companySaves;

        /// <summary>
        /// Makes the typing step on CompanyForm run only on the first tick that sees the form.
        /// </summary>
        private static bool _codeTyped;

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that created it, which is the program's
        /// UI thread.
        /// </summary>
        private static System.Windows.Forms.Timer _timer;

        public static void Install()
        {
            _timer = new System.Windows.Forms.Timer { Interval = 300 };
            _timer.Tick += (sender, e) => Step();
            _timer.Start();
        }

        private static void Step()
        {
            // Treats the last visible entry in OpenForms as the frontmost screen. If none is
            // visible, the tick does nothing.
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (form == null)
            {
                return;
            }
            var domain = AppDomain.CurrentDomain;
            // Appends the name on every tick, so a form that stays open for several ticks appears
            // several times.
            domain.SetData("log", domain.GetData("log") + " " + form.GetType().Name);

            switch (form.GetType().Name)
            {
                case "MessageBoxForm":
                    // 会社登録画面の最初の保存で出た警告を残す。問い合わせには「いいえ」で答える
                    var text = (string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                    // Only the first message after the first save is kept as the warning. Later
                    // messages are skipped because "warning" is already set.
                    if (_companySaves == 1 && domain.GetData("warning") == null)
                    {
                        domain.SetData("warning", text);
                    }
                    domain.SetData("messages", domain.GetData("messages") + "|" + text);
                    var buttons = form.Controls.OfType<Button>().ToList();
                    // Answers "No" when that button exists, and otherwise presses the first
                    // button.
                    Click(form, buttons.FirstOrDefault(b => b.Text == "No") ?? buttons.First());
                    break;
                case "FirstOpeningForm":
                    Click(form, "uiButtonInitialRegistration");
                    break;
                case "RunModeSelectForm":
                    Click(form, "uiButtonNormalMode");
                    break;
                case "CompanyForm":
                    if (!_codeTyped)
                    {
                        // 共済契約者番号を利用者のように打ち込んで（変更あり）次の欄へ移る：該当する会社がない警告が出る
                        _codeTyped = true;
                        var code = (TextBox)form.Controls.Find("uiTextKyosaiKeiyakuCode", true).First();
                        code.Focus();
                        code.Text = "5512345";
                        // Setting Text from code leaves Modified false, so it is set by hand to
                        // look like typing.
                        code.Modified = true;
                        // The focus move is queued and runs after this tick, so leaving the code
                        // box happens as a separate step.
                        form.BeginInvoke((MethodInvoker)(() => form.Controls.Find("uiTextBranchCode", true).First().Focus()));
                        break;
                    }
                    // Later ticks set every field directly without setting Modified. The test
                    // expects the lookup warning only once.
                    Fill(form, "uiTextKyosaiKeiyakuCode", "5512345");
                    Fill(form, "uiTextBranchCode", "000");
                    Fill(form, "uiTextPostCode1", "100");
                    Fill(form, "uiTextPostCode2", "0001");
                    Fill(form, "uiTextPrefecture", "東京都");
                    Fill(form, "uiTextAddress1", "千代田区");
                    Fill(form, "uiTextAddress2", "千代田1-1");
                    // 1回目は事業所名称を空のまま保存する
                    Fill(form, "uiTextKyosaiKeiyakuName", _companySaves == 0 ? "" : "テスト建設株式会社");
                    // With a count of 0 the name above was empty. The second pass fills it in.
                    _companySaves++;
                    Click(form, "uiButtonSave");
                    break;
                case "OwnConstructionStartingDateEditForm":
                    Fill(form, "uiTextConstructionStartingDate", "2026/04/01");
                    Click(form, "uiButtonOK");
                    break;
                case "MenuTypeSelectForm":
                    Click(form, "uiButtonNormalMenu");
                    break;
                case "MainMenu2108Form":
                    domain.SetData("menuCode", form.Controls.Find("uiTextKyosaiKeiyakuCode", true).First().Text);
                    domain.SetData("menuName", form.Controls.Find("uiTextKyosaiKeiyakuName", true).First().Text);
                    // Stops the timer before signalling, so no further steps run while the test
                    // reads the values and unloads the domain.
                    _timer.Stop();
                    ((ManualResetEvent)domain.GetData("done")).Set();
                    break;
            }
        }

        /// <summary>
        /// ボタンを押す。押した先で開くダイアログもこのタイマーで操作できるよう、Tick の外（メッセージループ）で押す
        /// </summary>
        private static void Click(Form form, string name)
        {
            Click(form, (Button)form.Controls.Find(name, true).First());
        }

        private static void Click(Form form, Button button)
        {
            // Posts PerformClick to the message loop. A modal dialog opened by the click then
            // pumps its own loop, and that loop still delivers this timer's ticks.
            form.BeginInvoke((MethodInvoker)button.PerformClick);
        }

        private static void Fill(Form form, string name, string text)
        {
            // Searches nested controls. First throws if no control has that name.
            form.Controls.Find(name, true).First().Text = text;
        }
    }
}
