/*
 * Search list entries: a Match, or a More entry.
 */
namespace NorvoNo.ORM
{
	public enum SearchItemKind
	{
		Match,
		More
	}
}
