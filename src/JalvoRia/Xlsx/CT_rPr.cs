/*
 * Holds DrawingML run properties: typed fields for the known attributes and for the font, fill,
 * outline and other child elements. Parsing attaches the node to its parent and routes each
 * recognized attribute name to its field, recording unknown attributes generically. It then routes
 * recognized children to their fields and others to the default node list. CT_r and CT_p also fill
 * these fields directly when they build a new run, so a field may be set without ever having been
 * read from XML.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
   internal class CT_rPr : XlsxBase
   {
      #region "属性値"
      /// <summary>
      /// Each field stays null unless the attribute was read or set by a builder, so code that
      /// reads a field must check it for null first.
      /// </summary>
      internal XlsxBaseAttr altLang;
      internal XlsxBaseAttr b;
      internal XlsxBaseAttr baseline;
      internal XlsxBaseAttr cap;
      internal XlsxBaseAttr dirty;
      internal XlsxBaseAttr err;
      internal XlsxBaseAttr i;
      internal XlsxBaseAttr kern;
      internal XlsxBaseAttr kumimoji;
      internal XlsxBaseAttr lang;
      internal XlsxBaseAttr noProof;
      internal XlsxBaseAttr normalizeH;
      internal XlsxBaseAttr smtClean;
      internal XlsxBaseAttr smtId;
      internal XlsxBaseAttr spc;
      internal XlsxBaseAttr strike;
      internal XlsxBaseAttr sz;
      internal XlsxBaseAttr u;
      #endregion
      #region ""
      /// <summary>
      /// latin and ea share the CT_latin type; noFill is stored as a plain XlsxBase with no typed
      /// members.
      /// </summary>
      internal CT_latin latin;
      internal CT_latin ea;
      internal CT_solidFill solidFill;
      internal CT_ln ln;
      internal XlsxBase noFill;
      internal CT_gradFill gradFill;
      internal CT_blipFill blipFill;
      #endregion

      public CT_rPr()
      {
      }
      public CT_rPr(System.Xml.XmlReader reader,XlsxBase parent)
      {
         this.SetParent( parent, null );
         GetElementData(reader);
      }

      #region "ファイナライザ - DIsposeパターンの実装"
      /// <summary>
      /// Only the child-element references are cleared here; the attribute fields are left as they
      /// are.
      /// </summary>
      protected override void Dispose(bool disposing) 
      {
         if( disposed == false )
         {
            if( disposing )
            {
               // マネージ リソースの破棄処理をここに記述します。
               latin = null;
               ea = null;
               solidFill = null;
               ln = null;
               noFill = null;
               gradFill = null;
               blipFill = null;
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
               // Names are matched against the reader's qualified Name, so only unprefixed
               // spellings reach the typed fields. Any other name, including a prefixed one, is
               // recorded by LearnAttribute.
               switch(reader.Name)
               {
                  case "altLang": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.altLang,reader ); break;
                  case "b": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.b,reader ); break;
                  case "baseline": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.baseline,reader ); break;
                  case "cap": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.cap,reader ); break;
                  case "dirty": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.dirty,reader ); break;
                  case "err": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.err,reader ); break;
                  case "i": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.i,reader ); break;
                  case "kern": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.kern,reader ); break;
                  case "kumimoji": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.kumimoji,reader ); break;
                  case "lang": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.lang,reader ); break;
                  case "noProof": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.noProof,reader ); break;
                  case "normalizeH": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.normalizeH,reader ); break;
                  case "smtClean": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.smtClean,reader ); break;
                  case "smtId": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.smtId,reader ); break;
                  case "spc": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.spc,reader ); break;
                  case "strike": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.strike,reader ); break;
                  case "sz": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.sz,reader ); break;
                  case "u": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref this.u,reader ); break;
                  default: base.LearnAttribute(reader.Name,reader.Value); break;
               }
            }
            // The attribute loop leaves the reader on an attribute, so it must move back before
            // IsEmptyElement and the child loop are used.
            reader.MoveToElement();
         }
         // A self-closing rPr returns here so that the parent's next siblings are not read.
         if(reader.IsEmptyElement == true)
         {
            return true;
         }
         // Relies on each child handler stopping at that child's end tag, so the first EndElement
         // reached closes this rPr.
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
                  case "a:latin": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_latin>( ref this.latin,reader); break;
                  case "a:ea": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_latin>( ref this.ea,reader); break;
                  case "a:solidFill": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_solidFill>( ref this.solidFill,reader); break;
                  case "a:ln": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_ln>( ref this.ln,reader); break;
                  case "a:noFill": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<XlsxBase>( ref this.noFill,reader); break;
                  case "a:gradFill": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_gradFill>( ref this.gradFill,reader); break;
                  case "a:blipFill": this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_blipFill>( ref this.blipFill,reader); break;
                  default: base.AppendDefaultNodeList(reader); break;
               }
            }
         }
         return true;
      }
   }
}
