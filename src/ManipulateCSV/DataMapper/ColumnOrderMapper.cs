/*
 * Builds an index-only CsvHelper class map by reflection: the public instance properties of T are
 * sorted base class first, then by metadata token within a class, and numbered from column 0.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using CsvHelper.Configuration;

namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 記録クラスのプロパティを宣言の順 (基底クラスの分が先) に列0, 1, 2...へ対応付ける列の並び。
    /// 各 *Mapper はこれを継承し、記録クラスのプロパティを列の順に宣言する。
    /// </summary>
    public abstract class ColumnOrderMapper<T> : CsvClassMap<T>
    {
        /// <param name="columnCount">列の数 (それより後に宣言したプロパティは列にしない。省略時はすべて列)</param>
        protected ColumnOrderMapper(int columnCount = int.MaxValue)
        {
            ParameterExpression m = Expression.Parameter(typeof(T), "m");
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .OrderBy(p => Depth(p.DeclaringType)).ThenBy(p => p.MetadataToken).Take(columnCount);
            int index = 0;
            foreach (PropertyInfo property in properties)
            {
                // Maps m => (object)m.Property, boxing value-type properties, and gives each the
                // next index 0, 1, 2 and so on.
                Map(Expression.Lambda<Func<T, object>>(Expression.Convert(Expression.Property(m, property), typeof(object)), m)).Index(index++);
            }
        }

        /// <summary>
        /// 継承の深さ (基底クラスのプロパティを先に並べるため)
        /// </summary>
        private static int Depth(Type type)
        {
            // Counts base types up to object: object is 0, a class deriving directly from it is 1,
            // and its subclass is 2.
            int depth = 0;
            for (; type.BaseType != null; type = type.BaseType)
            {
                depth++;
            }
            return depth;
        }
    }
}
