/*
 * Reads a sheet's manual page-break list from XML and keeps each brk element as a CT_brk child,
 * held in ascending order of internalId. GetElementData stores the count and manualBreakCount
 * attributes in fields and builds a child for each brk element. Unknown attributes go through
 * LearnAttribute and unknown elements through AppendDefaultNodeList. SetBreak adds or removes
 * breaks with BinarySearch, SortedAddChild and RemoveChild, all of which depend on the ordering
 * from ChildCompare, and it marks the node modified. When the node is modified, SetElementData
 * rewrites both count attributes from the current number of children.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_colBreaks : XlsxBase
    {
        /// <summary>
        /// When true, a new break position may go up to 1048575 and its max attribute is 16383.
        /// When false, these two limits are swapped.
        /// </summary>
        internal bool rowBreakMode;

        #region === Attribute ===
        internal XlsxBaseAttr count;            // unsignedInt 
        internal XlsxBaseAttr manualBreakCount; // unsignedInt
        #endregion

        public CT_colBreaks()
        {
            Init();
        }

        public CT_colBreaks(XmlReader reader, XlsxBase parent)
        {
            Init();
            SetParent(parent);
            GetElementData(reader);
        }

		/// <summary>
		/// Both constructors call this first, so bit 1 of baseExtendFlags is set before any parsing
		/// happens.
		/// </summary>
		private void Init() { baseExtendFlags |= 1; }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);

            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
						// The field needs this. because the local count declared above hides it.
						case "count": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.count, reader); continue;
						case "manualBreakCount": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref manualBreakCount, reader); continue;
                        default: break;
                    }
                    // Only the default case reaches this line, because each known attribute ends
                    // with continue.
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                // Moves the reader back from the last attribute to the element, so IsEmptyElement
                // and Read act on the element itself.
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
                return true;

            while (reader.Read())
            {
                // The first EndElement seen here is taken as this element's closing tag.
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
						case "brk": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_brk>(reader); break;
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }

        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            if (modify)
            {
                if (count == null)
                    count = new XlsxBaseAttr();
                // For example, three brk children make count "3", and manualBreakCount is then set
                // to the same "3".
                count.value = GetMainChildCount().ToString();
                if (manualBreakCount == null)
                    manualBreakCount = new XlsxBaseAttr();
                manualBreakCount.value = count.value;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 on success and also when nothing needs to change. It returns 32 when pos is
        /// out of range, 35 when the break to delete is not found, and 38 when 1024 breaks are
        /// already held.
        /// </summary>
        internal int SetBreak(int pos, bool deleteThisData)
        {
            int count = GetMainChildCount();

            if (deleteThisData)
            {
                if (pos < 0)
                    return 32;
                // A pos of 0 with deleteThisData removes every break at once.
                if (pos == 0)
                {
                    for (int p = 0; p < count; ++p)
                        mainNodeList[p] = null;
                    mainNodeList.Clear();
                    SetModify();
                    return 0;
                }

                // A probe carrying only internalId is enough, because ChildCompare looks at
                // nothing else.
                var compare_data = new CT_brk();
                compare_data.internalId = pos;
                int index = BinarySearch(compare_data, SearchMode.FindOnly, null);
                if (index < 0)
                    return 35;

                RemoveChild(index);

                return 0;
            }

            // This check runs before the duplicate check, so with 1024 breaks present even an
            // existing position returns 38.
            if (count >= 1024)
                return 38;
            if (pos < 1)
                return 0;
            // For example, with rowBreakMode false, pos 16384 exceeds 16383 and returns 32.
            int max_pos = rowBreakMode ? 1048575 : 16383;
            if (pos > max_pos)
                return 32;

            {
                var compare_data = new CT_brk();
                compare_data.internalId = pos;
                int index = BinarySearch(compare_data, SearchMode.FindOnly, null);
                // If the position already exists, the call returns 0 and leaves the list
                // unchanged.
                if (index >= 0)
                    return 0;
            }

            var add_data = new CT_brk();
            add_data.id = new XlsxBaseAttr();
            add_data.max = new XlsxBaseAttr();
            add_data.man = new XlsxBaseAttr();

            add_data.SetParent(this, "brk");
            add_data.internalId = pos;
            add_data.id.value = add_data.internalId.ToString();
            add_data.man.value = "1";
            add_data.max.value = (rowBreakMode ? 16383 : 1048575).ToString();
            add_data.LearnAttribute("id", null, add_data.id);
            add_data.LearnAttribute("max", null, add_data.max);
            add_data.LearnAttribute("man", null, add_data.man);
            // The insert keeps the ascending order that BinarySearch needs for later lookups.
            SortedAddChild(add_data);
            SetModify();

            return 0;
        }

        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {
            CT_brk red1 = (CT_brk)item1;
            CT_brk red2 = (CT_brk)item2;
            // Orders breaks ascending by position. For example, 5 against 9 gives -4, so 5 sorts
            // first.
            return red1.internalId - red2.internalId;
        }
    }
}
