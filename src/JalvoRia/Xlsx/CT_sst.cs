/*
 * Models the shared-string table. CT_sst parses the si entries and the count and uniqueCount
 * attributes. SearchStringNo maps a string to its table index, appending a new si when the string
 * is absent. A simple si is reduced after parsing to vMode, vValue and vParam, and its r and rPh
 * children are collected in a deleteTable. Lookup has two modes. With sst.isValid set, CS_sst
 * keeps XlsxStr keys in dictionaries ordered by XlsxStrComparer. Otherwise sortedIndex holds
 * mainNodeList positions in CT_si_Comparer order for a binary search.
 */
namespace JalvoRia.Xlsx
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

    /// <summary>
    /// Phonetic run: its t child is kept in a field, attributes go through LearnAttribute and other
    /// children through the generic path.
    /// </summary>
    internal class CT_rPh : XlsxBase
    {
        internal XlsxBaseAttr eb;
        internal XlsxBaseAttr sb;
        internal CT_t t;

        public CT_rPh()
        {

        }

        public CT_rPh(XmlReader reader, XlsxBase parent)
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
                    t = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int j = reader.AttributeCount;
                for (int i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }


            if (reader.IsEmptyElement)
            { return true; }

            while(reader.Read())
            {
                if(reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if(reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        case "t":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_t>(ref this.t, reader);
                            break;
                        default:
                            AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }

            return true;
        }
    }

    /// <summary>
    /// vMode 0 means the node tree is kept as parsed. vMode 1 and 2 mean GetElementData collapsed
    /// it into vValue (the text) and vParam (the phonetic fontId), and 2 also records that t
    /// carried xml:space="preserve". orgTblNo is the entry's table index, -1 until set.
    /// </summary>
    internal class CT_si : XlsxBase
    {
        internal CT_t t;
        internal CT_phoneticPr phoneticPr;
        internal XlsxDeleteTable deleteTable;
        internal int orgTblNo = -1;
        internal byte vMode;
        internal string vValue;
        internal int vParam;

        public CT_si()
        {

        }

        public CT_si(XmlReader reader, XlsxBase parent)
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
                    // deleteTable is the only member disposed here; t and phoneticPr are just
                    // dropped.
                    phoneticPr = null;
                    t = null;
                    if (deleteTable != null)
                    {
                        deleteTable.Dispose();
                    }
                    deleteTable = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            int j;
            if (reader.HasAttributes)
            {
                j = reader.AttributeCount;
                for (int i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            { return true; }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        case "t":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_t>(ref t, reader);
                            break;

                        case "phoneticPr":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_phoneticPr>(ref phoneticPr, reader);
                            break;
                        default:
                            // r and rPh children are built as typed nodes and appended to the
                            // default node list, then recorded in deleteTable. Their nodeValue is
                            // set to an empty string after construction.
                            if(string.Compare(reader.Name,"r") == 0)
                            {
                                if(deleteTable == null)
                                {
                                    deleteTable = new XlsxDeleteTable();
                                }
                                CT_r r = new CT_r(reader, this);
                                AppendDefaultNodeList(reader, r);
                                r.nodeValue = "";
                                deleteTable.Add(r);
                            }
                            else if(string.Compare(reader.Name,"rPh")==0)
                            {
                                if (deleteTable == null)
                                {
                                    deleteTable = new XlsxDeleteTable();
                                }
                                CT_rPh rPh = new CT_rPh(reader, this);
                                AppendDefaultNodeList(reader, rPh);
                                rPh.nodeValue = "";
                                deleteTable.Add(rPh);
                            }
                            else
                            {
                                AppendDefaultNodeList(reader);
                            }
                            break;
                    }
                }
            }

            //文字列変換
            if (this.childNodeList.Count == 2)
            {
                // With exactly two child nodes, the entry is collapsed only under these
                // conditions. Both nodes must be t and phoneticPr. phoneticPr must have no
                // children and exactly one attribute, a non-empty fontId. t must have no attribute
                // (vMode 1) or only xml:space="preserve" (vMode 2). Any other attribute on t
                // returns with the tree intact.
                if(this.t != null && this.phoneticPr != null)
                {
                    if (phoneticPr.childNodeList.Count == 0)
                    {
                        if (phoneticPr.attributeList.Count == 1)
                        {
                            if (XlsxBaseAttr.IsValid(phoneticPr.fontId))
                            {
                                if (phoneticPr.fontId.value.Length >= 1)
                                {
                                    int count = t.attributeList.Count;
                                    if (count <= 1)
                                    {
                                        if (count == 1)
                                        {
                                            XlsxBaseAttr temp = t.attributeList[0];
                                            if (temp.name != null && temp.value !=  null)
                                            {
                                                if (string.Compare(temp.name, "xml:space") == 0)
                                                {
                                                    if (string.Compare(temp.value, "preserve") == 0)
                                                    {
                                                        this.vMode = 2;
                                                    }
                                                    else
                                                    {
                                                        return true;
                                                    }
                                                }
                                                else
                                                {
                                                    return true;
                                                }
                                            }
                                            else
                                            {
                                                return true;
                                            }
                                        }
                                        else
                                        {
                                            this.vMode = 1;
                                        }
                                        // vValue takes the text and vParam the fontId; a
                                        // non-numeric fontId leaves vParam at 0 because
                                        // int.TryParse writes 0 on failure. Example:
                                        // <t>abc</t><phoneticPr fontId="1"/> gives vMode 1, vValue
                                        // "abc", vParam 1.
                                        vValue = t.nodeValue;
                                        int.TryParse(phoneticPr.fontId.value, out this.vParam);
                                        // After this, code must read vValue instead of t for the
                                        // entry, as SearchStringNo and CT_si_Comparer do.
                                        childNodeList.Clear();
                                        this.t = null;
                                        this.phoneticPr = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates an empty t child and makes it the current t. With appendDefaultList it also
        /// joins the default node list and marks the tree modified; otherwise it is attached only
        /// through the field.
        /// </summary>
        internal CT_t CreateValue(bool appendDefaultList)
        {
            CT_t t = new CT_t();
            t.SetParent(this, "t");
            this.t = t;
            if (appendDefaultList)
            {
                AppendDefaultNodeList(null, t);
                SetModify();
            }
            return t;
        }

        /// <summary>
        /// Creates a phoneticPr holding a fontId attribute object, registers that object under the
        /// name fontId with a null value, and marks the tree modified; the caller sets
        /// fontId.value.
        /// </summary>
        internal CT_phoneticPr CreatePhoneticPr()
        {
            CT_phoneticPr phoneticPr = new CT_phoneticPr();
            phoneticPr.fontId = new XlsxBaseAttr();
            phoneticPr.SetParent(this, "phoneticPr");
            this.phoneticPr = phoneticPr;
            AppendDefaultNodeList(null, phoneticPr);
            phoneticPr.LearnAttribute("fontId", null, phoneticPr.fontId);
            SetModify();
            return phoneticPr;
        }
    }





    /// <summary>
    /// Key used by CS_sst. s is the text and orgTblNo the table index, with uint.MaxValue marking a
    /// lookup probe. r is set to 1 for an empty entry whose si had an r child.
    /// </summary>
    internal class XlsxStr
    {
        internal string s;
        internal uint orgTblNo;
        internal byte r;

        public XlsxStr()
        {

        }
    }


    /// <summary>
    /// Dictionary-mode index: sortedDictionary maps each key to its index, sortedIndexDictionary
    /// maps the index back, and mainNodeList is filled by SetMainNodeList for writing.
    /// </summary>
    internal class CS_sst : SortArray<XlsxStr>
    {
        internal bool isValid;
        internal List<XlsxStr> mainNodeList = new List<XlsxStr>(16384);
        internal SortedDictionary<XlsxStr, int> sortedDictionary =
            new SortedDictionary<XlsxStr, int>(new XlsxStrComparer());
        internal SortedDictionary<int, XlsxStr> sortedIndexDictionary =
            new SortedDictionary<int, XlsxStr>();

        public CS_sst()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed && disposing)
            {
                sortedDictionary.Clear();
                sortedDictionary = null;
                sortedIndexDictionary.Clear();
                sortedIndexDictionary = null;
                mainNodeList.Clear();
                mainNodeList = null;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Returns -1 for null, the stored index when an equal key exists, or else a new index. A
        /// new entry takes the current dictionary size, so with 5 entries stored a new string gets
        /// 5. Its orgTblNo is set to that index before insertion, because the comparer then uses it
        /// to tell entries with equal text apart.
        /// </summary>
        internal int SearchNo(XlsxStr s)
        {
            if (s == null)
            { return -1; }
            int count = sortedDictionary.Count;
            if(sortedDictionary.ContainsKey(s))
            {
                return sortedDictionary[s];
            }
            else
            {
                count = sortedDictionary.Count;
                s.orgTblNo = (uint)count;
                sortedDictionary.Add(s, count);
                sortedIndexDictionary.Add(count, s);
            }
            return count;
        }



        /// <summary>
        /// Copies every dictionary key into mainNodeList and sorts the copy by orgTblNo, turning
        /// text order into index order.
        /// </summary>
        internal void SetMainNodeList()
        {
            foreach (KeyValuePair<XlsxStr, int> pair in sortedDictionary)
            {
                XlsxStr temp = new XlsxStr();
                temp = pair.Key;
                mainNodeList.Add(temp);
            }
            mainNodeList.Sort(new XlsxStrComparer2());
        }

    }

    /// <summary>
    /// Orders keys by ordinal text, then by orgTblNo when neither side is a probe carrying
    /// uint.MaxValue, so a probe equals any stored key with the same text. When item2.r is 1 the
    /// result is 1 before any text is compared, so such a key never compares equal in the second
    /// position.
    /// </summary>
    internal class XlsxStrComparer : System.Collections.Generic.IComparer<XlsxStr>
    {
        public int Compare(XlsxStr item1, XlsxStr item2)
        {
            if(item2.r == 1)
            {
                return 1;
            }
            int ret =  string.Compare(item1.s, item2.s, StringComparison.Ordinal);
            if (ret != 0)
            {
                return ret;
            }
            if ((item1.orgTblNo != uint.MaxValue) && (item2.orgTblNo != uint.MaxValue))
            {
                // The uint difference wraps and the cast to int turns it back into a signed
                // result: 3 - 5 wraps to 4294967294, which casts to -2.
                return (int)(item1.orgTblNo - item2.orgTblNo);
            }
            return ret;
        }
    }


    /// <summary>
    /// Orders purely by orgTblNo with the same wrapping subtraction; SetMainNodeList sorts with it.
    /// </summary>
    internal class XlsxStrComparer2 : System.Collections.Generic.IComparer<XlsxStr>
    {
        public int Compare(XlsxStr item1, XlsxStr item2)
        {
            return (int)(item1.orgTblNo - item2.orgTblNo);
        }
    }

    /// <summary>
    /// uniqueCount_difference keeps count minus uniqueCount from the file so SetElementData can
    /// rebuild count from the new unique total. sortedIndex holds mainNodeList positions for
    /// BinarySearch.
    /// </summary>
    internal class CT_sst : XlsxBase
    {
        internal XlsxBaseAttr count;
        internal XlsxBaseAttr uniqueCount;
        internal int uniqueCount_difference;
        internal List<int> sortedIndex = new List<int>();
        internal CS_sst sst = new CS_sst();

        public CT_sst()
        {
        }

        public CT_sst(XmlReader reader, XlsxBase parent)
        {
            this.mainNodeList.Capacity = 1024;
            SetParent(parent, null);
            GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    sst.Dispose();
                    sst = null;
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            int j;
            if (reader.HasAttributes)
            {
                j = reader.AttributeCount;
                for (int i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    {
                        string name = reader.Name;
                        switch (name)
                        {
                            case "count":
                                GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.count, reader);
                                break;
                            case "uniqueCount":
                                GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.uniqueCount, reader);
                                break;
                            default:
                                LearnAttribute(reader.Name, reader.Value);
                                break;
                        }
                    }
                }
                reader.MoveToElement();
            }


            if (reader.IsEmptyElement)
            { return true; }


            // This loop has no EndElement check, so it reads until the input is exhausted; the
            // reader is then closed, so it must not be shared with anything that reads after this
            // part.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        case "si":
                            GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_si>(reader);
                            break;
                        default:
                            AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }

            // Missing or non-numeric attributes count as 0. Example: count 10 and uniqueCount 7
            // give a difference of 3; count missing with uniqueCount 7 gives -7, clamped to 0.
            int i_count = 0;
            if (XlsxBaseAttr.IsValid(this.count))
                int.TryParse(this.count.value, out i_count);
            int i_uniqueCount = 0;
            if (XlsxBaseAttr.IsValid(this.uniqueCount))
                int.TryParse(this.uniqueCount.value, out i_uniqueCount);

            this.uniqueCount_difference = i_count - i_uniqueCount;
            if (this.uniqueCount_difference < 0)
            { this.uniqueCount_difference = 0; }

            reader.Close();
            return true;
        }

        /// <summary>
        /// Returns true without writing unless the tree is modified. Missing count attributes are
        /// created first. Example: 7 si entries, 9 dictionary keys and a stored difference of 3
        /// write uniqueCount 9 and count 12. SetMainNodeList runs before SetDefaultElementData
        /// writes the part.
        /// </summary>
        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            if (!modify) { return true; }
            int i_count = Math.Max(GetMainChildCount(), sst.sortedDictionary.Count);
            if (!XlsxBaseAttr.IsValid(uniqueCount))
            { this.uniqueCount = new XlsxBaseAttr(); }
            uniqueCount.value = i_count.ToString();
            if (!XlsxBaseAttr.IsValid(count))
            { this.count = new XlsxBaseAttr(); }
            count.value = (i_count + this.uniqueCount_difference).ToString();

            sst.SetMainNodeList();
            return SetDefaultElementData(entry, xml, namespaceURI);
        }

        /// <summary>
        /// Returns the table index for s, adding an entry when needed. With sst.isValid set, the
        /// dictionary path is used and the method returns there; otherwise the si list itself is
        /// searched and extended.
        /// </summary>
        internal int SearchStringNo(string s)
        {
            int count = GetMainChildCount();
            XlsxStr temp = null;
            if (sst.isValid)
            {
                // The dictionary is filled from the si list while it has fewer keys than the list.
                // Each key takes the collapsed vValue, else the t text, else an empty string, with
                // its list position as orgTblNo.
                if (sst.sortedDictionary.Count < count)
                {
                    for (int i = 0; i < count; i++)
                    {
                        CT_si si = (CT_si)this.mainNodeList[i];
                        temp = new XlsxStr();
                        if (si != null)
                        {
                            if (si.vMode > 0)
                            {
                                temp.s = si.vValue;
                                temp.orgTblNo = (uint)i;
                            }
                            else if (si.t != null && si.t.nodeValue != null)
                            {
                                temp.s = si.t.nodeValue;
                                temp.orgTblNo = (uint)i;
                            }
                            else
                            {
                                temp.s = "";
                                temp.orgTblNo = (uint)i;
                            }
                        }

                        // An empty entry whose deleteTable holds an r node is flagged with r = 1,
                        // which XlsxStrComparer treats as never equal in the second position.
                        if (string.IsNullOrEmpty(temp.s))
                        {
                            if (si.deleteTable != null)
                            {
                                int xmlElementCount = si.deleteTable.deleteList.Count;
                                if (xmlElementCount > 0)
                                {
                                    for (int j = 0; j < xmlElementCount; j++)
                                    {
                                        XlsxBase xlsxElement = si.deleteTable.deleteList[j];
                                        if (string.Compare(xlsxElement.nodeName, "r", false) == 0)
                                        {
                                            temp.r = 1;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!sst.sortedDictionary.ContainsKey(temp))
                        {
                            sst.sortedDictionary.Add(temp, i);
                            sst.sortedIndexDictionary.Add(i, temp);
                        }
                    }
                }
                // The probe carries uint.MaxValue so it matches an existing key by text alone; on
                // a miss SearchNo appends it with the next index.
                temp = new XlsxStr();
                temp.s = s;
                temp.orgTblNo = uint.MaxValue;
                return sst.SearchNo(temp);
            }

            CT_si tempSi = new CT_si();
            tempSi.t = new CT_t();
            tempSi.t.nodeValue = s;
            // A miss here has already reserved a slot in sortedIndex for the index the new si is
            // about to receive.
            int i_ret = BinarySearch(tempSi);
            if (i_ret >= 0)
            {
                CT_si si = (CT_si)this.mainNodeList[i_ret];
                tempSi = null;
                return si.orgTblNo;
            }

            // The new si gets t, phoneticPr, fontId 2 and an orgTblNo equal to the current count,
            // so the returned index is the position it is appended at.
            tempSi.SetParent(this, "si");
            tempSi.t = tempSi.CreateValue(true);
            tempSi.phoneticPr = tempSi.CreatePhoneticPr();
            tempSi.t.nodeValue = s;
            int len = tempSi.t.nodeValue.Length - 1;
            if (len >= 0)
            {
                // Leading or trailing characters from U+0001 to U+0020 (control characters and
                // space) add xml:space="preserve" so the edge whitespace is kept when the XML is
                // read. Example: " a" gets the attribute and "a" does not. An empty string skips
                // the check because len is -1.
                if((s[0] > '\u0000' && s[0] <= '\u0020') || (s[len] > '\u0000' && s[len] <= '\u0020'))
                {
                    tempSi.t.LearnAttribute("xml:space", "preserve");
                }
            }
            tempSi.phoneticPr.fontId.value = "2";
            tempSi.orgTblNo = count;

            AddChild(tempSi, -1);

            return count;
        }

        /// <summary>
        /// Missing text sorts after present text; when item1 has none the result is 1 before item2
        /// is checked. Two present texts use culture-sensitive string.Compare.
        /// </summary>
        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {
            CT_si si1 = (CT_si)item1;
            CT_si si2 = (CT_si)item2;
            if(si1.t == null || si1.t.nodeValue == null)
            {
                return 1;
            }
            if (si2.t == null || si2.t.nodeValue == null)
            {
                return -1;
            }
            return string.Compare(si1.t.nodeValue, si2.t.nodeValue);
        }

        /// <summary>
        /// Looks up si's text through sortedIndex, searching for mainNodeList.Count, which is one
        /// past the last index; CT_si_Comparer reads that value as the probe text. A hit returns
        /// the matching list position. A miss inserts the Count value at the sorted insertion point
        /// and returns -1, so the caller must then append the si at exactly that position. Example:
        /// with 3 entries, 3 is searched and, if absent, inserted.
        /// </summary>
        private int BinarySearch(CT_si si)
        {
            int i_sortedIndexCount = this.mainNodeList.Count;
            int i_ret = sortedIndex.BinarySearch(i_sortedIndexCount,
                new CT_si_Comparer(this.mainNodeList, si.t.nodeValue));
            if (i_ret >= 0)
            {
                return sortedIndex[i_ret];
            }
            else
            {
                i_ret = ~i_ret;
                sortedIndex.Insert(i_ret, i_sortedIndexCount);
            }
            return -1;
        }

    }


    /// <summary>
    /// Compares two mainNodeList positions by their text, and any position at or past the list end
    /// stands for the probe string. Text comes from t, else from vValue for collapsed entries, else
    /// empty. Shorter strings sort first, and equal lengths use culture-sensitive CompareTo.
    /// Example: "b" sorts before "ab" because its length is 1.
    /// </summary>
    internal class CT_si_Comparer : System.Collections.Generic.IComparer<int>
    {
        private List<XlsxBase> si;
        private string text;

        internal CT_si_Comparer(List<XlsxBase> items, string s)
        {
            this.si = items;
            this.text = s;
        }


        public int Compare(int x, int y)
        {
            int count = this.si.Count;
            string x_s = this.text;
            string y_s = this.text;
            if (x < count)
            {
                CT_si x_si = (CT_si)si[x];
                x_s = (x_si.t == null || x_si.t.nodeValue == null) ? (x_si.vValue ?? string.Empty) : x_si.t.nodeValue;
            }
            if (y < count)
            {
                CT_si y_si = (CT_si)si[y];
                y_s = (y_si.t == null || y_si.t.nodeValue == null) ? (y_si.vValue ?? string.Empty) : y_si.t.nodeValue;
            }
            int x_length = x_s.Length;
            int y_length = y_s.Length;
            if (x_length != y_length)
            {
                return x_length - y_length;
            }
            return x_s.CompareTo(y_s);
        }
    }
}
