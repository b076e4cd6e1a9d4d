/*
 * Reads a controls element: its mc:AlternateContent child is parsed into a CT_AlternateContent,
 * and any other child goes to the default node list. Attributes are kept through LearnAttribute.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_controls : CT_Choice
	{
		internal CT_AlternateContent alternateContent;
		public CT_controls()
		{

		}

		public CT_controls(System.Xml.XmlReader reader, XlsxBase parent)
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

			// A self-closing controls element leaves alternateContent unset.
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
						// The prefixed and unprefixed names share one field, so either spelling
						// ends up in alternateContent.
						case "mc:AlternateContent": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref alternateContent, reader); break;
						case "AlternateContent": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref alternateContent, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
