/*
 * Holds a workbook's parsed styles part. The constructor records the strict flag and the parent,
 * then GetElementData walks the styleSheet element once. Each recognised child (fonts, fills,
 * borders, number formats, the two xf lists and the rest) goes into its own field, and every other
 * child is kept in the generic node list. Writing is left entirely to the base class's default
 * serializer. CreateNumFmts adds a number-format list to a sheet that lacks one and flags the part
 * modified.
 */
using System;
using System.Xml;


using System.Windows.Forms;

namespace JalvoRia.Xlsx
{
    internal class CT_styleSheet : XlsxBase
    {
        internal CT_borders borders;
        internal CT_cellStyles cellStyles;
        /// <summary>
        /// cellStyleXfs and cellXfs share the CT_cellXfs type, so only the field a list is stored
        /// in tells the two apart.
        /// </summary>
        internal CT_cellXfs cellStyleXfs;
        internal CT_cellXfs cellXfs;
        internal CT_colors colors;
        internal CT_dxfs dxfs;
        internal CT_fills fills;
        internal CT_fonts fonts;
        internal CT_numFmts numFmts;
        internal CT_tableStyles tableStyles;
        internal CT_STYLE_extLst extLst;
        internal bool isStrict;

        public CT_styleSheet()
        {
        }
        /// <summary>
        /// The reader must already sit on the styleSheet start element, because GetElementData
        /// takes the node name and attributes from the current node before reading any children.
        /// </summary>
        public CT_styleSheet(System.Xml.XmlReader reader, XlsxBase parent, bool isStrict)
        {
            this.isStrict = isStrict;
            SetParent(parent, null);

            GetElementData(reader);
        }

        /// <summary>
        /// References to the child nodes are dropped only when disposing is true and the object is
        /// not yet disposed; the base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.borders = null;
                    this.cellStyles = null;
                    this.cellStyleXfs = null;
                    this.cellXfs = null;
                    this.colors = null;
                    this.dxfs = null;
                    this.fills = null;
                    this.fonts = null;
                    this.numFmts = null;
                    this.tableStyles = null;
                    this.extLst = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);

            if (reader.HasAttributes)
            {
                int num = reader.AttributeCount;

                for (int i = 0; i < num; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Moving back to the element after the attribute loop is needed because
                // IsEmptyElement and the next Read must start from the element node, not from the
                // last attribute.
                reader.MoveToElement();
            }
            // A self-closing styleSheet has no EndElement, so without this early return the loop
            // below would read on into whatever follows the element.
            if (reader.IsEmptyElement)
            {
                return true;
            }

            // Each start tag is dispatched by its qualified name, and the loop stops at the first
            // EndElement it meets.
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                { 
                    switch (reader.Name)
                    {
                        case "fonts":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_fonts>(ref this.fonts, reader);
                            break;
                        case "numFmts":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_numFmts>(ref this.numFmts, reader);
                            break;
                        case "fills":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_fills>(ref this.fills, reader);
                            break;
                        case "borders":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_borders>(ref this.borders, reader);
                            break;
                        case "cellStyleXfs":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cellXfs>(ref this.cellStyleXfs, reader);
                            break;
                        case "cellXfs":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cellXfs>(ref this.cellXfs, reader);
                            break;
                        case "cellStyles":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cellStyles>(ref this.cellStyles, reader);
                            break;
                        case "dxfs":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_dxfs>(ref this.dxfs, reader);
                            break;
                        case "colors":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_colors>(ref this.colors, reader);
                            break;
                        case "tableStyles":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_tableStyles>(ref this.tableStyles, reader);
                            break;
                        case "extLst":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_STYLE_extLst>(ref this.extLst, reader);
                            break;
                        // Unrecognised children are still kept, in the generic node list, with the
                        // current child count as their position.
                        default:
                            AppendDefaultNodeList(reader, null, childNodeList.Count, false);
                            break;
                    }
                    continue;
                }
                if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                continue;
            }

            return true;
        }
        /// <summary>
        /// Has no handling of its own; the whole element goes through the base class's default
        /// serializer.
        /// </summary>
        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            return SetDefaultElementData(entry, xml, namespaceURI);
        }

        /// <summary>
        /// Returns null when a number-format list already exists, so a non-null result always means
        /// a new node was made. The new node gets position 0 in the child list because numFmts
        /// comes first inside styleSheet, and the part is flagged modified.
        /// </summary>
        internal CT_numFmts CreateNumFmts()
        {
            if (this.numFmts != null)
            {
                return null;
            }
            CT_numFmts newNumFmts = new CT_numFmts();

            newNumFmts.SetParent(this, "numFmts");

            AppendDefaultNodeList(null, newNumFmts, 0, false);

            SetModify();
            return newNumFmts;
        }
    };
}
