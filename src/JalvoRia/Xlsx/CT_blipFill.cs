/*
 * Models a picture-fill node in two directions. Parsing reads the dpi and rotWithShape attributes
 * and the blip, stretch, srcRect and tile children into fields, and passes anything else to the
 * base class's generic lists. The Create methods build new blip or stretch children in code. Each
 * one sets the child's parent and tag name, registers it with AppendDefaultNodeList, fills its
 * attributes and marks this node changed with SetModify.
 */
using System.Xml;
using System;


namespace JalvoRia.Xlsx
{
    internal class CT_blipFill : XlsxBase
    {
        internal XlsxBaseAttr dpi;
        internal XlsxBaseAttr rotWithShape;
        internal CT_blip blip;
        internal CT_stretch stretch;
        internal CT_COMMON_has_rect_only srcRect;
        internal CT_tile tile;
        public CT_blipFill() {}
        public CT_blipFill(XmlReader reader, XlsxBase parent)
        {
            // The parent link is set before parsing starts, so GetElementData already works on a
            // node attached to its parent.
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            // Child references are cleared only when disposing explicitly; base.Dispose runs on
            // every path.
            if (!(this.disposed) && disposing)
            {
                this.blip = null;
                this.srcRect = null;
                this.stretch = null;
                this.tile = null;
            }
            
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                // The count is taken once before moving through the attributes by index, from 0 to
                // count minus 1.
                int attribute_count = reader.AttributeCount;
                for (int i = 0; i < attribute_count; i++)
                {
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "dpi":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref dpi, reader);
                            break;
                        case "rotWithShape":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref rotWithShape, reader);
                            break;
                        default:
                            // Attributes without a field of their own still reach LearnAttribute
                            // rather than being dropped.
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // IsEmptyElement and Read below must act on the element node, not on the last
                // attribute the loop stopped at.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // An empty element such as a self-closing blipFill has no end tag, so reading on would
            // consume the parent's following nodes.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // Ends at the first end tag seen. That tag is this element's own only if
                        // every child handler has consumed its whole subtree.
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Names are matched with their prefix, so these children are
                            // recognised only under the "a" prefix; any other prefix falls to the
                            // default branch.
                            case "a:blip":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_blip>(ref blip, reader);
                                break;
                            case "a:stretch":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_stretch>(ref stretch, reader);
                                break;
                            case "a:srcRect":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_rect_only>(ref srcRect, reader);
                                break;
                            case "a:tile":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_tile>(ref tile, reader);
                                break;
                            default:
                                // Unrecognised children are handed to AppendDefaultNodeList, which
                                // keeps them with this node.
                                this.AppendDefaultNodeList(reader);
                                break;

                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Builds a blip child that embeds relationship "rId0". Both attribute objects are created
        /// before any value is assigned to them.
        /// </summary>
        internal CT_blip CreateBlip(string tagName, XlsxDrawValue drawValue)
        {
            //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            CT_blip blip = new CT_blip();
            blip.m_xmlns_r = new XlsxBaseAttr();
            blip.r_embed = new XlsxBaseAttr();
            //赋值完毕

            blip.SetParent(this, tagName);
            
            this.AppendDefaultNodeList(null, blip);

            // Declares the relationships namespace on the blip so that the r prefix of the r:embed
            // attribute learned next is bound.
            blip.m_xmlns_r.value = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            blip.LearnAttribute("xmlns:r", null, blip.m_xmlns_r);
            
            // Every blip made here gets "rId0"; a different relationship id has to be written to
            // r_embed afterwards.
            blip.r_embed.value = "rId0";
            blip.LearnAttribute("r:embed", null, blip.r_embed);

            this.SetModify();
           
            return blip;
        }
        /// <summary>
        /// Builds a stretch child and gives it a fill-rect made by CT_stretch.CreateFillRect from
        /// the same drawValue.
        /// </summary>
        internal CT_stretch CreateStretch(string tagName, XlsxDrawValue drawValue)
        {
            //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            CT_stretch stretch = new CT_stretch();
            //赋值完毕

            stretch.SetParent(this, tagName);
            
            // The stretch is registered under this node before its own fill-rect child is created.
            this.AppendDefaultNodeList(null, stretch);
            
            stretch.fillRect = stretch.CreateFillRect("a:fillRect", drawValue);
            
            this.SetModify();
            
            return stretch;
        }

    }
}
