/*
 * Supplies the rows of the widget's task list. AlrivanWidgetService hands the launcher a
 * TaskRemoteViewsFactory, which builds its data lazily in InitViewModel the first time Count,
 * GetItemId or GetViewAt runs after construction or after OnDataSetChanged clears dataSource.
 * InitViewModel reloads a TaskWidgetFlatListModel, which fetches the first page of the
 * "MYOPENTASKS" view from the API. It then wraps that model in a flat data source whose positions
 * are section headers or task items; a signed-out user sees one login row instead. A static
 * isSyncRequired flag links Sync calls from the provider to every factory, and a screen-change
 * subscription lets task reloads elsewhere refresh the widget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Java.Lang;
using Java.Util;
using Xamarin.Forms;
using NorvoNo.Glider;
using NorvoNo.Shared.Droid;

namespace NorvoNo.App.Crm.Droid

{
    [global::Android.App.Service(Permission = "android.permission.BIND_REMOTEVIEWS")]
    public class AlrivanWidgetService : RemoteViewsService
    {

        public override IRemoteViewsFactory OnGetViewFactory(Intent intent)
        {
            // A new factory for each call; the constructor does not read the intent.
            return new TaskRemoteViewsFactory(ApplicationContext, intent);
        }
    }

    public class TaskRemoteViewsFactory : Java.Lang.Object, RemoteViewsService.IRemoteViewsFactory
    {
        public TaskRemoteViewsFactory(Android.Content.Context context, Android.Content.Intent intent)
        {
            this.context = context;

            // Setting the static flag here means every newly created factory requests a sync on
            // its first signed-in load.
            isSyncRequired = true;

            listModel = new TaskWidgetFlatListModel();

        }

        private Context context;

        public void OnCreate()
        {
            // Paired with the Unsubscribe in OnDestroy, which uses the same subscriber and message
            // name; both must match for the handler to be removed.
            MessagingCenter.Subscribe<ReloadOptions>(this,
                "Messaging_ScreenChanged",
                ActiveScreenReloader_OnScreenShouldReload
            );
        }

        /// <summary>
        /// Static so the provider's Sync call can reach factories without holding a reference to
        /// them.
        /// </summary>
        private static bool isSyncRequired;

        private TaskWidgetFlatListModel listModel;
        private PlainListDataSource<TaskListHeaderViewModel> dataSource;

        private bool isLoggedIn;

        public static void Sync()
        {
            isSyncRequired = true;
        }

        /// <summary>
        /// Only drops the wrapper; the reload is deferred to the next Count or GetViewAt, so
        /// several notifications in a row cost one reload.
        /// </summary>
        public void OnDataSetChanged()
        {
            // So might not worry if updated repeatedly.
            dataSource = null;
        }

        public int Count
        {
            get
            {
                InitViewModel();

                // Signed out, the list is exactly one row, the login prompt.
                if (!isLoggedIn)
                {
                    return 1; // Login view
                }

                return dataSource.Count;
            }
        }

        /// <summary>
        /// Ids come from GetItemId: the task's ObjectID, 0 when dataSource.Get has no model at that
        /// position, and 1 for the login row.
        /// </summary>
        public bool HasStableIds
        {
            get
            {
                return true;
            }
        }

        public RemoteViews LoadingView
        {
            get
            {
                // isLoggedIn holds the value from the last InitViewModel and is false before the
                // first one; signed in, null lets the launcher use its default loading view.
                if (!isLoggedIn)
                {
                    return GetLoginRequiredView();
                }

                return null;
            }
        }

        public int ViewTypeCount
        {
            get
            {
                // Matches the three layouts GetViewAt can return: section header, task row and
                // login row.
                return 3;
            }
        }

        public long GetItemId(int index)
        {
            InitViewModel();

            if (isLoggedIn)
            {
                TaskListHeaderViewModel? model = dataSource.Get(index);
                return model == null ? 0L : model.ObjectID;
            }
            return 1L;
        }

        public RemoteViews? GetViewAt(int index)
        {
            InitViewModel();

            if (isLoggedIn)
            {
                // Positions of any other kind fall through to the final return of null.
                GroupedListItemKind? itemType = dataSource.GetItemKind(index);
                switch (itemType)
                {
                    case GroupedListItemKind.Section:
                        return GetSectionView(index);
                    case GroupedListItemKind.Item:
                        return GetTaskViewAt(index);
                }
            }
            else
            {
                return GetLoginRequiredView();
            }

            return null;
        }

        private RemoteViews GetTaskViewAt(int index)
        {
            TaskListHeaderViewModel? model = dataSource.Get(index);
            if (model == null)
            {
                return null;
            }


            RemoteViews view = new RemoteViews(context.PackageName, Resource.Layout.task_list_item_widget);

            view.SetTextViewText(Resource.Id.tvTitle, model.Title);
            view.SetTextViewText(Resource.Id.tvResponsibleUser, model.AssignedTo);
            view.SetTextViewText(Resource.Id.tvLinkDescription, model.LinkName);
            view.SetTextViewText(Resource.Id.tvStatusOrDueDate, model.DueDate?.ToFormatDate() ?? "");
            // The link row is collapsed when the task has no link name.
            view.SetViewVisibility(Resource.Id.linkLayout, string.IsNullOrWhiteSpace(model.LinkName) ? ViewStates.Gone : ViewStates.Visible);

            int priorityBackgroundImageResouce = 0;
            // A missing priority becomes 1 before the cast; any value other than Medium or High
            // maps to the low drawable.
            TaskPriority priority = (TaskPriority)(model.Priority ?? 1);
            switch (priority)
            {
                case TaskPriority.Medium:
                    priorityBackgroundImageResouce = Resource.Drawable.priority_medium_widget;
                    break;
                case TaskPriority.High:
                    priorityBackgroundImageResouce = Resource.Drawable.priority_high_widget;
                    break;
                default: // Low
                    priorityBackgroundImageResouce = Resource.Drawable.priority_low_widget;
                    break;
            }
            view.SetImageViewResource(Resource.Id.priority, priorityBackgroundImageResouce);

            // The dim overlay marks completed tasks.
            view.SetViewVisibility(Resource.Id.dim, model.Completed ? ViewStates.Visible : ViewStates.Gone);


            // The fill-in's data is merged into the provider's template, so tapping a row opens
            // MainActivity with ActionView on this task's deep link.
            Intent fillInIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(DeepLinkResolver.DeepLinkForObject(ObjectType.Task, model.ObjectID)));
            view.SetOnClickFillInIntent(Resource.Id.rlTaskListItem, fillInIntent);

            return view;
        }

        private RemoteViews GetSectionView(int index)
        {
            RemoteViews view = new RemoteViews(context.PackageName, Resource.Layout.list_item_header_widget);

            string headerTitle = dataSource.GetSectionTitle(index);
            // A negative group index keeps the plain title; otherwise the count is read from
            // listModel.DataSource, the source that dataSource wraps, and formatted into the
            // localized header.
            int groupIndex = dataSource.GetGroupIndexForPosition(index);
            if (groupIndex >= 0)
            {
                headerTitle = string.Format(ResourceName.list_header_title_with_total_count.ToLocalized(), headerTitle, listModel.DataSource.GetItemCount(groupIndex));
            }

            view.SetTextViewText(Resource.Id.tvHeader, headerTitle);

            return view;
        }

        private RemoteViews GetLoginRequiredView()
        {
            RemoteViews view = new RemoteViews(context.PackageName, Resource.Layout.widget_item_nologin);
            return view;
        }

        /// <summary>
        /// Reacts only when the reloaded screen is for tasks; a null FullObjectType fails the
        /// check. The refresh is posted through IForegroundRunner.
        /// </summary>
        void ActiveScreenReloader_OnScreenShouldReload(ReloadOptions reloadOptions)
        {
            if (reloadOptions.FullObjectType?.ObjectType == ObjectType.Task)
            {
                ServiceContainer.Resolve<IForegroundRunner>().Post(() => AlrivanWidgetProvider.UpdateTaskWidget(context));
            }
        }

        /// <summary>
        /// Runs only while dataSource is null. It reads login state first and rebuilds the list
        /// model and wrapper even when signed out. The sync flag is cleared only on a signed-in
        /// load, so a request made while signed out waits until the user signs in.
        /// </summary>
        private void InitViewModel()
        {
            if (dataSource == null)
            {
                isLoggedIn = IsLoggedIn();
                listModel = new TaskWidgetFlatListModel();
                listModel.Reload(System.Threading.CancellationToken.None);
                CreateDataSource();

                if (isLoggedIn)
                {
                    if (isSyncRequired)
                    {
                        ScheduleSync();
                        isSyncRequired = false;
                    }
                }
            }
        }

        public void OnDestroy()
        {
            MessagingCenter.Unsubscribe<ReloadOptions>(this,
                "Messaging_ScreenChanged");
        }

        /// <summary>
        /// Must run after listModel is replaced, or the wrapper would point at the previous model's
        /// data.
        /// </summary>
        void CreateDataSource()
        {
            dataSource = new PlainListDataSource<TaskListHeaderViewModel>(listModel.DataSource);
        }

        private bool IsLoggedIn()
        {
            // No user settings means signed out; otherwise the result of the stored-login attempt
            // decides.
            UserSettingsViewModel? userSettingsModel = AlrivanServices.UserSettings;
            if (userSettingsModel == null)
            {
                return false;
            }

            return userSettingsModel.TryLoginFromPreferences();
        }

        private void ScheduleSync()
        {
        }
    }

    /// <summary>
    /// A task-typed flat list with the filter bar hidden. NewInstance returns the same type so that
    /// instances made by the base class keep this widget's fetch rules.
    /// </summary>
    public class TaskWidgetFlatListModel : FlatListViewModel<TaskListHeaderViewModel>
    {
        public TaskWidgetFlatListModel()
            : base(new FullObjectType(ObjectType.Task))
        {
            ShowFilterBar = false;
        }

        protected override FlatListViewModel<TaskListHeaderViewModel> NewInstance()
        {
            return new TaskWidgetFlatListModel();
        }

        /// <summary>
        /// Caps the request at DefaultPageSize with no total count and a fixed filter view. Each
        /// returned header becomes a view model with a trimmed title and subtitle, and Completed is
        /// false when the icon is missing.
        /// </summary>
        protected override IList<TaskListHeaderViewModel> GetItems(
            APICollectionParameters collectionParameters,
            APIResponseHeaders responseHeaders)
        {
            // Only fetch the first page and we don't need fetch the total count.
            collectionParameters.Top = DefaultPageSize;
            collectionParameters.CountTotal = false;
            collectionParameters.FilterViewId = "MYOPENTASKS";

            // Authenticates with the current user's ApiKey from UserSettings.
            IList<BL.ListHeader> items = API.GetRecordList<BL.ListHeader>(
                AlrivanServices.UserSettings.ApiKey,
                collectionParameters,
                responseHeaders,
                fetchDataRequestParameters);

            return items.Select(x =>
            {
                var model = new TaskListHeaderViewModel
                {
                    ObjectID = x.ID,
                    Title = x.TITLE?.STRING_VALUE?.Trim(),
                    AssignedToName = x.SUBTITLE?.STRING_VALUE?.Trim(),
                    DueDate = x.SIDE_DETAIL?.DATE_VALUE,
                    Completed = x.ICON?.ACTIVITY_COMPLETED ?? false
                };

                return model;
            })
            .ToList();
        }

    }
}
