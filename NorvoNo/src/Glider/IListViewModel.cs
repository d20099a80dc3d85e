/*
 * The non-generic base raises collection-change events and offers indexed access; the generic
 * variant adds paging, a typed data source, filtering, sorting and grouping.
 */
using System.Threading;
using System.Collections.Specialized;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Reference;

namespace NorvoNo.Glider
{
	public interface IListViewModel : INotifyCollectionChanged
	{
		void Reload(CancellationToken token);

		int GetItemCount();

		object GetItem(int index);

		string SearchQuery { get; set; }
	}

	/// <summary>
	/// T is covariant and must be a reference type with a public parameterless constructor.
	/// </summary>
	public interface IListViewModel<out T> : IListViewModel where T : class, new()
	{
		bool CanLoadMore { get; }

		void LoadMore(CancellationToken token);

		IListDataSource<T> DataSource { get; }

		FilterView Filter { get; set; }

		string SortFieldName { get; set; }

		SortOrder SortOrder { get; set; }

		string GroupByFieldName { get; set; }

		SortOrder GroupByOrder { get; set; }

		bool ShowFilterBar { get; set; }
	}
}
