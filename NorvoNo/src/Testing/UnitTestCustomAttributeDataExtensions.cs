/*
 * Reads unit-test category names from reflection attribute data. GetCategories keeps the
 * attributes whose name matches the Category attribute's reflection name and takes each one's
 * first constructor argument as text. Attributes with no constructor arguments are dropped. A test
 * tagged with category "BL.UnitTests" therefore yields "BL.UnitTests".
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NorvoNo.Reference;

namespace NorvoNo.Testing
{
	public static class UnitTestCustomAttributeDataExtensions
	{
		public static string GetCategoryName(this CustomAttributeData attribute)
		{
			if (attribute.ConstructorArguments.Count == 0)
				return null;
			return attribute.ConstructorArguments[0].Value.ToString();
		}

		public static bool IsUnitTestAttribute(this CustomAttributeData attributeData, UnitTestAttribute attribute)
		{
			return attributeData.IsAttributeWithName(attribute.ToReflectionName());
		}

		public static IEnumerable<string> GetCategories(this IEnumerable<CustomAttributeData> attributeData)
		{
			return
				from attribute in attributeData
				where attribute.IsUnitTestAttribute(UnitTestAttribute.Category)
				let category = attribute.GetCategoryName()
				where category != null
				select category;
		}
	}
}
