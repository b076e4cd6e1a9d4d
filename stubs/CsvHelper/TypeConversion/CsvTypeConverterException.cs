// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: thrown when a field cannot be converted to its property type.
using System;

namespace CsvHelper.TypeConversion
{
	[Serializable]
	public class CsvTypeConverterException : CsvHelperException
	{
		public CsvTypeConverterException() {}
		public CsvTypeConverterException( string message ) : base( message ) {}
		public CsvTypeConverterException( string message, Exception innerException ) : base( message, innerException ) {}
	}
}
