/*
 * Reads a conditional-formatting element and its rule children from an XmlReader into a tree of
 * XlsxBase nodes. CT_conditionalFormatting keeps the sqref attribute and hands each cfRule child
 * to GET_ELEMNTDATA_MACRO_CHILD_ARRAY as a CT_cfRule. CT_cfRule keeps five named attributes and
 * hands each formula child on as a CT_formula. Both classes follow the same order: record the node
 * name, walk the attributes, return to the element, and then scan the children until an end tag.
 * Attributes and elements with other names go to LearnAttribute and AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_conditionalFormatting:XlsxBase
    {
        /// <summary>
        /// Assigned only when the element carries an sqref attribute, so it stays null for an
        /// element without one.
        /// </summary>
        internal XlsxBaseAttr sqref;

        public CT_conditionalFormatting()
        {
        }

        /// <summary>
        /// The parent is recorded first, then GetElementData reads the element the reader is
        /// currently on, with its attributes and children.
        /// </summary>
        public CT_conditionalFormatting(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            this.GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);

            // element の属性値を順次読み込む
            if (reader.HasAttributes)
            {
                // The count is read once, and MoveToAttribute moves onto each attribute by index
                // so that reader.Name and reader.Value refer to that attribute.
                int attributeCount = reader.AttributeCount;
                for (int attributeIndex = 0; attributeIndex < attributeCount; attributeIndex++)
                {
                    reader.MoveToAttribute(attributeIndex);

                    switch (reader.Name)
                    {
                    case "sqref": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.sqref, reader); break;
                    default: LearnAttribute(reader.Name, reader.Value);break;
                    }
                }
                // Moves the reader back from the last attribute to the element node.
                // IsEmptyElement is only true on the element itself, so without this step a
                // self-closing element would be scanned as if it had content.
                reader.MoveToElement();
            }

            // A self-closing element such as <conditionalFormatting sqref="A1"/> has no children
            // and no end tag. Reading on would consume nodes that belong to the parent.
            if (reader.IsEmptyElement)
            {
                return true;
            }

            // element 内部を走査
            while (reader.Read())
            {
    			// The first EndElement read at this point ends the scan of this element.
    			if (reader.NodeType == XmlNodeType.EndElement)
                {
    				break;
                }

    			// Nodes that are neither elements nor end tags, such as text, whitespace or
    			// comments, fall through and are skipped.
    			if (reader.NodeType == XmlNodeType.Element )
                {
    				switch (reader.Name)
                    {
    				case "cfRule": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_cfRule>(reader); break;
    				default: AppendDefaultNodeList(reader); break;
    				}
    				continue;
    			}

            }
            // Every path through this method returns true.
            return true;
        }
    }

    internal class CT_cfRule : XlsxBase
    {
        internal XlsxBaseAttr type;
        internal XlsxBaseAttr dxfId;
        internal XlsxBaseAttr priority;
        internal XlsxBaseAttr stopIfTrue;
        /// <summary>
        /// The name has a leading underscore because operator is a C# keyword. It holds the XML
        /// operator attribute.
        /// </summary>
        internal XlsxBaseAttr _operator;

        public CT_cfRule()
        {
        }

        public CT_cfRule(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            this.GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);

            // element の属性値を順次読み込む
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int attributeIndex = 0; attributeIndex < attributeCount; attributeIndex++)
                {
                    reader.MoveToAttribute(attributeIndex);

                    switch (reader.Name)
                    {
                    case "type": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.type, reader); break;
                    case "dxfId": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.dxfId, reader); break;
                    case "priority": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.priority, reader); break;
                    case "stopIfTrue": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.stopIfTrue, reader); break;
                    case "operator": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this._operator, reader); break;
                    default: LearnAttribute(reader.Name, reader.Value); break;
                    }
                }
                // Returns to the element node so that the IsEmptyElement check below tests the
                // element rather than its last attribute.
                reader.MoveToElement();
            }


            if (reader.IsEmptyElement)
            {
                return true;
            }

            // element 内部を走査
            while (reader.Read())
            {
    			if (reader.NodeType == XmlNodeType.EndElement)
                {
    				break;
                }

    			if (reader.NodeType == XmlNodeType.Element )
                {
    				switch (reader.Name)
                    {
    				// Called once for each formula element met, each time for the CT_formula type.
    				case "formula": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_formula>(reader); break;
    				default: AppendDefaultNodeList(reader); break;
    				}
    				continue;
    			}

            }
            // As in the parent reader, every path returns true.
            return true;
        }
    }
}
