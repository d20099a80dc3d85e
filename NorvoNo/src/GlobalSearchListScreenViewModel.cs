/*
 * Backs a global search screen whose constructor installs three separate list models of the same
 * type, for the default, search and recently viewed lists. The screen-level properties write
 * through to the search and recent models together and read back from the search model, so those
 * two lists share one type filter and one menu item list. Each list model sends a request per page
 * with the query and at most one object name, then maps the results to headers that carry the
 * query. Empty and hint labels name a type only after DownloadAvailableSearchableObjectNames has
 * loaded a non-empty menu list and exactly one type is chosen.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.ORM;
using NorvoNo.Reference;
using NorvoNo.Screens;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class GlobalSearchListScreenViewModel : ListScreenViewModel<GlobalSearchListHeader>
    {
        public GlobalSearchListScreenViewModel()
        {
            Title = ResourceName.GlobalSearchListScreen_Lbl_GlobalSearch.ToLocalized();
            SetFeatures(ListScreenFeature.Search);
            // These are three distinct instances, and the setters below touch only the search and
            // recent models, so the default model keeps its own SearchableObjectNames and menu
            // items.
            DefaultListModel = new GlobalSearchListViewModel();
            SearchListModel = new GlobalSearchListViewModel();
            RecentlyViewedListModel = new GlobalSearchListViewModel();
        }

        /// <summary>
        /// The cast holds while SearchListModel is still the instance set in the constructor;
        /// JsonIgnore keeps these derived views out of serialized state.
        /// </summary>
        [JsonIgnore]
        public GlobalSearchListViewModel SearchModel => (GlobalSearchListViewModel)SearchListModel;
        [JsonIgnore]
        public GlobalSearchListViewModel RecentModel => (GlobalSearchListViewModel)RecentlyViewedListModel;

        /// <summary>
        /// Setting this updates both the search and recent lists so they filter the same object
        /// types. Reading it returns the search list's value.
        /// </summary>
        [JsonIgnore] public string[] SearchableObjectNames
        {
            get => SearchModel.SearchableObjectNames;
            set
            {
                SearchModel.SearchableObjectNames = value;
                RecentModel.SearchableObjectNames = value;
            }
        }

        [JsonIgnore] public List<NavigationMenuItem> AvailableSearchableMenuItems
        {
            get => SearchModel.AvailableSearchableMenuItems;
            set 
            { 
                SearchModel.AvailableSearchableMenuItems = value;
                RecentModel.AvailableSearchableMenuItems = value;
            }
        }

        /// <summary>
        /// The fetched items feed GetLabelAndObjectName, so until a non-empty list arrives both
        /// labels use the "NotAvailable" object name.
        /// </summary>
        public void DownloadAvailableSearchableObjectNames()
        {
            try
            {
                // Any failure is swallowed, so the previous menu items, possibly null, stay in
                // place.
                AvailableSearchableMenuItems = API.GetGlobalSearchableNavigationMenuItems(AlrivanServices.UserSettings.ApiKey);
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Static, so it needs no instance state; for example ObjectType.Task gives
        /// AutomationIds.GlobalSearch_Tasks.
        /// </summary>
        public static string GetAutomationIdForType(ObjectType objectType)
        {
            // Every search tab type must map to an id. An unlisted ObjectType throws
            // ArgumentOutOfRangeException.
            var automationId = objectType switch
            {
                ObjectType.All => AutomationIds.GlobalSearch_All,
                ObjectType.Task => AutomationIds.GlobalSearch_Tasks,
                ObjectType.Contact => AutomationIds.GlobalSearch_Contacts,
                ObjectType.Organisation => AutomationIds.GlobalSearch_Organisations,
                ObjectType.Lead => AutomationIds.GlobalSearch_Leads,
                ObjectType.Opportunity => AutomationIds.GlobalSearch_Opportunities,
                ObjectType.Project => AutomationIds.GlobalSearch_Projects,
                ObjectType.Email => AutomationIds.GlobalSearch_Emails,
                ObjectType.Event => AutomationIds.GlobalSearch_Events,
                ObjectType.Note => AutomationIds.GlobalSearch_Notes,
                ObjectType.FileAttachment => AutomationIds.GlobalSearch_Attachments,
                ObjectType.Entity => AutomationIds.GlobalSearch_CustomObjects,
                ObjectType.Comment => AutomationIds.GlobalSearch_Comments,
                _ => throw new System.ArgumentOutOfRangeException(nameof(objectType))
            };

            return automationId;
        }
    }

    public class GlobalSearchListViewModel : SearchListViewModel<GlobalSearchListHeader>
    {
        /// <summary>
        /// Starts as an empty array because SearchHintLabel and GetLabelAndObjectName read Length
        /// with no null check; only GetItems uses ?. on it.
        /// </summary>
        public string[] SearchableObjectNames { get; set; } = new string[0];
        /// <summary>
        /// The base gets FullObjectType.Empty, and GetItems narrows by type through
        /// ObjectNameParameter instead.
        /// </summary>
        public GlobalSearchListViewModel() : base(FullObjectType.Empty)
        {
        }

        public List<NavigationMenuItem> AvailableSearchableMenuItems { get; set; }


        protected override IList<GlobalSearchListHeader> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            collectionParameters.SearchQuery = SearchQuery;
            // The server is filtered by object name only when exactly one type is chosen. Zero or
            // several types search across everything.
            collectionParameters.ObjectNameParameter = SearchableObjectNames?.Length == 1 ? SearchableObjectNames[0] : null;
            // One page per call is DefaultPageSize items.
            collectionParameters.Top = DefaultPageSize;
            // Total count is turned off, so paging relies on page size alone.
            collectionParameters.CountTotal = false;
            // Each result's display fields are copied into a GlobalSearchListHeader with a new
            // SearchQuery built from the query text sent. For example, SearchableObjectNames
            // {"Contact"} sends "Contact" as the object name, while {"Contact","Lead"} sends null.
            return API.GetRecordListGlobalSearch<ListHeader>(AlrivanServices.UserSettings.ApiKey, collectionParameters, responseHeaders, fetchDataRequestParameters).Select(x => new GlobalSearchListHeader()
            {
                ID = x.ID,
                ICON = x.ICON,
                TITLE = x.TITLE,
                SUBTITLE = x.SUBTITLE,
                SIDE_DETAIL = x.SIDE_DETAIL,
                OBJECT_NAME = x.OBJECT_NAME,
                SearchQuery = new SearchQuery(collectionParameters.SearchQuery)
            }).ToList();
        }

        /// <summary>
        /// Resolved from ServiceContainer on every access rather than cached.
        /// </summary>
        protected static ISettingsRepository Settings
        {
            get => ServiceContainer.Resolve<ISettingsRepository>();
        }

        public string EmptySearchLabel
        {
            get
            {
                GetLabelAndObjectName(out string pluralLabel, out string objectName);
                // Always passes true; with no single chosen type this becomes "NotAvailable" with
                // a null plural label.
                return objectName.ToFullObjectType().EmptySearchLabel(pluralLabel, true);
            }
        }

        public string SearchHintLabel
        {
            get
            {
                GetLabelAndObjectName(out string pluralLabel, out string objectName);
                // A plural hint is wanted unless exactly one type is chosen.
                return objectName.ToFullObjectType().SearchHintLabel(pluralLabel, SearchableObjectNames.Length != 1);
            }
        }


        /// <summary>
        /// A real objectName is given only for a single chosen type with menu items loaded.
        /// Otherwise it is "NotAvailable". pluralLabel stays null when no menu item matches.
        /// </summary>
        private void GetLabelAndObjectName(out string pluralLabel, out string objectName)
        {
            pluralLabel = null;
            if (SearchableObjectNames.Length == 1)
            {
                if (AvailableSearchableMenuItems?.Any() ?? false)
                {
                    objectName = SearchableObjectNames[0];
                    // The ?. skips null entries, and when several items match, the first wins.
                    var navItem = AvailableSearchableMenuItems.FirstOrDefault(x => SearchableObjectNames[0].Matches(x?.OBJECT_NAME, true));
                    if(navItem != null)
                    {
                        // The plural label is taken from the matched item's OBJECT_NAME, not from
                        // the chosen name as typed.
                        pluralLabel = navItem.OBJECT_NAME.ToFullObjectType().ToPluralLabel();
                    }
                    // Returning here keeps the chosen objectName even when no item matched, so the
                    // caller gets a real type with a null plural label.
                    return;
                }
            }
            // Reached with zero or several chosen names, or with one name while the menu list is
            // null or empty.
            objectName = "NotAvailable";
            pluralLabel = null;
        }
    }
}
