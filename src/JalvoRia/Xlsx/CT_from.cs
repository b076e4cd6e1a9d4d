/*
 * Parses a cell-anchor position made of column, column offset, row and row offset, first into
 * text-valued child nodes and then into integers. Reading attaches the node to its parent and
 * records attributes generically. The four named children go to their fields and any other child
 * goes to the default node list. After the child loop, the four node values are parsed into a
 * private XlsxDrawRect that each instance owns. CreateChild builds a new, empty integer child
 * under this node for writing.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_from : XlsxBase
   {
      /// <summary>
      /// Integer copy of the four child values, filled only at the end of GetElementData; each
      /// instance starts with its own rectangle.
      /// </summary>
      XlsxDrawRect drawRect = new XlsxDrawRect();
      #region ""
      internal CT_COMMON_has_int_only col;
      internal CT_COMMON_has_int_only colOff;
      internal CT_COMMON_has_int_only row;
      internal CT_COMMON_has_int_only rowOff;
      #endregion

      public CT_from()
      {
      }
      public CT_from(System.Xml.XmlReader reader,XlsxBase parent)
      {
         this.SetParent( parent, null );
         GetElementData(reader);
      }

      #region "ファイナライザ - DIsposeパターンの実装"
      protected override void Dispose(bool disposing) 
      {
         if( disposed == false )
         {
            if( disposing )
            {
               // マネージ リソースの破棄処理をここに記述します。
               col = null;
               colOff = null;
               row = null;
               rowOff = null;
            }
         }
         // 基本クラスの破棄処理を呼び出します。
         base.Dispose(disposing);
      }
      #endregion

      internal override bool GetElementData(System.Xml.XmlReader reader)
      {
         base.SetOriginalNodeName( reader );
         if(reader.HasAttributes == true)
         {
            int max = reader.AttributeCount;
            for(int i=0; i< max; ++i)
            {
               reader.MoveToAttribute(i);
               base.LearnAttribute(reader.Name,reader.Value);
            }
            reader.MoveToElement();
         }
         if(reader.IsEmptyElement == true)
         {
            return true;
         }
         // The loop assumes each child handler leaves the reader on that child's end, so the first
         // EndElement seen here is this element's own closing tag.
         while(reader.Read())
         {
            if(reader.NodeType == System.Xml.XmlNodeType.EndElement)
            {
               break;
            }
            if(reader.NodeType == System.Xml.XmlNodeType.Element)
            {
               switch(reader.Name)
               {
                  case "xdr:col": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE<CT_COMMON_has_int_only>( ref this.col,reader); break;
                  case "xdr:colOff": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE<CT_COMMON_has_int_only>( ref this.colOff,reader); break;
                  case "xdr:row": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE<CT_COMMON_has_int_only>( ref this.row,reader); break;
                  case "xdr:rowOff": this.GET_ELEMNTDATA_MACRO_CHILD_NODE_WITH_VALUE<CT_COMMON_has_int_only>( ref this.rowOff,reader); break;
                  default: base.AppendDefaultNodeList(reader); break;
               }
            }
         }
         // TryParse writes 0 on failure, so a value of "3" gives drawRect.col = 3, while text such
         // as "abc" or a null nodeValue gives 0 without throwing. A self-closing element returns
         // earlier and leaves drawRect at its initial values.
         int.TryParse(col.nodeValue, out this.drawRect.col);
         int.TryParse(colOff.nodeValue, out this.drawRect.colOff);
         int.TryParse(row.nodeValue, out this.drawRect.row);
         int.TryParse(rowOff.nodeValue, out this.drawRect.rowOff);

         return true;
      }

      internal CT_COMMON_has_int_only CreateChild(string tagName)
      {
         CT_COMMON_has_int_only child = new CT_COMMON_has_int_only();
         child.SetParent(this, tagName);
         this.AppendDefaultNodeList(null, child);

         return child;
      }

   }
}
