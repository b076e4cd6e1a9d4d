/*
 * Reads the attributes of a workbook-properties element into one field per recognized attribute
 * name; fields for absent attributes stay null. The reader constructor sets the parent and parses
 * immediately, while the parameterless one creates an empty node. Each recognized name passes its
 * field by ref to GET_ELEMNTDATA_MACRO_ATTRIBUTES. Any other name, including a prefixed form of a
 * known one, is handed to LearnAttribute with its raw value. Only attributes are read, and the
 * reader ends back on the element rather than inside it.
 */
using System.Xml;


//------------------------------------------------------
//
// [2013/4/24] added for xlsx
//
//------------------------------------------------------
namespace JalvoRia.Xlsx
{
    class CT_workbookPr : XlsxBase
    {
        internal XlsxBaseAttr allowRefreshQuery;
        internal XlsxBaseAttr audit;
        internal XlsxBaseAttr backupFile;
        internal XlsxBaseAttr checkCompatibility;
        internal XlsxBaseAttr date1904;
        internal XlsxBaseAttr defaultThemeVersion;
        internal XlsxBaseAttr filterPrivacy;
        internal XlsxBaseAttr hidePivotFieldList;
        internal XlsxBaseAttr promptedSolutions;
        internal XlsxBaseAttr publishItems;
        internal XlsxBaseAttr saveExternalLinkValues;
        internal XlsxBaseAttr showBorderUnselectedTables;
        internal XlsxBaseAttr showInkAnnotation;
        internal XlsxBaseAttr showObjects;
        internal XlsxBaseAttr showPivotChartFilter;
        internal XlsxBaseAttr updateLinks;
        internal XlsxBaseAttr vbName;

        public CT_workbookPr()
        {
        }

        /// <summary>
        /// The reader has to sit on the element's start tag when this runs, because the attribute
        /// count and names are taken from the current node.
        /// </summary>
        public CT_workbookPr(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        ///  入力配列から要素を取り込む
        /// </summary>
        ///<param name="reader">入力記号列のリーダー</param>
        ///<returns>true/false</returns>
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                // The attribute count is read once before the loop, and MoveToAttribute(book)
                // jumps to each index, so every attribute is seen once in document order, whatever
                // its name.
                for (int book = 0; book < attributeCount; book++)
                {
                    reader.MoveToAttribute(book);
                    string smime;
                    // The order of the cases has no effect: a switch on a string picks the case by
                    // exact, case-sensitive match. continue then skips the LearnAttribute line.
                    switch ((smime = reader.Name))
                    {
                        case "defaultThemeVersion":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref defaultThemeVersion, reader);
                            continue;
                        case "allowRefreshQuery":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref allowRefreshQuery, reader);
                            continue;
                        case "audit":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref audit, reader);
                            continue;
                        case "backupFile":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref backupFile, reader);
                            continue;
                        case "checkCompatibility":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref checkCompatibility, reader);
                            continue;
                        case "date1904":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref date1904, reader);
                            continue;
                        case "filterPrivacy":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref filterPrivacy, reader);
                            continue;
                        case "hidePivotFieldList":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hidePivotFieldList, reader);
                            continue;
                        case "promptedSolutions":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref promptedSolutions, reader);
                            continue;
                        case "publishItems":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref publishItems, reader);
                            continue;
                        case "saveExternalLinkValues":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref saveExternalLinkValues, reader);
                            continue;
                        case "showBorderUnselectedTables":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showBorderUnselectedTables, reader);
                            continue;
                        case "showInkAnnotation":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showInkAnnotation, reader);
                            continue;
                        case "showObjects":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showObjects, reader);
                            continue;
                        case "showPivotChartFilter":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showPivotChartFilter, reader);
                            continue;
                        case "updateLinks":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref updateLinks, reader);
                            continue;
                        case "vbName":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref vbName, reader);
                            continue;
                    }
                    // Runs for every attribute name without a case, so attributes this class does
                    // not model are still passed on.
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Read the attribute information.
                reader.MoveToElement();
            }
            // The method has no failing path and returns true even when the element has no
            // attributes.
            return true;
        }
    }
}
