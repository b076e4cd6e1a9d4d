/*
 * Reads the attributes of a file-version element into five fields, one per known attribute name.
 * The reader constructor sets the parent and then parses. Recognized names go by ref to
 * GET_ELEMNTDATA_MACRO_ATTRIBUTES, and any other name goes to LearnAttribute with its raw value.
 * Only attributes are read, and the reader ends back on the element.
 */
using System.Xml;


//------------------------------------------------------
//
// [2013/3/26] added for xlsx
//
//------------------------------------------------------
namespace JalvoRia.Xlsx
{
    class CT_fileVersion : XlsxBase
    {
        internal XlsxBaseAttr appName;
        internal XlsxBaseAttr lastEdited;
        internal XlsxBaseAttr lowestEdited;
        internal XlsxBaseAttr rupBuild;
        internal XlsxBaseAttr typelibIID;

        public CT_fileVersion()
        {
        }

        public CT_fileVersion(XmlReader reader, XlsxBase parent)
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
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                // The count is fixed before the loop and each pass moves to attribute index book,
                // so the order of attributes in the XML does not matter.
                for (int book = 0; book < attributeCount; book++)
                {
                    reader.MoveToAttribute(book);
                    string smime;
                    switch ((smime = reader.Name))
                    {
                        case "appName":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref appName, reader);
                            continue;
                        case "lastEdited":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref lastEdited, reader);
                            continue;
                        case "lowestEdited":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref lowestEdited, reader);
                            continue;
                        case "rupBuild":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref rupBuild, reader);
                            continue;
                        case "typelibIID":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref typelibIID, reader);
                            continue;
                    }
                    // Only names that matched no case reach this line, because each case ends in
                    // continue.
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Read the attribute information.
                reader.MoveToElement();
            }
            // There is no failure path; the result is always true.
            return true;
        }
    }
}
