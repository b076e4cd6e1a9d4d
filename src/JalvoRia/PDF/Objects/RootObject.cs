/*
 * Builds the document catalog, whose Pages entry references the given page tree.
 */
using System;
using System.Collections.Generic;

namespace JalvoRia.PDF.Objects
{
  public class RootObject : PDFObject
  {
    #region Constructors

    /// <summary>
    /// This constructor leaves the dictionary unassigned.
    /// </summary>
    public RootObject()
    {
      
    }

    public RootObject(PagesObject pages)
    {
      Dictionary = new DictionaryObject();
      Dictionary["Type"] = "/Catalog";
      Dictionary["Pages"] = new ReferenceObject(pages);
    }

    #endregion

    #region Object-Overrides

    public override string ToString()
    {
      return base.ToString() + "(Root)";
    }
    #endregion
  }
}
