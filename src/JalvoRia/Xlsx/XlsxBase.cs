/*
 * Defines the generic node of a spreadsheet XML tree that parts are read into and written back
 * from. Each node keeps its tag name, its text, its attributes in order, an ordered child list,
 * and a separate main list of repeated children that the sorted-array base class searches and
 * inserts into. Reading walks an XmlReader depth-first. Typed subclasses parse the elements they
 * know into fields and register them as wrappers in the child list, while every other element is
 * kept as a generic node. Writing walks the same tree with an XmlWriter, rebuilding namespaces
 * from prefixes and placing the main list among or after the children. Change flags travel upward
 * through parent links.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using JalvoRia.ExcelCreator;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// The three lists have different roles. childNodeList fixes the output order for everything
    /// read or created as a child. mainNodeList holds the repeated, sortable children used by
    /// AddChild, SortedAddChild and BinarySearch. attributeList keeps attributes in the order they
    /// are written.
    /// </summary>
    internal class XlsxBase : SortArray <XlsxBase>
    {
        /// <summary>
        /// Bit in baseExtendFlags: a child with this bit set is skipped on output while its
        /// GetMainChildCount is zero.
        /// </summary>
        protected const int BASEFLAG_NoExportByCountZero = (0x01 << 0);

        /// <summary>
        /// Set by SetModify on this node and on every ancestor up to the first one already set.
        /// </summary>
        internal bool modify = false;
        internal byte baseExtendFlags;
        /// <summary>
        /// RemoveAttribute and a re-learn both stop at the first entry with a matching name, so a
        /// second entry of the same name is never reached by them.
        /// </summary>
        internal List <XlsxBaseAttr> attributeList = new List <XlsxBaseAttr>();
        /// <summary>
        /// Every child in output order. Typed children appear here as wrappers whose customClass
        /// points to the typed node. A wrapper's own name is the tag as read, or null when it was
        /// created without a reader.
        /// </summary>
        internal List <XlsxBase> childNodeList = new List <XlsxBase>();
        /// <summary>
        /// Repeated children, held without wrappers. They are written as a block after the
        /// children, or, for a worksheet, at the point chosen in SetDefaultElementData.
        /// </summary>
        internal List <XlsxBase> mainNodeList = new List <XlsxBase>();
        /// <summary>
        /// Tag as written. It may carry a prefix such as xdr:, which selects the namespace on
        /// output.
        /// </summary>
        internal string nodeName;
        /// <summary>
        /// Text content. When an element is read generically, the last text or whitespace node
        /// inside it wins.
        /// </summary>
        internal string nodeValue;
        /// <summary>
        /// Set only on wrappers in childNodeList. Searching and writing use this node in place of
        /// the wrapper whenever it is not null.
        /// </summary>
        internal XlsxBase customClass;
        internal XlsxBase parent;
        /// <summary>
        /// Tag names whose attributes are written even when the value is empty or null. Every other
        /// node drops attributes that have no value.
        /// </summary>
        internal static string[] isWriteAttrList =
        {
            "a15:signatureLine",
            "xdr:cNvPr",
        };

        public XlsxBase()
        {
        }

        /// <summary>
        /// Records only the parent and tag name. Attributes and content are left for the caller to
        /// read, as AppendDefaultNodeList does.
        /// </summary>
        public XlsxBase(
            XmlReader reader,
            XlsxBase parent)
        {
            SetParent(parent, null);
            SetOriginalNodeName(reader);
        }

        /// <summary>
        /// Clears and releases the three lists. The nodes they held, including a wrapper's
        /// customClass, are not disposed by this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed && disposing)
            {
                attributeList.Clear();
                attributeList =null;
                mainNodeList.Clear();
                mainNodeList =null;
                childNodeList.Clear();
                childNodeList =null;
            }
            base.Dispose(disposing);
            return;
        }

        /// <summary>
        /// A null name keeps the current nodeName.
        /// </summary>
        internal void SetParent(
            XlsxBase parent,
            string name = null)
        {
            this.parent =parent;
            if (name!=null)
            {
                this.nodeName =name;
            }
            return;
        }

        /// <summary>
        /// Marks this node, then walks up through the parents. The recursion stops at the first
        /// ancestor that is already marked, which relies on every ancestor of a marked node being
        /// marked too. For example, marking a cell under an already marked row stops at the row.
        /// </summary>
        internal void SetModify()
        {
            modify =true;
            if (this.parent!=null && this.parent.modify==false)
            {
                parent.SetModify();
            }
            return;
        }

        /// <summary>
        /// Keeps every attribute, then stores each child element as a generic node until the
        /// matching end tag, where the reader is left. Text directly inside this element is not
        /// kept by this method.
        /// </summary>
        internal virtual bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);

            int count =reader.AttributeCount;
            for (int i =0 ; i < count ; ++i)
            {
                reader.MoveToAttribute(i);
                LearnAttribute(reader.Name, reader.Value, null, false, -1);
            }
            // Returns the reader from the last attribute to the element, so that IsEmptyElement
            // and Read act on the element.
            reader.MoveToElement();

            if (reader.IsEmptyElement)
            {
                return true;
            }

            for (;;)
            {
                if (reader.Read()==false)
                {
                    break;
                }
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    AppendDefaultNodeList(reader, null, -1, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Subclasses override this for their own output; the default writes the node generically.
        /// </summary>
        internal virtual bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            return SetDefaultElementData(xml, namespaceURI);
        }

        /// <summary>
        /// Records an attribute; customAttr lets a typed node keep its own reference to the stored
        /// object. With reLearn, the first entry of the same name is replaced at its position, so
        /// output order is kept, and only its name is filled in. Otherwise the entry is appended,
        /// or inserted at insertPosition, which must lie in 0..Count. A null value leaves the
        /// object's existing value as it was.
        /// </summary>
        internal bool LearnAttribute(
            string name,
            string value,
            XlsxBaseAttr customAttr = null,
            bool reLearn = false,
            int insertPosition = -1)
        {
            if (reLearn)
            {
                int count =attributeList.Count;
                for (int i =0 ; i < count ; ++i)
                {
                    if (string.Compare(name, attributeList[i].name) == 0)
                    {
                        attributeList[i] =(customAttr==null ? new XlsxBaseAttr() : customAttr);
                        if (string.IsNullOrEmpty(attributeList[i].name))
                        {
                            attributeList[i].name =name;
                        }
                        return true;
                    }
                }
            }

            XlsxBaseAttr lc =(customAttr==null ? new XlsxBaseAttr() : customAttr);
            lc.name =name;
            if (value!=null)
            {
                lc.value =value;
            }
            if (insertPosition < 0)
            {
                attributeList.Add(lc);
            }
            else
            {
                attributeList.Insert(insertPosition, lc);
            }
            return true;
        }

        /// <summary>
        /// Removes only the first attribute whose name matches exactly, and returns false when none
        /// does.
        /// </summary>
        internal bool RemoveAttribute(string name)
        {
            int count =attributeList.Count;
            for (int i =0 ; i < count ; ++i)
            {
                if (string.Compare(name, attributeList[i].name) == 0)
                {
                    attributeList.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        // 指定した名称のextension内のデータの検索
        internal int SearchDefaultNodeList(
            string name)
        {
            if (name ==null)
            {
                return -1;
            }
            int length =childNodeList.Count;
            for (int i =0 ; i < length ; ++i)
            {
                // A wrapper is matched through its typed node's name, because wrappers made by
                // CreateChild or CreateColor have no name of their own.
                string lnName =(childNodeList[i].customClass==null ? childNodeList[i].nodeName : childNodeList[i].customClass.nodeName);
                if (lnName!=null && string.Compare(lnName, name) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        // 指定した名称のextension内にデータの読み込み
        internal bool AppendDefaultNodeList(
            XmlReader reader,
            XlsxBase cc = null,
            int insertPosition = -1,
            bool insertNext = false)
        {
            // The wrapper takes its tag name from the reader's current node. With a null reader it
            // stays nameless and is found through cc instead.
            XlsxBase lc =new XlsxBase(reader, this);
            lc.customClass =cc;
            // insertNext moves the position to the slot after it; for example, position 2 with
            // insertNext inserts at 3. A negative or past-the-end position appends.
            if (insertPosition >= 0 && insertNext==true)
            {
                insertPosition +=1;
            }
            if (insertPosition < 0 || insertPosition >= childNodeList.Count)
            {
                childNodeList.Add(lc);
            }
            else
            {
                childNodeList.Insert(insertPosition, lc);
            }

            // Without a typed node, the wrapper reads the element's attributes, text and children
            // itself, and leaves the reader on the element's end tag.
            if (cc==null)
            {
                lc.AppendDefaultChildNodeList(reader);
            }

            // From here on, lc is the node that receives a value: the typed node when one was
            // given, otherwise the wrapper.
            if (cc!=null)
            {
                lc =cc;
            }
            // Only a non-empty reader value is taken. After content has been read, the reader sits
            // on an end tag, whose value is empty, so any text read earlier stays.
            if (reader!=null && string.IsNullOrEmpty(reader.Value)==false)
            {
                lc.nodeValue =reader.Value;
            }
            return true;
        }

        /// <summary>
        /// Writes this node as a complete XML part into a new temporary file, at the entry's
        /// temporary path when an entry is given. Any temporary file that xml already holds is
        /// disposed and replaced first. Returns false if anything throws while writing; otherwise
        /// returns the result of the tree walk.
        /// </summary>
        internal bool SetDefaultElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            string t =null;
            if (entry!=null)
            {
                t =entry.temporaryPath;
            }
            TemporaryFile x =new TemporaryFile(t);
            if (xml.temporaryFile!=null)
            {
                xml.temporaryFile.Dispose( );
            }
            xml.temporaryFile =x;

            // Creates the file empty and closes it, so that XmlWriter.Create can open it by name.
            x.Create(false);
            x.Close( );
            bool result =false;

            // XML保存先の作成開始
            try
            {
                // XMLの保存用設定を追加
                XmlWriterSettings study =new XmlWriterSettings( );
                study.Encoding =new UTF8Encoding(false);

                // 一時保存用ファイルの作成
                using (XmlWriter writer =XmlWriter.Create(x.GetFileName(), study))
                {
                    // 一時保存用ファイルに保存
                    xml.writer =writer;
                    // Passing true writes standalone="yes" in the XML declaration.
                    xml.writer.WriteStartDocument(true);
                    // The document is complete on disk only after the using block has disposed the
                    // writer and flushed its output.
                    result =SetDefaultElementData(xml, namespaceURI);
                }
            }
            catch
            {
                // 途中で例外エラー終了
                return false;
            }
            return result;
        }

        /// <summary>
        /// Like SetDefaultElementData(entry, xml, namespaceURI), but the part is written into the
        /// entry's own data in memory instead of a temporary file.
        /// </summary>
        internal bool SetDefaultElementDataOnMemory(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            // Without an entry there is nowhere to store the bytes, so nothing is written.
            if (entry == null)
            {
                return false;
            }
            // Output goes to memory, so a temporary file left from an earlier write is released
            // and cleared.
            if (xml.temporaryFile != null)
            {
                xml.temporaryFile.Dispose();
                xml.temporaryFile = null;
            }
            bool result = false;
            try
            {
                XmlWriterSettings study = new XmlWriterSettings();
                study.Encoding = new UTF8Encoding(false);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (XmlWriter writer = XmlWriter.Create(ms, study))
                    {
                        xml.writer = writer;
                        xml.writer.WriteStartDocument(true);
                        result = SetDefaultElementData(xml, namespaceURI);
                    }
                    // The bytes are taken only after the inner using has disposed the writer, so
                    // all buffered output is in the stream. The stream stays open because the
                    // writer settings do not ask the writer to close it.
                    entry.fileData = ms.ToArray();
                    entry.fileDataSize = (uint)entry.fileData.Length;
                }
            }
            catch
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Writes this node and its subtree to xml.writer in this order: start tag, attributes,
        /// special forms for cells and shared-string items, children, main children, text, end tag.
        /// namespaceURI is used for every unprefixed tag in the subtree. Every path returns true,
        /// so failures surface only as exceptions.
        /// </summary>
        internal bool SetDefaultElementData(XlsxXml xml, string namespaceURI)
        {
            // タグ開始設定
            {
                // 名前空間を選択
                int index =nodeName.IndexOf(":");
                // index > 0 requires a non-empty prefix; a name without a colon, or one starting
                // with a colon, takes the unprefixed branch. For example, xdr:pic gives prefix xdr
                // and local name pic.
                if (index > 0)
                {
                    // 名前空間のURLを選択
                    string prefix =nodeName.Substring(0, index);
                    string localName =nodeName.Substring(index+1, nodeName.Length-(index+1));
                    string nameSpace =null;
                    // 名前空間のURIを取得
                    switch (prefix)
                    {
                    case "x15ac" : nameSpace = "http://schemas.microsoft.com/office/spreadsheetml/2010/11/ac"; break;
                    // Some prefixes have both a transitional and a strict namespace, and
                    // xml.isStrict chooses between them.
                    case "xdr"   : nameSpace = (xml.isStrict==false ? "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing"
                                                                            : "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing"); break;
                    case "a14"   : nameSpace = "http://schemas.microsoft.com/office/drawing/2010/main"; break;
                    case "a15"   : nameSpace =  "http://schemas.microsoft.com/office/drawing/2012/main"; break;
                    case "a16"   : nameSpace = "http://schemas.microsoft.com/office/drawing/2014/main"; break;
                    case "a1611" : nameSpace = "http://schemas.microsoft.com/office/drawing/2016/11/main"; break;
                    case "asvg"  : nameSpace = "http://schemas.microsoft.com/office/drawing/2016/SVG/main"; break;
                    case "mc"    : nameSpace = "http://schemas.openxmlformats.org/markup-compatibility/2006"; break;
                    case "c"     : nameSpace = (xml.isStrict==false ? "http://schemas.openxmlformats.org/drawingml/2006/chart"
                                                                            : "http://purl.oclc.org/ooxml/drawingml/chart"); break;
                    case "cx"    : nameSpace =  "http://schemas.microsoft.com/office/drawing/2014/chartex"; break;
                    case "m"     : nameSpace = (xml.isStrict==false ? "http://schemas.openxmlformats.org/officeDocument/2006/math"
                                                                            : "http://purl.oclc.org/ooxml/officeDocument/math"); break;
                    case "sle"   : nameSpace = "http://schemas.microsoft.com/office/drawing/2010/slicer"; break;
                    case "dgm"   : nameSpace = (xml.isStrict==false ? "http://schemas.openxmlformats.org/drawingml/2006/diagram"
                                                                            : "http://purl.oclc.org/ooxml/drawingml/diagram"); break;
                    // An unknown prefix is kept, but this table supplies no namespace URI for it.
                    default : break;
                    }
                    xml.writer.WriteStartElement(prefix, localName, nameSpace);
                }
                else
                {
                    // Unprefixed tags use the caller's namespace, so a whole part shares one
                    // default namespace.
                    xml.writer.WriteStartElement(nodeName, namespaceURI);
                }
            }

            bool isLearnOnly =false;
            foreach (string livedUp in isWriteAttrList)
            {
                // Exact, case-sensitive match; the length test is only a cheap pre-check.
                if (livedUp.Length==nodeName.Length && string.Compare(livedUp, nodeName)==0)
                {
                    isLearnOnly =true;
                    break;
                }
            }

            // 現在のデータのアトリビュート設定
            foreach (XlsxBaseAttr attr in attributeList)
            {
                // Attributes with an empty name are never written.
                if (attr.name.Length <= 0)
                {
                    continue;
                }
                // Empty or null values are dropped unless this node's name is listed in
                // isWriteAttrList.
                if (isLearnOnly==false && string.IsNullOrEmpty(attr.value))
                {
                    continue;
                }
                string attrName =attr.name;
                int index =attr.name.IndexOf(":");
                // Prefixed attributes are written only for the prefixes listed below. An attribute
                // with any other prefix is dropped, because the default case continues without
                // writing.
                if (index > 0)
                {
                    attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                    string prefix =attr.name.Substring(0, index);
                    switch (prefix)
                    {
                    case "x14ac" : xml.writer.WriteAttributeString(prefix, attrName, "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac", attr.value); continue;
                    case "x15ac" : xml.writer.WriteAttributeString(prefix, attrName, "http://schemas.microsoft.com/office/spreadsheetml/2010/11/ac", attr.value); continue;
                    case "x16r2" : xml.writer.WriteAttributeString(prefix, attrName, "http://schemas.microsoft.com/office/spreadsheetml/2015/02/main", attr.value); continue;
                    case "r"  :
                        // The r prefix follows the strict setting, while the c prefix below always
                        // uses the transitional chart namespace.
                        string strictUri =(xml.isStrict==false ? "http://schemas.openxmlformats.org/officeDocument/2006/relationships" : "http://purl.oclc.org/ooxml/officeDocument/relationships");
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, strictUri, attr.value);
                        continue;
                    case "mc" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, "http://schemas.openxmlformats.org/markup-compatibility/2006", attr.value);
                        continue;
                // xmlns declarations and xml attributes pass a null namespace, which the writer
                // resolves from these reserved prefixes.
                case "xmlns" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, null, attr.value);
                        continue;
                case "xml" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, null, attr.value);
                        continue;
                    case "xm" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, "http://schemas.microsoft.com/office/excel/2006/main", attr.value);
                        continue;
                    case "o" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, "urn:schemas-microsoft-com:office:office", attr.value);
                        continue;
                    case "v" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, "urn:schemas-microsoft-com:vml", attr.value);
                        continue;
                    case "c" :
                        attrName =attr.name.Substring(index+1, attr.name.Length-(index+1));
                        xml.writer.WriteAttributeString(prefix, attrName, "http://schemas.openxmlformats.org/drawingml/2006/chart", attr.value);
                        continue;
                    default :
                        continue;
                    }
                }
                // Unprefixed attributes, and names that start with a colon, are written unchanged.
                xml.writer.WriteAttributeString(attr.name, attr.value);
            }

            // cタグが空バリューなら
            CT_c cell;
            // Fast path for a cell whose exact type is CT_c and that has no main children. The
            // formula is written first. For vMode 1, a v element holding vValue follows, and the
            // cell is closed here so nothing else of it is written. Other vModes fall through to
            // the generic output.
            if (mainNodeList.Count ==0 && string.Compare(nodeName, "c")==0 && GetType()==typeof(CT_c))
            {
                // v,f情報の選択
                cell =(CT_c)this;
                if (cell.f!=null)
                {
                    cell.f.SetElementData(xml, namespaceURI);
                }
                if (cell.vMode==1)
                {
                    xml.writer.WriteStartElement("v", namespaceURI);
                    xml.writer.WriteString(cell.vValue.ToString());
                    xml.writer.WriteEndElement();
                    xml.writer.WriteEndElement();
                    return true;
                }
            }

            // si tag の出力
            CT_si si;
            // A shared-string item without main children must be a CT_si, because the cast is
            // unchecked. With vMode above 0, it is written as t text plus a phoneticPr whose
            // fontId comes from vParam, and it is closed here. vMode 2 also marks the text with
            // xml:space="preserve".
            if (mainNodeList.Count ==0 && string.Compare(nodeName, "si")==0)
            {
                // v,f情報の選択
                si =(CT_si)this;
                if (si.vMode > 0)
                {
                    xml.writer.WriteStartElement("t", namespaceURI);
                    if (si.vMode==2)
                    {
                        xml.writer.WriteAttributeString("xml", "space", null, "preserve");
                    }
                    xml.writer.WriteString(XlsxShared.GetControlString(si.vValue));
                    xml.writer.WriteEndElement();

                    xml.writer.WriteStartElement("phoneticPr", namespaceURI);
                    xml.writer.WriteAttributeString("fontId", si.vParam.ToString());
                    xml.writer.WriteEndElement();
                    xml.writer.WriteEndElement();
                    return true;
                }
            }

            // 下層タグを順に選択して出力
            int firstPhonetic =-1;
            // Marks where a worksheet's main children were written among its children, or stays -1
            // if they have not been written yet.
            int cCount =childNodeList.Count;
            for (int i =0 ; i < cCount ; ++i)
            {
                // 子データの取得
                XlsxBase lc =childNodeList[i];
                // Typed children are written through their own node, not through the wrapper.
                if (lc.customClass!=null)
                {
                    lc =lc.customClass;
                }
                // For example, a child flagged BASEFLAG_NoExportByCountZero whose main list is
                // empty produces no tag at all.
                if ((lc.baseExtendFlags&BASEFLAG_NoExportByCountZero)!=0 && lc.GetMainChildCount() ==0)
                {
                    // 出力しない
                    continue;
                }

                // 出力
                lc.SetDefaultElementData(xml, namespaceURI);
                // A worksheet writes its main children once, right after the child that is
                // phoneticPr or that comes just before dataValidations, printOptions or
                // pageMargins. For example, with children sheetViews, cols, pageMargins, they go
                // after cols. For the last child the next index is clamped to itself, so only that
                // child's own name can match.
                if (mainNodeList.Count > 0 && string.Compare(nodeName, "worksheet")==0 && firstPhonetic==-1)
                {
                    if (string.Compare(lc.nodeName, "phoneticPr")==0
                     || string.Compare(this.childNodeList[Math.Min(i+1, cCount-1)].nodeName, "dataValidations")==0
                     || string.Compare(this.childNodeList[Math.Min(i+1, cCount-1)].nodeName, "printOptions")==0
                     || string.Compare(this.childNodeList[Math.Min(i+1, cCount-1)].nodeName, "pageMargins")==0)
                    {
                        foreach (XlsxBase px in this.mainNodeList)
                        {
                            px.SetElementData(xml, namespaceURI);
                        }
                        firstPhonetic =i;
                    }
                }
            }
            // cCount now counts main children; the cell check and the shared-string loop below
            // both rely on this value.
            cCount =mainNodeList.Count;
            // A worksheet's main children are written here only when they were not placed among
            // its children above; other nodes write them here, after all their children.
            if (cCount > 0 && (string.Compare(nodeName, "worksheet") !=0 || firstPhonetic==-1))
            {
                foreach (XlsxBase px in mainNodeList)
                {
                    px.SetElementData(xml, namespaceURI);
                }
            }

            // タグ内の情報出力
            if (string.IsNullOrEmpty(nodeValue)==false)
            {
                // Text of t, and of v directly under c, passes through GetControlString. Any other
                // text gets only the writer's own escaping.
                if (string.Compare(nodeName, "t")==0 || (string.Compare(nodeName, "v")==0 && parent!=null && string.Compare(parent.nodeName, "c")==0))
                {
                    xml.writer.WriteString(XlsxShared.GetControlString(nodeValue));
                }
                else
                {
                    xml.writer.WriteString(nodeValue);
                }
            }

            // sst に関しては独自保存
            else
            {
                // cタグが空バリューなら
                if (cCount ==0 && string.Compare(nodeName, "c")==0 && GetType()==typeof(CT_c))
                {
                    // v,f情報の選択
                    cell =(CT_c)this;
                    if (cell.vMode==1)
                    {
                        xml.writer.WriteStartElement("v", namespaceURI);
                        xml.writer.WriteString(cell.vValue.ToString());
                        xml.writer.WriteEndElement();
                    }
                }

                // A shared-string table writes its entries from the separate CS_sst list, starting
                // at index cCount. The first cCount entries are therefore taken to be those
                // already written as main children. This branch runs only when the table node has
                // no text of its own.
                if (string.Compare(nodeName, "sst")==0)
                {
                    // The node named sst must be a CT_sst, because the cast is unchecked.
                    CS_sst sst =((CT_sst)this).sst;
                    int end =sst.mainNodeList.Count;
                    for (int i =cCount ; i < end ; ++i)
                    {
                        string px =sst.mainNodeList[i].s;
                        int lenPx =px.Length;

                        xml.writer.WriteStartElement("si", namespaceURI);

                        // 改行コードが入った時に、先頭スペースが消滅するのを防ぐ
                        xml.writer.WriteStartElement("t", namespaceURI);
                        // xml:space="preserve" is added when the first or last character is in
                        // U+0001..U+0020. For example, " total" or "a\n" gets it and "ab" does
                        // not; U+0000 is excluded.
                        if ((lenPx > 0 && px[0] > '\0' && px[0] <= ' ') || (lenPx > 0 && px[lenPx-1] > '\0' && px[lenPx-1] <= ' '))
                        {
                            xml.writer.WriteAttributeString("xml", "space", null, "preserve");
                        }
                        xml.writer.WriteString(XlsxShared.GetControlString(px));
                        xml.writer.WriteEndElement();

                        // A phoneticPr with the fixed fontId 2 is written only for non-empty
                        // strings.
                        if (lenPx > 0)
                        {
                            xml.writer.WriteStartElement("phoneticPr", namespaceURI);
                            xml.writer.WriteAttributeString("fontId", "2");
                            xml.writer.WriteEndElement();
                        }

                        xml.writer.WriteEndElement();
                    }
                }
            }

            // 先頭タグの終了
            xml.writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Count used by the output filter, RemoveChild, IsSameKey, GetFirstChild, GetLastChild and
        /// KeepOnlyOneChild. Subclasses may override it.
        /// </summary>
        internal virtual int GetMainChildCount()
        {
            return (mainNodeList.Count);
        }

        internal void SetOriginalNodeName(
            string name)
        {
            if (name!=null)
            {
                this.nodeName =name;
            }
            return;
        }

        /// <summary>
        /// Does nothing for a null reader, so a wrapper made without a reader keeps a null name.
        /// </summary>
        internal void SetOriginalNodeName(
            XmlReader reader)
        {
            if (reader!=null && reader.Name!=null)
            {
                this.nodeName =reader.Name;
            }
            return;
        }

        /// <summary>
        /// Creates an empty generic child with the given tag and registers it, through a nameless
        /// wrapper, at the end of childNodeList, so it is written after the existing children. It
        /// is not added to mainNodeList and does not call SetModify.
        /// </summary>
        internal XlsxBase CreateChild(
            string tagName)
        {
            XlsxBase lc =new XlsxBase( );
            lc.SetParent(this, tagName);
            AppendDefaultNodeList(null, lc, -1, false);
            return (lc);
        }

        /// <summary>
        /// Main-list operations default to mainNodeList when no list is given.
        /// </summary>
        internal override int AddChild(
            XlsxBase child,
            int insertPosition = -1,
            IList<XlsxBase> items = null)
        {
            return base.AddChild(child, insertPosition, items==null ? mainNodeList : items);
        }

        internal override int SortedAddChild(
            XlsxBase child,
            IList<XlsxBase> items = null)
        {
            return base.SortedAddChild(child, items==null ? mainNodeList : items);
        }

        /// <summary>
        /// Delegates to the base comparison, which also decides key equality in IsSameKey.
        /// </summary>
        internal override int ChildCompare(
            XlsxBase item1,
            XlsxBase item2)
        {
            return (base.ChildCompare(item1, item2));
        }

        /// <summary>
        /// Disposes and removes count main children starting at index. Returns false without any
        /// change when the range goes past the list. A count of zero or less passes that check but
        /// removes nothing. For example, with 5 children, index 3 and count 2 removes the last two,
        /// while index 4 and count 2 returns false.
        /// </summary>
        internal bool RemoveChild(
            int index,
            int count = 1)
        {
            if (index < 0 || index+count > GetMainChildCount())
            {
                return false;
            }

            if (count > 0)
            {
                for (int i =0 ; i < count ; ++i)
                {
                    XlsxBase lc =mainNodeList[index+i];
                    // Each removed node is disposed before the range is cut out, so callers must
                    // not keep using it.
                    lc.Dispose( );
                }

                mainNodeList.RemoveRange(index, count);
            }
            return (true);
        }

        /// <summary>
        /// True only when index is in range and ChildCompare reports the child and the main child
        /// at index as equal.
        /// </summary>
        internal bool IsSameKey(
            XlsxBase child,
            int index)
        {
            if (index < 0 || index >= GetMainChildCount())
            {
                return false;
            }

            if (ChildCompare(child, mainNodeList[index]) !=0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches mainNodeList when items is null; searchMode is passed to the base search
        /// unchanged.
        /// </summary>
        internal int BinarySearch(
            XlsxBase child,
            SearchMode searchMode,
            IList<XlsxBase> items)
        {
            return (base.BinarySearch(child, searchMode, items==null ? mainNodeList : items));
        }

        /// <summary>
        /// Copies the name, value, modify flag and attributes from s, and deep-copies its
        /// childNodeList into plain XlsxBase nodes, appending to what this node already holds.
        /// parent and customClass are copied as references, so typed children are shared with s,
        /// and each copied child keeps the parent of its source. mainNodeList and baseExtendFlags
        /// are not copied.
        /// </summary>
        internal void Copy(
            XlsxBase s)
        {
            this.modify =s.modify;
            this.nodeName =s.nodeName;
            this.nodeValue =s.nodeValue;
            this.parent =s.parent;
            this.customClass =s.customClass;

            int count =s.attributeList.Count;
            for (int i =0 ; i < count ; ++i)
            {
                // New attribute objects are created, so later edits to one node's attributes leave
                // the other node's alone.
                XlsxBaseAttr lc =new XlsxBaseAttr( );
                lc.name =s.attributeList[i].name;
                lc.value =s.attributeList[i].value;
                attributeList.Add(lc);
            }

            count =s.childNodeList.Count;
            for (int i =0 ; i < count ; ++i)
            {
                XlsxBase lc =new XlsxBase( );
                lc.Copy(s.childNodeList[i]);
                childNodeList.Add(lc);
            }
            return;
        }

        /// <summary>
        /// Returns null for a null color. Otherwise builds a color node with the given name, or
        /// "color" when the name is null, and registers it at the end of childNodeList through a
        /// wrapper. It then marks this node and its ancestors as modified.
        /// </summary>
        internal CT_color CreateColor(
            ColorDefine col,
            string name)
        {
            if (col==null)
            {
                return (null);
            }

            CT_color lcColor =new CT_color( );
            lcColor.SetParent(this, (name==null ? "color" : name));
            lcColor.colorDefine =col;
            lcColor.KeyToTag( );
            AppendDefaultNodeList(null, lcColor, -1, false);
            SetModify( );
            return (lcColor);
        }

        /// <summary>
        /// Returns the first main child, or null when the main list is empty.
        /// </summary>
        internal XlsxBase GetFirstChild()
        {
            if (GetMainChildCount() ==0)
            {
                return (null);
            }
            return (mainNodeList[0]);
        }

        /// <summary>
        /// Returns the last main child, or null when there is none.
        /// </summary>
        internal XlsxBase GetLastChild()
        {
            if (GetMainChildCount() ==0)
            {
                return (null);
            }
            return (mainNodeList[GetMainChildCount()-1]);
        }

        /// <summary>
        /// Keeps only the first main child with the given name within the first run of such
        /// children, and disposes the run's other members. Scanning stops at the first non-matching
        /// node after a match, so later matches are left in place. For example, a, b, b, b, c, b
        /// with name b returns the b at index 1, removes indices 2 and 3, and leaves a, b, c, b.
        /// The node is marked modified whenever a match exists, even if nothing is removed.
        /// </summary>
        internal XlsxBase KeepOnlyOneChild(string name)
        {
            int count =GetMainChildCount();
            if (count < 1)
            {
                return null;
            }

            int start =-1;
            int count2 =0;
            XlsxBase result =null;
            for (int i =0 ; i < count ; ++i)
            {
                XlsxBase cBase =mainNodeList[i];
                if (cBase!=null && cBase.nodeName!=null && string.Compare(cBase.nodeName, name)==0)
                {
                    if (result==null)
                    {
                        result =cBase;
                    }
                    else
                    {
                        if (start==-1)
                        {
                            start=i;
                        }
                        count2 +=1;
                    }
                }

                else if (result!=null)
                {
                    break;
                }
            }
            if (result==null)
            {
                return null;
            }

            SetModify();
            if (count2 !=0)
            {
                RemoveChild(start, count2);
            }
            return result;
        }

        // 指定した名称のextension内にデータの読み込み
        protected bool AppendDefaultChildNodeList(
            XmlReader reader)
        {
            // Reads the element the reader sits on into this node: its attributes, its text as
            // nodeValue, and each child element as a generic wrapper, recursing through
            // AppendDefaultNodeList. The reader is left on this element's end tag, or on the
            // element itself when it is empty.
            if (reader.HasAttributes)
            {
                int count =reader.AttributeCount;
                for (int i =0 ; i < count ; ++i)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                return true;
            }

            for (;;)
            {
                if (reader.Read()==false)
                {
                    break;
                }

                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                else if (reader.NodeType == XmlNodeType.Text
                        || reader.NodeType == XmlNodeType.Whitespace
                        || reader.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    // Later text nodes overwrite earlier ones, so for content like a<b/>c,
                    // nodeValue ends as c.
                    nodeValue =reader.Value;
                }

                else if (reader.NodeType == XmlNodeType.Element)
                {
                    AppendDefaultNodeList(reader, null, -1, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Parses a typed child into the field passed by ref, with this node as its parent so that
        /// SetModify reaches here. The child is then registered through a wrapper at the end of
        /// childNodeList. The wrapper takes its name from the reader, which after parsing sits on
        /// the child's end tag or on the empty element; both carry the child's name.
        /// </summary>
        protected void GET_ELEMNTDATA_MACRO_CHILD_NODE<T>(
            ref T TAGNAME,
            XmlReader reader) where T : XlsxBase, new()
        {
            TAGNAME =new T();
            TAGNAME.SetParent(this, null);
            TAGNAME.GetElementData(reader);
            AppendDefaultNodeList(reader, TAGNAME, -1, false);
            return;
        }

        /// <summary>
        /// Same steps as GET_ELEMNTDATA_MACRO_CHILD_NODE.
        /// </summary>
        protected void GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE<T>(
            ref T TAGNAME,
            XmlReader reader) where T : XlsxBase, new()
        {
            TAGNAME =new T();
            TAGNAME.SetParent(this, null);
            TAGNAME.GetElementData(reader);
            AppendDefaultNodeList(reader, TAGNAME, -1, false);
            return;
        }

        /// <summary>
        /// Parses a typed child and adds it directly to mainNodeList without a wrapper. It is
        /// therefore written with the main children and is not found by SearchDefaultNodeList.
        /// </summary>
        protected void GET_ELEMNTDATA_MACRO_CHILD_ARRAY<T>(
            XmlReader reader) where T : XlsxBase, new()
        {
            T TAGNAME =new T();
            TAGNAME.SetParent(this, null);
            TAGNAME.GetElementData(reader);
            mainNodeList.Add(TAGNAME);
            return;
        }

        protected void GET_ELEMNTDATA_MACRO_CHILD_ARRAY_WITH_VALUE<T>(
            XmlReader reader) where T : XlsxBase, new()
        {
            T TAGNAME =new T();
            TAGNAME.SetParent(this, null);
            TAGNAME.GetElementData(reader);
            // GetElementData reads the text and leaves the reader on the end tag, whose Value is
            // empty, so the text it read is kept; the reader's Value is taken only when none was.
            TAGNAME.nodeValue =TAGNAME.nodeValue ?? reader.Value;
            mainNodeList.Add(TAGNAME);
            return;
        }

        /// <summary>
        /// Expects the reader to be on an attribute. The object stored in attributeList is the one
        /// assigned to ATTRNAME, so the field and the list share it, and a later change to the
        /// field's value is written out.
        /// </summary>
        protected void GET_ELEMNTDATA_MACRO_ATTRIBUTES(
            ref XlsxBaseAttr ATTRNAME,
            XmlReader reader)
        {
            ATTRNAME =new XlsxBaseAttr();
            ATTRNAME.value =reader.Value;
            LearnAttribute(reader.Name, reader.Value, ATTRNAME, false, -1);
            return;
        }

        /// <summary>
        /// Removes the first wrapper in childNodeList whose name matches TAGSTRS and disposes
        /// TAGNAME. Nothing happens when TAGNAME is null or no wrapper matches.
        /// </summary>
        protected void DELETE_DEFAULT_NODE_TAG<T>(
            T TAGNAME,
            string TAGSTRS) where T : XlsxBase, new()
        {
            if (TAGNAME !=null)
            {
                int index =SearchDefaultNodeList(TAGSTRS);
                if (index>=0)
                {
                    childNodeList.RemoveAt(index);
                    TAGNAME.Dispose();
                    TAGNAME=default(T);
                }
            }
            return;
        }
	}

    /// <summary>
    /// Collects nodes so that they are disposed together when this table is disposed.
    /// </summary>
    internal class XlsxDeleteTable : XlsxDisposable
    {
        internal List <XlsxBase> deleteList = new List <XlsxBase>();

        public XlsxDeleteTable()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed && disposing)
            {
                int count =deleteList.Count;
                for (int i =0 ; i < count ; ++i)
                {
                    deleteList[i].Dispose();
                }
                deleteList.Clear();
                deleteList =null;
            }
        }

        /// <summary>
        /// Every node added here is disposed along with the table.
        /// </summary>
        internal void Add(XlsxBase child)
        {
            deleteList.Add(child);
        }
	}

    /// <summary>
    /// Generic node that also carries an XlsxDrawType value in optionParam.
    /// </summary>
    internal class XlsxBaseDrw : XlsxBase
    {
        internal XlsxDrawType optionParam;

        public XlsxBaseDrw()
        {
        }
    }
}
