/*
 * Cell is a thin facade over the creator's XlsxCore. It holds no position or value of its own, so
 * each member reads or writes the core's current state directly. Every setter and write method
 * forwards to the core and then passes the core's ErrorNo to the creator's SetError; Activate and
 * the getters other than AttrNo do not. The formatting, drawing and canvas helpers are created
 * once per instance, all bound to the same creator, and FormattedString is the one member with
 * logic of its own.
 */
using System;




namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// Ｘｌｓｘ作成部品のセルクラスです。
    /// </summary>
    /// <remarks>
    ///   このクラスは、Ｘｌｓｘ作成部品上の１つのセルを表わします。
    /// </remarks>
    public class Cell
    {
        /// <summary>
        /// セルが所属するコンポーネントです。
        /// </summary>
        private XlsxCreator parentComponent;

        /// <summary>
        /// セルの属性にアクセスするためのメソッドを提供します。
        /// </summary>
        private CellAttr cellAttr;

        /// <summary>
        /// 図形にアクセスするためのメソッドを提供します。
        /// </summary>
        private Drawing drawing;

        /// <summary>
        /// スタンプ紙機能にアクセスするためのメソッドを提供します。
        /// </summary>
        private CellCanvas cellCanvas;

        /// <summary>
        /// コンストラクタです（引数指定受け皿なし）。
        /// </summary>
        /// <param name="parent">コンポーネント</param>
        public Cell(XlsxCreator parent)
        {
            parentComponent = parent;
            // CellAttr forwards to the same core as this class, so it acts on whatever cell the
            // core currently targets, not on a cell fixed when this object was made.
            cellAttr = new CellAttr(parentComponent);
            drawing = new Drawing(parentComponent);
            cellCanvas = new CellCanvas(parentComponent);
        }

        /// <summary>
        /// セルの属性にアクセスするためのメソッドを提供します。
        /// </summary>
        public CellAttr Attr
        {
            get { return cellAttr; }
        }

        /// <summary>
        /// 図形にアクセスするためのメソッドを提供します。
        /// </summary>
        public Drawing Drawing
        {
            get { return drawing; }
        }

        /// <summary>
        /// スタンプ紙機能で使用するメソッドを提供します。
        /// </summary>
        public CellCanvas Canvas
        {
            get { return cellCanvas; }
        }

        /// <summary>
        /// 列幅の設定／取得を行います。
        /// </summary>
        public double ColWidth
        {
            get
            {
                // ColWidth and RowHeight are read from the core without passing its error state to
                // the creator.
                return parentComponent.XlsxCore.ColWidth;
            }
            set
            {
                parentComponent.XlsxCore.ColWidth = value;
                // The core's ErrorNo goes to the creator after each write; CellManager.Run checks
                // the creator's ErrorNo after every row.
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 行の高さの設定／取得を行います。
        /// </summary>
        public double RowHeight
        {
            get
            {
                return parentComponent.XlsxCore.RowHeight;
            }
            set
            {
                parentComponent.XlsxCore.RowHeight = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルの値を設定／取得を行います（Variant型）。
        /// </summary>
        public object Value
        {
            get
            {
                // Returns the core's value object unchanged and reports no error on read.
                var val = this.parentComponent.XlsxCore.Value;
                
                return val;
            }
            set
            {
                // CellManager passes int, double or string values here, with dates already turned
                // into OLE Automation doubles.
                this.parentComponent.XlsxCore.Value = value;
                parentComponent.SetError(this.parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 改頁の条件を設定を行います。
        /// </summary>
        public bool Break
        {
            set
            {
                // There is no getter, so the page-break flag can be set but not read back through
                // Cell.
                parentComponent.XlsxCore.Break = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 属性Ｎ０を取得／設定を行います。作成したい属性Ｎ０を上書き設定することも可能です。
        /// </summary>
        public int AttrNo
        {
            get
            {
                // Unlike the other getters, reading AttrNo also passes the core's error state to
                // the creator.
                int retVal = parentComponent.XlsxCore.AttrNo;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
                return retVal;
            }
            set
            {
                parentComponent.XlsxCore.AttrNo = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルの値を設定／取得を行います（文字型）。
        /// </summary>
        public string Str
        {
            get
            {
                return parentComponent.XlsxCore.Str;
            }
            set
            {
                parentComponent.XlsxCore.Str = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルの値を設定／取得を行います（整数型）。
        /// </summary>
        public int Long
        {
            get
            {
                return parentComponent.XlsxCore.Long;
            }
            set
            {
                parentComponent.XlsxCore.Long = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルの値を設定／取得を行います（少数型）。
        /// </summary>
        public double Double
        {
            get
            {
                return parentComponent.XlsxCore.Double;
            }
            set
            {
                parentComponent.XlsxCore.Double = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルの値を設定／取得を行います（日付時刻型）。
        /// </summary>
        public long Int64
        {
            get
            {
                return parentComponent.XlsxCore.Int64;
            }
            set
            {
                parentComponent.XlsxCore.Int64 = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 値と属性を一緒に指定します（文字型）。
        /// </summary>
        /// <param name="val">値</param>
        /// <param name="attr">属性Ｎｏ</param>
        public void Str2(string val, int attr)
        {
            // The methods ending in 2 set the value and the attribute number in one core call
            // instead of two separate writes.
            parentComponent.XlsxCore.Str2(val, attr);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 値と属性を一緒に指定します（整数型）。
        /// </summary>
        /// <param name="val">値</param>
        /// <param name="attr">属性Ｎｏ</param>
        public void Long2(int val, int attr)
        {
            parentComponent.XlsxCore.Long2(val, attr);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 値と属性を一緒に指定します（少数型）。
        /// </summary>
        /// <param name="val">値</param>
        /// <param name="attr">属性Ｎｏ</param>
        public void Double2(double val, int attr)
        {
            parentComponent.XlsxCore.Double2(val, attr);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 値と属性を一緒に指定します（日付時刻型）。
        /// </summary>
        /// <param name="val">値</param>
        /// <param name="attr">属性Ｎｏ</param>
        public void Int642(Int64 val, int attr)
        {
            parentComponent.XlsxCore.Int642(val, attr);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 書式設定された文字列を取得します。
        /// </summary>
        public string FormattedString
        {
            get
            {
                // Renders the current value with the cell's format string and format number, both
                // looked up at the core's current position.
                string retVal = "";
                // a and b are by-ref outputs of FormatCellData that this property discards.
                int a = -1;
                bool b = false;

                int col = 0, row = 0;
                parentComponent.XlsxCore.GetCurrentPos(ref col, ref row);
                string format = parentComponent.XlsxCore.GetFormat(col, row);
                int formatCode = parentComponent.XlsxCore.GetFormatNo(col, row);
                var val = parentComponent.XlsxCore.Value;

                // A null value gives an empty string before any formatting.
                if (val == null)
                {
                    return "";
                }

                var tc = Type.GetTypeCode(val.GetType());

                int kind = 3;

                if (tc == TypeCode.String)
                {
                    kind = 1;
                }

                if (tc == TypeCode.Double)
                {
                    kind = 2;
                }

                if (tc == TypeCode.DateTime)
                {
                    kind = 4;
                }


                // When the core is set not to show zeros, a numeric or date value equal to zero
                // renders as empty; strings are never blanked.
                if (parentComponent.XlsxCore.IsDspZeros == false)
                {
                    if (kind != 1)
                    {
                        // A date counts as zero when its OLE Automation value is 0; an int 0
                        // converts to 0.0 and is blanked too.
                        if ((kind == 4 ? Convert.ToDateTime(val).ToOADate() : Convert.ToDouble(val)) == 0)
                        {
                            return "";
                        }
                    }
                }
    
                switch (kind)
                {
                    case 1:
                        retVal = parentComponent.XlsxCore.FormatCellData(kind, val.ToString(), 0.0, format, formatCode, parentComponent.DoubleMode, ref a, ref b);
                        break;
                    case 2:
                    case 3:
                        // Numbers go in as a double with empty text; strings go in as text with
                        // 0.0.
                        retVal = parentComponent.XlsxCore.FormatCellData(kind, "", Convert.ToDouble(val), format, formatCode, parentComponent.DoubleMode, ref a, ref b);
                        // Any \x04 character in the formatted number becomes a space.
                        retVal = retVal.Replace('\x04', ' ');
                        break;
                    case 4:
                        var dt = Convert.ToDateTime(val);
                        // Dates are formatted as kind 3 numbers through their OLE Automation
                        // value, so they share the numeric path.
                        retVal = parentComponent.XlsxCore.FormatCellData(3, "", dt.ToOADate(), format, formatCode, parentComponent.DoubleMode, ref a, ref b);
                        retVal = retVal.Replace('\x04', ' ');
                        break;
                }
                return retVal;
            }
        }

        /// <summary>
        /// 数式を取得します。
        /// </summary>
        public string FormulaString
        {
            get
            {
                // Returns the core's Formula text as it is and reports no error.
                return parentComponent.XlsxCore.Formula;
            }
        }

        /// <summary>
        /// 関数を計算して、結果をセルに残します。
        /// </summary>
        /// <param name="function">関数</param>
        /// <param name="answer">結果を代入する値</param>
        public void Func(string function, object answer)
        {
            // The given answer is passed along with the function text to the core's Func2; this
            // method computes nothing itself.
            parentComponent.XlsxCore.Func2(function, answer);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// セルの内容と属性をクリアします。
        /// </summary>
        public void Clear()
        {
            parentComponent.XlsxCore.Clear();
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// セルの内容と属性をクリアします。
        /// </summary>
        /// <param name="cellClearMode">クリアしたい種類</param>
        public void Clear(CellClearMode cellClearMode)
        {
            // The mode chooses what to clear; the parameterless Clear makes the core call without
            // one.
            parentComponent.XlsxCore.Clear(cellClearMode);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 今のセルをコピーして内容を貼付保持します。
        /// </summary>
        public void Copy()
        {
            parentComponent.XlsxCore.Copy("");
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 指定したセルの属性と値をコピーして内容を貼付保持します。
        /// </summary>
        /// <param name="cell">コピー対象セル</param>
        public void Copy(string cell)
        {
            parentComponent.XlsxCore.Copy(cell);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 貼り付けを行います。
        /// </summary>
        public void Paste()
        {
            // Takes its content from what an earlier Copy call left in the core.
            parentComponent.XlsxCore.Paste();
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 値と属性を指定してリストを残します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="attrNo">属性</param>
        public void Value2(object value, int attrNo)
        {
            // Like the typed methods ending in 2, but untyped: the value object and attribute
            // number go to the core together.
            parentComponent.XlsxCore.Value2(value, attrNo);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 指定したセルをアクティブにします。
        /// </summary>
        public void Activate()
        {
            // The one write in this class that does not pass the core's error state to the creator
            // afterwards.
            parentComponent.XlsxCore.Activate();
        }
    }
}
