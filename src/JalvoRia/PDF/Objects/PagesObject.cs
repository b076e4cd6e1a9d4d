using System;
using System.Collections.Generic;
using JalvoRia.PDF.Drawing;

namespace JalvoRia.PDF.Objects
{
  public class PagesObject : PDFObject
  {
    #region Members

    protected PDFObjectCollection m_Objects;
    protected ArrayObject m_Pages;
    protected ResourceManager m_ResourceManager;

    #endregion

    #region Constructors

    internal PagesObject(ResourceManager resources, PDFObjectCollection objs)
    {
      m_ResourceManager = resources;
      m_Objects = objs;
      m_Pages = new ArrayObject();

      Dictionary = new DictionaryObject();
      Dictionary["Type"] = "/Pages";
      Dictionary["Count"] = 0;
      Dictionary["Kids"] = m_Pages;
      // Default media box is 595 by 842 points, used by every page that has no box of its own.
      Dictionary["MediaBox"] = new ArrayObject(0f, 0f, 595f, 842f);
      Dictionary["Rotate"] = 0;
    }

    #endregion

    #region Object-Overrides

    public override string ToString()
    {
      return base.ToString() + "(Pages)";
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the size, in points, of the Pages object.
    /// </summary>
    public System.Drawing.SizeF PaperSize
    {
      get
      {
        ArrayObject a = (ArrayObject)Dictionary["MediaBox"];
        return new System.Drawing.SizeF((float)a.Values[2], (float)a.Values[3]);
      }
      set
      {
        // Changes the shared box in place, so all pages without their own box change size too.
        ArrayObject a = (ArrayObject)Dictionary["MediaBox"];
        a.Values[2] = value.Width;
        a.Values[3] = value.Height;
      }
    }

    /// <summary>
    /// Gets the number of pages directly contained in this Pages object,
    /// not the total number of pages in the document.
    /// </summary>
    public int Count
    {
      // Count is read from the kids list, the same value Add writes into the Count entry.
      get { return m_Pages.Values.Count; }
    }

    /// <summary>
    /// Gets a specific page contained in this Pages object,
    /// not the entire document structure.
    /// </summary>
    public PageObject this[int idx]
    {
      get
      {
        // Throws if idx is outside 0 to Count - 1.
        return (PageObject)((ReferenceObject)m_Pages.Values[idx]).Object;
      }
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Creates a new Page object in this Pages object and adds to the document.  The
    /// new page is returned.
    /// </summary>
    public PageObject CreatePage()
    {
      PageObject page = new PageObject(m_Objects);
      // Parent is set before Add so the page is complete when registered in the document.
      page.Parent = this;
      // Every page gets its own resources object from the shared resource manager.
      page.Resource = m_ResourceManager.CreateResourcesObject();

      Add(page);
      return page;
    }

    /// <summary>
    /// Add a prebuilt page to this Pages object.
    /// </summary>
    protected void Add(PageObject page)
    {
      // The page is registered with the document objects as well as listed as a kid by reference.
      m_Objects.Add(page);

      m_Pages.Values.Add(new ReferenceObject(page));
      // Count must be refreshed after each addition to match the number of kids.
      Dictionary["Count"] = m_Pages.Values.Count;
    }
    #endregion
  }
}
