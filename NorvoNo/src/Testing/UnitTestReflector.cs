/*
 * Discovers unit tests in the app assembly by reflection. Types whose full name starts with
 * NorvoNo.UnitTest and that carry the TestFixture attribute become UnitTestFixture entries, each
 * holding its sorted categories and its test methods. An Ignore attribute on the class marks every
 * one of its methods ignored. Fixtures are sorted by class name and methods by method name, which
 * gives the executor a stable order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorvoNo.Testing
{
	public class UnitTestFixture
	{
		public Type ClassType { get; set; }
		public List<string> Categories { get; set; } = new List<string>();
		public List<UnitTestFixtureMethod> Methods { get; set; } = new List<UnitTestFixtureMethod>();

		public override string ToString()
		{
			return ClassType.Name;
		}
	}

	public class UnitTestFixtureMethod
	{
		public MethodInfo Info { get; set; }
		public bool Ignore { get; set; }

		public override string ToString()
		{
			return Info.ToString();
		}
	}

	public static class UnitTestReflector
	{
		public static List<UnitTestFixture> GetUnitTestFixtures()
		{
			var appAssembly = AssemblyHelper.AppAssembly;

			Type[] types;
			try
			{
				types = appAssembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				// When some types fail to load, the loadable ones are still used; the array holds
				// null for the others, which the filter below drops.
				types = e.Types;
			}
			var fixtures = new List<UnitTestFixture>();

			if (types == null || types.Length == 0)
				return fixtures;

			var unitTestFixtureTypes = types
									.Where(x => x != null &&
									x.FullName.StartsWith("NorvoNo.UnitTest", StringComparison.Ordinal));

			var testFixtures = unitTestFixtureTypes.Where(x => x.HasCustomAttribute(UnitTestAttribute.TestFixture, false)).ToList();

			foreach (var testFixture in testFixtures)
			{
				var fixture = new UnitTestFixture
				{
					ClassType = testFixture,
					Categories = testFixture.GetCategories().OrderBy(x => x).ToList(),
					Methods = GetTestFixtureMethods(testFixture, testFixture.HasCustomAttribute(UnitTestAttribute.Ignore, false))
				};
				fixtures.Add(fixture);
			}

			fixtures = fixtures.OrderBy(item => item.ClassType.Name).ToList();

			return fixtures;
		}

		static List<UnitTestFixtureMethod> GetTestFixtureMethods(Type fixtureType, bool fixtureIsIgnored)
		{
			// Only public methods with the Test attribute that are declared on the fixture itself
			// are taken, so test methods inherited from a base class are left out.
			return fixtureType.GetMethods()
				.Where(method => method.HasCustomAttribute(UnitTestAttribute.Test, false) &&
					method.DeclaringType.FullName == fixtureType.FullName)
                .Select(method => new UnitTestFixtureMethod
                {
                    Info = method,
                    Ignore = fixtureIsIgnored || method.HasCustomAttribute(UnitTestAttribute.Ignore, false)
                })
				.OrderBy(method => method.Info.Name)
				.ToList();
		}

	}
}
