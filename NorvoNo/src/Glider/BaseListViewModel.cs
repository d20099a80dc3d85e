/*
 * Abstract base for list view models that holds the filter, sort, grouping, search and filter-bar
 * settings shared by every list, while subclasses supply reloading, item access and the data
 * source. A new model starts with CanLoadMore false, and LoadMore does nothing unless a subclass
 * overrides it. CopyFrom moves settings from one model to another.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo.Glider
{
    public abstract class BaseListViewModel<T> : IListViewModel<T> where T : class, new()
    {    
        public BaseListViewModel(FullObjectType fullObjectType)
        {
            CanLoadMore = false;
            FullObjectType = fullObjectType;
        }

        public FullObjectType FullObjectType { get; set; }
        public bool CanLoadMore { get; set; }

        /// <summary>
        /// The default does nothing, which matches CanLoadMore starting as false; a paged subclass
        /// should override this and set CanLoadMore itself.
        /// </summary>
        public virtual void LoadMore(CancellationToken token)
        { }

        public abstract void Reload(CancellationToken token);
        public abstract int GetItemCount();
        public abstract object GetItem(int index);
        public abstract IListDataSource<T> DataSource { get; }        

        //
        // sorting
        //
        #region Sorting

        public FilterView Filter { get; set; }
        public String SortFieldName { get; set; }
        public NorvoNo.Reference.SortOrder SortOrder { get; set; }

        public String GroupByFieldName { get; set; }
        public NorvoNo.Reference.SortOrder GroupByOrder { get; set; }

        public virtual event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        /// <summary>
        /// The model passed in must derive from BaseListViewModel&lt;T&gt;, because the as-cast
        /// gives null otherwise and reading Filter then throws. Only the filter, sort and grouping
        /// settings are copied; ShowFilterBar and SearchQuery keep this model's current values.
        /// </summary>
        protected void CopyFrom(IListViewModel<T> model)
        {
            var baseModel = model as BaseListViewModel<T>;

            Filter = baseModel.Filter;

            SortFieldName = baseModel.SortFieldName;
            SortOrder = baseModel.SortOrder;

            GroupByFieldName = baseModel.GroupByFieldName;
            GroupByOrder = baseModel.GroupByOrder;
        }

        public bool ShowFilterBar { get; set; }

        public string SearchQuery { get; set; }
    }
}
