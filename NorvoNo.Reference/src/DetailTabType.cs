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
		Activity,
		Unknown,
		// Other names the app uses for the tabs above.
		Details = Detail,
		Data = Detail,
		Summary = Detail,
		Default = Detail,
		RelatedItems = Related,
		LinkedObjects = Related,
		Milestones = Milestone,
		Overview = Milestone,
		Activities = Activity,
		Messages = Activity
	}
}
