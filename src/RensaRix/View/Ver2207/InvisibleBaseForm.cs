using System.Windows.Forms;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// 画面に表示しない画面（起動処理用）の基底クラスです。
    /// </summary>
    /// <remarks>
    /// Loadイベントは通常どおり発生しますが、その後も画面は表示されません。
    /// </remarks>
    public class InvisibleBaseForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InvisibleBaseForm()
        {
            ShowInTaskbar = false;
        }

        /// <summary>
        /// 表示要求があってもLoadだけ行い、画面は隠したままにします。
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !IsHandleCreated)
            {
                // 初回はハンドルを作ってLoadを発生させる
                CreateHandle();
                OnLoad(System.EventArgs.Empty);
            }
            base.SetVisibleCore(false);
        }
    }
}
