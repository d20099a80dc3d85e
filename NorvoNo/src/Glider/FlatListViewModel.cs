using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

using NorvoNo.SAL;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;
using Newtonsoft.Json;

#if __IOS__
using Foundation;
#endif

namespace NorvoNo.Glider
{
	public class FlatListViewModel<T> : BaseListViewModel<T>, IListIterator<T>, IFlatListViewModel where T:class, new()
	{
		[JsonIgnore]
		public APICollectionParameters APICollectionParameters { get; set; } = new APICollectionParameters();

		public FlatListViewModel (FullObjectType fullObjectType) : base (fullObjectType)
		{
			ShowFilterBar = true;
		}

		private class CachedPage
		{
			public PageRange PageRange { get; set; }
			public List<T> Items { get; set; }

			public override string ToString ()
			{
				return string.Format ("{0}, {1}.Count = {2}", PageRange, nameof(Items), Items?.Count);
			}
		}

		private VirtualListDataSource<T> dataSource;

		private int? defaultPageSize;
		public int DefaultPageSize {
			get {
				return (DataSource as VirtualListDataSource<T>).DefaultPageSize;
			}

			set 
			{
				(DataSource as VirtualListDataSource<T>).DefaultPageSize = value;
				defaultPageSize = value;
			}
		}

		private List<T> placeholderItems;

		private object cacheLock = new object ();
		private const int MaxPagesToCache = 3;
		private CachedPage[] cachedPages = new CachedPage[MaxPagesToCache];
		private int cacheHeadIndex;

		private bool useLoadMoreStrategy;

		public bool UseLoadMoreStrategy {
			get {
				return useLoadMoreStrategy; 
			}
			set {
				if (value && !typeof(T).Implements<IUsedWithLoadMoreStrategy> ())
					throw new InvalidOperationException (typeof(T).Name + " does not implement IUsedWithLoadMoreStrategy.");
				
				useLoadMoreStrategy = value; 

				if (!useLoadMoreStrategy)
					CalculatedItemCount = default(int?);
			}
		}

		public int ItemCount { get; protected set; }

		public List<T> GetItemsRange (int offset, int limit)
		{
			lock (cacheLock) {
				var cachedPage = FindCached (offset, limit);
				if (cachedPage == null) {
					cachedPage = new CachedPage {
						PageRange = new PageRange (offset, limit),
						Items = null
					};
					CachePage (cachedPage);

					if (placeholderItems == null || placeholderItems.Count != limit)
					{
						placeholderItems = new List<T>(limit);
						for (int i = 0; i < limit; i++)
							placeholderItems.Add(null);
					}

					for (int i = 0; i < cachedPages.Length; i++) {
						var page = cachedPages [i];
						if (page != null && page.Items == null && page != cachedPage && 
							page.PageRange != pendingPageRange1 && page.PageRange != pendingPageRange2) {
							cachedPages [i] = null;
						}
					}

					if (actionThrottler == null) {
						actionThrottler = new ConditionalActionThrottler<PageRange> (); 
					}

					if (cachedPage.PageRange != pendingPageRange1 && cachedPage.PageRange != pendingPageRange2) {
						actionThrottler.Throttle (() => ThrottledPageFetch (cachedPage), cachedPage.PageRange, 600);
					}

					return placeholderItems;

				} else if (cachedPage.Items != null) {
					return cachedPage.Items;
				} else {
					return placeholderItems;
				}
			}
		}

		private void CachePage (CachedPage page)
		{
			if (cachedPages.Length <= cacheHeadIndex && UseLoadMoreStrategy)
				Array.Resize (ref cachedPages, cacheHeadIndex + 1);

			cachedPages [cacheHeadIndex] = page;
			if (UseLoadMoreStrategy)
				++cacheHeadIndex;
			else
				cacheHeadIndex = (cacheHeadIndex + 1) % cachedPages.Length;
		}

		private CachedPage FindCached (int offset, int limit)
		{
			var pageRange = new PageRange (offset, limit);
			return Array.Find (cachedPages, (page) => page != null && page.PageRange == pageRange);
		}

		PageRange pendingPageRange1;
		CancellationTokenSource cancellationTokenSource1;

		PageRange pendingPageRange2;
		CancellationTokenSource cancellationTokenSource2;

		PageRange mostRecentPendingPageRange;

		ConditionalActionThrottler<PageRange> actionThrottler;


		private void ThrottledPageFetch (CachedPage page)
		{
			CancellationToken token;

			lock (cacheLock) {
				if (cancellationTokenSource1 == null || mostRecentPendingPageRange == pendingPageRange2) {
					if (cancellationTokenSource1 != null)
						cancellationTokenSource1.Cancel ();

					cancellationTokenSource1 = new CancellationTokenSource ();

					pendingPageRange1 = page.PageRange;

					token = cancellationTokenSource1.Token;
				} else {
					if (cancellationTokenSource2 != null)
						cancellationTokenSource2.Cancel ();

					cancellationTokenSource2 = new CancellationTokenSource ();

					pendingPageRange2 = page.PageRange;

					token = cancellationTokenSource2.Token;
				}

				mostRecentPendingPageRange = page.PageRange;

				FetchDataFromApi (page, token);
			}
		}

		protected virtual bool FilterRequired
		{
			get
			{
				return ShowFilterBar;
			}
		}

		private void FetchDataFromApi (CachedPage page, CancellationToken token, bool isAsync = true)
		{
			if (token.IsCancellationRequested || FilterRequired && Filter == null)
				return;

			IList<T> result = null;
			APIResponseHeaders responseHeaders = null;
			this.APICollectionParameters.ObjectName = this.FullObjectType.ObjectName;
			this.APICollectionParameters.Skip = page.PageRange.Offset;
			this.APICollectionParameters.Top = page.PageRange.Limit;
			this.APICollectionParameters.CountTotal = !UseLoadMoreStrategy && page.PageRange.Offset == 0;
			this.APICollectionParameters.FilterViewId = Filter?.VIEW_ID;

			this.APICollectionParameters.SortFieldName = SortFieldName;
			this.APICollectionParameters.SortDirection = SortOrder.ToParameterString ();

			this.APICollectionParameters.GroupByFieldName = GroupByFieldName;
			this.APICollectionParameters.GroupByDirection = GroupByOrder.ToParameterString ();

			try {
				if (!token.IsCancellationRequested) {
					responseHeaders = new APIResponseHeaders ();
					result = GetItems (this.APICollectionParameters, responseHeaders);
				}
			} catch (Exception) {
				ShowConnectionErrorMessage ();
			}

			if (token.IsCancellationRequested)
				return;

			lock (cacheLock) {
				if (result != null && !token.IsCancellationRequested) {
					if (page.PageRange.Offset == 0) {
						if (page.PageRange.Limit >= ItemCount && ItemCount != result.Count)
							ItemCount = result.Count;
					}

					if (UseLoadMoreStrategy) {
						CanLoadMore = result.Count == page.PageRange.Limit;
						if (CanLoadMore)
							((IUsedWithLoadMoreStrategy)result [page.PageRange.Limit - 1]).IsLoadMore = true;

						ItemCount = page.PageRange.Offset + result.Count;
					}
				}

				if (page.PageRange == pendingPageRange1) {
					pendingPageRange1 = PageRange.Empty;
				} else {
					pendingPageRange2 = PageRange.Empty;
				}

				if (result != null && !token.IsCancellationRequested) {
					page.Items = result.ToList ();

					if (this.APICollectionParameters.CountTotal == true)
					{
						ItemCount = responseHeaders.TotalCount.Value;
						totalCount = responseHeaders.TotalCount.Value;
					}
				}

				if (IsPsuedoGrouped) {
					ItemCount = (totalCount ?? ItemCount) * 2;
				}
			}

			if (isAsync && result != null && !token.IsCancellationRequested)
				dataSource.NotifyCollectionChanged (true);
		}

		private int? totalCount;

		public bool IsPsuedoGrouped {
			get {
				return !string.IsNullOrEmpty (GroupByFieldName);
			}
		}

		private void ShowConnectionErrorMessage()
		{
			ForegroundRunner.Post (() => AlrivanServices.ToastProvider.ShowToast (ResourceName.FetchingDataFromInternetError.ToLocalized ()));
		}

		protected readonly static HTTPRequestParameters fetchDataRequestParameters = new HTTPRequestParameters () { Timeout = 100000 };

		protected virtual IList<T> GetItems (APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
		{
			return API.GetRecordList<T> (
				AlrivanServices.UserSettings.ApiKey,
				collectionParameters,
				responseHeaders,
				fetchDataRequestParameters);
		}

		#region Load More Strategy Support

		public int? CalculatedItemCount { get; set; }
		public override void LoadMore (CancellationToken token)
		{
			if (CanLoadMore) {
				int itemCount;
				CachedPage cachedPage;
				lock (cacheLock) {
					itemCount = CalculatedItemCount.Value;
					cachedPage = new CachedPage {
						PageRange = new PageRange (itemCount, DefaultPageSize),
						Items = null
					};
				}

				FetchDataFromApi (cachedPage, token, false);

				lock (cacheLock) {
					var previousPage = cacheHeadIndex > 0 ? cachedPages [cacheHeadIndex - 1] : null;
					CachePage (cachedPage);

					if (cachedPage.Items != null) {
						CalculatedItemCount += cachedPage.PageRange.Limit;
						if (previousPage != null && previousPage.Items?.Count > 0)
							((IUsedWithLoadMoreStrategy)previousPage.Items [previousPage.Items.Count - 1]).IsLoadMore = false;
					} else {
						cachedPages [cacheHeadIndex - 1] = null;
						--cacheHeadIndex;
					}
				}

				dataSource.NotifyCollectionChanged (true);
			}
		}
		#endregion
		public override void Reload (CancellationToken token)
		{
			Reload (token, true, false);
		}

		public void Reload (CancellationToken token, bool preloadData, bool notifyWhenPreloadComplete)
		{
			lock (cacheLock) {
				cacheHeadIndex = 0;
				for (int i = 0; i < cachedPages.Length; i++)
					cachedPages [i] = null;
				actionThrottler = null;

				if (UseLoadMoreStrategy) {
					CalculatedItemCount = DefaultPageSize;
					ItemCount = CalculatedItemCount.Value;
					preloadData = true;
				}
				else
					ItemCount = DefaultPageSize;
			}


			if (dataSource != null) {
				dataSource.Reload ();
				dataSource.NotifyCollectionChanged (true);
			}

			if (preloadData) {
				token.ThrowIfCancellationRequested ();
				PreloadData (token, notifyWhenPreloadComplete);
			}

			if (token.IsCancellationRequested && UseLoadMoreStrategy) {
				lock (cacheLock) {
					ItemCount = 0;
					CalculatedItemCount = 0;
				}
			}
		}

		private void PreloadData (CancellationToken token, bool notifyWhenPreloadComplete)
		{
			lock (cacheLock) {
				if (ItemCount > 0) {
					cacheHeadIndex = 0; 
					CachedPage cachedPage = new CachedPage { PageRange = new PageRange (0, DefaultPageSize) };
					CachePage (cachedPage);
					FetchDataFromApi (cachedPage, token, notifyWhenPreloadComplete);
					if (cachedPages[0].Items == null) {
						cachedPages [0] = null;
					}
				}
			}
		}

		public override event NotifyCollectionChangedEventHandler CollectionChanged {

			add {
				base.CollectionChanged += value;
				var incc = DataSource as INotifyCollectionChanged;
				if (incc != null)
					incc.CollectionChanged += value;
			}

			remove {
				base.CollectionChanged -= value;
				var incc = DataSource as INotifyCollectionChanged;
				if (incc != null)
					incc.CollectionChanged -= value;
			}
		}

		[JsonIgnore]
		public override IListDataSource<T> DataSource
		{
			get
			{
				if (dataSource == null)
				{
					dataSource = new VirtualListDataSource<T>(this);
					if (defaultPageSize != null)
						dataSource.DefaultPageSize = defaultPageSize.Value;								
				}
				return dataSource;

			}
		}

		[JsonIgnore]
		public IEnumerable EnumerableDataSource
		{
			get
			{
				return (IEnumerable)DataSource;
			}
		}

		protected virtual FlatListViewModel<T> NewInstance() 
		{
			return new FlatListViewModel<T> (FullObjectType);
		}

		public override int GetItemCount ()
		{
			lock (cacheLock)
				return ItemCount;
		}

		public override object GetItem (int index)
		{
			bool isHeader = index % 2 == 0;

			if (IsPsuedoGrouped)
				index /= 2;

			T item = dataSource.Get (0, index);

			if (IsPsuedoGrouped && isHeader) {
				var grouped = item as IGroupedByItem;
				if (grouped != null) {
					return new ListHeaderGroup { GROUP_NAME = grouped.GROUP_BY?.STRING_VALUE };			
				}
			}
				
			return item;
		}

		protected IForegroundRunner ForegroundRunner
		{
			get
			{
				return ServiceContainer.Resolve<IForegroundRunner>();
			}
		}
	}
}
