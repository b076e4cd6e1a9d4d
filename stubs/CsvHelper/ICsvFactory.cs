// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: the factory interface that CsvFactory in
// src/CsvHelper/CsvHelper.cs implements.
using System.IO;
using CsvHelper.Configuration;

namespace CsvHelper
{
	public interface ICsvFactory
	{
		ICsvParser CreateParser( TextReader reader, CsvConfiguration configuration );
		ICsvParser CreateParser( TextReader reader );
		ICsvReader CreateReader( TextReader reader, CsvConfiguration configuration );
		ICsvReader CreateReader( TextReader reader );
		ICsvReader CreateReader( ICsvParser parser );
		ICsvWriter CreateWriter( TextWriter writer, CsvConfiguration configuration );
		ICsvWriter CreateWriter( TextWriter writer );
	}
}
