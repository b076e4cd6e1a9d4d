/*
 * Wraps the workbook's calculation chain part as a parsed CT_calcChain tree. The reader
 * constructor parses the part, SetElementData writes the tree back through an archive entry, and
 * Dispose releases it. Once the tree is gone, either because it was disposed or never parsed,
 * nothing is written.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
	internal class XlsxCalcChain : XlsxDisposable
	{
		internal CT_calcChain calcChain;
		internal XmlsEntry xmlsEntry;
		internal CT_Relationship ownRelationship;
		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public XlsxCalcChain() { }

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public XlsxCalcChain(XmlReader reader)
		{
			// The parameterless constructor skips parsing and leaves calcChain null, which makes
			// SetElementData return false.
			GetElementData(reader);
		}

		//----------------------------------------------------------------
		// Dispose
		//----------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (calcChain != null)
					{
						calcChain.Dispose();
					}
					// Cleared so that SetElementData after Dispose finds no tree and returns false
					// instead of writing a disposed one.
					calcChain = null;
				}
				disposed = true;
			}
		}

		//----------------------------------------------------------------
		// Get all information from xl/calcChain.xml
		//	reader : XlsxExtractor
		//----------------------------------------------------------------
		internal bool GetElementData(XmlReader reader)
		{
			// Replaces any existing tree without disposing it, and always returns true.
			this.calcChain = new CT_calcChain(reader, null);
			return true;
		}

		//----------------------------------------------------------------
		// Set all information to xl/calcChain.xml
		//	stream	: XlsxArchiver
		//	entry	: XLSX archive entry
		//----------------------------------------------------------------
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
		{
			if (this.calcChain != null)
			{
				return this.calcChain.SetElementData(entry,xml,namespaceURI);
			}
			// False means nothing was written because there is no tree to write.
			return false;
		}
	}
}
