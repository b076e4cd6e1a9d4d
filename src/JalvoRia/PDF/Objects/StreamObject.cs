/*
 * Base stream object that buffers its content in a memory stream and creates its dictionary up
 * front. The filter type defaults to Flate. Commit writes the current byte count into the
 * dictionary as Length.
 */
using System.IO;
using System.IO.Compression;
using System.Drawing.Imaging;

namespace JalvoRia.PDF.Objects
{
	public class StreamObject : PDFObject
	{
		public enum enum_FilterType : int
		{
			Raw,
			Flate,
			DCTDecode,
		};

		protected MemoryStream  m_MemoryStream;
		protected enum_FilterType m_FilterType = enum_FilterType.Flate;

		public StreamObject()
		{
			m_MemoryStream = new MemoryStream();
			Dictionary = new DictionaryObject();
		}
		public virtual byte[] GetStream()
		{
			if( m_MemoryStream == null )
				return null;
			// GetBuffer returns the whole backing array, which can be longer than the data, so
			// pair it with GetStreamLength.
			return m_MemoryStream.GetBuffer();
		}
		public virtual int GetStreamLength()
		{
			if( m_MemoryStream == null )
				return 0;
			return (int)m_MemoryStream.Length;
		}
		public virtual void CloseStream()
		{
		}
		public override void Dispose()
		{
			if( m_MemoryStream != null )
				m_MemoryStream.Close();
			m_MemoryStream = null;
		}
		public override void Commit()
		{
			Dictionary["Length"] = m_MemoryStream.Length;
		}
		public enum_FilterType FilterType
		{
			get{ return m_FilterType; }
			set{ m_FilterType = value; }
		}
	}
}
