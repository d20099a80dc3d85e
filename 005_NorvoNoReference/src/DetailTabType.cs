namespace NorvoNo.Reference
{
	/// <summary>
	/// The order of tabs as declared here.
	/// </summary>
	public enum DetailTabType
	{
		Detail,
		Related,
		Milestone,
		Activity
	}
}
