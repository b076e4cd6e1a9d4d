/*
 * Keeps one shared stack of shown forms, with the last list entry on top, and hides or re-shows
 * forms as they open and close. ShowFormSwitch pushes the current and next forms and hooks
 * FormClosed on each. StackedFormClosed removes whichever form closed and, if it was on top, shows
 * the new top. CloseStackedTopForm closes the top form and does that cleanup itself when
 * FormClosed does not arrive.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 画面遷移を管理するクラスです。
    /// </summary>
    /// <remarks>
    /// 表示中の画面を積み重ねて保持し、次の画面を表示するときは元の画面を隠し、
    /// 一番上の画面を閉じるときはその下の画面を再表示します。
    /// </remarks>
    public class FormHandling
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        private static FormHandling _instance;

        /// <summary>
        /// 積み重ねた画面（末尾が一番上）
        /// </summary>
        private readonly List<Form> _stackedForms = new List<Form>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FormHandling()
        {
        }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <returns>FormHandling</returns>
        public static FormHandling GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FormHandling();
            }
            return _instance;
        }

        /// <summary>
        /// 現在の画面を隠して次の画面を表示します。
        /// </summary>
        /// <param name="currentForm">現在の画面</param>
        /// <param name="nextForm">次の画面</param>
        /// <param name="showFlg">false なら次の画面はロードだけして表示しない（初画面不要）</param>
        public void ShowFormSwitch(Form currentForm, Form nextForm, bool showFlg = true)
        {
            NLogger.Info("-> FormHandling.ShowFormSwitch " + currentForm.Name + " -> " + nextForm.Name);

            // 閉じずに破棄された画面は積み重ねから外す
            _stackedForms.RemoveAll(f => f.IsDisposed);
            // The current form is pushed only the first time it is seen, so switching away from an
            // already stacked form does not add it again.
            if (!_stackedForms.Contains(currentForm))
            {
                _stackedForms.Add(currentForm);
                currentForm.FormClosed += StackedFormClosed;
            }
            // 次の画面はロード中に更に次の画面を開くことがあるので、表示する前に積む
            _stackedForms.Add(nextForm);
            nextForm.FormClosed += StackedFormClosed;

            // Show runs the next form's Load even when showFlg is false; the form is hidden right
            // afterwards.
            nextForm.Show();
            if (!showFlg)
            {
                nextForm.Visible = false;
            }
            currentForm.Visible = false;
        }

        /// <summary>
        /// 一番上の画面を閉じます。閉じるとその下の画面を再表示します。
        /// </summary>
        public void CloseStackedTopForm()
        {
            _stackedForms.RemoveAll(f => f.IsDisposed);
            if (_stackedForms.Count == 0)
            {
                return;
            }

            var topForm = _stackedForms[_stackedForms.Count - 1];
            NLogger.Info("-> FormHandling.CloseStackedTopForm " + topForm.Name);
            topForm.Close();

            // 画面の FormClosing の中から閉じた場合、Mono では FormClosed が起きないので、ここで外す
            if (topForm.IsDisposed && _stackedForms.Contains(topForm))
            {
                // Passes null event args because StackedFormClosed uses only the sender.
                StackedFormClosed(topForm, null);
            }
        }

        /// <summary>
        /// 積んだ画面が閉じたら（どの方法で閉じても）積み重ねから外し、一番上だったならその下の画面を再表示します。
        /// </summary>
        private void StackedFormClosed(object sender, FormClosedEventArgs e)
        {
            var closedForm = (Form)sender;
            closedForm.FormClosed -= StackedFormClosed;

            // Only closing the top form re-shows another. With Menu, List and Import stacked,
            // closing Import shows List again, while closing List just removes it and Menu stays
            // hidden.
            var wasTop = _stackedForms.Count > 0 && _stackedForms[_stackedForms.Count - 1] == closedForm;
            _stackedForms.Remove(closedForm);
            if (wasTop && _stackedForms.Count > 0)
            {
                _stackedForms[_stackedForms.Count - 1].Visible = true;
            }
        }
    }
}
