/*
 * Represents a single cell or a rectangular range by zero-based column and row indices, and keeps
 * an A1-style address string alongside them. The Rectangle field is used as four plain numbers: X
 * and Y are the start column and row, and Width and Height are the end column and row, not sizes.
 * A value of -1 means that part is absent, which allows whole-column (A:C) or whole-row (1:3)
 * forms. Constructors either fill the indices and derive CellString through PosToAddress, or parse
 * a string through AddressToPos and GetPosition. After construction the string is not kept in step
 * with the index setters.
 */
namespace JalvoRia.ExcelCreator
{
    using System;
    using System.Drawing;

    /// <summary>
    /// セル位置情報を扱うクラス
    /// </summary>
    public class CellPosition
    {
        /// <summary>
        /// This initializer is replaced by Initialize in every constructor, so a new object always
        /// starts with -1 in all four parts.
        /// </summary>
        private Rectangle cellRectangle = new Rectangle();
        private string cellString;
        private string varName;

        /// <summary>
        /// コンストラクタ（位置なし。デザイナの CellInfo が使う）
        /// </summary>
        public CellPosition()
        {
            this.Initialize();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sx">開始位置X</param>
        /// <param name="sy">開始位置Y</param>
        public CellPosition(int sx, int sy)
        {
            // End equals start, so the object is a single cell; for sx = 1, sy = 2 the address is
            // B3.
            this.Initialize();
            this.cellRectangle.X = sx;
            this.cellRectangle.Y = sy;
            this.cellRectangle.Width = sx;
            this.cellRectangle.Height = sy;
            this.cellString = this.PosToAddress(sx, sy, sx, sy);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sx">開始位置X</param>
        /// <param name="sy">開始位置Y</param>
        /// <param name="ex">終了位置X</param>
        /// <param name="ey">終了位置Y</param>
        public CellPosition(int sx, int sy, int ex, int ey)
        {
            this.Initialize();
            this.cellRectangle.X = sx;
            this.cellRectangle.Y = sy;

            // The range collapses to one cell only when both ends are negative. A single negative
            // end is kept and left to PosToAddress, which returns an empty string for such a mixed
            // end when the start has both a column and a row.
            if (ex < 0 && ey < 0)
            {
                ex = sx;
                ey = sy;
            }

            this.cellRectangle.Width = ex;
            this.cellRectangle.Height = ey;
            this.cellString = this.PosToAddress(sx, sy, ex, ey);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cell">エクセルのアドレス(A1:ZZZ65536)</param>
        public CellPosition(string cell)
        {
            this.Initialize();
            int sx = -1;
            int sy = -1;
            int ex = -1;
            int ey = -1;
            // AddressToPos reports false only when parsing throws, for example on a null string.
            // Text it cannot read still returns true with all four indices at -1, so CellString
            // then holds the given text even though no position was found.
            bool f = this.AddressToPos(cell, ref sx, ref sy, ref ex, ref ey);
            this.cellRectangle.X = sx;
            this.cellRectangle.Y = sy;
            this.cellRectangle.Width = ex;
            this.cellRectangle.Height = ey;
            if (f)
            {
                // The caller's text is stored as given, not the uppercased form with outer spaces
                // and $ removed that was used for parsing.
                this.cellString = cell;
            }
            else
            {
                this.cellString = "";
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="sx">X座標</param>
        /// <param name="sy">Y座標</param>
        /// <param name="ex">幅</param>
        /// <param name="ey">高さ</param>
        public CellPosition(string name, int sx, int sy, int ex, int ey)
        {
            this.Initialize();
            // The name goes into CellString without conversion and no address is computed; VarName
            // stays unset.
            this.cellString = name;
            this.cellRectangle.X = sx;
            this.cellRectangle.Y = sy;
            this.cellRectangle.Width = ex;
            this.cellRectangle.Height = ey;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rect">セルの矩形</param>
        public CellPosition(Rectangle rect)
        {
            this.Initialize();
            // The rectangle's Width and Height are taken as the end column and row, as in the
            // other constructors.
            this.cellRectangle = rect;
            this.cellString = this.PosToAddress(this.cellRectangle.X, this.cellRectangle.Y, this.cellRectangle.Width, this.cellRectangle.Height);
        }

        /// <summary>
        /// 開始位置X
        /// </summary>
        public int sx
        {
            get
            {
                return this.cellRectangle.X;
            }
        }

        /// <summary>
        /// 開始位置Y
        /// </summary>
        public int sy
        {
            get
            {
                return this.cellRectangle.Y;
            }
        }

        /// <summary>
        /// 終了位置X
        /// </summary>
        public int ex
        {
            get
            {
                return this.cellRectangle.Width;
            }
        }

        /// <summary>
        /// 終了位置Y
        /// </summary>
        public int ey
        {
            get
            {
                return this.cellRectangle.Height;
            }
        }

        /// <summary>
        /// 開始列（sx と同じ。デザイナから設定できる）
        /// </summary>
        public int StartColumnIndex
        {
            get { return this.cellRectangle.X; }
            // Setting an index changes the position only; CellString keeps the address computed at
            // construction.
            set { this.cellRectangle.X = value; }
        }

        /// <summary>
        /// 開始行
        /// </summary>
        public int StartRowIndex
        {
            get { return this.cellRectangle.Y; }
            set { this.cellRectangle.Y = value; }
        }

        /// <summary>
        /// 終了列
        /// </summary>
        public int EndColumnIndex
        {
            get { return this.cellRectangle.Width; }
            set { this.cellRectangle.Width = value; }
        }

        /// <summary>
        /// 終了行
        /// </summary>
        public int EndRowIndex
        {
            get { return this.cellRectangle.Height; }
            set { this.cellRectangle.Height = value; }
        }

        /// <summary>
        /// 範囲（複数セル）かどうか
        /// </summary>
        public bool RangeCell
        {
            get
            {
                // True when a set end column differs from the start column, or a set end row
                // differs from the start row: (0,0,0,0) gives false, (0,-1,2,-1), which is A:C,
                // gives true, and an end of -1 never counts.
                return (this.cellRectangle.Width >= 0 && this.cellRectangle.Width != this.cellRectangle.X)
                    || (this.cellRectangle.Height >= 0 && this.cellRectangle.Height != this.cellRectangle.Y);
            }
        }

        /// <summary>
        /// セルの文字列を返す
        /// </summary>
        public string CellString
        {
            get
            {
                return this.cellString;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string VarName
        {
            get
            {
                return this.varName;
            }

            set
            {
                this.varName = value;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // VarName is not touched here, so it stays null until it is set through the property.
            this.cellRectangle = new Rectangle(-1, -1, -1, -1);
            this.cellString = "";
        }

        /// <summary>
        /// アドレスに変換する
        /// </summary>
        private string PosToAddress(int sx, int sy)
        {
            return this.PosToAddress(sx, sy, sx, sy);
        }

        /// <summary>
        /// アドレスに変換する。
        /// </summary>
        private string PosToAddress(int sx, int sy, int ex, int ey)
        {
            string ret = "";
            bool fsx = false;
            bool fsy = false;
            bool fex = false;
            bool fey = false;

            if (sx >= 0)
            {
                // Columns become letters in base 26 with no zero digit. The sum n1 is split into
                // the three letters p, m and l, and only as many are emitted as the column needs:
                // for sx = 27, n1 = 16901, so l = 1 and m = 0, giving AB; sx = 0 gives A and sx =
                // 702 gives AAA.
                int n1 = 16873 + sx + 1;
                int p = (n1 % (26 * 26 * 26)) / (26 * 26);
                int m = (n1 % (26 * 26)) / 26;
                int l = (n1 % 26);
                if ((sx + 1) > 702)
                {
                    ret = ret + new string((char)(65 + p), 1);
                }

                if ((sx + 1) > 26)
                {
                    ret = ret + new string((char)(65 + m), 1);
                }

                ret = ret + new string((char)(65 + l), 1);
                fsx = true;
            }

            if (sy >= 0)
            {
                // Rows are written one-based, so sy = 0 becomes 1.
                ret = ret + (sy + 1).ToString();
                fsy = true;
            }

            // With neither a column nor a row there is no address, and the end is not examined.
            if (ret == "")
            {
                return "";
            }

            // Identical start and end mean one cell, which is written without a colon.
            if (sx != ex || sy != ey)
            {
                string end = "";
                if (ex >= 0)
                {
                    int n1 = 16873 + ex + 1;
                    int p = (n1 % (26 * 26 * 26)) / (26 * 26);
                    int m = (n1 % (26 * 26)) / 26;
                    int l = (n1 % 26);
                    if ((ex + 1) > 702)
                    {
                        end = end + new string((char)(65 + p), 1);
                    }

                    if ((ex + 1) > 26)
                    {
                        end = end + new string((char)(65 + m), 1);
                    }

                    end = end + new string((char)(65 + l), 1);
                    fex = true;
                }

                if (ey >= 0)
                {
                    end = end + (ey + 1).ToString();
                    fey = true;
                }

                // アドレスの有無が一致しないのはダメ
                if (fsx != fsy)
                {
                    // The start has only a column or only a row here, so the end must have the
                    // same parts: A with C gives A:C and 1 with 3 gives 1:3, while A with C3
                    // returns an empty string.
                    if (fsx != fex || fsy != fey)
                    {
                        return "";
                    }
                }
                else if (fex != fey)
                {
                    // A full start cell needs an end with both parts or with neither. With
                    // neither, end stays empty and the start is returned alone, for example B2.
                    return "";
                }

                if (end != "")
                {
                    ret = ret + ":" + end;
                }
            }

            return ret;
        }

        /// <summary>
        /// アドレスをポジションに変換する。
        /// </summary>
        private bool AddressToPos(string cell, ref int sx, ref int sy, ref int ex, ref int ey)
        {
            try
            {
                // Case, outer spaces and $ signs are dropped, so $b$2 parses like B2; only the
                // first colon splits the text.
                string cell1 = cell.ToUpper().Trim();
                cell1 = cell1.Replace("$", "");
                string left = cell1;
                string right = "";
                int ptr = cell1.IndexOf(":");
                if (ptr >= 0)
                {
                    left = cell1.Substring(0, ptr);
                    right = cell1.Substring(ptr + 1, cell1.Length - ptr - 1);
                }

                Point p = this.GetPosition(left);

                // A left side that yields neither a column nor a row leaves all four values as the
                // caller passed them. An unreadable right side keeps the range at the single left
                // cell.
                if (p.X >= 0 || p.Y >= 0)
                {
                    sx = ex = p.X;
                    sy = ey = p.Y;
                    if (right.Length > 0)
                    {
                        p = this.GetPosition(right);
                        if (p.X >= 0 || p.Y >= 0)
                        {
                            ex = p.X;
                            ey = p.Y;
                        }
                    }
                }
            }
            catch
            {
                // Any exception resets all four values to -1.
                sx = sy = ex = ey = -1;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 座標を取得する
        /// </summary>
        private Point GetPosition(string cell)
        {
            // Reads up to three leading letters A to Z as the column and parses the rest as the
            // row; either part may be missing and then stays -1.
            Point p = new Point(-1, -1);
            int[] cols = new int[3]
            {
                0, 24, 25
            };

            int i = 0;
            for (; i < 3 && i < cell.Length && cell[i] >= 'A' && cell[i] <= 'Z'; i++)
            {
                cols[0] = cols[1];
                cols[1] = cols[2];
                cols[2] = cell[i] - 65;
            }

            if (i > 0)
            {
                // Letters are shifted into cols from the right, so slots not reached keep the
                // shifted start values 24 and 25, and the modulo brings the sum to the column: A
                // gives (16224 + 650 + 0 + 703) % 17576 = 1, so X = 0, and AB gives 28, so X = 27.
                int hash1 = ((cols[0] * 26 * 26) + (cols[1] * 26) + cols[2] + 703) % (26 * 26 * 26);
                p.X = hash1 - 1;
            }

            // Parses whatever follows the letters. A fourth letter, as in ABCD5, or missing digits
            // leave the row at -1, and row 0, as in A0, also ends at -1.
            if (int.TryParse(cell.Substring(i), out int col))
            {
                p.Y = col - 1;
            }

            return p;
        }
    }
}
