/*
 * Reads a filterColumn element, keeping its colId attribute in colId and its filters child in
 * filters. Other attributes are learned and other children go to the default node list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_filterColumn : XlsxBase
	{
		internal XlsxBaseAttr colId;
		internal CT_filters filters;
		public CT_filterColumn()
		{

		}

		public CT_filterColumn(XmlReader reader, XlsxBase parent)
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
					// Only the attribute named colId is kept in a field; all others go to
					// LearnAttribute.
					switch (reader.Name)
					{
						case "colId": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref colId, reader); break;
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
						// Read through the single-node form of the child macro into one field.
						case "filters": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref filters, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
