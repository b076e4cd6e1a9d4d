/*
 * Builds the starting XML text for each part of a new workbook package. Every template starts with
 * the same UTF-8 declaration. Methods that take an xlsxVersion pick the Strict namespaces for the
 * three S versions. Shared strings, calc chain and drawing instead have separate _S properties.
 * The workbook starts with an empty sheet list, styles holds one font, border and cell format plus
 * two fills, and the theme lays out its colour scheme in the form that DirectImportTheme reads
 * back.
 */
using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// 新規ブックの XML パーツの初期内容。S の付く版（Strict）は purl.oclc.org の名前空間を使う。
    /// </summary>
    internal static class XlsxInitial
    {
        /// <summary>
        /// The default font name, used both for the single font in styles and for the Jpan script
        /// font of the theme's major and minor fonts.
        /// </summary>
        internal const string DEFAULTFONTNAME = "ＭＳ Ｐゴシック";

        private const string XmlHead = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n";

        /// <summary>
        /// Only ver2013S, ver2016S and ver2019S are Strict; every other version gets the
        /// transitional namespaces.
        /// </summary>
        private static bool IsStrict(xlsxVersion version)
        {
            return version == xlsxVersion.ver2013S || version == xlsxVersion.ver2016S || version == xlsxVersion.ver2019S;
        }

        /// <summary>
        /// Main, Rel and DrawingMain each return the Strict namespace when strict is true and the
        /// transitional one otherwise. Calls made with the same flag therefore take their
        /// namespaces from one family.
        /// </summary>
        private static string Main(bool strict)
        {
            return strict ? "http://purl.oclc.org/ooxml/spreadsheetml/main" : "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        }

        private static string Rel(bool strict)
        {
            return strict ? "http://purl.oclc.org/ooxml/officeDocument/relationships" : "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        }

        private static string DrawingMain(bool strict)
        {
            return strict ? "http://purl.oclc.org/ooxml/drawingml/main" : "http://schemas.openxmlformats.org/drawingml/2006/main";
        }

        internal static string worksheet(xlsxVersion version)
        {
            bool s = IsStrict(version);
            // Builds a minimal worksheet: dimension A1, one sheet view tied to workbook view 0,
            // empty sheetData, and page margins.
            return XmlHead + "<worksheet xmlns=\"" + Main(s) + "\" xmlns:r=\"" + Rel(s) + "\">"
                + "<dimension ref=\"A1\"/><sheetViews><sheetView workbookViewId=\"0\"/></sheetViews>"
                + "<sheetFormatPr defaultRowHeight=\"13.5\"/><sheetData/>"
                + "<pageMargins left=\"0.7\" right=\"0.7\" top=\"0.75\" bottom=\"0.75\" header=\"0.3\" footer=\"0.3\"/>"
                + "</worksheet>";
        }

        internal static string workbook(xlsxVersion version)
        {
            bool s = IsStrict(version);
            // Only Strict workbooks carry conformance strict. The sheets element starts empty, and
            // calcPr sets calcId 0.
            return XmlHead + "<workbook xmlns=\"" + Main(s) + "\" xmlns:r=\"" + Rel(s) + "\"" + (s ? " conformance=\"strict\"" : "") + ">"
                + "<bookViews><workbookView/></bookViews><sheets/><calcPr calcId=\"0\"/></workbook>";
        }

        internal static string styles(xlsxVersion version)
        {
            bool s = IsStrict(version);
            // Each count attribute matches its number of children. cellXfs entry 0 points at
            // cellStyleXfs entry 0, both use font 0, fill 0 and border 0, and the cell style 標準
            // with builtinId 0 refers to xfId 0.
            return XmlHead + "<styleSheet xmlns=\"" + Main(s) + "\">"
                + "<fonts count=\"1\"><font><sz val=\"11\"/><name val=\"" + DEFAULTFONTNAME + "\"/><family val=\"3\"/><charset val=\"128\"/><scheme val=\"minor\"/></font></fonts>"
                + "<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>"
                + "<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>"
                + "<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"><alignment vertical=\"center\"/></xf></cellStyleXfs>"
                + "<cellXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"><alignment vertical=\"center\"/></xf></cellXfs>"
                + "<cellStyles count=\"1\"><cellStyle name=\"標準\" xfId=\"0\" builtinId=\"0\"/></cellStyles>"
                + "<dxfs count=\"0\"/><tableStyles count=\"0\"/>"
                + "</styleSheet>";
        }

        internal static string theme(xlsxVersion version)
        {
            bool s = IsStrict(version);
            string a = DrawingMain(s);
            // dk1 and lt1 are sysClr elements whose lastClr holds the colour; the others are
            // srgbClr elements with val. DirectImportTheme reads both forms in this order: dk1,
            // lt1, dk2, lt2, six accents, hlink, folHlink.
            string clr = "<a:dk1><a:sysClr val=\"windowText\" lastClr=\"000000\"/></a:dk1><a:lt1><a:sysClr val=\"window\" lastClr=\"FFFFFF\"/></a:lt1>"
                + "<a:dk2><a:srgbClr val=\"44546A\"/></a:dk2><a:lt2><a:srgbClr val=\"E7E6E6\"/></a:lt2>"
                + "<a:accent1><a:srgbClr val=\"4472C4\"/></a:accent1><a:accent2><a:srgbClr val=\"ED7D31\"/></a:accent2>"
                + "<a:accent3><a:srgbClr val=\"A5A5A5\"/></a:accent3><a:accent4><a:srgbClr val=\"FFC000\"/></a:accent4>"
                + "<a:accent5><a:srgbClr val=\"5B9BD5\"/></a:accent5><a:accent6><a:srgbClr val=\"70AD47\"/></a:accent6>"
                + "<a:hlink><a:srgbClr val=\"0563C1\"/></a:hlink><a:folHlink><a:srgbClr val=\"954F72\"/></a:folHlink>";
            // Sets Latin, east-Asian and complex-script slots, with empty typefaces for the last
            // two, plus a Jpan script entry. The same text is used for both the major and minor
            // fonts.
            string font = "<a:latin typeface=\"Calibri\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/><a:font script=\"Jpan\" typeface=\"" + DEFAULTFONTNAME + "\"/>";
            // Both the fill and the line style use the scheme colour phClr instead of a fixed
            // colour.
            string fill = "<a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill>";
            string line = "<a:ln w=\"9525\"><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln>";
            // Each fmtScheme style list gets three copies of the same entry.
            return XmlHead + "<a:theme xmlns:a=\"" + a + "\" name=\"Office Theme\"><a:themeElements>"
                + "<a:clrScheme name=\"Office\">" + clr + "</a:clrScheme>"
                + "<a:fontScheme name=\"Office\"><a:majorFont>" + font + "</a:majorFont><a:minorFont>" + font + "</a:minorFont></a:fontScheme>"
                + "<a:fmtScheme name=\"Office\"><a:fillStyleLst>" + fill + fill + fill + "</a:fillStyleLst>"
                + "<a:lnStyleLst>" + line + line + line + "</a:lnStyleLst>"
                + "<a:effectStyleLst><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle></a:effectStyleLst>"
                + "<a:bgFillStyleLst>" + fill + fill + fill + "</a:bgFillStyleLst></a:fmtScheme>"
                + "</a:themeElements><a:objectDefaults/><a:extraClrSchemeLst/></a:theme>";
        }

        internal static string app(xlsxVersion version)
        {
            // Extended properties name only the application, and the same text is returned for
            // every version.
            return XmlHead + "<Properties xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties\" "
                + "xmlns:vt=\"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes\"><Application>Microsoft Excel</Application></Properties>";
        }

        internal static string core
        {
            get
            {
                // Core properties declare their namespace prefixes but hold no property values.
                return XmlHead + "<cp:coreProperties xmlns:cp=\"http://schemas.openxmlformats.org/package/2006/metadata/core-properties\" "
                    + "xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:dcterms=\"http://purl.org/dc/terms/\" "
                    + "xmlns:dcmitype=\"http://purl.org/dc/dcmitype/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
            }
        }

        internal static string RootRelationships(xlsxVersion version)
        {
            // Only the officeDocument relationship type differs for Strict. The extended and core
            // property relationships keep their package types in both forms.
            string officeDocument = IsStrict(version) ? "http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument"
                : "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
            // rId1 points at the workbook, rId2 at core properties and rId3 at app properties.
            return XmlHead + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                + "<Relationship Id=\"rId3\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties\" Target=\"docProps/app.xml\"/>"
                + "<Relationship Id=\"rId2\" Type=\"http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties\" Target=\"docProps/core.xml\"/>"
                + "<Relationship Id=\"rId1\" Type=\"" + officeDocument + "\" Target=\"xl/workbook.xml\"/>"
                + "</Relationships>";
        }

        /// <summary>空の [Content_Types].xml（読み込み時に既定の内容が入る）</summary>
        internal static string Content_Types
        {
            get { return XmlHead + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"/>"; }
        }

        /// <summary>空のリレーションシップ</summary>
        internal static string Relationships
        {
            get { return XmlHead + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"/>"; }
        }

        internal static string sharedString
        {
            // Shared strings start with both counts at zero; sharedString_S is the same part in
            // the Strict namespace.
            get { return XmlHead + "<sst xmlns=\"" + Main(false) + "\" count=\"0\" uniqueCount=\"0\"/>"; }
        }

        internal static string sharedString_S
        {
            get { return XmlHead + "<sst xmlns=\"" + Main(true) + "\" count=\"0\" uniqueCount=\"0\"/>"; }
        }

        internal static string calcChain
        {
            // Builds an empty calculation chain; calcChain_S is the Strict-namespace form.
            get { return XmlHead + "<calcChain xmlns=\"" + Main(false) + "\"/>"; }
        }

        internal static string calcChain_S
        {
            get { return XmlHead + "<calcChain xmlns=\"" + Main(true) + "\"/>"; }
        }

        internal static string drawing
        {
            get
            {
                // Builds an empty drawing part declaring the spreadsheet drawing and DrawingML
                // main prefixes; drawing_S uses the Strict namespaces for both.
                return XmlHead + "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" "
                    + "xmlns:a=\"" + DrawingMain(false) + "\"/>";
            }
        }

        internal static string drawing_S
        {
            get
            {
                return XmlHead + "<xdr:wsDr xmlns:xdr=\"http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing\" "
                    + "xmlns:a=\"" + DrawingMain(true) + "\"/>";
            }
        }
    }
}
