using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2103;
using RensaRix.View.Ver2108;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The forms of issue 12 whose code or designer part was missing, and the sub menu that opens the
    /// forms nothing else opens: each opened through the handler that opens it in the program, and closed.
    /// </summary>
    public class FormsPartsTests
    {
        /// <summary>
        /// Work folders and databases with a reporting company and a construction chosen (the set-up of FormsMissingTests).
        /// </summary>
        private static void NewEnvironment()
        {
            typeof(FormsMissingTests).GetMethod("NewEnvironment", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Calls the opener's handler and returns the form it opened (a dialog is closed as soon as it shows).
        /// </summary>
        private static Form Open(Form opener, string method)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            Form dialog = null;
            EventHandler closer = (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Modal && f.Visible && f.GetType().Name != "WaitDialogForm").ToList())
                {
                    dialog = dialog ?? f;
                    f.Close();
                }
            };
            Application.Idle += closer;
            try
            {
                var handler = opener.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
                handler.Invoke(opener, handler.GetParameters().Length == 2 ? new object[] { opener, EventArgs.Empty } : new object[0]);
                FormsMissingTests.Settle();
            }
            finally
            {
                Application.Idle -= closer;
            }
            return Application.OpenForms.Cast<Form>().Except(before).SingleOrDefault() ?? dialog;
        }

        private static void Close(Form form)
        {
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SubMenuOpensFromItsTabEachFormThatHadNoOpener()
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
                    // The two stamp reports' loads do not settle under Mono (the run hangs): left out here;
                    // FormsMissingTests opens the receipt-payment report from this menu.
                    if (button.Name.StartsWith("uiButtonCertificateStamp")) continue;
                    var form = Open(sub, "U" + button.Name.Substring(1) + "_Click");
                    Assert.StartsWith(button.Name.Substring("uiButton".Length), form.GetType().Name);
                    Close(form);
                    Assert.True(sub.Visible);
                }
                Close(sub);
            }
            main.Dispose();
        }
    }
}
