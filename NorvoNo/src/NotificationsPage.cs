/*
 * Shows the user's push notifications in a pull-to-refresh list, lets them mark one or all as
 * read, and opens the object a notification points to. LoadNotifications builds the rows off the
 * UI thread by joining scheduled entries with stored notifications. The first appearance,
 * pull-to-refresh and each StorageUpdated event all replace the list's ItemsSource with its
 * result. One full-screen busy view is created once and added to or removed from the root grid
 * around long operations. Row-selection and storage-update handlers are attached in OnAppearing
 * and detached in OnDisappearing.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using NorvoNo.Screens;
using NorvoNo.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;

namespace NorvoNo
{
    public class NotificationsPage : ContentPage, IToolbarColorOptions
    {
        /// <summary>
        /// Created once and reused: it is shown by adding it to rootGrid and hidden by removing it.
        /// </summary>
        View fullScreenActivityIndicator;
        ToolbarItem markAllToolbarItem;
        Grid rootGrid;
        ListView listView;
        /// <summary>
        /// Set on the first OnAppearing so the load under the busy overlay runs once; later
        /// appearances rely on StorageUpdated to refresh the list.
        /// </summary>
        bool loaded;

        public Color ToolbarItemTintColor { get; set; }

        public NotificationsPage()
        {
            this.SetSafeAreas();
            ToolbarItemTintColor = Color.White;
            Title = ResourceName.NOTIFICATIONS.ToLocalized();
            ToolbarItems.Add(new ToolbarItem { IconImageSource = ImageSource.FromFile("mark_all.png"), Command = new Command(OnMarkAll) }.Assign(out markAllToolbarItem));
            this.AddOverflowToolbarItems(new ToolbarItem { Text = ResourceName.NOTIFICATION_SETTINGS.ToLocalized(), Command = new Command(OnSettings) });
            Content = new Grid
            {
                Padding = 0,
                Margin = 0,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Children =
                {
                    new ListView
                    {
                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                        IsPullToRefreshEnabled = true,
                        RefreshCommand = new Command(OnPullToRefresh),
                        ItemTemplate = new DataTemplate(typeof(NotificationViewCell)),
                        HasUnevenRows = true,
                    }.Assign(out listView)
                    .FillExpandH()
                    .FillExpandV()
                }
            }.Assign(out rootGrid);
            CreateFullScreenActivityIndicator();
        }

        async void OnPullToRefresh(object obj)
        {
            // The finally block stops the pull-to-refresh spinner even if LoadNotifications
            // throws.
            try
            {
                listView.ItemsSource = await LoadNotifications();
            }
            finally
            {
                listView.IsRefreshing = false;
            }
        }

        void CreateFullScreenActivityIndicator()
        {
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        void ShowOverlayBusyIndicator()
        {
            // Posted to the main thread because it changes the view tree.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (rootGrid == null) return;
                rootGrid.Children.Add(fullScreenActivityIndicator);
            });
        }

        void HideOverlayBusyIndicator()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (rootGrid == null) return;
                rootGrid.Children.Remove(fullScreenActivityIndicator);
            });
        }

        /// <summary>
        /// Asks for confirmation first; only the OK callback does any work, and the null cancel
        /// action does nothing.
        /// </summary>
        private void OnMarkAll()
        {
            AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.MARK_ALL.ToLocalized(),
                ResourceName.MARK_ALL_AS_READ_QUESTION.ToLocalized(),
                ResourceName.YES.ToLocalized(),
                ResourceName.Cancel.ToLocalized(),
                async () =>
                {
                    // The toolbar item stays disabled after this callback; OnMarkedAllAsRead turns
                    // it back on only while unread notifications remain.
                    markAllToolbarItem.IsEnabled = false;
                    ShowOverlayBusyIndicator();
                    // Marking all as read runs on a thread pool thread, so the UI stays responsive
                    // while the overlay is shown.
                    await Task.Run(() =>
                    {
                        PushNotificationCenter.MarkReadAll(false);
                    });

                    // Flags the rows already on screen as read instead of reloading; the ??
                    // fallback covers a list that has not been loaded yet.
                    foreach (var obj in listView.ItemsSource ?? Enumerable.Empty<object>())
                    {
                        if (obj is NotificationListHeaderViewModel not && not != null)
                        {
                            not.IsRead = true;
                        }
                    }
                    HideOverlayBusyIndicator();
                },
                null
                );
        }

        void OnSettings()
        {
            Navigation.PushAsync(new NotificationSettingsPage());
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed on each appearance and removed in OnDisappearing, so the handlers are not
            // stacked.
            listView.ItemSelected += ListView_ItemSelected;
            if (!loaded)
            {
                // Set before the await, so a second OnAppearing during the first load does not
                // start another one.
                loaded = true;
                ShowOverlayBusyIndicator();
                try
                {
                    listView.ItemsSource = await LoadNotifications();
                }
                finally
                {
                    HideOverlayBusyIndicator();
                }
            }
            PushNotificationCenter.StorageUpdated += OnNotificationStorageUpdated;
        }

        async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as NotificationListHeaderViewModel;
            if (item != null)
            {
                // Clearing the selection lets the same row be tapped again; the ItemSelected event
                // this raises carries a null item, which the check above ignores.
                listView.SelectedItem = null;
                if (!item.IsRead)
                {
                    // The row is flagged read locally before the storage call, so the UI updates
                    // at once; the result of ExecuteWithRetry is not checked.
                    item.IsRead = true;
                    await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
                    {
                        PushNotificationCenter.MarkRead(item.NotificationId, true);
                    });
                }
                // There are three targets: an Entity with an id keeps SubjectTypeText in its type,
                // any other type with an id uses the bare type, and with no id a list screen of
                // that type is opened.
                if (item.SubjectType != null)
                {
                    if (item.SubjectId != null
                        && item.SubjectType == ObjectType.Entity)
                        await Navigation.NavigateToDetails(new FullObjectType(item.SubjectType.Value, item.SubjectTypeText), (long)item.SubjectId);
                    else if (item.SubjectId != null)
                        await Navigation.NavigateToDetails(new FullObjectType(item.SubjectType.Value), (long)item.SubjectId);
                    else
                    {
                        var type = new FullObjectType(item.SubjectType.Value, item.SubjectTypeText);
                        var ListScreenData = new ListScreenViewModel<ListHeader>(type)
                        {
                            Title = type.ToPluralLabel(),
                            DefaultListModel = new FlatListViewModel<ListHeader>(type),
                        };
                        ListScreenData.SetFeatures(type.ToMainListScreenFeature());
                        await Navigation.PushAsync(new EntitiesPage(ListScreenData));
                    }
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            listView.ItemSelected -= ListView_ItemSelected;
            PushNotificationCenter.StorageUpdated -= OnNotificationStorageUpdated;
        }

        void OnNotificationStorageUpdated()
        {
            // The reload is posted to the main thread before it touches the list.
            Device.BeginInvokeOnMainThread(OnMarkedAllAsRead);
        }

        /// <summary>
        /// Runs on every StorageUpdated event, not only after mark-all. It reloads the list and
        /// enables the mark-all item only while unread notifications remain.
        /// </summary>
        async void OnMarkedAllAsRead()
        {
            listView.ItemsSource = await LoadNotifications();
            markAllToolbarItem.IsEnabled = PushNotificationCenter.HasUnreadNotifications;
        }

        INotificationStorage NotificationStorage => ServiceContainer.Resolve<INotificationStorage>(true); // Use local property instead of static field, in order to give possibility to the DI to inject dependencies when requested - just in case

        PushRegistrationService RegistrationService => ServiceContainer.Resolve<PushRegistrationService>(true); // Use local property instead of static field, in order to give possibility to the DI to inject dependencies when requested - just in case

        /// <summary>
        /// Refreshes the storage for the current push registration, then builds one row for each
        /// scheduled entry whose NOTIFICATION_ID matches a stored notification. Payload and
        /// presenter come from the scheduled entry; date, read state and subject come from the
        /// notification. Unmatched entries are dropped: scheduled ids 1, 2 and 3 with notifications
        /// 1 and 3 give two rows, newest DATE_CREATED_UTC first. With no scheduled entries the
        /// result is empty. If several notifications share an id, FirstOrDefault takes the first.
        /// </summary>
        public async Task<List<NotificationListHeaderViewModel>> LoadNotifications()
        {
            return await Task.Run(() =>
            {
                NotificationStorage.Refresh(RegistrationService.RegistrationId);
                var notifications = NotificationStorage.Notifications.GetAll();

                var scheduledViewModels = NotificationStorage.Scheduled.GetAll();
                var result = new List<NotificationListHeaderViewModel>();
                if (scheduledViewModels.Count == 0) return new List<NotificationListHeaderViewModel>();
                else
                    foreach (var scheduled in scheduledViewModels)
                    {
                        var notificationHeader = new NotificationListHeaderViewModel
                        {
                            ObjectID = scheduled.NOTIFICATION_ID,
                            Payload = scheduled.PAYLOAD,
                            PresenterId = scheduled.PRESENTER_ID
                        };
                        var foundNotification = notifications.FirstOrDefault(x => x.NOTIFICATION_ID == scheduled.NOTIFICATION_ID);
                        if (foundNotification != null)
                        {
                            notificationHeader.DateCreatedUtc = foundNotification.DATE_CREATED_UTC;
                            notificationHeader.IsRead = foundNotification.IS_READ;
                            notificationHeader.SubjectId = foundNotification.SUBJECT_ID;
                            notificationHeader.SubjectTypeText = foundNotification.SUBJECT_TYPE;
                            result.Add(notificationHeader);
                        }
                    }
                return result.OrderByDescending(x => x.DateCreatedUtc).ToList();
            });
        }
    }
}
