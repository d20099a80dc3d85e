/*
 * Builds a scrolling settings page where the user picks which device calendars and which other
 * users' calendars to show. The layout is rebuilt from scratch by LoadElements, which adds a
 * device-account section (or a permission prompt) followed by a user section. Toggles write
 * straight into CalendarConfigurationViewModel, and Done saves it before closing the page. Active
 * users are fetched once, off the UI thread when the page first appears, and cached for the label
 * text and the user picker.
 */
using NorvoNo.BL;
using NorvoNo.Calendar;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Essentials;
using Permissions = Xamarin.Essentials.Permissions;

namespace NorvoNo {
    public class CalendarConfigurationPage : CancelableContentPage {
        /// <summary>
        /// Resolved on every access, so each call to GetAccounts goes through whatever provider the
        /// container holds at that moment.
        /// </summary>
        ICalendarProvider CalendarProvider => ServiceContainer.Resolve<ICalendarProvider> (true);

        public ViewModels.CalendarConfigurationViewModel ViewModel { get; private set; }
        bool IsIOS => Device.RuntimePlatform == Device.iOS;

        ContentView selectedUsersContainer;
        Label selectedUsersStringElement;
        Label selectUsersButtonElement;
        List<BL.UserLite> activeUsers;
        SelectorPage<ItemHolder<int>> page;
        StackLayout stackLayout;
        /// <summary>
        /// Guards the one-time setup in OnAppearing, because the page can appear again after a
        /// pushed dialog is dismissed.
        /// </summary>
        bool loaded;
        Dictionary<string, View> accountElements = new Dictionary<string, View>(); // key is account.Id
        Dictionary<string, List<View>> accountCalendarElements = new Dictionary<string, List<View>>(); // key is account.Id
        /// <summary>
        /// Holds the items ticked in the user picker while it is open; only the picker's OK handler
        /// copies them into the view model.
        /// </summary>
        HashSet<ItemHolder<int>> pendingSelectedItems = new HashSet<ItemHolder<int>>();

        public CalendarConfigurationPage ()
        {
            ViewModel = new CalendarConfigurationViewModel ();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            Content = new ScrollView () {
                Content = new StackLayout {
                    Padding = 0,
                    Margin = 0
                }.Assign (out stackLayout)
            };

            ToolbarItems.Add (FormThemes.DoneToolbarItem (new Command (OnDone)));
        }

        /// <summary>
        /// Saving happens before dismissal, so the view model state is written even though the page
        /// is going away.
        /// </summary>
        async void OnDone ()
        {
            SaveChanges ();
            await Navigation.DismissEditorPage ();
        }

        /// <summary>
        /// OnAppearing calls this on whichever view model is set, so one passed to the other
        /// overload is still loaded again on first appearance.
        /// </summary>
        public void LoadModel ()
        {
            ViewModel.Load ();
        }

        public void LoadModel (ViewModels.CalendarConfigurationViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected override async void OnAppearing ()
        {
            base.OnAppearing ();

            if (!loaded) {
                loaded = true;

                LoadModel ();
                LoadElements ();

                // The user fetch blocks on its result, so it runs on a worker thread; the rest of
                // this method resumes afterwards to swap the spinner for the label.
                await System.Threading.Tasks.Task.Run (() => {
                    LoadActiveUsers ();
                });
                UpdateSelectedUsersStringElement ();
                selectedUsersContainer.Content = selectedUsersStringElement;
            }
        }


        public void LoadElements ()
        {
            LoadDeviceCalendarElements ();
            LoadUserCalendarElements ();
        }

        public void SaveChanges ()
        {
            ViewModel.Save ();
        }

        /// <summary>
        /// Every child is removed, including the user section, so the whole page is rebuilt; by
        /// then activeUsers is usually cached and the label shows without a spinner.
        /// </summary>
        public void ReloadElements ()
        {
            stackLayout.Children.Clear ();
            LoadElements ();
        }

        void LoadDeviceCalendarElements ()
        {
            // The section appears when permission is missing, so that it can offer to enable it,
            // or when the provider returns at least one account; with permission and zero accounts
            // it is left out entirely.
            if (!ViewModel.HasCalendarPermission () || CalendarProvider.GetAccounts ().Any ()) {
                AddHeader (ResourceName.Calendar_Config_Header_DeviceCalendarAccounts, isBoldAndSmall: true);

                if (ViewModel.HasCalendarPermission ()) {
                    var accounts = CalendarProvider.GetAccounts ();

                    // Only account rows are reset here; calendar-row lists are overwritten per
                    // account by AddAccount.
                    accountElements = new Dictionary<string, View> ();
                    accounts.ForEach (x => AddAccount (x));

                } else {
                    AddEnablePermissionsElement ();
                }

                AddSeparator ();
            }
        }

        void AddAccount (DeviceCalendarAccount account)
        {
            // One flag drives both the switch's initial state and whether the account's calendar
            // rows are inserted under it.
            var hasVisibleCalendars = ViewModel.HasVisibleCalendars (account);

            var booleanView = BooleanEditRenderItemView.Create (account.Name, hasVisibleCalendars, (isChecked) => SetAccountChecked (account, isChecked), AutomationIds.Calendar_Config_DeviceCalendarAccountBoolean);
            booleanView.ContentGrid.Padding = new Thickness (10, 8);
            booleanView.TitleView.FontSize = 16;
            booleanView.TitleView.TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary;

            booleanView.ValueView.Color = PresentationTheme.CustomAppTheme.AccentColor;
            stackLayout.Children.Add (booleanView);
            accountElements [account.Id] = booleanView;

            if (hasVisibleCalendars) {
                InsertAllAccountCalendars (account);
            } else {
                // An empty list is stored so SetAccountChecked can always look the account up and
                // compare its count.
                accountCalendarElements [account.Id] = new List<View> ();
            }
        }

        void SetAccountChecked (DeviceCalendarAccount account, bool isChecked)
        {
            // Turning an account on or off sets every one of its calendars to the same visibility,
            // whatever their individual settings were.
            account.Calendars.ForEach (x => ViewModel.SetCalendarVisible (x.Id, isChecked));
            var accountCalendars = accountCalendarElements [account.Id];

            // Rows are only inserted when none are shown and only removed when some are, so
            // repeated toggles in the same direction do not duplicate or double-remove rows.
            if (isChecked && accountCalendars.Count == 0) {
                InsertAllAccountCalendars (account);
            } else if (!isChecked && accountCalendars.Count > 0) {
                accountCalendars.ForEach (x => stackLayout.Children.Remove (x));
                accountCalendarElements [account.Id] = new List<View> ();
            }
        }

        void InsertAllAccountCalendars (DeviceCalendarAccount account)
        {
            // The position just below the account's switch row, so its calendars appear directly
            // under their account rather than at the end of the page.
            int? index = stackLayout.Children.IndexOf (accountElements [account.Id]) + 1;

            if (index == -1) {
                index = null;
            }

            var calendarList = new List<View> ();
            accountCalendarElements [account.Id] = calendarList;
            // The list is registered before the rows are built, and each created row is recorded
            // so the account toggle can later remove exactly these views.
            account.Calendars.ForEach (x => calendarList.Add (InsertAccountCalendar (account, x, index)));
        }

        BooleanEditRenderItemView InsertAccountCalendar (DeviceCalendarAccount account, DeviceCalendar calendar, int? index)
        {
            // Each calendar switch only changes its own visibility; it does not update the account
            // switch above it.
            var booleanView = BooleanEditRenderItemView.Create (calendar.Name, ViewModel.IsCalendarVisible (calendar.Id), (isChecked) =>
            {
                ViewModel.SetCalendarVisible (calendar.Id, isChecked);
            }, AutomationIds.Calendar_Config_DeviceCalendarBoolean);
            booleanView.TitleView.FontSize = 16;

            // The larger left padding (16 against the account row's 10) indents calendars under
            // their account.
            booleanView.ContentGrid.Padding = new Thickness (16, 8, 10, 8);
            booleanView.TitleView.TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary;
            booleanView.ValueView.Color = PresentationTheme.CustomAppTheme.AccentColor;

            if (index == null) {
                stackLayout.Children.Add (booleanView);
            } else {
                stackLayout.Children.Insert ((int)index, booleanView);
            }

            return booleanView;
        }

        void LoadUserCalendarElements ()
        {
            AddHeader (ResourceName.Calendar_Config_Header_DeviceCalendarUsers);
            AddSelectedUsersStringElement ();
            AddSelectUsersButton ();
            AddSeparator ();
            AddClearAllButton ();
        }

        Label AddHeader (ResourceName title, bool isBoldAndSmall = false)
        {
            var header = new Label () {
                Text = title.ToLocalized (),
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontSize = isBoldAndSmall || IsIOS ? 14 : 16,
                Padding = new Thickness (10, 4),
                FontAttributes = isBoldAndSmall ? FontAttributes.Bold : FontAttributes.None
            };

            stackLayout.Children.Add (header);
            return header;
        }

        void AddSeparator ()
        {
            stackLayout.Children.Add (new BoxView {
                HeightRequest = FormThemes.SeparatorHeight,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
            });
        }

        void AddSelectedUsersStringElement ()
        {
            // The label is created but not added to the layout; it is shown only by placing it
            // inside selectedUsersContainer.
            selectedUsersStringElement = AddStringElement ("", false, AutomationIds.Calendar_Config_SelectedUsersString, false);
            stackLayout.Children.Add (new ContentView () {
                Content = new ActivityIndicator () {
                    IsRunning = true,
                    Color = PresentationTheme.CustomAppTheme.AccentColor
                }
            }
            .Assign (out selectedUsersContainer));

            // On a rebuild after users are cached, the label replaces the spinner at once; on
            // first load, OnAppearing does this swap after the fetch finishes.
            if (activeUsers != null) {
                selectedUsersContainer.Content = selectedUsersStringElement;
            }

            UpdateSelectedUsersStringElement ();
        }

        Label AddStringElement (string text, bool isSingleLine = true, string automationId = null, bool addToLayout = true)
        {
            var label = new Label () {
                Text = text,
                LineBreakMode = isSingleLine ? LineBreakMode.TailTruncation : LineBreakMode.WordWrap,
                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                AutomationId = automationId,
                FontSize = 16,
                Padding = new Thickness (10, 4)
            };

            if (addToLayout) {
                stackLayout.Children.Add (label);
            }

            return label;
        }

        /// <summary>
        /// A tappable Label stands in for a button; the wider 32 left padding on non-iOS platforms
        /// aligns it differently from headers.
        /// </summary>
        Label AddButton (string title, Action action, string automationId)
        {
            var button = new Label () {
                Text = title,
                AutomationId = automationId,
                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                FontSize = 16,
                Padding = IsIOS ? new Thickness (10, 8) : new Thickness (32, 8)
            }
            .Tap (new Command (action));

            stackLayout.Children.Add (button);
            return button;
        }

        void AddSelectUsersButton ()
        {
            // Created with empty text, then filled by UpdateSelectUsersButtonElement, so the
            // caption reflects the current selection.
            selectUsersButtonElement = AddButton ("", ShowUserPicker, AutomationIds.Calendar_Config_SelectUsersButton);
            UpdateSelectUsersButtonElement ();
        }

        void AddClearAllButton ()
        {
            AddButton (ResourceName.EmailTemplateEditPageClearAll.ToLocalized (), ClearAllSelections, AutomationIds.Calendar_Config_ClearAllButton);
        }

        void AddEnablePermissionsElement ()
        {
            var stack = new StackLayout () {
                Margin = 0,
                Padding = 0,
                Orientation = StackOrientation.Vertical
            };

            stack.Children.Add (
            new Label () {
                Text = ResourceName.Calendar_Config_EnableCalendarAccess.ToLocalized ().AppendDots (),
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                FontSize = 16
            }.MarginsForDetailView ());

            stack.Children.Add (
            new Label () {
                Text = ResourceName.Calendar_Config_Manage.ToLocalized (),
                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                FontSize = 16
            }.MarginsForDetailView ());

            // The whole two-line stack is the tap target, not just one label.
            var container = stack.Tap (new Command (OnRequestPermissions));
            stackLayout.Children.Add (container);
        }

        async void OnRequestPermissions ()
        {
            var status = await new Permissions.CalendarRead ().RequestAsync ();

            // On Granted the page is rebuilt so the account list replaces the permission prompt.
            if (status == PermissionStatus.Granted) {
                ReloadElements ();
                AlrivanServices.UserAnalytics.PostAction (UserAction.GrantCalendarAccess);
            } else if (status == PermissionStatus.Denied) {
                // The settings-instructions dialog is shown only if an earlier denial already set
                // the flag; a first denial just records it. Statuses other than Granted or Denied
                // do nothing.
                if (ViewModel.DidDeclineCalendarPermission) {
                    var enableSettingsPage = new EnableSettingInstructionsPage () {
                        Header = ResourceName.Permissions_NeedAccessTo_Calendar_Header.ToLocalized (),
                        EnableInstructions = ResourceName.Calendar_Settings_EnableAccess.ToLocalized ()
                    };

                    enableSettingsPage.OkTapped += async () => {
                        await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync ();
                        ServiceContainer.Resolve<ISystemSettingsLauncher> (true)?.OpenSettings ();
                    };

                    enableSettingsPage.CancelTapped += async () => {
                        await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync ();
                    };

                    await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync (enableSettingsPage);
                }

                ViewModel.DidDeclineCalendarPermission = true;
            }
        }

        void ClearAllSelections ()
        {
            ViewModel.Clear ();
            ReloadElements ();
        }

        void DialogValueSelected (ItemHolder<int> item)
        {
            // Tapping toggles the item rather than setting it, and the pending set mirrors
            // IsSelected so OK can read the final choice.
            if (item != null) {
                item.IsSelected = !item.IsSelected;

                if (item.IsSelected) {
                    pendingSelectedItems.Add (item);
                } else {
                    pendingSelectedItems.Remove (item);
                }
                // Clearing the list's selection lets the same row be tapped again to toggle it
                // back.
                page.ListView.SelectedItem = null;
            }
        }

        async void ShowUserPicker ()
        {
            // Returns at once if users are cached; otherwise it retries the fetch here, and if
            // that fails again no picker is shown.
            LoadActiveUsers ();
            if (activeUsers != null) {
                // The pending set is reseeded from the view model each time, so picks from a
                // picker closed without OK are discarded.
                pendingSelectedItems.Clear ();
                var items = activeUsers.Select (x => {
                    // User ids are cast to int to match the view model's int selection list.
                    var selected = ViewModel.UserCalendarSelection.Contains ((int)x.USER_ID);
                    var item = new ItemHolder<int> () {
                        Item = (int)x.USER_ID,
                        Label = x.NAME,
                        IsSelected = selected
                    };

                    if (selected) {
                        pendingSelectedItems.Add (item);
                    }

                    return item;
                })
                .ToList ();

                page = new SelectorPage<ItemHolder<int>> (ResourceName.Calendar_Config_SelectUsers_Title.ToLocalized (), DialogValueSelected) {
                    CanSearch = true,
                    WrapContentHeight = false,
                    ItemTemplate = new DataTemplate (typeof (SelectorViewCell)),
                    ItemsSource = items,
                    ShowOkButton = true,
                    ValueConverter = new SelectorViewCellValueConverter ()
                };

                // Only this handler writes back to the view model; closing the picker any other
                // way leaves the selection unchanged.
                page.OkTapped += async () => {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync ();
                    OnUserSelectionConfirmed (pendingSelectedItems.Select (x => x.Item).ToList ());
                };

                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync (page);
            }
        }

        void OnUserSelectionConfirmed (IList<int> selectedUserIds)
        {
            // Analytics fire only when the count grows: going from 2 to 3 users posts the action,
            // while swapping one user for another at 3 does not.
            if (ViewModel.UserCalendarSelection.Count < selectedUserIds.Count) {
                AlrivanServices.UserAnalytics.PostAction (UserAction.AddCalendarUsers);
            }
            ViewModel.UserCalendarSelection = new List<int> (selectedUserIds);
            UpdateSelectedUsersStringElement (animate: true);
            UpdateSelectUsersButtonElement ();
        }

        void UpdateSelectedUsersStringElement (bool animate = false)
        {
            if (selectedUsersStringElement != null) {
                // Names are joined with three spaces, for example ids 5 and 9 giving "Ann   Bob".
                // An id with no matching active user, or a null activeUsers, yields null, which
                // string.Join writes as empty text.
                selectedUsersStringElement.Text = string.Join ("   ", ViewModel.UserCalendarSelection.Select (x => activeUsers?.FirstOrDefault (u => u.USER_ID == x)?.NAME));
                // Hidden when nothing is selected, so an empty label takes no space between the
                // header and the button.
                selectedUsersStringElement.IsVisible = !string.IsNullOrEmpty (selectedUsersStringElement.Text);
            }
        }

        void UpdateSelectUsersButtonElement ()
        {
            if (selectUsersButtonElement != null) {
                // The caption switches to the edit wording once at least one user is selected.
                selectUsersButtonElement.Text = (ViewModel.UserCalendarSelection.Count > 0 ? ResourceName.Calendar_Config_EditUsers : ResourceName.Calendar_Config_SelectUsers_Title)
                    .ToLocalized ()
                    .AppendDots ();
            }
        }

        void LoadActiveUsers ()
        {
            // Once a load succeeds, the cached list is reused for the page's lifetime; a failed
            // load leaves it null so a later call tries again.
            if (activeUsers != null)
                return;

            var result = AlrivanServices.DataRing.GetAll<UserLite> (true).GetAwaiter ().GetResult ();

            if (result.Success) {
                // Only active users are kept, so selected ids of inactive users get no name in the
                // label and no row in the picker.
                activeUsers = result.Data.ToActiveUsers ().ToList ();
            }
        }
    }
}
