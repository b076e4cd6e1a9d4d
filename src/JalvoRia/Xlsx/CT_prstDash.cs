/*
 * Parses a preset-dash node. Its val attribute goes to a field and any other attribute goes to
 * LearnAttribute; children are not read. CT_ln.CreatePrstDash builds the same node in code and
 * sets val directly.
 */
using System.Xml;


namespace JalvoRia.Xlsx
{
    internal class CT_prstDash : XlsxBase
    {
        internal XlsxBaseAttr val;
        public CT_prstDash() {}
        public CT_prstDash(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }
        /// <summary>
        /// Returns true after the attributes only. If the element has content, the reader stays on
        /// its start tag for the caller.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attribute_count = reader.AttributeCount;
                for (int i = 0; i < attribute_count; i++)
                {
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "val":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref val, reader);
                            break;
                        default:
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // The reader ends on the element node, not on the last attribute.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            return true;
        }

    }
}
