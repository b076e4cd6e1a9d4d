/*
 * Reads the eleven lock flags of a picture element into their own attribute fields. Unknown
 * attributes go to LearnAttribute. This type has no known child elements, so any child element
 * goes to AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
     internal class CT_picLocks : XlsxBase
     {
        internal XlsxBaseAttr noAdjustHandles;
        internal XlsxBaseAttr noChangeArrowheads;
        internal XlsxBaseAttr noChangeAspect;
        internal XlsxBaseAttr noChangeShapeType;
        internal XlsxBaseAttr noCrop;
        internal XlsxBaseAttr noEditPoints;
        internal XlsxBaseAttr noGrp;
        internal XlsxBaseAttr noMove;
        internal XlsxBaseAttr noResize;
        internal XlsxBaseAttr noSelect;
        internal XlsxBaseAttr noRot;

        public CT_picLocks()
        {
        }
        public CT_picLocks(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Holds no child references, so this only forwards to the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                // The count is read once while the reader is on the element. MoveToAttribute(i)
                // then steps through each attribute by index.
                for (int num = reader.AttributeCount, i = 0; i < num; i++)
                {
                    reader.MoveToAttribute(i);
                    // A matching case uses continue, which applies to the enclosing for loop, so
                    // LearnAttribute is skipped. A name with no case leaves the switch and reaches
                    // LearnAttribute.
                    switch (reader.Name)
                    {
                        case "noAdjustHandles":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noAdjustHandles, reader);
                            continue;
                        case "noChangeArrowheads":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noChangeArrowheads, reader);
                            continue;
                        case "noChangeAspect":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noChangeAspect, reader);
                            continue;
                        case "noChangeShapeType":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noChangeShapeType, reader);
                            continue;
                        case "noCrop":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noCrop, reader);
                            continue;
                        case "noEditPoints":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noEditPoints, reader);
                            continue;
                        case "noGrp":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noGrp, reader);
                            continue;
                        case "noMove":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noMove, reader);
                            continue;
                        case "noResize":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noResize, reader);
                            continue;
                        case "noRot":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noRot, reader);
                            continue;
                        case "noSelect":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.noSelect, reader);
                            continue;
                    }
                    // Handles every attribute name not listed above, keeping its name and value.
                    this.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Needed before IsEmptyElement, which reads the element only when the reader is
                // back on it.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement)
            {
                // Reads until the first end tag. Every child element found on the way goes to the
                // default list, since no child is recognised here.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        this.AppendDefaultNodeList(reader, null);
                    }
                }
            }
            return true;
        }
     }
 }
