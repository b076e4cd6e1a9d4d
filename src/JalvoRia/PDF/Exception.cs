/*
 * Carries an enum_Code and a message looked up in this type's resources under the code's name,
 * falling back to the name itself when the lookup returns null; nested subclasses fix the code and
 * may rewrite the message.
 */
using System;
using System.Resources;

namespace JalvoRia.PDF
{
	/// <summary>
	/// Description of Exception.
	/// </summary>
	public class Exception : System.Exception
	{
		/// <summary>
		/// Numbered from 0 in declaration order, so ErrIncorrectFlateStream is 1 and
		/// ErrUnrecognizedImageFormat is 4.
		/// </summary>
		public enum enum_Code
		{
			ErrNotTrueTypeFont = 0,
			ErrIncorrectFlateStream,
			ErrIncorrectFontData,
			ErrAlreadyProcess,
			ErrUnrecognizedImageFormat,
		}
		
		internal Exception(enum_Code code)
		{
			m_ErrorCode = code;
			m_Message = s_Resources.GetString((code).ToString());
			if(m_Message==null) 
				m_Message = (code).ToString();
		}
		
		public enum_Code ErrorCode
		{
			get
			{
				return m_ErrorCode;
			}
		}
		
		public class ErrNotTrueTypeFont : JalvoRia.PDF.Exception
		{
			internal ErrNotTrueTypeFont(string fontName) : base(JalvoRia.PDF.Exception.enum_Code.ErrNotTrueTypeFont)
			{
				// The resource text serves as a format string, with the font name as argument 0.
				m_Message = string.Format(m_Message,fontName);
			}
		}
		
		public class ErrIncorrectFontData : JalvoRia.PDF.Exception
		{
			internal ErrIncorrectFontData() : base(JalvoRia.PDF.Exception.enum_Code.ErrIncorrectFontData)
			{
			}
		}
		
		public class ErrAlreadyProcess : JalvoRia.PDF.Exception
		{
			internal ErrAlreadyProcess():base(JalvoRia.PDF.Exception.enum_Code.ErrAlreadyProcess)
			{
			}
		}

		public class ErrUnrecognizedImageFormat : JalvoRia.PDF.Exception
		{
			internal ErrUnrecognizedImageFormat():base(JalvoRia.PDF.Exception.enum_Code.ErrUnrecognizedImageFormat)
			{
			}
      internal ErrUnrecognizedImageFormat(string errorMsg) : this()
      {
        m_Message = errorMsg;
      }
		}

    public class ErrIncorrectFlateStream : JalvoRia.PDF.Exception
    {
      internal ErrIncorrectFlateStream() : base(JalvoRia.PDF.Exception.enum_Code.ErrIncorrectFlateStream)
      {
      }
      /// <summary>
      /// Replaces the resource text with a fixed message ending in the number, so 3 gives one
      /// ending "Error Code - 3".
      /// </summary>
      internal ErrIncorrectFlateStream(int errCode) : this()
      {
        m_Message = "Error Inflating/Deflating data. Error Code - " + errCode;
      }
    }


		/// <summary>
		/// Returns m_Message rather than the base message, so text set by subclass constructors is
		/// what callers see.
		/// </summary>
		public override string Message
		{
			get
			{
				return m_Message;
			}
		}
		
		
		protected enum_Code m_ErrorCode;
		protected string m_Message;
		
    private static ResourceManager s_Resources = new ResourceManager(typeof (Exception));
	}
}
