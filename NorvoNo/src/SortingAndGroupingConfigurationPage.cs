/*
 * Builds a two-tab page where the user picks a sort field and order and, when the view model
 * supports grouping, a group-by field and order. The constructor builds both tab views up front
 * through CreateTab and CreatePageContent, and the tab bar swaps them into one container through
 * UpdateContent. Radio-button and selector events write each choice straight into the shared view
 * model. Per-tab button lists let ToggleRadioButton and OnReset keep the check marks in step. A
 * caller awaits ApplyConfigurationAsync, which yields the view model when the page disappears, or
 * a cancellation if Cleanup runs first.
 */
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Reference;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class SortingAndGroupingConfigurationPage : CancelableContentPage, ICleanable
    {
        #region private members
        /// <summary>
        /// OnDisappearing completes this with the view model and Cleanup cancels it; the Try calls
        /// make whichever comes second do nothing.
        /// </summary>
        private readonly TaskCompletionSource<SortingAndGroupingConfigurationViewModel> configurationTcs = new TaskCompletionSource<SortingAndGroupingConfigurationViewModel>();
        private SortingAndGroupingConfigurationViewModel viewModel;
        private ContentView contentContainer;
        /// <summary>
        /// Index 0 is the sorting tab and index 1 the grouping tab, matching the order of the tab
        /// bar titles.
        /// </summary>
        private View[] tabs;
        /// <summary>
        /// Holds the buttons of rows that have a real field name, while the None lists hold rows
        /// whose FIELD_NAME is null. ToggleRadioButton and OnReset walk these lists to keep one
        /// check per tab.
        /// </summary>
        private List<ThemedRadioButton> sortingRadioButtons = new List<ThemedRadioButton>();
        private List<ThemedRadioButton> sortingNoneRadioButtons = new List<ThemedRadioButton>();
        private List<ThemedRadioButton> groupingRadioButtons = new List<ThemedRadioButton>();
        private List<ThemedRadioButton> groupingNoneRadioButtons = new List<ThemedRadioButton>();
        /// <summary>
        /// Horizontal inset shared by the field rows and the sort order selector so that they line
        /// up.
        /// </summary>
        private const double contentPadding = 70;
        #endregion

        public SortingAndGroupingConfigurationPage(SortingAndGroupingConfigurationViewModel viewModel)
        {
            this.viewModel = viewModel;
            Title = viewModel.Title;
            CancelText = ResourceName.PageLabel_Cancel.ToLocalized();
            this.SetSafeAreas();
            // Both tabs list the same SORT_FIELDS. Only the grouping tab gets a leading None row
            // (includeNone true), and each tab gets its own handlers and button lists.
            tabs = new[]
                    {
                        CreateTab(viewModel.SelectedSortOrderOrDefault, viewModel.SelectedSortField, viewModel.FilterViewOptions.SORT_FIELDS, false,
                        OnSortingFieldChanged,
                        OnSortingSortOrderChanged,sortingNoneRadioButtons,sortingRadioButtons),
                            CreateTab(viewModel.SelectedGroupByOrderOrDefault, viewModel.SelectedGroupByField, viewModel.FilterViewOptions.SORT_FIELDS, true,
                        OnGroupByFieldChanged,
                        OnGroupBySortOrderChanged,groupingNoneRadioButtons,groupingRadioButtons)
            };

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            // The tab bar is hidden when grouping is not supported, which leaves only the sorting
            // tab reachable, although both tabs are still built.
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Children =
                {
                    new TabBarView
                    {
                        BackgroundColor = PresentationTheme.CustomAppTheme.ToolbarBackgroundColor,
                        SelectedTextColor = PresentationTheme.CustomAppTheme.ToolbarItemColor,
                        UnselectedTextColor = PresentationTheme.CustomAppTheme.ToolbarItemColor.WithTransparency(128),
                        Tabs =
                        {
                            ResourceName.PageTitle_Sorting.ToLocalized(),
                            ResourceName.PageTitle_Grouping.ToLocalized()
                        },
                        SelectionCommand = new Command<int>(x => UpdateContent(x)),
                            IsVisible=viewModel.SupportsGrouping
                    },
                    new ContentView().Assign(out contentContainer)
                }
            };
            Content = layout;

            // Shows the sorting tab first; contentContainer was already assigned through Assign in
            // the layout initializer above.
            UpdateContent(0);
        }

        #region Create 
        /// <summary>
        /// Swaps the chosen prebuilt tab into the container, so selections made on a tab survive
        /// switching away and back. Positions at or past the tab count are ignored.
        /// </summary>
        private void UpdateContent(int position)
        {
            if (contentContainer == null ||
                position >= tabs.Length)
                return;

            contentContainer.Content = tabs[position];
        }
        #endregion
        #region events
        /// <summary>
        /// Runs when a sorting row is activated. The row's BindingContext is its SortField, which
        /// is stored as the selection before the other rows of this tab are unchecked.
        /// </summary>
        void OnSortingFieldChanged(object sender, CheckedChangedEventArgs e)
        {

            if (sender is ThemedRadioButton radioButton &&
            radioButton.BindingContext is SortField sortField)
            {
                viewModel.SelectedSortField = sortField;
                ToggleRadioButton(radioButton, sortingNoneRadioButtons, sortingRadioButtons);
            }
        }
        /// <summary>
        /// Receives the order chosen in the sorting tab's segmented selector.
        /// </summary>
        void OnSortingSortOrderChanged(SortOrder sortOrder)
        {
            viewModel.SelectedSortOrder = sortOrder;
        }
        /// <summary>
        /// Works like OnSortingFieldChanged for the grouping tab. Picking the None row stores that
        /// placeholder SortField, whose FIELD_NAME is null, rather than null itself.
        /// </summary>
        void OnGroupByFieldChanged(object sender, CheckedChangedEventArgs e)
        {
            if (sender is ThemedRadioButton radioButton &&
            radioButton.BindingContext is SortField sortField)
            {
                viewModel.SelectedGroupByField = sortField;
                ToggleRadioButton(radioButton, groupingNoneRadioButtons, groupingRadioButtons);
            }
        }
        void OnGroupBySortOrderChanged(SortOrder sortOrder)
        {
            viewModel.SelectedGroupByOrder = sortOrder;
        }
        #endregion
        #region ICleanup
        /// <summary>
        /// Cancels the pending result so that an awaiting caller sees a canceled task; if
        /// OnDisappearing has already set the result, this does nothing.
        /// </summary>
        public void Cleanup()
        {
            configurationTcs?.TrySetCanceled();
        }
        #endregion
        #region override
        /// <summary>
        /// Adds a Reset entry to the overflow toolbar menu each time the page appears.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.AddOverflowToolbarItems(
             new ToolbarItem
             {
                 Text = ResourceName.PageLabel_Reset.ToLocalized(),
                 Command = new Command(OnReset)
             });
        }

        /// <summary>
        /// A grouped configuration still set to order None is given Ascending, so the awaiting
        /// caller does not receive grouping without a direction.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (viewModel.IsGrouped &&
                viewModel.SelectedGroupByOrder == SortOrder.None)
            {
                viewModel.SelectedGroupByOrder = SortOrder.Ascending;
            }

            configurationTcs?.TrySetResult(viewModel);
        }

        /// <summary>
        /// Clears both tabs by unchecking every field row and checking every None row, then sets
        /// the view model's fields to null and its orders to None. The segmented selectors are not
        /// touched here, so they keep showing their last order.
        /// </summary>
        private void OnReset()
        {
            sortingRadioButtons.ForEach(item => item.IsChecked = false);
            sortingNoneRadioButtons.ForEach(item => item.IsChecked = true);
            groupingRadioButtons.ForEach(item => item.IsChecked = false);
            groupingNoneRadioButtons.ForEach(item => item.IsChecked = true);
            viewModel.SelectedSortField = null;
            viewModel.SelectedSortOrder = SortOrder.None;
            viewModel.SelectedGroupByField = null;
            viewModel.SelectedGroupByOrder = SortOrder.None;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Builds one tab from three parts: a separator line shown only on Android, a scrollable
        /// list of radio-button rows, and a segmented selector whose ItemSelected calls
        /// sortOrderSelected.
        /// </summary>
        private View CreateTab(SortOrder selectedSortOrder, SortField selectedSortField, List<SortField> sortFields, bool includeNone, EventHandler<CheckedChangedEventArgs> radioButtonHandler, Action<SortOrder> sortOrderSelected, List<ThemedRadioButton> noneRadioButtons, List<ThemedRadioButton> radioButtons)
        {

            // ToList makes a new alphabetized list, so inserting the None row below does not
            // change the view model's SORT_FIELDS.
            sortFields =
                (from x in sortFields
                    orderby x.FIELD_LABEL
                    select x).ToList();
            // Inserted after sorting so that None stays first. Its FIELD_NAME is left null, which
            // is how CreatePageContent tells it apart.
            if (includeNone)
                sortFields.Insert(0, new SortField { FIELD_LABEL = ResourceName.TableCellLabel_None.ToLocalized() });
            // Matching by name returns an element of this new list, which the ReferenceEquals
            // check in CreatePageContent needs. With no selection the lookup compares against
            // null, so the grouping tab selects its None row, while the sorting tab selects a row
            // only if some field has a null name.
            var selectedField = sortFields.FirstOrDefault(x => x.FIELD_NAME == selectedSortField?.FIELD_NAME);
            // A None order is shown as Descending in the selector; the view model's order changes
            // only when the user picks in the selector.
            if (selectedSortOrder == SortOrder.None)
                selectedSortOrder = SortOrder.Descending;
            // Each selector item pairs an order with an icon name.
            var orders = new List<KeyValuePair<SortOrder, string>>
            {
                new KeyValuePair<SortOrder, string>(SortOrder.Descending,"arrow-up"),
                new KeyValuePair<SortOrder, string>(SortOrder.Ascending,"arrow-down")
            };
            var tab = new ContentView
            {
                Content = new StackLayout
                {
                    Margin=0,
                    Padding = 0,
                    Spacing = 0,
                    Children =
                    {
                        new BoxView
                        {
                            Color = PresentationTheme.CustomAppTheme.SeparatorLineColor,
                            HeightRequest = FormThemes.SeparatorHeight,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            IsVisible = Device.RuntimePlatform == Device.Android,
                            Margin = new Thickness(0,0,0,2)
                        },
                        new ScrollView
                        {
                            Padding = 0,
                            VerticalOptions = LayoutOptions.Start,
                            Content=CreatePageContent(selectedField,sortFields,radioButtonHandler, noneRadioButtons, radioButtons)
                        },
                        new SegmentedSelectorView<SortOrder>
                        {
                            BackgroundColor=PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                            Margin = new Thickness(contentPadding,0,contentPadding,5),
                            SelectedItem = selectedSortOrder,
                            MinimumHeightRequest = 40,
                            ItemsSource = orders
                        }.Assign(out var sortOrderSelector)
                    }
                }
            };
            // C# does not allow event subscription inside an object initializer, so the handler is
            // attached here through the variable captured by Assign.
            sortOrderSelector.ItemSelected += sortOrderSelected;
            return tab;
        }

        /// <summary>
        /// Builds one grid row per field. Each row has a radio button that is checked only when its
        /// SortField is the same object as the selected one, and a label that shows FIELD_LABEL and
        /// truncates at the tail.
        /// </summary>
        View CreatePageContent(SortField selectedSortField, List<SortField> sortFields, EventHandler<CheckedChangedEventArgs> radioButtonHandler, List<ThemedRadioButton> noneRadioButtons, List<ThemedRadioButton> radioButtons)
        {
            var stackLayout = new StackLayout { Spacing = 0, Padding = 0, Margin = 0, HorizontalOptions = LayoutOptions.FillAndExpand };
            // Android rows get no vertical margin around the radio button; other platforms get 8
            // above and 8 below.
            var paddingFieldLabelBottom = Device.RuntimePlatform == Device.Android
                ? 0
                : 8;
            foreach (var sortField in sortFields)
            {
                var grid = new Grid
                {
                    ColumnDefinitions = new Dictionary<int, GridLength>()
                    {
                        {0, GridLength.Auto },
                        {1, GridLength.Star },
                    }.ToColumnDefinitions(),
                    Children =
                    {
                        new ThemedRadioButton()
                        {
                            BindingContext = sortField,
                            Margin = new Thickness(contentPadding, paddingFieldLabelBottom, 0, paddingFieldLabelBottom),
                            BackgroundColor = Color.Transparent,
                            IsChecked = ReferenceEquals(selectedSortField, sortField),
                            CheckedColor = PresentationTheme.CustomAppTheme.AccentColor,
                            UncheckedColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                        }
                        .Assign(out var radioButton)
                        .RowCol(0, 0),
                        new Label
                        {
                            Padding=new Thickness(Device.RuntimePlatform== Device.Android ? 8 :32,0),
                            BindingContext = sortField,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            LineBreakMode = LineBreakMode.TailTruncation
                        }
                        .Bind(Label.TextProperty, ".", convert: (SortField x) =>x?.FIELD_LABEL)
                        .RowCol(0, 1)
                    }
                };
                // Activating the button itself passes its current IsChecked to the handler.
                radioButton.Command = new Command(() => radioButtonHandler?.Invoke(radioButton, new CheckedChangedEventArgs(radioButton.IsChecked)));
                // A null FIELD_NAME marks the None row, which OnReset checks and which a toggle on
                // any other row unchecks.
                if (sortField.FIELD_NAME == null)
                    noneRadioButtons.Add(radioButton);
                else
                    radioButtons.Add(radioButton);
                // Tapping anywhere on the row flips the button first and then reports the new
                // state to the same handler.
                grid.Tap(new Command(() => { radioButton.IsChecked = !radioButton.IsChecked; radioButtonHandler?.Invoke(radioButton, new CheckedChangedEventArgs(radioButton.IsChecked)); }));
                stackLayout.Children.Add(grid);
            }


            return stackLayout;
        }

        /// <summary>
        /// Captures the tapped button's state, unchecks every row of the tab, then sets the tapped
        /// one again. Both branches of the conditional yield true (true stays true, false becomes
        /// true), so the tapped button always ends checked and the tab keeps a single selection.
        /// </summary>
        void ToggleRadioButton(ThemedRadioButton radioButton, List<ThemedRadioButton> noneRadioButtons, List<ThemedRadioButton> radioButtons)
        {
            var radioValue = radioButton.IsChecked;
            noneRadioButtons.ForEach(x => x.IsChecked =  false);
            radioButtons.ForEach(x => x.IsChecked = false);
            radioButton.IsChecked = radioValue ? radioValue : !radioValue;
        }


        #endregion

        #region public methods
        /// <summary>
        /// Callers await this to get the edited view model when the user leaves the page, or a
        /// cancellation if Cleanup runs first.
        /// </summary>
        public Task<SortingAndGroupingConfigurationViewModel> ApplyConfigurationAsync()
        {
            return (configurationTcs?.Task ?? Task.FromResult((SortingAndGroupingConfigurationViewModel)null));
        }

        #endregion
    }
}
