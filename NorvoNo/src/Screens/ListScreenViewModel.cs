/*
 * Holds the state of a list screen for one object type: the active list model, the selected
 * filter, the sort and group-by choices, the enabled features and the bulk actions. SearchQuery
 * decides between two list models. The search model serves while it exists and the query is
 * non-empty; otherwise the default flat model does. LoadFilters fetches filter options through
 * API, then restores the filter and sort choices saved in AlrivanServices.Settings under keys
 * prefixed with ObjectName. The Set methods write new choices back there. Bulk-action flags and
 * labels come from the loaded BULK_OPTIONS, cached in a dictionary that LoadFilters clears.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.SAL.Managers;
using Newtonsoft.Json;
using NorvoNo.Reference;

namespace NorvoNo.Screens
{
	public class ListScreenViewModel<T> : IListScreenViewModel<T> 
		where T: class, IBusinessEntity, new()
	{
		string? searchQuery;
		SortField? selectedSortField;
		SortField? selectedGroupByField;

		public string[] PresetFilterKeys { get; set; } = [];

		public const string TAGS_FILTER_QUALIFIER = "TAGS";

		public ListScreenViewModel(FullObjectType fullObjectType)
		{
			FullObjectType = fullObjectType;
		}

		protected ListScreenViewModel()
		{
			// FullObjectType.Empty keeps the property non-null for subclasses built without a
			// type, and ObjectName and ObjectType are then read from that empty value.
			FullObjectType = FullObjectType.Empty;
		}

		public FullObjectType FullObjectType { get; set; }

		public string? Title { get; set; }
		public bool UseFullObjectTypeForTitle{ get; set; }

		public string? NewEntityCaption { get; set; }

		public string? ResolveTitle()
		{
			// When UseFullObjectTypeForTitle is set, Title is ignored and the plural label of the
			// object type is returned instead.
			if (!UseFullObjectTypeForTitle)
			{
				return Title;
			}

			return FullObjectType.ToPluralLabel();
		}

		public int? PreloadedItemCount
		{
			// Nothing is stored here; the value is the default list model's page size, so reading
			// it needs DefaultListModel to be set.
			get => DefaultListModel.DefaultPageSize;
			set
			{
				// Null is rejected with ArgumentException. A non-null value is applied only when
				// DefaultListModel exists and is otherwise dropped.
				if (!value.HasValue)
				{
					throw new ArgumentException("Value can not be null");
				}

				if (DefaultListModel != null)
				{
					DefaultListModel.DefaultPageSize = value.Value;
				}
			}
		}


		/// <summary>
		/// This model is to be used for search
		/// </summary>
		public SearchListViewModel<T>? SearchListModel { get; set; }
		/// <summary>
		/// This model is to be used for regular listing of records
		/// </summary>
		public FlatListViewModel<T> DefaultListModel { get; set; } = null!;

		public IListViewModel<T> ListModel => UseSearchListModel ? (IListViewModel<T>)SearchListModel! : DefaultListModel;

	    /// <summary>
		/// This model is to be used for recently viewed items
		/// </summary>
		public SearchListViewModel<T>? RecentlyViewedListModel { get; set; }


		bool UseSearchListModel
		{
			get
			{
				// Without a search model, the default list is used even when a query is set; with
				// one, any non-empty query switches ListModel to search.
				if (SearchListModel == null)
				{
					return false;
				}

				return !String.IsNullOrEmpty(SearchQuery);
			}
		}

		public bool UseRecentlyViewedListModel { get; set; }

		public string? SearchQuery
		{
			get => searchQuery;
			set
			{
				searchQuery = value;

				// The query is kept locally so that UseSearchListModel can choose the model, and
				// it is copied to the search model so that its results follow the query.
				if (SearchListModel != null)
				{
					SearchListModel.SearchQuery = value;
				}
			}
		}

		public SortField? SelectedSortField
		{
			get => this.selectedSortField;
			set
			{
				selectedSortField = value;
				// Only the field name reaches the list model, while the SortField object is kept
				// here for saving. ListModel depends on SearchQuery, so the query in effect at
				// assignment decides which model receives the name.
				ListModel.SortFieldName = value?.FIELD_NAME;
			}
		}

		/// <summary>
		/// Only used for initial serialization
		/// </summary>
		[JsonIgnore]
		public SortOrder SelectedSortOrder
		{
			// Nothing is stored here; the value is read from and written to whichever list model
			// is active at that moment.
			get => ListModel.SortOrder;
			set => ListModel.SortOrder = value;
		}
		
		public SortField? SelectedGroupByField
		{
			get => selectedGroupByField;
			set
			{
				selectedGroupByField = value;
				// A null field clears the group-by name on the active list model.
				ListModel.GroupByFieldName = value?.FIELD_NAME;
			}
		}

		/// <summary>
		/// Only used for initial serialization
		/// </summary>
		[JsonIgnore]
		public SortOrder SelectedGroupByOrder
		{
			get => ListModel.GroupByOrder;
			set => ListModel.GroupByOrder = value;
		}

		public string? DefaultPresetFilterKey { get; set; }

		public void SetFeatures(ListScreenFeature features)
		{
			DefaultFeatures = features;
		}

		public void SetFilterView(FilterView filterView)
		{
			// The filter goes to every list model and is then saved under the DefaultFilter key,
			// so that LoadFilters can restore it on the next load.
			this.SelectedFilter = filterView;

			SaveDefaultFilter();
		}

		public void SetSortAndGroupByFieldAndOrder(SortField? sortField, SortOrder sortOrder, SortField? groupByField, SortOrder groupByOrder)
		{
			SelectedSortField = sortField;
			SelectedSortOrder = sortOrder;
			SelectedGroupByField = groupByField;
			SelectedGroupByOrder = groupByOrder;

			// This runs after all four setters so the save reads the new values. The two orders
			// are read back from the active list model.
			SaveDefaultSortFieldAndOrder();
		}

		public ListScreenFeature DefaultFeatures { get; set; }
		public ListScreenFeature EnabledFeatures
		{
			get
			{
				//If it is a UDF record we get these permission from ObjectName
				//otherwise rely on ObjectType property.

				var objectTypeIsDefined = ObjectType != ObjectType.NotAvailable;

				// Removes the plus-button create option when the user may not create this type.
				// Records of type Entity (UDF records) are checked by ObjectName, all others by
				// ObjectType. When ObjectType is None, DefaultFeatures is returned unchanged.
				if (objectTypeIsDefined
					&& DefaultFeatures.HasFlag(ListScreenFeature.NewViaPlusButton)
					&& (ObjectType == ObjectType.Entity &&
					    !PermissionsManager.CanCreate(ObjectName)
					    || ObjectType != ObjectType.Entity && !PermissionsManager.CanCreate(ObjectType)
					   ))
				{
					return DefaultFeatures.Remove(ListScreenFeature.NewViaPlusButton);
				}

				return DefaultFeatures;
			}
		}

		public FilterView? SelectedFilter
		{
			// The getter reads the active model. The setter writes the same filter to the default
			// or search, search and recently-viewed models, so switching models keeps the filter.
			get => ListModel?.Filter;
			protected set
			{
				if (ListModel != null)
				{
					ListModel.Filter = value;
				}
				if (SearchListModel != null)
				{
					SearchListModel.Filter = value;
				}
				if (RecentlyViewedListModel != null)
				{
					RecentlyViewedListModel.Filter = value;
				}
			}
		}

		public bool SelectedFilterIsTagFilter
			=> SelectedFilter?.VIEW_ID?.StartsWith(TAGS_FILTER_QUALIFIER, StringComparison.OrdinalIgnoreCase) == true;

		public void LoadFilters()
		{
			// Any failure while loading or restoring is swallowed, and whatever was set before the
			// failure stays.
			try
			{
				// Options are loaded first because the fallback below and the bulk-action cache
				// both read FilterViewGroups and BULK_OPTIONS from them.
				FilterViewOptions = LoadFilterViewOptions();

				// Clearing the cache makes GetBulkAction rebuild it from the newly loaded
				// BULK_OPTIONS.
				bulkActionToMenuItem = null;

				// A filter already on the active model is kept, and restore and fallback run only
				// when none is selected.
				if (SelectedFilter == null)
				{
					RestoreDefaultFilter();

					//We select the first one if some are available and nothing else was restored, or something else was restored but not available on this object
					var options = FilterViewGroups
						.SelectMany(x => x.ITEMS);

					// If the restored filter's VIEW_ID matches no item in any group
					// (case-insensitive), or nothing was restored, the fallback runs. The
					// exception is when tag filtering is allowed and the restored id starts with
					// TAGS; that filter is kept.
					if (SelectedFilter == null || options.FirstOrDefault(x => String.Equals(x.VIEW_ID, SelectedFilter.VIEW_ID, StringComparison.OrdinalIgnoreCase)) == null)
					{
						//We prefer the options which can always be used, e.g. tags filter 
						//cannot be used before it is initialized
						if (!CanFilterByTags || !SelectedFilterIsTagFilter)
						{
							// The item marked IS_DEFAULT is preferred, then the first item in
							// group order. With no items this sets null, and SaveDefaultFilter
							// then writes nothing.
							SelectedFilter = options.FirstOrDefault(x => x.IS_DEFAULT) ?? options.FirstOrDefault();
							SaveDefaultFilter();	
						}
					}
				}

				// SortOrder.None on the active model is taken as not yet chosen, so saved sort and
				// group-by settings are restored only then.
				if (SelectedSortOrder == SortOrder.None)
				{
					RestoreDefaultSortFieldAndSortOrderAndGroupByFieldAndGroupByOrder();
				}
			}
			catch (Exception)
			{
			}
		}

		protected virtual FilterViewOptions LoadFilterViewOptions() =>
			API.GetFilterViewGroups<ListHeader>(AlrivanServices.UserSettings.ApiKey, ObjectName, null);

		string DefaultFilterKey => ObjectName + ".DefaultFilter";

		void RestoreDefaultFilter()
		{
			// A missing or empty setting means there is no saved filter. JSON that fails to
			// deserialize is ignored and the selection stays as it was.
			var filterViewJson = AlrivanServices.Settings.Get(DefaultFilterKey);
			if (!String.IsNullOrEmpty(filterViewJson))
			{
				try
				{
					SelectedFilter = JsonConvert.DeserializeObject<FilterView>(filterViewJson);
				}
				catch
				{
					//If it fails, who cares
				}
			}
		}

		void RestoreDefaultSortFieldAndSortOrderAndGroupByFieldAndGroupByOrder()
		{
			// Each of the four values is restored on its own, so a missing or unreadable entry
			// does not stop the others from loading.
			var defaultSortFieldJson = AlrivanServices.Settings.Get(DefaultSortFieldKey);
			// An empty string, which the save writes for a null field, is skipped here, so the
			// current field is left as it is rather than cleared.
			if (!String.IsNullOrEmpty(defaultSortFieldJson))
			{
				try
				{
					SelectedSortField = JsonConvert.DeserializeObject<SortField>(defaultSortFieldJson);
				}
				catch
				{
					//If it fails, who cares
				}
			}

			var sortOrderString = AlrivanServices.Settings.Get(DefaultSortOrderKey);
			// This reads back the name written by SortOrder.ToString in
			// SaveDefaultSortFieldAndOrder. A null or unrecognised string leaves the order
			// unchanged.
			if (Enum.TryParse<SortOrder>(sortOrderString, out var sortOrder))
			{
				SelectedSortOrder = sortOrder;
			}
			
			var defaultGroupByFieldJson = AlrivanServices.Settings.Get(DefaultGroupByFieldKey);
			if (!String.IsNullOrEmpty(defaultGroupByFieldJson))
			{
				try
				{
					SelectedGroupByField = JsonConvert.DeserializeObject<SortField>(defaultGroupByFieldJson);
				}
				catch
				{
					//If it fails, who cares
				}
			}

			var groupByOrderString = AlrivanServices.Settings.Get(DefaultGroupByOrderKey);
			if (Enum.TryParse<SortOrder>(groupByOrderString, out var groupByOrder))
			{
				SelectedGroupByOrder = groupByOrder;
			}
		}

		void SaveDefaultFilter()
		{
			// A null filter is never written, so a previously saved filter survives a null
			// selection.
			if (SelectedFilter != null)
			{
				AlrivanServices.Settings.PutAndSave(DefaultFilterKey, JsonConvert.SerializeObject(SelectedFilter));
			}
		}

		string DefaultSortFieldKey => ObjectName + ".DefaultSortField";
		string DefaultSortOrderKey=> ObjectName + ".DefaultSortOrder";
		string DefaultGroupByFieldKey=> ObjectName + ".DefaultGroupByField";
		string DefaultGroupByOrderKey=> ObjectName + ".DefaultGroupByOrder";

		void SaveDefaultSortFieldAndOrder()
		{
			// A null field is stored as an empty string, which the restore treats as absent. The
			// orders are saved as enum names.
			AlrivanServices.Settings.PutAndSave(DefaultSortFieldKey, SelectedSortField != null ? JsonConvert.SerializeObject(SelectedSortField) : String.Empty);
			AlrivanServices.Settings.PutAndSave(DefaultSortOrderKey, SelectedSortOrder.ToString());
			
			AlrivanServices.Settings.PutAndSave(DefaultGroupByFieldKey, SelectedGroupByField != null ? JsonConvert.SerializeObject(SelectedGroupByField) : String.Empty);
			AlrivanServices.Settings.PutAndSave(DefaultGroupByOrderKey, SelectedGroupByOrder.ToString());
		}

		public void LoadMore(CancellationToken token)
		{
			// Both cancellation and other exceptions propagate unchanged to the caller.
			try
			{
				ListModel.LoadMore(token);
			}
			catch (OperationCanceledException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}
		
		public bool IsDataSourceEmpty => DataSourceExtensions.IsDataSourceEmpty(ListModel.DataSource);

		public string ObjectName => FullObjectType.ObjectName;

		public WildcardOption IncludeWildcardOption { get; set; }
		public ObjectType ObjectType => FullObjectType.ObjectType;

		public FilterViewOptions? FilterViewOptions { get; protected set; }

		public bool CanFilterByTags => FilterViewOptions?.CAN_FILTER_BY_TAGS ?? false;

		public List<FilterViewGroup> FilterViewGroups => FilterViewOptions?.FILTER_VIEW_GROUPS?.Where(x => x.ITEMS != null).ToList()
		                                                 ?? new List<FilterViewGroup>();

		public FilterView? AllOrDefaultFilter => FilterViewGroups
			.SelectMany(x => x.ITEMS)
			.FirstOrDefault(x => x.VIEW_ID == "ALL" || x.IS_DEFAULT);

		string DefaultListScreenModeKey => ObjectName + ".DefaultListScreenMode";

		public ListScreenMode ListScreenMode
		{
			// A missing setting gives null, which GetValueOrDefault turns into 0, so the mode
			// falls back to the enum value 0.
			get => (ListScreenMode)AlrivanServices.Settings.GetAsInteger(DefaultListScreenModeKey).GetValueOrDefault();
			// The mode is stored as an integer per object name, so each object type keeps its own
			// mode.
			set => AlrivanServices.Settings.PutAndSave(DefaultListScreenModeKey, (int)value);
		}

		Dictionary<BulkAction, BulkActionMenuItem>? bulkActionToMenuItem;
		
		BulkActionMenuItem? GetBulkAction(BulkAction bulkAction)
		{
			// The cache is built lazily, keyed by ActionType, and duplicate ActionType values make
			// ToDictionary throw. If options are not loaded yet, an empty dictionary is cached and
			// stays until LoadFilters clears it.
			if (bulkActionToMenuItem == null)
			{
				bulkActionToMenuItem = FilterViewOptions?.BULK_OPTIONS?.ToDictionary(x => x.ActionType, x => x)
				                       ?? new Dictionary<BulkAction, BulkActionMenuItem>();
			}

			if (bulkActionToMenuItem.TryGetValue(bulkAction, out var actionMenuItem))
			{
				return actionMenuItem;
			}

			return null;
		}

		public bool CanBulkSelect => FilterViewOptions?.BULK_OPTIONS?.Any() == true;
		public bool CanBulkEdit => GetBulkAction(BulkAction.EDIT) != null;
		public bool CanBulkApplyMacros  => GetBulkAction(BulkAction.APPLY_MACRO) != null;
		public bool CanBulkChangeRecordOwner => GetBulkAction(BulkAction.RECORD_OWNER) != null;
		public bool CanBulkDelete => GetBulkAction(BulkAction.DELETE) != null;
		public bool CanBulkAddTags => GetBulkAction(BulkAction.ADD_TAGS) != null;
		public bool CanBulkAddLinks => GetBulkAction(BulkAction.ADD_LINKS) != null;
		public bool CanBulkAddNotes => GetBulkAction(BulkAction.ADD_NOTES) != null;
		public bool CanBulkChangeResponsibleUser => GetBulkAction(BulkAction.OWNER) != null;
		public bool CanBulkAcceptQueueRecords => GetBulkAction(BulkAction.ACCEPT_QUEUE_LEADS) != null && SelectedFilter?.VIEW_ID?.Contains("QUEUE-") == true;


		public string BulkChangeRecordOwnerLabel => GetBulkAction(BulkAction.RECORD_OWNER)?.ACTION_LABEL;
		public string BulkDeleteLabel => GetBulkAction(BulkAction.DELETE)?.ACTION_LABEL;
		public string BulkEditLabel => GetBulkAction(BulkAction.EDIT)?.ACTION_LABEL;
		public string BulkAddTagsLabel => GetBulkAction(BulkAction.ADD_TAGS)?.ACTION_LABEL;
		public string BulkAddLinksLabel => GetBulkAction(BulkAction.ADD_LINKS)?.ACTION_LABEL;
		public string BulkAddNotesLabel => GetBulkAction(BulkAction.ADD_NOTES)?.ACTION_LABEL;
		public string BulkChangeResponsibleUserLabel => GetBulkAction(BulkAction.OWNER)?.ACTION_LABEL;
		public string BulkAcceptQueueRecordsLabel => GetBulkAction(BulkAction.ACCEPT_QUEUE_LEADS)?.ACTION_LABEL;

		IListViewModel? IListScreenViewModel<T>.SearchListModel
		{
			get => SearchListModel;
			// Through the interface, only a SearchListViewModel<T> is kept. Any other
			// IListViewModel sets SearchListModel to null, which turns off the search model.
			set => SearchListModel = value as SearchListViewModel<T>;
		}

		IListViewModel<T> IListScreenViewModel<T>.ListModel => ListModel;
	}
}
