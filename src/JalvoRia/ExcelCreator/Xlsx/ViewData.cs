using System.Collections.Generic;
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 表示・印刷用のシート 1 枚分のデータ。セルの値と書式は Document のストリームにあり、
    /// cellData[i].pos の位置から Document.Read / ReadTextInfo で読みます。
    /// </summary>
    public class ViewData
    {
        public string sheetName;
        /// <summary>セル (値または書式のあるセル、結合セルは左上のみ)</summary>
        public List<CellData> cellData = new List<CellData>();
        /// <summary>列の幅 (96dpi のピクセル、非表示は 0)</summary>
        public int[] cellWidth;
        /// <summary>行の高さ (96dpi のピクセル、非表示は 0)</summary>
        public int[] cellHeight;
        /// <summary>結合セル (X, Y が開始列・行、Width, Height が終了列・行)</summary>
        public Rectangle[] mergeRectArray = new Rectangle[0];
        public CellAttrInfo[] attrInfo;
        public FontInfo[] fontInfo;
        public string defFontName;
        public double defFontPoint;
        public int defFontStyle;
        public int defFontULine;
        /// <summary>印刷ページごとのセル範囲 (X, Y が開始列・行、Width, Height が終了列・行)</summary>
        public Rectangle[] pageRect = new Rectangle[0];
        public int pageRectCount;
        public string paperName;
        /// <summary>用紙の幅・高さ (ポイント、印刷の向きを反映)</summary>
        public float paperWidth;
        public float paperHeight;
        /// <summary>0: 横, 2: 縦 (PageOrientation)</summary>
        public int orientation;
        /// <summary>印刷倍率 (%)</summary>
        public int scale = 100;
        /// <summary>余白 (ポイント、左・上・右・下)</summary>
        public double[] margin = { 54, 54, 54, 54 };
        public string headerString;
        public string footerString;
        public Hyperlink[] hyperlinks = new Hyperlink[0];
        public DataValidation[] dataValidations = new DataValidation[0];
        public ConditionalFormatting[] conditionalFormattings = new ConditionalFormatting[0];
        public int shapeCount;
        public List<ShapeInfo> shapeInfo = new List<ShapeInfo>();
    }

    /// <summary>
    /// セル 1 つ分の位置と値の種類
    /// </summary>
    public class CellData
    {
        /// <summary>0: 空, 1: 文字列, 2: 数値, 3: 論理値, 4: エラー, 5: 日付</summary>
        public int type;
        /// <summary>数値の符号 (1, 0, -1)</summary>
        public int sign = 1;
        /// <summary>Document のストリーム内のレコード位置</summary>
        public long pos;
        /// <summary>セルの範囲 (X, Y が開始列・行、Width, Height が終了列・行。結合セルは結合範囲)</summary>
        public Rectangle start;
        /// <summary>文字がはみ出して表示される範囲 (start と同じ形)</summary>
        public Rectangle end;
        /// <summary>表示形式</summary>
        public string fmt;
        public string formula;
        public bool isNamedCell;
        public bool isValidFormula = true;
    }

    /// <summary>
    /// 印刷の 1 ページ分
    /// </summary>
    public class PageData
    {
        public int sheetNo;
        /// <summary>ViewData.pageRect の番号</summary>
        public int pageNo;
        public Rectangle rect;
    }

    /// <summary>
    /// シート上の図形 (画像)
    /// </summary>
    public class ShapeInfo
    {
        /// <summary>セル範囲 (X, Y が開始列・行、Width, Height が終了列・行)</summary>
        public Rectangle rect;
        /// <summary>開始セル・終了セル内の位置 (96dpi のピクセル、X, Y が開始、Width, Height が終了)</summary>
        public Rectangle rectRelative;
        public byte[] image;
        public System.Type imageType;
        public DrawValue drawValue;
    }
}
