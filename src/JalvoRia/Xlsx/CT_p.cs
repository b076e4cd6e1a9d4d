/*
 * Models a DrawingML paragraph, both when reading it and when building new paragraph content for
 * writing. Parsing records attributes generically and stores a:pPr in its field. It collects a:r,
 * a:br and a:endParaRPr children through the array handler, and anything else goes to the default
 * node list. The Create methods make a new child with preset attributes, attach it under this
 * paragraph and call SetModify. CreateR delegates run properties and text to CT_r, so a run takes
 * both from the same XlsxDrawValue.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_p : XlsxBase
   {
      #region ""
      internal CT_pPr pPr;
      #endregion

      public CT_p()
      {
      }
      public CT_p(System.Xml.XmlReader reader,XlsxBase parent)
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
               pPr = null;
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
                  case "a:pPr": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_pPr>( ref this.pPr,reader); break;
                  // No field is assigned for these names; each occurrence goes through the array
                  // handler instead.
                  case "a:endParaRPr": this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_rPr>( reader); break;
                  case "a:r": this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_r>( reader); break;
                  case "a:br":  this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_r>( reader); break;

                  default: base.AppendDefaultNodeList(reader); break;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Builds an end-of-paragraph run-properties node and attaches it with AddChild. Every
      /// attribute is fixed except sz, which is copied from writeStringData.sz. DrawingML sz is in
      /// hundredths of a point, so 1100 is written as "1100", an 11-point size.
      /// </summary>
      internal CT_rPr CreateEndParaRPr(string tagName, XlsxDrawValue drawValue)
      {
         CT_rPr endParaRPr = new CT_rPr();
         endParaRPr.kumimoji = new XlsxBaseAttr();
         endParaRPr.lang = new XlsxBaseAttr();
         endParaRPr.altLang = new XlsxBaseAttr();
         endParaRPr.sz = new XlsxBaseAttr();

         endParaRPr.SetParent( this, tagName );
         this.AddChild(endParaRPr);

         endParaRPr.kumimoji.value = "1";
         endParaRPr.lang.value = "en-US";
         endParaRPr.altLang.value = "ja-JP";
         endParaRPr.sz.value = drawValue.txBody.writeStringData.sz.ToString();

         endParaRPr.LearnAttribute("kumimoji", null, endParaRPr.kumimoji );
         endParaRPr.LearnAttribute("lang", null, endParaRPr.lang);
         endParaRPr.LearnAttribute("altLang", null, endParaRPr.altLang);
         endParaRPr.LearnAttribute("sz", null, endParaRPr.sz);

         this.SetModify();
         return endParaRPr;
      }

      /// <summary>
      /// The run is attached to the paragraph before its rPr and t children are built, so they are
      /// created under a run that already has a parent.
      /// </summary>
      internal CT_r CreateR(string tagName, XlsxDrawValue drawValue)
      {
         CT_r r = new CT_r();
         r.SetParent( this, tagName );
         this.AddChild(r);

         r.rPr = r.CreateRPr("a:rPr", drawValue);
         r.t = r.CreateT("a:t", drawValue);

         this.SetModify();
         return r;
      }

      /// <summary>
      /// algnpos is written verbatim into the algn attribute; no check of its value is made here.
      /// </summary>
      internal CT_pPr CreatePPr(string algnpos)
      {
         CT_pPr pPr = new CT_pPr();

         pPr.algn = new XlsxBaseAttr();

         pPr.SetParent( this, "a:pPr" );

         pPr.algn.value = algnpos;
         pPr.LearnAttribute("algn", null, pPr.algn);

         this.AppendDefaultNodeList(null,pPr);
         this.SetModify();

         return pPr;
      }
   }
}
