/*
 * Reads an mc:Fallback element without naming any of its content. Attributes go through
 * LearnAttribute and every child element goes to the default node list, so the branch is kept only
 * in generic form.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_Fallback : CT_AlternateContent
	{
		public CT_Fallback()
		{

		}

		public CT_Fallback(System.Xml.XmlReader reader, XlsxBase parent)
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
				if (reader.NodeType == XmlNodeType.Element)
				{
					// No element name is matched here, so every child takes this path.
					AppendDefaultNodeList(reader, null, -1, false);
				}
			}
			return true;
		}
	}
}
