namespace NorvoNo.Reference
{
	public enum LinkClassification
	{
		/// <summary>
		/// Different entities with config file defined link
		/// </summary>
		Standard,

		/// <summary>
		/// LinksToLinks, i.e. A link entity where both sides are of the same entity type
		/// </summary>
		Homogenous,

		/// <summary>
		/// Links via an email, note, task, event
		/// </summary>
		RelatedItem
	}
}
