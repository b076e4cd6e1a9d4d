/*
 * Holds the parsers for the scene3d and sp3d elements and the smaller nodes they contain.
 * CT_scene3d reads backdrop, camera, ext and lightRig children. CT_sp3d reads two bevels into two
 * fields of one type, and camera and lightRig each read an a:rot child. Types with a child loop
 * stop at the first end tag and keep unknown children through AppendDefaultNodeList. CT_bevelB,
 * CT_rot, CT_ext and CT_compatExt read attributes only and return with the reader still on their
 * element.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Attribute-only node with fields for w, h and prst. CT_sp3d uses it for both a:bevelB and
    /// a:bevelT.
    /// </summary>
    internal class CT_bevelB : XlsxBase
    {
        internal XlsxBaseAttr prst;
        internal XlsxBaseAttr w;
        internal XlsxBaseAttr h;

        public CT_bevelB()
        {
        }

        /// <summary>
        /// The parent is set before parsing, as in every reader constructor in this file.
        /// </summary>
        public CT_bevelB(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        // Cases match the qualified name, so these attributes are picked up only
                        // when written without a prefix, in any order.
                        case "w" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref w, reader);
                            break;
                        }
                        case "h" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref h, reader);
                            break;
                        }
                        case "prst" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref prst, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                // Once back on the element node the method returns without checking IsEmptyElement
                // or reading on, so any content of the element is left for the caller's loop.
                reader.MoveToElement();
            }
            return true;
        }
    }
    /// <summary>
    /// Node with no fields. Every attribute goes to LearnAttribute and every child to
    /// AppendDefaultNodeList, but it still walks to its end tag, so the caller resumes after the
    /// element.
    /// </summary>
    internal class CT_backdrop : XlsxBase
    {

        public CT_backdrop()
        {
        }

        public CT_backdrop(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// Has nothing of its own to release and passes through to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // A self-closing backdrop has no end tag, so the loop must not start.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // With only a default case, every child of whatever name goes to
                        // AppendDefaultNodeList.
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }
    }
    /// <summary>
    /// Attribute-only node with fields for lat, lon and rev. Camera and lightRig both store their
    /// a:rot child in this type.
    /// </summary>
    internal class CT_rot : XlsxBase
    {
        internal XlsxBaseAttr lat;
        internal XlsxBaseAttr lon;
        internal XlsxBaseAttr rev;

        public CT_rot()
        {
        }

        public CT_rot(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "lat" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref lat, reader);
                            break;
                        }
                        case "lon" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref lon, reader);
                            break;
                        }
                        case "rev" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref rev, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                // The method returns here with the reader on the element, so any content is met by
                // the caller's loop rather than by this node.
                reader.MoveToElement();
            }
            return true;
        }
    }
    /// <summary>
    /// Reads a light rig with dir and rig attributes and an optional a:rot child. Other attributes
    /// and children are kept generically.
    /// </summary>
    internal class CT_lightRig : XlsxBase
    {
        internal XlsxBaseAttr dir;
        internal XlsxBaseAttr rig;
        internal CT_rot rot;

        public CT_lightRig()
        {
        }

        public CT_lightRig(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// Drops the rot reference once, on the first disposing call, before the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (! disposed)
            {
                if (disposing)
                {
					rot = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "dir" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref dir, reader);
                            break;
                        }
                        case "rig" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref rig, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // Returns for a self-closing tag, which has neither children nor an end tag.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // The first end tag is taken as this element's, so a:rot and default children must
                // be read to their ends first.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // CT_rot reads attributes only and does not advance, so a self-closing
                        // a:rot leaves the reader ready for the next sibling.
                        case "a:rot":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_rot>(ref rot, reader);
						    break;
						}
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }
    }
    /// <summary>
    /// Reads a camera with fov, prst and zoom attributes and an optional a:rot child, using the
    /// same CT_rot type as the light rig.
    /// </summary>
    internal class CT_camera : XlsxBase
    {
        internal XlsxBaseAttr fov;
        internal XlsxBaseAttr prst;
        internal XlsxBaseAttr zoom;
        internal CT_rot rot;

        public CT_camera()
        {
        }

        public CT_camera(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// Clears rot only when disposing for the first time; base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (! disposed)
            {
                if (disposing)
                {
					rot = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "fov" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fov, reader);
                            break;
                        }
                        case "prst" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref prst, reader);
                            break;
                        }
                        case "zoom" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref zoom, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // Without this return, a self-closing camera would read past its own tag into the
            // parent's nodes.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // A later a:rot is passed the same field as an earlier one.
                        case "a:rot":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_rot>(ref rot, reader);
						    break;
						}
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }
    }
    /// <summary>
    /// Attribute-only node with cx and cy fields. CT_scene3d stores its a:ext child here.
    /// </summary>
    internal class CT_ext : XlsxBase
    {
        internal XlsxBaseAttr cx;
        internal XlsxBaseAttr cy;

        public CT_ext()
        {
        }

        public CT_ext(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "cx" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref cx, reader);
                            break;
                        }
                        case "cy" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref cy, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                // Returns on the element node without reading further; content, if any, is left to
                // the caller.
                reader.MoveToElement();
            }
            return true;
        }
    }
    /// <summary>
    /// Attribute-only node with one field, spid. Any other attribute is learned generically.
    /// </summary>
    internal class CT_compatExt : XlsxBase
    {
        internal XlsxBaseAttr spid;

        public CT_compatExt()
        {
        }

        public CT_compatExt(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "spid" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref spid, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                // As with the other attribute-only nodes, the reader is left on this element when
                // the method returns.
                reader.MoveToElement();
            }
            return true;
        }
    }
    /// <summary>
    /// Reads the sp3d element: the contourW, extrusionH and prstMaterial attributes get fields, and
    /// the two bevel children are stored separately though both use CT_bevelB.
    /// </summary>
    internal class CT_sp3d : XlsxBase
    {
        internal XlsxBaseAttr contourW;
        internal XlsxBaseAttr extrusionH;
        internal XlsxBaseAttr prstMaterial;
        internal CT_bevelB bevelB;
        internal CT_bevelB bevelT;

        public CT_sp3d()
        {
        }

        public CT_sp3d(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// Drops both bevel references on the first disposing call, then hands over to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (! disposed)
            {
                if (disposing)
                {
					bevelB = null;
					bevelT = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "contourW" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref contourW, reader);
                            break;
                        }
                        case "extrusionH" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref extrusionH, reader);
                            break;
                        }
                        case "prstMaterial" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref prstMaterial, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // A self-closing sp3d carries attributes only, so parsing ends here.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Both bevel cases build the same type; only the tag selects bevelB or
                        // bevelT.
                        case "a:bevelB":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_bevelB>(ref bevelB, reader);
						    break;
						}
                        case "a:bevelT":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_bevelB>(ref bevelT, reader);
						    break;
						}
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }
    }
    /// <summary>
    /// Reads the scene3d element, which has no attribute fields. Its backdrop, camera, ext and
    /// lightRig children each go into a field, and anything else goes to AppendDefaultNodeList.
    /// </summary>
    internal class CT_scene3d : XlsxBase
    {
        internal CT_backdrop backdrop;
        internal CT_camera camera;
        internal CT_ext ext;
        internal CT_lightRig lightRig;

        public CT_scene3d()
        {
        }

        public CT_scene3d(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// Releases the four child references on the first disposing call only.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (! disposed)
            {
                if (disposing)
                {
					backdrop = null;
					camera = null;
					ext = null;
					lightRig = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // Stops for a self-closing scene3d, which has no children and no end tag.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // The first end tag ends this element, so every child parser must already have
                // consumed its own content.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Matches need the a prefix exactly; the same names with another prefix go
                        // to the default case.
                        case "a:backdrop":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_backdrop>(ref backdrop, reader);
						    break;
						}
                        case "a:camera":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_camera>(ref camera, reader);
						    break;
						}
                        case "a:ext":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_ext>(ref ext, reader);
						    break;
						}
                        case "a:lightRig":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_lightRig>(ref lightRig, reader);
						    break;
						}
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }
    }
}
