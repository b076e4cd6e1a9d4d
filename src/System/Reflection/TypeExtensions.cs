/*
 * Gives Type a GetTypeInfo extension that returns a new TypeInfo wrapper on each call.
 */
using System;

namespace System.Reflection
{
	internal static class TypeExtensions
	{
		public static TypeInfo GetTypeInfo( this Type type )
		{
			return new TypeInfo( type );
		}
	}
}
