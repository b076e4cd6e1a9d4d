/*
 * Builds the HTML for a grid table split into a 3×3 set of zones: top, middle and bottom row bands
 * crossed with left, center and right column bands. Each zone is written as its own absolutely
 * positioned div holding a separate table. The constructor creates one TagData per element: the
 * outer div, the zone divs and tables, and each col, tr and td, with colgroup elements added later
 * by CreateColGroup. The public Set and Delete methods route through the private SetData and
 * DeleteData, which pick the target elements from a SelectMethod and a TableZone and record
 * attributes or inline styles on them. Selector-wide CSS, images and reference variables go into
 * their own lists, and GetHTML turns all of this into one HTML string. CreateColGroup must run
 * before any call that selects by column group, and ConbineCell removes covered cells, which later
 * calls then skip.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Net;

namespace JalvoRia.Html
{
    /// <summary>
    /// Keeps per-element state in arrays keyed by column, row and zone band; all indexes are
    /// zero-based, while the IDs and positions written to the output are one-based.
    /// </summary>
    public class TableCreator
    {
        /// <summary>
        /// One HTML attribute on a TagData; names are compared exactly as stored, so
        /// TagData.SetData lowercases them before they get here.
        /// </summary>
        private class TagAttr
        {
            public string AttrName
            {
                get { return attrName; }
            }
            public string AttrValue
            {
                get { return attrValue; }
            }
            public TagAttr(string attrName, string attrValue)
            {
                this.attrName = attrName;
                this.attrValue = attrValue;
            }

            /// <summary>
            /// An empty value drops the attribute from the output entirely, which is how
            /// SetFormat("") renders nothing. The value is HTML-encoded inside double quotes; the
            /// name is written as is.
            /// </summary>
            public override string ToString()
            {
                if (attrValue == string.Empty) return "";
                return string.Format(" {0}=\"{1}\"", attrName, WebUtility.HtmlEncode(attrValue));
            }
            private string attrName;
            private string attrValue;
        }

        /// <summary>
        /// One CSS declaration, rendered as " name:value;" with a leading space so that several can
        /// be concatenated into one style attribute.
        /// </summary>
        private class Style
        {
            public string StyleName
            {
                get { return styleName; }
            }
            public Style(string styleName, string styleValue)
            {
                this.styleName = styleName;
                this.styleValue = styleValue;
            }

            public override string ToString()
            {
                return string.Format(" {0}:{1};", styleName, styleValue);
            }
            private string styleName;
            private string styleValue;
        }

        /// <summary>
        /// One rule of the generated style block with a single declaration; AddStyleSheet keeps at
        /// most one entry per selector and style-name pair.
        /// </summary>
        private class StyleSheet
        {
            public string Selector
            {
                get { return selector; }
            }
            public string StyleName
            {
                get { return style.StyleName; }
            }
            public StyleSheet(string selector, string styleName, string styleValue)
            {
                this.selector = selector;
                this.style = new Style(styleName, styleValue);
            }

            /// <summary>
            /// Produces for example "#t1 col {  width:100px; }"; the double space comes from the
            /// leading space Style adds.
            /// </summary>
            public override string ToString()
            {
                return selector + " { " + style.ToString() + " }";
            }

            private string selector;
            private Style style;
        }

        /// <summary>
        /// Collects the id, attributes, inline declarations and inner text of one element until
        /// GetHTML renders it. Both lists keep insertion order, and a replaced entry keeps its
        /// original position.
        /// </summary>
        private class TagData
        {
            public TagData(string tagName, string tagID)
            {
                this.tagName = tagName;
                this.tagID = tagID;
                tagAttrs = new List<TagAttr>();
                styles = new List<Style>();
                text = "";
            }

            /// <summary>
            /// A null or empty attrName sets the inner text instead. "style" updates the
            /// declaration named styleName, replacing one already present. Any other name replaces
            /// the attribute of the same name, except "class", whose new value is appended after a
            /// space: setting "a" and then "b" gives class="a b".
            /// </summary>
            public void SetData(string attrName, string styleName, string value)
            {
                if (attrName == null || attrName == string.Empty)
                {
                    text = value;
                    return;
                }
                // Lowercasing makes "Style" and "CLASS" reach the same branches, so those names
                // are matched without regard to case.
                attrName = attrName.ToLower();

                if (attrName == "style")
                {
                    if (styleName == null) throw new TableCreatorException("スタイル名が指定されていません");
                    // The style name is lowercased too, so "Color" and "color" end up as one
                    // declaration.
                    Style newStyle = new Style(styleName.ToLower(), value);
                    for (int i = 0; i < styles.Count; i++)
                    {
                        if (styles[i].StyleName == newStyle.StyleName)
                        {
                            styles[i] = newStyle;
                            return;
                        }
                    }
                    styles.Add(newStyle);
                }
                else
                {
                    TagAttr newTagAttr = new TagAttr(attrName, value);
                    for (int i = 0; i < tagAttrs.Count; i++)
                    {
                        if (tagAttrs[i].AttrName == newTagAttr.AttrName)
                        {
                            // Class values accumulate, while every other attribute is overwritten.
                            if (attrName == "class") newTagAttr = new TagAttr(attrName, tagAttrs[i].AttrValue + " " + value);
                            tagAttrs[i] = newTagAttr;
                            return;
                        }
                    }
                    tagAttrs.Add(newTagAttr);
                }
            }

            /// <summary>
            /// When attrName is "style", removes the declaration named styleName. For other
            /// attributes the value only matters for "class": it is cut out of the class string
            /// wherever it occurs as a substring, and the attribute is dropped once only spaces
            /// remain. Any other attribute is removed whatever value is passed, and nothing happens
            /// when no entry matches.
            /// </summary>
            public void DeleteData(string attrName, string styleName, string value)
            {
                if (attrName == "style")
                {
                    if (styleName == null) throw new TableCreatorException("スタイル名が指定されていません");
                    Style newStyle = new Style(styleName.ToLower(), value.ToLower().Replace('_', '-'));
                    foreach (Style r in styles)
                    {
                        if (r.StyleName == newStyle.StyleName)
                        {
                            // The method returns right after Remove, so the enumerator is never
                            // advanced after the list has changed.
                            styles.Remove(r);
                            return;
                        }
                    }
                }
                else
                {
                    TagAttr newTagAttr = new TagAttr(attrName, value);
                    for (int i = 0; i < tagAttrs.Count; i++)
                    {
                        if (tagAttrs[i].AttrName == newTagAttr.AttrName)
                        {
                            if (attrName == "class")
                            {
                                // Example: the class "sel hot" with the value "hot" leaves "sel ",
                                // which is kept, while the value "sel hot" leaves "", so the
                                // attribute falls through to removal.
                                newTagAttr = new TagAttr(attrName, tagAttrs[i].AttrValue.Replace(value, ""));
                                if (newTagAttr.AttrValue.Trim() != "")
                                {
                                    tagAttrs[i] = newTagAttr;
                                    return;
                                }
                            }
                            tagAttrs.RemoveAt(i);
                            return;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the tag and its id, then the attributes in order. If any declarations exist
            /// it adds one style attribute that joins them. A td with colspan 2 and a color
            /// declaration renders as &lt;td id="t1_R1C1" colspan="2" style=" color:red;" &gt;.
            /// </summary>
            public string GetStartTag()
            {
                string s = string.Format("<{0} id=\"{1}\"", tagName, WebUtility.HtmlEncode(tagID));
                foreach (TagAttr r in tagAttrs)
                {
                    s = s + r.ToString();
                }
                if (styles.Count > 0)
                {
                    string styleText = "";
                    foreach (Style r in styles)
                    {
                        styleText = styleText + r.ToString();
                    }
                    s = s + " style=\"" + WebUtility.HtmlEncode(styleText) + "\"";
                }
                // Only col is written self-closing; every other element is closed by GetEndTag or
                // by a literal close tag written in GetHTML.
                s = s + (tagName == "col" ? " />" : " >");
                return s;
            }
            public string GetEndTag()
            {
                return string.Format("</{0}>", tagName);
            }

            public string Text
            {
                get { return text; }
            }

            private string tagName;
            private string tagID;
            private List<TagAttr> tagAttrs;
            private List<Style> styles;
            private string text;
        }

        /// <summary>
        /// An image drawn over the table, placed either at pixel coordinates in the outer div or
        /// inside one zone div.
        /// </summary>
        private class Image
        {
            /// <summary>
            /// -1 stands for the outer div; otherwise the value is the row band times 3 plus the
            /// column band, the same numbering GetHTML uses when it writes each zone's images.
            /// </summary>
            public int ZoneIndex
            {
                get { return zoneIndex ; }
            }

            public Image(int zoneIndex, int col, int row, int x, int y, string width, string height, string url, string alt)
            {
                this.zoneIndex = zoneIndex;
                this.col = col;
                this.row = row;
                this.x = x;
                this.y = y;
                this.width = width;
                this.height = height;
                this.url = url;
                this.alt = alt;
            }

            /// <summary>
            /// With zone -1 the image is placed by inline left and top pixels. Otherwise
            /// data-adv-position carries the one-based column and row plus the x and y offsets: col
            /// 0, row 2, x 5, y 8 gives "1,3,5,8". Width and height are strings, so units pass
            /// through; they, the URL and the alt text are HTML-encoded inside single quotes.
            /// </summary>
            public string GetTag()
            {
                if (zoneIndex == -1)
                {
                    string s = "<img src='{0}' alt='{1}' width='{2}' height='{3}' style='position:absolute; left:{4}px; top:{5}px' />";
                    return string.Format(s, WebUtility.HtmlEncode(url), WebUtility.HtmlEncode(alt), WebUtility.HtmlEncode(width), WebUtility.HtmlEncode(height), x, y);
                }
                else
                {
                    string s = "<img src='{0}' alt='{1}' width='{2}' height='{3}' data-adv-position='{4},{5},{6},{7}' style='position:absolute;' />";
                    return string.Format(s, WebUtility.HtmlEncode(url), WebUtility.HtmlEncode(alt), WebUtility.HtmlEncode(width), WebUtility.HtmlEncode(height), col + 1, row + 1, x, y);
                }
            }

            private int zoneIndex;
            private int col;
            private int row;
            private int x;
            private int y;
            private string width;
            private string height;
            private string url;
            private string alt;
        }

        /// <summary>
        /// cols and rows are the full table size. leftCols, rightCols, topRows and bottomRows say
        /// how many of them form the edge bands; the remaining columns and rows form the center and
        /// middle bands.
        /// </summary>
        public TableCreator(string tableID, int cols, int rows, int leftCols, int rightCols, int topRows, int bottomRows )
        {
            this.tableID = tableID;
            this.tableCols = cols;
            this.tableRows = rows;
            this.topRows = topRows;
            this.bottomRows = bottomRows;
            this.leftCols = leftCols;
            this.rightCols = rightCols;

            // The strict inequalities leave at least one center column and one middle row, so
            // those bands are never empty; for example, 5 columns allow leftCols + rightCols up to
            // 4.
            if (cols < 1 || rows < 1 || leftCols + rightCols >= cols || topRows + bottomRows >= rows) throw new TableCreatorException("TableCreatorコンストラクタの引数が正しくありません");

            // テーブルデータの作成
            this.tableData = new TagData("div", tableID);

            // These band names form the element IDs; v walks the row bands and h walks the column
            // bands.
            string[] rowNames = new string[3] { "top", "middle", "bottom" };
            string[] colNames = new string[3] { "left", "center", "right" };

            // ゾーンのデータを作成
            zoneDivData = new TagData[3, 3];
            zoneTableData = new TagData[3, 3];
            for (int v = 0; v < 3; v++)
            {
                for (int h = 0; h < 3; h++)
                {
                    // Both arrays are indexed [h, v], column band first. With tableID "t1", h = 2
                    // and v = 2 give "t1_bottomright", and its table gets "t1_bottomrighttable".
                    zoneDivData[h, v] = new TagData("div", string.Format("{0}_{1}{2}", tableID, rowNames[v], colNames[h]));
                    zoneTableData[h, v] = new TagData("table", string.Format("{0}_{1}{2}table", tableID, rowNames[v], colNames[h]));
                }
            }

            // 列グループ無しでスペース配列初期化
            this.colSpans = new int[0];
            // With an empty span array every column falls outside any group. GetHTML then writes
            // no colgroup tags, and selecting by column group is rejected until CreateColGroup
            // runs.
            this.colGroupData = null;

            // 各ゾーンの列データを作成
            colData = new TagData[cols, 3];
            for (int v = 0; v < 3; v++)
            {
                // Each column gets one col element per row band, because each band has its own
                // tables; column index 2 in the middle band is "t1_middlecol3".
                for (int col = 0; col < cols; col++) colData[col, v] = new TagData("col", string.Format("{0}_{1}col{2}", tableID, rowNames[v], col + 1));
            }

            // 各ゾーンの行データを作成
            rowData = new TagData[3, rows];
            for (int row = 0; row < rows; row++)
            {
                for (int h = 0; h < 3; h++)
                {
                    // Likewise each row gets one tr per column band, such as "t1_rightrow1", so a
                    // row attribute meant to look uniform has to reach all three.
                    rowData[h, row] = new TagData("tr", string.Format("{0}_{1}row{2}", tableID, colNames[h], row + 1));
                }
            }

            // 各ゾーンのセルデータを作成
            cellData = new TagData[cols, rows];
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    // Cell IDs put the one-based row first, then the column, so col 4, row 1
                    // becomes "t1_R2C5".
                    cellData[col, row] = new TagData("td", this.tableID + "_" + string.Format("R{0}C{1}", row + 1, col + 1));
                }
            }

            conbineList = new List<Rectangle>();
            styleSheetList = new List<StyleSheet>();

            // These defaults are the first entries in the style-sheet list. A later AddStyleSheet
            // with the same selector and property replaces them in place; SetColWidth with
            // SelectMethod.all and TableZone.all does this for "#t1 col".
            AddStyleSheet("#" + tableID + " col", "width", "100px");
            AddStyleSheet("#" + tableID + " tr", "height", "0px");
            AddStyleSheet("#" + tableID + " td", "white-space", "nowrap");
            AddStyleSheet("#" + tableID + " td", "padding", "2px 5px");
            AddStyleSheet("#" + tableID + " input", "margin", "0px");
            AddStyleSheet("#" + tableID + " .selected", "background-color", "#DDDDDD");

            imageList = new List<Image>();
            referenceList = new List<string>();
        }

        /// <summary>
        /// Each span is a count of consecutive columns starting from column 0. Spans {2,3} put
        /// columns 0–1 in group 0 and columns 2–4 in group 1, and columns past the sum stay
        /// ungrouped. Calling this again rebuilds the colgroup elements and discards attributes set
        /// on the earlier ones.
        /// </summary>
        public void CreateColGroup(int[] spans)
        {
            // 引数の妥当性判断
            int sum = 0;
            for (int i = 0; i < spans.Length; i++)
            {
                if (spans[i] < 1) throw new TableCreatorException("列グループの列数は1以上でなければなりません");
                sum = sum + spans[i];
            }
            if( sum > tableCols ) throw new TableCreatorException("列グループの列数の合計はテーブルの列数以下でなければなりません");

            // 各ゾーンの列グループデータを作成
            colGroupData = new TagData[spans.Length, 3];
            string[] rowNames = new string[3] { "top", "middle", "bottom" };
            for (int v = 0; v < 3; v++)
            {
                for (int col = 0; col < spans.Length; col++) colGroupData[col, v] = new TagData("colgroup", string.Format("{0}_{1}cg{2}", tableID, rowNames[v], col + 1));
            }

            // スペース配列保存
            this.colSpans = spans;
        }

        /// <summary>
        /// col and row give the top-left cell, cols and rows the size. The area must lie inside the
        /// table, must not meet an earlier area and must not cross a band boundary: with leftCols
        /// 2, col 1 and cols 2 cover columns 1–2 on both sides of that boundary and throw. The
        /// top-left cell then gets the spans and the covered cells become null.
        /// </summary>
        public void ConbineCell(int col, int row, int cols, int rows)
        {
            Rectangle newRect = new Rectangle(col, row, cols, rows);

            // テーブル領域内の引数でないと例外
            if (! new Rectangle(0, 0, tableCols, tableRows).Contains(newRect)) throw new TableCreatorException("ConbineCellメソッドの引数領域がテーブルの範囲外です");

            // 結合済み領域に重複したら例外
            foreach (Rectangle r in conbineList)
            {
                // IntersectsWith compares strictly, so areas that only touch along an edge are
                // accepted.
                if (r.IntersectsWith(newRect)) throw new TableCreatorException("ConbineCellメソッドの引数領域に結合済み領域が含まれます");
            }

            // ゾーンを跨いでいたら例外
            if ((col < leftCols && col + cols > leftCols)
                || (col < (tableCols - rightCols) && col + cols > (tableCols - rightCols))
                || (row < topRows && row + rows > topRows)
                || (row < (tableRows - bottomRows) && row + rows > (tableRows - bottomRows))) throw new TableCreatorException("ConbineCellメソッドの引数領域がゾーンを跨いでいます");

            // 結合された領域の配列に保存
            conbineList.Add(newRect);

            // セルのrowspan属性、colspan属性を変更
            if (cols > 1) cellData[col, row].SetData("colspan", null, cols.ToString());
            // Only the top-left cell carries the spans, and a size of 1 adds no attribute.
            if (rows > 1) cellData[col, row].SetData("rowspan", null, rows.ToString());

            // 消しておくセルを消す
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    if (r != 0 || c != 0)
                    {
                        // GetHTML and every SetData or DeleteData call skip these nulls, so
                        // anything set on the covered cells earlier is lost. For example, col 1,
                        // row 2, cols 2, rows 2 keeps cell [1,2] with colspan 2 and rowspan 2 and
                        // nulls [2,2], [1,3] and [2,3].
                        cellData[col + c, row + r] = null;
                    }
                }
            }
        }

        /// <summary>
        /// A negative col or row attaches the image to the outer div at pixels x and y; otherwise
        /// the image goes into the zone that contains the given cell.
        /// </summary>
        public void AddImage(int col, int row, int x, int y, string width, string height, string url, string alt)
        {
            int zoneIndex = -1;
            if (col >= 0 && row >= 0)
            {
                int c;
                if (col >= leftCols)
                {
                    if (col >= tableCols - rightCols) c = 2; else c = 1;
                }
                else c = 0;
                int r;
                if (row >= topRows)
                {
                    if (row >= tableRows - bottomRows) r = 2; else r = 1;
                }
                else r = 0;
                // Example: with 5 columns, leftCols 1, rightCols 1 and topRows 1, col 4 is at or
                // past 5 - 1, so c = 2, and row 0 is before topRows, so r = 0, giving zone 2, the
                // top-right zone. No upper bound is checked, so indexes past the end fall into the
                // right or bottom band.
                zoneIndex = r * 3 + c;
            }
            imageList.Add(new Image(zoneIndex, col, row, x, y, width, height, url, alt));
        }

        /// <summary>
        /// The value is inserted raw after the quoted name, so a string value needs its own quotes;
        /// GetHTML joins all pairs into one object literal.
        /// </summary>
        public void AddReferenceVariable(string variableName, string value)
        {
            referenceList.Add("\"" + variableName + "\":" + value);
        }

        /// <summary>
        /// showWidth and showHeight only reach the data-adv-width and data-adv-height attributes,
        /// while the three layout flags set table-layout, border-collapse and border-spacing on
        /// every rendered zone table. All of these are written into the stored TagData, replacing
        /// values of the same name. So a second call gives the same output, but values a caller set
        /// under those names are overwritten.
        /// </summary>
        public string GetHTML(int showWidth, int showHeight, bool autoLayout, bool borderCollapse, int borderSpacing)
        {
            // 改行コード
            string newLine = "\r\n";

            StringBuilder sb = new StringBuilder();
            if (styleSheetList.Count > 0)
            {
                sb.Append("<style type=\"text/css\">" + newLine);
                foreach (StyleSheet r in styleSheetList)
                {
                    sb.Append(r.ToString() + newLine);
                }
                sb.Append("</style>" + newLine);
            }
            sb.Append("<script type=\"text/javascript\">" + newLine);
            sb.Append("$(function() {" + newLine);
            // Wrapped in $(function(){...}) so it runs once the document is ready; it assigns a
            // new TableCreator for this table ID to a variable named after the ID plus "Table",
            // such as t1Table.
            sb.Append("\t" + tableID + "Table = new TableCreator('" + tableID + "');" + newLine);
            sb.Append("});" + newLine);
            sb.Append("</script>" + newLine);

            // These record the display size and the band layout on the outer div.
            tableData.SetData("data-adv-width", null, showWidth.ToString());
            tableData.SetData("data-adv-height", null, showHeight.ToString());
            tableData.SetData("data-adv-cols", null, tableCols.ToString());
            tableData.SetData("data-adv-left", null, leftCols.ToString());
            tableData.SetData("data-adv-right", null, rightCols.ToString());
            tableData.SetData("data-adv-rows", null, tableRows.ToString());
            tableData.SetData("data-adv-top", null, topRows.ToString());
            tableData.SetData("data-adv-bottom", null, bottomRows.ToString());
            // The first pair gets the opening brace and later ones a comma: ("a","1") and
            // ("b","\"x\"") become {"a":1,"b":"x"} before HTML encoding.
            if (referenceList.Count > 0)
            {
                string t = string.Empty;
                foreach (string s in referenceList)
                {
                    t = t + ((t == string.Empty) ? "{" : ",");
                    t = t + s;
                }
                tableData.SetData("data-adv-reference", null, t + "}");
            }
            // The outer div is the positioning parent of the absolutely positioned zone divs and
            // of the images placed at pixel positions.
            tableData.SetData("style", "position", "relative");

            sb.Append(tableData.GetStartTag() + newLine);

            for (int v = 0; v < 3; v++)
            {
                // vSpans is the first row index of band v and vRows its row count: 20 rows with
                // topRows 1 and bottomRows 2 give starts {0,1,18} and counts {1,17,2}.
                int vSpans = (new int[3] { 0, topRows, tableRows- bottomRows })[v];
                int vRows = (new int[3] { topRows, tableRows - (topRows + bottomRows), bottomRows })[v];

                // Bands with no rows are skipped together with their zone divs and any images
                // assigned to those zones.
                if (vRows != 0)
                {
                    for (int h = 0; h < 3; h++)
                    {
                        // The same for columns: hSpans is the first column of band h and hCols its
                        // width.
                        int hSpans = (new int[3] { 0, leftCols, tableCols - rightCols })[h];
                        int hCols = (new int[3] { leftCols, tableCols - (leftCols + rightCols), rightCols })[h];

                        if (hCols != 0)
                        {
                            // Because SetData replaces a declaration of the same name, storing
                            // this on each call does not pile up duplicates.
                            zoneDivData[h, v].SetData("style", "position", "absolute");
                            sb.Append(zoneDivData[h, v].GetStartTag() + newLine);

                            zoneTableData[h, v].SetData("style", "table-layout", (autoLayout ? "auto" : "fixed"));
                            zoneTableData[h, v].SetData("style", "border-collapse", (borderCollapse ? "collapse" : "separate"));
                            zoneTableData[h, v].SetData("style", "border-spacing", borderSpacing.ToString() + "px");
                            sb.Append(zoneTableData[h, v].GetStartTag() + newLine);

                            // A colgroup opens at the group's first column or the zone's first
                            // column, and closes at the group's last column or the zone's last
                            // column. A group that straddles a band boundary is therefore split
                            // into one colgroup per zone, each with the same id. With spans {2,3}
                            // and leftCols 3, the left zone holds group 0 and the part of group 1
                            // with column 2, and the center zone reopens group 1 for columns 3–4.
                            for (int i = hSpans; i < hSpans + hCols; i++)
                            {
                                // 列 i を含む列グループ g (その先頭列 s) を探し、ゾーン内の最初と最後の列でタグを開閉
                                int g = 0, s = 0;
                                while (g < colSpans.Length && s + colSpans[g] <= i) s = s + colSpans[g++];
                                // g equal to the group count means column i lies past every group
                                // and gets a bare col.
                                if (g < colSpans.Length && (i == s || i == hSpans)) sb.Append(colGroupData[g, v].GetStartTag());
                                sb.Append(colData[i, v].GetStartTag());
                                if (g < colSpans.Length && (i == s + colSpans[g] - 1 || i == hSpans + hCols - 1)) sb.Append(colGroupData[g, v].GetEndTag());
                            }
                            sb.Append(newLine);
                            for (int i = vSpans; i < vSpans + vRows; i++)
                            {
                                // The tr comes from this column band, so each table row has a
                                // separate id in each zone.
                                sb.Append(rowData[h, i].GetStartTag());
                                for (int j = hSpans; j < hSpans + hCols; j++)
                                {
                                    if (cellData[j, i] != null)
                                    {
                                        sb.Append(cellData[j, i].GetStartTag());
                                        // The cell text is appended without HTML encoding, unlike
                                        // attribute values.
                                        sb.Append(cellData[j, i].Text);
                                        sb.Append("</td>");
                                    }
                                }
                                sb.Append("</tr>" + newLine);
                            }
                            sb.Append("</table>" + newLine);

                            // This matches the numbering computed in AddImage, so each image lands
                            // inside its own zone div, after that zone's table.
                            int zoneIndex = v * 3 + h;
                            foreach (Image r in imageList)
                            {
                                if (r.ZoneIndex == zoneIndex) sb.Append(r.GetTag() + newLine);
                            }

                            sb.Append("</div>" + newLine);
                        }
                    }
                }
            }

            // Images with zone -1 are written after all zones, inside the outer div, which the
            // next close tag ends.
            foreach (Image r in imageList)
            {
                if (r.ZoneIndex == -1) sb.Append(r.GetTag() + newLine);
            }

            sb.Append("</div>" + newLine);

            return sb.ToString();
        }

        /// <summary>
        /// A null attribute name makes TagData store the value as inner text. With tocell set, any
        /// selection other than cell writes the text into every remaining cell in range.
        /// </summary>
        public void SetCellValue(SelectMethod method, TableZone zone, int colGroup, int col, int row, string value)
        {
            SetData(method, zone, colGroup, col, row, null, null, value, true);
        }

        /// <summary>
        /// The text of valueType becomes data-adv-type on the zone tables, colgroups, cols or tr
        /// elements, or on the cell itself for SelectMethod.cell.
        /// </summary>
        public void SetValueType(SelectMethod method, TableZone zone, int colGroup, int col, int row, ValueType valueType)
        {
            SetData(method, zone, colGroup, col, row, "data-adv-type", null, valueType.ToString(), false);
        }

        /// <summary>
        /// DeleteData ignores the value for every attribute except class, so this removes
        /// data-adv-type whatever type is passed.
        /// </summary>
        public void DeleteValueType(SelectMethod method, TableZone zone, int colGroup, int col, int row, ValueType valueType)
        {
            DeleteData(method, zone, colGroup, col, row, "data-adv-type", null, valueType.ToString(), false);
        }

        public void SetFormat(SelectMethod method, TableZone zone, int colGroup, int col, int row, string format)
        {
            // A non-empty format gets a leading "*", so "0.00" is stored as "*0.00"; an empty
            // string is stored as is and then renders no attribute.
            SetData(method, zone, colGroup, col, row, "data-adv-format", null, (format != string.Empty) ? ("*" + format) : format, false);
        }

        public void SetFormula(SelectMethod method, TableZone zone, int colGroup, int col, int row, string formula)
        {
            SetData(method, zone, colGroup, col, row, "data-adv-formula", null, formula, false);
        }

        public void SetVerify(SelectMethod method, TableZone zone, int colGroup, int col, int row, string verify)
        {
            SetData(method, zone, colGroup, col, row, "data-adv-verify", null, verify, false);
        }

        /// <summary>
        /// With toCell false the class goes on the zone tables, colgroups, cols or tr elements;
        /// repeated calls add to the class list instead of replacing it.
        /// </summary>
        public void SetClass(SelectMethod method, TableZone zone, int colGroup, int col, int row, string className, bool toCell)
        {
            SetData(method, zone, colGroup, col, row, "class", null, className, toCell);
        }

        /// <summary>
        /// TagData lowercases attrName. An empty name sets inner text, and "style" throws because
        /// no style name reaches TagData, so those cases belong to SetCellValue and SetStyle.
        /// </summary>
        public void SetAttr(SelectMethod method, TableZone zone, int colGroup, int col, int row, string attrName, string attrValue, bool toCell)
        {
            SetData(method, zone, colGroup, col, row, attrName, null, attrValue, toCell);
        }

        /// <summary>
        /// Removes className as a substring of each target's class value, dropping the attribute
        /// when nothing is left; see TagData.DeleteData.
        /// </summary>
        public void DeleteClass(SelectMethod method, TableZone zone, int colGroup, int col, int row, string className, bool toCell)
        {
            DeleteData(method, zone, colGroup, col, row, "class", null, className, toCell);
        }

        /// <summary>
        /// Only the name decides what is removed; attrValue matters only when attrName is "class".
        /// </summary>
        public void DeleteAttr(SelectMethod method, TableZone zone, int colGroup, int col, int row, string attrName, string attrValue, bool toCell)
        {
            DeleteData(method, zone, colGroup, col, row, attrName, null, attrValue, toCell);
        }

        /// <summary>
        /// Builds a CSS font shorthand in the order style, variant, weight, size with an optional
        /// "/line-height", then the quoted family. Size "12px", line height "1.5" and family
        /// "Gothic", with nothing else set, give " 12px/1.5 'Gothic'". Size and family are
        /// required. Cells receive the value for column-group and column selections; zone and row
        /// selections put it on zone tables or tr elements.
        /// </summary>
        public void SetFont(SelectMethod method, TableZone zone, int colGroup, int col, int row, FontStyle? fontstyle, FontVariant? fontVariant, FontWeight? fontWeight, string fontSize, string lineHeight, string fontFamily)
        {
            string s = "";
            if (fontstyle != null) s = s + " " + ToCssValue(fontstyle);
            if (fontVariant != null) s = s + " " + ToCssValue(fontVariant);
            if (fontWeight != null) s = s + " " + ToCssValue(fontWeight);
            if (fontSize == null || fontSize == string.Empty) throw new TableCreatorException("SetFontメソッドのフォントサイズは省略できません");
            s = s + " " + fontSize;
            if (lineHeight != null && lineHeight != string.Empty) s = s + "/" + lineHeight;
            if (fontFamily == null || fontFamily == string.Empty) throw new TableCreatorException("SetFontメソッドのフォントの種類は省略できません");
            s = s + " '" + fontFamily + "'";
            SetData(method, zone, colGroup, col, row, "style", "font", s, (method == SelectMethod.colGroup || method == SelectMethod.col));
        }

        /// <summary>
        /// text-align is written into every cell in range for zone, column-group, column and row
        /// selections; a cell selection takes its own path in SetData.
        /// </summary>
        public void SetTextAlign(SelectMethod method, TableZone zone, int colGroup, int col, int row, TextAlign textAlign)
        {
            SetData(method, zone, colGroup, col, row, "style", "text-align", ToCssValue(textAlign), (method != SelectMethod.all && method != SelectMethod.cell));
        }

        /// <summary>
        /// SelectMethod.all adds a "#zoneID td" rule instead, so TableZone.all on table "t1" gives
        /// the selector "#t1 td"; any other selection writes the declaration into each cell in
        /// range.
        /// </summary>
        public void SetVerticalAlign(SelectMethod method, TableZone zone, int colGroup, int col, int row, VerticalAlign verticalAlign)
        {
            if (method != SelectMethod.all)
            {
                SetData(method, zone, colGroup, col, row, "style", "vertical-align", ToCssValue(verticalAlign), true);
            }
            else
            {
                AddStyleSheet("#" + GetZoneID(zone) + " td", "vertical-align", verticalAlign.ToString());
            }
        }

        /// <summary>
        /// As in SetFont, column-group and column selections color the cells, while zone and row
        /// selections set the color on zone tables or tr elements.
        /// </summary>
        public void SetColor(SelectMethod method, TableZone zone, int colGroup, int col, int row, string color)
        {
            SetData(method, zone, colGroup, col, row, "style", "color", color, (method == SelectMethod.colGroup || method == SelectMethod.col));
        }

        /// <summary>
        /// background-color is set on zone tables, colgroups, cols or tr elements rather than on
        /// each cell, or on the cell itself for SelectMethod.cell.
        /// </summary>
        public void SetBackGroundColor(SelectMethod method, TableZone zone, int colGroup, int col, int row, string color)
        {
            SetData(method, zone, colGroup, col, row, "style", "background-color", color, false);
        }

        /// <summary>
        /// Removes the background-color declaration by name; the color value is not compared.
        /// </summary>
        public void DeleteBackGroundColor(SelectMethod method, TableZone zone, int colGroup, int col, int row, string color)
        {
            DeleteData(method, zone, colGroup, col, row, "style", "background-color", color, false);
        }

        /// <summary>
        /// The value is url(image) followed by the CSS forms of the three enum names; the image
        /// string goes inside url() without quotes.
        /// </summary>
        public void SetBackGroundImage(SelectMethod method, TableZone zone, int colGroup, int col, int row, string image, BackgroundRepeat repeat, BackgroundPosition position, BackgroundAttachment attachment)
        {
            string s = "url({0}) {1} {2} {3}";
            string t = string.Format(s, image, ToCssValue(repeat), ToCssValue(position), ToCssValue(attachment));
            SetData(method, zone, colGroup, col, row, "style", "background", t, false);
        }

        /// <summary>
        /// Row and cell selections are rejected. SelectMethod.all writes a "#zoneID col" rule,
        /// which replaces the constructor's 100px default when the zone is all; other selections
        /// set width on zone tables, colgroups or col elements.
        /// </summary>
        public void SetColWidth(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width)
        {
            if (method == SelectMethod.row || method == SelectMethod.cell) throw new TableCreatorException("SetColWidthメソッドでは SelectMethod " + method.ToString() + " は指定できません");
            if (method != SelectMethod.all)
            {
                SetData(method, zone, colGroup, col, row, "style", "width", width, false);
            }
            else
            {
                AddStyleSheet("#" + GetZoneID(zone) + " col", "width", width);
            }
        }

        /// <summary>
        /// Only all, zone and row selections are accepted. SelectMethod.all writes a "#zoneID tr"
        /// rule, which replaces the 0px default when the zone is all; zone and row selections set
        /// height on zone tables or tr elements.
        /// </summary>
        public void SetRowHeight(SelectMethod method, TableZone zone, int colGroup, int col, int row, string height)
        {
            switch (method)
            {
                case SelectMethod.all:
                case SelectMethod.zone:
                case SelectMethod.row:
                    if (method != SelectMethod.all)
                    {
                        SetData(method, zone, colGroup, col, row, "style", "height", height, false);
                    }
                    else
                    {
                        AddStyleSheet("#" + GetZoneID(zone) + " tr", "height", height);
                    }
                    break;

                default: throw new TableCreatorException("SetColWidthメソッドでは SelectMethod " + method.ToString() + " は指定できません");
            }
        }

        public void SetBorder(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width, string color, BorderStyle style)
        {
            SetBorder(method, zone, colGroup, col, row, width, color, 0, style);
        }

        public void SetBorderTop(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width, string color, BorderStyle style)
        {
            SetBorder(method, zone, colGroup, col, row, width, color, 1, style);
        }

        public void SetBorderBottom(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width, string color, BorderStyle style)
        {
            SetBorder(method, zone, colGroup, col, row, width, color, 2, style);
        }

        public void SetBorderLeft(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width, string color, BorderStyle style)
        {
            SetBorder(method, zone, colGroup, col, row, width, color, 3, style);
        }

        public void SetBorderRight(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width, string color, BorderStyle style)
        {
            SetBorder(method, zone, colGroup, col, row, width, color, 4, style);
        }

        /// <summary>
        /// side picks the property: 0 is border, 1 top, 2 bottom, 3 left, 4 right. The value is
        /// "width color style", such as "1px #000 " followed by the style's CSS form.
        /// SelectMethod.all adds a "#zoneID td" rule; any other selection writes to each cell in
        /// range.
        /// </summary>
        private void SetBorder(SelectMethod method, TableZone zone, int colGroup, int col, int row, string width, string color, int side, BorderStyle style)
        {
            string border = (new string[5] { "border", "border-top", "border-bottom", "border-left", "border-right" })[side];
            string styleValue = string.Format("{0} {1} {2}", width, color, ToCssValue(style));
            if (method != SelectMethod.all)
            {
                SetData(method, zone, colGroup, col, row, "style", border, styleValue, true);
            }
            else
            {
                AddStyleSheet("#" + GetZoneID(zone) + " td", border, styleValue);
            }
        }

        public void DeleteBorder(SelectMethod method, TableZone zone, int colGroup, int col, int row)
        {
            DeleteBorder(method, zone, colGroup, col, row, 0);
        }

        public void DeleteBorderTop(SelectMethod method, TableZone zone, int colGroup, int col, int row)
        {
            DeleteBorder(method, zone, colGroup, col, row, 1);
        }

        public void DeleteBorderBottom(SelectMethod method, TableZone zone, int colGroup, int col, int row)
        {
            DeleteBorder(method, zone, colGroup, col, row, 2);
        }

        public void DeleteBorderLeft(SelectMethod method, TableZone zone, int colGroup, int col, int row)
        {
            DeleteBorder(method, zone, colGroup, col, row, 3);
        }

        public void DeleteBorderRight(SelectMethod method, TableZone zone, int colGroup, int col, int row)
        {
            DeleteBorder(method, zone, colGroup, col, row, 4);
        }

        /// <summary>
        /// The empty value only fills TagData.DeleteData's parameter, which matches on the property
        /// name alone; for SelectMethod.all the matching "#zoneID td" rule is removed instead.
        /// </summary>
        private void DeleteBorder(SelectMethod method, TableZone zone, int colGroup, int col, int row, int side)
        {
            string border = (new string[5] { "border", "border-top", "border-bottom", "border-left", "border-right" })[side];
            if (method != SelectMethod.all)
            {
                DeleteData(method, zone, colGroup, col, row, "style", border, "", true);
            }
            else
            {
                DeleteStyleSheet("#" + GetZoneID(zone) + " td", border, "");
            }
        }

        /// <summary>
        /// Writes any declaration. TagData lowercases styleName, and tocell chooses between the
        /// cells and the table, column or row elements.
        /// </summary>
        public void SetStyle(SelectMethod method, TableZone zone, int colGroup, int col, int row, string styleName, string styleValue, bool tocell)
        {
            SetData(method, zone, colGroup, col, row, "style", styleName, styleValue, tocell);
        }

        /// <summary>
        /// A later rule for the same selector and property replaces the earlier one in its original
        /// position, so rules keep the order in which they were first added.
        /// </summary>
        public void AddStyleSheet(string selector, string styleName, string styleValue)
        {
            StyleSheet newStyle = new StyleSheet(selector, styleName, styleValue);
            for (int i = 0; i < styleSheetList.Count; i++ )
            {
                if (styleSheetList[i].Selector == selector && styleSheetList[i].StyleName == styleName)
                {
                    styleSheetList[i] = newStyle;
                    return;
                }
            }
            styleSheetList.Add(newStyle);
        }

        /// <summary>
        /// Removes only the first rule with this selector and property; styleValue is not compared.
        /// </summary>
        public void DeleteStyleSheet(string selector, string styleName, string styleValue)
        {
            StyleSheet newStyle = new StyleSheet(selector, styleName, styleValue);
            foreach (StyleSheet r in styleSheetList)
            {
                if (r.Selector == selector && r.StyleName == styleName)
                {
                    styleSheetList.Remove(r);
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the selection, then applies one attribute or declaration to the chosen
        /// elements. Column-group and column selections allow only full-width zones (all, top,
        /// middle, bottom), and row selections only full-height zones (all, left, center, right),
        /// because their indexes count across the whole table. Each index is range-checked only
        /// when the method uses it.
        /// </summary>
        private void SetData(SelectMethod method, TableZone zone, int colGroup, int col, int row, string attrName, string styleName, string value, bool tocell)
        {
            if (method == SelectMethod.colGroup || method == SelectMethod.col)
            {
                if (zone != TableZone.all && zone != TableZone.top && zone != TableZone.middle && zone != TableZone.bottom) throw new TableCreatorException("SelectMethod.colGroup または SelectMethod.colでは TableZone " + zone.ToString() + " は指定できません");
            }
            if (method == SelectMethod.row)
            {
                if (zone != TableZone.all && zone != TableZone.left && zone != TableZone.center && zone != TableZone.right) throw new TableCreatorException("SelectMethod.row では TableZone " + zone.ToString() + " は指定できません");
            }

            if (method == SelectMethod.colGroup)
            {
                if (colGroup < 0 || colGroup >= this.colSpans.Length) throw new TableCreatorException("列グループ指標が範囲外です");
            }
            if (method == SelectMethod.col || method == SelectMethod.cell)
            {
                if (col < 0 || col >= this.tableCols) throw new TableCreatorException("列指標が範囲外です");
            }
            if (method == SelectMethod.row || method == SelectMethod.cell)
            {
                if (row < 0 || row >= this.tableRows) throw new TableCreatorException("行指標が範囲外です");
            }

            if (method == SelectMethod.cell)
            {
                // A cell covered by ConbineCell is null and is silently ignored.
                if (cellData[col, row] != null) cellData[col, row].SetData(attrName, styleName, value);
                return;
            }

            // Cell branch: the zone's cell rectangle is narrowed to the selected column group,
            // column or row, and the zone check above keeps that narrowing inside the zone's band.
            if (tocell)
            {
                Rectangle r = GetCellRange(zone);
                switch (method)
                {
                    case SelectMethod.all:
                    case SelectMethod.zone:
                        break;
                    case SelectMethod.colGroup:
                        r.X = 0;
                        // The group's first column is the sum of the earlier spans: spans {2,3}
                        // and colGroup 1 give X = 2 and Width = 3, so with TableZone.top and
                        // topRows 2 the cells are columns 2–4 of rows 0–1.
                        for (int i = 0; i < colGroup; i++) r.X = r.X + this.colSpans[i];
                        r.Width = this.colSpans[colGroup];
                        break;
                    case SelectMethod.col:
                        r.X = col;
                        r.Width = 1;
                        break;
                    case SelectMethod.row:
                        r.Y = row;
                        r.Height = 1;
                        break;

                    default: return;
                }

                // Rectangle's Right and Bottom are Left + Width and Top + Height, so these
                // exclusive bounds cover exactly the selected cells.
                for (int i = r.Top; i < r.Bottom; i++)
                {
                    for (int j = r.Left; j < r.Right; j++)
                    {
                        if (cellData[j, i] != null) cellData[j, i].SetData(attrName, styleName, value);
                    }
                }
            }
            else
            {
                // Element branch: r lies in the 3×3 zone grid, where X is the column band and Y
                // the row band.
                Rectangle r = GetTableRange(zone);
                switch (method)
                {
                    case SelectMethod.zone:
                        for (int i = r.Top; i < r.Bottom; i++)
                        {
                            for (int j = r.Left; j < r.Right; j++)
                            {
                                // zoneTableData is indexed [column band, row band], so j comes
                                // first.
                                zoneTableData[j, i].SetData(attrName, styleName, value);
                            }
                        }
                        break;

                    case SelectMethod.colGroup:
                        for (int i = r.Top; i < r.Bottom; i++)
                        {
                            // A group has one colgroup per row band, and only the bands inside the
                            // zone change. colGroupData exists here because the colGroup index
                            // check passes only after CreateColGroup has run with a non-empty
                            // array.
                            colGroupData[colGroup, i].SetData(attrName, styleName, value);
                        }
                        break;

                    case SelectMethod.col:
                        for (int i = r.Top; i < r.Bottom; i++)
                        {
                            colData[col, i].SetData(attrName, styleName, value);
                        }
                        break;

                    case SelectMethod.row:
                        for (int j = r.Left; j < r.Right; j++)
                        {
                            // rowData is indexed [column band, row], so with zone all a row gets
                            // the value on each of its three tr elements.
                            rowData[j, row].SetData(attrName, styleName, value);
                        }
                        break;

                    default: return;
                }
            }
        }

        /// <summary>
        /// Mirrors SetData with the same zone and index checks and the same targeting, but calls
        /// TagData.DeleteData on each target.
        /// </summary>
        private void DeleteData(SelectMethod method, TableZone zone, int colGroup, int col, int row, string attrName, string styleName, string value, bool tocell)
        {
            if (method == SelectMethod.colGroup || method == SelectMethod.col)
            {
                if (zone != TableZone.all && zone != TableZone.top && zone != TableZone.middle && zone != TableZone.bottom) throw new TableCreatorException("SelectMethod.colGroup または SelectMethod.colでは TableZone " + zone.ToString() + " は指定できません");
            }
            if (method == SelectMethod.row)
            {
                if (zone != TableZone.all && zone != TableZone.left && zone != TableZone.center && zone != TableZone.right) throw new TableCreatorException("SelectMethod.row では TableZone " + zone.ToString() + " は指定できません");
            }

            if (method == SelectMethod.colGroup)
            {
                if (colGroup < 0 || colGroup >= this.colSpans.Length) throw new TableCreatorException("列グループ指標が範囲外です");
            }
            if (method == SelectMethod.col || method == SelectMethod.cell)
            {
                if (col < 0 || col >= this.tableCols) throw new TableCreatorException("列指標が範囲外です");
            }
            if (method == SelectMethod.row || method == SelectMethod.cell)
            {
                if (row < 0 || row >= this.tableRows) throw new TableCreatorException("行指標が範囲外です");
            }

            if (method == SelectMethod.cell )
            {
                // As in SetData, a null covered cell is skipped.
                if (cellData[col, row] != null) cellData[col, row].DeleteData(attrName, styleName, value);
                return;
            }

            if (tocell)
            {
                // The same cell rectangle narrowing as in SetData.
                Rectangle r = GetCellRange(zone);
                switch (method)
                {
                    case SelectMethod.all:
                    case SelectMethod.zone:
                        break;
                    case SelectMethod.colGroup:
                        r.X = 0;
                        for (int i = 0; i < colGroup; i++) r.X = r.X + this.colSpans[i];
                        r.Width = this.colSpans[colGroup];
                        break;
                    case SelectMethod.col:
                        r.X = col;
                        r.Width = 1;
                        break;
                    case SelectMethod.row:
                        r.Y = row;
                        r.Height = 1;
                        break;

                    default: return;
                }

                for (int i = r.Top; i < r.Bottom; i++)
                {
                    for (int j = r.Left; j < r.Right; j++)
                    {
                        if (cellData[j, i] != null) cellData[j, i].DeleteData(attrName, styleName, value);
                    }
                }
            }
            else
            {
                Rectangle r = GetTableRange(zone);
                switch (method)
                {
                    case SelectMethod.zone:
                        for (int i = r.Top; i < r.Bottom; i++)
                        {
                            for (int j = r.Left; j < r.Right; j++)
                            {
                                zoneTableData[j, i].DeleteData(attrName, styleName, value);
                            }
                        }
                        break;

                    case SelectMethod.colGroup:
                        for (int i = r.Top; i < r.Bottom; i++)
                        {
                            colGroupData[colGroup, i].DeleteData(attrName, styleName, value);
                        }
                        break;

                    case SelectMethod.col:
                        for (int i = r.Top; i < r.Bottom; i++)
                        {
                            colData[col, i].DeleteData(attrName, styleName, value);
                        }
                        break;

                    case SelectMethod.row:
                        for (int j = r.Left; j < r.Right; j++)
                        {
                            rowData[j, row].DeleteData(attrName, styleName, value);
                        }
                        break;

                    default: return;
                }
            }
        }

        /// <summary>
        /// Starts from the whole 3×3 zone grid: the first switch narrows the columns and the second
        /// the rows, and a zone named in neither keeps the full extent. TableZone.left gives X 0,
        /// Width 1, Y 0, Height 3, and TableZone.bottom_center gives X 1, Y 2, with both sizes 1.
        /// </summary>
        private Rectangle GetTableRange(TableZone zone)
        {
            Rectangle r = new Rectangle(0, 0, 3, 3);
            switch (zone)
            {
                case TableZone.left:
                case TableZone.top_left:
                case TableZone.middle_left:
                case TableZone.bottom_left:
                    r.X = 0;
                    r.Width = 1;
                    break;

                case TableZone.center:
                case TableZone.top_center:
                case TableZone.middle_center:
                case TableZone.bottom_center:
                    r.X = 1;
                    r.Width = 1;
                    break;

                case TableZone.right:
                case TableZone.top_right:
                case TableZone.middle_right:
                case TableZone.bottom_right:
                    r.X = 2;
                    r.Width = 1;
                    break;
            }

            switch (zone)
            {
                case TableZone.top:
                case TableZone.top_left:
                case TableZone.top_center:
                case TableZone.top_right:
                    r.Y = 0;
                    r.Height = 1;
                    break;

                case TableZone.middle:
                case TableZone.middle_left:
                case TableZone.middle_center:
                case TableZone.middle_right:
                    r.Y = 1;
                    r.Height = 1;
                    break;

                case TableZone.bottom:
                case TableZone.bottom_left:
                case TableZone.bottom_center:
                case TableZone.bottom_right:
                    r.Y = 2;
                    r.Height = 1;
                    break;
            }
            return r;
        }


        /// <summary>
        /// Converts a zone-grid rectangle to cell indexes through the band boundary arrays below.
        /// </summary>
        private Rectangle GetCellRange(TableZone zone)
        {
            // ゾーン内の表を表す矩形
            Rectangle tableRect = GetTableRange(zone);

            // 各ゾーンの画面上の座標を表す配列
            int[] xSpans = new int[] { 0, this.leftCols, this.tableCols - this.rightCols, this.tableCols };
            // Example: 10 columns with leftCols 2 and rightCols 3 give xSpans {0,2,7,10}, and 20
            // rows with topRows 1 and bottomRows 2 give ySpans {0,1,18,20}. So middle_center, grid
            // cell (1,1) of size 1, maps to X 2, Y 1, Width 5, Height 17.
            int[] ySpans = new int[] { 0, this.topRows, this.tableRows - this.bottomRows, this.tableRows};

            // セルの範囲を返す
            return new Rectangle(xSpans[tableRect.Left], ySpans[tableRect.Top], xSpans[tableRect.Right] - xSpans[tableRect.Left], ySpans[tableRect.Bottom] - ySpans[tableRect.Top]);
        }

        /// <summary>
        /// TableZone.all gives the outer div's id, and a two-part zone such as middle_center
        /// becomes "t1_middlecenter", the zone div id built in the constructor.
        /// </summary>
        private string GetZoneID(TableZone zone)
        {
            return (zone == TableZone.all) ? tableID : string.Format("{0}_{1}", tableID,zone.ToString().Replace("_", ""));
        }

        /// <summary>
        /// Lowercases the value's name and turns underscores into hyphens, so an enum member named
        /// a_b yields "a-b".
        /// </summary>
        private static string ToCssValue(object value)
        {
            return value.ToString().ToLower().Replace('_', '-');
        }

        private string tableID;

        private int tableCols;
        private int tableRows;
        private int topRows;
        private int bottomRows;
        private int leftCols;
        private int rightCols;

        /// <summary>
        /// Column counts of the groups in order; empty until CreateColGroup runs.
        /// </summary>
        private int[] colSpans;

        private TagData tableData;
        /// <summary>
        /// Indexed [column band, row band], like zoneTableData.
        /// </summary>
        private TagData[,] zoneDivData;
        private TagData[,] zoneTableData;
        /// <summary>
        /// Indexed [group, row band]; null until CreateColGroup runs.
        /// </summary>
        private TagData[,] colGroupData;
        /// <summary>
        /// Indexed [column, row band].
        /// </summary>
        private TagData[,] colData;
        /// <summary>
        /// Indexed [column band, row].
        /// </summary>
        private TagData[,] rowData;
        /// <summary>
        /// Indexed [column, row]; entries become null once covered by ConbineCell.
        /// </summary>
        private TagData[,] cellData;

        /// <summary>
        /// Areas passed to ConbineCell, in cell coordinates, kept so that overlapping requests can
        /// be rejected.
        /// </summary>
        private List<Rectangle> conbineList;
        /// <summary>
        /// Rules written to the style block in list order, one per line.
        /// </summary>
        private List<StyleSheet> styleSheetList;
        private List<Image> imageList;

        /// <summary>
        /// Quoted-name and raw-value fragments that GetHTML joins into the data-adv-reference
        /// attribute.
        /// </summary>
        private List<string> referenceList;
    }


}
