/*
 * Reads the attributes of a calculation-properties element into one field per known attribute
 * name. The constructor that takes a reader sets the parent first and then parses at once; the
 * parameterless one leaves every field null. GetElementData walks the attributes by index. Each
 * recognized name is passed with its field by ref to GET_ELEMNTDATA_MACRO_ATTRIBUTES, and any
 * other name goes to LearnAttribute. The reader is then put back on the element. Child nodes are
 * not read, so the caller handles whatever follows the element's start tag.
 */
using System.Xml;


//------------------------------------------------------
//
// [2013/3/26] added for xlsx
//
//------------------------------------------------------
namespace JalvoRia.Xlsx
{
    class CT_calcPr : XlsxBase
    {
        internal XlsxBaseAttr calcCompleted;
        internal XlsxBaseAttr calcId;
        internal XlsxBaseAttr calcMode;
        internal XlsxBaseAttr calcOnSave;
        internal XlsxBaseAttr concurrentCalc;
        internal XlsxBaseAttr concurrentManualCount;
        internal XlsxBaseAttr fullCalcOnLoad;
        internal XlsxBaseAttr fullPrecision;
        internal XlsxBaseAttr iterate;
        internal XlsxBaseAttr iterateCount;
        internal XlsxBaseAttr iterateDelta;
        internal XlsxBaseAttr refMode;

        public CT_calcPr()
        {
        }

        /// <summary>
        /// The reader must be on the element's start tag, because GetElementData reads
        /// HasAttributes and AttributeCount from the current node. SetParent runs first, so the
        /// parent is already set while parsing.
        /// </summary>
        public CT_calcPr(XmlReader reader, XlsxBase parent)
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
                // Attributes are visited by position, from 0 to AttributeCount-1. The count is
                // taken before the loop and MoveToAttribute(book) repositions the reader on each
                // pass, so the order of attributes in the XML does not matter.
                for (int book = 0; book < attributeCount; book++)
                {
                    reader.MoveToAttribute(book);
                    string smime;
                    // Matching uses the qualified name exactly as written, case-sensitive, so a
                    // prefixed name such as "x:calcId" falls through to LearnAttribute. Each case
                    // ends in continue, which skips that fallback.
                    switch ((smime = reader.Name))
                    {
                        case "calcCompleted":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref calcCompleted, reader);
                            continue;
                        case "calcId":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref calcId, reader);
                            continue;
                        case "calcMode":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref calcMode, reader);
                            continue;
                        case "calcOnSave":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref calcOnSave, reader);
                            continue;
                        case "concurrentCalc":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref concurrentCalc, reader);
                            continue;
                        case "concurrentManualCount":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref concurrentManualCount, reader);
                            continue;
                        case "fullCalcOnLoad":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fullCalcOnLoad, reader);
                            continue;
                        case "fullPrecision":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fullPrecision, reader);
                            continue;
                        case "iterate":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref iterate, reader);
                            continue;
                        case "iterateCount":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref iterateCount, reader);
                            continue;
                        case "iterateDelta":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref iterateDelta, reader);
                            continue;
                        case "refMode":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref refMode, reader);
                            continue;
                    }
                    // Reached only for names with no case above; the raw name and value are passed
                    // on, and no field is filled.
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Read the attribute information.
                reader.MoveToElement();
            }
            // Always true; nothing in this method reports failure.
            return true;
        }
    }
}
