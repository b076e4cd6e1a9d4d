/*
 * Reads the workbook's sheet list. Each sheet child becomes a CT_sheet collected through
 * GET_ELEMNTDATA_MACRO_CHILD_ARRAY, other children are preserved through AppendDefaultNodeList,
 * and afterwards the highest sheet id is stored in maxSheetId. CreateSheet builds a new entry with
 * blank attributes, and SelectId finds one by relationship id.
 */
using System;
using System.Xml;

namespace JalvoRia.Xlsx

{
    internal class CT_sheets : XlsxBase
    {
        /// <summary>
        /// Highest numeric sheetId found by GetElementData; CreateSheet does not update it.
        /// </summary>
        internal int maxSheetId;

        public CT_sheets()
            : base()
        {
        }

        public CT_sheets(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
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
                            case "sheet":
                                GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_sheet>(reader);
                                break;
                            default:
                                AppendDefaultNodeList(reader, null);
                                break;
                        }
                    }
                }
            }
            // Recomputed from scratch on each read. An id that fails to parse counts as 0 and
            // never raises the maximum, so ids 1, 4 and 2 give 4.
            maxSheetId = 0;
            foreach (CT_sheet data in mainNodeList)
            {
                Int32.TryParse(data.sheetId.value, out Int32 sheetId);
                if (maxSheetId < sheetId)
                    maxSheetId = sheetId;
            }
            return true;
        }

        /// <summary>
        /// Builds a sheet whose five attributes all exist with empty values and are registered
        /// through LearnAttribute, leaving the caller only the values to fill in. The sheet joins
        /// the list only when appendList is true, but the list is marked modified either way.
        /// </summary>
        internal CT_sheet CreateSheet(bool appendList)
        {
            CT_sheet sheetData = new CT_sheet();
            sheetData.sheetId = new XlsxBaseAttr();
            sheetData.name = new XlsxBaseAttr();
            sheetData.state = new XlsxBaseAttr();
            sheetData.type = new XlsxBaseAttr();
            sheetData.r_id = new XlsxBaseAttr();
            sheetData.SetParent(this, "sheet");
            sheetData.sheetId.value = "";
            sheetData.name.value = "";
            sheetData.state.value = "";
            sheetData.type.value = "";
            sheetData.r_id.value = "";
            sheetData.LearnAttribute("name", null, sheetData.name, false);
            sheetData.LearnAttribute("sheetId", null, sheetData.sheetId, false);
            sheetData.LearnAttribute("state", null, sheetData.state, false);
            sheetData.LearnAttribute("type", null, sheetData.type, false);
            sheetData.LearnAttribute("r:id", null, sheetData.r_id, false);
            if (appendList)
                AddChild(sheetData);
            SetModify();
            return sheetData;
        }

        /// <summary>
        /// Returns the first sheet whose r:id equals Id under a case-sensitive comparison and sets
        /// index to its position. When nothing matches it returns null and leaves index as passed
        /// in.
        /// </summary>
        internal CT_sheet SelectId(string Id, ref int index)
        {
            int childCount = GetMainChildCount();
            for (int i = 0; i < childCount; i++)
            {
                CT_sheet sheetChildData = (CT_sheet)mainNodeList[i];
                if (sheetChildData != null)
                {
                    if (XlsxBaseAttr.IsValid(sheetChildData.r_id) && sheetChildData.r_id.value != null && String.Compare(sheetChildData.r_id.value, Id) == 0)
                    {
                        index = i;
                        return sheetChildData;
                    }
                }
            }
            return null;
        }
    }

}
