/*
 * Provides a form field that shows a title over the display text of a selected key, and opens a
 * selector page of key/value pairs when the value label is tapped. Items come from ItemsSource or,
 * on the first tap, from itemsSourceFactory run through DialogPresenter.ExecuteWithRetry. The
 * CreateDataRing factories build such a factory, which loads all records once and caches them in a
 * dictionary shared with the SelectionChanged wrapper. Picking an item dismisses the page and
 * calls SetSelection. Setting SelectedKey, ItemsSource or KeyValueFormatter recomputes the shown
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpForMarkup;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using NorvoNo.BL.Contracts;

namespace NorvoNo
{
    public class SelectionInputEditRenderItemView<TKey, TValue> : EntityRenderItemView,
        ISelectionInputDisplayElement<TKey>,
        NorvoNo.Presentation.IEditable,
        IErrorMessageView,
        ICleanable,
        ISelectionInputShowSelector,
        IRequiredFieldView
    {
        /// <summary>
        /// The initializer runs its setters in order, and three of them call UpdateValue. With
        /// SelectedKey set before ItemsSource, the text is first empty, then looked up in the
        /// items, then formatted once KeyValueFormatter is set last.
        /// </summary>
        public static SelectionInputEditRenderItemView<TKey1, TValue1> Create<TKey1, TValue1>(
            string title,
            TKey1 selectedKey,
            IEnumerable itemsSource,
            Action<TKey1> selectionChanged = null,
            string automationId = null,
            Func<TKey1, string> keyValueFormatter = null)
        {
            var result = new SelectionInputEditRenderItemView<TKey1, TValue1>
            {
                Title = title,
                Placeholder = title,
                SelectedKey = selectedKey,
                ItemsSource = itemsSource,
                AutomationId = automationId,
                KeyValueFormatter = keyValueFormatter
            };
            if (selectionChanged != null)
            {
                result.SelectionChanged += selectionChanged;
            }
            return result;
        }

        /// <summary>
        /// Items load lazily, only when the field is tapped while ItemsSource is still null. No
        /// ItemsSource or formatter is set here, so the shown value stays empty until that load.
        /// The captured items dictionary is null until a load succeeds, and the selectionChanged
        /// wrapper passes that same instance.
        /// </summary>
        public static SelectionInputEditRenderItemView<long?, TValue1> CreateDataRing<TValue1>(
            string title,
            long? selectedKey,
            Action<Dictionary<long?, TValue1>, long?> selectionChanged = null,
            Func<KeyValuePair<long?, TValue1>, bool> wherePredicate = null,
            bool orderByValue = true,
            string automationId = null) where TValue1 : class, IEntityId, new()
        {
            Dictionary<long?, TValue1> items = null;

            var result = new SelectionInputEditRenderItemView<long?, TValue1>
            {
                Title = title,
                Placeholder = title,
                SelectedKey = selectedKey,
                itemsSourceFactory = () =>
                {
                    // A failed fetch leaves items null, so the next call tries again.
                    if (items == null)
                    {
                        // Blocks on the async fetch because the factory has to return the list
                        // synchronously.
                        var dr = AlrivanServices.DataRing.GetAll<TValue1>(true).GetAwaiter().GetResult();
                        if (dr.Success)
                        {
                            // ToDictionary throws ArgumentException if two records share an
                            // EntityId.
                            items = dr.Data.ToDictionary(x => (long?)x.EntityId);
                        }
                    }

                    var entries = items?.ToList();

                    if (orderByValue)
                    {
                        // Sorts by the value's ToString text; if loading failed, the factory
                        // throws InvalidOperationException instead of returning.
                        entries = items?.OrderBy(x => x.Value.ToString()).ToList() ?? throw new InvalidOperationException("Records could not be loaded");
                    }

                    if (wherePredicate != null)
                    {
                        entries = entries.Where(wherePredicate).ToList();
                    }

                    // Prepends a null key with a null value as the first row, so the user can
                    // clear the selection; records B(2), A(1) become [(null,null), (1,A), (2,B)].
                    entries.Insert(0, new KeyValuePair<long?, TValue1>(null, null));

                    return entries;
                },
                AutomationId = automationId
            };

            if (selectionChanged != null)
            {
                result.SelectionChanged += x => selectionChanged(items, x);
            }

            return result;
        }

        /// <summary>
        /// Same lazy loading as the long? overload, but TKey1 decides the key. long? keys by
        /// EntityId, string keys by EntityTextId, and any other type throws NotImplementedException
        /// inside the factory.
        /// </summary>
        public static SelectionInputEditRenderItemView<TKey1, TValue1> CreateDataRing<TKey1, TValue1>(
            string title,
            TKey1 selectedKey,
            Action<Dictionary<TKey1, TValue1>, TKey1> selectionChanged = null,
            Func<KeyValuePair<TKey1, TValue1>, bool> wherePredicate = null,
            bool orderByValue = true,
            string automationId = null) where TValue1 : class, IEntityId, new()
        {
            Dictionary<TKey1, TValue1> items = null;

            var result = new SelectionInputEditRenderItemView<TKey1, TValue1>
            {
                Title = title,
                Placeholder = title,
                SelectedKey = selectedKey,
                itemsSourceFactory = () =>
                {
                    if (items == null)
                    {
                        var dr = AlrivanServices.DataRing.GetAll<TValue1>(true).GetAwaiter().GetResult();
                        if (dr.Success)
                        {
                            if (typeof(TKey1) == typeof(long?))
                            {
                                items = new Dictionary<TKey1, TValue1>();
                                // Adding through the non-generic IDictionary avoids a compile-time
                                // cast to TKey1; a boxed EntityId is accepted as a long? key.
                                IDictionary iitems = items;

                                foreach (var item in dr.Data)
                                {
                                    iitems.Add(item.EntityId, item);
                                }
                            }
                            else if (typeof(TKey1) == typeof(string))
                            {
                                items = dr.Data.ToDictionary(x => (TKey1)Convert.ChangeType(x.EntityTextId, typeof(TKey1)));
                            }
                            else
                            {
                                throw new NotImplementedException($"{typeof(TKey1)} is not implemented");
                            }
                        }
                    }

                    var entries = items?.ToList();

                    if (orderByValue)
                    {
                        entries = items?.OrderBy(x => x.Value.ToString()).ToList() ?? throw new InvalidOperationException("Records could not be loaded");
                    }

                    if (wherePredicate != null)
                    {
                        entries = entries.Where(wherePredicate).ToList();
                    }

                    // default(TKey1) is null for both supported key types, so this gives the same
                    // empty first row as the long? overload.
                    entries.Insert(0, new KeyValuePair<TKey1, TValue1>(default, default));

                    return entries;
                },
                AutomationId = automationId
            };

            if (selectionChanged != null)
            {
                result.SelectionChanged += x => selectionChanged(items, x);
            }

            return result;
        }

        /// <summary>
        /// Grid row indices, turned into row definitions and Row(...) placements.
        /// </summary>
        private enum Row : int
        {
            Title = 0,
            Value = 1
        }

        public SelectionInputEditRenderItemView()
        {
            // The title label sits in row 0 and the value row with help and required indicators in
            // row 1. The error view is placed per platform below.
            Content =
            (
                new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,

                    RowDefinitions = new Dictionary<Row, GridLength>
                    {
                        { Row.Title, GridLength.Auto },
                        { Row.Value, GridLength.Auto }
                    }.ToRowDefinitions(),

                    Children =
                    {
                        new Label
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
                        }
                        .Margin(0)
                        .Font(size: FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out titleView)
                        .Row(Row.Title),
                        CreateValueRow(
                            new EditLabel
                            {
                                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                                Command = new Command(async () => await OnClick())
                            }
                            .Margin(0)
                            .Font(size: 16)
                            .FillExpandH()
                            .Assign(out valueView),
                            out editFieldHelpView, out _, out editFieldRequiredView)
                        .Row(Row.Value),
                        new EditFieldErrorView
                        {
                            IsVisible = false
                        }.CenterV().Right().Assign(out editFieldErrorView)
                    }
                }
                .Padding(FormThemes.EditItemViewThickness)
                .FillExpandH());

            // On iOS the error view spans both rows (row 0, span 2); elsewhere it sits only in the
            // value row.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    valueView.FontAttributes = FontAttributes.Italic;
                    valueView.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;

                    editFieldErrorView.Row(Row.Title, 2);
                    break;
                default:
                    editFieldErrorView.Row(Row.Value);
                    break;
            }

            valueView.TextChanged += OnValueTextChanged;
            // The value text is empty at construction, so the title starts hidden.
            UpdateTitleViewOpacity(null);
        }

        /// <summary>
        /// Runs for every text change, including those made by UpdateValue, so a new selection also
        /// clears a shown error.
        /// </summary>
        private void OnValueTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateTitleViewOpacity(e.NewTextValue);

            ErrorMessage = null;
        }

        /// <summary>
        /// The title works as a floating label: at opacity 0 it still takes its layout space, so
        /// the field does not change height when a value appears.
        /// </summary>
        private void UpdateTitleViewOpacity(string value) =>
            titleView.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;

        public string Title
        {
            get => titleView.Text;
            // Also feeds the help view's title, so help text is shown under the same heading.
            set
            {
                titleView.Text = value;
                editFieldHelpView.Title = value;
            }
        }

        public string Value
        {
            get => valueView.Text;
            set => valueView.Text = value;
        }

        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                UpdateValue();
            }
        }

        public Func<TKey, string> KeyValueFormatter
        {
            get => keyValueFormatter;
            set
            {
                keyValueFormatter = value;
                UpdateValue();
            }
        }

        public event Action<NorvoNo.Presentation.IEditable> Edited;

        /// <summary>
        /// The factory runs only when no ItemsSource is set. Its result is captured inside the
        /// delegate and kept only if the presenter reports success, and a null task counts as
        /// failure. Once ItemsSource is set, later taps reuse it without calling the factory.
        /// </summary>
        private async Task OnClick()
        {
            if (ItemsSource == null && itemsSourceFactory != null)
            {
                IEnumerable result = null;

                if (await (AlrivanServices.DialogPresenter.ExecuteWithRetry(Title, () => result = itemsSourceFactory()) ??
                    Task.FromResult(false)))
                {
                    ItemsSource = result;
                }
                else
                {
                    return;
                }
            }

            if (ItemsSource != null)
            {
                var grouping = ItemsSource is IEnumerable<ItemsHolder>;
                // The count covers top-level entries before VisibleKeys filtering, including any
                // empty first row, and counts groups for grouped sources. For example, 19 records
                // plus the empty row give 20 and enable search; CanSearch forces it on.
                var canSearch = ItemsSource.Cast<object>().Count() >= 20 || CanSearch;
                var itemsSource = ItemsSource.Filter<TKey, TValue>(VisibleKeys);
                // Looks up the preselected item in the filtered list the page will show.
                var selectedItem = FindMatch(SelectedKey, itemsSource);

                await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(
                    new SelectorPage<KeyValuePair<TKey, TValue>>(Title, ElementDialogValueSelected)
                    {
                        SelectedItem = selectedItem,
                        IsGroupingEnabled = grouping,
                        GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell)),
                        ItemsSource = itemsSource,
                        ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                        CanSearch = canSearch,
                        ValueConverter = ValueConverter
                    });
            }
        }

        public bool CanSearch { get; set; }

        public IValueConverter ValueConverter { get; set; }

        /// <summary>
        /// For grouped sources, searches each group and returns the first non-default pair. Because
        /// matches are compared against default, a pair whose key and value are both default counts
        /// as no match. Returns default when nothing matches.
        /// </summary>
        private KeyValuePair<TKey, TValue> FindMatch(TKey key, IEnumerable items)
        {
            if (ItemsSource is IEnumerable<ItemsHolder> groupels)
            {
                foreach (var groupel in groupels)
                {
                    var pair = FindMatch(SelectedKey, groupel);
                    if (!Equals(pair, default(KeyValuePair<TKey, TValue>)))
                    {
                        return pair;
                    }
                }
            }
            else
            {
                return FindMatch(key, items?.Cast<object>());
            }

            return default;
        }

        private KeyValuePair<TKey, TValue> FindMatch(TKey key, IEnumerable<object> items)
        {
            // Only elements typed exactly as KeyValuePair<TKey, TValue> are considered; a null
            // list gives default.
            return items?.OfType<KeyValuePair<TKey, TValue>>().FirstOrDefault(x => Equals(x.Key, key)) ?? default;
        }

        /// <summary>
        /// Dismisses the page before applying the selection, so the handlers run after the dialog
        /// has closed.
        /// </summary>
        private async void ElementDialogValueSelected(KeyValuePair<TKey, TValue> keyValuePair)
        {
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            SetSelection(keyValuePair.Key);
        }

        /// <summary>
        /// Updates the key and shown text, then raises SelectionChanged and then Edited. Calling it
        /// from code has the same effect as a choice made in the page.
        /// </summary>
        public void SetSelection(TKey key)
        {
            SelectedKey = key;
            SelectionChanged?.Invoke(SelectedKey);
            Edited?.Invoke(this);
            ErrorMessage = null;
        }

        /// <summary>
        /// Setting ItemsSource to null recomputes the text through UpdateValue, so any
        /// KeyValueFormatter still shapes the shown value after cleanup.
        /// </summary>
        public void Cleanup()
        {
            valueView.TextChanged -= OnValueTextChanged;

            ItemsSource = null;

            SelectionChanged = null;
            Edited = null;
            ValueConverter = null;
        }

        public TKey SelectedKey
        {
            get => selectedKey;
            set
            {
                selectedKey = value;
                UpdateValue();
            }
        }

        private void UpdateValue()
        {
            // First from custom formatter
            var value = KeyValueFormatter?.Invoke(SelectedKey);

            if (string.IsNullOrEmpty(value))
            {
                // Then from items source
                value = ItemsSource?.GetValueFromKey<TKey, TValue>(new[] { SelectedKey });
            }

            // Value is never null; when neither source yields text, an empty string is shown.
            Value = value ?? string.Empty;
        }

        public event Action<TKey> SelectionChanged;

        /// <summary>
        /// Lets code open the same selector as a tap, including the on-demand load.
        /// </summary>
        public async Task ShowSelector()
        {
            await OnClick();
        }

        /// <summary>
        /// When set, it limits the keys offered in the selector, but not the key lookup in
        /// UpdateValue.
        /// </summary>
        public IEnumerable<TKey> VisibleKeys { get; set; }

        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            // The error view is visible only while the message is non-empty.
            set
            {
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        public bool Enabled
        {
            get => valueView.IsEnabled;
            set => valueView.IsEnabled = value;
        }

        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        public string Placeholder
        {
            get => valueView.Placeholder;
            set => valueView.Placeholder = value;
        }

        public EditLabel ValueView => valueView;

        public Func<IEnumerable> ItemsSourceFactory
        {
            get => itemsSourceFactory;
            set => itemsSourceFactory = value;
        }

        public bool IsRequired
        {
            get => editFieldRequiredView.IsVisible;
            // Also changes the error view's margin, so its position matches whether the required
            // indicator is shown.
            set
            {
                editFieldRequiredView.IsVisible = value;
                editFieldErrorView.Margin = FormThemes.EditRenderItemErrorMargin(value);
            }
        }

        /// <summary>
        /// Set by the CreateDataRing factories or through ItemsSourceFactory; used only while
        /// ItemsSource is null.
        /// </summary>
        private Func<IEnumerable> itemsSourceFactory;

        /// <summary>
        /// Assigned in the constructor through Assign(out ...), before any property setter can use
        /// them.
        /// </summary>
        private Label titleView;
        private EditLabel valueView;
        private EditFieldHelpView editFieldHelpView;
        private EditFieldErrorView editFieldErrorView;
        private EditFieldRequiredIndicatorView editFieldRequiredView;
        private IEnumerable itemsSource;
        private Func<TKey, string> keyValueFormatter;
        private TKey selectedKey;
    }
}
