/*
 * Rewrites cell references inside a chart part's c:f formula elements as raw XML text, and reads
 * theme colours into the book data. DirectChangeChart loads the part's text from its temporary
 * file or from its in-memory bytes. It passes each decoded formula body through a rewrite
 * callback, usually a FormulaCtrl parse, change and FlashString round trip. The new text is stored
 * back as in-memory UTF-8 bytes only when some formula actually changed. DirectImportTheme walks
 * an XmlReader through the clrScheme element and stores each parsed colour in themeSchemeColorVal,
 * copying the four base colours to their background and text aliases.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Rewrites the references in the formulas (&lt;c:f&gt;) of a chart part directly in its XML
    /// text, for sheet copies, sheet renames and row/column inserts and deletes.
    /// </summary>
    internal class DirectChangeChart
    {
        /// <summary>
        /// Group 1 is the opening tag with any attributes, group 2 the escaped formula body, and
        /// group 3 the closing tag. The lazy body stops at the first closing c:f tag, and
        /// Singleline lets a formula span line breaks.
        /// </summary>
        private static readonly Regex formulaTag = new Regex("(<c:f(?:\\s[^>]*)?>)(.*?)(</c:f>)", RegexOptions.Singleline);

        private static string GetText(XmlsEntry entry)
        {
            // A part spilled to a temporary file is read from that file first. Otherwise the
            // in-memory bytes are used, and only the first fileDataSize of them count.
            if (entry.xlsxXml.temporaryFile != null)
                return File.ReadAllText(entry.xlsxXml.temporaryFile.GetFileName(), Encoding.UTF8);
            // A part with no content gives null, which ChangeFormulas treats as nothing to change.
            if (entry.fileData == null)
                return null;
            return Encoding.UTF8.GetString(entry.fileData, 0, (int)entry.fileDataSize);
        }

        private static void SetText(XmlsEntry entry, string text)
        {
            if (entry.xlsxXml.temporaryFile != null)
            {
                // The temporary file is disposed and dropped so that a later GetText reads the new
                // bytes, not the stale file.
                entry.xlsxXml.temporaryFile.Dispose();
                entry.xlsxXml.temporaryFile = null;
            }
            // The text is encoded as UTF-8 without a byte-order mark, and fileDataSize is kept
            // equal to the array length.
            entry.fileData = new UTF8Encoding(false).GetBytes(text);
            entry.fileDataSize = (uint)entry.fileData.Length;
        }

        // Each formula is decoded, changed by change and encoded again; returns whether any changed.
        private static bool ChangeFormulas(XmlsEntry entry, Func<string, string> change)
        {
            string text = GetText(entry);
            if (text == null)
                return false;
            bool changed = false;
            // Every formula element is visited. The callback receives the body with XML entities
            // decoded, so the formula parser sees plain characters.
            string result = formulaTag.Replace(text, m =>
            {
                string formula = WebUtility.HtmlDecode(m.Groups[2].Value);
                string newFormula = change(formula);
                // An unchanged formula returns the original match, so its escaping is kept byte
                // for byte.
                if (newFormula == formula)
                    return m.Value;
                changed = true;
                // The new formula is escaped for XML again and placed between the original opening
                // and closing tags, which keeps any attributes.
                return m.Groups[1].Value + System.Security.SecurityElement.Escape(newFormula) + m.Groups[3].Value;
            });
            // Nothing is written back when no formula changed, so an untouched part keeps its
            // temporary file.
            if (changed)
                SetText(entry, result);
            return changed;
        }

        /// <summary>
        /// References to the sheet sourceSheetId are pointed at destinationSheetId (sheet copy).
        /// </summary>
        internal bool ChangeSheetName(XmlsEntry entry, XlsxBookData xlsxBookData, int sourceSheetId, int destinationSheetId)
        {
            // No sheet data is passed, so unqualified references are left alone. Only qualified
            // references naming sourceSheetId are retargeted, and FlashString writes the current
            // name of the destination sheet.
            return ChangeFormulas(entry, formula =>
            {
                FormulaCtrl ctrl = new FormulaCtrl();
                ctrl.AnalysString(formula, null, xlsxBookData);
                ctrl.ChangeSheetId(sourceSheetId, destinationSheetId);
                // A formula without a matching reference is returned as it was, which lets
                // ChangeFormulas keep its original text.
                if (!ctrl.isModify)
                    return formula;
                string s = formula;
                ctrl.FlashString(ref s);
                return s;
            });
        }

        /// <summary>
        /// The sheet oldSheetName was renamed to newSheetName (both as written in formulas).
        /// </summary>
        internal bool ChangeSheetName(XmlsEntry entry, XlsxBookData xlsxBookData, string newSheetName, string oldSheetName)
        {
            // With either name empty there is nothing to match or write, so no change is reported.
            if (string.IsNullOrEmpty(oldSheetName) || string.IsNullOrEmpty(newSheetName))
                return false;
            // This is a plain text replacement of the name followed by '!'. A quoted name in a
            // formula has a quote before the '!', so it matches only when oldSheetName includes
            // the quotes.
            return ChangeFormulas(entry, formula => formula.Replace(oldSheetName + "!", newSheetName + "!"));
        }

        /// <summary>
        /// Shifts the references to the sheet sheetId for a row or column insert or delete.
        /// </summary>
        internal bool ChangeCtrlAddress(XmlsEntry entry, XlsxBookData xlsxBookData, int sheetId, int baseX, int baseY,
            int deleteXCount, int deleteYCount, int moveXCount, int moveYCount, bool absoluteChange)
        {
            return ChangeFormulas(entry, formula =>
            {
                FormulaCtrl ctrl = new FormulaCtrl();
                ctrl.AnalysString(formula, null, xlsxBookData);
                // absoluteChange chooses between shifting every coordinate of references to
                // sheetId and shifting only the relative parts of all references. Unqualified
                // references resolve to sheet -1 here, because no sheet data is given.
                ctrl.ChangeCtrlAddress(sheetId, baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount, absoluteChange, false);
                if (!ctrl.isModify)
                    return formula;
                string s = formula;
                ctrl.FlashString(ref s);
                return s;
            });
        }
    }

    /// <summary>
    /// Reads the colour scheme of the theme part into XlsxBookData.themeSchemeColorVal
    /// (0xRRGGBB by ST_SchemeColorVal index; bg1/tx1/bg2/tx2 follow lt1/dk1/lt2/dk2).
    /// </summary>
    internal class DirectImportTheme
    {
        /// <summary>
        /// The loop starts at the reader's current node (do-while), so a reader already positioned
        /// on clrScheme is handled. The method returns false only when there is no reader or no
        /// colour array.
        /// </summary>
        internal bool ImportTheme(System.Xml.XmlReader reader, XlsxBookData xlsxBookData)
        {
            if (reader == null || xlsxBookData.themeSchemeColorVal == null)
                return false;
            // current holds the last element name seen inside the scheme, such as dk1 or accent1,
            // and names the slot that the next colour element fills.
            string current = null;
            bool inScheme = false;
            do
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.LocalName == "clrScheme")
                    {
                        inScheme = true;
                    }
                    else if (inScheme && (reader.LocalName == "srgbClr" || reader.LocalName == "sysClr") && current != null)
                    {
                        // srgbClr carries the colour in val and sysClr carries it in lastClr. For
                        // example, lastClr FFFFFF under lt1 parses to 0xFFFFFF and is stored for
                        // both lt1 and bg1.
                        string val = reader.LocalName == "srgbClr" ? reader.GetAttribute("val") : reader.GetAttribute("lastClr");
                        int color;
                        if (val != null && int.TryParse(val, System.Globalization.NumberStyles.HexNumber, null, out color))
                        {
                            SetColor(xlsxBookData, current, color);
                            if (current == "lt1") SetColor(xlsxBookData, "bg1", color);
                            if (current == "dk1") SetColor(xlsxBookData, "tx1", color);
                            if (current == "lt2") SetColor(xlsxBookData, "bg2", color);
                            if (current == "dk2") SetColor(xlsxBookData, "tx2", color);
                        }
                    }
                    else if (inScheme)
                    {
                        // Any other element inside the scheme becomes the current slot name.
                        // SetColor writes only the indexes that fall inside the array.
                        current = reader.LocalName;
                    }
                }
                else if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.LocalName == "clrScheme")
                {
                    // Reading stops at the end of clrScheme, leaving the reader on that end
                    // element.
                    break;
                }
            } while (reader.Read());
            return true;
        }

        private static void SetColor(XlsxBookData xlsxBookData, string name, int color)
        {
            int index = ST_SchemeColorVal.GetIndex(name);
            // An index that GetIndex returns outside the array is ignored rather than written.
            if (index >= 0 && index < xlsxBookData.themeSchemeColorVal.Length)
                xlsxBookData.themeSchemeColorVal[index] = color;
        }
    }
}
