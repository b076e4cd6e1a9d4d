using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.View;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2103;
using RensaRix.View.Ver2108;
using Xunit;

// CurrentCondition is one instance per process: the test classes that set it up must not run at
// the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The forms of issue 12 that were missing whole, each opened through the handler of the screen
    /// that opens it in the program, and closed again.
    /// </summary>
    public class FormsMissingTests
    {
        /// <summary>
        /// 作業フォルダにインデックス・既定会社・既定工事・一時・カレントDBを作り、報告会社と工事を選んだ状態にする
        /// </summary>
        private static CurrentCondition NewEnvironment()
        {
            string top = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var c = CurrentCondition.GetInstance();
            c.LocalTopDirectory = top;
            c.ServerTopDirectory = top;
            c.AppDataDirectory = Path.Combine(top, "appdata");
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
            Assert.True(init.InitializeCurrentDatabase(c.CurrentDbFilePath, ""));
            c.ReportingCompanyKyosaiKeiyakuCode = "12345678";
            c.ReportingCompanyBranchCode = "001";
            c.ReportingCompanyKyosaiKeiyakuName = "報告建設";
            c.ReportingCompanyCorporateNumber = "";
            c.SetConstructionMainInformation("12345678", "001", "00000000000000000001", "報告建設", "ホウコク", "本社工事", "本社",
                "2026/04/01", "2027/03/31", "99", "1", "N", "", "");
            return c;
        }

        /// <summary>
        /// 開く側の画面の処理（ボタンのクリックなど）を呼び、新しく開いた画面を返す
        /// </summary>
        private static Form OpenThrough(Form opener, string method)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var handler = opener.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            handler.Invoke(opener, handler.GetParameters().Length == 2 ? new object[] { opener, EventArgs.Empty } : new object[0]);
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
            form.Close();
            Assert.True(form.IsDisposed);
            Assert.True(opener.Visible);
        }

        [Fact]
        public void MenusOpenTheMissingForms()
        {
            NewEnvironment();
            var main = new MainMenu2108Form { ShowInTaskbar = false };
            main.Show();
            AssertOpensAndCloses(main, "UiButtonBackup_Click", typeof(BackUpForm));
            AssertOpensAndCloses(main, "UiButtonWorkingHistoryAnalysys_Click", typeof(WorkingHistoryAnalysisForm),
                f => Assert.NotNull(((WorkingHistoryAnalysisForm)f).uiGridWorkingHistoryDetailDaily));
            AssertOpensAndCloses(main, "UiButtonConstructionViewer_Click", typeof(ConfirmDenshiConstructionFileForm));
            AssertOpensAndCloses(main, "UiButtonConfirmError_Click", typeof(DenshiResultReportForm));
            main.Dispose();

            var easy = new EasyMenu2108Form { ShowInTaskbar = false };
            easy.Show();
            AssertOpensAndCloses(easy, "ShowImportConstruction", typeof(DataImportForm), f => Assert.Equal("工事情報取込", f.Controls["uiLabelTitle"].Text));
            AssertOpensAndCloses(easy, "ShowImportWorkingHistory", typeof(DataImportForm), f => Assert.Equal("就労実績取込", f.Controls["uiLabelTitle"].Text));
            AssertOpensAndCloses(easy, "ShowConfirmReport", typeof(ConfirmReportForm));
            easy.Dispose();
        }

        [Fact]
        public void ConstructionListOpensTheEditAndImportForms()
        {
            NewEnvironment();
            var list = new ConstructionListForm { ShowInTaskbar = false };
            list.Show();
            AssertOpensAndCloses(list, "ShowDataImportForm", typeof(DataImportForm));

            // The edit form is a dialog: it is closed as soon as it shows, with nothing changed.
            Type shown = null;
            EventHandler closer = null;
            closer = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<ConstructionForm>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                Application.Idle -= closer;
                shown = dialog.GetType();
                dialog.Close();
            };
            Application.Idle += closer;
            typeof(ConstructionListForm).GetMethod("AddConstruction", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[0]);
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
            Assert.True(new RensaRix.ViewModel.BaseViewModel().SaveXmlFileFromCurrentCondition());

            Assert.True((bool)backUp.Invoke(form, new object[] { zip }));
            Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), c.LastBackUpDate);
            var indexBytes = File.ReadAllBytes(c.IndexDbFilePath);
            File.Delete(c.IndexDbFilePath);

            Assert.True((bool)restore.Invoke(form, new object[] { zip }));
            Assert.Equal(indexBytes, File.ReadAllBytes(c.IndexDbFilePath));
            // A zip without the index and setting folders is not a backup.
            var other = Path.Combine(c.AppDataDirectory, "other.zip");
            File.WriteAllText(Path.Combine(c.CompaniesDirectoryPath, "x.txt"), "x");
            Assert.Equal(0, new ZipFileArchiver.ZipFileArchive(c.CompaniesDirectoryPath).ExecuteCompress(other, "", ""));
            Assert.False((bool)restore.Invoke(form, new object[] { other }));
            form.Dispose();
        }
    }
}
