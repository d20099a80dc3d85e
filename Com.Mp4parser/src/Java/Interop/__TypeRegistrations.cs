/*
 * Registers Java package name mappings with TypeManager; both arrays passed are empty, so no
 * packages are mapped here, while Lookup resolves a Java type name to a managed Type, or null.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{ },
					new global::System.Converter<string, global::System.Type>[]{ });
		}
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			return managedType != null
				? global::System.Type.GetType (managedType)
				: null;
		}
	}
}
