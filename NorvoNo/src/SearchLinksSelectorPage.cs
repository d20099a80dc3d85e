/*
 * Shows a searchable dialog list of links that a remote search API returns for one object type,
 * with an optional leading add-new row. Typed text goes through the base page's throttled search
 * into the UpdateItemsSource override, which fetches off the UI thread and then fills the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public sealed class SearchLinksSelectorPage : SelectorPage<ListHeader>
    {
        private FullObjectType fullObjectType;
        private Action<ListHeader> onSelected;
        private Action<string> onAddNew;
        public SearchLinksSelectorPage(FullObjectType fullObjectType, string title, Action<ListHeader> onSelected, Action<string> onAddNew = null) : base(title)
        {
            this.fullObjectType = fullObjectType;
            this.onSelected = onSelected;
            this.onAddNew = onAddNew;
            // Shows the search bar; it also resets the list's behaviors to the wrap-height one.
            CanSearch = true;
            listView.ItemTemplate = new LinkSearchDataTemplate();
            listView.ItemSelected += ListView_ItemSelected;
            // The query is still empty here, so this shows the busy row and then an empty list.
            // CanAddNew is still false as well, because it can only be set after construction.
            UpdateItemsSource();
        }

        public bool CanAddNew { get; set; }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is ListHeader link)
            {
                if (link.IsAddNew)
                {
                    // The add-new row holds no data, so the typed search text is passed instead;
                    // it may be empty.
                    onAddNew?.Invoke(query);
                }
                else
                {
                    onSelected?.Invoke(link);
                }
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            this.onSelected = null;
            this.onAddNew = null;
        }

        /// <summary>
        /// These placeholder rows are shared by every instance, and the selection handler tells
        /// them apart by their flags.
        /// </summary>
        static ListHeader addNewListHeader = new ListHeader { IsAddNew = true };
        static ListHeader busyIndicatorHeader = new ListHeader { IsBusyIndicator = true };

        static List<ListHeader> loadingCellModels = new List<ListHeader>
        {
            addNewListHeader , busyIndicatorHeader
        };

        protected async override void UpdateItemsSource()
        {
            listView.ItemsSource = CanAddNew ? (System.Collections.IEnumerable)loadingCellModels : new[] { busyIndicatorHeader };
            // Captured before the await so that the result can be checked against the query that
            // is current when the search finishes.
            var currentQuery = query;
            IEnumerable<ListHeader> models = await System.Threading.Tasks.Task.Run(() =>
            {
                var items = Enumerable.Empty<ListHeader>();
                // A blank or whitespace query skips the API and yields an empty list, and a null
                // response is also treated as empty.
                if (!string.IsNullOrWhiteSpace(currentQuery))
                {
                    var links = Glider.API.GetSearchLinks(AlrivanServices.UserSettings.ApiKey, fullObjectType, currentQuery);
                    items = links ?? Enumerable.Empty<ListHeader>();
                }

                return items;
            });

            // A newer query was typed while this search ran; its own call fills the list.
            if (currentQuery != query)
            {
                return;
            }

            if (CanAddNew)
            {
                // The add-new row stays first, above the results, and the busy row is dropped.
                listView.ItemsSource = new[] { addNewListHeader }.Concat(models).ToList();
            }
            else
            {
                listView.ItemsSource = models.ToList();
            }
        }
    }
}
