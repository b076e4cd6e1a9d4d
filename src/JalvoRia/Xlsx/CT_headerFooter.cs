/*
 * Reads the header/footer settings element. Four flag attributes go to typed fields, and the six
 * odd, even and first header and footer children go to CT_COMMON_HeaderFooter fields. Everything
 * else goes to the base's generic handling. On the write side, SetElementData only reorders the
 * base child list through SortTable, which ranks the six parts and sorts with
 * CT_headerFooter_compare.
 */
namespace JalvoRia.Xlsx
{
    using System;
    using System.Xml;

    internal class CT_headerFooter : XlsxBase
    {
        internal XlsxBaseAttr alignWithMargins;
        internal XlsxBaseAttr differentFirst;
        internal XlsxBaseAttr differentOddEven;
        internal XlsxBaseAttr scaleWithDoc;
        internal CT_COMMON_HeaderFooter evenFooter;
        internal CT_COMMON_HeaderFooter evenHeader;
        internal CT_COMMON_HeaderFooter firstFooter;
        internal CT_COMMON_HeaderFooter firstHeader;
        internal CT_COMMON_HeaderFooter oddFooter;
        internal CT_COMMON_HeaderFooter oddHeader;

        public CT_headerFooter()
        {
        }

        public CT_headerFooter(XmlReader reader, XlsxBase parent)
        {
            base.SetParent(parent, null);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Clears the six child references; the four attribute fields are left as they are.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.evenFooter = null;
                this.evenHeader = null;
                this.firstFooter = null;
                this.firstHeader = null;
                this.oddFooter = null;
                this.oddHeader = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            base.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    string name = reader.Name;
                    switch (name)
                    {
                        case "alignWithMargins":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.alignWithMargins, reader);
                            // continue moves on to the next attribute and skips the LearnAttribute
                            // call below, so only names without a case reach it.
                            continue;

                        case "differentFirst":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.differentFirst, reader);
                            continue;

                        case "differentOddEven":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.differentOddEven, reader);
                            continue;

                        case "scaleWithDoc":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.scaleWithDoc, reader);
                            continue;
                    }
                    base.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                reader.MoveToElement();
            }
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // Stops at the first EndElement, which relies on each child reader consuming its own
            // end tag; non-element nodes are skipped.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string str3 = reader.Name;
                switch (str3)
                {
                    case "oddHeader":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_HeaderFooter>(ref this.oddHeader, reader);
                        break;

                    case "oddFooter":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_HeaderFooter>(ref this.oddFooter, reader);
                        break;

                    case "evenHeader":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_HeaderFooter>(ref this.evenHeader, reader);
                        break;

                    case "evenFooter":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_HeaderFooter>(ref this.evenFooter, reader);
                        break;

                    case "firstHeader":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_HeaderFooter>(ref this.firstHeader, reader);
                        break;

                    case "firstFooter":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_HeaderFooter>(ref this.firstFooter, reader);
                        break;

                    default:
                        base.AppendDefaultNodeList(reader, null, -1, false);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Ignores xml and namespaceURI and always returns true; its only effect is the reordering
        /// done by SortTable.
        /// </summary>
        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            this.SortTable();
            return true;
        }

        /// <summary>
        /// Gives ranks 1 to 6 to whichever parts were read, then sorts childNodeList over its whole
        /// length by rank. For example, parts read as firstFooter, oddHeader, evenHeader get ranks
        /// 6, 1, 3 and end up ordered oddHeader, evenHeader, firstFooter.
        /// </summary>
        internal void SortTable()
        {
            int count = base.childNodeList.Count;
            // With an empty list there is nothing to rank or sort.
            if (count >= 1)
            {
                if (this.oddHeader != null)
                {
                    this.oddHeader.sortOrder = 1;
                }
                if (this.oddFooter != null)
                {
                    this.oddFooter.sortOrder = 2;
                }
                if (this.evenHeader != null)
                {
                    this.evenHeader.sortOrder = 3;
                }
                if (this.evenFooter != null)
                {
                    this.evenFooter.sortOrder = 4;
                }
                if (this.firstHeader != null)
                {
                    this.firstHeader.sortOrder = 5;
                }
                if (this.firstFooter != null)
                {
                    this.firstFooter.sortOrder = 6;
                }
                // The comparer reads sortOrder through each entry's customClass cast to
                // CT_COMMON_HeaderFooter, so every entry in the list has to carry one. The ranks
                // set above count only where those customClass objects are these fields. List.Sort
                // is not stable, so entries with equal ranks may change places.
                base.childNodeList.Sort(0, count, new CT_headerFooter_compare<XlsxBase>());
            }
        }
    }
}
