// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: writes RFC 4180 records (CRLF line breaks, quotes doubled).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper.Configuration;

namespace CsvHelper
{
	/// <summary>
	/// Writes CSV records.
	/// </summary>
	public interface ICsvWriter : IDisposable
	{
		CsvConfiguration Configuration { get; }
		void WriteField( object field );
		void NextRecord();
		void WriteHeader<T>();
		void WriteRecord<T>( T record );
	}

	/// <summary>
	/// Writes CSV records. A field is quoted when QuoteAllFields is set, or (unless QuoteNoFields
	/// is set) when it holds a comma, a quote, a line break or leading/trailing spaces.
	/// </summary>
	public class CsvWriter : ICsvWriter
	{
		private TextWriter writer;
		private readonly List<string> record = new List<string>();

		public CsvConfiguration Configuration { get; }

		public CsvWriter( TextWriter writer ) : this( writer, new CsvConfiguration() ) {}

		public CsvWriter( TextWriter writer, CsvConfiguration configuration )
		{
			this.writer = writer ?? throw new ArgumentNullException( nameof( writer ) );
			Configuration = configuration ?? throw new ArgumentNullException( nameof( configuration ) );
		}

		/// <summary>
		/// Adds a field to the current record (null and DBNull give an empty field).
		/// </summary>
		public void WriteField( object field )
		{
			string text = field == null || field is DBNull ? string.Empty : System.Convert.ToString( field, CultureInfo.InvariantCulture );
			bool quote = Configuration.QuoteAllFields
				|| ( !Configuration.QuoteNoFields
					&& ( text.IndexOfAny( new[] { ',', '"', '\r', '\n' } ) >= 0
						|| ( text.Length > 0 && ( text[0] == ' ' || text[text.Length - 1] == ' ' ) ) ) );
			record.Add( quote ? "\"" + text.Replace( "\"", "\"\"" ) + "\"" : text );
		}

		/// <summary>
		/// Writes the current record and a line break.
		/// </summary>
		public void NextRecord()
		{
			try
			{
				writer.Write( string.Join( ",", record ) );
				writer.Write( "\r\n" );
			}
			catch( ObjectDisposedException ex )
			{
				throw new CsvWriterException( "The writer is closed.", ex );
			}
			finally
			{
				record.Clear();
			}
		}

		/// <summary>
		/// Writes a header record with the names of the properties mapped for <typeparamref name="T"/>.
		/// </summary>
		public void WriteHeader<T>()
		{
			foreach( var map in Configuration.GetMap( typeof( T ) ).OrderedMaps() )
			{
				WriteField( map.Property.Name );
			}
			NextRecord();
		}

		/// <summary>
		/// Writes the mapped properties of the record, in field order, as one record.
		/// </summary>
		public void WriteRecord<T>( T record )
		{
			foreach( var map in Configuration.GetMap( typeof( T ) ).OrderedMaps() )
			{
				WriteField( map.Property.GetValue( record ) );
			}
			NextRecord();
		}

		public void Dispose()
		{
			if( writer != null )
			{
				writer.Flush();
				writer.Dispose();
				writer = null;
			}
		}
	}
}
