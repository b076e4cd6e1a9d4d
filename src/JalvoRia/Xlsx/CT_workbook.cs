/*
 * Reads the workbook element. The name and conformance attributes are bound to fields. The sheets,
 * bookViews, calcPr, definedNames, workbookPr and fileVersion children are each read into their
 * own typed field, and anything else is kept through AppendDefaultNodeList. On writing,
 * SetElementData lets definedNames finalise its formulas before the default writer runs.
 */
using System.Xml;

namespace JalvoRia.Xlsx

{
    internal class CT_workbook : XlsxBase
    {
        internal XlsxBaseAttr name;
        internal XlsxBaseAttr conformance;
        internal CT_bookViews bookViews;
        internal CT_calcPr calcPr;
        internal CT_definedNames definedNames;
        internal CT_fileVersion fileVersion;
        internal CT_sheets sheets;
        internal CT_workbookPr workbookPr;
        /// <summary>
        /// Not filled in by GetElementData; Dispose releases it together with the child nodes.
        /// </summary>
        internal CT_Relationships workbookRelationships;
        /// <summary>
        /// Book-wide data that CT_definedNames reaches through its parent and passes to every
        /// formula parse. It is not assigned in this class, and Dispose does not release it.
        /// </summary>
        internal XlsxBookData xlsxBookData;

        public CT_workbook()
            : base()
        {
        }

        public CT_workbook(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            // Drops only the references to child nodes; name, conformance and xlsxBookData are
            // left as they are.
            if (!disposed && disposing)
            {
                bookViews = null;
                calcPr = null;
                definedNames = null;
                workbookPr = null;
                fileVersion = null;
                sheets = null;
                workbookRelationships = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int n = reader.AttributeCount;
                for (int i = 0; i < n; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case "name":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader);
                            break;
                        case "conformance":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref conformance, reader);
                            break;
                        default:
                            LearnAttribute(reader.Name, reader.Value, null, false);
                            break;
                    }
                }
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Each known child name fills one field through
                        // GET_ELEMNTDATA_MACRO_CHILD_NODE. A field stays null when its child is
                        // absent, which is why definedNames is checked before writing.
                        switch (reader.Name)
                        {
                            case "sheets":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sheets>(ref sheets, reader);
                                break;
                            case "bookViews":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_bookViews>(ref bookViews, reader);
                                break;
                            case "calcPr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_calcPr>(ref calcPr, reader);
                                break;
                            case "definedNames":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_definedNames>(ref definedNames, reader);
                                break;
                            case "workbookPr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_workbookPr>(ref workbookPr, reader);
                                break;
                            case "fileVersion":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_fileVersion>(ref fileVersion, reader);
                                break;
                            default:
                                AppendDefaultNodeList(reader, null);
                                break;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Order matters: the defined names are pruned and their formulas flushed first, so
        /// removals and "#REF!" truncations are already done when SetDefaultElementData writes the
        /// workbook. A workbook without definedNames skips that step. Only the result of
        /// SetDefaultElementData is returned.
        /// </summary>
        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            if (definedNames != null)
                definedNames.SetElementData(xml, namespaceURI);
            return SetDefaultElementData(entry, xml, namespaceURI);
        }
    }

}
