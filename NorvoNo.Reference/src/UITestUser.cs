namespace NorvoNo.Reference
{
	/// <summary>
	/// Members after AlrivanTest take their numbers from their position, so inserting a member
	/// shifts the values of those after it.
	/// </summary>
	public enum UITestUser
	{
		/// <summary>
		/// Basic user used for majority of UI tests. Use the <see cref="Simple"/> instead
		/// unless you have a compelling need.
		/// </summary>
		AlrivanTest = 0,

		/// <summary>
		/// Basic user used for majority of UI tests.
		/// </summary>
		Simple,

		/// <summary>
		/// Basic user #2
		/// </summary>
		Simple2,

		/// <summary>
		/// User for dates, ownership etc.
		/// </summary>
		Advanced,

		/// <summary>
		/// User that uses custom layouts for details screens
		/// </summary>
		CustomLayoutDefault,

		/// <summary>
		/// Enterprise user that uses dynamic layouts for details screens
		/// </summary>
		DynamicLayouts,

		/// <summary>
		/// This user will always get a trial expiration exception
		/// </summary>
		TrialExpired
	}
}
