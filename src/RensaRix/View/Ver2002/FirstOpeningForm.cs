/*
 * Shows a first-run choice between starting with a new registration and migrating existing data.
 * The caller supplies Map, and each button stores the choice under InitialRegistration (true for
 * new, false for migration) and then closes the form.
 */
using RensaRix.Common;
using RensaRix.Define;
using System;
using System.Windows.Forms;

namespace RensaRix.View.Ver2002
{
    /// <summary>
    /// 初回起動時フォーム
    /// </summary>
    public partial class FirstOpeningForm : Ver2207.SizableBaseForm
    {
        /// <summary>
        /// 初回登録画面で新規かどうか
        /// </summary>
        public const string InitialRegistration = "InitialRegistration";

        /// <summary>
        /// Mapを取得設定する
        /// </summary>
        public HashMap Map { get; set; }

        public FirstOpeningForm()
        {
            InitializeComponent();
        }

        private void FirstOpeningForm_Load(object sender, EventArgs e)
        {
            // Only the first ten characters of the expiry string are shown, which drops its time
            // part.
            uiLabelVersion.Text = $"Version {ApplicationCommon.GetProductVersion()}　使用期限：{"2026/12/31 23:59:59".Substring(0, 10)}";
        }

        private void UiButtonInitialRegistration_Click(object sender, EventArgs e)
        {
            // Map must be assigned by the caller before either button is clicked.
            Map.Put(InitialRegistration, true);
            Close();
        }

        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            Map.Put(InitialRegistration, false);
            Close();
        }
    }
}
