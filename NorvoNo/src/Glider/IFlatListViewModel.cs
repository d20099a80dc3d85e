/*
 * Non-generic list view model with an untyped enumerable source, a settable object type, and
 * cancellable load-more and reload calls.
 */
using System.Collections;
using System.Threading;
using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
    public interface IFlatListViewModel
    {
        FullObjectType FullObjectType { get; set; }
        IEnumerable EnumerableDataSource { get; }
        void LoadMore(CancellationToken token);
        void Reload(CancellationToken token);
        /// <summary>
        /// Overload adding flags for preloading data and for notifying when preloading completes.
        /// </summary>
        void Reload(CancellationToken token, bool preloadData, bool notifyWhenPreloadComplete);
        bool IsPsuedoGrouped { get; }
    }
}
