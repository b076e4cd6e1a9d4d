/*
 * Reads a filter element and rewrites its val attribute, replacing double quote, apostrophe and
 * ampersand with XML entity text. The escaping first counts the extra characters, then copies into
 * a buffer of the exact final size. A value with none of the three characters is left as it is.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_filter : XlsxBase
	{
		internal XlsxBaseAttr val;
		public CT_filter()
		{
		
		}

		public CT_filter(System.Xml.XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}


		internal override bool GetElementData(System.Xml.XmlReader reader)
		{
			SetOriginalNodeName(reader);

			if (reader.HasAttributes)
			{
				int attrCount = reader.AttributeCount;
				for (int i = 0; i < attrCount; ++i)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
						case "val": this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref val, reader); break;
						default: LearnAttribute(reader.Name, reader.Value); break;
					}
				}
				reader.MoveToElement();
			}

			// An invalid or absent val counts as length 0, so both passes are skipped.
			int valLen = XlsxBaseAttr.IsValid(val) ? val.value.Length : 0;
			int pos = 0;
			int ecount = 0;
			for (int i = 0; i < valLen; ++i)
			{
				int j = val.value[i];
				switch (j)
				{
					// A quote becomes the six-character "&quot;", five more than the original
					// character.
					case '"': ecount += 5; break;
					// An apostrophe becomes "&apos;" and an ampersand "&amp;", adding five and
					// four characters.
					case '\'': ecount += 5; break;
					case '&': ecount += 4; break;
				}
			}
			if(ecount > 0)
			{
				pos = 0;
				char[] buf = new char[valLen + ecount];

				// Each character is first written at pos; an entity then overwrites from that
				// slot, and pos skips its tail. For a&"b, ecount is 4+5 = 9, the buffer has 13
				// slots, and pos ends at 13.
				for (int i = 0; i < valLen; ++i, ++pos)
				{
					buf[pos] = val.value[i];
					String exp;
					switch (buf[pos])
					{
						case '"':
							exp = "&quot;";
							exp.CopyTo(0, buf, pos, exp.Length); 
							pos += 5; 
							break;
						case '\'': 
							exp = "&apos;"; 
							exp.CopyTo(0, buf, pos, exp.Length); 
							pos += 5; 
							break;
						case '&':
							exp = "&amp;";
							exp.CopyTo(0, buf, pos, exp.Length);
							pos += 4;
							break;
					}
				}
				val.value = new string(buf, 0, pos);
			}
			if (reader.IsEmptyElement) return true;

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				if (reader.NodeType == XmlNodeType.Element)
				{
					AppendDefaultNodeList(reader, null, -1, false);
				}
			}
			return true;
		}
	}
}
