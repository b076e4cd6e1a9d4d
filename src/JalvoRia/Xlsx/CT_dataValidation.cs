/*
 * Reads a data-validation element from an XmlReader into fields of an XlsxBase node. Ten named
 * attributes, among them the sqref range and the prompt and error texts, go through
 * GET_ELEMNTDATA_MACRO_ATTRIBUTES, and any others go to LearnAttribute. The child scan fills
 * formula1, formula2 and xm_sqref as single nodes and accepts both plain and prefixed element
 * names. It also stores text content in nodeValue. The reader must be positioned on the element's
 * start tag, and the scan stops at the first end tag it reads.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_dataValidation : XlsxBase
    {
        internal XlsxBaseAttr type;
        internal XlsxBaseAttr _operator;
        internal XlsxBaseAttr allowBlank;
        internal XlsxBaseAttr showInputMessage;
        internal XlsxBaseAttr showErrorMessage;
        internal XlsxBaseAttr errorTitle;
        internal XlsxBaseAttr error;
        internal XlsxBaseAttr promptTitle;
        internal XlsxBaseAttr prompt;
        /// <summary>
        /// The sqref attribute, kept apart from the xm_sqref child element below.
        /// </summary>
        internal XlsxBaseAttr sqref;
        /// <summary>
        /// Filled from either a formula1 or an x14:formula1 child.
        /// </summary>
        internal CT_formula formula1;
        internal CT_formula formula2;
        /// <summary>
        /// Filled from either an xm:sqref or an xm_sqref child.
        /// </summary>
        internal CT_xm_sqref xm_sqref;

        public CT_dataValidation()
        {
        }

        public CT_dataValidation(XmlReader reader, XlsxBase parent)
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
                    case "type": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.type, reader); break;
                    // The XML operator attribute is stored in _operator because operator is a C#
                    // keyword.
                    case "operator": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this._operator, reader); break;
                    case "allowBlank": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.allowBlank, reader); break;
                    case "showInputMessage": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.showInputMessage, reader); break;
                    case "showErrorMessage": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.showErrorMessage, reader); break;
                    case "errorTitle": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.errorTitle, reader); break;
                    case "error": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.error, reader); break;
                    case "promptTitle": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.promptTitle, reader); break;
                    case "prompt": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.prompt, reader); break;
                    case "sqref": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.sqref, reader); break;
                    default: LearnAttribute(reader.Name, reader.Value); break;
                    }
                }
                // Moves back to the element node before IsEmptyElement is tested, since that
                // property is only true on the element itself.
                reader.MoveToElement();
            }

            // A self-closing element has no children or end tag, so the method returns before the
            // scan loop.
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

                // Text and whitespace nodes both overwrite nodeValue. Only the last such node read
                // at this level is kept, and a whitespace node can replace earlier text.
                if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace || reader.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    nodeValue = reader.Value;
                    continue;
                }

                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                    case "formula1": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.formula1, reader); break;
                    case "formula2": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.formula2, reader); break;
                    // reader.Name is the qualified name, so only the literal x14 prefix is matched
                    // here. It shares the formula1 field, and any other prefix falls through to
                    // the default branch.
                    case "x14:formula1": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.formula1, reader); break;

                    case "xm:sqref": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.xm_sqref, reader); break;
                    // Both spellings write the same xm_sqref field.
                    case "xm_sqref": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.xm_sqref, reader); break;
                    default: AppendDefaultNodeList(reader); break;
                    }
                    continue;
                }

            }

            // Every path through this method returns true.
            return true;
        }
    }
}
