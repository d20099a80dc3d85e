// ReSharper disable InconsistentNaming

namespace NorvoNo.Reference
{
	/// <summary>
	/// Each constant holds the same text as its member name.
	/// </summary>
	public static class TestCategories
	{
		public const string API = "API";
		public const string ContinuousIntegration = "ContinuousIntegration";
		public const string Notifications = "Notifications";
	}
}
