/*
 * Shows the records of one object type as a list page driven by a ListScreenViewModel. The main,
 * search-result, recently-viewed and optional compact lists all sit in one grid cell, and their
 * IsVisible flags decide which one shows, with a filter bar above them. Data loads run inside
 * Task.Run and screen updates follow after the await, wrapped in a full-screen busy overlay. A
 * messaging subscription drives bulk selection, and each bulk action opens an editor or calls the
 * API, then clears the selections and may broadcast a reload. Cleanup undoes the constructor's
 * subscriptions and sets a flag that later callbacks check before touching the screen.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.Screens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Essentials;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    /// <summary>
    /// Implements ICleanable through Cleanup and IReloadable through NeedsReload, ShouldReload and
    /// Reload; the search hooks overridden near the end come from SearchContentPage.
    /// </summary>
    public class EntitiesPage : SearchContentPage, ICleanable, IReloadable
    {
        /// <summary>
        /// Created once in the constructor; its token is passed to every list-model reload and
        /// every Task.Run in this page, so one source governs all background loads for the page's
        /// lifetime.
        /// </summary>
        CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Holds everything the page reads about its records: the object type, the main, search and
        /// recents list models, filters, sort settings, the current screen mode and the bulk-action
        /// flags and labels.
        /// </summary>
        ListScreenViewModel<ListHeader> listScreenViewModel;

        /// <summary>
        /// Outer grid; the busy overlay and, off iOS, the floating add button are added to it as
        /// extra children so they draw over the lists.
        /// </summary>
        Grid rootView;
        Label selectedFilterLabel;
        /// <summary>
        /// Hidden while searching; HideSearch shows it again only when the Filter feature flag is
        /// set.
        /// </summary>
        Grid filterBar;
        /// <summary>
        /// Tag icon in the filter bar; it starts hidden and UpdateFilterBar sets its visibility
        /// from CanFilterByTags.
        /// </summary>
        View tagFilterOption;
        AlrivanListView listView;
        /// <summary>
        /// Created only when CanSetScreenMode is true and null otherwise, which is why every use
        /// outside the mode-specific paths checks it for null.
        /// </summary>
        ListView compactListView;
        AlrivanListView searchResultListView;
        AlrivanListView recentsListView;

        /// <summary>
        /// A single indicator instance, created in the constructor, that ShowOverlayBusyIndicator
        /// and HideOverlayBusyIndicator add to and remove from rootView.
        /// </summary>
        View fullScreenActivityIndicator;
        /// <summary>
        /// Used only by UpdateSearchQuery to hand off the search-model reload.
        /// </summary>
        ActionThrottler actionThrottler;
        /// <summary>
        /// Shares the list cell and is shown only by UpdateEmptyViewVisibility.
        /// </summary>
        Label emptyView;

        /// <summary>
        /// Assigned only when RenderAddNewOption runs on a platform other than iOS;
        /// InvokeActionModeChanged null-checks it.
        /// </summary>
        FloatingActionButtonView floatingActionButton;

        /// <summary>
        /// Set by Cleanup and never cleared, so once set, later busy-indicator calls, reloads,
        /// search continuations, taps and socket messages return early.
        /// </summary>
        bool isCleaningUp;

        /// <summary>
        /// Builds the whole view tree up front, shows the busy overlay until OnAppearing finishes
        /// its first load, wires item and scroll events, and subscribes to the selection message
        /// and, for tickets, the web socket.
        /// </summary>
        public EntitiesPage(ListScreenViewModel<ListHeader> listScreenViewModel)
        {
            this.SetSafeAreas();

            this.listScreenViewModel = listScreenViewModel;

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            actionThrottler = new ActionThrottler();
            cancellationTokenSource = new CancellationTokenSource();

            // The page title is the plural label of the object type, from ToPluralLabel.
            Title = listScreenViewModel.FullObjectType.ToPluralLabel();

            ToolbarItemTintColor = PresentationTheme.CustomAppTheme.ToolbarItemColor;

            // Inside the inner grid, the main list, search list, recents list and empty label are
            // all placed at row 0, column 0, so they overlap. The search and recents lists are
            // bound to SearchListModel and RecentlyViewedListModel here, while the main list gets
            // its ListViewModel only later, in UpdateListViewOrCompactView.
            Content = new Grid
            {
                Children =
                {
                    new StackLayout
                    {
                        // Zero spacing keeps the list grid directly under the filter bar.
                        Spacing = 0,
                        Children =
                        {
                            CreateFilterBarView()
                                .Assign(out filterBar),
                            new Grid
                            {
                                Children =
                                {
                                    new AlrivanListView
                                    {
                                        // Only the main list is visible at start, and only in List
                                        // mode; the search and recents lists start hidden, and
                                        // each list has its own refresh command.
                                        IsPullToRefreshEnabled = true,
                                        RefreshCommand = new Command(OnPullToRefresh),
                                        IsVisible = ListScreenMode == ListScreenMode.List,
                                        ItemTemplate = new EntityListItemDataTemplate(listScreenViewModel.FullObjectType),
                                        RowHeight = FormThemes.TitleCardHeightTall,
                                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                        SeparatorVisibility = listScreenViewModel.FullObjectType.ToSeparatorVisibility(),
                                        SeparatorColor = PresentationTheme.CustomAppTheme.ListItemSeparatorLineColor,
                                        AutomationId = AutomationIds.Entities_ListView
                                    }
                                    .Assign(out listView)
                                    .RowCol(0,0,1,1),
                                    new AlrivanListView
                                    {
                                        IsVisible = false,
                                        IsPullToRefreshEnabled = true,
                                        RefreshCommand = new Command(OnPullToRefreshSearchResults),
                                        ItemTemplate = new EntityListItemDataTemplate(listScreenViewModel.FullObjectType),
                                        RowHeight = FormThemes.TitleCardHeightTall,
                                        ListViewModel = listScreenViewModel.SearchListModel,
                                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                        SeparatorVisibility = listScreenViewModel.FullObjectType.ToSeparatorVisibility(),
                                        SeparatorColor = PresentationTheme.CustomAppTheme.ListItemSeparatorLineColor,
                                        AutomationId = AutomationIds.Entities_ListView
                                    }
                                    .Assign(out searchResultListView)
                                    .RowCol(0,0,1,1),
                                    new AlrivanListView
                                    {
                                        IsVisible = false,
                                        IsPullToRefreshEnabled = true,
                                        RefreshCommand = new Command(OnPullToRefreshRecents),
                                        ItemTemplate = new EntityListItemDataTemplate(listScreenViewModel.FullObjectType),
                                        RowHeight = FormThemes.TitleCardHeightTall,
                                        ListViewModel = listScreenViewModel.RecentlyViewedListModel,
                                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                                        SeparatorVisibility = listScreenViewModel.FullObjectType.ToSeparatorVisibility(),
                                        SeparatorColor = PresentationTheme.CustomAppTheme.ListItemSeparatorLineColor,
                                        AutomationId = AutomationIds.Entities_ListView
                                    }
                                    .Assign(out recentsListView)
                                    .RowCol(0,0,1,1),
                                    FormThemes.CreateNoRecordsLabel()
                                        .RowCol(0, 0, 1, 1)
                                        .Assign(out emptyView)
                                }
                            }
                            .FillExpand()
                            .Assign(out Grid contentGrid)
                        }
                    }
                }
            }
            .Assign(out rootView);

            // The indicator must exist before it is shown; the show call only posts the add to the
            // main thread, and OnAppearing's finally removes it.
            CreateFullScreenActivityIndicator();
            ShowOverlayBusyIndicator();

            // Every list shares one selection handler, which either toggles bulk selection or
            // navigates.
            listView.ListItemSelected += ListView_ListItemSelected;

            // Only the recents and search lists hide the keyboard on scroll; Cleanup removes
            // exactly these same subscriptions.
            recentsListView.ListItemSelected += ListView_ListItemSelected;
            recentsListView.Scrolled += ListView_Scrolled;

            searchResultListView.ListItemSelected += ListView_ListItemSelected;
            searchResultListView.Scrolled += ListView_Scrolled;

            // The add-new affordance is created only when the NewViaPlusButton feature flag is
            // set.
            if (listScreenViewModel.EnabledFeatures.HasFlag(ListScreenFeature.NewViaPlusButton))
            {
                RenderAddNewOption();
            }

            // With the CompactList feature, a plain grouped ListView is added to the same cell as
            // the other lists, visible only in Compact mode, with ItemsHolderHeaderCell as its
            // group header.
            if (CanSetScreenMode)
            {
                contentGrid.Children.Add(new ListView
                {
                    BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                    IsVisible = ListScreenMode == ListScreenMode.Compact,
                    IsPullToRefreshEnabled = true,
                    RefreshCommand = new Command(OnPullToRefreshCompact),
                    HasUnevenRows = true,
                    RowHeight = FormThemes.TitleCardHeightTall,
                    IsGroupingEnabled = true,
                    SeparatorVisibility = SeparatorVisibility.None,
                    ItemTemplate = new CompactListItemTemplate(listScreenViewModel.FullObjectType),
                    GroupHeaderTemplate = new DataTemplate(typeof(ItemsHolderHeaderCell)),
                    AutomationId = AutomationIds.Entities_ListView
                }
                .FillExpandH()
                .FillExpandV()
                .Assign(out compactListView)
                .RowCol(0, 0, 1, 1));

                // The compact list exposes the standard ItemSelected event, but it feeds the same
                // handler as the custom lists.
                compactListView.ItemSelected += ListView_ListItemSelected;

                // This toolbar button, which opens the mode picker, exists only when the compact
                // mode can be chosen.
                ToolbarItems.Add(new ToolbarItem
                {
                    Text = ResourceName.Compact.ToLocalized(),
                    Command = new Command(ShowListScreenModePicker),
                    IconImageSource = SvgImageSource.FromSvgFile("view_list-white-24dp", new Size(24, 24))
                });
            }

            // Recycle bin entry in the overflow menu; the null-conditional on Navigation skips the
            // push when the page has no navigation.
            ToolbarItems.AddOverflowToolbarItems(
                new ToolbarItem
                {
                    Text = ResourceName.RecycleBin.ToLocalized(),
                    Command = new Command(() => Navigation?.PushAsync(new RecycleBinPage(new RecycleBinListScreenViewModel())))
                });

            // Subscribes to socket notifications only for ticket lists; see RegisterWebSocket.
            RegisterWebSocket();

            // The toolbar is created empty here; UpdateActionModeToolbarItems fills it during
            // OnAppearing, Reload and SetFilterView.
            ActionModeToolbar = new ActionModeToolbar();
            // The toggle-selection message carries the item to toggle; OnToggleListSelectionMode
            // decides whether this page acts on it.
            MessagingCenter.Subscribe<IBulkSelection>(this, "Messaging_ToggleListSelectionMode", OnToggleListSelectionMode);
        }

        #region Bulk Selection Handlers

        /// <summary>
        /// Reads the ids from whichever AlrivanListView is visible and returns an empty list when
        /// none is, for example in compact mode outside search.
        /// </summary>
        List<long> GetBulkSelectionIds() => ActiveListView?.BulkSelections.Select(x => x.SelectionId).ToList() ?? new List<long>();

        /// <summary>
        /// The ids must be read before clearing, because clearing empties the selection sets they
        /// come from.
        /// </summary>
        List<long> GetAndClearBulkSelectionIds()
        {
            var ids = GetBulkSelectionIds();
            ClearBulkSelectionIds();
            return ids;
        }

        /// <summary>
        /// Clears all three AlrivanListViews, not only the visible one, then leaves action mode by
        /// passing false. The compact list keeps no bulk selections here.
        /// </summary>
        void ClearBulkSelectionIds()
        {
            ClearBulkSelectionIds(listView);
            ClearBulkSelectionIds(recentsListView);
            ClearBulkSelectionIds(searchResultListView);
            InvokeActionModeChanged(false);
        }

        /// <summary>
        /// A null list is skipped; ReloadData redraws the rows so their selection marks disappear.
        /// </summary>
        void ClearBulkSelectionIds(AlrivanListView alrivanListView)
        {
            if (alrivanListView == null)
            {
                return;
            }

            alrivanListView.BulkSelections.Clear();
            alrivanListView.ReloadData();
        }

        /// <summary>
        /// The ids are taken when the page is built, before the editor opens. A result of 1 clears
        /// the selection and broadcasts a ReloadOptions for this object type on
        /// Messaging_ScreenChanged. A result above 1 clears the selection and shows a warning toast
        /// without a broadcast. A result of 0 or less leaves the selection in place. Errors from
        /// the apply step are swallowed.
        /// </summary>
        async void OnBulkEdit()
        {
            RequestPreserveSearchQuery();

            var page = new BulkEditPage(BulkEditViewModel.Create(listScreenViewModel.FullObjectType, GetBulkSelectionIds()));
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var result = await page.ApplyBulkEditAsync();

                if (result == 1)
                {
                    ClearBulkSelectionIds();
                    MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                }
                else if (result > 1)
                {
                    ClearBulkSelectionIds();
                    AlrivanServices.ToastProvider.ShowToast(ResourceName.InvalidTaskWarning.ToLocalized());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same flow as OnBulkEdit, but the apply step returns a bool. On true the selection is
        /// cleared, a reload is broadcast and a saved toast is shown; on false the selection stays.
        /// </summary>
        async void OnBulkAddNotes()
        {
            RequestPreserveSearchQuery();

            var page = new BulkAddNotesPage(BulkAddNotesViewModel.Create(listScreenViewModel.FullObjectType, GetBulkSelectionIds()));
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var isApplied = await page.ApplyBulkAddNotesAsync();

                if (isApplied)
                {
                    ClearBulkSelectionIds();
                    MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                    AlrivanServices.ToastProvider.ShowToast(ResourceName.NoteSaveSuccessful.ToLocalized());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A non-null result means the links were applied: the selection is cleared, a reload is
        /// broadcast and the result's MESSAGE becomes the toast text. A null result changes
        /// nothing.
        /// </summary>
        async void OnBulkAddLinks()
        {
            RequestPreserveSearchQuery();

            var page = new BulkAddLinksPage(BulkAddLinksViewModel.Create(listScreenViewModel.FullObjectType, GetBulkSelectionIds()));
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var result = await page.ApplyBulkAddLinksAsync();

                if (result != null)
                {
                    ClearBulkSelectionIds();
                    MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                    AlrivanServices.ToastProvider.ShowToast(result.MESSAGE);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same flow as OnBulkAddLinks, with the macro page's result.
        /// </summary>
        async void OnBulkApplyMacro()
        {
            RequestPreserveSearchQuery();

            var page = new BulkApplyMacroPage(BulkApplyMacroViewModel.Create(listScreenViewModel.FullObjectType, GetBulkSelectionIds()));
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var result = await page.ApplyBulkApplyMacroAsync();

                if (result != null)
                {
                    ClearBulkSelectionIds();
                    MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                    AlrivanServices.ToastProvider.ShowToast(result.MESSAGE);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same flow as OnBulkAddLinks, with the tags page's result.
        /// </summary>
        async void OnBulkAddTags()
        {
            RequestPreserveSearchQuery();

            var page = new BulkAddTagsPage(BulkAddTagsViewModel.Create(listScreenViewModel.FullObjectType, GetBulkSelectionIds()));
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var result = await page.ApplyBulkAddTagsAsync();

                if (result != null)
                {
                    ClearBulkSelectionIds();
                    MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                    AlrivanServices.ToastProvider.ShowToast(result.MESSAGE);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calls the API directly, with no editor page and no search-query preservation. The lambda
        /// stores the response message in the captured result, so a null response or a null MESSAGE
        /// leaves the selection and the list untouched.
        /// </summary>
        async void OnBulkAcceptQueueRecords()
        {
            string result = null;
            await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                ResourceName.LoadingBulkAccept.ToLocalized(),
                () =>
                {
                    var requestResult = Glider.API.BulkAcceptQueue(
                        AlrivanServices.UserSettings.ApiKey,
                        listScreenViewModel.FullObjectType,
                        GetBulkSelectionIds());

                    result = requestResult?.MESSAGE;
                });

            if (result != null)
            {
                ClearBulkSelectionIds();
                MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                AlrivanServices.ToastProvider.ShowToast(result);
            }
        }

        /// <summary>
        /// Here the search-query request comes after the page is built, not before. Any positive
        /// result clears the selection and shows a toast built from the signed-in user's email, and
        /// no reload is broadcast.
        /// </summary>
        async void OnBulkChangeResponsibleUser()
        {
            var page = new BulkChangeUserPage(BulkChangeResponsibleUserViewModel.Create(listScreenViewModel.BulkChangeResponsibleUserLabel, listScreenViewModel.FullObjectType, GetBulkSelectionIds()));

            RequestPreserveSearchQuery();
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var result = await page.ChangeUserAsync();

                if (result > 0)
                {
                    ClearBulkSelectionIds();
                    AlrivanServices.ToastProvider.ShowToast(string.Format(ResourceName.EntityAssignment.ToLocalized(), AlrivanServices.UserSettings.UserEmail));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Nothing is read until the user confirms. After OK, the ids are read and cleared before
        /// the API call, so the selection is gone even if the delete fails.
        /// </summary>
        void OnBulkDelete()
        {
            AlrivanServices.DialogPresenter.ShowOkCancel(
                ResourceName.DeleteEntityTitle.ToLocalized(),
                ResourceName.DeleteEntityConfirmation.ToLocalized() + Environment.NewLine + ResourceName.ContinueQuestion.ToLocalized(),
                ResourceName.OK.ToLocalized(),
                ResourceName.Cancel.ToLocalized(),
                async () =>
                {
                    var selectedIds = GetAndClearBulkSelectionIds();

                    // One id uses the single-record delete and broadcasts a reload on success.
                    // Several ids use BulkDelete and show a plural toast with no broadcast. Zero
                    // ids do nothing.
                    if (selectedIds.Count == 1)
                    {
                        var result = await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                            ResourceName.LoadingDelete.ToLocalized(),
                            () => Glider.API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, listScreenViewModel.FullObjectType, selectedIds[0]));

                        if (result)
                        {
                            MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                        }
                    }
                    else if (selectedIds.Count > 1)
                    {
                        var result = await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                            ResourceName.LoadingDelete.ToLocalized(),
                            () => Glider.API.BulkDelete(AlrivanServices.UserSettings.ApiKey, listScreenViewModel.FullObjectType, selectedIds));

                        if (result)
                        {
                            AlrivanServices.ToastProvider.ShowToast(string.Format(ResourceName.EntitiesDeletedToast.ToLocalized(), listScreenViewModel.FullObjectType.ToPluralLabel()));
                        }
                    }
                }, null);
        }

        /// <summary>
        /// Mirrors OnBulkEdit's result handling: 1 clears and broadcasts a reload; above 1 clears
        /// and shows a toast with the user's email; anything else keeps the selection.
        /// </summary>
        async void OnBulkChangeRecordOwner()
        {
            var page = new BulkChangeUserPage(BulkChangeRecordOwnerViewModel.Create(
                listScreenViewModel.BulkChangeRecordOwnerLabel,
                listScreenViewModel.FullObjectType,
                GetBulkSelectionIds()));

            RequestPreserveSearchQuery();
            await Navigation.NavigateToEditorPage(page);

            try
            {
                var result = await page.ChangeUserAsync();

                if (result == 1)
                {
                    ClearBulkSelectionIds();
                    MessagingCenter.Send(ReloadOptions.Create(listScreenViewModel.FullObjectType, 0, null), "Messaging_ScreenChanged");
                }
                else if (result > 1)
                {
                    ClearBulkSelectionIds();
                    AlrivanServices.ToastProvider.ShowToast(string.Format(ResourceName.ResponsibleUserChanged.ToLocalized(), AlrivanServices.UserSettings.UserEmail));
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Action Mode Handlers
        /// <summary>
        /// Cancelling the action toolbar also drops every selection, so rows do not stay marked
        /// after action mode ends.
        /// </summary>
        public override void InvokeCancelActionToolbar()
        {
            base.InvokeCancelActionToolbar();
            ClearBulkSelectionIds();
        }

        /// <summary>
        /// Rebuilds the toolbar from the view-model flags on each call, clearing it first so
        /// repeated calls do not stack items. When bulk selection is not allowed, the toolbar stays
        /// empty.
        /// </summary>
        void UpdateActionModeToolbarItems()
        {
            ActionModeToolbar.ToolbarItems.Clear();

            if (!listScreenViewModel.CanBulkSelect)
            {
                return;
            }

            var overflowItems = new List<ToolbarItem>();

            // Icon items are added in a fixed order: edit, macro, tags, links, notes, owner,
            // delete. Each item appears only if its flag is set.
            if (listScreenViewModel.CanBulkEdit)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgFile("edit_black_24dp.svg", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkEditLabel,
                    new Command(OnBulkEdit),
                    ToolbarItemOrder.Default, 
                    false, null));
            }

            if (listScreenViewModel.CanBulkApplyMacros)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgIcon("flash-auto", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkEditLabel,
                    new Command(OnBulkApplyMacro),
                    ToolbarItemOrder.Default, 
                    false, null));
            }

            if (listScreenViewModel.CanBulkAddTags)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgIcon("tag", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkAddTagsLabel,
                    new Command(OnBulkAddTags),
                    ToolbarItemOrder.Default, 
                    false, null));
            }

            if (listScreenViewModel.CanBulkAddLinks)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgIcon("link-variant", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkAddLinksLabel,
                    new Command(OnBulkAddLinks),
                    ToolbarItemOrder.Default, 
                    false, null));
            }

            if (listScreenViewModel.CanBulkAddNotes)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgIcon("file-document", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkAddNotesLabel,
                    new Command(OnBulkAddNotes),
                    ToolbarItemOrder.Default,
                    false, null));
            }

            if (listScreenViewModel.CanBulkChangeRecordOwner)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgIcon("account-switch", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkChangeRecordOwnerLabel,
                    new Command(OnBulkChangeRecordOwner),
                    ToolbarItemOrder.Default, 
                    false, null));
            }

            if (listScreenViewModel.CanBulkDelete)
            {
                overflowItems.Add(FormThemes.CreateToolbarItem(
                    SvgImageSource.FromSvgIcon("delete", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.AccentColor),
                    listScreenViewModel.BulkDeleteLabel,
                    new Command(OnBulkDelete),
                    ToolbarItemOrder.Default,
                    false, null));
            }

            // The icon items go straight onto the toolbar; an empty list adds nothing.
            if (overflowItems.Any())
            {
                overflowItems.ForEach(x => ActionModeToolbar.ToolbarItems.Add(x));
            }

            // Accept-queue and change-responsible-user are text-only items, and they go into the
            // overflow menu through AddOverflowToolbarItems.
            var mixedModeItems = new List<ToolbarItem>();

            if (listScreenViewModel.CanBulkAcceptQueueRecords)
            {
                mixedModeItems.Add(new ToolbarItem { Text = listScreenViewModel.BulkAcceptQueueRecordsLabel, Command = new Command(OnBulkAcceptQueueRecords) });
            }

            if (listScreenViewModel.CanBulkChangeResponsibleUser)
            {
                mixedModeItems.Add(new ToolbarItem { Text = listScreenViewModel.BulkChangeResponsibleUserLabel, Command = new Command(OnBulkChangeResponsibleUser) });
            }

            if (mixedModeItems.Any())
            {
                ActionModeToolbar.ToolbarItems.AddOverflowToolbarItems(mixedModeItems.ToArray());
            }
        }

        /// <summary>
        /// True only when a visible AlrivanListView has at least one selection. It is false when
        /// none is visible, so in compact mode taps navigate instead of selecting.
        /// </summary>
        bool IsBulkSelectionMode => ActiveListView?.BulkSelections?.Any() == true;

        /// <summary>
        /// The message is broadcast to every subscriber. Only the page at the top of its own
        /// navigation stack reacts, so list pages lower in the stack ignore it.
        /// </summary>
        void OnToggleListSelectionMode(IBulkSelection bulkSelection)
        {
            if (!ReferenceEquals(Navigation?.NavigationStack?.LastOrDefault(), this))
            {
                return;
            }

            if (listScreenViewModel.CanBulkSelect)
            {
                ToggleBulkSelectionById(bulkSelection);
            }
        }

        /// <summary>
        /// The first visible list among main, recents and search is the one bulk actions use. The
        /// compact list is not an AlrivanListView, so in compact mode this is null unless a search
        /// list is showing. Callers must allow for null.
        /// </summary>
        AlrivanListView ActiveListView => new[] { listView, recentsListView, searchResultListView }.FirstOrDefault(x => x.IsVisible);

        /// <summary>
        /// Does nothing when no AlrivanListView is visible.
        /// </summary>
        void ToggleBulkSelectionById(IBulkSelection bulkSelection)
        {
            var alrivanListView = ActiveListView;

            if (alrivanListView != null)
            {
                ToggleBulkSelectionById(alrivanListView, bulkSelection);
            }
        }

        /// <summary>
        /// Removes the item if the set already contains it, otherwise adds it, then redraws the
        /// list. Action mode follows whether any selection remains: with {A} selected, toggling A
        /// empties the set and passes false, which leaves action mode.
        /// </summary>
        void ToggleBulkSelectionById(AlrivanListView alrivanListView, IBulkSelection bulkSelection)
        {
            if (alrivanListView.BulkSelections.Contains(bulkSelection))
            {
                alrivanListView.BulkSelections.Remove(bulkSelection);
            }
            else
            {
                alrivanListView.BulkSelections.Add(bulkSelection);
            }

            alrivanListView.ReloadData();
            InvokeActionModeChanged(IsBulkSelectionMode);
        }

        /// <summary>
        /// Sets the toolbar title to the selection count, so three selected rows show "3". The
        /// floating add button is hidden for as long as action mode is on. The local listView hides
        /// the field of the same name.
        /// </summary>
        public override void InvokeActionModeChanged(bool value)
        {
            base.InvokeActionModeChanged(value);

            var listView = ActiveListView;

            if (ActionModeToolbar != null && listView != null)
            {
                ActionModeToolbar.Title = listView.BulkSelections.Count.ToString();
            }

            if (floatingActionButton != null)
            {
                floatingActionButton.IsVisible = !value;
            }
        }
        #endregion

        #region Add New Handlers

        /// <summary>
        /// iOS gets a toolbar item that runs OnAddNew. Other platforms get a floating button that
        /// holds the same choices from CreateAddNewToolbarItems, added to rootView so it floats
        /// over the lists.
        /// </summary>
        void RenderAddNewOption()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                ToolbarItems.Add(FormThemes.AddNewToolbarItem(listScreenViewModel.NewEntityCaption, new Command(OnAddNew), false, AutomationIds.MainAddNewButton));
                return;
            }

            rootView.Children.Add(new FloatingActionButtonView
            {
                AutomationId = AutomationIds.MainAddNewButton,
                IconImageSource = SvgImageSource.FromSvgFile("add_black_24dp.svg", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.ToolbarItemColor),
                ToolbarItems = CreateAddNewToolbarItems()
            }
            .Assign(out floatingActionButton));
        }

        /// <summary>
        /// Builds the choices fresh on each tap. With exactly one choice, its command runs at once.
        /// With several, iOS shows an action picker, and on other platforms this method does
        /// nothing further.
        /// </summary>
        void OnAddNew()
        {
            var toolbarItems = CreateAddNewToolbarItems();

            if (toolbarItems != null && toolbarItems.Any())
            {
                if (toolbarItems.Length == 1)
                {
                    toolbarItems[0].Command?.Execute(null);
                    return;
                }

                if (Device.RuntimePlatform == Device.iOS)
                {
                    AlrivanServices.DialogPresenter.ShowActionPicker(null, toolbarItems.ToArray());
                }
            }
        }

        /// <summary>
        /// The plain add-new item always comes first. For leads and contacts in the CRM standard
        /// app, import-contact is added, and before it the business-card scanner when the device
        /// can capture photos and the user is a paid customer. For example, a CRM contact list on a
        /// device without a camera yields two items.
        /// </summary>
        ToolbarItem[] CreateAddNewToolbarItems()
        {
            var items = new List<ToolbarItem> { FormThemes.AddNewToolbarItem(listScreenViewModel.NewEntityCaption, new Command(NavigateToAddNew), true, null) };

            if (listScreenViewModel.FullObjectType.ObjectType == Reference.ObjectType.Lead ||
                listScreenViewModel.FullObjectType.ObjectType == Reference.ObjectType.Contact)
            {
                if (AlrivanServices.PlatformResolver.StandardApp == StandardApp.CRM)
                {
                    if (IsCaptureSupported && AlrivanServices.UserSettings.IsPaidCustomer)
                    {
                        items.Add(new ToolbarItem()
                        {
                            IconImageSource = SvgImageSource.FromSvgIcon("camera", new Size(24, 24), false, null, Color.White),
                            Text = ResourceName.BusinessCardScanner.ToLocalized(),
                            Command = new Command(NavigateToBusinessCardScanner)
                        });
                    }

                    items.Add(new ToolbarItem()
                    {
                        IconImageSource = SvgImageSource.FromSvgFile("import_contacts_black_24dp.svg", new Size(24, 24), false, null, Color.White),
                        Text = ResourceName.ImportContact.ToLocalized(),
                        Command = new Command(NavigateToImportContact)
                    });
                }
            }

            return items.ToArray();
        }

        /// <summary>
        /// All three add paths ask to keep the current search query before leaving the page.
        /// </summary>
        async void NavigateToAddNew()
        {
            RequestPreserveSearchQuery();
            await Navigation.AddNewEntity(listScreenViewModel.FullObjectType);
        }

        async void NavigateToBusinessCardScanner()
        {
            RequestPreserveSearchQuery();
            await Navigation.NavigateToBusinessCardScanner(listScreenViewModel.FullObjectType);
        }

        async void NavigateToImportContact()
        {
            RequestPreserveSearchQuery();
            await Navigation.ImportContact(listScreenViewModel.FullObjectType);
        }

        /// <summary>
        /// Comes from Xamarin.Essentials' MediaPicker and reports whether the device can capture
        /// photos.
        /// </summary>
        bool IsCaptureSupported => MediaPicker.IsCaptureSupported;
        #endregion

        /// <summary>
        /// Attached only to the search and recents lists, so scrolling results closes the on-screen
        /// keyboard.
        /// </summary>
        void ListView_Scrolled(object sender, ScrolledEventArgs e)
        {
            AlrivanServices.KeyboardHelper.HideKeyboard();
        }

        /*
        * Filter Bar UI Methods
        */
        #region Filter Bar UI Methods
        public Grid CreateFilterBarView()
        {
            // One row, three columns: the filter name fills the star column, and the tag and sort
            // icons take auto-sized columns on the right. The label is captured in
            // selectedFilterLabel so UpdateFilterBar can set its text.
            return new Grid
            {
                AutomationId = AutomationIds.Filter_Banner,
                Margin = 0,
                Padding = 0,
                RowDefinitions = new Dictionary<int, GridLength> 
                {
                    { 0, GridLength.Star }
                }
                .ToRowDefinitions(),
                ColumnDefinitions = new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Star },
                    { 1, GridLength.Auto },
                    { 2, GridLength.Auto },
                }
                .ToColumnDefinitions(),
                RowSpacing = 0,
                ColumnSpacing = 0,
                Children =
                {
                    // Filter selection
                    new ContentView
                    {
                        // The tappable area has no padding, so the label's own left padding sets
                        // the text inset.
                        Padding = 0,
                        Margin = 0,
                        Content = new Label
                        {
                            Padding = new Thickness(FormThemes.FilterBarHorizontalPadding, 0, 0, 0),
                            TextColor = PresentationTheme.CustomAppTheme.FilterBarTextColor,
                            HorizontalTextAlignment = TextAlignment.Start,
                            VerticalTextAlignment = TextAlignment.Center,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            Margin = 0,
                        }
                        .Assign(out selectedFilterLabel),
                    }
                    .Row(0,1)
                    .Col(0,1)
                    .Tap(new Command(OnFilterBarTapped)),

                    // Open tag filter page
                    new ContentView
                    {
                        AutomationId = AutomationIds.Filter_Banner_FilterByTags,
                        Content = new Image
                        {
                            Source = SvgImageSource.FromSvgIcon("tag-outline", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.FilterBarTextColor),
                        },
                        IsVisible = false
                    }
                    .Row(0, 1)
                    .Col(1, 1)
                    .Padding(FormThemes.FilterBarHorizontalPadding, 10)
                    .Assign(out tagFilterOption)
                    .Tap(new Command(OnTagsTapped)),

                    // Open sorting options
                    new ContentView
                    {
                        AutomationId = AutomationIds.Filter_Banner_Sort,
                        Content = new Image
                        {
                            Source = SvgImageSource.FromSvgFile("sort-white-24dp.svg", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.FilterBarTextColor)
                        }
                    }
                    .Row(0, 1)
                    .Col(2, 1)
                    .Padding(FormThemes.FilterBarHorizontalPadding, 10)
                    .Tap(new Command(OnSortTapped))
                }
            }
            .FillExpandH()
            .MinHeight(FormThemes.FilterBarHeight)
            .BackgroundColor(PresentationTheme.CustomAppTheme.FilterBarBackgroundColor);
        }

        /// <summary>
        /// List is always offered, and Compact only when the feature allows it; the current mode is
        /// preselected. On a pick, the dialog closes, the mode is stored on the view model and the
        /// visible list is swapped. The data then reloads in the background under the busy overlay
        /// and the chosen view is refreshed.
        /// </summary>
        public async void ShowListScreenModePicker()
        {
            var items = new List<ItemHolder> { new ItemHolder { Label = ResourceName.List.ToLocalized(), Item = ListScreenMode.List } };

            if (CanSetScreenMode)
            {
                items.Add(new ItemHolder { Label = ResourceName.Compact.ToLocalized(), Item = ListScreenMode.Compact });
            }

            var page = new SelectorPage<ItemHolder>(
                ResourceName.ChooseListView.ToLocalized(),
                async (x) =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    ListScreenMode = (ListScreenMode)x.Item;

                    SetListViewOrCompactViewVisible();

                    ShowOverlayBusyIndicator();

                    try
                    {
                        await Task.Run(() => ReloadListViewOrCompactViewData());
                        UpdateListViewOrCompactView();
                    }
                    finally
                    {
                        HideOverlayBusyIndicator();
                    }
                })
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemsSource = items,
                SelectedItem = items.FirstOrDefault(x => Equals(x.Item, listScreenViewModel.ListScreenMode)),
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell))
            };

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(page);
        }

        /// <summary>
        /// While a search is showing, nothing changes here, so the search lists keep the screen;
        /// HideSearch clears isSearching before it calls this.
        /// </summary>
        void SetListViewOrCompactViewVisible()
        {
            if (!isSearching)
            {
                if (compactListView != null)
                {
                    compactListView.IsVisible = (ListScreenMode == ListScreenMode.Compact);
                }

                listView.IsVisible = (ListScreenMode == ListScreenMode.List);
            }
        }
        #endregion

        /*
        * API Operations Methods
        */
        #region API Operations Methods
        async void ListView_ListItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // In bulk mode a tap toggles the row's selection instead of opening it. Rows from the
            // compact list also arrive here, but they can only be toggled while a search list is
            // visible.
            if (IsBulkSelectionMode && e.SelectedItem is IBulkSelection bulkSelection)
            {
                ToggleBulkSelectionById(bulkSelection);
                return;
            }

            RequestPreserveSearchQuery();

            // Do not use e.SelectedItemIndex
            if (sender is ListView listView)
            {
                // Clearing the selection lets the same row be tapped again. The handler is then
                // raised once more with a null item, which matches neither case below.
                listView.SelectedItem = null;
            }

            // A row header opens the record's details, passing a placeholder header built from the
            // row. A load-all holder opens the full list with its own options.
            if (e?.SelectedItem is ListHeader header)
            {
                var placeholderDetailHeaderInfo = header.ToPlaceholderDetailHeaderInfo(listScreenViewModel.ObjectName);
                await Navigation.NavigateToDetails(new FullObjectType(listScreenViewModel.ObjectName), header.ID, placeholderDetailHeaderInfo: placeholderDetailHeaderInfo);
            }
            else if (e?.SelectedItem is LoadAllHolder loadAllHolder)
            {
                await Navigation.NavigateToLoadAllList(loadAllHolder.LoadAllOptions);
            }
        }


        /// <summary>
        /// Clean up listeners and list views
        /// </summary>
        public void Cleanup()
        {
            // The flag is set first so that any background load finishing after this point skips
            // its screen work. The subscriptions removed below mirror those made in the
            // constructor.
            isCleaningUp = true;

            UnregisterWebSocket();
            MessagingCenter.Unsubscribe<IBulkSelection>(this, "Messaging_ToggleListSelectionMode");

            listView.ListItemSelected -= ListView_ListItemSelected;

            recentsListView.ListItemSelected -= ListView_ListItemSelected;
            recentsListView.Scrolled -= ListView_Scrolled;

            searchResultListView.ListItemSelected -= ListView_ListItemSelected;
            searchResultListView.Scrolled -= ListView_Scrolled;

            if (compactListView != null)
            {
                compactListView.ItemSelected -= ListView_ListItemSelected;
            }

            // Each AlrivanListView then runs its own Cleanup; the compact list has none.
            listView.Cleanup();
            recentsListView.Cleanup();
            searchResultListView.Cleanup();
        }

        /// <summary>
        /// Reloads the main list model in the background. The finally block, which runs after the
        /// await, updates the empty label and stops the refresh spinner on every list, whichever
        /// one was pulled.
        /// </summary>
        async void OnPullToRefresh()
        {
            try
            {
                await Task.Run(() => listScreenViewModel.ListModel.Reload(cancellationTokenSource.Token));
            }
            finally
            {
                UpdateEmptyViewVisibility();
                searchResultListView.IsRefreshing = false;
                listView.IsRefreshing = false;
                recentsListView.IsRefreshing = false;

                if (compactListView != null)
                    compactListView.IsRefreshing = false;
            }
        }

        /// <summary>
        /// Fetches compact data in the background, then rebinds the compact list in finally.
        /// ReloadCompactListDataSource swallows errors, so a failed fetch rebinds the previous data
        /// source.
        /// </summary>
        async void OnPullToRefreshCompact()
        {
            try
            {
                await Task.Run(() => ReloadCompactListDataSource());
            }
            finally
            {
                ReloadCompactListView();
                searchResultListView.IsRefreshing = false;
                listView.IsRefreshing = false;
                recentsListView.IsRefreshing = false;

                if (compactListView != null)
                {
                    compactListView.IsRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Reloads only the recents model; the null-conditional skips the reload when there is no
        /// recents model.
        /// </summary>
        async void OnPullToRefreshRecents()
        {
            try
            {
                await Task.Run(() => listScreenViewModel.RecentlyViewedListModel?.Reload(cancellationTokenSource.Token));
            }
            finally
            {
                searchResultListView.IsRefreshing = false;
                listView.IsRefreshing = false;
                recentsListView.IsRefreshing = false;

                if (compactListView != null)
                    compactListView.IsRefreshing = false;
            }
        }

        /// <summary>
        /// Reloads only the search model; the null-conditional skips it when there is no search
        /// model, and every spinner is reset as in the other refresh handlers.
        /// </summary>
        async void OnPullToRefreshSearchResults()
        {
            try
            {
                await Task.Run(() => listScreenViewModel.SearchListModel?.Reload(cancellationTokenSource.Token));
            }
            finally
            {
                searchResultListView.IsRefreshing = false;
                listView.IsRefreshing = false;
                recentsListView.IsRefreshing = false;

                if (compactListView != null)
                    compactListView.IsRefreshing = false;
            }
        }

        /// <summary>
        /// Called once from the constructor, so the show and hide calls always handle the same
        /// instance.
        /// </summary>
        void CreateFullScreenActivityIndicator()
        {
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        /// <summary>
        /// The add is posted to the main thread, so callers on any thread can use it. Being the
        /// last child, the overlay draws above the lists.
        /// </summary>
        void ShowOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() => rootView?.Children.Add(fullScreenActivityIndicator));
            }
        }

        /// <summary>
        /// Posts the removal to the main thread and is skipped once cleanup has started; finally
        /// blocks call it even on paths where the overlay was never shown.
        /// </summary>
        void HideOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() => rootView?.Children.Remove(fullScreenActivityIndicator));
            }
        }

        /// <summary>
        /// Runs on every appearance. Filters load first when the list model shows a filter bar,
        /// then the mode's data reloads in the background. After the await, the toolbar, filter bar
        /// and visible list are updated, and the web socket is started. The finally block removes
        /// the busy overlay that the constructor added.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                await Task.Run(() =>
                {
                    if (listScreenViewModel.ListModel.ShowFilterBar)
                    {
                        listScreenViewModel.LoadFilters();
                    }

                    ReloadListViewOrCompactViewData();
                }, cancellationTokenSource.Token);

                UpdateActionModeToolbarItems();
                UpdateFilterBar();
                UpdateListViewOrCompactView();

                // If actual connection is not established, initialize it
                AlrivanServices.WebSocket?.Start();
            }
            finally
            {
                HideOverlayBusyIndicator();
                listView.IsRefreshing = false;
            }
        }

        #endregion

        #region IReloadable implementation
        /// <summary>
        /// Part of IReloadable; nothing in this page reads it.
        /// </summary>
        public bool NeedsReload { get; set; } = false;

        /// <summary>
        /// Matches only reload options aimed at the same object type, compared with
        /// FullObjectType's == operator.
        /// </summary>
        public bool ShouldReload(ReloadOptions reloadOptions)
        {
            return listScreenViewModel.FullObjectType == reloadOptions.FullObjectType;
        }

        /// <summary>
        /// Works like OnAppearing but shows its own busy overlay and skips the work once cleanup
        /// has started. After reloading, if a recents or search list was visible, it is hidden and
        /// the main list shown, so a reload during a search returns to the main list.
        /// </summary>
        public async Task Reload()
        {
            if (isCleaningUp)
            {
                return;
            }

            ShowOverlayBusyIndicator();

            try
            {
                await Task.Run(() =>
                {
                    if (listScreenViewModel.ListModel.ShowFilterBar)
                    {
                        listScreenViewModel.LoadFilters();
                    }

                    ReloadListViewOrCompactViewData();
                }, cancellationTokenSource.Token);

                UpdateActionModeToolbarItems();
                UpdateFilterBar();

                var activeListView = ActiveListView;

                if (activeListView != null && activeListView != listView)
                {
                    activeListView.IsVisible = false;
                    listView.IsVisible = true;
                }

                UpdateListViewOrCompactView();

                // If actual connection is not established, initialize it
                AlrivanServices.WebSocket?.Start();
            }
            finally
            {
                HideOverlayBusyIndicator();
                listView.IsRefreshing = false;
            }
        }

        /// <summary>
        /// Called inside Task.Run, so it must not touch views. List mode reloads the list model;
        /// any other mode fetches compact data.
        /// </summary>
        void ReloadListViewOrCompactViewData()
        {
            if (ListScreenMode == ListScreenMode.List)
            {
                listScreenViewModel.ListModel.Reload(cancellationTokenSource.Token);
            }
            else
            {
                ReloadCompactListDataSource();
            }
        }

        /// <summary>
        /// Called after the background load, to apply it to the views. List mode binds the freshly
        /// loaded list model, redraws it and updates the empty label. Compact mode rebinds the
        /// compact list.
        /// </summary>
        void UpdateListViewOrCompactView()
        {
            if (ListScreenMode == ListScreenMode.List)
            {
                listView.ListViewModel = listScreenViewModel.ListModel;
                listView.ReloadData();
                UpdateEmptyViewVisibility();
            }
            else
            {
               ReloadCompactListView();
            }
        }
        #endregion

        #region Search Handlers

        /// <summary>
        /// Set by ShowSearch and cleared by HideSearch; while true, SetListViewOrCompactViewVisible
        /// leaves the main and compact lists hidden.
        /// </summary>
        bool isSearching = false;
        /// <summary>
        /// Hides the filter bar and the main and compact lists first, and the empty label goes with
        /// them because the main list is no longer visible. Recents are used when the view model
        /// asks for them or the query is empty, otherwise the search results. The chosen model
        /// reloads before its list is shown, and the cleanup check after each await stops a
        /// cleaned-up page from changing its views.
        /// </summary>
        public async Task ShowSearch()
        {
            isSearching = true;
            filterBar.IsVisible = false;
            listView.IsVisible = false;
            UpdateEmptyViewVisibility();

            if (compactListView != null)
            {
                compactListView.IsVisible = false;
            }

            if (listScreenViewModel.UseRecentlyViewedListModel || string.IsNullOrEmpty(listScreenViewModel.SearchQuery))
            {
                await Task.Run(() => listScreenViewModel.RecentlyViewedListModel?.Reload(cancellationTokenSource.Token));

                if (isCleaningUp)
                {
                    return;
                }

                recentsListView.IsVisible = true;
                searchResultListView.IsVisible = false;
            }
            else
            {
                await Task.Run(() => listScreenViewModel.SearchListModel?.Reload(cancellationTokenSource.Token));

                if (isCleaningUp)
                {
                    return;
                }

                recentsListView.IsVisible = false;
                searchResultListView.IsVisible = true;
            }
        }

        /// <summary>
        /// Restores the filter bar only when the Filter feature is set, lets the mode decide
        /// between the main and compact list, hides both search lists and clears the search model's
        /// query.
        /// </summary>
        public void HideSearch()
        {
            isSearching = false;
            filterBar.IsVisible = listScreenViewModel.EnabledFeatures.HasFlag(ListScreenFeature.Filter);
            this.SetListViewOrCompactViewVisible();
            searchResultListView.IsVisible = false;
            recentsListView.IsVisible = false;

            if (listScreenViewModel.SearchListModel != null)
            {
                listScreenViewModel.SearchListModel.SearchQuery = null;
            }

            UpdateEmptyViewVisibility();
        }

        /// <summary>
        /// An empty query switches to recents at once and redraws them without reloading. A
        /// non-empty query shows the search list straight away with its current rows. Setting the
        /// query and reloading the search model are handed to actionThrottler with its default
        /// interval, not run directly here.
        /// </summary>
        public void UpdateSearchQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                listScreenViewModel.UseRecentlyViewedListModel = true;
                recentsListView.IsVisible = true;
                searchResultListView.IsVisible = false;
                recentsListView.ReloadData();
                return;
            }

            listScreenViewModel.UseRecentlyViewedListModel = false;
            recentsListView.IsVisible = false;
            searchResultListView.IsVisible = true;
            searchResultListView.ReloadData();

            actionThrottler.Throttle(() =>
            {
                listScreenViewModel.SearchListModel.SearchQuery = query;
                listScreenViewModel.SearchListModel.Reload(cancellationTokenSource.Token);
            }, ActionThrottler.DefaultThrottleInterval);
        }
        #endregion

        #region FilterBar Operations Methods

        /// <summary>
        /// Looks up the current filter by VIEW_ID within the grouped list, so the preselected item
        /// is one of the instances the picker displays. Choosing a filter closes the dialog, then
        /// applies it through SetFilterView.
        /// </summary>
        async void OnFilterBarTapped()
        {
            if (isCleaningUp)
            {
                return;
            }

            var selectedFilter = listScreenViewModel.SelectedFilter != null ?
                listScreenViewModel.FilterViewGroups.SelectMany(x => x.ITEMS).FirstOrDefault(x => x.VIEW_ID == listScreenViewModel.SelectedFilter.VIEW_ID) :
                null;

            var list = listScreenViewModel.FilterViewGroups;

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<FilterView>(
                ResourceName.Filters.ToLocalized(),
                async (x) =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                    await SetFilterView(x);
                })
            {
                IsGroupingEnabled = true,
                GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell)),
                ItemsSource = new FilterViewDataSource(list),
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                SelectedItem = selectedFilter
            });
        }

        /// <summary>
        /// Fetches the tags for this object type in the background under the busy overlay; any
        /// exception is caught and turned into false. On false the method returns quietly after
        /// hiding the overlay.
        /// </summary>
        async void OnTagsTapped()
        {
            if (isCleaningUp)
            {
                return;
            }

            ShowOverlayBusyIndicator();

            List<string> tagList = new List<string>();

            var result = await Task.Run(() =>
            {
                try
                {
                    tagList = Glider.API.GetTags(AlrivanServices.UserSettings.ApiKey, listScreenViewModel.FullObjectType).TAGS;
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            HideOverlayBusyIndicator();

            if (!result) return;

            // A tag filter's VIEW_ID is "TAGS" followed by tags joined with "||", as built below.
            // ReplaceFirst takes "TAGS" out, then the rest is split on "||" with empty entries
            // dropped, so "TAGSred||blue" gives red and blue. For a filter that is not a tag
            // filter, this is null.
            List<string> currentFilterTags = listScreenViewModel.SelectedFilterIsTagFilter ? listScreenViewModel.SelectedFilter.VIEW_ID.ReplaceFirst("TAGS", "").Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries).ToList() : null;

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new TagsFilterPage(
                tagList,
                currentFilterTags,
                async (x) =>
                {
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                    // Picking no tags falls back to the All/default filter when one exists, and
                    // otherwise leaves the filter unchanged.
                    if (x == null || !x.Any())
                    {
                        var allFilter = listScreenViewModel.AllOrDefaultFilter;

                        if (allFilter != null)
                        {
                            await SetFilterView(allFilter);
                        }

                        return;
                    }

                    var tagsSelected = x.ToList();

                    // Builds a filter that exists only on the client. For red and blue it is named
                    // as the localized Tags label plus ": red,blue", with VIEW_ID "TAGSred||blue",
                    // which is the format parsed above.
                    var filter = new FilterView
                    {
                        NAME = string.Format("{0}: {1}", ResourceName.Tags.ToLocalized(), string.Join(",", tagsSelected)),
                        VIEW_ID = "TAGS" + string.Join("||", tagsSelected)
                    };

                    await SetFilterView(filter);
                }));
        }

        /// <summary>
        /// Sets the filter and reloads the data in the background under the busy overlay. The
        /// selection is then cleared, because the selected rows came from the previous filter's
        /// results, and the toolbar, filter bar and list are refreshed. Errors are swallowed, and
        /// the overlay is always removed.
        /// </summary>
        async Task SetFilterView(FilterView filterView)
        {
            ShowOverlayBusyIndicator();

            try
            {
                await Task.Run(() =>
                {
                    listScreenViewModel.SetFilterView(filterView);
                    ReloadListViewOrCompactViewData();
                }, cancellationTokenSource.Token);

                ClearBulkSelectionIds();
                UpdateActionModeToolbarItems();
                UpdateFilterBar();
                UpdateListViewOrCompactView();
            }
            catch (Exception)
            {
            }
            finally
            {
                HideOverlayBusyIndicator();
            }
        }

        /// <summary>
        /// Opens the sort and group editor. A null result changes nothing. Otherwise the four
        /// choices are stored on the view model, the data reloads in the background and the visible
        /// list is refreshed, with errors swallowed.
        /// </summary>
        async void OnSortTapped()
        {
            if (isCleaningUp)
            {
                return;
            }

            var configPage = new SortingAndGroupingConfigurationPage(SortingAndGroupingConfigurationViewModel.Create(listScreenViewModel));
            await Navigation.NavigateToEditorPage(configPage);

            try
            {
                var vm = await configPage.ApplyConfigurationAsync();
                if (vm != null)
                {
                    ShowOverlayBusyIndicator();

                    listScreenViewModel.SetSortAndGroupByFieldAndOrder(
                        vm.SelectedSortField,
                        vm.SelectedSortOrder,
                        vm.SelectedGroupByField,
                        vm.SelectedGroupByOrder);

                    await Task.Run(() => ReloadListViewOrCompactViewData(), cancellationTokenSource.Token);

                    UpdateListViewOrCompactView();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                HideOverlayBusyIndicator();
                listView.IsRefreshing = false;
            }
        }

        /// <summary>
        /// With no filter selected, the label is empty; the tag icon follows CanFilterByTags.
        /// </summary>
        void UpdateFilterBar()
        {
            selectedFilterLabel.Text = listScreenViewModel.SelectedFilter?.NAME ?? string.Empty;
            tagFilterOption.IsVisible = listScreenViewModel.CanFilterByTags;
        }
        #endregion

        /// <summary>
        /// Email types open the send-email screen with no first argument and no attachments. Every
        /// other type opens the editor for a new record, with id 0, and goes to its details when
        /// done.
        /// </summary>
        public async void NavigateToNew()
        {
            if (listScreenViewModel.FullObjectType.ObjectType == Reference.ObjectType.Email)
            {
                await Navigation.NavigateToSendEmail(null, new EmailFileAttachment[] { });
            }
            else
            {
                await Navigation.NavigateToEdit(new NavigateToEditOptions
                {
                    NavigateToObject = new RelatedObject(listScreenViewModel.FullObjectType, 0),
                    NavigateToDetailsWhenDone = true
                });
            }
        }

        #region Change ListScreen Mode
        /// <summary>
        /// True only when the view model's features include CompactList; the compact list and the
        /// mode toolbar button both depend on it.
        /// </summary>
        public bool CanSetScreenMode
        {
            get
            {
                return listScreenViewModel.EnabledFeatures.HasFlag(ListScreenFeature.CompactList);
            }
        }

        /// <summary>
        /// Delegates to the view model, so the mode lives there and not on the page.
        /// </summary>
        public ListScreenMode ListScreenMode
        {
            get { return listScreenViewModel.ListScreenMode; }
            set { listScreenViewModel.ListScreenMode = value; }
        }

        /// <summary>
        /// Written by ReloadCompactListDataSource inside background work and read by
        /// ReloadCompactListView after the await; it stays null until the first successful fetch.
        /// </summary>
        public ListHeaderGroupDataSource CompactListDataSource { get; set; }


        /// <summary>
        /// Setting the source to null first makes the ListView re-read it, even when the same
        /// data-source instance is assigned again.
        /// </summary>
        void ReloadCompactListView()
        {
            compactListView.ItemsSource = null;
            compactListView.ItemsSource = CompactListDataSource;
        }

        /// <summary>
        /// Runs on a background thread. The local UTC offset is sent in ticks of 100 ns, so
        /// UTC+02:00 sends 2 × 36,000,000,000 = 72,000,000,000. The current filter and sort go with
        /// the request, while the group-by settings do not. On any exception the previous
        /// CompactListDataSource is kept.
        /// </summary>
        void ReloadCompactListDataSource()
        {
            try
            {
                var utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Ticks;

                var list = Glider.API.GetCompactList(AlrivanServices.UserSettings.ApiKey, listScreenViewModel.FullObjectType, utcOffset, new APICollectionParameters
                {
                    FilterViewId = listScreenViewModel.SelectedFilter?.VIEW_ID,
                    SortFieldName = listScreenViewModel.SelectedSortField?.FIELD_NAME,
                    SortDirection = listScreenViewModel.SelectedSortOrder.ToParameterString()
                });

                CompactListDataSource = new ListHeaderGroupDataSource(
                    listScreenViewModel.FullObjectType,
                    listScreenViewModel.SelectedFilter?.VIEW_ID,
                    listScreenViewModel.SelectedSortField?.FIELD_NAME,
                    listScreenViewModel.SelectedSortOrder,
                    list);
            }
            catch (Exception)
            { 
            }
        }

        #endregion

        #region Empty View

        // Show empty view only if the list (not search) is visible and its data source is empty
        void UpdateEmptyViewVisibility() => emptyView.IsVisible = listView.IsVisible && listScreenViewModel?.ListModel?.DataSource?.IsDataSourceEmpty() == true;

        #endregion

        /// <summary>
        /// Hides the filter bar and reapplies the preserved query, which picks recents or search
        /// results just as typing would.
        /// </summary>
        public override void OnSearchResume(string preservedQuery)
        {
            base.OnSearchResume(preservedQuery);
            filterBar.IsVisible = false;
            UpdateSearchQuery(preservedQuery);
        }

        /// <summary>
        /// Runs the asynchronous ShowSearch from a void override, so the caller does not wait for
        /// the list reload.
        /// </summary>
        public override async void OnSearchBegan()
        {
            base.OnSearchBegan();
            await ShowSearch();
        }

        /// <summary>
        /// Restores the non-search layout after the base handling.
        /// </summary>
        public override void OnSearchEnded()
        {
            base.OnSearchEnded();
            HideSearch();
        }

        /// <summary>
        /// Each text change goes through UpdateSearchQuery, which throttles the reload.
        /// </summary>
        public override void OnSearchBarTextChanged(string text)
        {
            base.OnSearchBarTextChanged(text);
            UpdateSearchQuery(text);
        }

        /// <summary>
        /// Only ticket lists subscribe, with the object name compared case-insensitively, and only
        /// when a web socket service exists.
        /// </summary>
        void RegisterWebSocket()
        {
            if (string.Equals(listScreenViewModel?.FullObjectType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase) &&
                AlrivanServices.WebSocket != null)
            {
                AlrivanServices.WebSocket.NotifyClient += WebSocket_NotifyClient;
            }
        }

        /// <summary>
        /// Unsubscribes whenever the service exists, without checking whether this page ever
        /// subscribed.
        /// </summary>
        void UnregisterWebSocket()
        {
            if (AlrivanServices.WebSocket != null)
            {
                AlrivanServices.WebSocket.NotifyClient -= WebSocket_NotifyClient;
            }
        }

        /// <summary>
        /// Keeps the main list's set of records that others are viewing right now in step with
        /// socket messages, and does nothing after cleanup.
        /// </summary>
        void WebSocket_NotifyClient(SocketMessage socketMessage)
        {
            if (isCleaningUp)
            {
                return;
            }

            if (listView != null)
            {
                // A message needs a viewer list and a positive entity id; any other message is
                // ignored.
                if (socketMessage?.RealTimeEntityViewUsers != null && socketMessage?.EntityId > 0)
                {
                    var list = listView.EntityIdsViewedInRealTime;

                    // The id is added only when someone is viewing and the id is not yet in the
                    // list. An empty viewer list clears the id.
                    if (socketMessage.RealTimeEntityViewUsers.Count > 0)
                    {
                        if (!list.Contains(socketMessage.EntityId))
                        {
                            list.Add(socketMessage.EntityId);
                        }
                    }
                    else
                    {
                        list.Remove(socketMessage.EntityId);
                    }

                    // The set changes where the message arrives, but the redraw is posted to the
                    // main thread.
                    Device.BeginInvokeOnMainThread(() => listView.ReloadData());
                }
            }
        }
    }
}
