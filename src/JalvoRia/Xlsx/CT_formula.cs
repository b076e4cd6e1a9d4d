/*
 * Reads a formula element. Its text goes to nodeValue, and its formula child, named xm:f or f,
 * goes to xm_f through the value-keeping form of the child macro. Attributes go to LearnAttribute
 * and other children to the default node list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_formula : XlsxBase
	{
		internal CT_xm_f xm_f;
		public CT_formula()
		{
		
		}

		public CT_formula(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}


		internal override bool GetElementData(System.Xml.XmlReader reader)
		{
			SetOriginalNodeName(reader);
			if (reader.HasAttributes)
			{
				int attrCount = reader.AttributeCount;
				for (int i = 0; i < attrCount; ++i)
				{
		
					reader.MoveToAttribute(i);
					LearnAttribute(reader.Name, reader.Value);
				}
				reader.MoveToElement();
			}

			if (reader.IsEmptyElement) return true;
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				// Unlike the style readers, plain Whitespace also sets nodeValue here, and the
				// last text node read wins.
				if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace || reader.NodeType == XmlNodeType.SignificantWhitespace)
				{
					nodeValue = reader.Value;
				}
				else if (reader.NodeType == XmlNodeType.Element)
				{
					var str = reader.Name;
					switch (str)
					{
						case "xm:f": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE(ref xm_f, reader); break;
						case "f": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE(ref xm_f, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
