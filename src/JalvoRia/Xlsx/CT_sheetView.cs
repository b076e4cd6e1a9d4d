/*
 * Reads sheet-view and page-margin elements from worksheet XML. sheetViews holds sheetView
 * elements, and a sheetView may hold one selection. Each element reader moves through its
 * attributes and stores the ones it knows in XlsxBaseAttr fields. Every other attribute goes to
 * LearnAttribute, and unknown children go to AppendDefaultNodeList. SetActivate changes a sheet
 * view so it opens at a given cell, writing topLeftCell and the selection's activeCell and sqref.
 * It creates the selection if there is none.
 */
using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Holds a selection element. Only activeCell and sqref are captured into fields by this
    /// parser, while activeCellId, pane and simple arrive through the default LearnAttribute
    /// branch.
    /// </summary>
    class CT_selection : XlsxBase
    {
        // attribute
        internal XlsxBaseAttr activeCell;       // ref 
        internal XlsxBaseAttr activeCellId;     // unsignedInt
        internal XlsxBaseAttr pane;             // ST_Pane
        internal XlsxBaseAttr simple;           // boolean
        internal XlsxBaseAttr sqref;            // Sequence(ref)

        //----function----
        public CT_selection() { }

        public CT_selection(System.Xml.XmlReader reader, XlsxBase parent)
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
                        case "activeCell": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref activeCell, reader); break;
                        case "sqref": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref sqref, reader); break;
                        default: LearnAttribute(reader.Name, reader.Value); break;
                    }
                }
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // A selection's child nodes are not read. The method returns with the reader back on
            // the element node.
            return true;
        }
    }

    /// <summary>
    /// Of the declared view attributes, only showZeros, tabSelected and workbookViewId are filled
    /// while parsing. The others go through LearnAttribute, except topLeftCell, which SetActivate
    /// also fills.
    /// </summary>
    class CT_sheetView : XlsxBase
    {
        // attribute
        internal XlsxBaseAttr colorId;                  // unsignedInt
        internal XlsxBaseAttr defaultGridColor;         // boolean
        internal XlsxBaseAttr rightToLeft;              // boolean
        internal XlsxBaseAttr showFormulas;             // boolean
        internal XlsxBaseAttr showGridLines;            // boolean
        internal XlsxBaseAttr showOutlineSymbols;       // boolean
        internal XlsxBaseAttr showRowColHeaders;        // boolean
        internal XlsxBaseAttr showRuler;                // boolean
        internal XlsxBaseAttr showWhiteSpace;           // boolean
        internal XlsxBaseAttr showZeros;                // boolean
        internal XlsxBaseAttr tabSelected;              // boolean
        internal XlsxBaseAttr topLeftCell;              // ST_CellRef 
        internal XlsxBaseAttr view;                     // ST_SheetViewType 
        internal XlsxBaseAttr windowProtection;         // boolean
        internal XlsxBaseAttr workbookViewId;           // unsignedInt
        internal XlsxBaseAttr zoomScale;                // unsignedInt
        internal XlsxBaseAttr zoomScaleNormal;          // unsignedInt
        internal XlsxBaseAttr zoomScalePageLayoutView;  // unsignedInt
        internal XlsxBaseAttr zoomScaleSheetLayoutView; // unsignedInt

        // member
        internal CT_selection selection;

        //----function----
        public CT_sheetView() { }

        public CT_sheetView(System.Xml.XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        /// Drops the reference to the selection child when disposing explicitly, and then runs the
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    selection = null;
                }
            }
            base.Dispose(disposing);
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
                        case "showZeros": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref showZeros, reader); break;
                        case "tabSelected": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref tabSelected, reader); break;
                        case "workbookViewId": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref workbookViewId, reader); break;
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
                        // At most one selection element is expected, and it is stored in the
                        // selection field.
                        case "selection": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_selection>(ref selection, reader); break;   // minOccurs="0" maxOccurs="1"
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }

        //----
        // 起動時のセル位置を設定
        //----
        internal bool SetActivate(string cellArea)
        {
            if (!XlsxBaseAttr.IsValid(topLeftCell)) topLeftCell = new XlsxBaseAttr();
            // Only the first cell of cellArea becomes topLeftCell. "B2:D5" gives "B2", and
            // "A1,C3:D4" gives "A1,C3" after the ':' split and then "A1" after the ',' split.
            // cellArea must not be null.
            string firstArea = cellArea.Split(':')[0];
            string firstCell = firstArea.Split(',')[0];
            topLeftCell.value = firstCell;
            LearnAttribute("topLeftCell", null, topLeftCell, true);

            // selectionが無ければ作成する
            if (selection == null)
            {
                // A new selection is attached as a child node and the view is marked modified, so
                // it is written out with the sheet.
                selection = new CT_selection();
                selection.SetParent(this, "selection");
                AppendDefaultNodeList(null, selection, 0);
                SetModify();
            }

            // selectionにactiveCellタグを上書きする
            if (!XlsxBaseAttr.IsValid(selection.activeCell)) selection.activeCell = new XlsxBaseAttr();
            selection.activeCell.value = firstCell;
            selection.LearnAttribute("activeCell", null, selection.activeCell, true);
            // sqref receives the whole cellArea string, while activeCell receives only its first
            // cell.
            if (!XlsxBaseAttr.IsValid(selection.sqref)) selection.sqref = new XlsxBaseAttr();
            selection.sqref.value = cellArea;
            selection.LearnAttribute("sqref", null, selection.sqref, true);

            return true;
        }
    }

    class CT_sheetViews : XlsxBase
    {
        // member
        internal CT_sheetView sheetView;

        //----function----
        public CT_sheetViews() { }

        public CT_sheetViews(System.Xml.XmlReader reader, XlsxBase parent)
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
                    LearnAttribute(reader.Name, reader.Value);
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
                        // Each sheetView element becomes a CT_sheetView child through the array
                        // helper. The sheetView field is not set by this parser.
                        case "sheetView": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_sheetView>(reader); break;     // minOccurs="1"
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }
    }

    //-------------------------------------------------------
    //　印刷時のページ余白
    //---
    class CT_pageMargins : XlsxBase
    {
        // attribute
        internal XlsxBaseAttr bottom;   // double
        internal XlsxBaseAttr footer;   // double
        internal XlsxBaseAttr header;   // double
        internal XlsxBaseAttr left;     // double
        internal XlsxBaseAttr right;    // double
        internal XlsxBaseAttr top;      // double

        //----function----
        public CT_pageMargins() { }

        /// <summary>
        /// Holds the print page margins. All six margin attributes are captured into fields, and
        /// any other attribute is passed to LearnAttribute.
        /// </summary>
        public CT_pageMargins(System.Xml.XmlReader reader, XlsxBase parent)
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
                        case "top": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref top, reader); break;
                        case "left": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref left, reader); break;
                        case "right": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref right, reader); break;
                        case "bottom": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref bottom, reader); break;
                        case "footer": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref footer, reader); break;
                        case "header": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref header, reader); break;
                        default: LearnAttribute(reader.Name, reader.Value); break;
                    }
                }
                // The margins element has no children to read, so parsing ends once the reader is
                // back on the element.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // no child
            return true;
        }
    }

}
