/*
 * Shows a month or week calendar above a horizontally swipeable strip of three day lists (the day
 * before, the selected day and the day after), and swaps them for a search-results list or a
 * recently-viewed list while a search is active. Selecting a date, pulling to refresh, the page
 * appearing and a time zone change all lead to ReloadViewModels on a background task, followed by
 * ReloadViews once the await resumes. The selected date is stored in the CalendarView, and setting
 * it through SelectedDate moves the three day models so they stay one day apart. A full-screen
 * busy overlay is added to the root grid on construction and on date taps, and a DelayedAction
 * removes it after reloads. Cleanup sets isCleaningUp, which stops later overlay changes and
 * search continuations.
 */
using CSharpForMarkup;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.UI;
using NorvoNo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorvoNo
{
	public class CalendarPage : SearchContentPage, ICleanable, ICalendarEventsDataSource
	{
		/// <summary>
		/// One token source is shared by every background reload on this page, so all those reloads
		/// see the same token.
		/// </summary>
		CancellationTokenSource cancellationTokenSource;
		CalendarViewModel calendarViewModel;
		/// <summary>
		/// The three day models back the swipeable strip; UpdateDates keeps them at SelectedDate
		/// minus one day, SelectedDate, and SelectedDate plus one day.
		/// </summary>
		CalendarEntryListViewModel dayBeforeModel;
		CalendarEntryListViewModel daySelectedModel;
		CalendarEntryListViewModel dayAfterModel;
		CalendarSearchListViewModel searchListModel;
		CalendarSearchListViewModel recentlyViewedViewModel;

		CalendarView calendarView;
		AlrivanListView dayBeforeListView;
		AlrivanListView daySelectedListView;
		AlrivanListView dayAfterListView;
		RefreshView refreshView;
		Grid rootView;

		/// <summary>
		/// Removal of the busy overlay goes through this delayed action instead of happening at
		/// once; see HideOverlayBusyIndicator.
		/// </summary>
		DelayedAction hideOverlayBusyIndicator;
		CalendarHorizontalScrollView calendarHorizontalScrollView;

		FullScreenActivityIndicatorView fullScreenActivityIndicator;

		AlrivanListView searchResultListView;
		AlrivanListView recentsListView;

		/// <summary>
		/// Set by Cleanup; once true, the overlay is no longer added or removed and ShowSearch
		/// stops after its await.
		/// </summary>
		bool isCleaningUp;
		/// <summary>
		/// Limits how often typing in the search bar triggers a search reload in UpdateSearchQuery.
		/// </summary>
		ActionThrottler actionThrottler;

		Image toggleArrowImage;
		Label monthLabel;
		/// <summary>
		/// Only used to choose separator visibility for the three day lists.
		/// </summary>
		FullObjectType fullObjectType;

		public CalendarPage()
		{
			this.fullObjectType = new FullObjectType(ObjectType.Event);

			this.SetSafeAreas();

			actionThrottler = new ActionThrottler();

			// Wraps HideOverlayBusyIndicatorDelayedAction with a delay of 800 for
			// ExecuteWithDelay.
			hideOverlayBusyIndicator = new DelayedAction(HideOverlayBusyIndicatorDelayedAction, 800, false);

            cancellationTokenSource = new CancellationTokenSource();
			calendarViewModel = new CalendarViewModel();
			// The neighbouring days always show placeholders, unlike the selected-day model.
			dayBeforeModel = new CalendarEntryListViewModel() { AlwaysShowPlaceholders = true };
			daySelectedModel = new CalendarEntryListViewModel();
			dayAfterModel = new CalendarEntryListViewModel() { AlwaysShowPlaceholders = true };

			// Both search models take the selected-day model's date as it stands here, which is
			// before SelectedDate is assigned at the end of the constructor.
			searchListModel = new CalendarSearchListViewModel(daySelectedModel.Date);
			recentlyViewedViewModel = new CalendarSearchListViewModel(daySelectedModel.Date);

			BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
			ToolbarItemTintColor = PresentationTheme.CustomAppTheme.ToolbarItemColor;
			

			// The outer grid becomes rootView; later the busy overlay and, outside iOS, the
			// floating add button are added to it. In the inner grid, row 0 holds the calendar and
			// row 1 holds the separator and refresh view. The two search lists span both rows and
			// start hidden, so making one visible covers the calendar.
			Content = new Grid
			{
				Children =
				{
					new Grid
					{
						Padding = 0,
						Margin = 0,
						ColumnSpacing = 0,
						RowSpacing = 0,
						RowDefinitions =
						{
							new RowDefinition(){Height = GridLength.Auto},
							new RowDefinition(){Height = GridLength.Star}
						},
						Children =
						{
							new CalendarView()
							{
								// EventsDatasource = this lets the calendar call back into
								// CountEventsForDate.
								BindingContext = calendarViewModel,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								VerticalOptions = LayoutOptions.Start,
								EventsDatasource = this,
								DateSelectedCommand = new Command(OnCalendarViewDateSelected),
								ModeChangedCommand = new Command(OnModeChanged),
								VisibleRangeDateChangedCommand = new Command(OnVisibleRangeDateChanged)
							}
							.Row(0, 1)
							.Bind(CalendarView.ModeProperty, nameof(CalendarViewModel.Mode))
							.Assign(out calendarView),

							new BoxView { VerticalOptions = LayoutOptions.Start, HeightRequest = FormThemes.SeparatorHeight, Color = PresentationTheme.CustomAppTheme.SeparatorLineColor }.Row(1, 1),

							new CalendarRefreshView { VerticalOptions = LayoutOptions.FillAndExpand,  HorizontalOptions = LayoutOptions.FillAndExpand, Command = new Command(OnPullToRefresh),
								Content = new CalendarHorizontalScrollView { VerticalOptions = LayoutOptions.FillAndExpand,  HorizontalOptions = LayoutOptions.FillAndExpand,
									ListDayBefore = new AlrivanListView()
									{
										ItemTemplate = new CalendarEntityDataTemplate(),
										BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
										VerticalOptions = LayoutOptions.FillAndExpand,
										HorizontalOptions = LayoutOptions.FillAndExpand,
										ListViewModel = dayBeforeModel,
										RowHeight = FormThemes.TitleCardHeight,
										SeparatorVisibility = fullObjectType.ToSeparatorVisibility()
									}
									.Assign(out dayBeforeListView),

									ListView = new AlrivanListView()
									{
										ItemTemplate = new CalendarEntityDataTemplate(),
										BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
										VerticalOptions = LayoutOptions.FillAndExpand,
										HorizontalOptions = LayoutOptions.FillAndExpand,
										ListViewModel = daySelectedModel,
										RowHeight = FormThemes.TitleCardHeight,
										SeparatorVisibility = fullObjectType.ToSeparatorVisibility()
									}
									.Assign(out daySelectedListView),

									ListDayAfter = new AlrivanListView()
									{
										ItemTemplate = new CalendarEntityDataTemplate(),
										BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
										VerticalOptions = LayoutOptions.FillAndExpand,
										HorizontalOptions = LayoutOptions.FillAndExpand,
										ListViewModel = dayAfterModel,
										RowHeight = FormThemes.TitleCardHeight,
										SeparatorVisibility = fullObjectType.ToSeparatorVisibility()
									}
									.Assign(out dayAfterListView),
									DateChangedCommand = new Command(OnDateChanged),
									ReloadDataCommand = new Command(ReloadViewModels),
									ReloadUICommand = new Command(ReloadViews)
								}
								.Assign(out calendarHorizontalScrollView)
							}
							.Row(1, 1)
							.Assign(out refreshView),


							new AlrivanListView()
							{
								IsVisible = false,
								RefreshCommand = new Command(OnPullToRefreshSearch),
								
								ItemTemplate = new CalendarEntityDataTemplate(),
								BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
								ListViewModel = searchListModel,
								RowHeight = FormThemes.TitleCardHeight,
								SeparatorVisibility = SeparatorVisibility.None
							}.FillExpandH().FillExpandV().Row(0,2).Assign(out searchResultListView),

							new AlrivanListView()
							{
								IsVisible = false,
								RefreshCommand = new Command(OnPullToRefreshRecents),

								ItemTemplate = new CalendarEntityDataTemplate(),
								BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
								ListViewModel = recentlyViewedViewModel,
								RowHeight = FormThemes.TitleCardHeight,
								SeparatorVisibility = SeparatorVisibility.None
							}.FillExpandH().FillExpandV().Row(0, 2).Assign(out recentsListView)
						}
					}
				}
			}
			.Assign(out rootView);

			// The overlay is built once and reused. It is shown right away, so the page stays
			// covered until the first reload triggered by OnAppearing calls
			// HideOverlayBusyIndicator.
			CreateFullScreenActivityIndicator();
			ShowOverlayBusyIndicator();

			// Only these three lists navigate on tap; the day-before and day-after lists get no
			// handler. Cleanup removes these same three subscriptions.
			recentsListView.ListItemSelected += CalendarListView_ListItemSelected;
			daySelectedListView.ListItemSelected += CalendarListView_ListItemSelected;
			searchResultListView.ListItemSelected += CalendarListView_ListItemSelected;

            // This must run after rootView is assigned, because outside iOS it adds a floating
            // action button to rootView.
            RenderToolbarOptions();

			// The title is the month label followed by an arrow; tapping either runs OnToggle.
			var titleView = new ContentView 
			{
				HorizontalOptions = LayoutOptions.Start,
				Content = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Start,
					Orientation = StackOrientation.Horizontal,
					Children =
					{
						FormThemes.CreateTitleLabel(TitleDate)
							.Assign(out monthLabel),
						new Image {Source = TintedImageSource.FromFile("ic_expand_collapse_arrow.png", PresentationTheme.CustomAppTheme.ToolbarItemColor) }
							.Assign(out toggleArrowImage),
					}
				}
			}.Tap(new Command(OnToggle));

			NavigationPage.SetTitleView(this, titleView);
			monthLabel.TextColor = PresentationTheme.CustomAppTheme.ToolbarItemColor;

            // Assigned last, so the calendar and, through UpdateDates, all three day models start
            // on today's date.
            SelectedDate = DateTime.Now.Date;
        }

		/// <summary>
		/// Passes true as the first argument in week mode, so the title format follows the current
		/// mode.
		/// </summary>
		string TitleDate => CalendarViewModel.GetCalendarTitle(Mode == CalendarMode.Week, false, false);

		/// <summary>
		/// Switching to week rotates the arrow from 180 to 0 degrees, and switching to month
		/// rotates it from 0 to 180, over 250 ms. The Mode setter also starts OnModeChanged.
		/// </summary>
		void OnToggle()
		{
			if (Mode == CalendarMode.Month)
			{
				Mode = CalendarMode.Week;
				var animation = new Animation();
				animation.Add(0, 1, new Animation((i) => toggleArrowImage.Rotation = i, 180, 0));
				animation.Commit(toggleArrowImage, "CalendarPage", length: 250);
			}
			else
			{
				Mode = CalendarMode.Month;
				var animation = new Animation();
				animation.Add(0, 1, new Animation((i) => toggleArrowImage.Rotation = i, 0, 180));
				animation.Commit(toggleArrowImage, "CalendarPage", length: 250);
			}
		}

		/// <summary>
		/// The add-new action only appears when the user may create tasks or events. On iOS it is a
		/// toolbar item that runs OnAddNew; elsewhere it is a floating button holding the items
		/// from CreateAddNewToolbarItems. The today and settings items are always added.
		/// </summary>
		void RenderToolbarOptions()
		{
            if (PermissionsManager.CanCreateTasks || PermissionsManager.CanCreateEvents)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    ToolbarItems.Add(FormThemes.AddNewToolbarItem(ResourceName.classic_MainMenuAddNewButton.ToLocalized(), new Command(OnAddNew), automationId: AutomationIds.MainAddNewButton));
                }
                else
                {
                    rootView.Children.Add(
                        new FloatingActionButtonView
                        {
                            AutomationId = AutomationIds.MainAddNewButton,
                            IconImageSource = SvgImageSource.FromSvgFile("add_black_24dp.svg", renderSize: new Size(24, 24), tint: PresentationTheme.CustomAppTheme.ToolbarItemColor),
                            ToolbarItems = CreateAddNewToolbarItems()
                        });
                }
            }

            //ADD Today only
            ToolbarItems.Add(new ToolbarItem
            {
                IconImageSource = CalendarTodayImageSource.WithDay(DateTime.Today.Day),
                Command = new Command(ScrollToToday)
            });

            //ADD Settings into overflow
            this.AddOverflowToolbarItems
            (
				new ToolbarItem
				{
					Text = ResourceName.classic_SettingsMenu_Title.ToLocalized(),
					Command = new Command(async () => await this.Navigation.NavigateToEditorPage(new CalendarConfigurationPage()))
				}
			);
        }

		/// <summary>
		/// Wired only to the iOS toolbar item. A single option runs at once, while two options open
		/// an action picker on iOS.
		/// </summary>
		void OnAddNew()
		{
			var createNewItems = CreateAddNewToolbarItems();
			// The array is empty when neither create permission is granted, and then nothing
			// happens.
			if (createNewItems != null && createNewItems.Any())
			{
				if (createNewItems.Length == 1)
				{
					createNewItems[0].Command?.Execute(null);
					return;
				}

				if (Device.RuntimePlatform == Device.iOS)
				{
					AlrivanServices.DialogPresenter.ShowActionPicker(null, createNewItems.ToArray());
				}
			}
		}

		/// <summary>
		/// The event entry is added before the task entry, so with both permissions the picker
		/// lists the event first.
		/// </summary>
		ToolbarItem[] CreateAddNewToolbarItems()
		{
			var list = new List<ToolbarItem>();
			if (PermissionsManager.CanCreateEvents)
			{
				var item = new FullObjectType(ObjectType.Event);
				list.Add(new ToolbarItem
				{
					IconImageSource = item.ToIconImageSource(PresentationTheme.CustomAppTheme.ToolbarItemColor),
					Text = string.Format(ResourceName.Navigation_AddNew.ToLocalized(), item.ToSingularLabel()),
					Command = new Command(AddNewEvent)
				});
			}

			if (PermissionsManager.CanCreateTasks)
			{
				var item = new FullObjectType(ObjectType.Task);
				list.Add(new ToolbarItem
				{
					IconImageSource = item.ToIconImageSource(PresentationTheme.CustomAppTheme.ToolbarItemColor),
					Text = string.Format(ResourceName.Navigation_AddNew.ToLocalized(), item.ToSingularLabel()),
					Command = new Command(AddNewTask)
				});
			}

			return list.ToArray();
		}

		/// <summary>
		/// Re-measures the calendar and updates the title, then recomputes the visible range off
		/// the UI thread. ReloadData sits in finally so the calendar redraws even if the reload
		/// throws.
		/// </summary>
		async void OnModeChanged()
		{
			ResizeChildren();
			UpdateTitle();

			try
			{
				await Task.Run(ReloadCalendarViewModel);
			}
			finally
			{
				calendarView.ReloadData();
			}
		}

		/// <summary>
		/// Copies the newly visible date into the view model before reloading, so the title and the
		/// loaded range match what the user scrolled to.
		/// </summary>
		async void OnVisibleRangeDateChanged()
		{
			CalendarViewModel.CurrentDate = calendarView.VisibleRangeDate;
			UpdateTitle();

			try
			{
				await Task.Run(ReloadCalendarViewModel);
			}
			finally
			{
				calendarView.ReloadData();
			}
		}

		void UpdateTitle()
		{
			monthLabel.Text = TitleDate;
		}

		/// <summary>
		/// Clearing SelectedItem lets the same row be tapped again; a null selection is then
		/// ignored by the type test below.
		/// </summary>
		async void CalendarListView_ListItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
            RequestPreserveSearchQuery();

			if (sender is Xamarin.Forms.ListView lv)
				lv.SelectedItem = null;

			if (e.SelectedItem is CalendarEntryViewModel item)
			{
				switch (item.Kind)
				{
					// Device events open by DeviceEventId, and all other events open by ObjectID.
					case CalendarEntryKind.Event:
						if (item.IsDeviceEvent)
						{
							await Navigation.NavigateToDeviceEventDetail(item.DeviceEventId);
						}
						else
						{
							await Navigation.NavigateToDetails(new FullObjectType(ObjectType.Event), item.ObjectID);
						}
						break;
					case CalendarEntryKind.Task:
						await Navigation.NavigateToDetails(new FullObjectType(ObjectType.Task), item.ObjectID);
						break;
					// Milestones open the Milestones tab of the project held in SecondObjectID;
					// without that ID the tap does nothing.
					case CalendarEntryKind.Milestone:
						if (item.SecondObjectID.HasValue)
						{
							await Navigation.NavigateToDetails(new FullObjectType(ObjectType.Project), item.SecondObjectID.Value, DetailTabType.Milestones);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Reloads recents off the UI thread; finally clears the refreshing flag on all three
		/// refreshable views, not only the one that was pulled.
		/// </summary>
		async void OnPullToRefreshRecents()
        {
			try
			{
				await Task.Run(() =>
				{
					recentlyViewedViewModel.Reload(cancellationTokenSource.Token);
				});
			}
			finally
			{
				refreshView.IsRefreshing = false;
				recentsListView.IsRefreshing = false;
				searchResultListView.IsRefreshing = false;
			}
		}
		/// <summary>
		/// Same as OnPullToRefreshRecents but for the search results, resetting the same three
		/// flags.
		/// </summary>
		async void OnPullToRefreshSearch()
        {
            try
			{
				await Task.Run(() =>
				{
					searchListModel.Reload(cancellationTokenSource.Token);
				});
			}
			finally
			{
				refreshView.IsRefreshing = false;
				recentsListView.IsRefreshing = false;
				searchResultListView.IsRefreshing = false;
			}
		}

		/// <summary>
		/// Moves the calendar, the visible range and the strip to the tapped date, covers the page,
		/// then reloads. FullReload hides the overlay in its finally block.
		/// </summary>
		async void OnCalendarViewDateSelected(object obj)
		{
			if (obj is DateTime date)
			{
				SelectedDate = date;
				VisibleRangeDate = date;
				calendarHorizontalScrollView.SetModelDates(date);
				ShowOverlayBusyIndicator();
				await FullReload();
			}
		}

		/// <summary>
		/// Removal is posted to the main thread because ReloadViewModels calls
		/// HideOverlayBusyIndicator from a background task.
		/// </summary>
		void HideOverlayBusyIndicatorDelayedAction()
		{
			if (!isCleaningUp)
				Device.BeginInvokeOnMainThread(() => rootView?.Children.Remove(fullScreenActivityIndicator));
		}
		/// <summary>
		/// The value is kept by the calendar view. Setting it only moves the day models' dates
		/// through UpdateDates and does not reload any data.
		/// </summary>
		public DateTime SelectedDate
		{
			get => calendarView.SelectedDate;
			set
			{
				calendarView.SelectedDate = value;
				UpdateDates();
			}
		}

		/// <summary>
		/// Updates the view model's CurrentDate before the calendar, the same order used in
		/// OnVisibleRangeDateChanged.
		/// </summary>
		public DateTime VisibleRangeDate
		{
			get => calendarView.VisibleRangeDate;
			set
			{
				CalendarViewModel.CurrentDate = value;
				calendarView.VisibleRangeDate = value;
			}
		}

		public CalendarViewModel CalendarViewModel => calendarViewModel;

		public CalendarEntryListViewModel DaySelectedViewModel => daySelectedModel;

		/// <summary>
		/// Writes calendarView.SelectedDate directly, bypassing the SelectedDate setter, so
		/// UpdateDates does not run here. The scroll view also receives ReloadViewModels and
		/// ReloadViews as commands.
		/// </summary>
		void OnDateChanged(object obj)
		{
			if (obj is DateTime date)
			{
				calendarView.SelectedDate = date;
			}
		}
		/// <summary>
		/// The flag is set first, so overlay callbacks and ShowSearch continuations that come after
		/// this point do nothing.
		/// </summary>
		public void Cleanup()
		{
			isCleaningUp = true;
			daySelectedListView.ListItemSelected -= CalendarListView_ListItemSelected;
			recentsListView.ListItemSelected -= CalendarListView_ListItemSelected;
			searchResultListView.ListItemSelected -= CalendarListView_ListItemSelected;
			daySelectedListView.Cleanup();
			recentsListView.Cleanup();
			searchResultListView.Cleanup();
		}

		void CreateFullScreenActivityIndicator()
		{
			fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
		}

		void ShowOverlayBusyIndicator()
		{
			if (!isCleaningUp)
				Device.BeginInvokeOnMainThread(() => rootView?.Children.Add(fullScreenActivityIndicator));
		}

		/// <summary>
		/// The null-conditional call allows this to run at any point after construction.
		/// </summary>
		void HideOverlayBusyIndicator() => hideOverlayBusyIndicator?.ExecuteWithDelay();

		/// <summary>
		/// AddDays handles month and year boundaries, so when SelectedDate is the first of a month,
		/// the day-before model gets the last day of the previous month.
		/// </summary>
		void UpdateDates()
		{
			dayBeforeModel.Date = SelectedDate.AddDays(-1);
			daySelectedModel.Date = SelectedDate;
			dayAfterModel.Date = SelectedDate.AddDays(1);
		}

		/// <summary>
		/// The setter starts OnModeChanged itself without awaiting it, so the range reload
		/// continues after the setter returns.
		/// </summary>
		public CalendarMode Mode
		{
			get => calendarView.Mode;
			set
			{
				calendarView.Mode = value;
				OnModeChanged();
			}
		}

		/// <summary>
		/// True only in week mode.
		/// </summary>
		public bool SingleWeekMode => Mode == CalendarMode.Week;

		/// <summary>
		/// Setting 0 and then -1 (the unset request) makes the layout measure the calendar again at
		/// its natural height, which changes between week and month mode.
		/// </summary>
		void ResizeChildren()
		{
			calendarView.HeightRequest = 0;
			calendarView.HeightRequest = -1;
		}

		async void OnPullToRefresh()
		{
			await FullReload();
		}

		/// <summary>
		/// The view models reload on a background task. Redrawing, hiding the overlay and clearing
		/// the pull-to-refresh flag sit in finally, so the UI is restored even when the reload
		/// fails.
		/// </summary>
		public async Task FullReload()
		{
			try
			{
				await Task.Run(() =>
				{
					ReloadViewModels();
				}, cancellationTokenSource.Token);
			}
			finally
			{
				ReloadViews();
				HideOverlayBusyIndicator();
				refreshView.IsRefreshing = false;
			}
		}

		/// <summary>
		/// Subscribes to time zone changes for as long as the page is shown (OnDisappearing
		/// unsubscribes). It then reloads like FullReload, and also re-measures the calendar.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();

			CoreReceiver<TimeZoneChangedReceiver, object>.RegisterAction(OnTimeZoneChanged);

			try
			{
				await Task.Run(() =>
				{
					ReloadViewModels();
				}, cancellationTokenSource.Token);
			}
			finally
			{
				ReloadViews();
				ResizeChildren();
				HideOverlayBusyIndicator();
				refreshView.IsRefreshing = false;
			}

		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			CoreReceiver<TimeZoneChangedReceiver, object>.Remove(OnTimeZoneChanged);
		}

		async void OnTimeZoneChanged()
		{
			await FullReload();
		}

		/// <summary>
		/// If the calendar has no visible range yet, this returns early: the day lists are not
		/// reloaded and the overlay is not hidden here, although callers still hide it in their
		/// finally blocks. The calendar model reloads with CancellationToken.None, while the day
		/// models use the shared token.
		/// </summary>
		void ReloadViewModels()
		{
			if (!ReloadCalendarViewModel())
				return;

			calendarViewModel.Reload(CancellationToken.None);
			dayBeforeModel.Reload(cancellationTokenSource.Token);
			daySelectedModel.Reload(cancellationTokenSource.Token);
			dayAfterModel.Reload(cancellationTokenSource.Token);

			HideOverlayBusyIndicator();
        }

		/// <summary>
		/// The end is the start plus the length in days; for example, a start on a Monday with a
		/// length of 7 gives an end on the following Monday. Returns false when either value is
		/// missing, and true after reloading the calendar model.
		/// </summary>
		bool ReloadCalendarViewModel()
		{
			var startDate = calendarView.VisibleRangeStartDate;
			var length = calendarView.VisibleRangeLength;

			if (!startDate.HasValue || !length.HasValue)
				return false;

			var endDate = startDate.Value.AddDays(length.Value);

			calendarViewModel.StartDate = startDate.Value;
			calendarViewModel.EndDate = endDate;

			calendarViewModel.Reload(CancellationToken.None);
			return true;
		}

		/// <summary>
		/// Callers run this after awaiting the background reload, so the views redraw from the
		/// loaded models.
		/// </summary>
		void ReloadViews()
		{
			calendarView.ReloadData();
			dayBeforeListView.ReloadData();
			daySelectedListView.ReloadData();
			dayAfterListView.ReloadData();
		}

		/// <summary>
		/// The count comes from the calendar view model for the given date, with 2 passed as the
		/// second argument.
		/// </summary>
		public int CountEventsForDate(DateTime date)
		{
			return calendarViewModel.CountItemsForDate(date, 2);
		}

		/// <summary>
		/// Selects now (the true flag goes to SetSelectedDate), moves the strip to today's date,
		/// then reloads everything.
		/// </summary>
		public async void ScrollToToday()
        {
			calendarView.SetSelectedDate(DateTime.Now, true);
			calendarHorizontalScrollView.SetModelDates(DateTime.Now.Date);
			await FullReload();
		}

		/// <summary>
		/// Hides the calendar, then chooses the recents list when recents mode is on or the query
		/// is empty, and the search results otherwise. The isCleaningUp checks stop the visibility
		/// changes if Cleanup ran during the await.
		/// </summary>
		public async Task ShowSearch()
		{
			refreshView.IsVisible = false;
			calendarView.IsVisible = false;

			if (daySelectedModel.UseRecentlyViewedListModel || String.IsNullOrEmpty(searchListModel.SearchQuery))
            {
				await Task.Run(() =>
				{
					recentlyViewedViewModel.Reload(cancellationTokenSource.Token);
				});

				if (isCleaningUp)
					return;

				recentsListView.IsVisible = true;
				searchResultListView.IsVisible = false;
			}
			else
            {
				await Task.Run(() =>
				{
					searchListModel.Reload(cancellationTokenSource.Token);
				});

				if (isCleaningUp)
					return;

				recentsListView.IsVisible = false;
				searchResultListView.IsVisible = true;
			}
		}

		/// <summary>
		/// An empty query shows recents at once without reloading them. A non-empty query shows the
		/// results list with its current data right away, while setting the query and reloading go
		/// through the throttler, so fast typing causes fewer reloads.
		/// </summary>
		public void UpdateSearchQuery(string query)
		{
			if (String.IsNullOrEmpty(query))
			{
				daySelectedModel.UseRecentlyViewedListModel = true;
				recentsListView.IsVisible = true;
				searchResultListView.IsVisible = false;
				recentsListView.ReloadData();
			}
			else
            {
				daySelectedModel.UseRecentlyViewedListModel = false;
				recentsListView.IsVisible = false;
                searchResultListView.IsVisible = true;
				searchResultListView.ReloadData();

				actionThrottler.Throttle(() =>
				{
					searchListModel.SearchQuery = query;
					searchListModel.Reload(cancellationTokenSource.Token);
				}, ActionThrottler.DefaultThrottleInterval);
            }
        }

		/// <summary>
		/// Both the recents list and the search results list are hidden here.
		/// </summary>
		public void HideSearch()
		{
			// Clearing the query makes the next ShowSearch pick the recents list; the calendar and
			// the day strip become visible again.
			daySelectedModel.UseRecentlyViewedListModel = false;
			searchListModel.SearchQuery = null;

			recentsListView.IsVisible = false;
			searchResultListView.IsVisible = false;
			refreshView.IsVisible = true;
			calendarView.IsVisible = true;
		}

		/// <summary>
		/// Preserves the search query, then opens the task editor with fields preloaded from
		/// SelectedDate.
		/// </summary>
		public async void AddNewTask()
		{
            RequestPreserveSearchQuery();
            await this.Navigation.NavigateToEdit(new NavigateToEditOptions() 
			{ 
				NavigateToObject = new RelatedObject(new FullObjectType(ObjectType.Task), 0),
				NavigateToDetailsWhenDone = true,
				PreloadedFields = CalendarViewModel.GetAddNewTaskForDatePreloadedFields(SelectedDate)
			});
		}

		/// <summary>
		/// Same as AddNewTask for events; the preloaded fields come from SelectedDate with false as
		/// the second argument.
		/// </summary>
		public async void AddNewEvent()
		{
            RequestPreserveSearchQuery();
            await this.Navigation.NavigateToEdit(new NavigateToEditOptions() 
			{ 
				NavigateToObject = new RelatedObject(new FullObjectType(ObjectType.Event), 0),
				NavigateToDetailsWhenDone = true,
				PreloadedFields = CalendarViewModel.GetAddNewEventForDatePreloadedFields(SelectedDate, false)
			});
		}

		/// <summary>
		/// Beginning a search shows the search lists; OnSearchBarTextChanged and OnSearchResume
		/// both go through UpdateSearchQuery, and ending a search restores the calendar through
		/// HideSearch.
		/// </summary>
		public override async void OnSearchBegan()
		{
			base.OnSearchBegan();

			await ShowSearch();
		}

		public override void OnSearchBarTextChanged(string text)
		{
			base.OnSearchBarTextChanged(text);

			UpdateSearchQuery(text);
		}

		public override void OnSearchEnded()
		{
			base.OnSearchEnded();

			HideSearch();
		}

		/// <summary>
		/// A preserved query is applied as if it had just been typed: empty shows recents, and
		/// non-empty runs a throttled search.
		/// </summary>
		public override void OnSearchResume(string preservedQuery)
		{
			base.OnSearchResume(preservedQuery);

			UpdateSearchQuery(preservedQuery);
		}
	}
}
