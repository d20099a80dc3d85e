/*
 * Mutable search hit: originating query, matched column and value, object id, and placeholder or
 * load-more flags.
 */
namespace NorvoNo.Glider
{
	public interface ISearchResult
	{
		ISearchQuery SearchQuery { get; set; }

		string MatchedColumn { get; set; }

		string MatchedValue { get; set; }

		long ObjectID { get; set; }

		bool IsPlaceholder { get; set; }

		bool IsLoadMore { get; set; }
	}
}
