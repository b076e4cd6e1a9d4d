/*
 * Reads an element into a node tree. Its attributes are kept in order. The Application, Company
 * and AppVersion children become typed string nodes held in fields, and any other child element is
 * kept as a generic node. Each typed child is also registered in the inherited child list. Writing
 * is inherited, so it emits all children in the order they were read.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_app : XlsxBase
    {
        internal CT_COMMON_has_string_only application;
        internal CT_COMMON_has_string_only company;
        internal CT_COMMON_has_string_only appVersion;

        public CT_app()
        {
        }

        /// <summary>
        /// Reads the element at the reader's current position during construction and leaves the
        /// reader on that element's end tag.
        /// </summary>
        public CT_app(
            XmlReader reader,
            XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }


        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);

            if (reader.HasAttributes)
            {
                int count =reader.AttributeCount;
                for (int i =0 ; i < count ; ++i)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement==true)
            {
                return true;
            }

            for (;;)
            {
                if (reader.Read()==false)
                {
                    break;
                }

                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.NodeType == XmlNodeType.Element)
                {
                         // Each known child is parsed into its field and also wrapped in the child
                         // list. If a name repeats, the field is replaced, but the earlier wrapper
                         // stays in the list, so both copies are written.
                         if (string.Compare(reader.Name, "Application")==0)      this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_string_only>(ref application, reader);
                    else if (string.Compare(reader.Name, "Company")==0)          this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_string_only>(ref company, reader);
                    else if (string.Compare(reader.Name, "AppVersion")==0)       this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_string_only>(ref appVersion, reader);
                    else
                    {
                        AppendDefaultNodeList(reader, null, -1, false);
                    }
                }
            }

            return true;
        }
	}
}
