/*
 * Holds one parsed absolute-anchor node with a single client-data child; the reader constructor
 * links it to its parent and then fills it through the base GetElementData, which this class does
 * not override.
 */
using System.Xml;


namespace JalvoRia.Xlsx
{
    internal class CT_absoluteAnchor : XlsxBase
    {
        internal CT_clientData clientData;
        public CT_absoluteAnchor() {}
        public CT_absoluteAnchor(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Drops the child reference only on an explicit dispose, then lets the base class finish
        /// its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!(this.disposed) && disposing)
            {
                this.clientData = null;
            }
            
            base.Dispose(disposing);
        }

    }
}
