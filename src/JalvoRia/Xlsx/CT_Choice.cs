/*
 * Reads an mc:Choice element into named members: a controls group, a single control and a two-cell
 * anchor, each parsed by its own class. Attributes are kept through LearnAttribute, and any other
 * child element is appended to the default node list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_Choice : CT_AlternateContent
	{
		internal CT_control control;
		internal CT_controls controls;
		internal CT_twoCellAnchor twoCellAnchor;
		internal CT_twoCellAnchor oneCellAnchor;
		public CT_Choice()
		{

		}

		public CT_Choice(System.Xml.XmlReader reader, XlsxBase parent)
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
						// The control names are matched without a prefix, so a prefixed form of
						// them takes the default branch.
						case "controls": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref controls, reader); break;
						case "control": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref control, reader); break;
						case "xdr:twoCellAnchor":this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref twoCellAnchor, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
