using System;
using System.Collections.Generic;

using JalvoRia.PDF.Drawing;

namespace JalvoRia.PDF.Objects
{
  public class PageObject : PDFObject
  {
    #region Members

    protected PDFObjectCollection m_Objects;

    #endregion

    #region Constructors

    internal PageObject(PDFObjectCollection objs)
    {
      m_Objects = objs;

      Dictionary = new DictionaryObject();
      Dictionary["Type"] = "/Page";
    }

    #endregion

    #region Object-Overrides

    public override string ToString()
    {
      return base.ToString() + "(Page)";
    }

    public override void Dispose()
    {
      if (Dictionary != null)
      {
        Dictionary.Clear();
        Dictionary = null;
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the size, in points, of the page.
    /// </summary>
    public System.Drawing.SizeF PaperSize
    {
      get
      {
        // A page without its own MediaBox falls back to the one on its parent Pages object.
        ArrayObject a = (ArrayObject)Dictionary["MediaBox"];
        if (a == null)
          a = (ArrayObject)Parent.Dictionary["MediaBox"];

        return new System.Drawing.SizeF((float)a.Values[2], (float)a.Values[3]);
      }
      set
      {
        ArrayObject a = (ArrayObject)Dictionary["MediaBox"];
        // The first set creates a page-level box with a zero origin, which from then on overrides
        // the parent's size.
        if (a == null)
          Dictionary["MediaBox"] = a = new ArrayObject(0f, 0f, 0f, 0f);

        a.Values[2] = value.Width;
        a.Values[3] = value.Height;
      }
    }

    /// <summary>
    /// Gets or sets the content of the page.  Only one Graphics can be active at a time for a page.
    /// </summary>
    public ContentObject Content
    {
      get
      {
        if (Dictionary["Contents"] == null)
          return null;

        // Contents is stored as a reference, so the object is reached through it rather than held
        // directly.
        return (ContentObject)((ReferenceObject)Dictionary["Contents"]).Object;
      }
      set
      {
        Dictionary["Contents"] = new ReferenceObject(value);
      }
    }

    public ResourcesObject Resource
    {
      get { return (ResourcesObject)Dictionary["Resources"]; }
      set { Dictionary["Resources"] = value; }
    }

    /// <summary>
    /// Gets or sets the parent of the page.  Usually the Pages object.
    /// </summary>
    public PagesObject Parent
    {
      get
      {
        // Throws if Parent was never set, because the missing entry cannot be cast and
        // dereferenced.
        return (PagesObject)((ReferenceObject)Dictionary["Parent"]).Object;
      }
      set
      {
        Dictionary["Parent"] = new ReferenceObject(value);
      }
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Gets a Graphics object for this page.  Can only return one at a time, so if you
    /// need another, you must throw away the previous one.
    /// </summary>
    public Graphics GetGraphics()
    {
      return GetGraphics(null);
    }

    public Graphics GetGraphics(System.Drawing.Graphics g)
    {
      // Only the first call creates and registers the content; later calls return the same object
      // and ignore the passed Graphics.
      if (Content == null)
      {
        Content = new Graphics(this, g);
        m_Objects.Add(Content);
      }

      // Fails if Content was assigned something other than a Graphics through the setter.
      return (Graphics)Content;
    }

    #endregion
  }
}
