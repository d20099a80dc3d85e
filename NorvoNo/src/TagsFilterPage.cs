/*
 * Shows the available tags in a selector for filtering, grouped by first letter. A "no tags" entry
 * is added to the flat list and to the last group. Taps toggle items and update a working list of
 * selected keys. OK reports a copy of that list through SelectionChanged and empties it. Cancel
 * only empties it, and the title bar's clear button reports an empty list. Grouping is turned off
 * while searching, and the ItemsSource getter switches between the grouped and flat lists to
 * match.
 */
using CSharpForMarkup;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using IView = Xamarin.Forms.View;

namespace NorvoNo
{
    public class TagsFilterPage : SelectorPage<ItemHolder>
    {
        /// <summary>
        /// Fed by the constructor's callback and reset to null in Cleanup.
        /// </summary>
        public event Action<List<string>> SelectionChanged;

        /// <summary>
        /// Working copy of the chosen keys, toggled on each tap and emptied after OK or Cancel.
        /// </summary>
        private List<string> selectedKeys;
        private List<ItemHolder> flatItemsSource;
        private List<ItemsHolder> groupedItemsSource;

        public class NoTagsItemHolder : ItemHolder
        {
            /// <summary>
            /// This key stands for items with no tags and sits in the selection like any tag name.
            /// </summary>
            public const string NoTagsOption = "none";

            public NoTagsItemHolder()
            {
                Item = NoTagsOption;
                Label = ResourceName.SearchTagsFilePageHasNoTags.ToLocalized();
            }
        }

        public TagsFilterPage(IEnumerable<string> availableTags, IEnumerable<string> selectedKeys, Action<List<string>> selectionChanged) 
            : base(ResourceName.TagsFilterPageTitle.ToLocalized(), null)
        {
            // Copied, so toggling here never changes the caller's collection.
            this.selectedKeys = selectedKeys?.ToList() ?? new List<string>();

            flatItemsSource = (availableTags?.ToList() ?? new List<string>())
                .Select(i => new ItemHolder<string>
                {
                    Item = i,
                    Label = i,
                    IsSelected = this.selectedKeys.Contains(i)
                })
                .ToList<ItemHolder>();

            // Grouping uses the uppercased first character, so "apple" and "Avocado" share group
            // "A"; the holders are shared with the flat list, so a selection made in one view
            // shows in the other.
            groupedItemsSource = flatItemsSource.GroupBy(x => ((string)x.Item).First().ToString().ToUpperInvariant())
                .Select(g => new ItemsHolder(g.Key, g))
                .ToList();

            //non-tag option
            var noTagItem = new NoTagsItemHolder
            {
                IsSelected = this.selectedKeys.Contains(NoTagsItemHolder.NoTagsOption)
            };

            // Appended after grouping so it does not form its own group; when there are no tags it
            // exists only in the flat list.
            flatItemsSource.Add(noTagItem);

            //add option to the end of the last group, if there are groups
            if (groupedItemsSource.Any())
                groupedItemsSource.Last().Add(noTagItem);

            GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell));
            ItemTemplate = new TagsFilterItemTemplate();
            ShowOkButton = true;
            ValueConverter = new SelectorViewCellValueConverter();
            CanSearch = true;

            // A null callback is skipped, so the page can be built without a listener.
            if (selectionChanged != null)
                SelectionChanged += selectionChanged;

            UpdateItemsSource();
        }

        protected override IView CreateTitleView(string title)
        {
            return new Grid
            {
                RowDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Auto } }.ToRowDefinitions(),
                ColumnDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Star }, { 1, GridLength.Auto } }.ToColumnDefinitions(),
                Children =
                {
                    FormThemes.CreateDialogTitle(title).Row( 0 ).Col( 0 ),
                    FormThemes.CreateDialogButton(ResourceName.TagsFilterPageClearButtonTitle.ToLocalized())
                        .Tap(new Command(() =>
                        {
                            // Reports an empty selection straight to listeners; it does not change
                            // selectedKeys or the items' IsSelected flags.
                            SelectionChanged?.Invoke(new List<string>());
                        }))
                        .Row( 0 )
                        .Col( 1 )
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Handlers are attached only while the page is visible and removed in OnDisappearing,
            // so repeated appearances do not add them twice.
            OnSelected += OnTagSelected;
            OkTapped += OnOkTapped;
            CancelTapped += OnCancelTapped;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            OnSelected -= OnTagSelected;
            OkTapped -= OnOkTapped;
            CancelTapped -= OnCancelTapped;
        }

        /// <summary>
        /// Executed when the selector is closed and no longer needed.
        /// The SelectionChanged event is reset here.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Drops every listener, including the constructor's callback, so nothing is reported
            // after cleanup.
            SelectionChanged = null;
        }

        protected override void UpdateItemsSource()
        {
            //remove grouping when searching
            IsGroupingEnabled = !IsSearching && groupedItemsSource.Any();
            // The grouping flag is set first because the ItemsSource getter picks the grouped or
            // flat list from it.
            base.UpdateItemsSource();
        }

        public override IEnumerable ItemsSource 
        {
            // The getter ignores any value stored in the base and returns one of this page's two
            // lists; the setter only forwards to the base.
            get => IsGroupingEnabled
                ? (IEnumerable)groupedItemsSource
                : flatItemsSource;
            set => base.ItemsSource = value;
        }

        private void OnTagSelected(ItemHolder tag)
        {
            if (tag == null)
                return;

            // The item's check state and the key list are toggled together, so a second tap on a
            // tag removes its key again.
            tag.IsSelected = !tag.IsSelected;
            if (selectedKeys.Contains(tag.Item))
                selectedKeys.Remove(tag.Item.ToString());
            else
                selectedKeys.Add(tag.Item.ToString());
            // Clearing the list's selection lets the same row be tapped again.
            ListView.SelectedItem = null;
        }

        private void OnCancelTapped()
        {
            //deselect all
            selectedKeys.Clear();
        }

        private void OnOkTapped()
        {
            SelectionChanged?.Invoke(selectedKeys.ToList());
            // The copy passed above is unaffected by this clear.
            selectedKeys.Clear();
        }
    }
}
