/*
 * Models a shape style element that holds line, effect, fill and font references, and builds
 * default references for writing. Parsing records attributes generically and stores the four
 * reference children in fields that all use the CT_lnRef type. Other children go to the default
 * node list. The Create methods attach a new child to this node with preset values and call
 * SetModify.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_style : XlsxBase
   {
      #region ""
      internal CT_lnRef lnRef;
      internal CT_lnRef effectRef;
      internal CT_lnRef fillRef;
      internal CT_lnRef fontRef;
      #endregion

      public CT_style()
      {
      }
      public CT_style(System.Xml.XmlReader reader,XlsxBase parent)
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
               lnRef = null;
               effectRef = null;
               fillRef = null;
               fontRef = null;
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
                  // The four reference kinds share one type, so they differ only by the field they
                  // fill.
                  case "a:lnRef": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_lnRef>( ref this.lnRef,reader); break;
                  case "a:effectRef": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_lnRef>( ref this.effectRef,reader); break;
                  case "a:fillRef": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_lnRef>( ref this.fillRef,reader); break;
                  case "a:fontRef": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_lnRef>( ref this.fontRef,reader); break;
                  default: base.AppendDefaultNodeList(reader); break;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Gives idx the value "minor" and adds a scheme colour "dk1". CreateSchemeClr is passed null
      /// for its second argument, and the node it returns must already have a non-null val, since
      /// val.value is set straight afterwards.
      /// </summary>
      internal CT_lnRef CreateFontRef(string tagName, XlsxDrawValue drawValue)
      {
         CT_lnRef fontRef = new CT_lnRef();
         fontRef.idx = new XlsxBaseAttr();

         fontRef.SetParent(this, tagName);
         this.AppendDefaultNodeList(null, fontRef);

         fontRef.idx.value = "minor";
         fontRef.LearnAttribute("idx",null,fontRef.idx);

         fontRef.schemeClr = fontRef.CreateSchemeClr("a:schemeClr", null );
         fontRef.schemeClr.val.value = "dk1";


         this.SetModify();
         return fontRef;
      }

      /// <summary>
      /// The scrgbClr child is built before idx gets its value. The new reference is appended to
      /// this style's default node list and returned for the caller to store.
      /// </summary>
      internal CT_lnRef CreateLnRef(string tagname, XlsxDrawValue pDrawValue)
      {
         CT_lnRef lref = new CT_lnRef();
         lref.idx = new XlsxBaseAttr();

         lref.SetParent( this, tagname );
         this.AppendDefaultNodeList(null,lref);

         // scrgbClr 
         lref.scrgbClr = lref.CreateScrgbClr("a:scrgbClr");

         lref.idx.value = "0";
         lref.LearnAttribute("idx", null, lref.idx );

         this.SetModify();
         return lref;
      }

      /// <summary>
      /// Builds a black scRGB colour with r, g and b all "0", parented directly to this style node
      /// rather than to a reference.
      /// </summary>
      internal CT_scrgbClr CreateScrgbClr(string tagName, XlsxDrawValue drawValue)
      {
         CT_scrgbClr scrgbClr = new CT_scrgbClr();
         scrgbClr.r = new XlsxBaseAttr();
         scrgbClr.g = new XlsxBaseAttr();
         scrgbClr.b = new XlsxBaseAttr();

         scrgbClr.SetParent( this, tagName );
         this.AppendDefaultNodeList(null,scrgbClr);

         scrgbClr.r.value = "0";
         scrgbClr.g.value = "0";
         scrgbClr.b.value = "0";

         scrgbClr.LearnAttribute("r", null, scrgbClr.r );
         scrgbClr.LearnAttribute("g", null, scrgbClr.g);
         scrgbClr.LearnAttribute("b", null, scrgbClr.b);

         this.SetModify();
         return scrgbClr;
      }

   }
}
