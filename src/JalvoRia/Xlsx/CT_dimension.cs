/*
 * Reads a worksheet dimension element and turns its cell-range reference into numbers. The ref
 * attribute is kept in a field, while other attributes and any child elements go through the base
 * class's generic handling. SetRef later converts that stored reference into four integer corner
 * coordinates.
 */
namespace JalvoRia.Xlsx
{
    class CT_dimension : XlsxBase
    {
        // attribute
        internal XlsxBaseAttr reference;    // ref

        // member
        internal int rsx = -1;
        internal int rsy = -1;
        internal int rex = -1;
        internal int rey = -1;

        //----function----
        public CT_dimension() { }

        public CT_dimension(System.Xml.XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);

            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "ref": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader); break;
                        default: LearnAttribute(reader.Name, reader.Value); break;
                    }
                }
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            if (reader.IsEmptyElement) return true;

            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.EndElement) break;
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }

        //----
        // 指定範囲の設定
        //--
        internal void SetRef()
        {
            // SetRef dereferences reference, so it needs a ref attribute to have been read. All
            // four corners are reset to -1 first. If A1toXYW returns false, rsx is forced back to
            // -1, so a caller can test rsx < 0 to find a reference that did not convert. The
            // distrib and grid outputs are received here and then discarded.
            int distrib = 0;
            int grid = 0;
            rsx = rsy = rex = rey = -1;
            if (!XlsxShared.A1toXYW(reference.value, ref rsx, ref rsy, ref rex, ref rey, ref distrib, ref grid)) rsx = -1;
        }
    }
}
