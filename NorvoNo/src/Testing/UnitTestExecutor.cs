/*
 * Runs reflected unit test methods in namespace, class and name order, keeping one cached instance
 * per fixture class in testFixtures for the run. For each test the fixture is loaded or reused,
 * and the fixture setup runs before that class's first non-ignored test. ExecuteUnitTest then runs
 * SetUp, the test and TearDown, and the fixture teardown follows the class's last non-ignored
 * test. Failures at every stage become UnitTestResultInfo entries rather than exceptions. The
 * platform's IsUnitTest flag is on only during a run, after which the cache is cleared and user
 * settings are logged out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NorvoNo.Reference;

namespace NorvoNo.Testing
{
    public static class UnitTestExecutor
    {
        /// <summary>
        /// Fixture instances keyed by fully qualified class name; every test of a class shares one
        /// instance, so state set by one test stays visible to later tests of that class until
        /// Reset clears it.
        /// </summary>
        private static Dictionary<string, object> testFixtures = new Dictionary<string, object>();

        public static List<UnitTestResultInfo> ExecuteUnitTests(IEnumerable<UnitTestFixtureMethod> fixtureMethods)
		{
			// Sorting puts each class's tests next to each other, so a fixture's teardown runs
			// before the next class's tests start.
			return ExecuteUnitTests(fixtureMethods.Select(x => new CoreTestTypeInfo
			{
				Namespace = x.Info.DeclaringType.Namespace,
				ClassName = x.Info.DeclaringType.Name,
				TestName = x.Info.Name,
				Ignore = x.Ignore
			})
			.OrderBy(x => x.Namespace)
			.ThenBy(x => x.ClassName)
			.ThenBy(x => x.TestName)
			.ToList());
		}
        
		static List<UnitTestResultInfo> ExecuteUnitTests(List<CoreTestTypeInfo> typeInfos)
		{
			((IPartTimeTestable)AlrivanServices.PlatformResolver).IsUnitTest = true;
			try
			{
				var unitTestResultInfos = new List<UnitTestResultInfo>();
				for (int i = 0; i < typeInfos.Count; i++)
				{
					// Ignored tests get a result without loading their fixture or running any
					// setup or teardown.
					if (typeInfos[i].Ignore)
					{
						unitTestResultInfos.Add(new UnitTestResultInfo(typeInfos[i], UnitTestResult.Ignored, "Test was ignored via an attribute"));
						continue;
					}

					// Initialize the test fixture
					if (!TryLoadTestFixture(typeInfos[i], out string fixtureLoadError))
					{
						unitTestResultInfos.Add(new UnitTestResultInfo(typeInfos[i], UnitTestResult.ErrorsInTestFixture, fixtureLoadError));
						continue;
					}

					// If this is the first unit test for a given fixture, execute the fixture's SETUP method
					// Get test fixture by class name
					var fixture = testFixtures[typeInfos[i].FullyQualifiedClassName];
					// A fixture's setup runs only if no non-ignored result exists yet for its
					// class. A failed setup is itself recorded as a result, so later tests of that
					// class skip the setup and run directly.
					if (!unitTestResultInfos.Any(x => x.TypeInfo.FullyQualifiedClassName == typeInfos[i].FullyQualifiedClassName && x.Result != UnitTestResult.Ignored) &&
						!TryExecuteMethodWithAttribute(fixture, UnitTestAttribute.TestFixtureSetUp, out string fixtureSetupError))
					{
						unitTestResultInfos.Add(new UnitTestResultInfo(typeInfos[i], UnitTestResult.FailureInTestFixtureSetup, fixtureSetupError));
						continue;
					}

					var test = ExecuteUnitTest(typeInfos[i]);
					// If this is the last unit test for a given fixture, execute the fixture's TEARDOWN method
					if (!typeInfos.Skip(i + 1).Any(x => x.FullyQualifiedClassName == typeInfos[i].FullyQualifiedClassName && x.Ignore == false))
					{
						if (TryExecuteMethodWithAttribute(fixture, UnitTestAttribute.TestFixtureTearDown, out string fixtureTearDownError))
						{
							// No problem running the unit test without a fixture teardown...
							unitTestResultInfos.Add(test);
							continue;
						}

						// A teardown failure turns a passed or skipped test into
						// FailureInTestFixtureTearDown; any other result is kept and the teardown
						// error is appended to its message.
						switch (test.Result)
						{
							case UnitTestResult.Passed:
							case UnitTestResult.Skipped:
								// ...but if the test otherwise passed and the teardown failed, make it clear that there was an error related to the fixture
								unitTestResultInfos.Add(new UnitTestResultInfo(typeInfos[i], UnitTestResult.FailureInTestFixtureTearDown, fixtureTearDownError));
								break;
							default:
								unitTestResultInfos.Add(new UnitTestResultInfo(typeInfos[i], test.Result, test.Message + " *** FixtureTearDown *** " + fixtureTearDownError));
								break;
						}
						continue;
					}

					unitTestResultInfos.Add(test);
				}
				return unitTestResultInfos;
			}
			finally
			{
				((IPartTimeTestable)AlrivanServices.PlatformResolver).IsUnitTest = false;
				// Reset runs even after an exception, so the next batch starts with no cached
				// fixtures and after UserSettings.Logout.
				Reset();
			}
		}

		/// <summary>
		/// This method will be called between unit test runs so the next batch of tests execute in a clean state
		/// </summary>
		static void Reset()
		{
			// Clear out anything we've cached
			testFixtures.Clear();
			// Clear out the user's saved settings
			AlrivanServices.UserSettings.Logout();
		}

        /// <summary>
		/// Test fixtures aren't normally instantiated by consuming code, so create an instance of the test's parent class
		/// </summary>
        static bool TryLoadTestFixture(CoreTestTypeInfo typeInfo, out string errorMessage)
		{
			// Null or incomplete type info fails before any reflection.
			if (typeInfo?.IsComplete != true)
			{
				errorMessage = "Incomplete CoreTestTypeInfo.";
				return false;
			}

			// Only the first test of a class constructs the fixture; later tests reuse the cached
			// instance.
			if (!testFixtures.TryGetValue(typeInfo.FullyQualifiedClassName, out object sampleClass))
			{
				var type = AssemblyHelper.AppAssembly.GetType(typeInfo.FullyQualifiedClassName);
				// Constructors are tried in order: (AppPlatform), then (AppPlatform, bool) with
				// false, then parameterless; the first two get the resolver's current platform.
				var constructor = type.GetConstructor(new Type[] { typeof(AppPlatform) });
				object[] constructorParams;
				if (constructor != null)
				{
					constructorParams = new object[] { AlrivanServices.PlatformResolver.Platform };
				}
				else
				{
					constructor = type.GetConstructor(new Type[] { typeof(AppPlatform), typeof(bool) });
					if (constructor != null)
						constructorParams = new object[] { AlrivanServices.PlatformResolver.Platform, false };
					else
					{
						constructor = type.GetConstructor(new Type[] { });
						constructorParams = new object[] { };
					}
				}

                if (constructor == null)
				{
					errorMessage = "No constructor was recognized for '" + typeInfo.FullyQualifiedClassName + "'.";
					return false;
				}
                try
				{
                    // Constructor exceptions are reported as a load error instead of propagating.
                    sampleClass = constructor.Invoke(constructorParams);
				}
				catch (Exception ex)
				{
					errorMessage = string.Format("An instance of '{0}' could not be created: {1}", typeInfo.FullyQualifiedClassName, ex);
					return false;
				}
				if (sampleClass == null)
				{
					errorMessage = "Instance for '" + typeInfo.FullyQualifiedClassName + "' is null.";
					return false;
				}

				testFixtures[typeInfo.FullyQualifiedClassName] = sampleClass;
			}

			errorMessage = null;
			return true;
		}

        static UnitTestResultInfo ExecuteUnitTest(CoreTestTypeInfo typeInfo)
        {
            var sampleClass = testFixtures[typeInfo.FullyQualifiedClassName];

            // Takes the first public method with the test's name, so with overloads only the one
            // GetMethods lists first is used.
            var method = sampleClass.GetType().GetMethodWithName(typeInfo.TestName);
            if (method == null)
            {
                return new UnitTestResultInfo(typeInfo, UnitTestResult.FailedToFindTestMethod, "Couldn't find test '" + typeInfo.TestName + "' in '" + typeInfo.FullyQualifiedClassName + "'.");
            }

            // SetUp runs before every test; if it fails, neither the test body nor TearDown runs.
            if (!TryExecuteMethodWithAttribute(sampleClass, UnitTestAttribute.SetUp, out string setUpError))
            {
                return new UnitTestResultInfo(typeInfo, UnitTestResult.SetUptFailed, setUpError);
            }

			UnitTestResult result;

            string message;
			try
			{
                method.Invoke(sampleClass, null);
				result = UnitTestResult.Passed;
				message = string.Empty;
			}
			catch (Exception ex)
			{
				// The unwrapped exception decides the outcome: UnitTestPassException counts as a
				// pass, UnitTestIgnoreException as Skipped, and anything else as Failed with the
				// exception text.
				ex = ex.Unwrap();
				if(ex is UnitTestPassException)
				{
					result = UnitTestResult.Passed;
					message = string.Empty;
				}
				else if(ex is UnitTestIgnoreException)
				{
					result = UnitTestResult.Skipped;
					message = "Test was ignored via a UnitTestIgnoreException";
				}
				else
				{
					result = UnitTestResult.Failed;
					message = string.Format("Test failed: {0}", ex);
				}
			}

			// TearDown runs whatever the test result, and its failure only appends to the message,
			// leaving the result unchanged.
			if (!TryExecuteMethodWithAttribute(sampleClass, UnitTestAttribute.TearDown, out string teardownError))
				message += " *** Teardown *** " + teardownError;

			return new UnitTestResultInfo(typeInfo, result, message);
        }

        static bool TryExecuteMethodWithAttribute(object obj, UnitTestAttribute attribute, out string errorMessage)
        {
            // Only the first public method with the attribute is run; a class without one counts
            // as success.
            var method = obj.GetType().GetMethodWithAttribute(attribute, true);
            if (method != null)
            {
                try
				{
                    method.Invoke(obj, null);
				}
                catch (Exception ex)
				{
					ex = ex.Unwrap();
                    errorMessage = string.Format("Exception executing method with {0} attribute: {1}", attribute, ex);
					return false;
				}
            }

            errorMessage = null;
            return true;
        }

    }
}
