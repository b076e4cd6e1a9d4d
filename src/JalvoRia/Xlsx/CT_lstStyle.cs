/*
 * Represents a list-style element whose content is kept without interpretation. The reader
 * constructor attaches it to its parent and parses it at once. All attributes are recorded
 * generically, and every child element, with no names singled out, is passed to the default node
 * list. Disposal only defers to the base class, since the type holds no fields of its own.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_lstStyle : XlsxBase
   {
      public CT_lstStyle()
      {
      }
      public CT_lstStyle(System.Xml.XmlReader reader,XlsxBase parent)
      {
         this.SetParent( parent, null );
         GetElementData(reader);
      }

      #region "ファイナライザ - DIsposeパターンの実装"
      protected override void Dispose(bool disposing) 
      {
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
         while(reader.Read())
         {
            if(reader.NodeType == System.Xml.XmlNodeType.EndElement)
            {
               break;
            }
            if(reader.NodeType == System.Xml.XmlNodeType.Element)
            {
               base.AppendDefaultNodeList(reader);
            }
         }
         return true;
      }
   }
}
