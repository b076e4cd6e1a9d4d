/*
 * Plain field holder for one parsed reference string; sheetNo starts at -1 and every other field
 * at its type's default.
 */
using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// 参照文字列（Sheet1!$A$1:$B$2）を解析した結果
    /// </summary>
    internal class XlsxRefValue
    {
        internal int sheetNo = -1;
        internal int sx;
        internal int sy;
        internal int ex;
        internal int ey;
        /// <summary>始点・終点の相対/絶対フラグ</summary>
        internal int sflg;
        internal int eflg;
        internal bool isInvalidSheetName;
    }
}
