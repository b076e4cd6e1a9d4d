/*
 * Keeps a form loadable but unseen: the constructor moves it off-screen and out of the taskbar,
 * and OnShown hides it, so Load and Shown still run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 画面に表示しない画面（起動処理用）の基底クラスです。
    /// </summary>
    /// <remarks>
    /// Loadイベントは通常どおり発生します。表示中は画面の外に置き、表示し終わったら隠します。
    /// </remarks>
    public class InvisibleBaseForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InvisibleBaseForm()
        {
            ShowInTaskbar = false;
            // Manual is required, or the start position would override the Location set below.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-32000, -32000);
        }

        /// <summary>
        /// 表示し終わったら隠します。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Visible = false;
        }
    }
}
