/*
 * Reads an element that carries its value in a val attribute. That attribute is bound to the val
 * field through GET_ELEMNTDATA_MACRO_ATTRIBUTES, every other attribute is kept through
 * LearnAttribute, and the element's content is not read.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_COMMON_has_val_only : XlsxBase
    {
        /// <summary>
        /// Stays null when the element has no val attribute.
        /// </summary>
        internal XlsxBaseAttr val;

        public CT_COMMON_has_val_only()
            : base()
        {
        }
        public CT_COMMON_has_val_only(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        /// 【共通関数】引数のXmlReaderからXlsxでのXMLデータをXlsxBase構造にセット
        /// </summary>
        /// <paramref name="reader"/>読み取り元データ構造
        /// <returns>処理終了コード trueの時は正常終了</returns>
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
                        case "val":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref val, reader);
                            break;
                        default:
                            LearnAttribute(reader.Name, reader.Value, null, false);
                            break;
                    }
                }
                // Puts the reader back from the last attribute onto the element node, so the
                // caller resumes from the element itself and not from an attribute.
                reader.MoveToElement();
            }
            return true;
        }
    }

}
