/*
 * Reads a style extension list. Each ext child becomes a CT_STYLE_ext through the array form of
 * the child macro, and any other child goes to the default node list. Attributes are kept only
 * through LearnAttribute.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_STYLE_extLst : XlsxBase
	{
		public CT_STYLE_extLst()
		{

		}

		public CT_STYLE_extLst(XmlReader reader, XlsxBase parent)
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
					var str = reader.Name;
					switch (str)
					{
						// Matched without a prefix, so only a child named exactly "ext" is parsed
						// as CT_STYLE_ext.
						case "ext": this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_STYLE_ext>(reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
