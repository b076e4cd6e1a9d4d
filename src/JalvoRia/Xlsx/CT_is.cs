/*
 * Parses an inline string element. Every attribute is kept through LearnAttribute. A phoneticPr
 * child becomes a CT_phoneticPr field, and any other child element is kept through
 * AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
	///<summary>
	///s:CT_Rst
	///</summary>
	internal class CT_is : XlsxBase
    {
		#region === Element ===
        internal CT_phoneticPr phoneticPr;

        protected override void Dispose(bool disposing)
        {
            // The reference is cleared only on the first explicit dispose, and base disposal
            // always runs afterwards.
            if (!disposed && disposing)
            {
                phoneticPr = null;
            }
            base.Dispose(disposing);
        }
		#endregion

		public CT_is() { }

		public CT_is(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent);
			GetElementData(reader);
		}

		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);

			if (reader.HasAttributes)
			{
				int count = reader.AttributeCount;
				for (int i = 0; i < count; i++)
				{
					reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null);
				}
				reader.MoveToElement();
			}

			if (reader.IsEmptyElement)
				return true;

			// Text nodes directly inside this element are not stored, because only Element nodes
			// are acted on.
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
					break;

				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.Name)
					{
                    case "phoneticPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.phoneticPr, reader); break;
					default: AppendDefaultNodeList(reader); break;
					}
				}
			}
			return true;
		}

    }
}
