// Replacement for the CsvHelper 2.x API (NuGet serves only CsvHelper 7.0.1 and later, whose API
// differs), written from its callers: class maps that tie properties to field indexes,
// declared as `Map(m => m.Property).Index(n)`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace CsvHelper.Configuration
{
	/// <summary>
	/// Maps the properties of a record class to CSV fields.
	/// </summary>
	public abstract class CsvClassMap
	{
		internal readonly List<CsvPropertyMap> PropertyMaps = new List<CsvPropertyMap>();

		/// <summary>
		/// The record type that this map is for.
		/// </summary>
		internal abstract Type ClassType { get; }

		/// <summary>
		/// The mapped properties in field order. A property without Index takes its place in the
		/// order the maps were declared.
		/// </summary>
		internal IEnumerable<CsvPropertyMap> OrderedMaps()
		{
			return PropertyMaps
				.Select((m, i) => new { Map = m, Index = m.FieldIndex ?? i })
				.OrderBy(x => x.Index)
				.Select(x => { x.Map.FieldIndex = x.Index; return x.Map; });
		}
	}

	/// <summary>
	/// Maps the properties of <typeparamref name="T"/> to CSV fields.
	/// </summary>
	public abstract class CsvClassMap<T> : CsvClassMap
	{
		internal override Type ClassType { get { return typeof(T); } }

		/// <summary>
		/// Maps a property; chain Index(n) to give its field position.
		/// </summary>
		protected CsvPropertyMap Map(Expression<Func<T, object>> expression)
		{
			Expression body = expression.Body;
			if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
			{
				body = unary.Operand;
			}
			var property = (body as MemberExpression)?.Member as PropertyInfo;
			if (property == null)
			{
				throw new CsvHelperException("'" + expression + "' is not a property.");
			}
			var map = new CsvPropertyMap(property);
			PropertyMaps.Add(map);
			return map;
		}
	}

	/// <summary>
	/// One mapped property.
	/// </summary>
	public class CsvPropertyMap
	{
		internal PropertyInfo Property { get; }
		internal int? FieldIndex { get; set; }

		internal CsvPropertyMap(PropertyInfo property)
		{
			Property = property;
		}

		/// <summary>
		/// The zero-based field index of the property.
		/// </summary>
		public CsvPropertyMap Index(int index)
		{
			FieldIndex = index;
			return this;
		}
	}
}
