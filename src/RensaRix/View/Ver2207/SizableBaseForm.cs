/*
 * Base form that can keep controls from being focused when shown, disposes itself after a modal
 * close, and runs actions on the form's thread only while the form is alive. After CancelFirstFlag
 * is called, SetVisibleCore moves focus to a hidden zero-size label. OnFormClosed waits for
 * ShowDialog to return before disposing. InvokeOnForm drops calls that arrive without a handle or
 * after disposal.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// サイズ変更できる画面の基底クラスです。
    /// </summary>
    public class SizableBaseForm : Form
    {
        /// <summary>
        /// true なら表示時に最初のコントロールを選択する（既定の動き）
        /// </summary>
        private bool _firstFlag = true;

        /// <summary>
        /// 表示時に選択しておく、見えないラベル（どのコントロールも選択しないため）
        /// </summary>
        private Label _noSelection;

        /// <summary>
        /// 誤操作防止のため、表示したとき（戻ってきたときも）コントロールを選択しないようにします。
        /// </summary>
        protected void CancelFirstFlag()
        {
            _firstFlag = false;
        }

        /// <summary>
        /// 表示するとき、最初の選択を取り消していれば、どのコントロールも選択しません。
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !_firstFlag)
            {
                // The hidden label is created once and reused each time the form is shown again.
                if (_noSelection == null)
                {
                    _noSelection = new Label { Size = Size.Empty, TabStop = false };
                    Controls.Add(_noSelection);
                }
                ActiveControl = _noSelection;
            }
            base.SetVisibleCore(value);
        }

        /// <summary>
        /// ダイアログ（ShowDialog）は閉じても破棄されないので、閉じたら破棄する（この画面を親にしたメッセージボックスも外れる）。
        /// 破棄されずに残ると、Mono ではファイナライザーが親子関係を外すときに破棄済みのフォントに触れて落ちる。
        /// 破棄は ShowDialog が戻ってから（待機ダイアログを閉じた直後の別スレッドからの Invoke の中で閉じると、BeginInvoke した破棄が先に走り ShowDialog が戻らない）
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Modal)
            {
                // Modal is still true inside OnFormClosed, so a 100 ms timer polls until
                // ShowDialog has returned, then disposes the timer and the form.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, args) => { if (!Modal) { timer.Dispose(); Dispose(); } };
                timer.Start();
            }
        }

        /// <summary>
        /// 画面のスレッドで実行する（閉じた後に届いた通知は捨てる）
        /// </summary>
        protected void InvokeOnForm(MethodInvoker action)
        {
            // Invoke would throw without a handle, so calls made before the handle exists or after
            // disposal are ignored.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            // 待つ間に閉じられていれば実行しない
            Invoke(new MethodInvoker(() => { if (!IsDisposed) action(); }));
        }
    }
}
