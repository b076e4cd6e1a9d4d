/*
 * Parses stylesheet elements (fills, fill, colors, alignment, dxfs, dxf, tableStyle) from an
 * XmlReader into XlsxBase nodes. A constructor that takes a reader attaches the node to its parent
 * and then reads attributes and child elements. Recognised children go into typed fields or child
 * arrays, and any other element is kept through AppendDefaultNodeList. CT_fill reduces its parsed
 * children to a FillKey, and CT_fills keeps its fills sorted by that key so SearchFillNo can find
 * a matching fill or append a new one built from the key. CT_alignment converts between its
 * attribute text and an AlignmentKey in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.Odbc;
using System.Xml;
using System.Globalization;


namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Holds at most one node of each fill kind read from a fill element, plus fillKey, a flat
	/// numeric summary that comparison and lookup use instead of the child nodes.
	/// </summary>
	internal class CT_fill : XlsxBase {
		internal CT_gradientFill gradientFill;
		internal CT_imageFill imageFill;
		internal CT_patternFill patternFill;
		/// <summary>
		/// Position of this fill in its parent's fill list. CT_fills.SearchFillNo sets it, and -1
		/// means the fill has not been numbered yet.
		/// </summary>
		internal int orgTblNo = -1;
		/// <summary>
		/// Set at the end of GetElementData, or replaced outright by SearchFillNo. Compare reads
		/// only this key.
		/// </summary>
		internal FillKey fillKey = new FillKey();
		public CT_fill() {}
		public CT_fill(XmlReader reader,XlsxBase parent) {
			SetParent(parent,null);GetElementData(reader);
		}
protected override void Dispose(bool disposing) {
if (!disposed && disposing) {
gradientFill = null;
imageFill = null;
patternFill = null;
}
base.Dispose(disposing);
}
/// <summary>
/// Reads child elements up to this element's end tag, then derives fillKey from whichever fill
/// children were found. An empty element returns at once and leaves fillKey at its defaults.
/// </summary>
internal override bool GetElementData(XmlReader reader) {
SetOriginalNodeName(reader);
// An empty element such as <fill/> has no content or end tag, so reading further would consume the
// parent's content.
if (reader.IsEmptyElement) return true;
while (reader.Read()) {
if (reader.NodeType == XmlNodeType.EndElement) {
 break;
} else if (reader.NodeType == XmlNodeType.Element) {
switch (reader.Name) {
case "gradientFill":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_gradientFill>(ref gradientFill,reader);
break;
case "imageFill":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_imageFill>(ref imageFill,reader);
break;
case "patternFill":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_patternFill>(ref patternFill,reader);
break;
default:
AppendDefaultNodeList(reader,null);
break;
}
}
}
// Each key field is overwritten only when IsValid accepts its attribute, so a missing attribute
// keeps the FillKey default.
if (patternFill!=null) {
if (XlsxBaseAttr.IsValid(patternFill.patternType)) fillKey.attr.patternType = ST_PatternType.GetIndex(patternFill.patternType.value);
if (patternFill.bgColor!=null) fillKey.attr.bgcol = patternFill.bgColor.colorDefine;
if (patternFill.fgColor!=null) fillKey.attr.fgcol = patternFill.fgColor.colorDefine;
}
if (imageFill!=null) {
// Int32.TryParse writes 0 when the text is not a whole number, so texture="abc" is stored as 0
// instead of raising an error.
if (XlsxBaseAttr.IsValid(imageFill.texture)) Int32.TryParse(imageFill.texture.value,out fillKey.attr.texture);
if (XlsxBaseAttr.IsValid(imageFill.imageId)) Int32.TryParse(imageFill.imageId.value,out fillKey.attr.imageId);
}
if (gradientFill!=null) {
if (XlsxBaseAttr.IsValid(gradientFill.type)) fillKey.attr.gradientFillType = ST_GradientType.GetIndex(gradientFill.type.value);
// InvariantCulture makes "0.5" read as one half on any locale. Text that does not parse is stored
// as 0.
if (XlsxBaseAttr.IsValid(gradientFill.left)) Double.TryParse(gradientFill.left.value,NumberStyles.Float,CultureInfo.InvariantCulture,out fillKey.attr.left);
if (XlsxBaseAttr.IsValid(gradientFill.right)) Double.TryParse(gradientFill.right.value,NumberStyles.Float,CultureInfo.InvariantCulture,out fillKey.attr.right);
if (XlsxBaseAttr.IsValid(gradientFill.top)) Double.TryParse(gradientFill.top.value,NumberStyles.Float,CultureInfo.InvariantCulture,out fillKey.attr.top);
if (XlsxBaseAttr.IsValid(gradientFill.bottom)) Double.TryParse(gradientFill.bottom.value,NumberStyles.Float,CultureInfo.InvariantCulture,out fillKey.attr.bottom);
if (XlsxBaseAttr.IsValid(gradientFill.degree)) Double.TryParse(gradientFill.degree.value,NumberStyles.Float,CultureInfo.InvariantCulture,out fillKey.attr.degree);
}
return true;
}
/// <summary>
/// Builds a new patternFill node under this fill from a FillDefine. patternType is written only
/// when it is above 0, and each colour only when its validFlgs is nonzero, so a define of all zeros
/// gives a node with no attributes and no colours.
/// </summary>
internal CT_patternFill CreatePatternFill(FillDefine fillDefine) {
CT_patternFill patternFill = new CT_patternFill();
patternFill.SetParent(this,"patternFill");
if (fillDefine.patternType>0) {
if (patternFill.patternType==null) patternFill.patternType = new XlsxBaseAttr();
patternFill.patternType.value = ST_PatternType.GetName(fillDefine.patternType);
patternFill.LearnAttribute("patternType",null,patternFill.patternType,false,-1);
}
if (fillDefine.fgcol.validFlgs!=0) patternFill.fgColor = patternFill.CreateColor(fillDefine.fgcol,"fgColor");
if (fillDefine.bgcol.validFlgs!=0) patternFill.bgColor = patternFill.CreateColor(fillDefine.bgcol,"bgColor");
AppendDefaultNodeList(null,patternFill);
SetModify();
return patternFill;
}
/// <summary>
/// imageId is written only when it is positive, but texture is written whenever it is nonzero,
/// negative values included. Both are stored as their decimal text.
/// </summary>
internal CT_imageFill CreateImageFill(FillDefine fillDefine) {
CT_imageFill imageFill = new CT_imageFill();
imageFill.SetParent(this,"imageFill");
if (fillDefine.imageId>0) {
if (imageFill.imageId==null) imageFill.imageId = new XlsxBaseAttr();
imageFill.imageId.value = fillDefine.imageId.ToString();
imageFill.LearnAttribute("imageId",null,imageFill.imageId,false,-1);
}
if (fillDefine.texture!=0) {
if (imageFill.texture==null) imageFill.texture = new XlsxBaseAttr();
imageFill.texture.value = fillDefine.texture.ToString();
imageFill.LearnAttribute("texture",null,imageFill.texture,false,-1);
}
AppendDefaultNodeList(null,imageFill);
SetModify();
return imageFill;
}
/// <summary>
/// Every gradient attribute depends on gradientFillType being above 0. With type 0 the node is
/// returned without attributes.
/// </summary>
internal CT_gradientFill CreateGradientFill(FillDefine fillDefine) {
CT_gradientFill gradientFill = new CT_gradientFill();
gradientFill.SetParent(this,"gradientFill");
if (fillDefine.gradientFillType>0) {
if (gradientFill.type==null) gradientFill.type = new XlsxBaseAttr();
gradientFill.type.value = ST_GradientType.GetName(fillDefine.gradientFillType);
gradientFill.LearnAttribute("type",null,gradientFill.type,false,-1);
// Edges are written with nine decimals in invariant form, so a left of 0.5 becomes "0.500000000".
// An edge of 0 is still written, as "0.000000000".
String value = String.Format(CultureInfo.InvariantCulture,"{0:f9}",fillDefine.left);
if (gradientFill.left==null) gradientFill.left = new XlsxBaseAttr();
gradientFill.left.value = value;
gradientFill.LearnAttribute("left",null,gradientFill.left,false,-1);

value = String.Format(CultureInfo.InvariantCulture,"{0:f9}",fillDefine.right);
if (gradientFill.right==null) gradientFill.right = new XlsxBaseAttr();
gradientFill.right.value = value;
gradientFill.LearnAttribute("right",null,gradientFill.right,false,-1);

value = String.Format(CultureInfo.InvariantCulture,"{0:f9}",fillDefine.top);
if (gradientFill.top==null) gradientFill.top = new XlsxBaseAttr();
gradientFill.top.value = value;
gradientFill.LearnAttribute("top",null,gradientFill.top,false,-1);

value = String.Format(CultureInfo.InvariantCulture,"{0:f9}",fillDefine.bottom);
if (gradientFill.bottom==null) gradientFill.bottom = new XlsxBaseAttr();
gradientFill.bottom.value = value;
gradientFill.LearnAttribute("bottom",null,gradientFill.bottom,false,-1);

// Unlike the edges, degree is left out when it is exactly 0.
if (fillDefine.degree!=0) {
	value = String.Format(CultureInfo.InvariantCulture,"{0:f9}",fillDefine.degree);
	if (gradientFill.degree==null) gradientFill.degree = new XlsxBaseAttr();
	gradientFill.degree.value = value;
	gradientFill.LearnAttribute("degree",null,gradientFill.degree,false,-1);
}
}
// The caller must still store the returned node in the matching field, as SearchFillNo does. This
// method only builds it under this fill.
AppendDefaultNodeList(null,gradientFill);
SetModify();
return gradientFill;
}
/// <summary>
/// Returns 0 only when every fill key field matches: both colours, the gradient type and edges, the
/// degree, the image id, the pattern type and the texture. Any difference gives a negative or
/// positive value from the first field that differs.
/// </summary>
internal static int Compare(CT_fill item1,CT_fill item2) {
int c = ColorDefine.Compare(item1.fillKey.attr.bgcol,item2.fillKey.attr.bgcol); if (c!=0) return c;
c = ColorDefine.Compare(item1.fillKey.attr.fgcol,item2.fillKey.attr.fgcol); if (c!=0) return c;
// Doubles are compared exactly with CompareTo, so edges such as 0.5 and 0.500000001 count as
// different keys.
c = item1.fillKey.attr.bottom.CompareTo(item2.fillKey.attr.bottom); if (c!=0) return c;
c = item1.fillKey.attr.degree.CompareTo(item2.fillKey.attr.degree); if (c!=0) return c;
c = item1.fillKey.attr.gradientFillType.CompareTo(item2.fillKey.attr.gradientFillType); if (c!=0) return c;
c = item1.fillKey.attr.imageId.CompareTo(item2.fillKey.attr.imageId); if (c!=0) return c;
c = item1.fillKey.attr.left.CompareTo(item2.fillKey.attr.left); if (c!=0) return c;
c = item1.fillKey.attr.patternType.CompareTo(item2.fillKey.attr.patternType); if (c!=0) return c;
c = item1.fillKey.attr.right.CompareTo(item2.fillKey.attr.right); if (c!=0) return c;
c = item1.fillKey.attr.texture.CompareTo(item2.fillKey.attr.texture); if (c!=0) return c;
c = item1.fillKey.attr.top.CompareTo(item2.fillKey.attr.top); if (c!=0) return c;
return 0;
}
}

}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Parent of the fill list. The main child list keeps document order, while searchTable holds
	/// the same fills sorted by CT_fill.Compare so SearchFillNo can binary-search them.
	/// </summary>
	internal class CT_fills : XlsxBase {
		internal XlsxBaseAttr count;
		/// <summary>
		/// Kept equal in size to the main child list once SearchFillNo has run. A size mismatch is
		/// what triggers the table to be filled.
		/// </summary>
		internal List<XlsxBase> searchTable = new List<XlsxBase>();
	public CT_fills() {}
	public CT_fills(XmlReader reader,XlsxBase parent) {
		SetParent(parent,null);GetElementData(reader);
	}

	protected override void Dispose(bool disposing) {
		if (!disposed && disposing) {
			searchTable.Clear();
			searchTable = null;
		}
		base.Dispose(disposing);
	}
	internal override bool GetElementData(XmlReader reader) {
		SetOriginalNodeName(reader);
		if (reader.HasAttributes) {
			int max = reader.AttributeCount;
			for (int loop=0;loop<max;loop++) {
				reader.MoveToAttribute(loop);
				switch (reader.Name) {
				case "count":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count,reader);
					break;
				default:
					LearnAttribute(reader.Name,reader.Value,null,false);
					break;
				}
			}
			// MoveToElement moves the reader from the last attribute back to the element, so
			// IsEmptyElement and Read then apply to the element itself.
			reader.MoveToElement();
		}
		if (reader.IsEmptyElement) return true;
		while (reader.Read()) {
			if (reader.NodeType == XmlNodeType.EndElement) {
				break;
			} else if (reader.NodeType == XmlNodeType.Element) {
				switch (reader.Name) {
				case "fill":
					this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_fill>(reader);
					break;
				default:
					AppendDefaultNodeList(reader,null);
					break;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// After a change, the count attribute is rewritten from the current number of main children.
	/// For example, two parsed fills plus one added by SearchFillNo gives count="3". An unchanged
	/// list keeps the count text exactly as it was read.
	/// </summary>
	internal override bool SetElementData(XlsxXml xml,string namespaceURI) {
		if (modify) {
			if (count==null) count=new XlsxBaseAttr();
			count.value = GetMainChildCount().ToString();
		}
		return SetDefaultElementData(xml,namespaceURI);
	}
	
	/// <summary>
	/// Returns the list position of the fill whose key equals fillKey, appending a new fill when
	/// none matches. The sorted table is built on first use, and each fill is stamped with its
	/// position. Passing null only builds the table and returns -1.
	/// </summary>
	internal int SearchFillNo(FillKey fillKey) {
		int count = GetMainChildCount();
		// Right after parsing, the table is empty while the list is not, so the first call stamps
		// and inserts every parsed fill.
		if (count!=searchTable.Count) {
			for (int loop=0;loop<count;loop++) {
				CT_fill fill = (CT_fill)mainNodeList[loop];
				fill.orgTblNo = loop;
				SortedAddChild(fill,searchTable);
			}
		}
		if (fillKey==null) return -1;

		// Throwaway probe that carries the key for the binary search. It has no parent and is
		// never added to either list.
		CT_fill fill2 = new CT_fill();
		fill2.fillKey = fillKey;
		int index = BinarySearch(fill2,SearchMode.FindOnly,searchTable);
		if (index>=0) {
			CT_fill fill = (CT_fill)searchTable[index];
			return fill.orgTblNo;
		}

		// No match was found, so a fresh fill is attached under this list. One child node is
		// created for each kind whose selector in the key is positive, so one key can produce
		// several kinds.
		fill2 = new CT_fill();
		fill2.fillKey = fillKey;
		fill2.SetParent(this,"fill");
		if (fill2.fillKey.attr.patternType>0) fill2.patternFill = fill2.CreatePatternFill(fill2.fillKey.attr);
		if (fill2.fillKey.attr.gradientFillType>0) fill2.gradientFill = fill2.CreateGradientFill(fill2.fillKey.attr);
		if (fill2.fillKey.attr.imageId>0) fill2.imageFill = fill2.CreateImageFill(fill2.fillKey.attr);
		// The new fill takes the next position. With fills 0 to 2 present, it is numbered 3 and 3
		// is returned.
		fill2.orgTblNo = count;

		// Marks the list as changed so that SetElementData recomputes the count attribute to
		// include the new fill.
		SetModify();

		AddChild(fill2,-1,null);
		// Inserting into searchTable as well lets a later call with the same key find this fill
		// instead of adding a duplicate, and keeps the table size equal to the child count.
		SortedAddChild(fill2,searchTable);

		return count;
	}

	/// <summary>
	/// Orders fills by key alone. Positions and child nodes play no part, so two fills with equal
	/// keys compare as 0.
	/// </summary>
	internal override int ChildCompare(XlsxBase item1,XlsxBase item2) {
		CT_fill fill1 = (CT_fill)item1;
		CT_fill fill2 = (CT_fill)item2;

		return CT_fill.Compare(fill1,fill2);
	}
	}

}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Collects rgbColor children in order through the child-array macro and keeps any other
	/// element via AppendDefaultNodeList. No attributes are read.
	/// </summary>
	internal class CT_indexedColors : XlsxBase {
		public CT_indexedColors() {}
		public CT_indexedColors(XmlReader reader,XlsxBase parent) {
			SetParent(parent,null);GetElementData(reader);
		}
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);
			if (reader.IsEmptyElement) return true;
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.EndElement) {
					break;
				} else if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {
					case "rgbColor":
						this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_rgbColor>(reader);
						break;
					default:
						AppendDefaultNodeList(reader,null);
						break;
					}
				}
			}
			return true;
		}
	}
}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Reuses CT_indexedColors parsing unchanged, so it also collects rgbColor children. The base
	/// constructor performs SetParent and GetElementData.
	/// </summary>
	internal class CT_themeColors : CT_indexedColors {
		public CT_themeColors() {}
		public CT_themeColors(XmlReader reader,XlsxBase parent):base(reader,parent) {}
	}
}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Same loop as CT_indexedColors, but collects color elements as CT_color nodes.
	/// </summary>
	internal class CT_mruColors : XlsxBase {
		public CT_mruColors() {}
		public CT_mruColors(XmlReader reader,XlsxBase parent) {
			SetParent(parent,null);GetElementData(reader);
		}
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);
			if (reader.IsEmptyElement) return true;
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.EndElement) {
					break;
				} else if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {
					case "color":
						this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_color>(reader);
						break;
					default:
						AppendDefaultNodeList(reader,null);
						break;
					}
				}
			}
			return true;
		}
	}
}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Keeps each of the three colour lists in its own field rather than in a child array.
	/// </summary>
	internal class CT_colors : XlsxBase {
		internal CT_indexedColors indexedColors;
		internal CT_mruColors mruColors;
		internal CT_themeColors themeColors;
		public CT_colors() {}
		public CT_colors(XmlReader reader,XlsxBase parent) {
			SetParent(parent,null);GetElementData(reader);
		}
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);
			if (reader.IsEmptyElement) return true;
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.EndElement) {
					break;
				} else if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {
					case "indexedColors":
						this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_indexedColors>(ref indexedColors,reader);
						break;
					case "mruColors":
						this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_mruColors>(ref mruColors,reader);
						break;
					case "themeColors":
						this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_themeColors>(ref themeColors,reader);
						break;
					default:
						AppendDefaultNodeList(reader,null);
						break;
					}
				}
			}
			return true;
		}
	}
}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Keeps the ten alignment attributes as text plus alignmentKey, their numeric form. TagToKey
	/// fills the key from the text after parsing, and KeyToTag writes the key back as text.
	/// </summary>
	internal class CT_alignment : XlsxBase {
		internal XlsxBaseAttr horizontal;
		internal XlsxBaseAttr indent;
		internal XlsxBaseAttr justifyLastLine;
		internal XlsxBaseAttr mergeCell;
		internal XlsxBaseAttr readingOrder;
		internal XlsxBaseAttr relativeIndent;
		internal XlsxBaseAttr shrinkToFit;
		internal XlsxBaseAttr textRotation;
		internal XlsxBaseAttr vertical;
		internal XlsxBaseAttr wrapText;
		internal AlignmentKey alignmentKey = new AlignmentKey();
	public CT_alignment() {}
	public CT_alignment(XmlReader reader,XlsxBase parent) {
		SetParent(parent,null);GetElementData(reader);
	}

	internal override bool GetElementData(XmlReader reader) {
		SetOriginalNodeName(reader);
		if (reader.HasAttributes) {
			int max = reader.AttributeCount;
			for (int loop=0;loop<max;loop++) {
				reader.MoveToAttribute(loop);
				switch (reader.Name) {
				case "horizontal":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref horizontal,reader);
					break;
				case "indent":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref indent,reader);
					break;
				case "justifyLastLine":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref justifyLastLine,reader);
					break;
				case "mergeCell":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref mergeCell,reader);
					break;
				case "readingOrder":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref readingOrder,reader);
					break;
				case "relativeIndent":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref relativeIndent,reader);
					break;
				case "shrinkToFit":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref shrinkToFit,reader);
					break;
				case "textRotation":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref textRotation,reader);
					break;
				case "vertical":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref vertical,reader);
					break;
				case "wrapText":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref wrapText,reader);
					break;
				default:
					LearnAttribute(reader.Name,reader.Value,null,false,-1);
					break;
				}
			}
			reader.MoveToElement();
		}
		// The key is derived as soon as the attributes are read, so alignmentKey is ready on any
		// node built from XML.
		TagToKey();
		return true;
	}

	/// <summary>
	/// Key fields whose attribute is missing or rejected keep their current value rather than being
	/// reset. Enumerated values become indexes through the ST_ lookups, and numbers go through
	/// Int32.TryParse, which gives 0 for bad text.
	/// </summary>
	internal void TagToKey() {
		if (XlsxBaseAttr.IsValid(horizontal)) alignmentKey.horizontal = ST_HorizontalAlignment.GetIndex(horizontal.value);
		if (XlsxBaseAttr.IsValid(vertical)) alignmentKey.vertical = ST_VerticalAlignment.GetIndex(vertical.value);
		if (XlsxBaseAttr.IsValid(indent)) Int32.TryParse(indent.value,out alignmentKey.indent);
		if (XlsxBaseAttr.IsValid(textRotation)) Int32.TryParse(textRotation.value,out alignmentKey.textRotation);
		// A flag becomes 1 whenever IsValid accepts its attribute, whatever its text. So
		// wrapText="0" is still stored as 1 if IsValid passes it.
		if (XlsxBaseAttr.IsValid(wrapText)) alignmentKey.wrapText = 1;
		if (XlsxBaseAttr.IsValid(shrinkToFit)) alignmentKey.shrinkToFit = 1;
		if (XlsxBaseAttr.IsValid(mergeCell)) alignmentKey.mergeCell = 1;
		if (XlsxBaseAttr.IsValid(readingOrder)) Int32.TryParse(readingOrder.value,out alignmentKey.readingOrder);
		if (XlsxBaseAttr.IsValid(justifyLastLine)) alignmentKey.justifyLastLine = 1;
		if (XlsxBaseAttr.IsValid(relativeIndent)) Int32.TryParse(relativeIndent.value,out alignmentKey.relativeIndent);
	}
	/// <summary>
	/// Creates any missing attribute objects, then writes every key field back. Values of 0 or
	/// below become empty strings, and flags become "1" when nonzero. For example, indent 2 gives
	/// "2", while indent 0 or -1 gives "".
	/// </summary>
	internal void KeyToTag() {
		if (horizontal==null) horizontal = new XlsxBaseAttr();
		if (vertical==null) vertical = new XlsxBaseAttr();
		if (indent==null) indent = new XlsxBaseAttr();
		if (textRotation==null) textRotation = new XlsxBaseAttr();
		if (wrapText==null) wrapText = new XlsxBaseAttr();
		if (shrinkToFit==null) shrinkToFit = new XlsxBaseAttr();
		if (mergeCell==null) mergeCell = new XlsxBaseAttr();
		if (readingOrder==null) readingOrder = new XlsxBaseAttr();
		if (justifyLastLine==null) justifyLastLine = new XlsxBaseAttr();
		if (relativeIndent==null) relativeIndent = new XlsxBaseAttr();
		horizontal.value = alignmentKey.horizontal>0 ? ST_HorizontalAlignment.GetName(alignmentKey.horizontal) : "";
		vertical.value = alignmentKey.vertical>0 ? ST_VerticalAlignment.GetName(alignmentKey.vertical) : "";
		indent.value = alignmentKey.indent>0 ? alignmentKey.indent.ToString() : "";
		textRotation.value = alignmentKey.textRotation>0 ? alignmentKey.textRotation.ToString() : "";
		wrapText.value = alignmentKey.wrapText==0 ? "" : "1";
		shrinkToFit.value = alignmentKey.shrinkToFit==0 ? "" : "1";
		mergeCell.value = alignmentKey.mergeCell==0 ? "" : "1";
		readingOrder.value = alignmentKey.readingOrder>0 ? alignmentKey.readingOrder.ToString() : "";
		justifyLastLine.value = alignmentKey.justifyLastLine==0 ? "" : "1";
		relativeIndent.value = alignmentKey.relativeIndent>0 ? alignmentKey.relativeIndent.ToString() : "";
		// All ten attributes go to LearnAttribute, the empty ones included, with true as the
		// fourth argument where the parse path passes false.
		LearnAttribute("vertical",null,vertical,true,-1);
		LearnAttribute("horizontal",null,horizontal,true,-1);
		LearnAttribute("indent",null,indent,true,-1);
		LearnAttribute("textRotation",null,textRotation,true,-1);
		LearnAttribute("wrapText",null,wrapText,true,-1);
		LearnAttribute("shrinkToFit",null,shrinkToFit,true,-1);
		LearnAttribute("readingOrder",null,readingOrder,true,-1);
		LearnAttribute("mergeCell",null,mergeCell,true,-1);
		LearnAttribute("justifyLastLine",null,justifyLastLine,true,-1);
		LearnAttribute("relativeIndent",null,relativeIndent,true,-1);
	}
}

}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Holds one node for each formatting part a dxf element may carry. Each known child is parsed
	/// into its own field, and other elements go to AppendDefaultNodeList.
	/// </summary>
	internal class CT_dxf : XlsxBase {
		internal CT_alignment alignment;
		internal CT_border border;
		internal CT_fill fill;
		internal CT_font font;
		internal CT_numFmt numFmt;
		internal CT_protection protection;
		public CT_dxf() {}
		public CT_dxf(XmlReader reader,XlsxBase parent) {
			SetParent(parent,null);GetElementData(reader);
		}
protected override void Dispose(bool disposing) {
if (!disposed && disposing) {
alignment = null;
border = null;
fill = null;
font = null;
numFmt = null;
protection = null;
}
base.Dispose(disposing);
}
internal override bool GetElementData(XmlReader reader) {
SetOriginalNodeName(reader);
if (reader.IsEmptyElement) return true;
while (reader.Read()) {
if (reader.NodeType == XmlNodeType.EndElement) {
 break;
} else if (reader.NodeType == XmlNodeType.Element) {
switch (reader.Name) {
case "alignment":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_alignment>(ref alignment,reader);
break;
case "border":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_border>(ref border,reader);
break;
case "fill":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_fill>(ref fill,reader);
break;
case "font":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_font>(ref font,reader);
break;
case "numFmt":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_numFmt>(ref numFmt,reader);
break;
case "protection":
this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_protection>(ref protection,reader);
break;
default:
AppendDefaultNodeList(reader,null);
break;
}
}
}
return true;
}
}

}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Reads the count attribute, keeps unknown attributes through LearnAttribute, and collects dxf
	/// children as a child array.
	/// </summary>
	internal class CT_dxfs : XlsxBase {
		internal XlsxBaseAttr count;
		internal CT_dxf dxf;
		public CT_dxfs() {}
		public CT_dxfs(XmlReader reader,XlsxBase parent) {
			SetParent(parent,null);GetElementData(reader);
		}
protected override void Dispose(bool disposing) {
if (!disposed && disposing) {
dxf = null;
}
base.Dispose(disposing);
}
internal override bool GetElementData(XmlReader reader) {
SetOriginalNodeName(reader);
if (reader.HasAttributes) {
	int max = reader.AttributeCount;
	for (int loop=0;loop<max;loop++) {
		reader.MoveToAttribute(loop);
		switch (reader.Name) {
		case "count":
			GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count,reader);
			break;
		default:
			LearnAttribute(reader.Name,reader.Value,null,false);
			break;
		}
	}
	reader.MoveToElement();
}
if (reader.IsEmptyElement) return true;
while (reader.Read()) {
if (reader.NodeType == XmlNodeType.EndElement) {
 break;
} else if (reader.NodeType == XmlNodeType.Element) {
switch (reader.Name) {
case "dxf":
this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_dxf>(reader);
break;
default:
AppendDefaultNodeList(reader,null);
break;
}
}
}
return true;
}
/// <summary>
/// As in CT_fills, count is recomputed from the child count only when modify is set. Otherwise the
/// text as read is written back.
/// </summary>
internal override bool SetElementData(XlsxXml xml,string namespaceURI) {
if (modify) {
if (count==null) count=new XlsxBaseAttr();
count.value = GetMainChildCount().ToString();
}
return SetDefaultElementData(xml,namespaceURI);
}
	}
}

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Reads dxfId, size and type as raw text and keeps any other attribute via LearnAttribute.
	/// orgTblNo starts at -1 and is not changed by the code here.
	/// </summary>
	internal class CT_tableStyle : XlsxBase {
		internal XlsxBaseAttr dxfId;
		internal XlsxBaseAttr size;
		internal XlsxBaseAttr type;
		internal int orgTblNo =-1;
	public CT_tableStyle() {}
	public CT_tableStyle(XmlReader reader,XlsxBase parent) {
		SetParent(parent,null);GetElementData(reader);
	}

	internal override bool GetElementData(XmlReader reader) {
		SetOriginalNodeName(reader);
		if (reader.HasAttributes) {
			int max = reader.AttributeCount;
			for (int loop=0;loop<max;loop++) {
				reader.MoveToAttribute(loop);
				switch (reader.Name) {
				case "dxfId":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref dxfId,reader);
					break;
				case "size":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref size,reader);
					break;
				case "type":
					GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref type,reader);
					break;
				default:
					LearnAttribute(reader.Name,reader.Value,null,false);
					break;
				}
			}
			reader.MoveToElement();
		}
		return true;
	}
	}

}
