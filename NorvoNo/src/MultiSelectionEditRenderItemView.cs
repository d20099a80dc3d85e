using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.BL;
using NorvoNo.Presentation;

namespace NorvoNo
{
    /// <summary>
    /// A element that displays an item selector dialog to the user when tapped.
    /// The user can make multiple selections from the dialog.
    /// </summary>
    /// <typeparam name="TKey">A class to represent the key of a selectable item.</typeparam>
    /// <typeparam name="TValue">A class to represent the value of a selectable item.</typeparam>
    public class MultiSelectionEditRenderItemView<TKey, TValue> : EntityRenderItemView, IEditable, IErrorMessageView, ICleanable, ISelectionInputDisplayElement<TKey>, IRequiredFieldView
    {
        private Label titleView;
        private EditLabel valueView;
        private EditFieldHelpView editFieldHelpView;
        private EditFieldErrorView editFieldErrorView;
        private EditFieldRequiredIndicatorView editFieldRequiredView;

        // Backing for ItemsSource implementation.
        private IEnumerable itemsSource;

        // Backing for KeysValueFormatter implementation.
        private Func<IEnumerable<TKey>, string> keysValueFormatter;

        // Selector dialog over which to call delegates as items are selected.
        private SelectorPage<ItemHolder<TKey>> page;

        // Items selected after the user taps the positive button in the selector dialog.
        private HashSet<ItemHolder<TKey>> pendingSelectedItems = new HashSet<ItemHolder<TKey>>();

        /// <summary>
        /// Raised when the selected keys have changed.
        /// </summary>
        public event Action<IEnumerable<TKey>> SelectionsChanged;

        /// <summary>
        /// Constructor.
        /// </summary>
        public MultiSelectionEditRenderItemView()
        {
            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    // Height of the first row is whatever it needs to be in order to render the key Title text.
                    { Row.Title, GridLength.Auto },
                    // Height of the second row is whatever it needs to be in order to render the key Value text.
                    { Row.Value, GridLength.Auto }
                }.ToRowDefinitions(),

                Children =
                {
                    // Title.
                    // Render the key title in the top row.
                    new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary }
                        .Margin(0)
                        .Font(size: FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out titleView)
                    .Row(Row.Title),
                    // Value.
                    // Render the value in the bottom row.
                    EntityRenderItemView.CreateValueRow(
                        new EditLabel
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                            Command = new Command(OnClick)
                        }
                            .Margin(0).Font(size: 16)
                            .FillExpandH()
                            .Assign(out valueView),
                        out editFieldHelpView, out StackLayout grid, out editFieldRequiredView)
                    .Row(Row.Value),

                    // Error Message
                    new EditFieldErrorView { IsVisible = false }
                        .Right()
                        .CenterV()
                        .Assign(out editFieldErrorView)
                }
            }
            .FillExpandH()
            .Padding(FormThemes.EditItemViewThickness);

            // On iOS the value is bold and the error view sits in the title row spanning both
            // rows; elsewhere it shares the value row, overlaying the right end of the value.
            if (Device.RuntimePlatform == Device.iOS)
            {
                valueView.FontAttributes = FontAttributes.Bold;
                valueView.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }

            valueView.TextChanged += OnValueTextChanged;

            // The title starts hidden, because the value text is empty until a selection or
            // formatter fills it.
            UpdateTitleViewOpacity(null);
        }

        private void OnValueTextChanged(object sender, TextChangedEventArgs e)
        {
            // The title label shows only while the value has text, so it is hidden (opacity 0) for
            // an empty or null value and fully shown otherwise.
            UpdateTitleViewOpacity(e.NewTextValue);
            // Any change to the displayed value clears a pending validation error, including
            // changes made from code through SelectedKeys or ItemsSource.
            this.ErrorMessage = null;
        }

        private void UpdateTitleViewOpacity(string value)
        {
            titleView.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;
        }

        /// <summary>
        /// Items that are visible in the selector dialog and, once the selector dialog has been committed to,
        /// are used to update the Value property.
        /// The element is considered disabled whenever ItemsSource is null.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                UpdateValue();
            }
        }

        /// <summary>
        /// Function to construct the string value from SelectedKeys.
        /// </summary>
        public Func<IEnumerable<TKey>, string> KeysValueFormatter
        {
            get => keysValueFormatter;
            set
            {
                keysValueFormatter = value;
                UpdateValue();
            }
        }

        /// <summary>
        /// Indicates when the selector dialog has changed the Value.
        /// </summary>
        public event Action<IEditable> Edited;

        /// <summary>
        /// Enable search in list of values.
        /// </summary>
        public bool CanSearch { get; set; }

        /// <summary>
        /// Responds to the user's tap by showing the selector dialog, giving the user an opportunity to examine and
        /// change the selected items.
        /// </summary>
        private async void OnClick()
        {
            // A null ItemsSource means the element is disabled, so a tap does nothing.
            if (ItemsSource == null)
            {
                return;
            }

            // Grouping is enabled only when the source is a sequence of ItemsHolder; any other
            // source is shown as a flat list.
            var isGroupingEnabled = ItemsSource is IEnumerable<ItemsHolder>;
            // Search is forced on once the source holds 20 or more entries, counted before
            // VisibleKeys filtering, so CanSearch can only add search, never remove it.
            var canSearch = ItemsSource.Cast<object>().Count() >= 20 || CanSearch;

            // The pending set is rebuilt from SelectedKeys on every open, so toggles left over
            // from an earlier dialog never leak into this one.
            pendingSelectedItems.Clear();
            // Only KeyValuePair<TKey, TValue> entries survive OfType, so entries of any other
            // shape are silently dropped from the dialog.
            var items = ItemsSource.Filter<TKey, TValue>(VisibleKeys)
                .OfType<KeyValuePair<TKey, TValue>>()
                .Select(x =>
                {
                    // A null SelectedKeys counts as nothing selected rather than throwing.
                    bool isSelected = this.SelectedKeys?.Contains(x.Key) == true;
                    var item = new ItemHolder<TKey>
                    {
                        Item = x.Key,
                        Label = x.Value?.ToString(),
                        IsSelected = isSelected
                    };

                    if (isSelected)
                    {
                        // Preselected items go into the pending set up front; otherwise pressing
                        // OK without touching anything would clear the existing selection.
                        pendingSelectedItems.Add(item);
                    }

                    return item;
                }).ToList();

            // Construct a page for presenting the collection in which the user will make their selection.
            page = new SelectorPage<ItemHolder<TKey>>(Title, DialogValueSelected)
            {
                // Support grouping of values if the ItemsSource occurs to be grouped.
                IsGroupingEnabled = isGroupingEnabled,
                GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell)),

                // Pass to the page a collection of possible values over which the user can select.
                ItemsSource = items,

                // Define for use in rendering the itemized list one item at a time in a cell.
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),

                // Instantiate with a positive button for use in committing the user's selections.
                ShowOkButton = true,
                // Instantiate with optional support for searching the itemized list.
                CanSearch = canSearch,

                // Pass the ValueConverter in order to translate non-localized values that occurs in the multi-select into
                // localized values.
                ValueConverter = this.ValueConverter
            };

            // Instantiate with method to call when the user taps the positive button in the selector dialog.
            page.OkTapped += DialogPositiveSelected;
            // Cancel discards the pending toggles; SelectedKeys is left as it was.
            page.CancelTapped += CancelDialog;

            // Display the selector dialog.
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(page);
        }

        /// <summary>
        /// Optional value converter to use when rendering value list.
        /// </summary>
        public IValueConverter ValueConverter { get; set; }

        /// <summary>
        /// Responds to the user's selection of one of the possible values in the selector dialog by toggling its selection.
        /// </summary>
        /// <param name="item">Item holder.</param>
        private void DialogValueSelected(ItemHolder<TKey> item)
        {
            if (item != null)
            {
                // Each tap toggles the item, so the pending set always mirrors the items whose
                // IsSelected is true.
                item.IsSelected = !item.IsSelected;

                if (item.IsSelected)
                {
                    pendingSelectedItems.Add(item);
                }
                else
                {
                    pendingSelectedItems.Remove(item);
                }

                // The list selection is cleared so the same row can be tapped again to toggle it
                // back; otherwise a second tap on a selected row raises no new selection.
                page.ListView.SelectedItem = null;
            }
        }

        /// <summary>
        /// Responds to the user's tap of the positive button in the selector dialog by dismissing the dialog
        /// and applying the user's selections.
        /// </summary>
        private async void DialogPositiveSelected()
        {
            // Dismiss the selector dialog.
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            // Keys come out in hash set order, not list order, so the resulting selection order is
            // not guaranteed to match the dialog.
            var newSelectedKeys = pendingSelectedItems.Select(x => x.Item).Cast<TKey>().ToList();
            // SetSelection raises SelectionsChanged and Edited even when the keys are unchanged.
            SetSelection(newSelectedKeys);
            ErrorMessage = null;
        }

        public void SetSelection(TKey value)
        {
            // A single key is wrapped in a one-element list, so a null key becomes a list holding
            // null rather than an empty selection.
            SetSelection(new List<TKey> { value });
        }

        public void SetSelection(IEnumerable<TKey> values)
        {
            // Assigning SelectedKeys refreshes Value first, so handlers of both events see the
            // updated text.
            SelectedKeys = values;
            SelectionsChanged?.Invoke(SelectedKeys);
            Edited?.Invoke(this);
        }

        public void Cleanup()
        {
            // The handler is detached before ItemsSource is nulled; the UpdateValue this triggers
            // then leaves the error and title state untouched.
            valueView.TextChanged -= OnValueTextChanged;

            ItemsSource = null;
            // Dropping all subscribers lets the view be released without outside handlers keeping
            // it alive.
            SelectionsChanged = null;
            Edited = null;
        }

        // Backing for SelectedKeys.
        private IEnumerable<TKey> selectedKeys;

        /// <summary>
        /// Collection of values (or keys into collections of values) that will appear in the element's summary text
        /// form and by which the element determines what to show in the generated selection dialog as pre-selected. 
        /// </summary>
        public IEnumerable<TKey> SelectedKeys
        {
            get => selectedKeys;
            set
            {
                selectedKeys = value;
                UpdateValue();
            }
        }

        /// <summary>
        /// Invokes the keys value formatter or concatenates the selected key-value pairs in text form
        /// and updates the element's summary value.
        /// </summary>
        protected virtual void UpdateValue()
        {
            // A formatter that returns null or an empty string falls back to the default lookup of
            // values from ItemsSource.
            var sb = KeysValueFormatter?.Invoke(SelectedKeys);
            if (string.IsNullOrEmpty(sb))
            {
                sb = ItemsSource?.GetValueFromKey<TKey, TValue>(SelectedKeys);
            }
            // Value is never null; with no formatter result and no ItemsSource it becomes the
            // empty string.
            Value = sb ?? String.Empty;
        }

        /// <summary>
        /// Filter the possible selections to only the given keys. 
        /// </summary>
        public IEnumerable<TKey> VisibleKeys { get; set; }

        public void CancelDialog()
        {
            // Clearing here only matters for the pending set; the next open rebuilds it anyway.
            pendingSelectedItems.Clear();
        }

        /// <summary>
        /// Title - implemented as a Label - of the element and the title of the selection dialog as well.
        /// </summary>
        public string Title { get => titleView.Text;
            set
            {
                titleView.Text = value;
                // The help view carries the same title, so both must be set together.
                editFieldHelpView.Title = value;
            }
        }

        /// <summary>
        /// Value of the element.
        /// </summary>
        public string Value
        {
            get => valueView.Text;
            set => valueView.Text = value;
        }

        /// <summary>
        /// Small field, usually red, for indicating a validation error.
        /// </summary>
        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                // The error view is shown only for non-empty text; setting null or an empty string
                // hides it.
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        /// <summary>
        /// Enabled/disabled state.
        /// </summary>
        public bool Enabled
        {
            get => valueView.IsEnabled;
            set => valueView.IsEnabled = value;
        }

        /// <summary>
        /// Help text of the element; the help view is shown only when it is not empty.
        /// </summary>
        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                // The help view is shown only for non-empty help text.
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Placeholder text shown while the value is empty.
        /// </summary>
        public string Placeholder
        {
            get => valueView.Placeholder;
            set => valueView.Placeholder = value;
        }
        
        /// <summary>
        /// The view that shows the value.
        /// </summary>
        public EditLabel ValueView => valueView;

        /// <summary>
        /// Shows or hides the element's required state.
        /// </summary>
        public bool IsRequired
        {
            get => editFieldRequiredView.IsVisible;
            set => editFieldRequiredView.IsVisible = value;
        }

        /// <summary>
        /// Indexes the element's render item views.
        /// </summary>
        private enum Row
        {
            /// <summary>
            /// Index for the title.
            /// </summary>
            Title = 0,

            /// <summary>
            /// Index for the corresponding summary text.
            /// </summary>
            Value = 1
        }
    }
}
