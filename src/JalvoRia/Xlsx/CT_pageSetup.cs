/*
 * Reads only the page setup element's attributes. Seventeen known names, including paperSize,
 * orientation, scale, both dpi values, copies, page numbering, the fit-to settings and r:id, are
 * stored in typed XlsxBaseAttr fields. Any other attribute goes to LearnAttribute. Unlike the
 * other readers here, it never reads past the start tag.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_pageSetup : XlsxBase
    {
        internal XlsxBaseAttr blackAndWhite;
        internal XlsxBaseAttr cellComments;
        internal XlsxBaseAttr copies;
        internal XlsxBaseAttr draft;
        internal XlsxBaseAttr errors;
        internal XlsxBaseAttr firstPageNumber;
        internal XlsxBaseAttr fitToHeight;
        internal XlsxBaseAttr fitToWidth;
        internal XlsxBaseAttr horizontalDpi;
        internal XlsxBaseAttr orientation;
        internal XlsxBaseAttr pageOrder;
        internal XlsxBaseAttr paperSize;
        internal XlsxBaseAttr printDriver;
        internal XlsxBaseAttr scale;
        internal XlsxBaseAttr useFirstPageNumber;
        internal XlsxBaseAttr verticalDpi;
        /// <summary>
        /// Filled only for the exact qualified name r:id.
        /// </summary>
        internal XlsxBaseAttr r_id;

        public CT_pageSetup()
        {
        }

        /// <summary>
        /// Sets the parent first, then reads the attributes of the element the reader is on.
        /// </summary>
        public CT_pageSetup(XmlReader reader, XlsxBase parent)
        {
            base.SetParent(parent, null);
            this.GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            base.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    string name = reader.Name;
                    // Matching is exact and case-sensitive on the qualified name; for example,
                    // paperSize is typed, but PaperSize falls through to LearnAttribute.
                    switch (name)
                    {
                        case "paperSize":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.paperSize, reader);
                            // continue skips the LearnAttribute call below, so a matched attribute
                            // is stored only in its typed field.
                            continue;

                        case "orientation":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.orientation, reader);
                            continue;

                        case "scale":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.scale, reader);
                            continue;

                        case "verticalDpi":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.verticalDpi, reader);
                            continue;

                        case "blackAndWhite":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.blackAndWhite, reader);
                            continue;

                        case "cellComments":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.cellComments, reader);
                            continue;

                        case "r:id":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.r_id, reader);
                            continue;

                        case "copies":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.copies, reader);
                            continue;

                        case "draft":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.draft, reader);
                            continue;

                        case "errors":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.errors, reader);
                            continue;

                        case "firstPageNumber":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.firstPageNumber, reader);
                            continue;

                        case "fitToHeight":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.fitToHeight, reader);
                            continue;

                        case "fitToWidth":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.fitToWidth, reader);
                            continue;

                        case "horizontalDpi":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.horizontalDpi, reader);
                            continue;

                        case "pageOrder":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.pageOrder, reader);
                            continue;

                        case "printDriver":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.printDriver, reader);
                            continue;

                        case "useFirstPageNumber":
                            base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.useFirstPageNumber, reader);
                            continue;
                    }
                    // Reached only by names with no case above, so each attribute ends up in
                    // exactly one place.
                    base.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Returns the reader to the element node after the attributes.
                reader.MoveToElement();
            }
            // There is no IsEmptyElement check and no read loop: the reader is left on the start
            // element, and any child content is left for whichever code reads next.
            return true;
        }
    }
}
