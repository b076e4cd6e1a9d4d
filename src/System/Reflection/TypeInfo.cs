/*
 * Wraps a Type and forwards a few reflection queries to it, so code calling GetTypeInfo() can read
 * BaseType, IsClass and similar members.
 */
using System;

namespace System.Reflection
{
	internal class TypeInfo
	{
		private readonly Type type;

		public Type BaseType { get { return type.BaseType; } }
		public bool IsClass { get { return type.IsClass; } }
		public bool IsGenericType { get { return type.IsGenericType; } }
		public bool IsPrimitive { get { return type.IsPrimitive; } }
		public bool IsValueType { get { return type.IsValueType; } }

		public TypeInfo( Type type )
		{
			this.type = type;
		}

		public bool IsAssignableFrom( TypeInfo typeInfo )
		{
			// A null typeInfo throws NullReferenceException before the Type check runs.
			return type.IsAssignableFrom( typeInfo.type );
		}
	}
}
