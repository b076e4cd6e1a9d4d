/*
 * Reads a defined-name element. Its attributes fill one field each, and its text content becomes
 * nodeValue. After reading, a valid localSheetId is also turned into the integer
 * internalLocalSheetId, which stays -1 when the attribute is absent. As in the other element
 * classes, unknown attribute names go to LearnAttribute with their raw values, and DefinedNameKey
 * is a plain holder with no logic of its own.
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
    class DefinedNameKey
    {
        internal string name;
        internal string comment;
        internal string areas;
        /// <summary>
        /// Uses the same default as internalLocalSheetId in CT_definedName, which stays -1 when no
        /// localSheetId attribute is read.
        /// </summary>
        internal int localSheetId = -1;
        internal bool createMode = false;
    }

    class CT_definedName : XlsxBase
    {
        internal XlsxBaseAttr builtIn;
        internal XlsxBaseAttr comment;
        internal XlsxBaseAttr complex;
        internal XlsxBaseAttr customMenu;
        internal XlsxBaseAttr description;
        internal XlsxBaseAttr function;
        internal XlsxBaseAttr functionGroupId;
        internal XlsxBaseAttr help;
        internal XlsxBaseAttr hidden;
        internal XlsxBaseAttr localSheetId;
        internal XlsxBaseAttr name;
        internal XlsxBaseAttr publishToServer;
        internal XlsxBaseAttr shortcutKey;
        internal XlsxBaseAttr statusBar;
        internal XlsxBaseAttr vbProcedure;
        internal XlsxBaseAttr workbookParameter;
        //-----------------------------------------
        internal XlsxBaseAttr Parameter;
        internal XlsxBaseAttr xlm;
        // localSheetIdを数値化して格納
        internal int internalLocalSheetId = -1;
        // sheet11の場合は11をセット
        internal int orgTblNo = -1;
        // 式関連のパースデータ
        internal FormulaCtrl formulaCtrl = new FormulaCtrl();

        public CT_definedName()
        {
        }

        public CT_definedName(XmlReader reader, XlsxBase parent)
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
                for (int book = 0; book < attributeCount; book++)
                {
                    reader.MoveToAttribute(book);
                    string smime;
                    // Matching is exact and case-sensitive on the qualified name; Parameter and
                    // xlm are matched the same way as the other attributes.
                    switch ((smime = reader.Name))
                    {
                        case "name":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader);
                            continue;
                        case "comment":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref comment, reader);
                            continue;
                        case "localSheetId":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref localSheetId, reader);
                            continue;
                        case "builtIn":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref builtIn, reader);
                            continue;
                        case "complex":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref complex, reader);
                            continue;
                        case "customMenu":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref customMenu, reader);
                            continue;
                        case "description":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref description, reader);
                            continue;
                        case "function":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref function, reader);
                            continue;
                        case "functionGroupId":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref functionGroupId, reader);
                            continue;
                        case "help":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref help, reader);
                            continue;
                        case "hidden":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hidden, reader);
                            continue;
                        case "publishToServer":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref publishToServer, reader);
                            continue;
                        case "shortcutKey":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref shortcutKey, reader);
                            continue;
                        case "statusBar":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref statusBar, reader);
                            continue;
                        case "vbProcedure":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref vbProcedure, reader);
                            continue;
                        case "workbookParameter":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref workbookParameter, reader);
                            continue;
                        case "Parameter":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref Parameter, reader);
                            continue;
                        case "xlm":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref xlm, reader);
                            continue;
                    }
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Read the attribute information.
                reader.MoveToElement();
            }
            // This check comes after the attributes, since MoveToElement has put the reader back
            // on the element. A self-closing element has no text and no end tag to read.
            if (reader.IsEmptyElement)
            {
                return true;
            }

            // Collects the element's text up to the first end tag. Only Text and
            // SignificantWhitespace nodes are kept, and each one overwrites nodeValue, so the last
            // such node wins. For <definedName name="A">Sheet1!$A$1</definedName>, nodeValue
            // becomes "Sheet1!$A$1". Child elements, comments and CDATA nodes are skipped, and the
            // end tag of a child element would end the loop.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    nodeValue = reader.Value;
                }
                continue;
            }
            // TryParse writes 0 when the text is not a number, so "2" gives 2 but "abc" gives 0,
            // not -1. With no valid attribute, the field keeps -1.
            if( XlsxBaseAttr.IsValid( localSheetId ) ){
                Int32.TryParse( localSheetId.value,out internalLocalSheetId );
            }
            return true;
        }



    }
}
