// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: an RFC 4180 parser that reads one record at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CsvHelper.Configuration;

namespace CsvHelper
{
	/// <summary>
	/// Reads records from CSV text.
	/// </summary>
	public interface ICsvParser : IDisposable
	{
		CsvConfiguration Configuration { get; }
		int Row { get; }
		string RawRecord { get; }
		string[] Read();
	}

	/// <summary>
	/// RFC 4180 parser: fields are separated by commas and records by CRLF, LF or CR; a quoted
	/// field may hold commas, doubled quotes and line breaks. Blank lines are skipped but counted,
	/// so Row is the number of the record in the file, counted from 1.
	/// </summary>
	public class CsvParser : ICsvParser
	{
		private const char Delimiter = ',';
		private const char Quote = '"';

		private TextReader reader;
		private readonly StringBuilder raw = new StringBuilder();

		public CsvConfiguration Configuration { get; }

		/// <summary>
		/// The number of the record last read, counted from 1 (a header and blank lines count).
		/// </summary>
		public int Row { get; private set; }

		/// <summary>
		/// The text of the record last read, as it stands in the file, without its line break.
		/// </summary>
		public string RawRecord { get; private set; }

		public CsvParser( TextReader reader ) : this( reader, new CsvConfiguration() ) {}

		public CsvParser( TextReader reader, CsvConfiguration configuration )
		{
			this.reader = reader ?? throw new ArgumentNullException( nameof( reader ) );
			Configuration = configuration ?? throw new ArgumentNullException( nameof( configuration ) );
		}

		/// <summary>
		/// Reads the next record; returns null at the end of the text.
		/// </summary>
		public string[] Read()
		{
			if( reader == null )
			{
				throw new ObjectDisposedException( GetType().Name );
			}
			while( true )
			{
				if( reader.Peek() < 0 )
				{
					RawRecord = null;
					return null;
				}
				Row++;
				var record = ReadRecord();
				if( record != null )
				{
					return record;
				}
			}
		}

		/// <summary>
		/// Reads one record, or returns null for a blank line.
		/// </summary>
		private string[] ReadRecord()
		{
			var fields = new List<string>();
			var field = new StringBuilder();
			raw.Clear();
			bool inQuotes = false;
			bool quoted = false;       // the current field began with a quote
			bool afterQuote = false;   // the closing quote of the current field has been read

			while( true )
			{
				int c = reader.Read();
				if( c < 0 )
				{
					if( inQuotes )
					{
						throw Bad( "the text ends inside a quoted field" );
					}
					break;
				}
				char ch = (char)c;
				if( inQuotes )
				{
					raw.Append( ch );
					if( ch == Quote )
					{
						if( reader.Peek() == Quote )
						{
							raw.Append( (char)reader.Read() );
							field.Append( Quote );
						}
						else
						{
							inQuotes = false;
							afterQuote = true;
						}
					}
					else
					{
						field.Append( ch );
					}
					continue;
				}
				if( ch == '\r' || ch == '\n' )
				{
					if( ch == '\r' && reader.Peek() == '\n' )
					{
						reader.Read();
					}
					break;
				}
				raw.Append( ch );
				if( ch == Delimiter )
				{
					fields.Add( field.ToString() );
					field.Clear();
					quoted = afterQuote = false;
				}
				else if( afterQuote )
				{
					throw Bad( "a character follows the closing quote of a field" );
				}
				else if( ch == Quote )
				{
					if( quoted || field.Length > 0 )
					{
						throw Bad( "a quote stands inside an unquoted field" );
					}
					quoted = inQuotes = true;
				}
				else
				{
					field.Append( ch );
				}
			}

			RawRecord = raw.ToString();
			if( fields.Count == 0 && field.Length == 0 && !quoted )
			{
				return null;
			}
			fields.Add( field.ToString() );
			return fields.ToArray();
		}

		private CsvParserException Bad( string what )
		{
			return new CsvParserException( "Malformed CSV record at row " + Row + ": " + what + "." );
		}

		public void Dispose()
		{
			reader?.Dispose();
			reader = null;
		}
	}
}
