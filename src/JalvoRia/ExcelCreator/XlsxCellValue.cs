/*
 * Defines the internal value holder that moves a cell value in or out of a worksheet cell, a
 * broken-down date/time struct filled from OLE dates (month 1 to 12, weekday 1 = Sunday), and the
 * handler signatures for creator error and progress events.
 */
using System;

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// セルの値をやり取りするクラス（CT_c.GetCellValue / WriteValue）
    /// </summary>
    internal class XlsxCellValue
    {
        internal XlsxCellValueType valueType;
        internal string strVal;
        internal double dblVal;
        internal int lVal;
        internal long i64Val;
        internal bool bVal;
        internal string s;
        internal int xfno;
        /// <summary>true のとき数式をキャッシュ値 &lt;v&gt; なしで書く</summary>
        internal bool isNonValueTag;
        internal DoubleCellValueMode doubleCellValueMode;
    }
}

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// 日時の各部分（FormatDateTime.TmFromOleDate が埋める。tm_mon は 1..12、tm_wday は 1 = 日曜）
    /// </summary>
    internal struct tm
    {
        internal int tm_year;
        internal int tm_mon;
        internal int tm_mday;
        internal int tm_hour;
        internal int tm_min;
        internal int tm_sec;
        internal int tm_millisec;
        internal int tm_wday;
        internal int tm_yday;
    }

    public delegate void CreatorErrorEventHandler(object sender, CreatorErrorEventArgs e);

    public delegate void CreatorProgressEventHandler(object sender, CreatorProgressEventArgs e);
}
