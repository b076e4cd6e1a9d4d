/*
 * Reads one font element from an XmlReader, storing each recognised child element in its own field
 * and handing unrecognised children to AppendDefaultNodeList. Once the children are read,
 * GetElementData condenses them into fontKey, a name plus numeric attributes, and fontKey is the
 * value that Compare orders fonts by. Create_has_val_only builds a new child element for a font
 * that is made from a key rather than read from XML. orgTblNo holds the font's position in its
 * owner's list, and stays -1 until the owner sets it.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace JalvoRia.Xlsx
{
	/*
		 * <complexType name="CT_Fonts">
	      <sequence>
	        <element ref="name" minOccurs="0"/>
	        <element ref="charset" minOccurs="0"/>
	        <element ref="family" minOccurs="0"/>
	        <element ref="b" minOccurs="0"/>
	        <element ref="i" minOccurs="0"/>
	        <element ref="strike" minOccurs="0"/>
	        <element ref="outline" minOccurs="0"/>
	        <element ref="shadow" minOccurs="0"/>
	        <element ref="condense" minOccurs="0"/>
	        <element ref="extend" minOccurs="0"/>
	        <element ref="color" minOccurs="0"/>
	        <element ref="sz" minOccurs="0"/>
	        <element ref="u" minOccurs="0"/>
	        <element ref="vertAlign" minOccurs="0"/>
	        <element ref="scheme" minOccurs="0"/>
	      </sequence>
	    </complexType>
		 *  CT_font
	    */
	internal class CT_font : JalvoRia.Xlsx.XlsxBase
	{
		// <b>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only b;
		// <charset>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only charset;
		// <color>
		internal JalvoRia.Xlsx.CT_color color;
		// <condense>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only condense;
		// <extend>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only extend;
		// <family>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only family;
		// <i>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only i;
		// <name>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only name;
		// <outline>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only outline;
		// <scheme>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only scheme;
		// <shadow>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only shadow;
		// <strike>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only strike;
		// <sz>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only sz;
		// <u>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only u;
		// <vertAlign>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only vertAlign;


		/// <summary>
		/// Stays -1 until CT_fonts.SearchFontNo sets it, either while building its search table or
		/// when it appends a new font.
		/// </summary>
		internal int orgTblNo = -1;
		/// <summary>
		/// Compare reads only this key and never the child fields, so two fonts with equal keys
		/// compare as the same font.
		/// </summary>
		internal FontKey fontKey = new FontKey();

		//<editor-fold defaultstate="collapsed" desc="Constructor, Initializer">
		public CT_font() : base()
		{
		}

		/// <summary>
		/// The reader must be on the font element's start tag, because GetElementData takes the
		/// node name and IsEmptyElement from the reader's current position.
		/// </summary>
		public CT_font(
			System.Xml.XmlReader reader,
			JalvoRia.Xlsx.XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}
		/// <summary>
		/// Child references are cleared only on an explicit dispose that has not already run, but
		/// the base Dispose is called in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{

					// Set Empty for IDisposable
					b = null;
					charset = null;
					color = null;
					condense = null;
					extend = null;
					family = null;
					i = null;
					name = null;
					outline = null;
					scheme = null;
					shadow = null;
					strike = null;
					sz = null;
					u = null;
					vertAlign = null;

				}
			}
			base.Dispose(disposing);
		}
		//</editor-fold>

		//<editor-fold defaultstate="collapsed" desc="COMMON">
		internal override bool GetElementData(
			System.Xml.XmlReader reader)
		{

			// Node name setting
			SetOriginalNodeName(reader);

			// If this node has no child then return
			if (reader.IsEmptyElement)
				return true;


			// Get Element data
			bool endElement = false;
			// The loop ends at the first EndElement it meets, so each child handler must leave the
			// reader past its own end tag or the font would stop early.
			while (!endElement && reader.Read())
			{
				switch (reader.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						switch (reader.Name)
						{
							case "name":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref name, reader);
								break;
							case "charset":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref charset, reader);
								break;
							case "sz":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref sz, reader);
								break;
							case "family":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref family, reader);
								break;
							case "color":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref color, reader);
								break;
							case "b":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref b, reader);
								break;
							case "u":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref u, reader);
								break;
							case "i":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref i, reader);
								break;
							case "scheme":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref scheme, reader);
								break;
							case "vertAlign":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref vertAlign, reader);
								break;
							case "condense":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref condense, reader);
								break;
							case "extend":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref extend, reader);
								break;
							case "outline":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref outline, reader);
								break;
							case "shadow":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref shadow, reader);
								break;
							case "strike":
								GET_ELEMNTDATA_MACRO_CHILD_NODE(ref strike, reader);
								break;

							// Unknown child elements are kept in the default node list rather than
							// dropped.
							default:
								AppendDefaultNodeList(reader, null, -1, false);
								break;
						}
						break;

					case XmlNodeType.EndElement:
						endElement = true;
						break;
				}
			}

			// Key building runs only after all children are read, because it needs the final value
			// of every field.
			if (name != null)
				fontKey.name = name.val.value;

			if (charset != null)
			{
				// If parsing fails, TryParse writes 0 to charset, so a charset value that is not a
				// number gives the same key as having no charset.
				int.TryParse(charset.val.value, out fontKey.attr.charset);
			}

			if (sz != null)
			{
				// Invariant culture makes "11.5" parse as 11.5 whatever the machine's culture is.
				// An unparsable size leaves sz at 0.
				double.TryParse(sz.val.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out fontKey.attr.sz);
			}
			if (family != null)
			{

				int.TryParse(family.val.value, out fontKey.attr.family);
			}

			if (b != null)
			{
				// With no valid val attribute, `<b/>` counts as on (1). The values "true" and "1"
				// also mean on, and any other value, such as "0" or "false", means off. The same
				// rule holds for i and strike.
				if (!XlsxBaseAttr.IsValid(b.val))
					fontKey.attr.b = 1;
				else if (b.val.value == "true" || b.val.value == "1")
					fontKey.attr.b = 1;
				else
					fontKey.attr.b = 0;
			}

			if (i != null)
			{
				if (!XlsxBaseAttr.IsValid(i.val))
					fontKey.attr.i = 1;
				else if (i.val.value == "true" || i.val.value == "1")
					fontKey.attr.i = 1;
				else
					fontKey.attr.i = 0;
			}

			// For condense, extend, outline and shadow, the element being present is enough to set
			// 1, and any val is ignored, so `<shadow val="0"/>` still gives 1.
			if (condense != null)// no value
				fontKey.attr.condense = 1;

			if (extend != null)// no value
				fontKey.attr.extend = 1;

			if (outline != null)// no value
				fontKey.attr.outline = 1;

			if (shadow != null)// no value
				fontKey.attr.shadow = 1;

			if (strike != null)
			{
				if (!XlsxBaseAttr.IsValid(strike.val))
					fontKey.attr.strike = 1;
				else if (strike.val.value == "true" || strike.val.value == "1")
					fontKey.attr.strike = 1;
				else
					fontKey.attr.strike = 0;
			}

			// The scheme index is set only when the scheme node and its nodeValue are both
			// non-null. Otherwise it keeps its default.
			if (scheme != null && scheme.nodeValue != null)
			{
				fontKey.attr.scheme = ST_FontScheme.GetIndex(scheme.val.value);
			}

			// A u element with no valid val is stored as 1. CT_fonts.SearchFontNo writes index 1
			// back out as a u element with no val, so the two directions match.
			if (u != null)
				fontKey.attr.u = (XlsxBaseAttr.IsValid(u.val)) ? ST_UnderlineValues.GetIndex(u.val.value) : 1;

			if (vertAlign != null)
			{

				// A vertAlign element with no valid val leaves the key's vertAlign at its default.
				if (XlsxBaseAttr.IsValid(vertAlign.val))
				{
					fontKey.attr.vertAlign = ST_VerticalAlignRun.GetIndex(vertAlign.val.value);
				}

			}

			// COLOR
			if (color != null)
				fontKey.attr.col = color.colorDefine;

			return true;
		}

		/// <summary>
		/// Builds a child element tagged tagName whose parent is this font. When s is null the
		/// element gets no val attribute, which the parser reads as "on" for b, i and strike. A
		/// non-null s is stored in val and registered through LearnAttribute. The new node is
		/// appended and this font is marked modified, but the caller must still assign the result
		/// to the matching field.
		/// </summary>
		internal JalvoRia.Xlsx.CT_COMMON_has_val_only Create_has_val_only(
			string tagName, string s)
		{
			JalvoRia.Xlsx.CT_COMMON_has_val_only v = new JalvoRia.Xlsx.CT_COMMON_has_val_only();
			v.SetParent(this, tagName);
			if (s != null)
			{
				if (v.val == null)
					v.val = new XlsxBaseAttr();
				v.val.value = s;
				v.LearnAttribute("val", null, v.val, false, -1);
			}

			AppendDefaultNodeList(null, v, -1, false);
			SetModify();
			return v;
		}

		/// <summary>
		/// Removes the scheme child node by handing both the field and the tag name to
		/// DELETE_DEFAULT_NODE_TAG.
		/// </summary>
		internal void DeleteScheme()
		{
			DELETE_DEFAULT_NODE_TAG(scheme, "scheme");
		}

		//</editor-fold>

		#region sort and search
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="item1">Left side</param>
		/// <param name="item2">Right side</param>
		/// <returns>1:item1>item2 0:item1==item2 -1:item1<item2</returns>
		internal static int Compare(CT_font item1, CT_font item2)
		{
			// name can not be null.
			int rc = 0;
			// Keys are compared field by field in a fixed order, starting with the name, which is
			// compared ordinally and so is case-sensitive. The first nonzero result is returned.
			rc = string.Compare(item1.fontKey.name, item2.fontKey.name, StringComparison.Ordinal);
			if (rc != 0) return rc;

			// charset
			rc = item1.fontKey.attr.charset - item2.fontKey.attr.charset;
			// This returns the raw difference rather than -1 or 1. For example, charset 128
			// against 0 returns 128, so only the sign matters.
			if (rc != 0) return rc;

			// color
			rc = ColorDefine.Compare(item1.fontKey.attr.col, item2.fontKey.attr.col);
			// Colour order comes entirely from ColorDefine.Compare.
			if (rc != 0) return rc;

			// b
			rc = item1.fontKey.attr.b - item2.fontKey.attr.b;
			if (rc != 0) return rc;

			// condense
			rc = item1.fontKey.attr.condense - item2.fontKey.attr.condense;
			if (rc != 0) return rc;

			// extend
			rc = item1.fontKey.attr.extend - item2.fontKey.attr.extend;
			if (rc != 0) return rc;

			// family
			rc = item1.fontKey.attr.family - item2.fontKey.attr.family;
			if (rc != 0) return rc;

			// i
			rc = item1.fontKey.attr.i - item2.fontKey.attr.i;
			if (rc != 0) return rc;

			// outline
			rc = item1.fontKey.attr.outline - item2.fontKey.attr.outline;
			if (rc != 0) return rc;

			// scheme
			rc = item1.fontKey.attr.scheme - item2.fontKey.attr.scheme;
			if (rc != 0) return rc;

			// shadow
			rc = item1.fontKey.attr.shadow - item2.fontKey.attr.shadow;
			if (rc != 0) return rc;

			// strike
			rc = item1.fontKey.attr.strike - item2.fontKey.attr.strike;
			if (rc != 0) return rc;

			// sz
			rc = item1.fontKey.attr.sz.CompareTo(item2.fontKey.attr.sz);
			// Size is a double, so it is compared with CompareTo instead of by subtraction.
			if (rc != 0) return rc;

			// u
			rc = item1.fontKey.attr.u - item2.fontKey.attr.u;
			if (rc != 0) return rc;

			// vertAlign
			rc = item1.fontKey.attr.vertAlign - item2.fontKey.attr.vertAlign;
			if (rc != 0) return rc;

			// rc is 0 at this point, meaning every key field matched.
			return rc;
		}
		#endregion

	}
}
