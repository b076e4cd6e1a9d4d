/*
 * Models a text run, both when reading its run properties and text and when building a new run
 * from an XlsxDrawValue for writing. Parsing records attributes generically and accepts both
 * prefixed (a:rPr, a:t) and unprefixed (rPr, t) child names, mapping each pair to the same field.
 * CreateT and CreateRPr read txBody.writeStringData, attach the new child under this run and call
 * SetModify. CT_p.CreateR calls both and stores the results in rPr and t.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_r : XlsxBase
   {
      #region ""
      internal CT_rPr rPr;
      internal CT_t t;
      #endregion

      public CT_r()
      {
      }
      public CT_r(System.Xml.XmlReader reader,XlsxBase parent)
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
               rPr = null;
               t = null;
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
                  case "a:rPr": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_rPr>( ref this.rPr,reader); break;
                  case "a:t": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_t>( ref this.t,reader); break;
                  // The unprefixed forms fill the same fields as the a: forms, so either spelling
                  // yields a usable run.
                  case "rPr": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_rPr>( ref this.rPr,reader); break;
                  case "t": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_t>( ref this.t,reader); break;
                  default: base.AppendDefaultNodeList(reader); break;
               }
            }
         }
         return true;
      }


      /// <summary>
      /// The text is copied from writeStringData.t as the node value. The local t shadows the
      /// field, so this method does not set this.t; the caller stores the result, as CT_p.CreateR
      /// does.
      /// </summary>
      internal CT_t CreateT(string tagName,XlsxDrawValue drawValue)
      {
         CT_t t = new CT_t();
         t.SetParent( this, tagName );

         t.nodeValue = drawValue.txBody.writeStringData.t;
         this.AppendDefaultNodeList(null,t);

         this.SetModify();
         return t;
      }

      /// <summary>
      /// Always sets kumimoji, lang, altLang and sz; the remaining attributes and children are
      /// added only when writeStringData provides them. For example, b = 1, i = 0 and u = "sng"
      /// give b="1" and u="sng" but no i attribute.
      /// </summary>
      internal CT_rPr CreateRPr(string tagName, XlsxDrawValue drawValue)
      {
         CT_rPr rPr = new CT_rPr();
         rPr.kumimoji = new XlsxBaseAttr();
         rPr.lang = new XlsxBaseAttr();
         rPr.altLang = new XlsxBaseAttr();
         rPr.sz = new XlsxBaseAttr();

         rPr.SetParent( this, tagName );
         this.AppendDefaultNodeList(null,rPr);

         rPr.kumimoji.value = "1";
         rPr.lang.value = "en-US";
         rPr.altLang.value = "ja-JP";
         rPr.sz.value = drawValue.txBody.writeStringData.sz.ToString();

         rPr.LearnAttribute("kumimoji", null, rPr.kumimoji );
         rPr.LearnAttribute("lang", null, rPr.lang);
         rPr.LearnAttribute("altLang", null, rPr.altLang);
         rPr.LearnAttribute("sz", null, rPr.sz);

         // Any non-zero b writes "1"; the numeric value itself is not copied.
         if( drawValue.txBody.writeStringData.b != 0)
         {
            rPr.b = new XlsxBaseAttr();
            rPr.b.value = "1"; 
            rPr.LearnAttribute("b", null, rPr.b);
         }
         if( drawValue.txBody.writeStringData.i != 0)
         {
            rPr.i = new XlsxBaseAttr();
            rPr.i.value = "1"; 
            rPr.LearnAttribute("i", null, rPr.i);
         }
         // The underline text is copied as given; null or empty means no u attribute is written.
         if( string.IsNullOrEmpty(drawValue.txBody.writeStringData.u) == false )
         {
            rPr.u = new XlsxBaseAttr();
            rPr.u.value = drawValue.txBody.writeStringData.u; 
            rPr.LearnAttribute("u", null, rPr.u);
         }

         // solidFill
         if( string.IsNullOrEmpty(drawValue.txBody.writeStringData.rPr_solidFill.srgbClr_val) == false )
         {
            // A colour value creates an a:solidFill wrapper whose srgbClr child is built by
            // CreateSrgbClr from that value. The wrapper is assigned to rPr.solidFill and appended
            // to rPr's node list.
            CT_solidFill sf = new CT_solidFill();
            sf.SetParent(rPr, "a:solidFill");
            sf.srgbClr = sf.CreateSrgbClr("a:srgbClr", drawValue.txBody.writeStringData.rPr_solidFill.srgbClr_val );

            rPr.solidFill = sf;
            rPr.AppendDefaultNodeList(null,sf);
         }


         // latin
         if( string.IsNullOrEmpty(drawValue.txBody.writeStringData.latin.typeface) == false )
         {
            // Fill, latin and ea are appended in this sequence, which is the child order the
            // DrawingML schema requires for run properties. pitchFamily and charset are converted
            // with ToString, so their numbers are written as decimal text.
            CT_latin latin = new CT_latin();
            latin.typeface = new XlsxBaseAttr();
            latin.pitchFamily = new XlsxBaseAttr();
            latin.charset = new XlsxBaseAttr();
            latin.SetParent(rPr, "a:latin");
            latin.typeface.value = drawValue.txBody.writeStringData.latin.typeface;
            latin.pitchFamily.value = drawValue.txBody.writeStringData.latin.pitchFamily.ToString();
            latin.charset.value = drawValue.txBody.writeStringData.latin.charset.ToString();
            latin.LearnAttribute("typeface", null, latin.typeface);
            latin.LearnAttribute("pitchFamily", null, latin.pitchFamily);
            latin.LearnAttribute("charset", null, latin.charset);

            rPr.latin = latin;
            rPr.AppendDefaultNodeList(null, latin);
         }
 
         // ea
         if( string.IsNullOrEmpty(drawValue.txBody.writeStringData.ea.typeface) == false )
         {
            // The east-Asian font reuses CT_latin; only the tag name "a:ea" passed to SetParent
            // and the source writeStringData.ea differ from the latin block.
            CT_latin ea = new CT_latin();
            ea.typeface = new XlsxBaseAttr();
            ea.pitchFamily = new XlsxBaseAttr();
            ea.charset = new XlsxBaseAttr();
            ea.SetParent(rPr, "a:ea");
            ea.typeface.value = drawValue.txBody.writeStringData.ea.typeface;
            ea.pitchFamily.value = drawValue.txBody.writeStringData.ea.pitchFamily.ToString();
            ea.charset.value = drawValue.txBody.writeStringData.ea.charset.ToString();
            ea.LearnAttribute("typeface", null, ea.typeface);
            ea.LearnAttribute("pitchFamily", null, ea.pitchFamily);
            ea.LearnAttribute("charset", null, ea.charset);

            rPr.ea = ea;
            rPr.AppendDefaultNodeList(null, ea);
         }


         // SetModify is called on the run, not on the new rPr.
         this.SetModify();

         return rPr;
      }



   }
}
