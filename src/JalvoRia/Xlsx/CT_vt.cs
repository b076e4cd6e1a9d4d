/*
 * Generic node that attaches itself to its parent and parses its element through the base class.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_vt : XlsxBase
    {
        public CT_vt()
        {
        }
        public CT_vt(System.Xml.XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);

            GetElementData(reader);
        }
    };
}
