/*
 * Reads one entry of the workbook's sheet list. The name, sheetId, state, type and r:id attributes
 * are bound to their fields, and any other attribute is kept through LearnAttribute. The sheetId
 * text is then parsed into internalSheetId for numeric use.
 */
using System;
using System.Xml;

namespace JalvoRia.Xlsx

{

    internal class CT_sheet : XlsxBase
    {
        internal XlsxBaseAttr name;
        internal XlsxBaseAttr sheetId;
        internal XlsxBaseAttr state;
        internal XlsxBaseAttr type;
        internal XlsxBaseAttr r_id;
        /// <summary>
        /// -1 marks an entry without a numeric sheet id, both before reading and when the attribute
        /// text is empty.
        /// </summary>
        internal int internalSheetId = -1;

        public CT_sheet()
            : base()
        {
        }
        public CT_sheet(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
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
                    switch (reader.Name)
                    {
                        case "name":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader);
                            break;
                        case "sheetId":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref sheetId, reader);
                            break;
                        case "state":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref state, reader);
                            break;
                        case "type":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref type, reader);
                            break;
                        // Matched by the qualified name as written, so the relationship id is
                        // recognised only when its prefix is literally r.
                        case "r:id":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref r_id, reader);
                            break;
                        default:
                            LearnAttribute(reader.Name, reader.Value, null, false);
                            break;
                    }
                }
                reader.MoveToElement();
            }
            // Int32.Parse throws on text that is not an integer: "3" gives 3, while "abc" ends the
            // read with an exception.
            internalSheetId = String.IsNullOrEmpty(sheetId.value) ? -1 : Int32.Parse(sheetId.value);
            return true;
        }
    }

}
