using System;
using System.Collections.Generic;
using System.Globalization;

namespace JalvoRia.PDF.Objects
{
  /// <summary>
  /// Contains document property information such as title and author.
  /// </summary>
  public class InfoObject : PDFObject
  {
    /// <summary>
    /// Starts with CreationDate set to the local time of construction; the other properties are
    /// absent until set.
    /// </summary>
    internal InfoObject()
    {
      Dictionary = new DictionaryObject();
      // The date is stored through Set as PDF date text and parsed back by the
      // CreationDate getter.
      CreationDate = System.DateTime.Now;
    }

    public override string ToString()
    {
      return base.ToString() + "(Info)";
    }

    #region Public Properties

    /// <summary>
    /// Gets or sets the title of the document. Default is blank.
    /// </summary>
    public string Title
    {
      get { return GetString("Title"); }
      set { Set("Title", value); }
    }

    /// <summary>
    /// Gets or sets the author of the document. Default is blank.
    /// </summary>
    public string Author
    {
      get { return GetString("Author"); }
      set { Set("Author", value); }
    }

    /// <summary>
    /// Gets or sets the subject of the document. Default is blank.
    /// </summary>
    public string Subject
    {
      get { return GetString("Subject"); }
      set { Set("Subject", value); }
    }

    /// <summary>
    /// Gets or sets the creator of the document. Default is blank.
    /// </summary>
    public string Creator
    {
      get { return GetString("Creator"); }
      set { Set("Creator", value); }
    }

    /// <summary>
    /// Gets or sets the producer of the document. Default is blank.
    /// </summary>
    public string Producer
    {
      get { return GetString("Producer"); }
      set { Set("Producer", value); }
    }

    /// <summary>
    /// Gets or sets the creation date of the document. Default is document creation date.
    /// </summary>
    public DateTime CreationDate
    {
      // Throws if the entry was removed by setting null, since the cast of the empty-string
      // fallback fails.
      get { return DateTime.ParseExact(((StringObject)Get("CreationDate")).Value.Substring(2, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture); }
      set { Set("CreationDate", "D:" + value.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)); }
    }

    #endregion

    #region Protected Members

    protected object Get(string item)
    {
      // A missing key yields an empty string rather than null, which GetString then turns into
      // null because it is not a StringObject.
      object o = m_Dictionary[item];
      if (o != null)
        return o;

      return "";
    }

    protected string GetString(string item)
    {
      object o = Get(item);
      if (!(o is StringObject))
        return null;

      return ((StringObject)o).Value;
    }

    protected void Set(string item, object val)
    {
      // Null removes the entry instead of storing an empty value, so the getter then returns null.
      if (val == null)
      {
        m_Dictionary.Remove(item);
        return;
      }

      // Every value, whatever its type, is stored as the text of its ToString.
      m_Dictionary[item] = new StringObject(val.ToString());
    }

    #endregion
  }
}
