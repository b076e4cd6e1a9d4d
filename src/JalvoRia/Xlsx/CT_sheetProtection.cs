/*
 * Reads the sheet protection element. Seventeen named attributes go to typed XlsxBaseAttr fields:
 * password plus the flags for sheet, objects, scenarios, formatting, inserting, deleting, sorting,
 * autoFilter, pivot tables and cell selection. Any other attribute goes to LearnAttribute. Child
 * elements have no typed slots, so each one goes to AppendDefaultNodeList.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_sheetProtection : XlsxBase
    {
        internal XlsxBaseAttr autoFilter;
        internal XlsxBaseAttr deleteColumns;
        internal XlsxBaseAttr deleteRows;
        internal XlsxBaseAttr formatCells;
        internal XlsxBaseAttr formatColumns;
        internal XlsxBaseAttr formatRows;
        internal XlsxBaseAttr insertColumns;
        internal XlsxBaseAttr insertHyperlinks;
        internal XlsxBaseAttr insertRows;
        internal XlsxBaseAttr objects;
        /// <summary>
        /// Stored as read, in the same way as the flags; this class does not interpret the value.
        /// </summary>
        internal XlsxBaseAttr password;
        internal XlsxBaseAttr pivotTables;
        internal XlsxBaseAttr scenarios;
        internal XlsxBaseAttr selectLockedCells;
        internal XlsxBaseAttr selectUnlockedCells;
        internal XlsxBaseAttr sheet;
        internal XlsxBaseAttr sort;

        public CT_sheetProtection()
        {
        }

        /// <summary>
        /// Sets the parent before GetElementData reads attributes and children from the reader's
        /// current element.
        /// </summary>
        public CT_sheetProtection(XmlReader reader, XlsxBase parent)
        {
            base.SetParent(parent, null);
            this.GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            base.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    string name = reader.Name;
                    // Matching is exact and case-sensitive on the qualified name, so a prefixed or
                    // differently cased name falls through to LearnAttribute.
                    switch (name)
                    {
                        case "autoFilter":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.autoFilter, reader);
                            // continue moves on to the next attribute without reaching
                            // LearnAttribute below.
                            continue;

                        case "deleteColumns":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.deleteColumns, reader);
                            continue;

                        case "deleteRows":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.deleteRows, reader);
                            continue;

                        case "formatCells":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.formatCells, reader);
                            continue;

                        case "formatColumns":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.formatColumns, reader);
                            continue;

                        case "formatRows":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.formatRows, reader);
                            continue;

                        case "insertColumns":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.insertColumns, reader);
                            continue;

                        case "insertHyperlinks":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.insertHyperlinks, reader);
                            continue;

                        case "insertRows":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.insertRows, reader);
                            continue;

                        case "objects":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.objects, reader);
                            continue;

                        case "password":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.password, reader);
                            continue;

                        case "pivotTables":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.pivotTables, reader);
                            continue;

                        case "scenarios":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.scenarios, reader);
                            continue;

                        case "selectLockedCells":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.selectLockedCells, reader);
                            continue;

                        case "selectUnlockedCells":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.selectUnlockedCells, reader);
                            continue;

                        case "sheet":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.sheet, reader);
                            continue;

                        case "sort":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.sort, reader);
                            continue;
                    }
                    // Only names with no case above reach this line.
                    base.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Puts the reader back on the element, so the empty-element check below tests the
                // element and not the last attribute.
                reader.MoveToElement();
            }
            // A self-closing element has no end tag to read up to.
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // Stops at the first EndElement, so each child passed on has to be consumed through
            // its own end tag; text nodes are skipped.
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Every child element, whatever its name, goes through the generic path.
                base.AppendDefaultNodeList(reader, null, -1, false);
            }
            return true;
        }
    }
}
