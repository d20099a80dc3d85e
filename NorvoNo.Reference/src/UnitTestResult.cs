/*
 * Outcomes of running one test. The ten leading members take the values 0 to 9, and the later
 * members are aliases that share those values. An aliased value converts to text as one of its
 * names, and which name is not specified.
 */
namespace NorvoNo.Reference
{
	public enum UnitTestResult
	{
		UnableToCreateTestFixture,
		UnableToFindTest,
		TestFixtureSetupFailed,
		TestFixtureTearDownFailed,
		TestSetupFailed,
		TestTearDownFailed,
		TestPassed,
		TestFailed,
		TestIgnoredViaAttribute,
		TestIgnoredViaException,
		// The names the in-app test runner uses for the results above.
		ErrorsInTestFixture = UnableToCreateTestFixture,
		FailedToFindTestMethod = UnableToFindTest,
		FailureInTestFixtureSetup = TestFixtureSetupFailed,
		FailureInTestFixtureTearDown = TestFixtureTearDownFailed,
		SetUptFailed = TestSetupFailed,
		Passed = TestPassed,
		Failed = TestFailed,
		Ignored = TestIgnoredViaAttribute,
		Skipped = TestIgnoredViaException
	}
}
