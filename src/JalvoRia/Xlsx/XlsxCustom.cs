/*
 * Holds the custom properties part as a parsed CT_Properties tree and gives indexed access to its
 * property entries. The reader constructor parses the part. GetCount and GetProperty both read the
 * tree's main child list, and SetElementData writes the tree back through an archive entry. When
 * the tree was never parsed or has been disposed, Properties is null, so the count is 0, every
 * lookup returns null and writing returns false.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
	internal class XlsxCustom : XlsxDisposable
	{
		internal CT_Properties Properties;
		internal XmlsEntry xmlsEntry;
		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public XlsxCustom() { }

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public XlsxCustom(XmlReader reader)
		{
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
					if (Properties != null)
					{
						Properties.Dispose();
					}
					Properties = null;
				}
				disposed = true;
			}
		}

		//----------------------------------------------------------------
		// Get information count
		//----------------------------------------------------------------
		internal int GetCount()
		{
			if (Properties != null)
			{
				// GetProperty checks against this same count, so a loop from 0 to GetCount() - 1
				// stays within range.
				return Properties.GetMainChildCount();
			}
			return 0;
		}

		//----------------------------------------------------------------
		// Get property information
		//	index	: target index
		//----------------------------------------------------------------
		internal CT_property GetProperty(int index)
		{
			// An out-of-range index returns null instead of throwing. For example, with 3
			// properties, indexes 0 to 2 are valid, while -1 or 3 give null.
			if (Properties == null || index < 0 || index >= Properties.GetMainChildCount())
			{
				return null;
			}
			// The cast goes through object, and an entry that is not a CT_property at runtime
			// throws an InvalidCastException.
			return (CT_property)(object)Properties.mainNodeList[index];
		}

		//----------------------------------------------------------------
		// Get all information from the custom properties part
		//	reader : XlsxExtractor
		//----------------------------------------------------------------
		internal bool GetElementData(XmlReader reader)
		{
			// Replaces any existing tree without disposing it, and always returns true.
			this.Properties = new CT_Properties(reader, null);
			return true;
		}

		//----------------------------------------------------------------
		// Set all information to the custom properties part
		//	stream	: XlsxArchiver
		//	entry	: XLSX archive entry
		//----------------------------------------------------------------
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
		{
			if (this.Properties != null)
			{
				return this.Properties.SetElementData(entry, xml, namespaceURI);
			}
			return false;
		}
	}
}
