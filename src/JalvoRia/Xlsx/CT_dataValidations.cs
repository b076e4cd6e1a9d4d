/*
 * Reads a dataValidations element. Each dataValidation child, with or without the x14 prefix, is
 * parsed as a CT_dataValidation through the array form of the child macro. Attributes are kept
 * through LearnAttribute and other children go to the default node list.
 */
using System.Xml;
using JalvoRia.Xlsx;

namespace JalvoRia.Xlsx
{
	internal class CT_dataValidations : XlsxBase
	{
		internal CT_dataValidation dataValidation;
		public CT_dataValidations()
		{

		}

		public CT_dataValidations(System.Xml.XmlReader reader, XlsxBase parent)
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
					LearnAttribute(reader.Name, reader.Value);
				}
				reader.MoveToElement();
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
					var str = reader.Name;
					switch (str)
					{
						// Both spellings take the same path, so plain and x14 validations are read
						// by the same class.
						case "dataValidation": this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_dataValidation>(reader); break;
						case "x14:dataValidation": this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_dataValidation>(reader); break;
						default: AppendDefaultNodeList(reader, null, -1, false); break;
					}
				}
			}
			return true;
		}
	}
}
