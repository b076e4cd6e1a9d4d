/*
 * Reads one ext entry of a style extension list. It parses x14:slicerStyles and x15:timelineStyles
 * children into their own classes and keeps the element's text in nodeValue. Both members start as
 * new empty instances, and Dispose releases them before calling the base class.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_STYLE_ext : XlsxBase
	{
		internal CT_slicerStyles slicerStyles = new CT_slicerStyles();
		internal CT_timelineStyles timelineStyles = new CT_timelineStyles();
		public CT_STYLE_ext()
		{

		}

		public CT_STYLE_ext(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposed == false && disposing)
			{
				// Both members are created along with the object, so they are disposed here
				// without a null check.
				slicerStyles.Dispose();
				slicerStyles = null;
				timelineStyles.Dispose();
				timelineStyles = null;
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
				// Text and significant whitespace set nodeValue, and the last such node wins.
				// Plain Whitespace nodes are ignored.
				if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.SignificantWhitespace )
				{
					nodeValue = reader.Value;
				}
				else if (reader.NodeType == XmlNodeType.Element)
				{
					var str = reader.Name;
					switch (str)
					{
						case "x14:slicerStyles": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref slicerStyles, reader); break;
						case "x15:timelineStyles": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref timelineStyles, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
