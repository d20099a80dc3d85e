namespace NorvoNo.Reference
{
	public enum ListScreenMode
	{
		/// <summary>
		/// A normal list, as indicated in the layout
		/// </summary>
		List,

		/// <summary>
		/// A compact list via an item template
		/// </summary>
		Compact
	}
}
