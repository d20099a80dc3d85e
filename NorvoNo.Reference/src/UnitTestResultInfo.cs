/*
 * Pairs a test's description with its result and message, and folds the detailed result into
 * passed, ignored or failed. ResultWithMessage and ToString print the result enum by name, which
 * may come out as an alias name.
 */
namespace NorvoNo.Reference
{
	public class UnitTestResultInfo
	{
		public UnitTestResultInfo(CoreTestTypeInfo typeInfo, UnitTestResult result, string message)
		{
			this.TypeInfo = typeInfo;
			this.Result = result;
			this.Message = message;
		}

		public CoreTestTypeInfo TypeInfo { get; private set; }
		public UnitTestResult Result { get; private set; }

		public UnitTestSimplifiedResult SimplifiedResult
		{
			get
			{
				// Only TestPassed counts as passed, and both ignored kinds count as ignored. Every
				// other value, including setup and teardown failures, counts as failed.
				switch (this.Result)
				{
					case UnitTestResult.TestPassed:
					{
						return UnitTestSimplifiedResult.Passed;
					}
					case UnitTestResult.TestIgnoredViaAttribute:
					case UnitTestResult.TestIgnoredViaException:
					{
						return UnitTestSimplifiedResult.Ignored;
					}
					default:
					{
						return UnitTestSimplifiedResult.Failed;
					}
				}
			}
		}

		public string ResultWithMessage
		{
			get
			{
				return string.Format("{0}.{1}", this.Result, this.Message);
			}
		}

		public string Message { get; private set; }

		public override string ToString()
		{
			// Reads TypeInfo's members, so TypeInfo must be non-null here; the constructor does
			// not check it.
			return string.Format("{0}.{1}: {2}. {3}", this.TypeInfo.ClassName, this.TypeInfo.TestName, this.Result, this.Message);
		}
	}
}
