/*
 * Shows an AlrivanListView as a native ListView wrapped in a SwipeRefreshLayout, and forwards
 * refresh, scroll and item clicks to the Forms element. OnElementChanged builds the two native
 * views once, wires their events and then applies the adapter, pull-to-refresh and refreshing
 * state; later property changes rerun only the matching Update method. The nested adapter maps
 * list positions to the element's ListViewModel, reserving up to two leading rows for a wildcard
 * row and an add-new row. It builds each other row from the element's ItemTemplate through the
 * registered Forms cell renderers. Reload requests push the element's viewing and bulk-selection
 * sets into the adapter before it redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using NorvoNo;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Screens;
using NorvoNo.Shared.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ListView = Android.Widget.ListView;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.AlrivanListView), typeof(NorvoNo.Shared.Droid.AlrivanListViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Hosts a native ListView inside a SwipeRefreshLayout so an AlrivanListView gets
    /// pull-to-refresh and is filled by AlrivanDataTemplateListAdapter.
    /// </summary>
    public class AlrivanListViewRenderer : ViewRenderer<AlrivanListView, AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>
    {
        ListView listView;
        /// <summary>
        /// Divider the native ListView had when first created; UpdateSeparator restores it when
        /// SeparatorColor is Default.
        /// </summary>
        Drawable defaultDivider;
        AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout swipeRefreshLayout;

        public AlrivanListViewRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Element.ReloadDataRequested -= Element_ReloadDataRequested;

                if (swipeRefreshLayout != null)
                {
                    swipeRefreshLayout.Refresh -= SwipeRefreshLayout_Refresh;
                }

                if (listView != null)
                {
                    // Cleanup drops the adapter's references to the context and the element.
                    var adapter = listView.Adapter as ICleanable;
                    if (adapter != null)
                    {
                        adapter.Cleanup();
                    }

                    listView.ItemClick -= ListView_ItemClick;
                    listView.ScrollChange -= ListView_ScrollChange;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Convenience reference to underlying <see cref="ListView"/> control
        /// </summary>
        public ListView ListView
        {
            get
            {
                return listView;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AlrivanListView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                e.OldElement.ReloadDataRequested -= Element_ReloadDataRequested;
                if (swipeRefreshLayout != null) 
                {
                    swipeRefreshLayout.Refresh -= SwipeRefreshLayout_Refresh;
                }

                if (listView != null)
                {
                    listView.ItemClick -= ListView_ItemClick;
                    listView.ScrollChange -= ListView_ScrollChange;
                }
            }

            if (e.NewElement != null)
            {
                e.NewElement.ReloadDataRequested += Element_ReloadDataRequested;

                // The native views are built only the first time; a renderer reused for a new
                // element keeps them and only re-attaches the handlers removed above.
                if (listView == null)
                {
                    // CreateNativeControl also assigns the listView field as a side effect, so the
                    // listView reads that follow depend on this call coming first.
                    swipeRefreshLayout = CreateNativeControl();
                    swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;

                    // Captured before UpdateSeparator can replace it, so the original divider can
                    // be restored later.
                    defaultDivider = listView.Divider;
                    UpdateSeparator();
                    // With the ListView itself not focusable and taking focus only when no
                    // descendant wants it, focusable controls inside cells can take focus.
                    listView.Focusable = false;
                    listView.DescendantFocusability = DescendantFocusability.AfterDescendants;

                    listView.ItemClick += ListView_ItemClick;
                    listView.ScrollChange += ListView_ScrollChange;
                    listView.FastScrollEnabled = true;
                    SetNativeControl(swipeRefreshLayout);
                }
                else
                {
                    swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
                    listView.ItemClick += ListView_ItemClick;
                    listView.ScrollChange += ListView_ScrollChange;
                }

                // On first creation UpdateSeparator has already run, so the adapter built here
                // receives the ListView's current DividerHeight.
                UpdateAdapter();
                UpdatePullToRefreshEnabled();
                UpdateIsRefreshing();                
            }
        }

        private void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            if (Element != null)
            {
                // Copies the layout's Refreshing flag into the element, then runs RefreshCommand
                // with a null parameter; if no command is set, that step is skipped.
                Element.IsRefreshing = swipeRefreshLayout.Refreshing;
                Element.RefreshCommand?.Execute(null);
            }
        }

        protected override AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout CreateNativeControl()
        {
            var layout = new AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout(Context);
            var newListView = new ListView(Context);
            layout.AddView(newListView);
            listView = newListView;
            return layout;
        }

        private void ListView_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            // Only real offset changes are forwarded; an event whose old and new offsets are equal
            // does not reach InvokeScrolled.
            if (e.OldScrollX != e.ScrollX || e.OldScrollY != e.ScrollY)
            {
                Element?.InvokeScrolled(e.ScrollX, e.ScrollY);
            }
        }

        /// <summary>
        /// Signal a Click event to the <see cref="ListView"/> layout
        /// </summary>
        /// <param name="sender">Event initiator</param>
        /// <param name="e">Item click event data</param>
        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // UpdateEnabled sets each row's Enabled from its cell's IsEnabled, so clicks on
            // disabled rows stop here.
            if (!e.View.Enabled)
            {
                return;
            }

            var adapter = this.listView.Adapter as AlrivanDataTemplateListAdapter;
            if (adapter != null)
            {
                // Position 0 is the wildcard row when one is shown; it is reported with the
                // wildcard option as the item and -1 as the position.
                if (adapter.ShowWildcard && adapter.IsFirstPosition(e.Position))
                {
                    this.Element.SelectListItem(this.Element.IncludeWildcardOption, -1);
                    return;
                }

                if (this.Element.ShowAddNewCell)
                {
                    // The add-new row sits at position 1 behind a wildcard row, otherwise at
                    // position 0.
                    if (adapter.ShowWildcard && adapter.IsSecondPosition(e.Position)
                        || !adapter.ShowWildcard && adapter.IsFirstPosition(e.Position))
                    {
                        this.Element.SelectAddNew();
                        return;
                    }
                }

                // The indexer subtracts the leading extra rows, while the raw position is passed
                // on: with wildcard and add-new both shown, position 5 reads model item 3 and
                // SelectListItem receives 5.
                var item = adapter[e.Position];
                this.Element.SelectListItem(item, e.Position);
            }
        }

        private void Element_ReloadDataRequested()
        {
            // The sets are copied into the adapter before redrawing because GetView reads them
            // when it marks viewed and selected cells.
            var whoIsViewingController = this.listView.Adapter as IWhoIsViewingController;
            if (whoIsViewingController != null)
            {
                whoIsViewingController.EntityIdsViewedInRealTime = this.Element.EntityIdsViewedInRealTime;
            }
            var bulkSelectionController = this.listView.Adapter as IBulkSelectionController;
            if (bulkSelectionController != null)
            {
                bulkSelectionController.BulkSelections = this.Element.BulkSelections;
            }
            // NotifyDataSetChanged makes the ListView request its rows again, which reapplies
            // those sets to every visible cell.
            if (this.Element != null && this.Element.ItemTemplate != null)
            {
                (this.listView?.Adapter as AlrivanDataTemplateListAdapter)?.NotifyDataSetChanged();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // A new ListViewModel or wildcard setting changes which rows exist, so the whole
            // adapter is rebuilt.
            if (e.PropertyName == AlrivanListView.ListViewModelProperty.PropertyName 
                || e.PropertyName == AlrivanListView.IncludeWildcardOptionProperty.PropertyName)
            {
                UpdateAdapter();
            }
            else if (e.PropertyName == Xamarin.Forms.ListView.IsPullToRefreshEnabledProperty.PropertyName)
            {
                UpdatePullToRefreshEnabled();
            }
            else if (e.PropertyName == Xamarin.Forms.ListView.IsRefreshingProperty.PropertyName)
            {
                UpdateIsRefreshing();
            }
            else if (e.PropertyName == Xamarin.Forms.ListView.SeparatorColorProperty.PropertyName
                || e.PropertyName == Xamarin.Forms.ListView.SeparatorVisibilityProperty.PropertyName)
            {
                // Only the ListView divider is updated here; an existing adapter keeps the divider
                // height it was given when built, which sizes its header strips.
                UpdateSeparator();
            }            
        }

        private void UpdateIsRefreshing()
        {
            swipeRefreshLayout.Refreshing = Element.IsRefreshing;
        }

        private void UpdatePullToRefreshEnabled()
        {
            // Disabling the SwipeRefreshLayout turns off the pull gesture without touching the
            // list.
            swipeRefreshLayout.Enabled = Element.IsPullToRefreshEnabled;
        }

        private void UpdateSeparator()
        {
            if (this.listView != null && this.Element != null)
            {
                // Hidden separators remove the divider. A Default color restores the divider
                // captured at creation. Any other color replaces it with a flat color drawable
                // whose height is FormThemes.SeparatorHeight converted to pixels.
                if (this.Element.SeparatorVisibility == SeparatorVisibility.None)
                {
                    this.listView.Divider = null;
                }
                else if (Element.SeparatorColor == Xamarin.Forms.Color.Default)
                {
                    this.listView.Divider = defaultDivider;
                }
                else
                {
                    this.listView.Divider = new ColorDrawable(Element.SeparatorColor.ToAndroid());
                    this.listView.DividerHeight = (int)base.Context.ToPixels(FormThemes.SeparatorHeight);
                }
            }
        }

        private void UpdateAdapter()
        {
            if (this.Element != null && this.listView != null)
            {
                // A fresh adapter is built each time both an ItemTemplate and a ListViewModel
                // exist. With no model, the old adapter is cleaned up and removed. With a model
                // but no template, the current adapter stays.
                if (this.Element.ItemTemplate != null && this.Element.ListViewModel != null)
                {
                    this.listView.Adapter = new AlrivanDataTemplateListAdapter(base.Context, this.Element, this.listView.DividerHeight);
                }
                else if (this.Element.ListViewModel == null)
                {
                    var adapter = this.listView.Adapter as ICleanable;
                    if (adapter != null)
                    {
                        adapter.Cleanup();
                    }
                    this.listView.Adapter = null;
                }
            }
        }

        /// <summary>
        /// Special adapter for binding to using an ItemTemplate
        /// </summary>
        public class AlrivanDataTemplateListAdapter : BaseAdapter<object>, ICleanable, IWhoIsViewingController, IBulkSelectionController
        {
            /// <summary>
            /// The AlrivanListView (Forms) for which this Adapter provides bindings
            /// </summary>
            AlrivanListView element;
            /// <summary>
            /// The <see cref="Context"/> in which this Adapter was instantiated
            /// </summary>
            Context context;
            /// <summary>
            /// Height in pixels of the separator strips under pseudo-group headers, taken from the
            /// ListView when the adapter is built.
            /// </summary>
            int dividerHeight;
            /// <summary>
            /// Set pushed in by the renderer on reload and checked against each bound entity's ID;
            /// null leaves every cell unmarked.
            /// </summary>
            public HashSet<long> EntityIdsViewedInRealTime { get; set; }
            /// <summary>
            /// Set pushed in by the renderer on reload and checked against each bound model; null
            /// leaves every cell unselected.
            /// </summary>
            public HashSet<IBulkSelection> BulkSelections { get; set; }

            public AlrivanDataTemplateListAdapter(Context context, AlrivanListView element, int dividerHeight)
            {
                this.context = context;
                this.element = element;
                this.dividerHeight = dividerHeight;
            }

            /// <summary>
            /// Drops the context and element references when the renderer discards this adapter; it
            /// must not serve rows afterwards, as nearly every member reads element.
            /// </summary>
            public void Cleanup()
            {
                this.context = null;
                this.element = null;
            }

            /// <summary>
            /// Number of leading rows that are not model items: one for the add-new row and one for
            /// a wildcard row, so 0 to 2.
            /// </summary>
            private int PositionAdjustment
            {
                get
                {
                    var result = 0;
                    if (this.element.ShowAddNewCell)
                    {
                        result = result + 1;
                    }
                    if (this.element.IncludeWildcardOption != WildcardOption.NoWildcard)
                    {
                        result = result + 1;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Returns true when the passed in position represents the position of
            /// the item in the list
            /// </summary>
            /// <param name="position"></param>
            /// <returns>True when the passed in position represents the position of
            /// the item in the list</returns>
            public bool IsFirstPosition(int position)
            {
                return position == 0;
            }

            /// <summary>
            /// Returns true when the passed in position represents the position of
            /// the item in the list
            /// </summary>
            /// <param name="position"></param>
            /// <returns>True when the passed in position represents the position of
            /// the item in the list</returns>
            public bool IsSecondPosition(int position)
            {
                return position == 1;
            }

            public bool ShowWildcard
            {
                get
                {
                    return this.element.IncludeWildcardOption != WildcardOption.NoWildcard;
                }
            }

            public override object this[int position]
            {
                // Maps a list position to a model index by subtracting PositionAdjustment; with
                // only add-new shown, position 1 reads model item 0. Leading-row positions give
                // negative indexes, so callers check for those rows first.
                get { return this.element.ListViewModel.GetItem(position - PositionAdjustment); }
            }

            public override int Count
            {
                get
                {
                    // The count includes the leading rows: 10 model items plus wildcard and
                    // add-new gives 12.
                    return this.element.ListViewModel.GetItemCount() + PositionAdjustment;
                }
            }

            public override long GetItemId(int position)
            {
                // Ids are positions, so they identify row slots rather than model entities.
                return position;
            }

            public override int ViewTypeCount
            {
                get
                {
                    // BaseAdapter reports one view type by default, so this gives three: 0 for
                    // template rows, 1 for the wildcard row and 2 for the add-new row, matching
                    // GetItemViewType.
                    return base.ViewTypeCount + 2;
                }
            }

            public override int GetItemViewType(int position)
            {
                if (ShowWildcard && IsFirstPosition(position))
                {
                    return 1;
                }

                if (this.element.ShowAddNewCell)
                {
                    if (ShowWildcard && IsSecondPosition(position) || !ShowWildcard && IsFirstPosition(position))
                    {
                        return 2;
                    }
                }
                return 0;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                if (ShowWildcard && IsFirstPosition(position))
                {
                    // The wildcard row is built fresh on each call, bound to the wildcard option
                    // and rendered through the cell renderer registered for WildcardCell;
                    // convertView is not reused.
                    var wildcardCell = new WildcardCell()
                    {
                        BindingContext = this.element.IncludeWildcardOption
                    };
                    var cellView = ((Xamarin.Forms.Platform.Android.CellRenderer)Registrar.Registered.GetHandlerForObject<IRegisterable>(wildcardCell)).GetCell(wildcardCell, null, parent, context);
                    SetRowHeight(cellView);
                    return cellView;
                }

                if (this.element.ShowAddNewCell)
                {
                    if (ShowWildcard && IsSecondPosition(position) || !ShowWildcard && IsFirstPosition(position))
                    {
                        // The add-new cell is bound to the list view element itself rather than to
                        // a model item.
                        var addNewCell = new AddNewCell
                        {
                            BindingContext = this.element
                        };
                        addNewCell.BindAlrivanListView();
                        var cellView = ((Xamarin.Forms.Platform.Android.CellRenderer) Registrar.Registered.GetHandlerForObject<IRegisterable>(addNewCell))
                            .GetCell(addNewCell, null, parent, context);
                        SetRowHeight(cellView);
                        return cellView;
                    }                    
                }

                var item = this[position];
                var type = item?.GetType();
                // See if we can avoid recreating the View.
                var reusableCell = convertView as INativeElementView;
                if (reusableCell != null)
                {
                    var reusableElement = reusableCell.Element;
                    // Reuse requires the recycled cell's BindingContext to have the same runtime
                    // type as the new item. The cell is then rebound and its viewing, selection
                    // and enabled state refreshed instead of building a new cell.
                    if (reusableElement.BindingContext?.GetType() == type)
                    {
                        reusableElement.BindingContext = item;
                        UpdateWhoIsViewing(reusableElement);
                        UpdateBulkSelection(reusableElement);
                        UpdateEnabled(convertView, reusableElement);
                        return convertView;
                    }
                }
                
                // A FrameLayout convertView whose first child shows a ListHeaderGroup came from
                // GetPsuedoSectionHeader. When the old and new header differ in having a group
                // name, a new header is built, so a named header is not recycled as a blank strip
                // or the reverse.
                var parentLayout = convertView as FrameLayout;
                if (parentLayout != null)
                {
                    var child = parentLayout.GetChildAt(0);
                    if (child is INativeElementView nativeElementView)
                    {
                        if (nativeElementView.Element.BindingContext is ListHeaderGroup separatorTemplated)
                        {
                            if (item is ListHeaderGroup groupedByTemplated)
                            {
                                if (string.IsNullOrEmpty(separatorTemplated.GROUP_NAME) != string.IsNullOrEmpty(groupedByTemplated.GROUP_NAME))
                                {
                                    return GetPsuedoSectionHeader(groupedByTemplated, convertView, parent);
                                }
                            }
                        }
                    }
                }

                var flatListViewModel = this.element.ListViewModel as IFlatListViewModel;
                // In a pseudo-grouped list, every ListHeaderGroup item becomes a header row
                // instead of a template cell.
                if (flatListViewModel != null && flatListViewModel.IsPsuedoGrouped)
                {
                    var groupedBy = item as ListHeaderGroup;
                    if (groupedBy != null)
                    {
                        return GetPsuedoSectionHeader(groupedBy, convertView, parent);
                    }
                }
                
                // A DataTemplateSelector chooses the template per item; a plain DataTemplate is
                // used as is. The content is then cast to Cell, so templates are expected to
                // produce cells.
                DataTemplate template = this.element.ItemTemplate; 
                var templateSelector = template as DataTemplateSelector;
                if (templateSelector != null)
                {
                    template = templateSelector.SelectTemplate(item, this.element);
                }

                var templateContent = template.CreateContent();
                var cell = templateContent as Cell;
                
                var cellRenderer = (Xamarin.Forms.Platform.Android.CellRenderer) Registrar.Registered.GetHandlerForObject<IRegisterable>(cell);
                cell.BindingContext = item;
                // ParentView links the cell renderer to the list element before GetCell builds or
                // reuses the native view.
                cellRenderer.ParentView = this.element;

                var view = cellRenderer.GetCell(cell, convertView, parent, context);
                SetRowHeight(view);
                UpdateWhoIsViewing(cell);
                UpdateBulkSelection(cell);
                UpdateEnabled(view, cell);
                return view;
            }

            private void UpdateEnabled(View view, Element cell)
            {
                // Copies the cell's IsEnabled onto the native row; ListView_ItemClick reads it to
                // drop clicks on disabled rows.
                var isEnabled = (bool)cell.GetValue(Cell.IsEnabledProperty);
                view.Enabled = isEnabled;
            }

            private void UpdateWhoIsViewing(Element cell)
            {
                // Marks a cell only when its BindingContext is a business entity and the cell
                // supports the flag. The flag is set true when the entity's ID is in
                // EntityIdsViewedInRealTime and false when the set is null.
                var model = cell.BindingContext as IBusinessEntity;
                if (model != null)
                {
                    var whoIsViewingCell = cell as IWhoIsViewingCell;
                    if (whoIsViewingCell != null)
                    {
                        long entityId;
                        whoIsViewingCell.IsBeingViewed = this.EntityIdsViewedInRealTime?.TryGetValue(model.ID, out entityId) ?? false;
                    }
                }
            }

            private void UpdateBulkSelection(Element cell)
            {
                // Same pattern for bulk selection, but the bound model itself is looked up in
                // BulkSelections, so matching depends on the model's equality.
                var model = cell.BindingContext as IBulkSelection;
                if (model != null)
                {
                    var bulkSelectionCell = cell as IBulkSelectionCell;
                    if (bulkSelectionCell != null)
                    {
                        IBulkSelection bulkSelection;
                        bulkSelectionCell.IsSelected = this.BulkSelections?.TryGetValue(model, out bulkSelection) ?? false;
                    }
                }
            }

            public override bool AreAllItemsEnabled()
            {
                // Reporting false in a pseudo-grouped list makes the ListView ask IsEnabled per
                // position, which is where header rows are disabled.
                var items = element.ListViewModel as IFlatListViewModel;
                if (items != null && items.IsPsuedoGrouped)
                {
                    return false;
                }
                return base.AreAllItemsEnabled();
            }

            public override bool IsEnabled(int position)
            {
                // Outside pseudo-grouping, base behaviour applies. Inside it, the wildcard and
                // add-new rows stay enabled, ListHeaderGroup rows are disabled and all other rows
                // are enabled.
                var flatListViewModel = element.ListViewModel as IFlatListViewModel;
                if (flatListViewModel == null || !flatListViewModel.IsPsuedoGrouped)
                {
                    return base.IsEnabled(position);
                }

                if ((ShowWildcard && IsFirstPosition(position))
                    || (element.ShowAddNewCell && (ShowWildcard && IsSecondPosition(position) || !ShowWildcard && IsFirstPosition(position))))
                {
                    // First two items may always be clickable because they are not part of Alrivan.
                    return true;
                }

                var item = this[position];
                if (item is ListHeaderGroup)
                {
                    return false;
                }
                return true;
            }

            private View GetPsuedoSectionHeader(ListHeaderGroup listHeaderGroup, View convertView, ViewGroup parent)
            {
                // A header with a GROUP_NAME, even an empty one, is drawn as the header cell
                // inside a FrameLayout with a separator-coloured strip of dividerHeight along its
                // bottom; a null GROUP_NAME yields only the strip.
                if (listHeaderGroup.GROUP_NAME != null)
                {
                    var cell = new GroupByHeaderCell
                    {
                        BindingContext = listHeaderGroup,
                    };
                    var view = ((Xamarin.Forms.Platform.Android.CellRenderer) Registrar.Registered.GetHandlerForObject<IRegisterable>(cell))
                        .GetCell(cell, convertView, parent, context);
                    var parentLayout = new FrameLayout(context);
                    parentLayout.AddView(view);
                    parentLayout.AddView(GetInvisiblePsuedoSectionHeader(), new FrameLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        dividerHeight)
                    {
                        Gravity = GravityFlags.Bottom
                    });
                    return parentLayout;
                }
                else
                {
                    return GetInvisiblePsuedoSectionHeader();
                }
            }
            private View GetInvisiblePsuedoSectionHeader()
            {
                // The strip is a plain full-width view, dividerHeight pixels tall, painted in the
                // element's SeparatorColor.
                var invisibleView = new View(context)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        dividerHeight)
                };
                invisibleView.SetBackgroundColor(element.SeparatorColor.ToAndroid());
                return invisibleView;
            }

            private void SetRowHeight(View view)
            {
                // A RowHeight of 0 leaves the row at its natural height; otherwise RowHeight is
                // converted to pixels, so 44 at a density of 2 gives a minimum of 88.
                if (element.RowHeight != 0)
                {
                    view.SetMinimumHeight((int)context.ToPixels(element.RowHeight));
                }
            }
        }
    }
}
