/*
 * Holds a non-visual picture-properties element read from drawing XML, and can build its
 * picture-lock child for output. The reader-based constructor attaches the node to its parent and
 * parses it at once. Every attribute is recorded generically, an a:picLocks child fills the
 * picLocks field, and any other child goes to the default node list. CreatePicLocks builds that
 * child from scratch with noChangeAspect set to "1".
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_cNvPicPr : XlsxBase
   {
      #region ""
      internal CT_picLocks picLocks;
      #endregion

      public CT_cNvPicPr()
      {
      }
      public CT_cNvPicPr(System.Xml.XmlReader reader,XlsxBase parent)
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
               picLocks = null;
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
            // The attribute loop leaves the reader on an attribute, so it must return to the
            // element node before IsEmptyElement and the child loop are used.
            reader.MoveToElement();
         }
         // A self-closing element has no end tag, so reading on here would consume the parent's
         // following siblings.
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
               switch(reader.Name)
               {
                  case "a:picLocks": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_picLocks>( ref this.picLocks,reader); break;
                  default: base.AppendDefaultNodeList(reader); break;
               }
            }
         }
         return true;
      }
      internal CT_picLocks CreatePicLocks(string tagName, XlsxDrawValue drawValue)
      {
         CT_picLocks picLocks = new CT_picLocks();
         picLocks.noChangeAspect = new XlsxBaseAttr();

         picLocks.SetParent(this, tagName);
         this.AppendDefaultNodeList(null, picLocks);

         picLocks.noChangeAspect.value = "1";
         picLocks.LearnAttribute("noChangeAspect", null, picLocks.noChangeAspect);

         return picLocks;
      }
   }
}
