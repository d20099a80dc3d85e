/*
 * Maps a UnitTestAttribute value to its reflection type name by appending "Attribute", so Category
 * becomes "CategoryAttribute".
 */
using System;
using NorvoNo.Reference;

namespace NorvoNo.Testing
{
	public static class UnitTestAttributeExtensions
	{
		public static string ToReflectionName(this UnitTestAttribute attribute)
		{
			return $"{attribute}Attribute";
		}
	}
}
