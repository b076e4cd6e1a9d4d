using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;

namespace CsvHelper
{
	/// <summary>
	/// Exception thrown from the <see cref="CsvHelper"/> library. THis is the base for all other exceptions.
	/// </summary>
	[Serializable]
	public class CsvHelperException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CsvHelperException"/> class.
		/// </summary>
		public CsvHelperException() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvHelperException"/> class.
		/// </summary>
		/// <param name="message"></param>
		public CsvHelperException( string message ) : base( message ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvHelperException"/> class.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CsvHelperException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvHelperException"/> class.
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		public CsvHelperException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}

namespace CsvHelper
{
	/// <summary>
	/// Factory to create instances of intefaces.
	/// </summary>
	public class CsvFactory : ICsvFactory
	{
		/// <summary>
		/// Creates an <see cref="ICsvParser"/> using the given
		/// <see cref="TextReader"/> and <see cref="CsvConfiguration"/>.
		/// </summary>
		/// <param name="reader">The reader to read CSV data from.</param>
		/// <param name="configuration">The configuration containing setup information for reading CSV data.</param>
		/// <returns>An instance of an <see cref="ICsvParser"/>.</returns>
		public virtual ICsvParser CreateParser( TextReader reader, CsvConfiguration configuration )
		{
			// Virtual, so a derived factory can hand out a different ICsvParser without changing
			// callers. The factory holds no fields, so one instance can be shared, and every call
			// builds a new parser.
			return new CsvParser( reader, configuration );
		}

		/// <summary>
		/// Creates an <see cref="ICsvParser"/> using the given
		/// <see cref="TextReader"/>.
		/// </summary>
		/// <param name="reader">The reader to read CSV data from.</param>
		/// <returns>An instance of an <see cref="ICsvParser"/>.</returns>
		public virtual ICsvParser CreateParser( TextReader reader )
		{
			// With no configuration given, the parser uses whatever defaults the CsvParser
			// constructor chooses.
			return new CsvParser( reader );
		}

		/// <summary>
		/// Creates an <see cref="ICsvReader"/> using the given
		/// <see cref="TextReader"/> and <see cref="CsvConfiguration"/>.
		/// </summary>
		/// <param name="reader">The reader to read CSV data from.</param>
		/// <param name="configuration">The configuration containing setup information for reading CSV data.</param>
		/// <returns>An instance of an <see cref="ICsvReader"/>.</returns>
		public virtual ICsvReader CreateReader( TextReader reader, CsvConfiguration configuration )
		{
			// A new reader is built over the given TextReader on every call, using the supplied
			// configuration.
			return new CsvReader( reader, configuration );
		}

		/// <summary>
		/// Creates an <see cref="ICsvReader"/> using the given
		/// <see cref="TextReader"/>.
		/// </summary>
		/// <param name="reader">The reader to read CSV data from.</param>
		/// <returns>An instance of an <see cref="ICsvReader"/>.</returns>
		public virtual ICsvReader CreateReader( TextReader reader )
		{
			// Falls back to the default configuration of the CsvReader constructor.
			return new CsvReader( reader );
		}

		/// <summary>
		/// Creates an <see cref="ICsvReader"/> using the given
		/// <see cref="ICsvParser"/>.
		/// </summary>
		/// <param name="parser">The parser to use.</param>
		/// <returns>An instance of an <see cref="ICsvReader"/>.</returns>
		public virtual ICsvReader CreateReader( ICsvParser parser )
		{
			// The returned reader is built over this parser instance rather than a new parser.
			return new CsvReader( parser );
		}

		/// <summary>
		/// Creates an <see cref="ICsvWriter"/> using the given
		/// <see cref="TextWriter"/> and <see cref="CsvConfiguration"/>.
		/// </summary>
		/// <param name="writer">The writer to write CSV data to.</param>
		/// <param name="configuration">The configuration containing setup information for writing CSV data.</param>
		/// <returns>An instance of an <see cref="ICsvWriter"/>.</returns>
		public virtual ICsvWriter CreateWriter( TextWriter writer, CsvConfiguration configuration )
		{
			// Each call returns a new CsvWriter over the given TextWriter with the supplied
			// configuration.
			return new CsvWriter( writer, configuration );
		}

		/// <summary>
		/// Creates an <see cref="ICsvWriter"/> using the given
		/// <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="writer">The writer to write CSV data to.</param>
		/// <returns>An instance of an <see cref="ICsvWriter"/>.</returns>
		public virtual ICsvWriter CreateWriter( TextWriter writer )
		{
			// Falls back to the default configuration of the CsvWriter constructor.
			return new CsvWriter( writer );
		}
	}
}

namespace CsvHelper
{
	/// <summary>
	/// Exception for when there is bad data encountered while reading a CSV.
	/// </summary>
	[Serializable]
	public class CsvBadDataException : CsvHelperException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CsvBadDataException"/> class.
		/// </summary>
		public CsvBadDataException() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvBadDataException"/> class.
		/// </summary>
		/// <param name="message"></param>
		public CsvBadDataException( string message ) : base( message ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvBadDataException"/> class.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CsvBadDataException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvBadDataException"/> class.
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		public CsvBadDataException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}

namespace CsvHelper
{
	/// <summary>
	/// Exception for when a field is missing when auto mapping a type to CSV.
	/// </summary>
	[Serializable]
	public class CsvMissingFieldException : CsvReaderException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CsvMissingFieldException"/> class.
		/// </summary>
		public CsvMissingFieldException() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvMissingFieldException"/> class.
		/// </summary>
		/// <param name="message"></param>
		public CsvMissingFieldException( string message ) : base( message ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvMissingFieldException"/> class.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CsvMissingFieldException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvMissingFieldException"/> class.
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		public CsvMissingFieldException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}

namespace CsvHelper
{
	/// <summary>
	/// Exception that is thrown from the <see cref="CsvParser"/>.
	/// </summary>
	[Serializable]
	public class CsvParserException : CsvHelperException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CsvParserException"/> class.
		/// </summary>
		public CsvParserException() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvParserException"/> class.
		/// </summary>
		/// <param name="message"></param>
		public CsvParserException( string message ) : base( message ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvParserException"/> class.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CsvParserException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CsvParserException"/> class.
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		public CsvParserException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}
