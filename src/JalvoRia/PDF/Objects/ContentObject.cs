/*
 * Holds a page content stream that callers fill through Writer as code page 1252 text. Commit
 * flushes that text before the base records Length. Dispose closes the writer, after which Writer
 * throws.
 */
using System;
using System.IO;
using System.Text;

namespace JalvoRia.PDF.Objects
{
	public class ContentObject : StreamObject
	{
		protected TextWriter m_Writer;
		protected PageObject m_Page;

		internal ContentObject()
		{
		}
		internal ContentObject( PageObject page )
		{
			m_Page = page;
			Dictionary = new DictionaryObject();
			m_MemoryStream = new MemoryStream();
			m_Writer = new StreamWriter( m_MemoryStream, Encoding.GetEncoding(1252) );
		}
		public override string ToString()
		{
			return base.ToString()+"(Content)";
		}
		public override void Commit()
		{
			// Flushing first makes Length include text still buffered in the writer.
			m_Writer.Flush();
			base.Commit();
		}
		public override void Dispose()
		{
			if( m_Writer != null )
				m_Writer.Close();
			m_Writer = null;
			if( Dictionary != null )
				Dictionary.Clear();
			Dictionary = null;
			base.Dispose();
		}
		public TextWriter Writer
		{
			get
			{
				if( m_Writer == null )
					throw new Exception.ErrAlreadyProcess();
				return m_Writer;
			}
		}
	}
}
