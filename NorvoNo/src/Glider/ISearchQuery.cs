/*
 * Read-only query text plus a flag saying whether the query is empty.
 */
namespace NorvoNo.Glider
{
	public interface ISearchQuery
	{
		string Text { get; }

		bool IsEmpty { get; }
	}
}
