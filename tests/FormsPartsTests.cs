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
        /// Runs the action while a timer answers No to (closes) each dialog that opens; a timer, since Mono raises no
        /// Application.Idle in a dialog opened while DoEvents runs. Returns the first dialog.
        /// </summary>
        private static Form Dismissing(Action action)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            Form dialog = null;
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Modal && f.Visible && f.GetType().Name != "WaitDialogForm").ToList())
                {
                    dialog = dialog ?? f;
                    f.DialogResult = DialogResult.No;
                }
            };
            closer.Start();
            try
            {
                action();
                FormsMissingTests.Settle();
            }
            finally
            {
                closer.Dispose();
            }
            return dialog;
        }

        /// <summary>
        /// Calls the opener's handler and returns the form it opened (a dialog is closed as soon as it shows).
        /// </summary>
        private static Form Open(Form opener, string method)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var handler = opener.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            var dialog = Dismissing(() => handler.Invoke(opener, handler.GetParameters().Length == 2 ? new object[] { opener, EventArgs.Empty } : new object[0]));
            return Application.OpenForms.Cast<Form>().Except(before).SingleOrDefault() ?? dialog;
        }

        private static void Close(Form form)
        {
            Dismissing(form.Close);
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
