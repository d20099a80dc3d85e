/*
 * A ListView that turns collection-change notifications from its view model, and calls made by
 * other code, into its own events. Assigning ListViewModel through the CLR setter moves the
 * CollectionChanged subscription from the old model to the new one. After that, any change raises
 * ReloadDataRequested until Cleanup marks the view as cleaned up and unsubscribes. The Invoke and
 * Select methods only wrap their arguments and raise ListItemSelected, Scrolled or AddNewSelected,
 * so the calling code decides when these fire. The remaining bindable properties are stored for
 * readers outside this class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using NorvoNo.Glider;
using NorvoNo.Screens;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AlrivanListView : ListView, ICleanable
    {
        public event EventHandler<SelectedItemChangedEventArgs> ListItemSelected;
        public event EventHandler<ScrolledEventArgs> Scrolled;
        
        /// <summary>
        /// contains the ids of the entities that were shown entity detail overlay
        /// NOTE this is not the entity that is currently showing on detail overlay instance
        /// but those that have ever been shown
        /// use this to prevent the user from receiving updates of these entities (which may cause confusing).
        /// </summary>
        public HashSet<long> EntityIdsViewedInRealTime { get; private set; } = new HashSet<long>();

        /// <summary>
        /// Exposed for other code to fill; nothing in this class reads or changes it.
        /// </summary>
        public HashSet<IBulkSelection> BulkSelections { get; private set; } = new HashSet<IBulkSelection>();

        public event Action AddNewSelected;
        public event Action ReloadDataRequested;

        private bool isCleanedUp;

        public AlrivanListView()
        {
        }

        public void Cleanup()
        {
            // The flag is never reset, so even a model assigned after Cleanup can no longer
            // trigger ReloadData.
            isCleanedUp = true;
            UnbindViewModel(ListViewModel);
        }

        public static readonly BindableProperty ListViewModelProperty = BindableProperty.Create(nameof(ListViewModel),
            typeof(IListViewModel),
            typeof(AlrivanListView)
        );

        public IListViewModel ListViewModel
        {
            get => (IListViewModel)GetValue(ListViewModelProperty);
            set
            {
                // The old model is detached before the new one is attached, so assigning the same
                // model again leaves exactly one subscription. A binding that calls SetValue
                // directly skips this setter and leaves the model unsubscribed.
                UnbindViewModel(ListViewModel);
                BindViewModel(value);
                SetValue(ListViewModelProperty, value);
            }
        }

        public static readonly BindableProperty IncludeWildcardOptionProperty =
            BindableProperty.Create(nameof(IncludeWildcardOption),
                typeof(WildcardOption),
                typeof(AlrivanListView)
        );

        public WildcardOption IncludeWildcardOption
        {
            get => (WildcardOption)GetValue(IncludeWildcardOptionProperty);
            set => SetValue(IncludeWildcardOptionProperty, value);
        }

        public static readonly BindableProperty ShowAddNewCellProperty =
            BindableProperty.Create(nameof(ShowAddNewCell), typeof(bool), typeof(AlrivanListView));

        public bool ShowAddNewCell
        {
            get => (bool)GetValue(ShowAddNewCellProperty);
            set => SetValue(ShowAddNewCellProperty, value);
        }

        public static readonly BindableProperty ShowNoneCellProperty =
            BindableProperty.Create(nameof(ShowNoneCell), typeof(bool), typeof(AlrivanListView));

        public bool ShowNoneCell
        {
            get => (bool)GetValue(ShowNoneCellProperty);
            set => SetValue(ShowNoneCellProperty, value);
        }

        public static readonly BindableProperty NewEntityCaptionProperty =
            BindableProperty.Create(nameof(NewEntityCaption), typeof(string), typeof(AlrivanListView));

        public string NewEntityCaption
        {
            get => (string)GetValue(NewEntityCaptionProperty);
            set => SetValue(NewEntityCaptionProperty, value);
        }

        public static readonly BindableProperty SearchQueryProperty =
            BindableProperty.Create(nameof(SearchQuery), typeof(string), typeof(AlrivanListView));

        public string SearchQuery
        {
            get => (string)GetValue(SearchQueryProperty);
            set => SetValue(SearchQueryProperty, value);
        }

        public void ReloadData()
        {
            // This only raises ReloadDataRequested; the actual reload is done by the subscribers.
            ReloadDataRequested?.Invoke();
        }

        public void SelectListItem(object item, int index)
        {
            // For example, SelectListItem(row, 3) raises ListItemSelected with row as the selected
            // item and 3 as its index.
            ListItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(item, index));
        }

        public void InvokeScrolled(double x, double y)
        {
            Scrolled?.Invoke(this, new ScrolledEventArgs(x, y));
        }

        public void SelectAddNew()
        {
            AddNewSelected?.Invoke();
        }

        private void BindViewModel(IListViewModel listModel)
        {
            // Null, and any model that does not implement INotifyCollectionChanged, fails this
            // type test. Such a model is never subscribed and never triggers reloads.
            if (listModel is INotifyCollectionChanged listChanged)
            {
                listChanged.CollectionChanged += OnCollectionChanged;
            }
        }

        private void UnbindViewModel(IListViewModel listModel)
        {
            if (listModel is INotifyCollectionChanged listChanged)
            {
                listChanged.CollectionChanged -= OnCollectionChanged;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change (add, remove, replace or reset) leads to the same full reload
            // request.
            if (isCleanedUp)
            {
                return;
            }

            ReloadData();
        }
    }
}
