/*
 * Reads a sheet autoFilter element, keeping its ref attribute in reference and its filterColumn
 * child in filterColumn. Other attributes are learned generically and other children go to the
 * default node list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_SHEET_autoFilter : XlsxBase
	{
		internal XlsxBaseAttr reference;
		internal CT_filterColumn filterColumn;
		public CT_SHEET_autoFilter()
		{

		}

		public CT_SHEET_autoFilter(XmlReader reader, XlsxBase parent)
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
					// Only the attribute named exactly "ref" is stored in a field; every other
					// attribute, namespaced or not, goes to LearnAttribute.
					switch (reader.Name)
					{
						case "ref": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader); break;
						default: LearnAttribute(reader.Name, reader.Value); break;
					}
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
						// One field holds the filterColumn child, read by the single-node form of
						// the child macro.
						case "filterColumn": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref filterColumn, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
