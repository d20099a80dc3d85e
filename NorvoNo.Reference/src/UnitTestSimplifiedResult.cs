namespace NorvoNo.Reference
{
	/// <summary>
	/// A simplified set of test results, mainly used by the CI server
	/// </summary>
	public enum UnitTestSimplifiedResult
	{
		/// <summary>
		/// Failed is 0, so a default value reads as a failure.
		/// </summary>
		Failed,
		Ignored,
		Passed
	}
}
