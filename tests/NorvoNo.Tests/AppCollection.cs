using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Tests that share the process-wide Forms platform and UI thread run one after another.</summary>
	[CollectionDefinition(Name, DisableParallelization = true)]
	public class AppCollection
	{
		public const string Name = "App";
	}
}
