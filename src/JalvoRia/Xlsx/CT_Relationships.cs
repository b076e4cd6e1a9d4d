/*
 * Keeps a list of relationship entries and hands out new ids for them. Parsing reads child
 * Relationship elements up to the element's end tag. CreateRelationship and Import build entries
 * in code, add them with AddChild and mark the node modified. maxId is shared state: it stays -1
 * until CreateRelationship first scans the existing "rId<number>" ids. After that, each new entry
 * takes maxId + 1, and Import raises maxId to any larger imported number. SelectId finds an entry
 * by id, and RemoveChild takes that entry out of the list.
 */
using System;
using System.Xml;


//------------------------------------------------------
//
// [2013/3/26] added for xlsx
//
//------------------------------------------------------
namespace JalvoRia.Xlsx
{
    class CT_Relationships : XlsxBase
    {
        /// <summary>
        /// -1 means the existing ids have not yet been scanned; any value from 0 up is the highest
        /// number seen or issued so far.
        /// </summary>
        internal int maxId = -1;

        public CT_Relationships()
        {
        }

        public CT_Relationships(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        ///  入力配列から要素を取り込む
        /// </summary>
        ///<param name="reader">入力記号列のリーダー</param>
        ///<returns>true/false</returns>
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            // A self-closing element has no end tag, so reading on would run into sibling nodes;
            // return at once.
            if (reader.IsEmptyElement)
            {
                return true;
            }

            // The loop ends at the first EndElement it meets and treats it as this element's end
            // tag. A child element's own end tag must therefore already be consumed when control
            // returns here, or the loop stops early. Text, whitespace and comment nodes are
            // skipped.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string smime;
                    switch ((smime = reader.Name))
                    {
                        case "Relationship":
                            GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_Relationship>(reader);
                            continue;
                    }
                    // Element names other than Relationship are passed to AppendDefaultNodeList
                    // rather than dropped.
                    AppendDefaultNodeList(reader);
                }
            }
            return true;
        }

        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            return SetDefaultElementData(entry, xml, namespaceURI);
        }

        /// <summary>
        /// 登録
        /// </summary>
        ///<param name="sType">type</param>
        ///<param name="sTarget">target</param>
        ///<returns>新規登録したエレメント</returns>
        internal CT_Relationship CreateRelationship(string sType, string sTarget)
        {
            // Supplies the fixed namespace string below as the prefix for a short sType.
            return CreateRelationship(sType, sTarget, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/");
        }

        /// <summary>
        /// 登録
        /// </summary>
        ///<param name="sType">type</param>
        ///<param name="sTarget">target</param>
        ///<param name="namespaceURI">namespace</param>
        ///<returns>新規登録したエレメント</returns>
        internal CT_Relationship CreateRelationship(string sType, string sTarget, string namespaceURI)
        {
            CT_Relationship relationship = new CT_Relationship();
            relationship.Id = new XlsxBaseAttr();
            relationship.Type = new XlsxBaseAttr();
            relationship.Target = new XlsxBaseAttr();
            relationship.SetParent(this, "Relationship");

            // The scan runs only once; later calls reuse maxId. Example: ids rId1, rId3 and rId7
            // give maxId 7, so this call makes rId8 and the next call makes rId9 without
            // rescanning. An id such as "rIdX" fails TryParse, leaves id at 0 and does not raise
            // maxId.
            if (maxId == -1)
            {
                maxId = 0;
                foreach (CT_Relationship cur in mainNodeList)
                {
                    if ((XlsxBaseAttr.IsValid(cur.Id)) && string.Compare("rId", 0, cur.Id.value, 0, 3) == 0)
                    {
                        int id = 0;
                        int.TryParse(cur.Id.value.Substring(3), out id);
                        if (maxId < id)
                        {
                            maxId = id;
                        }
                    }
                }
            }
            // maxId is increased before formatting, so the new number is stored and used in one
            // step. RemoveChild never lowers maxId, so once the scan has happened, a removed
            // number is not issued again.
            relationship.Id.value = string.Format("rId{0}", maxId = maxId + 1);
            // A type that already starts with "http:" is taken as a full URI; otherwise
            // namespaceURI is put in front. For example, namespaceURI "ns/" and sType "image" give
            // "ns/image". The check is case-sensitive.
            if (string.Compare(sType, 0, "http:", 0, 5) == 0)
            {
                relationship.Type.value = sType;
            }
            else
            {
                relationship.Type.value = string.Format("{0}{1}", namespaceURI, sType);
            }
            relationship.Target.value = sTarget;

            // The attribute objects are passed with a null raw value, unlike parsing, which passes
            // the text read from the reader.
            relationship.LearnAttribute("Id", null, relationship.Id);
            relationship.LearnAttribute("Type", null, relationship.Type);
            relationship.LearnAttribute("Target", null, relationship.Target);

            AddChild(relationship);
            SetModify();
            return relationship;
        }

        /// <summary>
        /// 登録
        /// </summary>
        ///<param name="source">source</param>
        ///<param name="sTarget">targetモード</param>
        ///<returns>新規登録したエレメント</returns>
        internal CT_Relationship Import(CT_Relationship source, string sTarget)
        {
            // The copy keeps the source Id unchanged, and no new id is made. Once maxId has been
            // scanned, it is raised to an imported rId above it, so later ids do not repeat it.
            CT_Relationship newRs = new CT_Relationship();
            newRs.Id = new XlsxBaseAttr();
            newRs.Type = new XlsxBaseAttr();
            newRs.Target = new XlsxBaseAttr();
            newRs.SetParent(this, "Relationship");

            // source.Id and source.Type are read without a null check, so source must have both
            // set.
            newRs.Id.value = source.Id.value;
            if (maxId != -1 && XlsxBaseAttr.IsValid(newRs.Id) && string.Compare("rId", 0, newRs.Id.value, 0, 3) == 0)
            {
                int id = 0;
                int.TryParse(newRs.Id.value.Substring(3), out id);
                if (maxId < id)
                {
                    maxId = id;
                }
            }
            newRs.Type.value = source.Type.value;
            // A null sTarget keeps the source's target; any other value, including an empty
            // string, replaces it.
            newRs.Target.value = sTarget ?? source.Target.value;

            newRs.LearnAttribute("Id", null, newRs.Id);
            newRs.LearnAttribute("Type", null, newRs.Type);
            newRs.LearnAttribute("Target", null, newRs.Target);

            // TargetMode is copied only when the source has a valid, non-empty one; otherwise the
            // copy has none.
            if (XlsxBaseAttr.IsValid(source.TargetMode) && source.TargetMode.value.Length > 0)
            {
                newRs.TargetMode = new XlsxBaseAttr();
                newRs.TargetMode.value = source.TargetMode.value;
                newRs.LearnAttribute("TargetMode", null, newRs.TargetMode);
            }
            AddChild(newRs);
            SetModify();
            return newRs;
        }

        /// <summary>
        /// 指定するIdのエレメントを取得する
        /// </summary>
        ///<param name="Id">Id</param>
        ///<param name="index">見つけたId indexはput</param>
        ///<returns>見つかったエレメント(null代入なし)</returns>
        internal CT_Relationship SelectId(string Id, ref int index)
        {
            // Entries are searched in list order, and the first whose Id compares equal to the
            // argument is returned, with its position written to index. Null entries and entries
            // without a valid Id are skipped. When nothing matches, null is returned and index
            // keeps its old value.
            int count = this.GetMainChildCount();

            for (int book = 0; book < count; book++)
            {
                CT_Relationship rs = (CT_Relationship)mainNodeList[book];
                if (rs != null && XlsxBaseAttr.IsValid(rs.Id))
                {
                    if (string.Compare(rs.Id.value, Id) == 0)
                    {
                        index = book;
                        return rs;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 指定するエレメントを削除する
        /// </summary>
        ///<param name="deleteRelationship">削除エレメント(findで取得した値)</param>
        ///<returns>削除できたらTrue</returns>
        internal bool RemoveChild(CT_Relationship deleteRelationship)
        {
            int count = this.GetMainChildCount();

            for (int book = 0; book < count; book++)
            {
                // Entries are compared with ==, not by Id value, so pass the object returned by
                // SelectId, CreateRelationship or Import.
                if (deleteRelationship == mainNodeList[book])
                {
                    deleteRelationship = null;
                    mainNodeList.RemoveAt(book);
                    SetModify();
                    return true;
                }
            }
            return false;
        }


    }

}
