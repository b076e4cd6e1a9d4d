/*
 * Holds the parsed stylesheet and forwards writing to it; the isStrict flag is handed straight to
 * CT_styleSheet when parsing.
 */
namespace JalvoRia.Xlsx
{
	using System.Xml;
    /// <summary>
    /// Owns the parsed styles part. Dispose releases styleSheet if GetElementData has run.
    /// </summary>
    internal class XlsxStyles : XlsxDisposable
    {
        internal XmlsEntry xmlsEntry;
        internal CT_styleSheet styleSheet;

        internal CT_Relationship myOwnRelationship;

        public XlsxStyles()
        {
        }


        public XlsxStyles(XmlReader reader, bool isStrict)
        {
            GetElementData(reader, isStrict);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (this.styleSheet != null)
                    {
                        this.styleSheet.Dispose();
                    }
                    this.styleSheet = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Replaces styleSheet with a new tree parsed from reader; the return value is always true.
        /// </summary>
        internal bool GetElementData(XmlReader reader, bool isStrict)
        {
            this.styleSheet = new CT_styleSheet(reader, null, isStrict);
            return true;
        }

        /// <summary>
        /// Returns true when no stylesheet was parsed, unlike XlsxSharedStrings, which returns
        /// false in that case; otherwise the stylesheet's own result is returned.
        /// </summary>
        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            if (styleSheet != null)
            {
                return styleSheet.SetElementData(entry, xml, namespaceURI);
            }
            return true;
        }

    }
}
