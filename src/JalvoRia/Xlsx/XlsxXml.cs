/*
 * Holds one package part's XML reader, writer, namespace and temporary file; Attach moves the
 * reader onto the root element so its namespace can be read, and CopyTo shares only the temporary
 * file, namespace and strict flag.
 */
using System.Xml;
using System.Xml.XPath;
using JalvoRia.ExcelCreator;

namespace JalvoRia.Xlsx {
    internal class XlsxXml {
        internal TemporaryFile temporaryFile;

        internal XmlReader reader;
        internal XmlWriter writer;
        internal string namespaceURI;
        internal bool isStrict;

        internal void Attach() {
            if (reader == null) {
                return;
            }
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    break;
                }
            }
        }

        internal void CopyTo(ref XlsxXml s) {
            s.temporaryFile = temporaryFile;
            s.namespaceURI = namespaceURI;
            s.isStrict = isStrict;
        }
    }
}
