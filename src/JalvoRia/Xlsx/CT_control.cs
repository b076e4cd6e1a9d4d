/*
 * Reads a control element and keeps its shapeId attribute. When the parent chain reaches a
 * CT_worksheet, it raises that worksheet's maxShapeId to the shapeId number. Every child element
 * goes to the default node list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_control : CT_Choice
	{
		internal XlsxBaseAttr shapeId;
		public CT_control()
		{

		}

		public CT_control(System.Xml.XmlReader reader, XlsxBase parent)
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
					switch (reader.Name)
					{
						case "shapeId":
							this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref shapeId, reader);
							// int.Parse runs outside the try, so a shapeId that is not an integer
							// throws out of this method.
							int nn = int.Parse(reader.Value);
							try
							{
								// The node six parent steps up must be a CT_worksheet; a null step
								// or another type throws, and the catch drops it. With maxShapeId
								// 1025 and shapeId 1030, maxShapeId becomes 1030.
								if (((CT_worksheet)parent.parent.parent.parent.parent.parent).maxShapeId < nn) ((CT_worksheet)parent.parent.parent.parent.parent.parent).maxShapeId = nn;
							}
							catch{ }
							break;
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
					AppendDefaultNodeList(reader, null, -1, false);
				}
			}
			return true;
		}
	}
}
