/*
 * Holds one relationship entry, filling Id, Target, TargetMode and Type from attributes of exactly
 * those names when it is parsed from a reader. CT_Relationships instead builds entries with the
 * parameterless constructor and sets Id, Type, Target and sometimes TargetMode itself, so any
 * field not set stays null. Any other attribute goes to LearnAttribute, and the reader returns to
 * the element without reading children.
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
    class CT_Relationship : XlsxBase
    {
        internal XlsxBaseAttr Id;
        internal XlsxBaseAttr Target;
        internal XlsxBaseAttr TargetMode;
        internal XlsxBaseAttr Type;
        internal XmlsEntry xmlsEntry;

        public CT_Relationship()
        {
        }

        public CT_Relationship(XmlReader reader, XlsxBase parent)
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
                // Each index from 0 to AttributeCount-1 is visited once. Name matching is
                // case-sensitive, so an attribute named "id" would not fill Id.
                for (int book = 0; book < attributeCount; book++)
                {
                    reader.MoveToAttribute(book);
                    string smime;
                    switch ((smime = reader.Name))
                    {
                        case "Id":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref Id, reader);
                            continue;
                        case "Target":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref Target, reader);
                            continue;
                        case "TargetMode":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref TargetMode, reader);
                            continue;
                        case "Type":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref Type, reader);
                            continue;
                    }
                    // Only unmatched names get here; the matched cases continue past this call.
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Read the attribute information.
                reader.MoveToElement();
            }
            return true;
        }
    }
}
