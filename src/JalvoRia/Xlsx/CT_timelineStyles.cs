/*
 * Reads an x15 timelineStyles element generically. Every attribute except the x15 namespace
 * declaration is learned, text sets nodeValue, and every child element goes to the default node
 * list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_timelineStyles : XlsxBase
	{
		public CT_timelineStyles()
		{

		}

		public CT_timelineStyles(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		protected override void Dispose(bool disposing)
		{
			// Nothing of its own is released; the empty check leaves all the work to the base
			// Dispose.
			if (disposed == false)
			{
			}
			base.Dispose(disposing);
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
					// This declaration is the only attribute not passed to LearnAttribute.
					if(reader.Name == "xmlns:x15") continue;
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
				if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.SignificantWhitespace )
				{
					nodeValue = reader.Value;
				}
				else if (reader.NodeType == XmlNodeType.Element)
				{
					var str = reader.Name;

					AppendDefaultNodeList(reader, null, -1, false);
				}
			}
			return true;
		}
	}
}
