using System;
using System.Collections.Generic;
using System.Linq;
namespace NorvoNo.Testing
{
	public static class UnitTestFixtureListExtensions
	{
		/// <summary>
		/// Union removes duplicates, so a method that matches through both its fixture and itself
		/// appears once.
		/// </summary>
		public static IEnumerable<UnitTestFixtureMethod> FilterByCategory(this IEnumerable<UnitTestFixture> testFixtures, string categoryName)
		{
			// Add all the test fixtures with the category
			// along with all the methods with the category
			return testFixtures.Where(x => x.Categories.Contains(categoryName))
							   .SelectMany(x => x.Methods)
							   .Union(
									testFixtures.SelectMany(x => x.Methods)
											.Where(x => x.Info.GetCategories().Contains(categoryName)));
		}
	}
}
