/*
 * Reads one sheet extension element from an XmlReader into an XlsxBase node. Sparkline groups,
 * data validations and a compat extension go into typed fields, and every other child goes to the
 * base class's generic handling. The reading constructor links the parent before parsing, and
 * attributes are consumed before any child is read. Dispose only drops the three child references,
 * then defers to the base.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_SHEET_ext : XlsxBase
    {
        internal CT_sparklineGroups sparklineGroups;
        internal CT_dataValidations dataValidations;
        /// <summary>
        /// Holds the child read from either compatExt or a14:compatExt.
        /// </summary>
        internal CT_compatExt conpatExt;

        public CT_SHEET_ext()
        {
        }

        /// <summary>
        /// The parent is set before GetElementData runs, so the node is already attached while its
        /// attributes and children are read; the reader has to be on the element's start tag.
        /// </summary>
        public CT_SHEET_ext(XmlReader reader, XlsxBase parent)
        {
            base.SetParent(parent, null);
            this.GetElementData(reader);
        }

        /// <summary>
        /// References are cleared only on the first explicit dispose; the base call runs either
        /// way, so the base's own cleanup is never skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.sparklineGroups = null;
                this.dataValidations = null;
                this.conpatExt = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            base.SetOriginalNodeName(reader);
            // This element has no typed attributes, so every attribute is handed to LearnAttribute
            // as read.
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    base.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Moves the reader back from the last attribute to the element node, so that
                // IsEmptyElement and the following Read act on the element itself.
                reader.MoveToElement();
            }
            // A self-closing element has no end tag, so reading on would consume content that
            // belongs to the parent.
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // The loop ends at the first EndElement it sees, so each child handler has to leave
            // the reader on its own child's end tag, or on an empty child.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                if (reader.NodeType != XmlNodeType.Element)
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Text:
                        case XmlNodeType.Whitespace:
                        case XmlNodeType.SignificantWhitespace:
                            // Each text or whitespace node overwrites nodeValue, so the last one
                            // before the end tag wins; for example, whitespace after the final
                            // child replaces earlier text.
                            base.nodeValue = reader.Value;
                            break;
                    }
                    continue;
                }
                string name = reader.Name;
                switch (name)
                {
                    // Matching uses the qualified name, prefix included: x14:sparklineGroups and
                    // sparklineGroups fill the same field, but the same element under any other
                    // prefix falls to the default branch.
                    case "x14:sparklineGroups":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sparklineGroups>(ref this.sparklineGroups, reader);
                        break;

                    case "sparklineGroups":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sparklineGroups>(ref this.sparklineGroups, reader);
                        break;

                    case "x14:dataValidations":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_dataValidations>(ref this.dataValidations, reader);
                        break;

                    case "dataValidations":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_dataValidations>(ref this.dataValidations, reader);
                        break;

                    case "a14:compatExt":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_compatExt>(ref this.conpatExt, reader);
                        break;

                    case "compatExt":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_compatExt>(ref this.conpatExt, reader);
                        break;

                    // Any element without a case goes to AppendDefaultNodeList instead of a typed
                    // field.
                    default:
                        base.AppendDefaultNodeList(reader, null, -1, false);
                        break;
                }
            }
            return true;
        }
    }
}
