/*
 * Builds a dialog that lists items for the user to pick one, with an optional search bar that
 * filters them and Cancel/OK buttons. Search text is stored in query, and after a 400 ms throttle
 * UpdateItemsSource runs on the main thread to rebuild the list from ItemsSource. Subclasses may
 * override that method to fetch items instead. Selecting a row raises OnSelected while the page is
 * shown, and Cleanup drops the callers' handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Generic page for selecting single item. Searching is also supported. <see cref="ItemTemplate"/> (or <see cref="GroupHeaderTemplate"/> if grouping is used) should also be defined.
    /// </summary>
    public class SelectorPage<T> : DialogPage, ICleanable
    {
        protected ListView listView;
        SearchBar searchBar;
        ActionThrottler actionThrottler;
        /// <summary>
        /// Holds the latest search text and is shared with subclasses. It stays null until the
        /// search bar first changes.
        /// </summary>
        protected string query;
        StackLayout buttonsLayout;

        public bool WrapContentHeight { get; set; } = true;

        public event Action<T> OnSelected;
        public event Action OkTapped;
        public event Action CancelTapped;

        public SelectorPage(string title, Action<T> onSelected = null)
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            if (onSelected != null)
            {
                OnSelected += onSelected;
            }

            actionThrottler = new ActionThrottler();

            // The rows are the title, the search bar (hidden until CanSearch is set), the list
            // taking the remaining height, and the button bar added to row 3 below.
            Content = new Grid
            {
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Auto },
                    { 2, GridLength.Star },
                    { 3, GridLength.Auto }
                }),

                Children =
                {
                    CreateTitleView(title).Row(0).Col(0),

                    new SearchBar
                    {
                        IsVisible = false, 
                        Placeholder = ResourceName.loc_search.ToLocalized()
                    }.Assign(out searchBar)
                    .Row(1)
                    .Col(0),

                    new ListView
                    {
                        BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                        HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                        SeparatorVisibility = SeparatorVisibility.None
                    }.Assign(out listView)
                    .Row(2).Col(0),
                }
            };

            Grid grid = (Grid)Content;

            //create actions view
            buttonsLayout = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
            };

            grid.Children.Add(buttonsLayout.Row(3).Col(0,1));
            buttonsLayout.Children.Add(FormThemes.CreateDialogButton(ResourceName.loc_cancel.ToLocalized()).Tap(new Command(OnCancelTapped)).FillExpandH());

            // Keeps the list sized to its content; assigning CanSearch replaces this behavior.
            listView.Behaviors.Add(new ListViewWrapContentHeight());
            searchBar.TextChanged += OnSearchChanged;
        }

        protected virtual View CreateTitleView(string title)
        {
            return FormThemes.CreateDialogTitle(title);
        }

        /// <summary>
        /// Drops every caller-supplied handler and the search subscription. The list's selection
        /// handler is removed separately, in OnDisappearing.
        /// </summary>
        public virtual void Cleanup()
        {
            OnSelected = null;
            searchBar.TextChanged -= OnSearchChanged;
            OkTapped = null;
            CancelTapped = null;
        }

        ContentView okDialogButton;
        public ContentView OkDialogButton => okDialogButton;

        public ListView ListView => listView;

        bool showOkButton;
        public bool ShowOkButton
        {
            get => showOkButton;
            set
            {
                showOkButton = value;
                // The OK button is created on the first assignment and placed to the right of
                // Cancel. Later assignments only update the stored flag.
                if (okDialogButton == null)
                {
                    buttonsLayout.Children.Add(
                        FormThemes.CreateDialogButton(ResourceName.loc_ok.ToLocalized())
                            .Tap(new Command(OnOkTapped))
                            .Assign(out okDialogButton)
                            .FillExpandH());
                }
            }
        }

        void OnOkTapped()
        {
            OkTapped?.Invoke();
        }

        void OnSearchChanged(object sender, TextChangedEventArgs e)
        {
            query = e.NewTextValue;

            // ActionThrottler decides, with a 400 ms interval, when the refresh runs; by then
            // query already holds the newest text.
            actionThrottler.Throttle(OnThrottledSearchChanged, 400);
        }

        protected virtual void OnThrottledSearchChanged()
        {
            // UpdateItemsSource is queued on the main thread because it assigns ListView
            // properties.
            Device.BeginInvokeOnMainThread(() => UpdateItemsSource());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This handler is attached only while the page is visible, so OnSelected is not raised
            // for selections made while it is off screen.
            listView.ItemSelected += SortOrderListView_ItemSelected;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            listView.ItemSelected -= SortOrderListView_ItemSelected;
        }

        void SortOrderListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // SelectedItem yields default(T) when the selected object is not a T.
            OnSelected?.Invoke(SelectedItem);
        }

        public DataTemplate ItemTemplate
        {
            get => listView.ItemTemplate;
            set => listView.ItemTemplate = value;
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => listView.GroupHeaderTemplate;
            set => listView.GroupHeaderTemplate = value;
        }

        IEnumerable itemsSource;

        public virtual IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                // Every assignment refreshes the list and applies the current search filter.
                itemsSource = value;
                UpdateItemsSource();
            }
        }

        public IValueConverter ValueConverter { get; set; }

        protected virtual void UpdateItemsSource()
        {
            IEnumerable itemsSource = this.ItemsSource;

            // Filtering applies only when the search bar is shown and the query is non-empty;
            // otherwise the source is shown as is. With grouping on, only ItemsHolder entries are
            // kept, each rebuilt with its matching children, so a group with no match stays as an
            // empty group.
            if (CanSearch && !String.IsNullOrEmpty(query))
            {
                var sourceItems = itemsSource.Cast<object>();
                if (listView.IsGroupingEnabled)
                {
                    var newItems = new List<ItemsHolder>();

                    foreach (var groupOrItem in sourceItems)
                    {
                        var group = groupOrItem as ItemsHolder;
                        if (group != null)
                        {
                            newItems.Add(new ItemsHolder(group.Header, ((IEnumerable<object>)group).Where(FilterWhereClause)));
                        }
                    }

                    itemsSource = newItems;
                }
                else
                {
                    // The filter is lazy, so FilterWhereClause reads query whenever the ListView
                    // enumerates the result.
                    itemsSource = sourceItems.Where(FilterWhereClause);
                }
            }

            listView.ItemsSource = itemsSource;
        }

        bool FilterWhereClause(object x)
        {
            // Items are compared by the text ValueConverter produces. With no converter, or a null
            // result, nothing matches, so a search shows an empty list.
            string valueToCompare = this.ValueConverter
              ?.Convert(x, null, null, null)
              ?.ToString();

            // This is a case-insensitive substring test: the query "ab" matches an item whose
            // converted text is "Table".
            return valueToCompare?.Contains(query, StringComparison.OrdinalIgnoreCase) == true;
        }

        public bool CanSearch
        {
            get => searchBar.IsVisible;
            set
            {
                searchBar.IsVisible = value;
                // Clearing removes every behavior, including any added by callers. The wrap-height
                // behavior is restored only when searching is enabled.
                listView.Behaviors.Clear();
                if (value)
                {
                    listView.Behaviors.Add(new ListViewWrapContentHeight());
                }
            }
        }

        protected bool IsSearching => !String.IsNullOrEmpty(query);

        public T SelectedItem
        {
            get => listView.SelectedItem is T t ? t : default(T);
            set
            {
                listView.SelectedItem = value;

                if (Device.RuntimePlatform == Device.iOS)
                {
                    listView.ScrollToTop();
                }
            }
        }

        public bool IsGroupingEnabled
        {
            get => listView.IsGroupingEnabled;
            set => listView.IsGroupingEnabled = value;
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get => listView.VerticalScrollBarVisibility;
            set => listView.VerticalScrollBarVisibility = value;
        }

        private async void OnCancelTapped()
        {
            // Captured before awaiting the dismissal, so the handlers subscribed at tap time still
            // run even if the event is cleared meanwhile, for instance by Cleanup.
            var currentCancelTapped = CancelTapped;
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            currentCancelTapped?.Invoke();
        }
    }
}
