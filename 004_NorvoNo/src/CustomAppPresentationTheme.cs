namespace NorvoNo
{
	/// <summary>
	/// Colour set for app chrome, built by PresentationTheme.CustomAppTheme.
	/// </summary>
	public class CustomAppPresentationTheme
	{
		public bool StatusBarTextIsLight { get; set; }
	}
}
