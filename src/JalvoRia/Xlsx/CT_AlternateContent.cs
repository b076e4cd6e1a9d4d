/*
 * Parses drawing-anchor and markup-compatibility XML into nodes of the XlsxBase tree. CT_Alt_from
 * reads the four cell-position children of a corner element and turns their text into integers in
 * a private XlsxDrawRect. CT_AlternateContentBase holds a from corner and a to corner, and can add
 * a generic copy of itself to its childNodeList. CT_AlternateContent keeps a parsed mc:Choice
 * child. Each reader takes attributes first, returns to the element, then walks the children, and
 * names it does not know go to the default node list.
 */
using System.Linq;
using System.Xml;

using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Corner of a drawing anchor: the four raw child nodes keep their text, and rc holds the same
    /// values as integers once GetElementData has run.
    /// </summary>
    internal class CT_Alt_from : XlsxBase
    {
        internal CT_COMMON_has_int_only col;
        internal CT_COMMON_has_int_only colOff;
        internal CT_COMMON_has_int_only row;
        internal CT_COMMON_has_int_only rowOff;

        /// <summary>
        /// Filled only at the end of GetElementData, so until then it keeps the values of a new
        /// XlsxDrawRect.
        /// </summary>
        private XlsxDrawRect rc = new XlsxDrawRect();
        public CT_Alt_from()
        {
		
        }

        public CT_Alt_from(System.Xml.XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            // Child references are dropped only on an explicit dispose that has not run yet, and
            // the base Dispose runs in every case.
            if (disposed == false && disposing == true)
            {
                col = null;
                colOff = null;
                row = null;
                rowOff = null;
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
				// Moves the reader from the last attribute back to the element, so that
				// IsEmptyElement and Read below act on the element and not on an attribute.
				reader.MoveToElement();
			}

			// A self-closing element has no EndElement node, so reading on would consume the
			// content that follows it.
			if (reader.IsEmptyElement) return true;
			// The loop stops at the first EndElement it reads. That is this element's end tag as
			// long as each child handler leaves the reader on its own child's end.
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
						case "xdr:col": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE(ref col, reader); break;
						case "xdr:colOff": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE(ref colOff, reader); break;
						case "xdr:row": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE(ref row, reader); break;
						case "xdr:rowOff": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE(ref rowOff, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
            // A corner element that lacks any of the four children leaves that member null, and
            // the matching value is then parsed as 0.
            int.TryParse(col?.nodeValue, out rc.col);
            // Non-numeric text also yields 0, because TryParse writes 0 when it fails. For
            // example, <xdr:colOff>12700</xdr:colOff> gives rc.colOff = 12700.
            int.TryParse(colOff?.nodeValue, out rc.colOff);
            int.TryParse(row?.nodeValue, out rc.row);
            int.TryParse(rowOff?.nodeValue, out rc.rowOff);
			return true;
		}
	}
	internal class CT_AlternateContentBase : XlsxBase
	{
		internal CT_Alt_from from;
		internal CT_Alt_from to;
		public CT_AlternateContentBase()
		{
		
		}

		public CT_AlternateContentBase(System.Xml.XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}
		/// <summary>
		/// Adds a new CT_AlternateContentBase for the element under the reader to childNodeList.
		/// insertPosition picks the slot and insertNext moves it one further, so position 2 with
		/// insertNext becomes 3. Any negative or past-the-end slot appends instead.
		/// </summary>
		internal bool GetDefaultElementData(System.Xml.XmlReader reader, CT_AlternateContentBase customClass, int insertPosition, bool insertNext)
		{
			CT_AlternateContentBase dataMember = new CT_AlternateContentBase(reader, this);
			dataMember.customClass = customClass;
		
			if(insertPosition >= 0 && insertNext == true) ++insertPosition;
			if (insertPosition < 0 || insertPosition >= childNodeList.Count) childNodeList.Add(dataMember);
			else childNodeList.Insert(insertPosition, dataMember);

			// Children are read into the new node only when no customClass is given.
			if (customClass == null) dataMember.GetDefaultChildElementData(reader);

			// With a customClass, the text value below is written to customClass rather than to
			// the node just added.
			if (customClass != null) dataMember = customClass;

			if (reader != null && reader.Value != null) dataMember.nodeValue = reader.Value;
			return true;
		}
		internal bool GetDefaultChildElementData(System.Xml.XmlReader reader)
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

                        // Both anchor element names are read as CT_twoCellAnchor items through the
                        // array form of the child macro.
                        case "xdr:twoCellAnchor": this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_twoCellAnchor>(reader); break;
                        case "xdr:oneCellAnchor": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_twoCellAnchor>(reader); break;
                        // The corner elements are matched with or without the xdr prefix.
                        case "xdr:from":
                        case "from": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref from, reader); break;
                        case "xdr:to":
                        case "to": this.GET_ELEMNTDATA_MACRO_CHILD_NODE(ref to, reader); break;
                        default: AppendDefaultNodeList(reader, null, -1, false); break;
                    }
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Holds the parsed mc:Choice; any other child, mc:Fallback included, goes to the default node
	/// list.
	/// </summary>
	internal class CT_AlternateContent : CT_AlternateContentBase
	{
		internal CT_AlternateContentBase alternateContentBase;
		internal CT_Choice choice;
		public CT_AlternateContent()
		{

		}

		public CT_AlternateContent(System.Xml.XmlReader reader, XlsxBase parent)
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
						case "mc:Choice":GET_ELEMNTDATA_MACRO_CHILD_NODE(ref choice, reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
