// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: the settings that CsvReader, CsvParser and CsvWriter use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CsvHelper.Configuration
{
	/// <summary>
	/// Settings for reading and writing CSV.
	/// </summary>
	public class CsvConfiguration
	{
		private readonly List<CsvClassMap> maps = new List<CsvClassMap>();

		/// <summary>
		/// The encoding of the CSV text (the TextReader/TextWriter given to the reader or writer
		/// should be opened in it).
		/// </summary>
		public Encoding Encoding { get; set; } = Encoding.UTF8;

		/// <summary>
		/// True when the first record is a header: the reader skips it (fields are mapped by
		/// index) and the writer writes one with WriteHeader.
		/// </summary>
		public bool HasHeaderRecord { get; set; } = true;

		/// <summary>
		/// When true, every written field is quoted.
		/// </summary>
		public bool QuoteAllFields { get; set; }

		/// <summary>
		/// When true, no written field is quoted (only when QuoteAllFields is false).
		/// </summary>
		public bool QuoteNoFields { get; set; }

		/// <summary>
		/// When true, a mapped index beyond the end of a record throws CsvMissingFieldException;
		/// when false, the property is left unset.
		/// </summary>
		public bool WillThrowOnMissingField { get; set; } = true;

		/// <summary>
		/// Registers the class map that maps records of its type.
		/// </summary>
		public void RegisterClassMap<TMap>() where TMap : CsvClassMap
		{
			var map = (CsvClassMap)Activator.CreateInstance(typeof(TMap));
			maps.RemoveAll(m => m.ClassType == map.ClassType);
			maps.Add(map);
		}

		internal CsvClassMap GetMap(Type type)
		{
			var map = maps.FirstOrDefault(m => m.ClassType == type)
				?? maps.FirstOrDefault(m => m.ClassType.IsAssignableFrom(type));
			if (map == null)
			{
				throw new CsvHelperException("No class map is registered for type '" + type.FullName + "'.");
			}
			return map;
		}
	}
}
