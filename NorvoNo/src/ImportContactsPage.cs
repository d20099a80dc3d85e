/*
 * Lists the device's contacts from one address book so the user can tick several and import them
 * as records through ImportContactsViewModel. Load fills allContacts on first appearance and again
 * on pull-to-refresh; typing in the search bar refilters that same list after a delay, and taps
 * toggle Selected on the shared item objects, so selections survive filtering. Done dismisses the
 * page, then Import sends the selected ids to the contact provider for details, hands them to the
 * view model and reports the outcome through ShowResultDialog. A selection cap is checked only
 * after an import has come back over the limit.
 */
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;
using ImportContactViewCell = NorvoNo.ImportContactViewCell;
using NorvoNo.Reference;
using System.Linq;
using System;
using NorvoNo.DeviceContact;
using NorvoNo.BL;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public class ImportContactsPage : CancelableContentPage, ICleanable
    {
        /// <summary>
        /// Resolved from the service container on every access rather than cached.
        /// </summary>
        private IContactProvider ContactProvider => ServiceContainer.Resolve<IContactProvider> (true);

        private SearchBar searchBar;
        private ListView listView;
        /// <summary>
        /// Guards OnAppearing so the automatic load happens only on the first appearance.
        /// </summary>
        private bool loaded = false;

        private DelayedAction searchDelayAction;
        /// <summary>
        /// The full, unfiltered list; the list view may show a filtered subset of these same
        /// objects.
        /// </summary>
        private List<ImportContactItemViewModel> allContacts;
        /// <summary>
        /// Null until an import reports OverLimitReached, so taps are not checked against any cap
        /// before that.
        /// </summary>
        private int? maxSelectionsAllowed;

        public event Action DialogDismissed;
        
        public ImportContactsPage (ImportContactsViewModel viewModel)
        {
            this.SetSafeAreas ();

            ToolbarItems.Add (FormThemes.DoneToolbarItem (
                new Command (async () => {
                    await Navigation.DismissEditorPage ();
                    // The page is dismissed first; Import then still reads this page's selections
                    // and runs inside ExecuteWithRetry under the importing caption.
                    await AlrivanServices.DialogPresenter.ExecuteWithRetry (ResourceName.TX_COMMON_IMPORTING.ToLocalized (), () => Import ()); // importing
                })));

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            ViewModel = viewModel;

            Content = new StackLayout {
                Padding = 0,
                Margin = 0,
                Spacing = 0,
                Children = {
                    new SearchBar {
                        CancelButtonColor = PresentationTheme.CustomAppTheme.AccentColor
                    }.Assign (out searchBar),
                    new ListView {
                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                        RowHeight = 70,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        SeparatorVisibility = SeparatorVisibility.None,
                        ItemTemplate = new DataTemplate (typeof (ImportContactViewCell)),
                        SelectionMode = ListViewSelectionMode.None,
                        IsPullToRefreshEnabled = true,
                        RefreshCommand = new Command (Load),
                    }.Assign (out listView),
                },
            };

            searchBar.TextChanged += SearchBar_TextChanged;
            listView.ItemTapped += ListView_ItemTapped;
            // Search typing does not filter directly; each change goes through this DelayedAction,
            // created with a delay value of 500, which runs FilterItems.
            searchDelayAction = new DelayedAction (FilterItems, 500, true);
        }

        public ImportContactsViewModel ViewModel { get; private set; }

        private void FilterItems ()
        {
            // Null or empty search text restores the full list. Otherwise names are matched with
            // ordinal, case-sensitive Contains: "ann" matches "Joanna" but not "Anna". If nothing
            // is loaded, allContacts is null and so is the source.
            listView.ItemsSource = string.IsNullOrEmpty (searchBar.Text) ? allContacts : allContacts?.Where (x => x.Name.Contains (searchBar.Text)).ToList ();
        }

        private void SearchBar_TextChanged (object sender, TextChangedEventArgs e)
        {
            searchDelayAction.ExecuteWithDelay ();
        }

        private void ListView_ItemTapped (object sender, ItemTappedEventArgs e)
        {
            if (e.Item is ImportContactItemViewModel item) {
                // Toggling the shared item object keeps the selection when the filter changes,
                // because filtering reuses the same instances.
                item.Selected = !item.Selected;
            }

            // Counts across all contacts, including ones hidden by the current filter. With a cap
            // of 3, a fourth selection gives 4 > 3 and shows the toast, but the item stays
            // selected.
            var count = allContacts.Count (x => x.Selected);
            if (maxSelectionsAllowed != null && count > maxSelectionsAllowed)
            {
                ShowMaxSelectionsReachedMessage (ViewModel);
            }
        }

        public void Cleanup ()
        {
            // Clears every subscriber to DialogDismissed, detaches both UI handlers and cancels
            // any pending delayed filter.
            DialogDismissed = null;
            searchBar.TextChanged -= SearchBar_TextChanged;
            searchDelayAction.Cancel ();
            listView.ItemTapped -= ListView_ItemTapped;
        }

        public bool Import ()
        {
            // Null when nothing was loaded; together with an empty selection this makes Import
            // return false without showing a dialog.
            var contactIds = allContacts?.Where (x => x.Selected).Select (x => x.Id).ToList ();
            if (contactIds != null && contactIds.Any ()) {
                var detailedContacts = ContactProvider.GetContactDetails (contactIds);
                // The import count later reported is the number of detailed contacts the provider
                // returned, not the number of ids sent.
                var result = ViewModel.Import (detailedContacts);

                if (ViewModel.ImportStatus == ImportStatus.OverLimitReached)
                {
                    // Stores the limit from the view model so later taps are checked against it.
                    MaxSelectionsAllowed = ViewModel.MaxSelectionsAllowed;
                }

                ShowResultDialog (ViewModel.ImportStatus, detailedContacts.Count, ViewModel.ImportLimit.RecordLimit,
                                    OnDialogDismissed, ViewModel.ObjectType);

                return result;
            }
            return false;
        }

        private void OnDialogDismissed ()
        {
            DialogDismissed?.Invoke ();
        }

        public int? MaxSelectionsAllowed
        {
            get
            {
                return this.maxSelectionsAllowed;
            }
            set
            {
                this.maxSelectionsAllowed = value;
            }
        }

        public void ClearSearch() {
            this.searchBar.Text = null;
        }

        protected override void OnAppearing ()
        {
            base.OnAppearing ();
            // Later reloads come only from pull-to-refresh, which calls Load through
            // RefreshCommand.
            if (!loaded) {
                loaded = true;
                Load ();
            }
        }

        public void Load ()
        {
            var allContactsFromDevice = ContactProvider.GetContactsForList (ViewModel.AddressBookId);
            // Builds new item view models each time, so a reload drops all current selections. A
            // null provider result leaves allContacts null.
            allContacts = allContactsFromDevice?.Select (
                x => new ImportContactItemViewModel {
                    Id = x.Id,
                    Name = x.Name,
                    Organisation = x.Organisation,
                    RawAvatarBytes = x.RawAvatarBytes
                }).ToList ();
            listView.ItemsSource = allContacts;
            // Ends the pull-to-refresh spinner; this also runs when Load is called from
            // OnAppearing.
            listView.IsRefreshing = false;
        }

        /// <summary>
        /// Chooses a localized title and message for the status, then shows them on the main thread
        /// whichever thread calls this.
        /// </summary>
        public static void ShowResultDialog (ImportStatus status, int importCount, int recordLimit, Action onDialogDismissed, ObjectType objectType)
        {
            string title = null;
            string message = null;

            var objectLabel = new FullObjectType(objectType).ToPluralLabel();

            switch (status) {
                case ImportStatus.Success:
                    title = string.Format (ResourceName.TX_IMPORT_SUCCESS_TITLE.ToLocalized (), objectLabel);
                    message = string.Format (ResourceName.TX_IMPORT_SUCCESS_MESSAGE.ToLocalized (), objectLabel);
                    break;

                case ImportStatus.OverLimitReached:
                    title = ResourceName.TX_IMPORT_OVER_LIMIT_TITLE.ToLocalized ();
                    message = string.Format (ResourceName.TX_IMPORT_OVER_LIMIT_MESSAGE.ToLocalized (), objectLabel, recordLimit);
                    break;

                case ImportStatus.LimitReached:
                    // LimitReached sets only a message and leaves the title null.
                    message = string.Format (ResourceName.TX_IMPORT_LIMIT_REACHED_MESSAGE.ToLocalized (), objectLabel);
                    break;

                case ImportStatus.None:
                case ImportStatus.Error:
                    title = ResourceName.TX_IMPORT_ERROR_TITLE.ToLocalized ();
                    message = ResourceName.TX_IMPORT_ERROR_MESSAGE.ToLocalized ();
                    break;
            }

            Device.BeginInvokeOnMainThread (() => ShowResultElementDialog (status, importCount, title, message, onDialogDismissed, objectType));
        }

        private static void ShowResultElementDialog (ImportStatus status, int importCount, string title, string message, Action onDialogDismissed, ObjectType objectType)
        {
            // toast for one import contact, like it was in Android
            if (status == ImportStatus.Success && importCount == 1) {
                onDialogDismissed?.Invoke ();
                AlrivanServices.ToastProvider.ShowToast (string.Format (ResourceName.TX_IMPORT_SINGLE_SUCCESS.ToLocalized (), new FullObjectType(objectType).ToSingularLabel()));
            }
            else {
                // Here the callback runs when the user dismisses the dialog.
                AlrivanServices.DialogPresenter.Show (title, message, onDialogDismissed);
            }
        }

        public static void ShowMaxSelectionsReachedMessage (ImportContactsViewModel viewModel)
        {
            // Shows the view model's message as a toast; selections are not changed.
            AlrivanServices.ToastProvider.ShowToast (viewModel.MaxSelectionsReachedMessage);
        }

        public static void ShowSelectionsOverLimitMessage (ImportContactsViewModel viewModel)
        {
            AlrivanServices.ToastProvider.ShowToast (viewModel.SelectionsOverLimitMessage);
        }

        /// <summary>
        /// Exposes the full unfiltered list, not what the list view currently shows.
        /// </summary>
        public List<ImportContactItemViewModel> AllContacts => allContacts;
    }
}
