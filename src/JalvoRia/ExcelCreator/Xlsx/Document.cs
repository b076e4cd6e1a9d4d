/*
 * Reads an xlsx package straight from its zip parts with LINQ to XML and turns each worksheet into
 * a ViewData holding pixel column widths and row heights, merged ranges, paper and margin settings
 * and a list of page rectangles. Number formats, fonts, fills, borders and shared strings are
 * parsed once per book, and every sheet uses them. WriteCell serialises each kept cell's style
 * index and text run into one MemoryStream, and CellData.pos records where that record starts. To
 * read a record, Seek to that position, Read the style index and Read the 0/1 text flag; when the
 * flag is 1, call GetTextInfoCount and then ReadTextInfo with an array of that many TextInfo
 * objects. Text colours are stored as palette indices, and reading appends new colours to the
 * palette, so GetPalette indices only mean something for the document that produced them. The
 * XlsxCore overloads save a temporary copy of the open book, read it like a file and then filter
 * the sheets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 表示・印刷用に読み込んだブック。シートごとの ViewData と、セルの書式・文字を
    /// 並べたストリーム (CellData.pos の位置から Seek / Read / ReadTextInfo で読む) を持ちます。
    /// 書式 (CellAttrInfo, FontInfo) の色は COLORREF、TextInfo の文字の色はパレット番号 (GetPalette) です。
    /// </summary>
    public class Document : IDisposable
    {
        /// <summary>
        /// Main SpreadsheetML namespace, used for the workbook, styles, sharedStrings and worksheet
        /// elements.
        /// </summary>
        private static readonly XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        /// <summary>
        /// Relationship namespace; the only thing read with it is the r:id attribute of each sheet
        /// element.
        /// </summary>
        private static readonly XNamespace nsR = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        /// <summary>
        /// Package namespace of the .rels part, which maps r:id values to part paths.
        /// </summary>
        private static readonly XNamespace nsPkg = "http://schemas.openxmlformats.org/package/2006/relationships";

        /// <summary>Excel の既定のパレット (0-7 基本色, 8-63, 64 文字の自動, 65 背景の自動)</summary>
        private static readonly int[] defaultPalette = {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333,
            0x000000, 0xFFFFFF,
        };

        /// <summary>Office の既定のテーマの色 (lt1 dk1 lt2 dk2 accent1-6 hlink folHlink の順に theme 属性の番号)</summary>
        private static readonly int[] themeColors = {
            0xFFFFFF, 0x000000, 0xEEECE1, 0x1F497D, 0x4F81BD, 0xC0504D, 0x9BBB59, 0x8064A2, 0x4BACC6, 0xF79646, 0x0000FF, 0x800080,
        };

        private string name;
        private StreamMode streamMode;
        /// <summary>
        /// Holds every cell record of every sheet this Document reads. SetViewData clears viewData
        /// but not this stream, so a reload appends new records after the old ones.
        /// </summary>
        private MemoryStream stream = new MemoryStream();
        private BinaryWriter writer;
        private BinaryReader reader;
        /// <summary>
        /// Starts with the 66 default entries and grows whenever PaletteIndex meets a new font
        /// colour.
        /// </summary>
        private List<Color> palette = new List<Color>();
        private List<ViewData> viewData = new List<ViewData>();

        public Document(string name, StreamMode streamMode)
        {
            this.name = name;
            this.streamMode = streamMode;
            // Color.FromArgb(int) applied to a 0xRRGGBB value has alpha 0, so the outer call
            // forces alpha 255. PaletteIndex builds colours the same way, which lets IndexOf find
            // them.
            foreach (int rgb in defaultPalette)
                palette.Add(Color.FromArgb(255, Color.FromArgb(rgb)));
            // The writer and the reader share the stream and its single position. WriteCell moves
            // that position to the end, so a reader must Seek before every record.
            writer = new BinaryWriter(stream);
            reader = new BinaryReader(stream);
        }

        #region 設定

        public ExcelFileType ExcelFileType { get; set; }
        /// <summary>
        /// Passed to Format.FormatString for every numeric cell that is read.
        /// </summary>
        public bool DoubleMode { get; set; }
        public bool ApplyFormula { get; set; }
        public Point LimitCellPosition { get; set; }
        public string PdfTitle { get; set; }
        public string PdfAuthor { get; set; }
        public string PdfSubject { get; set; }
        public string PdfApplication { get; set; }
        public string PdfProducer { get; set; }
        public ImageType PdfImageType { get; set; }
        public string[] PdfEmbedFonts { get; set; }
        public int PdfQuality { get; set; }
        public int PdfPatternQuality { get; set; }
        public string PdfOwnerPassword { get; set; }
        public string PdfUserPassword { get; set; }
        public PdfEncryptionType PdfEncryptionType { get; set; }
        public PdfPermit PdfPermit { get; set; }
        public string[][] PdfEUDCFiles { get; set; }
        public bool PdfIsReplaceYenSign { get; set; }
        public bool PdfIsRegacyFontStyle { get; set; }
        public bool PdfApplyPrintArea { get; set; }

        #endregion

        /// <summary>
        /// シートごとのデータ
        /// </summary>
        public List<ViewData> ViewData
        {
            get { return viewData; }
        }

        /// <summary>
        /// パレット番号の色
        /// </summary>
        public Color GetPalette(int index)
        {
            // A negative or unknown index yields black instead of throwing.
            if (index < 0 || index >= palette.Count) return Color.Black;
            return palette[index];
        }

        #region セルのレコード

        public void Seek(long offset, SeekOrigin origin)
        {
            stream.Seek(offset, origin);
        }

        public void Read(ref int value)
        {
            value = reader.ReadInt32();
        }

        /// <summary>
        /// 続く文字情報の数を読みます。
        /// </summary>
        public int GetTextInfoCount()
        {
            return reader.ReadInt32();
        }

        public void ReadTextInfo(TextInfo[] texts)
        {
            // Fills the objects already in the array, so every element must be non-null and the
            // array must be exactly as long as GetTextInfoCount said. Fields are read in the same
            // order WriteCell writes them.
            foreach (TextInfo t in texts)
            {
                t.type = reader.ReadInt32();
                t.fontName = reader.ReadString();
                t.fontPoint = reader.ReadDouble();
                t.fontColor = reader.ReadInt32();
                t.fontStyle = reader.ReadInt32();
                t.fontULine = reader.ReadInt32();
                t.text = reader.ReadString();
            }
        }

        private long WriteCell(int attrIndex, TextInfo[] texts)
        {
            // The record starts at the current end of the stream, and that offset is returned for
            // CellData.pos.
            long pos = stream.Length;
            stream.Seek(0, SeekOrigin.End);
            writer.Write(attrIndex);
            // Record layout: the style index, then 0 for no text or 1 for text, then the run count
            // and each run.
            writer.Write(texts == null ? 0 : 1);
            if (texts != null)
            {
                writer.Write(texts.Length);
                foreach (TextInfo t in texts)
                {
                    writer.Write(t.type);
                    // BinaryWriter rejects null strings, so null font names and texts are stored
                    // as empty strings.
                    writer.Write(t.fontName ?? "");
                    writer.Write(t.fontPoint);
                    writer.Write(t.fontColor);
                    writer.Write(t.fontStyle);
                    writer.Write(t.fontULine);
                    writer.Write(t.text ?? "");
                }
            }
            writer.Flush();
            return pos;
        }

        #endregion

        #region 読み込み

        /// <summary>
        /// xlsx ファイルの各シートを読み込み、シート数を返します。
        /// </summary>
        public int SetViewData(string fileName)
        {
            viewData.Clear();
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(fileName))
                {
                    ReadBook(zip);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing part or unreadable XML, discards the sheets read
                // so far, so the caller sees only a count of 0.
                viewData.Clear();
            }
            return viewData.Count;
        }

        /// <summary>
        /// 編集中のブックの (保存前の編集も含めた) 全シートを読み込みます。
        /// </summary>
        public int SetViewData(XlsxCore xlsxCore)
        {
            return SetViewData(xlsxCore, false, 0, null);
        }

        /// <summary>
        /// isSheet が true の場合は sheetOffset 番目のシートだけを読み込みます。
        /// </summary>
        public int SetViewData(XlsxCore xlsxCore, bool isSheet, int sheetOffset)
        {
            return SetViewData(xlsxCore, isSheet, sheetOffset, null);
        }

        /// <summary>
        /// refSheets がある場合は、選択中のシートと refSheets のシートを読み込みます。
        /// </summary>
        public int SetViewData(XlsxCore xlsxCore, bool isSheet, int sheetOffset, string[] refSheets)
        {
            // The copy gets a random name in the temp folder. The finally block deletes it even
            // when SaveCopy or reading fails, and File.Delete does nothing if the file was never
            // created.
            string copy = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                viewData.Clear();
                // If SaveCopy returns false, no file is read and the result is 0.
                if (xlsxCore.SaveCopy(copy)) SetViewData(copy);
            }
            finally
            {
                File.Delete(copy);
            }
            // With refSheets, the current sheet and every listed sheet are kept in workbook order,
            // with names compared without regard to case. isSheet is ignored in this case.
            if (refSheets != null && refSheets.Length > 0)
            {
                string current = xlsxCore.SheetName;
                viewData.RemoveAll(vd => string.Compare(vd.sheetName, current, true) != 0
                    && !refSheets.Any(r => string.Compare(r, vd.sheetName, true) == 0));
            }
            else if (isSheet)
            {
                // A sheetOffset at or past the sheet count leaves the list empty.
                ViewData one = sheetOffset < viewData.Count ? viewData[sheetOffset] : null;
                viewData.Clear();
                if (one != null) viewData.Add(one);
            }
            return viewData.Count;
        }

        /// <summary>
        /// A missing part gives null. Only sharedStrings.xml is checked for that, so a missing
        /// workbook, rels or styles part throws and lands in SetViewData's catch.
        /// </summary>
        private static XDocument Load(ZipArchive zip, string path)
        {
            ZipArchiveEntry entry = zip.GetEntry(path);
            if (entry == null) return null;
            using (Stream s = entry.Open())
                return XDocument.Load(s);
        }

        /// <summary>
        /// Tolerates a null element and a missing attribute, so lookups on absent elements simply
        /// yield null.
        /// </summary>
        private static string Attr(XElement e, string name)
        {
            if (e == null) return null;
            XAttribute a = e.Attribute(name);
            return a == null ? null : a.Value;
        }

        /// <summary>
        /// Parses with the invariant culture, so "13.5" means 13.5 whatever the thread culture is.
        /// Null or unparsable text gives def.
        /// </summary>
        private static double Num(string s, double def)
        {
            double d;
            return s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : def;
        }

        /// <summary>
        /// An element with no val, such as &lt;b/&gt;, counts as on. A val of "0" or "false", or an
        /// absent element, counts as off.
        /// </summary>
        private static bool Flag(XElement e)
        {
            if (e == null) return false;
            string v = Attr(e, "val");
            return v == null || v == "1" || v == "true";
        }

        /// <summary>
        /// 色の要素を COLORREF (0x00BBGGRR) にします。自動や指定が無い場合は def を返します。
        /// </summary>
        private int ColorRef(XElement e, int def)
        {
            // The order of precedence is auto, then indexed, then rgb, then theme. An element with
            // none of these gives def.
            if (e == null || Attr(e, "auto") == "1") return def;
            int rgb;
            string indexed = Attr(e, "indexed");
            string argb = Attr(e, "rgb");
            if (indexed != null)
            {
                // Indexed colours come from this document's palette, including entries added while
                // reading. The mask keeps only 0xRRGGBB.
                rgb = GetPalette((int)Num(indexed, 0)).ToArgb() & 0xFFFFFF;
            }
            else if (argb != null)
            {
                // Only the last six hex digits are used, so alpha is dropped: "FFFF0000" gives
                // 0xFF0000.
                rgb = int.Parse(argb.Substring(argb.Length - 6), NumberStyles.HexNumber);
            }
            else if (Attr(e, "theme") != null)
            {
                int theme = (int)Num(Attr(e, "theme"), 0);
                // A theme number past the twelve built-in colours gives black.
                rgb = theme < themeColors.Length ? themeColors[theme] : 0;
                double tint = Num(Attr(e, "tint"), 0);
                if (tint != 0)
                {
                    // A negative tint scales each channel toward 0, and a positive tint moves it
                    // toward 255. Channel 128 with tint 0.5 gives 128 + 127 × 0.5 = 191.5,
                    // truncated to 191; with tint -0.25 it gives 96.
                    int[] c = { (rgb >> 16) & 0xff, (rgb >> 8) & 0xff, rgb & 0xff };
                    for (int i = 0; i < 3; i++)
                        c[i] = (int)(tint < 0 ? c[i] * (1 + tint) : c[i] + (255 - c[i]) * tint);
                    rgb = (c[0] << 16) | (c[1] << 8) | c[2];
                }
            }
            else
            {
                return def;
            }
            return Tools.GetColorRGB(rgb);
        }

        /// <summary>
        /// COLORREF の色のパレット番号 (無ければパレットに加える)
        /// </summary>
        private int PaletteIndex(int colorRef)
        {
            // Tools.GetColorRGB turns the COLORREF back into 0xRRGGBB. Alpha is forced to 255, as
            // in the constructor, so equal colours compare equal.
            Color color = Color.FromArgb(255, Color.FromArgb(Tools.GetColorRGB(colorRef)));
            int idx = palette.IndexOf(color);
            // New colours are only appended, so earlier indices never move and each colour is
            // stored once.
            if (idx < 0)
            {
                palette.Add(color);
                idx = palette.Count - 1;
            }
            return idx;
        }

        /// <summary>
        /// A name's position in this array is the fill number stored in CellAttrInfo.fls: none is 0
        /// and solid is 1. An unknown name becomes 0.
        /// </summary>
        private static readonly string[] patternNames = {
            "none", "solid", "mediumGray", "darkGray", "lightGray", "darkHorizontal", "darkVertical", "darkDown", "darkUp",
            "darkGrid", "darkTrellis", "lightHorizontal", "lightVertical", "lightDown", "lightUp", "lightGrid", "lightTrellis",
            "gray125", "gray0625",
        };

        private static readonly string[] borderNames = {
            "none", "thin", "medium", "dashed", "dotted", "thick", "double", "hair", "mediumDashed", "dashDot",
            "mediumDashDot", "dashDotDot", "mediumDashDotDot", "slantDashDot",
        };

        private void ReadBorder(XElement border, string side, out short style, out int color)
        {
            XElement e = border == null ? null : border.Element(ns + side);
            // A missing side, border element or style attribute falls back to "none". An unknown
            // name gives -1, which Math.Max turns into 0.
            int i = Array.IndexOf(borderNames, Attr(e, "style") ?? "none");
            // 罫線の種類は BorderStyle の上位バイトの番号 (0: なし)
            style = (short)Math.Max(0, i);
            // The border colour defaults to black.
            color = ColorRef(e == null ? null : e.Element(ns + "color"), 0x000000);
        }

        private void ReadBook(ZipArchive zip)
        {
            // Shared strings, fonts and styles must be built before any sheet is read, because
            // ReadSheet indexes into them.
            XDocument book = Load(zip, "xl/workbook.xml");
            XDocument bookRels = Load(zip, "xl/_rels/workbook.xml.rels");
            // ToDictionary throws on a duplicate Id, and SetViewData's catch turns that into 0
            // sheets.
            Dictionary<string, string> targets = bookRels.Root.Elements(nsPkg + "Relationship")
                .ToDictionary(r => Attr(r, "Id"), r => Attr(r, "Target"));

            // 共有文字列
            List<string> shared = new List<string>();
            XDocument sst = Load(zip, "xl/sharedStrings.xml");
            if (sst != null)
            {
                foreach (XElement si in sst.Root.Elements(ns + "si"))
                    shared.Add(InlineText(si));
            }

            // 書式
            XDocument styles = Load(zip, "xl/styles.xml");
            XElement st = styles.Root;
            Dictionary<int, string> numFmts = new Dictionary<int, string>();
            foreach (XElement f in st.Elements(ns + "numFmts").Elements(ns + "numFmt"))
                numFmts[(int)Num(Attr(f, "numFmtId"), 0)] = Attr(f, "formatCode");
            List<FontInfo> fonts = new List<FontInfo>();
            foreach (XElement f in st.Elements(ns + "fonts").Elements(ns + "font"))
            {
                FontInfo fi = new FontInfo();
                fi.fontName = Attr(f.Element(ns + "name"), "val") ?? "ＭＳ Ｐゴシック";
                fi.fontPoint = Num(Attr(f.Element(ns + "sz"), "val"), 11);
                fi.fontColor = ColorRef(f.Element(ns + "color"), 0x000000);
                // Bits are bold 1, italic 2 and strike 4, so a font with <b/> and <i/> gives 3.
                fi.fontStyle = (Flag(f.Element(ns + "b")) ? 1 : 0) | (Flag(f.Element(ns + "i")) ? 2 : 0) | (Flag(f.Element(ns + "strike")) ? 4 : 0);
                XElement u = f.Element(ns + "u");
                // Only val="double" maps to Double. Any other value, or no val at all, maps to
                // Single.
                fi.fontULine = u == null ? 0 : (Attr(u, "val") == "double" ? (int)FontULine.Double : (int)FontULine.Single);
                fonts.Add(fi);
            }
            // Guarantees that fonts[0] exists for the default-font fields and as a target for the
            // fontId clamp.
            if (fonts.Count == 0) fonts.Add(new FontInfo { fontName = "ＭＳ Ｐゴシック", fontPoint = 11 });
            List<XElement> fills = st.Elements(ns + "fills").Elements(ns + "fill").ToList();
            List<XElement> borders = st.Elements(ns + "borders").Elements(ns + "border").ToList();
            List<CellAttrInfo> attrs = new List<CellAttrInfo>();
            List<string> formats = new List<string>();
            List<int> formatNos = new List<int>();
            foreach (XElement xf in st.Elements(ns + "cellXfs").Elements(ns + "xf"))
            {
                CellAttrInfo a = new CellAttrInfo();
                // An out-of-range fontId is clamped to the last font.
                a.ifnt = (short)Math.Min(Num(Attr(xf, "fontId"), 0), fonts.Count - 1);
                int numFmtId = (int)Num(Attr(xf, "numFmtId"), 0);
                a.ifmt = (short)numFmtId;
                // formats and formatNos run parallel to attrs, with one entry per cellXfs index.
                // Built-in ids get the text "General" but keep their id for Format.FormatString.
                string code;
                formats.Add(numFmts.TryGetValue(numFmtId, out code) ? code : "General");
                formatNos.Add(numFmtId);
                XElement al = xf.Element(ns + "alignment");
                // Array.IndexOf matches a missing attribute to the null at position 0, so a
                // missing attribute means 0. An unknown value gives -1 and is reset to 0 on the
                // next line.
                a.alc = (short)Array.IndexOf(new[] { null, "left", "center", "right", "fill", "justify", "centerContinuous", "distributed" }, Attr(al, "horizontal"));
                if (a.alc < 0) a.alc = 0;
                string v = Attr(al, "vertical");
                // top gives 0, center 1, justify 3 and distributed 4. bottom, a missing attribute
                // and anything else give 2.
                a.alcV = (short)(v == "top" ? 0 : v == "center" ? 1 : v == "justify" ? 3 : v == "distributed" ? 4 : 2);
                a.fWrap = (short)(Attr(al, "wrapText") == "1" ? 1 : 0);
                a.fShrinkToFit = (short)(Attr(al, "shrinkToFit") == "1" ? 1 : 0);
                a.cIndent = (short)Num(Attr(al, "indent"), 0);
                a.trot = (short)Num(Attr(al, "textRotation"), 0);
                // Every style is marked locked; the protection element is not read.
                a.fLocked = 1;
                // ElementAtOrDefault returns null for an out-of-range fillId, which then reads as
                // no pattern with a black fore colour and a white back colour.
                XElement fill = fills.ElementAtOrDefault((int)Num(Attr(xf, "fillId"), 0));
                XElement pf = fill == null ? null : fill.Element(ns + "patternFill");
                a.fls = (short)Math.Max(0, Array.IndexOf(patternNames, Attr(pf, "patternType") ?? "none"));
                a.icvFore = ColorRef(pf == null ? null : pf.Element(ns + "fgColor"), 0x000000);
                a.icvBack = ColorRef(pf == null ? null : pf.Element(ns + "bgColor"), 0xFFFFFF);
                // 塗りつぶし (solid) の色は背景色として扱う
                if (a.fls == 1) a.icvBack = a.icvFore;
                // An out-of-range borderId likewise yields no border on any side.
                XElement border = borders.ElementAtOrDefault((int)Num(Attr(xf, "borderId"), 0));
                ReadBorder(border, "top", out a.dgTop, out a.icvTop);
                ReadBorder(border, "bottom", out a.dgBottom, out a.icvBottom);
                ReadBorder(border, "left", out a.dgLeft, out a.icvLeft);
                ReadBorder(border, "right", out a.dgRight, out a.icvRight);
                attrs.Add(a);
            }
            // Without cellXfs, one default style is added so that style index 0 stays valid for
            // every cell.
            if (attrs.Count == 0)
            {
                attrs.Add(new CellAttrInfo { alcV = 2, icvBack = 0xFFFFFF });
                formats.Add("General");
                formatNos.Add(0);
            }

            // 印刷範囲
            Dictionary<int, string> printAreas = new Dictionary<int, string>();
            // Only print areas tied to a sheet by localSheetId are kept, keyed by the sheet's
            // position in <sheets>.
            foreach (XElement dn in book.Root.Elements(ns + "definedNames").Elements(ns + "definedName"))
            {
                if (Attr(dn, "name") == "_xlnm.Print_Area" && Attr(dn, "localSheetId") != null)
                    printAreas[(int)Num(Attr(dn, "localSheetId"), 0)] = dn.Value;
            }

            // Counts sheets in <sheets> order so the position matches localSheetId.
            int sheetIndex = 0;
            foreach (XElement sheet in book.Root.Elements(ns + "sheets").Elements(ns + "sheet"))
            {
                // A missing r:id or relationship throws KeyNotFoundException, which SetViewData
                // catches. Targets are relative to xl/ unless they start with '/'.
                string target = targets[Attr(sheet, "{" + nsR.NamespaceName + "}id")];
                string path = target.StartsWith("/") ? target.Substring(1) : "xl/" + target;
                ViewData vd = new ViewData();
                vd.sheetName = Attr(sheet, "name");
                // Each sheet gets its own arrays over the same parsed styles and fonts, and font 0
                // supplies the default font.
                vd.attrInfo = attrs.ToArray();
                vd.fontInfo = fonts.ToArray();
                vd.defFontName = fonts[0].fontName;
                vd.defFontPoint = fonts[0].fontPoint;
                vd.defFontStyle = fonts[0].fontStyle;
                vd.defFontULine = fonts[0].fontULine;
                string printArea;
                printAreas.TryGetValue(sheetIndex, out printArea);
                ReadSheet(Load(zip, path), vd, shared, formats, formatNos, printArea);
                viewData.Add(vd);
                sheetIndex++;
            }
        }

        /// <summary>
        /// Concatenates every t element, so rich-text runs lose their separate formatting.
        /// </summary>
        private static string InlineText(XElement si)
        {
            // ふりがな (rPh) は含めない
            return string.Concat(si.Descendants(ns + "t").Where(t => t.Parent.Name != ns + "rPh").Select(t => t.Value));
        }

        /// <summary>
        /// Letters are read as bijective base 26, and both parts become 0-based. "AB12" gives
        /// column 1×26+2 = 28 and row 12, so the result is (27, 11). Lowercase letters also work,
        /// and a reference with no digits makes int.Parse throw.
        /// </summary>
        private static Point CellPos(string r)
        {
            int col = 0, i = 0;
            while (i < r.Length && char.IsLetter(r[i]))
                col = col * 26 + (char.ToUpperInvariant(r[i++]) - 'A' + 1);
            int row = int.Parse(r.Substring(i), CultureInfo.InvariantCulture);
            return new Point(col - 1, row - 1);
        }

        private void ReadSheet(XDocument doc, ViewData vd, List<string> shared, List<string> formats, List<int> formatNos, string printArea)
        {
            XElement ws = doc.Root;
            XElement fmtPr = ws.Element(ns + "sheetFormatPr");
            // 列幅は文字数 (標準フォントの数字の幅 7 ピクセル) 、行の高さはポイント
            double defColWidth = Num(Attr(fmtPr, "defaultColWidth"), Num(Attr(fmtPr, "baseColWidth"), 8) + 0.71);
            // When used, 13.5 points becomes 13.5 × 96 / 72 = 18 pixels.
            double defRowHeight = Num(Attr(fmtPr, "defaultRowHeight"), 13.5);

            Dictionary<int, int> rowHeights = new Dictionary<int, int>();
            List<CellData> cells = new List<CellData>();
            int maxCol = 0, maxRow = 0;
            foreach (XElement row in ws.Elements(ns + "sheetData").Elements(ns + "row"))
            {
                // A row without an r attribute falls to index 0.
                int r = (int)Num(Attr(row, "r"), 1) - 1;
                // Hidden rows get height 0. An explicit ht is converted from points to pixels, so
                // 15 gives 20.
                if (Attr(row, "hidden") == "1") rowHeights[r] = 0;
                else if (Attr(row, "ht") != null) rowHeights[r] = (int)Math.Round(Num(Attr(row, "ht"), defRowHeight) * 96 / 72);
                foreach (XElement c in row.Elements(ns + "c"))
                {
                    // Each c element needs an r attribute, because CellPos throws on null.
                    Point p = CellPos(Attr(c, "r"));
                    int s = (int)Num(Attr(c, "s"), 0);
                    // An unknown style index falls back to 0.
                    if (s >= vd.attrInfo.Length) s = 0;
                    string t = Attr(c, "t");
                    XElement v = c.Element(ns + "v");
                    XElement f = c.Element(ns + "f");
                    CellData cd = new CellData();
                    // These Rectangles hold (first column, first row, last column, last row).
                    // Width and Height are end coordinates, not sizes; merges, the print area and
                    // pages use the same form.
                    cd.start = new Rectangle(p.X, p.Y, p.X, p.Y);
                    cd.end = cd.start;
                    cd.fmt = formats[s];
                    cd.formula = f == null ? null : f.Value;
                    string text = null;
                    // type is 1 for text, 2 for a number, 3 for a boolean, 4 for an error and 5
                    // for a date or time. A cell with neither t nor v keeps the default type.
                    if (t == "s" && v != null)
                    {
                        cd.type = 1;
                        int idx = (int)Num(v.Value, 0);
                        // An out-of-range shared string index gives an empty string.
                        text = idx < shared.Count ? shared[idx] : "";
                    }
                    else if (t == "inlineStr")
                    {
                        cd.type = 1;
                        text = c.Element(ns + "is") == null ? "" : InlineText(c.Element(ns + "is"));
                    }
                    else if (t == "str")
                    {
                        cd.type = 1;
                        text = v == null ? "" : v.Value;
                    }
                    else if (t == "b")
                    {
                        cd.type = 3;
                        text = v != null && v.Value == "1" ? "TRUE" : "FALSE";
                    }
                    else if (t == "e")
                    {
                        cd.type = 4;
                        text = v == null ? "" : v.Value;
                    }
                    else if (v != null)
                    {
                        double d = Num(v.Value, 0);
                        cd.sign = Math.Sign(d);
                        int color = 0;
                        bool isDateTime = false;
                        // The raw value goes in with a leading \x01, and a leading \x01 or \x02 is
                        // removed from the result. FormatString also reports through isDateTime
                        // whether the format produced a date or time.
                        text = Format.FormatString("\x01" + v.Value, d, formats[s], formatNos[s], ref color, ref isDateTime, DoubleMode);
                        if (text.Length > 0 && (text[0] == '\x01' || text[0] == '\x02')) text = text.Substring(1);
                        cd.type = isDateTime ? 5 : 2;
                    }
                    TextInfo[] texts = null;
                    if (!string.IsNullOrEmpty(text))
                    {
                        FontInfo fi = vd.fontInfo[vd.attrInfo[s].ifnt];
                        // Each cell gets one run using its style's font, with run type 0 for text
                        // cells and 1 otherwise. fontColor becomes a palette index, which may add
                        // a palette entry.
                        texts = new TextInfo[] { new TextInfo {
                            type = cd.type == 1 ? 0 : 1, fontName = fi.fontName, fontPoint = fi.fontPoint,
                            fontColor = PaletteIndex(fi.fontColor), fontStyle = fi.fontStyle, fontULine = fi.fontULine, text = text } };
                    }
                    else if (s == 0)
                    {
                        continue;
                    }
                    // Records are written before merges are handled, so the records of cells
                    // dropped below stay unused in the stream.
                    cd.pos = WriteCell(s, texts);
                    cells.Add(cd);
                    // Only kept cells widen the used range.
                    maxCol = Math.Max(maxCol, p.X);
                    maxRow = Math.Max(maxRow, p.Y);
                }
            }

            // 結合セル
            List<Rectangle> merges = new List<Rectangle>();
            foreach (XElement mc in ws.Elements(ns + "mergeCells").Elements(ns + "mergeCell"))
            {
                // A single-cell ref with no ':' makes the start and end the same cell.
                string[] refs = Attr(mc, "ref").Split(':');
                Point s = CellPos(refs[0]), e = CellPos(refs[refs.Length - 1]);
                Rectangle m = new Rectangle(s.X, s.Y, e.X, e.Y);
                merges.Add(m);
                maxCol = Math.Max(maxCol, e.X);
                maxRow = Math.Max(maxRow, e.Y);
            }
            vd.mergeRectArray = merges.ToArray();
            foreach (CellData cd in cells)
            {
                foreach (Rectangle m in merges)
                {
                    // The test is inclusive because Width and Height are end coordinates. Only the
                    // first containing merge counts.
                    if (m.X <= cd.start.X && cd.start.X <= m.Width && m.Y <= cd.start.Y && cd.start.Y <= m.Height)
                    {
                        // 結合範囲は左上のセルで描き、ほかのセルは描かない
                        if (m.X == cd.start.X && m.Y == cd.start.Y) cd.start = cd.end = m;
                        else cd.start.X = -1;
                        break;
                    }
                }
            }
            // Removes the covered cells marked above.
            cells.RemoveAll(cd => cd.start.X < 0);
            vd.cellData = cells;

            // 印刷範囲 (無い場合は値のある範囲)
            Rectangle area = new Rectangle(0, 0, maxCol, maxRow);
            // Without a print area, the page area runs from A1 to the last used or merged cell.
            if (!string.IsNullOrEmpty(printArea))
            {
                // Only the first comma-separated range is used, and the sheet prefix and $ signs
                // are dropped. "Sheet1!$A$1:$D$20" gives (0,0)-(3,19).
                string[] refs = printArea.Split(',')[0].Split('!').Last().Replace("$", "").Split(':');
                Point s = CellPos(refs[0]), e = CellPos(refs[refs.Length - 1]);
                area = new Rectangle(s.X, s.Y, e.X, e.Y);
                // The print area can reach past the used cells, so the size arrays grow to cover
                // it.
                maxCol = Math.Max(maxCol, e.X);
                maxRow = Math.Max(maxRow, e.Y);
            }

            // 列幅・行の高さ
            vd.cellWidth = new int[maxCol + 1];
            // Default columns are characters × 7 + 5 pixels, so 8.71 gives 66. Explicit widths
            // below use × 7 without the + 5, so width 10 gives 70.
            for (int i = 0; i <= maxCol; i++) vd.cellWidth[i] = (int)Math.Round(defColWidth * 7 + 5);
            foreach (XElement col in ws.Elements(ns + "cols").Elements(ns + "col"))
            {
                int min = (int)Num(Attr(col, "min"), 1) - 1, max = (int)Num(Attr(col, "max"), 1) - 1;
                int width = Attr(col, "hidden") == "1" ? 0 : (int)Math.Round(Num(Attr(col, "width"), defColWidth) * 7);
                // Ranges beyond maxCol are cut off, and hidden columns get width 0.
                for (int i = min; i <= Math.Min(max, maxCol); i++) vd.cellWidth[i] = width;
            }
            vd.cellHeight = new int[maxRow + 1];
            for (int i = 0; i <= maxRow; i++)
            {
                int h;
                // Rows without their own height get the default, which is 18 pixels for 13.5
                // points.
                vd.cellHeight[i] = rowHeights.TryGetValue(i, out h) ? h : (int)Math.Round(defRowHeight * 96 / 72);
            }

            // 用紙
            XElement ps = ws.Element(ns + "pageSetup");
            // paperSize defaults to 9. Any code not tested here is treated as A4 for both the name
            // and the size.
            int paper = (int)Num(Attr(ps, "paperSize"), 9);
            vd.paperName = paper == 8 ? "A3" : paper == 11 ? "A5" : paper == 12 ? "B4" : paper == 13 ? "B5" : paper == 1 ? "Letter" : "A4";
            double pw = paper == 8 ? 842 : paper == 11 ? 420 : paper == 12 ? 729 : paper == 13 ? 516 : paper == 1 ? 612 : 595;
            double ph = paper == 8 ? 1191 : paper == 11 ? 595 : paper == 12 ? 1032 : paper == 13 ? 729 : paper == 1 ? 792 : 842;
            // Anything other than "landscape" counts as portrait, and landscape swaps width and
            // height.
            vd.orientation = Attr(ps, "orientation") == "landscape" ? (int)PageOrientation.Landscape : (int)PageOrientation.Portrait;
            vd.paperWidth = (float)(vd.orientation == (int)PageOrientation.Landscape ? ph : pw);
            vd.paperHeight = (float)(vd.orientation == (int)PageOrientation.Landscape ? pw : ph);
            vd.scale = (int)Num(Attr(ps, "scale"), 100);
            XElement pm = ws.Element(ns + "pageMargins");
            if (pm != null)
            {
                // Margins are inches × 72, in the order left, top, right, bottom, so 0.75 gives
                // 54. Without pageMargins, vd.margin keeps whatever ViewData starts with.
                vd.margin = new double[] { Num(Attr(pm, "left"), 0.75) * 72, Num(Attr(pm, "top"), 0.75) * 72,
                    Num(Attr(pm, "right"), 0.75) * 72, Num(Attr(pm, "bottom"), 0.75) * 72 };
            }
            XElement hf = ws.Element(ns + "headerFooter");
            if (hf != null)
            {
                // The string cast gives null when the element is absent.
                vd.headerString = (string)hf.Element(ns + "oddHeader");
                vd.footerString = (string)hf.Element(ns + "oddFooter");
            }

            // 改ページ
            List<int> rowBreaks = ws.Elements(ns + "rowBreaks").Elements(ns + "brk").Select(b => (int)Num(Attr(b, "id"), 0)).ToList();
            List<int> colBreaks = ws.Elements(ns + "colBreaks").Elements(ns + "brk").Select(b => (int)Num(Attr(b, "id"), 0)).ToList();
            vd.pageRect = MakePages(vd, area, rowBreaks, colBreaks).ToArray();
            vd.pageRectCount = vd.pageRect.Length;
        }

        /// <summary>
        /// 印刷範囲を用紙の大きさと改ページで区切ります (上から下、左から右の順)。
        /// </summary>
        private static List<Rectangle> MakePages(ViewData vd, Rectangle area, List<int> rowBreaks, List<int> colBreaks)
        {
            // Printable size in pixels at 100 %: the page size in points minus the margins, times
            // 96/72, divided by the scale so that smaller scales fit more cells. A4 portrait with
            // 54-point margins gives (595 − 108) × 96 / 72 ≈ 649 pixels wide, or about 1299 at 50
            // %.
            double scale = vd.scale / 100.0;
            double width = (vd.paperWidth - vd.margin[0] - vd.margin[2]) * 96 / 72 / scale;
            double height = (vd.paperHeight - vd.margin[1] - vd.margin[3]) * 96 / 72 / scale;
            List<int[]> cols = Split(vd.cellWidth, area.X, area.Width, width, colBreaks);
            List<int[]> rows = Split(vd.cellHeight, area.Y, area.Height, height, rowBreaks);
            List<Rectangle> pages = new List<Rectangle>();
            // Columns are the outer loop, so the array lists every page of one column strip from
            // top to bottom before moving to the next strip on the right.
            foreach (int[] c in cols)
                foreach (int[] r in rows)
                    pages.Add(new Rectangle(c[0], r[0], c[1], r[1]));
            return pages;
        }

        /// <summary>
        /// Greedy split of the inclusive range start..end: a segment closes before i when i is a
        /// break or when adding sizes[i] would pass limit. Sizes 66, 66, 66 with limit 150 give
        /// [0,1] and [2,2]. A single item larger than limit still gets its own segment, because a
        /// split needs i &gt; s.
        /// </summary>
        private static List<int[]> Split(int[] sizes, int start, int end, double limit, List<int> breaks)
        {
            List<int[]> ret = new List<int[]>();
            int s = start;
            double sum = 0;
            for (int i = start; i <= end; i++)
            {
                // 改ページ (brk の id の次の行・列から新しいページ) または用紙からはみ出す場合
                if (i > s && (breaks.Contains(i) || sum + sizes[i] > limit))
                {
                    ret.Add(new[] { s, i - 1 });
                    s = i;
                    sum = 0;
                }
                sum += sizes[i];
            }
            // The last segment is always added, so each direction has at least one page.
            ret.Add(new[] { s, end });
            return ret;
        }

        #endregion

        /// <summary>
        /// 読み込みを終えます。セルのレコードは Dispose まで読めます。
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
            // BinaryReader.Close also closes the shared stream, so no record can be read after
            // this; disposing the stream a second time has no further effect.
            reader.Close();
            stream.Dispose();
        }
    }
}
