/*
 * Holds the parsed shared-string table and forwards writing to it. Constructing with a reader
 * parses immediately through CT_sst, which reads the reader to its end and closes it.
 */
namespace JalvoRia.Xlsx
{
	using System.Xml;

    internal class XlsxSharedStrings : XlsxDisposable
    {
        internal CT_sst sst;
        internal XmlsEntry xmlsEntry;
        internal CT_Relationship myOwnRelationship;

        public XlsxSharedStrings()
        {
        }

        public XlsxSharedStrings(XmlReader reader)
        {
            GetElementData(reader);
        }


        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.sst.Dispose();
                    this.sst = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Replaces sst with a new table parsed from reader; the return value is always true.
        /// </summary>
        internal bool GetElementData(XmlReader reader)
        {
            this.sst = new CT_sst(reader, null);
            return true;
        }

        /// <summary>
        /// Returns false when no table was parsed; otherwise CT_sst decides, and an unmodified
        /// table returns true without writing.
        /// </summary>
        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            if (sst != null)
            {
                return sst.SetElementData(entry, xml, namespaceURI);
            }
            return false;
        }
    }
}
