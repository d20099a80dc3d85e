/*
 * Search result that can tell whether it holds details for another result.
 */
namespace NorvoNo.Glider
{
	public interface IFullItemQueryResult : ISearchResult
	{
		bool ContainsItemDetails(ISearchResult item);
	}
}
