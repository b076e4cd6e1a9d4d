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

            if (!_stackedForms.Contains(currentForm))
            {
                _stackedForms.Add(currentForm);
            }
            // 次の画面はロード中に更に次の画面を開くことがあるので、表示する前に積む
            _stackedForms.Add(nextForm);

            nextForm.Show();
            if (!showFlg)
            {
                nextForm.Visible = false;
            }
            currentForm.Visible = false;
        }

        /// <summary>
        /// 一番上の画面を閉じて、その下の画面を再表示します。
        /// </summary>
        public void CloseStackedTopForm()
        {
            // 閉じられた画面は積み重ねから外す
            _stackedForms.RemoveAll(f => f.IsDisposed);
            if (_stackedForms.Count == 0)
            {
                return;
            }

            var topForm = _stackedForms[_stackedForms.Count - 1];
            _stackedForms.Remove(topForm);
            NLogger.Info("-> FormHandling.CloseStackedTopForm " + topForm.Name);

            if (_stackedForms.Count > 0)
            {
                _stackedForms[_stackedForms.Count - 1].Visible = true;
            }
            topForm.Close();
        }
    }
}
