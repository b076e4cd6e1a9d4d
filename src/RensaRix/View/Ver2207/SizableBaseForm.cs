using System;
using System.Windows.Forms;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// サイズ変更できる画面の基底クラスです。
    /// </summary>
    public class SizableBaseForm : Form
    {
        /// <summary>
        /// true なら表示時に最初のコントロールが選択されたままにする
        /// </summary>
        private bool _firstFlag = true;

        /// <summary>
        /// 誤操作防止のため、表示したとき（戻ってきたときも）コントロールを選択しないようにします。
        /// </summary>
        protected void CancelFirstFlag()
        {
            _firstFlag = false;
        }

        /// <summary>
        /// 初めて表示したとき、最初の選択を解除します。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (!_firstFlag)
            {
                ActiveControl = null;
            }
            base.OnShown(e);
        }

        /// <summary>
        /// 再表示したとき（戻ってきたとき）、選択を解除します。
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!_firstFlag && Visible && IsHandleCreated)
            {
                ActiveControl = null;
            }
            base.OnVisibleChanged(e);
        }
    }
}
