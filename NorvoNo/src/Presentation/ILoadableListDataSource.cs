/*
 * List data source that adds an explicit Load step.
 */
using NorvoNo.Glider;

namespace NorvoNo.Presentation
{
	public interface ILoadableListDataSource<T> : IListDataSource<T>
	{
		void Load();
	}
}
