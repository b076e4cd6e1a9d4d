using System;
using System.Windows.Forms;

namespace RensaRix.View
{
    /// <summary>
    /// ボタンの文言を指定できるメッセージボックス
    /// </summary>
    /// <remarks>
    /// The first button answers DialogResult.OK; the second answers the result code given by the
    /// caller (cast to DialogResult), so the caller can tell which of its choices was made.
    /// </remarks>
    public partial class MessageBoxForm : Form
    {
        /// <summary>
        /// 2つめのボタンの結果コード
        /// </summary>
        private int _button2ResultCode;

        public MessageBoxForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// メッセージを表示して、押されたボタンを返す
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="button1Label">1つめのボタンの文言（OK）</param>
        /// <param name="button2Label">2つめのボタンの文言</param>
        /// <param name="button2ResultCode">2つめのボタンの結果コード</param>
        /// <returns>押されたボタンの結果（閉じただけなら Cancel）</returns>
        public DialogResult ShowMessageWithMessageId(string message, string button1Label, string button2Label, int button2ResultCode)
        {
            uiLabelMessage.Text = message;
            uiButton1.Text = button1Label;
            uiButton2.Text = button2Label;
            _button2ResultCode = button2ResultCode;
            return ShowDialog();
        }

        private void UiButton1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void UiButton2_Click(object sender, EventArgs e)
        {
            DialogResult = (DialogResult)_button2ResultCode;
        }
    }
}
