// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: reads records through CsvParser and maps them to objects
// with the registered class maps.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;

namespace CsvHelper
{
	/// <summary>
	/// Reads CSV records.
	/// </summary>
	public interface ICsvReader : IDisposable
	{
		CsvConfiguration Configuration { get; }
		ICsvParser Parser { get; }
		int Row { get; }
		string[] CurrentRecord { get; }
		bool Read();
		string GetField( int index );
		T GetRecord<T>();
		IEnumerable<T> GetRecords<T>();
	}

	/// <summary>
	/// Reads CSV records. With HasHeaderRecord, the first record is skipped as the header.
	/// </summary>
	public class CsvReader : ICsvReader
	{
		private bool headerRead;

		public CsvConfiguration Configuration { get; }
		public ICsvParser Parser { get; }

		/// <summary>
		/// The number of the current record in the file, counted from 1 (the header counts).
		/// </summary>
		public int Row { get { return Parser.Row; } }

		/// <summary>
		/// The fields of the current record.
		/// </summary>
		public string[] CurrentRecord { get; private set; }

		public CsvReader( TextReader reader ) : this( new CsvParser( reader ) ) {}

		public CsvReader( TextReader reader, CsvConfiguration configuration ) : this( new CsvParser( reader, configuration ) ) {}

		public CsvReader( ICsvParser parser )
		{
			Parser = parser ?? throw new ArgumentNullException( nameof( parser ) );
			Configuration = parser.Configuration;
		}

		/// <summary>
		/// Moves to the next record; false at the end of the text. A malformed record throws
		/// CsvReaderException.
		/// </summary>
		public bool Read()
		{
			try
			{
				if( Configuration.HasHeaderRecord && !headerRead )
				{
					headerRead = true;
					if( Parser.Read() == null )
					{
						CurrentRecord = null;
						return false;
					}
				}
				CurrentRecord = Parser.Read();
			}
			catch( CsvParserException ex )
			{
				throw new CsvReaderException( ex.Message, ex );
			}
			return CurrentRecord != null;
		}

		/// <summary>
		/// The field at the index in the current record.
		/// </summary>
		public string GetField( int index )
		{
			CheckHasRecord();
			if( index < 0 || index >= CurrentRecord.Length )
			{
				throw new CsvMissingFieldException( "Row " + Row + " has no field at index " + index + "." );
			}
			return CurrentRecord[index];
		}

		/// <summary>
		/// The current record mapped to a new <typeparamref name="T"/> by its class map.
		/// </summary>
		public T GetRecord<T>()
		{
			CheckHasRecord();
			var record = (T)Activator.CreateInstance( typeof( T ) );
			foreach( var map in Configuration.GetMap( typeof( T ) ).OrderedMaps() )
			{
				int index = map.FieldIndex.Value;
				if( index >= CurrentRecord.Length )
				{
					if( Configuration.WillThrowOnMissingField )
					{
						throw new CsvMissingFieldException( "Row " + Row + " has no field at index " + index + " for '" + map.Property.Name + "'." );
					}
					continue;
				}
				map.Property.SetValue( record, Convert( CurrentRecord[index], map.Property.PropertyType, index ) );
			}
			return record;
		}

		/// <summary>
		/// Reads every remaining record, mapped to <typeparamref name="T"/>.
		/// </summary>
		public IEnumerable<T> GetRecords<T>()
		{
			while( Read() )
			{
				yield return GetRecord<T>();
			}
		}

		private object Convert( string field, Type type, int index )
		{
			if( type == typeof( string ) )
			{
				return field;
			}
			try
			{
				if( field.Length == 0 && ( !type.IsValueType || Nullable.GetUnderlyingType( type ) != null ) )
				{
					return null;
				}
				return TypeDescriptor.GetConverter( type ).ConvertFromString( null, CultureInfo.InvariantCulture, field );
			}
			catch( Exception ex )
			{
				throw new CsvTypeConverterException( "Row " + Row + " field " + index + " '" + field + "' is not a " + type.Name + ".", ex );
			}
		}

		private void CheckHasRecord()
		{
			if( CurrentRecord == null )
			{
				throw new CsvReaderException( "There is no current record; call Read first." );
			}
		}

		public void Dispose()
		{
			Parser.Dispose();
		}
	}
}
