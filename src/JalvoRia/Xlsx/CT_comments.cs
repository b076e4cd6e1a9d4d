/*
 * Parses a comments part into a tree. CT_comments keeps a commentList, CT_commentList holds the
 * comment entries, each CT_comment holds text children and a cell reference, and CT_text holds
 * rich-text runs plus a plain t node. Every GetElementData records known attributes, routes known
 * child names to typed helpers, and keeps anything else through AppendDefaultNodeList. After
 * parsing, a comment turns its ref into X and Y values. An address shift, given as base, delete
 * and move counts, passes through ChangeAddress from CT_comments down to each comment. Each
 * comment either rewrites its reference or reports that the list should drop it.
 */
namespace JalvoRia.Xlsx
{
	using System.Xml;

    /// <summary>
    /// Rich text of a comment: r children are collected through the array helper, a t child is kept
    /// in the t field, and any other child is preserved unparsed.
    /// </summary>
    internal class CT_text : XlsxBase
    {
        internal CT_t t;

        public CT_text()
        {
        }

        public CT_text(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        /// Only the t reference is cleared here; everything else is left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.t = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    this.LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }

            // A self-closing element has no children, so the read loop is skipped.
            if (reader.IsEmptyElement)
            {
                return true;
            }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        case "r":
                            this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_r>(reader);
                            break;
                        case "t":
                            this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_t>(ref this.t, reader);
                            break;
                        default:
                            this.AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }
            return true;
        }
    }




    /// <summary>
    /// One comment tied to a single cell. reference holds the raw ref attribute. rx and ry hold the
    /// X and Y values that SetRef gets from it, and rx is -1 when the reference did not parse.
    /// </summary>
    internal class CT_comment : XlsxBase
    {
        internal XlsxBaseAttr reference;
        internal CT_text text;
        internal int ry;
        internal int rx;


        public CT_comment()
        {
        }

        public CT_comment(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.text = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only ref is pulled out of the attributes into a typed field; any other attribute is kept
        /// through LearnAttribute.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    {
                        string name = reader.Name;
                        switch (name)
                        {
                            // ref is stored as an attribute object, which ChangeAddress later
                            // rewrites in place through its value.
                            case "ref":
                                this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.reference, reader);
                                break;
                            default:
                                this.LearnAttribute(reader.Name, reader.Value);
                                break;
                        }
                    }
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                return true;
            }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        // Each text child is parsed through the array helper; the text field is
                        // not assigned by this loop.
                        case "text":
                            this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_text>(reader);
                            break;
                        default:
                            this.AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }
            // SetRef runs last, after the attribute loop has had its chance to fill reference, so
            // rx and ry come from the parsed ref.
            SetRef();
            return true;
        }

        internal void SetRef()
        {
            // Both start at -1, and rx is forced back to -1 on failure, so callers can test rx
            // against -1 for a reference that did not parse, whatever A1toXY wrote before
            // returning false.
            this.rx = this.ry = -1;
            int digit = 0;
            if (!XlsxShared.A1toXY(this.reference.value, ref this.rx, ref this.ry, ref digit))
            {
                this.rx = -1;
            }
        }

        /// <summary>
        /// Applies the shift to this comment's cell and returns an int. It returns 0 when the
        /// reference is missing or unparsable; otherwise it returns whatever ChangeAddressXYW
        /// gives. Results 0 and 2 leave the ref text as it is. Any other result rewrites ref from
        /// the adjusted first corner and marks the tree modified. CT_commentList treats 2 as a
        /// request to remove the comment.
        /// </summary>
        internal int ChangeAddress(
            int baseX, int baseY,
            int deleteXCount, int deleteYCount,
            int moveXCount, int moveYCount)
        {
            // IsValid is checked before the value is read; a comment with no usable ref is left
            // untouched and reports 0.
            if (!XlsxBaseAttr.IsValid(this.reference))
            { return 0; }
            int x1, y1, x2, y2;
            x1 = y1 = x2 = y2 = -1;
            int digit = 0;
            if (!XlsxShared.A1toXY(
                this.reference.value, ref x1, ref y1, ref digit))
            { return 0; }
            // The single cell is passed as a one-cell range, with the same point as both corners.
            x2 = x1;
            y2 = y1;
            int f_ret = FormulaCtrl.ChangeAddressXYW(
                baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount,
                ref x1, ref y1, 3, ref x2, ref y2, 3, false);
            if(f_ret == 0 || f_ret == 2)
            { return f_ret; }
            // Only the first corner is written back, because the range started as one cell; the
            // new A1-style name replaces the old text.
            XlsxShared.Cells c = new XlsxShared.Cells();
            c.SetXY(x1, y1);
            reference.value = c.GetName();
            SetModify();
            return f_ret;
        }
    }



    /// <summary>
    /// Container for the comment entries. Beyond parsing, its only job is to apply an address shift
    /// to every entry and remove those that report 2.
    /// </summary>
    internal class CT_commentList : XlsxBase
    {
        public CT_commentList()
        {
        }

        public CT_commentList(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    this.LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                return true;
            }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        case "comment":
                            this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_comment>(reader);
                            break;
                        default:
                            this.AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Always returns true. A result of 2 removes that comment from mainNodeList, and j and
        /// count step back so the entry that slides into slot j is still visited. Example: with
        /// three comments where the second returns 2, j drops from 1 to 0, the loop moves it back
        /// to 1, count becomes 2, and the former third comment is handled next.
        /// </summary>
        internal bool ChangeAddress(
            int baseX, int baseY,
            int deleteXCount, int deleteYCount,
            int moveXCount, int moveYCount)
        {
            int count = this.GetMainChildCount();
            for (int j = 0; j < count; j++)
            {
                // Entries are cast to CT_comment, so mainNodeList is expected to hold only
                // comments; a null entry is skipped.
                CT_comment comment = (CT_comment)this.mainNodeList[j];
                if (comment != null)
                {
                    int f_ret = comment.ChangeAddress(
                        baseX, baseY,
                        deleteXCount, deleteYCount,
                        moveXCount, moveYCount);
                    if (f_ret == 2)
                    {
                        comment = null;
                        this.mainNodeList.RemoveAt(j);
                        j--;
                        count--;
                    }
                }
            }
            return true;
        }

    }




    /// <summary>
    /// Root of the comments part; the commentList child is kept in a typed field and other children
    /// are preserved generically.
    /// </summary>
    internal class CT_comments : XlsxBase
    {
        internal CT_commentList commentList;

        public CT_comments()
        {
        }

        public CT_comments(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.commentList = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    this.LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }


            if (reader.IsEmptyElement)
            {
                return true;
            }


            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                { break; }

                else if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        case "commentList":
                            this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_commentList>(ref this.commentList, reader);
                            break;
                        default:
                            this.AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when no commentList was parsed; otherwise it returns the list's result,
        /// which is always true.
        /// </summary>
        internal bool ChangeAddress(
            int baseX, int baseY,
            int deleteXCount, int deleteYCount,
            int moveXCount, int moveYCount)
        {
            if (this.commentList == null)
            { return false; }
            return this.commentList.ChangeAddress(
                baseX, baseY,
                deleteXCount, deleteYCount,
                moveXCount, moveYCount);
        }
    }
}
