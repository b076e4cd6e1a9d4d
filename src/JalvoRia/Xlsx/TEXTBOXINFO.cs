using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// テキストボックスの情報を保持する
    /// </summary>
    public class TEXTBOXINFO
    {
        /// <summary>
        /// Kept as short values. Their meaning is not set in this class.
        /// </summary>
        public short alcV;
        public short alcH;
        /// <summary>
        /// 回転
        /// </summary>
        public short rot;
        /// <summary>
        /// 開始行
        /// </summary>
        public Int32 row;
        /// <summary>
        /// 開始列
        /// </summary>
        public Int32[] col;
    }
}
