/*
 * Reads one workbook view element. Each of the fourteen recognised attributes, from window
 * position and size to tab and scroll-bar settings, is bound to its own field by
 * GET_ELEMNTDATA_MACRO_ATTRIBUTES. Any other attribute is kept through LearnAttribute so it is not
 * lost. The element's content and children are not read.
 */
using System.Xml;

namespace JalvoRia.Xlsx

{
    internal class CT_workbookView : XlsxBase
    {
        /// <summary>
        /// Each field stays null when its attribute is missing from the element, so code that reads
        /// these fields has to allow for null.
        /// </summary>
        internal XlsxBaseAttr activeTab;
        internal XlsxBaseAttr autoFilterDateGrouping;
        internal XlsxBaseAttr firstSheet;
        internal XlsxBaseAttr minimized;
        internal XlsxBaseAttr showHorizontalScroll;
        internal XlsxBaseAttr showSheetTabs;
        internal XlsxBaseAttr showVerticalScroll;
        internal XlsxBaseAttr tabRatio;
        internal XlsxBaseAttr visibility;
        internal XlsxBaseAttr windowHeight;
        internal XlsxBaseAttr different;
        internal XlsxBaseAttr windowWidth;
        internal XlsxBaseAttr xWindow;
        internal XlsxBaseAttr yWindow;

        public CT_workbookView()
            : base()
        {
        }
        public CT_workbookView(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        /// Attributes are matched by exact, case-sensitive name, so one spelled differently, such
        /// as xwindow, falls to the default branch and is stored through LearnAttribute instead of
        /// a field. The order of the cases does not matter, because each attribute is handled by
        /// its own name wherever it stands in the element.
        /// </summary>
        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                // Attributes are visited by index from 0 to AttributeCount - 1. XmlReader rejects
                // a repeated attribute name, so each field is set at most once.
                int n = reader.AttributeCount;
                for (int i = 0; i < n; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case "xWindow":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref xWindow, reader);
                            break;
                        case "yWindow":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref yWindow, reader);
                            break;
                        case "windowWidth":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref windowWidth, reader);
                            break;
                        case "windowHeight":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref windowHeight, reader);
                            break;
                        case "activeTab":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref activeTab, reader);
                            break;
                        case "autoFilterDateGrouping":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref autoFilterDateGrouping, reader);
                            break;
                        case "firstSheet":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref firstSheet, reader);
                            break;
                        case "minimized":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref minimized, reader);
                            break;
                        case "showHorizontalScroll":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showHorizontalScroll, reader);
                            break;
                        case "showSheetTabs":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showSheetTabs, reader);
                            break;
                        case "showVerticalScroll":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showVerticalScroll, reader);
                            break;
                        case "tabRatio":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref tabRatio, reader);
                            break;
                        case "visibility":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref visibility, reader);
                            break;
                        case "different":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref different, reader);
                            break;
                        default:
                            LearnAttribute(reader.Name, reader.Value, null, false);
                            break;
                    }
                }
                // Puts the reader back on the element node, so the caller's next Read continues
                // after this element's start tag.
                reader.MoveToElement();
            }
            return true;
        }
    }

}
