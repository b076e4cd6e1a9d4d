/*
 * Event data carrying one ErrorNo, set in the constructor and exposed read-only, so a handler can
 * see which error was reported but cannot change it.
 */
namespace JalvoRia.ExcelCreator
{
    using System;

    /// <summary>
    /// エラー通知クラス
    /// </summary>
    public class CreatorErrorEventArgs : EventArgs
    {
        private readonly ErrorNo errorNo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_errorNo"></param>
        public CreatorErrorEventArgs(ErrorNo _errorNo)
        {
            this.errorNo = _errorNo;
        }

        /// <summary>
        /// エラー番号
        /// </summary>
        public ErrorNo ErrorNo
        {
            get
            {
                return this.errorNo;
            }
        }
    }
}
