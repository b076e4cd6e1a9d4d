/*
 * Holds the workbook's defined names and keeps them consistent as sheets and cells change. Each
 * definedName child is read into mainNodeList as a CT_definedName. searchTable holds the same
 * objects in ChildCompare order, so SearchDefinedNameNo can find or add a name by binary search,
 * and each entry's orgTblNo points back to its position in mainNodeList. InsertSheet, DeleteSheet,
 * ChangeAddress and SetRenameFlag rewrite sheet ids and formulas; ChildCheckAndDelete, run from
 * SetElementData, flushes edited formulas and drops broken ones. The parent must be a CT_workbook,
 * because every formula parse uses its xlsxBookData.
 */
using System;
using System.Collections.Generic;

using System.Xml;

namespace JalvoRia.Xlsx

{

    internal class CT_definedNames : XlsxBase
    {
        /// <summary>
        /// Holds the same CT_definedName instances as mainNodeList, ordered by sheet scope and then
        /// by name. Its count is compared with the child count to decide when it must be rebuilt.
        /// </summary>
        internal List<XlsxBase> searchTable = new List<XlsxBase>();

        public CT_definedNames()
            : base()
        {
            Init();
        }

        public CT_definedNames(XmlReader reader, XlsxBase parent)
            : base()
        {
            Init();
            SetParent(parent, null);
            GetElementData(reader);
        }

        private void Init()
        {
            // Sets bit 0 of baseExtendFlags; both constructors call Init, so every instance has
            // it.
            baseExtendFlags |= 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed && disposing)
            {
                searchTable.Clear();
                searchTable = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int n = reader.AttributeCount;
                for (int i = 0; i < n; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "definedName":
                                GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_definedName>(reader);
                                break;
                            default:
                                AppendDefaultNodeList(reader, null);
                                break;
                        }
                    }
                }
            }
            return true;
        }

        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            ChildCheckAndDelete();
            return true;
        }

        /// <summary>
        /// Returns the index in mainNodeList of the name that matches the key's name and sheet
        /// scope, or -1. In create mode a missing name is appended and its new index returned, and
        /// an existing name gets its formula replaced when areas is given.
        /// </summary>
        internal int SearchDefinedNameNo(DefinedNameKey definedNameKey)
        {
            int childCount = GetMainChildCount();
            // The sort table is rebuilt lazily whenever its size differs from the child count, for
            // example after a load or after removals elsewhere. It is cleared and refilled from
            // mainNodeList at that point.
            if (childCount != searchTable.Count)
            {
                // Each rebuilt entry gets orgTblNo set to its current position, so indexes left
                // stale by earlier removals are corrected here too.
                searchTable.Clear();
                for (int i = 0; i < childCount; i++)
                {
                    CT_definedName nameChildData = (CT_definedName)mainNodeList[i];
                    nameChildData.orgTblNo = i;
                    SortedAddChild(nameChildData, searchTable);
                }
            }
            if (definedNameKey == null)
                return -1;
            // The probe sets only the name and the sheet scope, because ChildCompare reads only
            // those two fields.
            CT_definedName cData = new CT_definedName();
            cData.name = new XlsxBaseAttr();
            cData.name.value = definedNameKey.name;
            cData.internalLocalSheetId = definedNameKey.localSheetId;
            int pos = BinarySearch(cData, SearchMode.FindOnly, searchTable);
            if (pos >= 0)
            {
                CT_definedName foundData = (CT_definedName)searchTable[pos];
                if (definedNameKey.createMode && definedNameKey.areas != null)
                {
                    // The edit goes through orgTblNo into mainNodeList, and the text is parsed
                    // again so formulaCtrl matches the new nodeValue.
                    CT_definedName orgData = (CT_definedName)mainNodeList[foundData.orgTblNo];
                    orgData.nodeValue = definedNameKey.areas;
                    orgData.formulaCtrl.AnalysString(orgData.nodeValue, null, ((CT_workbook)parent).xlsxBookData);
                    SetModify();
                }
                return foundData.orgTblNo;
            }
            else
            {
                if (!definedNameKey.createMode)
                    return -1;
                cData = new CT_definedName();
                cData.name = new XlsxBaseAttr();
                cData.comment = new XlsxBaseAttr();
                cData.SetParent(this, "definedName");
                cData.name.value = definedNameKey.name;
                cData.comment.value = definedNameKey.comment;
                cData.nodeValue = definedNameKey.areas;
                cData.LearnAttribute("name", null, cData.name, false);
                cData.LearnAttribute("comment", null, cData.comment, false);
                // A negative localSheetId creates a workbook-wide name: no localSheetId attribute
                // is added, and internalLocalSheetId keeps its default.
                if (definedNameKey.localSheetId >= 0)
                {
                    cData.internalLocalSheetId = definedNameKey.localSheetId;
                    cData.localSheetId = new XlsxBaseAttr();
                    cData.localSheetId.value = cData.internalLocalSheetId.ToString();
                    cData.LearnAttribute("localSheetId", null, cData.localSheetId, false);
                }
                cData.formulaCtrl.AnalysString(cData.nodeValue, null, ((CT_workbook)parent).xlsxBookData);
                // orgTblNo records the old child count as the entry's position. With 3 existing
                // names the new one is index 3, which is also the value returned below.
                cData.orgTblNo = childCount;
                SetModify();
                AddChild(cData);
                SortedAddChild(cData, searchTable);
            }
            return childCount;
        }

        /// <summary>
        /// Orders names first by internalLocalSheetId, then by name ignoring case. A name on sheet
        /// 0 sorts before one on sheet 2 (0 - 2 = -2), and on the same sheet "Total" and "total"
        /// compare equal, so they count as one name. An item2 without a name makes item1 compare
        /// greater.
        /// </summary>
        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {

            CT_definedName n1 = (CT_definedName)item1;
            CT_definedName n2 = (CT_definedName)item2;
            if (n2.name.value == null || n2.name.value.Length <= 0)
                return 1;
            int s = n1.internalLocalSheetId - n2.internalLocalSheetId;
            if (s != 0)
                return s;
            return String.Compare(n1.name.value, n2.name.value, true);
        }

        /// <summary>
        /// Shifts sheet-scoped names after count sheets are inserted at start. With start 1 and
        /// count 2, a name on sheet 1 moves to 3 and one on sheet 0 is untouched. The shift keeps
        /// relative order, so searchTable stays sorted without a rebuild.
        /// </summary>
        internal bool InsertSheet(int start, int count)
        {
            int childCount = GetMainChildCount();
            for (int i = 0; i < childCount; i++)
            {
                CT_definedName nameChildData = (CT_definedName)mainNodeList[i];
                if (nameChildData.internalLocalSheetId >= start)
                {
                    nameChildData.internalLocalSheetId += count;
                    if (nameChildData.localSheetId == null)
                        nameChildData.localSheetId = new XlsxBaseAttr();
                    nameChildData.localSheetId.value = nameChildData.internalLocalSheetId.ToString();
                    nameChildData.SetModify();
                }
            }
            return true;
        }

        /// <summary>
        /// Removes every name scoped to the deleted sheet and moves names on later sheets down by
        /// one. Deleting sheet 1 drops the names on sheet 1, turns sheet 2 into 1, and leaves sheet
        /// 0 and workbook-wide names alone.
        /// </summary>
        internal bool DeleteSheet(int deleteLocalSheetId)
        {
            int childCount = GetMainChildCount();
            for (int i = 0; i < childCount; i++)
            {
                CT_definedName nameChildData = (CT_definedName)mainNodeList[i];
                if (nameChildData.internalLocalSheetId >= deleteLocalSheetId)
                {
                    if (nameChildData.internalLocalSheetId == deleteLocalSheetId)
                    {
                        // Before the removal, each searchTable entry at or after index i has its
                        // orgTblNo lowered by one, so the entries match mainNodeList after
                        // RemoveAt. The removed entry is then dropped from searchTable by
                        // reference.
                        int searchTableCount = searchTable.Count;
                        for (int j = 0; j < searchTableCount; j++)
                        {
                            CT_definedName searchData = (CT_definedName)searchTable[j];
                            if (searchData.orgTblNo >= i)
                                searchData.orgTblNo--;
                        }
                        for (int j = 0; j < searchTableCount; j++)
                        {
                            if (searchTable[j] == nameChildData)
                            {
                                searchTable.RemoveAt(j);
                                break;
                            }
                        }
                        nameChildData.SetModify();
                        nameChildData = null;
                        mainNodeList.RemoveAt(i);
                        // Stepping i back and lowering childCount makes the loop examine the entry
                        // that slid into index i.
                        i--;
                        childCount--;
                    }
                    else
                    {
                        nameChildData.internalLocalSheetId--;
                        if (nameChildData.localSheetId == null)
                            nameChildData.localSheetId = new XlsxBaseAttr();
                        nameChildData.localSheetId.value = nameChildData.internalLocalSheetId.ToString();
                        nameChildData.SetModify();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// With a sheet id of 0 or more, asks each name's formula to update its references to that
        /// sheet and marks the changed names modified. With a negative id, each formula already
        /// marked modified is written back into nodeValue and parsed again.
        /// </summary>
        internal bool SetRenameFlag(int targetSheetId)
        {
            int childCount = GetMainChildCount();
            if (targetSheetId >= 0)
            {
                for (int i = 0; i < childCount; i++)
                {
                    CT_definedName dataChildData = (CT_definedName)mainNodeList[i];
                    if (dataChildData != null)
                    {
                        dataChildData.formulaCtrl.ChangeSheetName(targetSheetId);
                        if (dataChildData.formulaCtrl.isModify)
                            dataChildData.SetModify();
                    }
                }
            }
            else
            {
                for (int i = 0; i < childCount; i++)
                {
                    CT_definedName dataChildData = (CT_definedName)mainNodeList[i];
                    if (dataChildData != null)
                    {
                        if (dataChildData.formulaCtrl.isModify)
                        {
                            dataChildData.formulaCtrl.FlashString(ref dataChildData.nodeValue);
                            dataChildData.formulaCtrl.AnalysString(dataChildData.nodeValue, null, ((CT_workbook)parent).xlsxBookData);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies a cell shift or deletion on targetSheetId to every name's formula through
        /// ChangeCtrlAddress. A false result removes the name from mainNodeList only, and the next
        /// SearchDefinedNameNo rebuilds searchTable. A true result marks the name modified and,
        /// when isChangeName is set, flushes the formula and parses it again.
        /// </summary>
        internal bool ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount, int targetSheetId)
        {
            int childCount = GetMainChildCount();
            for (int i = 0; i < childCount; i++)
            {
                CT_definedName dataChildData = (CT_definedName)mainNodeList[i];
                if (dataChildData != null)
                {
                    bool isDelete = dataChildData.formulaCtrl.ChangeCtrlAddress(targetSheetId, baseX, baseY, deleteXCount, deleteYCount,
                            moveXCount, moveYCount, true, false);
                    if (!isDelete)
                    {
                        dataChildData.SetModify();
                        dataChildData = null;
                        mainNodeList.RemoveAt(i);
                        i--;
                        childCount--;
                    }
                    else
                    {
                        if (isDelete)
                            dataChildData.SetModify();
                        if (((CT_workbook)parent).xlsxBookData.isChangeName)
                        {
                            dataChildData.formulaCtrl.FlashString(ref dataChildData.nodeValue);
                            dataChildData.formulaCtrl.AnalysString(dataChildData.nodeValue, null, ((CT_workbook)parent).xlsxBookData);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Finalises edited formulas before writing. For each name whose formula is marked
        /// modified, the text is flushed into nodeValue. A formula that reports an error removes
        /// the name, and a value starting with "#REF!" is cut to those five characters, so
        /// "#REF!+1" becomes "#REF!".
        /// </summary>
        internal bool ChildCheckAndDelete()
        {
            int childCount = GetMainChildCount();
            for (int i = 0; i < childCount; i++)
            {
                CT_definedName dataChildData = (CT_definedName)mainNodeList[i];
                if (dataChildData != null && dataChildData.formulaCtrl.isModify)
                {
                    dataChildData.formulaCtrl.FlashString(ref dataChildData.nodeValue);
                    if (dataChildData.formulaCtrl.error)
                    {
                        dataChildData = null;
                        mainNodeList.RemoveAt(i);
                        i--;
                        childCount--;
                    }
                    else if (dataChildData.nodeValue != null && String.Compare(dataChildData.nodeValue, 0, "#REF!", 0, 5) == 0)
                    {
                        dataChildData.nodeValue = dataChildData.nodeValue.Substring(0, 5);
                    }
                }
            }
            return true;
        }

    }

}
