// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: the reader and writer exceptions (the others are in
// src/CsvHelper/CsvHelper.cs).
using System;
using System.Runtime.Serialization;

namespace CsvHelper
{
	/// <summary>
	/// Thrown by CsvReader, for a malformed record or a missing field.
	/// </summary>
	[Serializable]
	public class CsvReaderException : CsvHelperException
	{
		public CsvReaderException() {}
		public CsvReaderException( string message ) : base( message ) {}
		public CsvReaderException( string message, Exception innerException ) : base( message, innerException ) {}
		public CsvReaderException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}

	/// <summary>
	/// Thrown by CsvWriter when a record cannot be written.
	/// </summary>
	[Serializable]
	public class CsvWriterException : CsvHelperException
	{
		public CsvWriterException() {}
		public CsvWriterException( string message ) : base( message ) {}
		public CsvWriterException( string message, Exception innerException ) : base( message, innerException ) {}
	}
}
