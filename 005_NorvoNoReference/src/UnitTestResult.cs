namespace NorvoNo.Reference
{
	/// <summary>
	/// SimplifiedResult maps these values; a new member counts as Failed unless it is added there.
	/// </summary>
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
		TestIgnoredViaException
	}
}
