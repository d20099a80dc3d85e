/*
 * Draws a horizontal strip of stages. Each item in ItemsSource becomes a coloured segment, and
 * chevron separators sit between the segments. The template and colour of a segment depend on
 * where it sits relative to CurrentItem, and the last item can have its own look. Changing
 * ItemsSource, CurrentItem or any template property clears the strip and builds it again in
 * UpdateItems. Each item view is wrapped in a padded ContentView, and a tap on it raises
 * ItemSelected with that item.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms.Shapes;

namespace NorvoNo
{
    public partial class StagesView : Frame
    {
        /// <summary>
        /// Raised with the bound item, not its view, when an item view's touch command runs.
        /// </summary>
        public event Action<object> ItemSelected;

        /// <summary>
        /// Built once in the constructor. UpdateItems empties and refills its children, alternating
        /// item wrappers and separators.
        /// </summary>
        private StackLayout contentLayout;

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(StagesView), default(IEnumerable), propertyChanged: (b, o, n) => ((StagesView)b).UpdateItems());
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(StagesView), default(DataTemplate));
        public static readonly BindableProperty LeftOfCurrentTemplateProperty = BindableProperty.Create(nameof(LeftOfCurrentTemplate), typeof(DataTemplate), typeof(StagesView), default(DataTemplate));
        public static readonly BindableProperty RightOfCurrentTemplateProperty = BindableProperty.Create(nameof(RightOfCurrentTemplate), typeof(DataTemplate), typeof(StagesView), default(DataTemplate));
        public static readonly BindableProperty LastItemTemplateProperty = BindableProperty.Create(nameof(LastItemTemplate), typeof(DataTemplate), typeof(StagesView), default(DataTemplate));
        /// <summary>
        /// Position relative to the current item picks each segment's template and colour, so a
        /// change here rebuilds the whole strip.
        /// </summary>
        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Create(nameof(CurrentItem), typeof(object), typeof(StagesView), default(object), propertyChanged: (b, o, n) => ((StagesView)b).UpdateItems());

        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        public DataTemplate ItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ItemTemplateProperty);
            }
            set
            {
                SetValue(ItemTemplateProperty, value);
                // The strip is rebuilt at once, so a new template is applied to all items.
                UpdateItems();
            }
        }

        public DataTemplate LeftOfCurrentTemplate
        {
            get
            {
                return (DataTemplate)GetValue(LeftOfCurrentTemplateProperty);
            }
            set
            {
                SetValue(LeftOfCurrentTemplateProperty, value);
                UpdateItems();
            }
        }

        public DataTemplate RightOfCurrentTemplate
        {
            get
            {
                return (DataTemplate)GetValue(RightOfCurrentTemplateProperty);
            }
            set
            {
                SetValue(RightOfCurrentTemplateProperty, value);
                UpdateItems();
            }
        }

        public DataTemplate LastItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(LastItemTemplateProperty);
            }
            set
            {
                SetValue(LastItemTemplateProperty, value);
                UpdateItems();
            }
        }

        public object CurrentItem
        {
            get
            {
                return GetValue(CurrentItemProperty);
            }
            set
            {
                SetValue(CurrentItemProperty, value);
            }
        }

        public View CurrentItemView
        {
            // Looks through the item wrappers for the one whose view is bound to the same object
            // reference as CurrentItem. Returns null if the strip is empty or no wrapper matches.
            get => contentLayout?.Children.OfType<ContentView>().FirstOrDefault(x => x.Content != null && x.Content.BindingContext == CurrentItem);
        }

        public StagesView()
        {
            Padding =  new Thickness(0);
            Margin = new Thickness(0);
            HasShadow = false;
            CornerRadius = 8f;
            // Clipping to the 8-unit rounded frame gives the outer ends of the first and last
            // segments rounded corners.
            IsClippedToBounds = true;
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            }.Assign(out contentLayout);
        }

        /// <summary>
        /// Each call discards every child and recreates all item views and separators. A null
        /// ItemsSource leaves the strip empty, and so does an empty list.
        /// </summary>
        private void UpdateItems()
        {
            contentLayout.Children.Clear();

            if (ItemsSource != null)
            {
                var items = ItemsSource.Cast<object>().ToList();
                // IndexOf uses Equals and returns -1 when CurrentItem is null or not in the list.
                // Every index is then above -1, so all items are treated as right of current.
                var currentItemIndex = items.IndexOf(CurrentItem);
                var firstItem = items?.FirstOrDefault();
                // First and last are later compared with == on object, which is reference
                // equality. Any slot holding the same instance as the last item is styled as last
                // and gets no separator after it.
                var lastItem = items?.LastOrDefault();

                for (int i = 0; i < items.Count; i++)
                {
                    var currentItem = items[i];
                    var nextItem = i + 1 < items.Count ? items[i + 1] : null;
                    var itemView = GetItemView(currentItemIndex, i, currentItem, items.Count);
                    var itemColor = GetItemColor(currentItemIndex, i, currentItem == lastItem);

                    AppendItemView(firstItem, lastItem, currentItem, itemView, itemColor);

                    if (currentItem != lastItem)
                    {
                        // A separator follows every item except the last. For example, 4 items
                        // give 4 wrappers and 3 separators: 7 children.
                        AppendSeparator(currentItemIndex, i, itemColor, nextItem == lastItem);
                    }
                }
            }
        }

        private void AppendItemView(object firstItem, object lastItem, object item, View itemView, Color itemColor)
        {
            var contentLayoutChildren = contentLayout.Children;

            contentLayoutChildren.Add(new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = itemView,
                BackgroundColor = itemColor,
                Padding = GetItemPadding(firstItem, lastItem, item)
            });
        }

        /// <summary>
        /// The separator's left half takes this item's colour and its right half takes the next
        /// item's colour. The next item's colour is computed for index i + 1, so the chevron joins
        /// the two segments.
        /// </summary>
        private void AppendSeparator(int currentItemIndex, int i, Color itemColor, bool isNextLastItem)
        {
            contentLayout.Children.Add(new ItemSeparator
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LeftColor = itemColor,
                RightColor = GetItemColor(currentItemIndex, i + 1, isNextLastItem)
            });
        }

        /// <summary>
        /// LastItemColor is nullable and, when it has a value, wins over position. Otherwise, with
        /// current index 1 out of 4 items: item 0 gets LeftOfCurrentColor, item 1 gets
        /// CurrentColor, and items 2 and 3 get RightOfCurrentColor.
        /// </summary>
        private Color GetItemColor(int currentItemIndex, int itemIndex, bool isLastItem)
        {
            if (isLastItem && LastItemColor.HasValue)
                return LastItemColor.Value;

            if (itemIndex < currentItemIndex)
                return LeftOfCurrentColor;
            else if (itemIndex > currentItemIndex)
                return RightOfCurrentColor;
            else
                return CurrentColor;
        }

        /// <summary>
        /// Starts from ItemTemplate. Items before the current one use LeftOfCurrentTemplate and
        /// items after it use RightOfCurrentTemplate, each falling back to ItemTemplate when unset.
        /// The final index then switches to LastItemTemplate if one is set.
        /// </summary>
        private View GetItemView(int currentItemIndex, int itemIndex, object bindingContext, int count)
        {
            var itemTemplate = ItemTemplate;

            if (itemIndex < currentItemIndex)
                itemTemplate = LeftOfCurrentTemplate ?? ItemTemplate;
            else if (itemIndex > currentItemIndex)
                itemTemplate = RightOfCurrentTemplate ?? ItemTemplate;

            if (itemIndex == count - 1 && LastItemTemplate != null)
                itemTemplate = LastItemTemplate;

            // A missing template, or one whose content is not a View, yields an empty Label, so
            // every item still gets a segment.
            var itemView = itemTemplate?.CreateContent() as View ?? new Label();

            itemView.BindingContext = bindingContext;
            // The command captures this item, so the tap reports the item whatever parameter the
            // effect passes.
            TouchEffect.SetCommand(itemView, new ItemCommand(bindingContext, x => ItemSelected?.Invoke(x)));

            return itemView;
        }

        /// <summary>
        /// Inner edges get 5 units of horizontal padding and the strip's outer edges get 15. A
        /// single-item list is both first and last, giving 15 on each side.
        /// </summary>
        private Thickness GetItemPadding(object firstItem, object lastItem, object item)
        {
            var paddingLeft = 5;
            var paddingRight = 5;

            if (firstItem == item)
                paddingLeft = 15;

            if (lastItem == item)
                paddingRight = 15;

            return new Thickness(paddingLeft, 0, paddingRight, 0);
        }

        //== Item Separator

        public class ItemSeparator : Grid
        {
            /// <summary>
            /// The separator is 15 wide and 30 high. Its triangle tip sits at (15, 15), half the
            /// height, so the slanted edges run at 45 degrees.
            /// </summary>
            private const double ShapeWidth = 15;
            private const double ShapeHeight = 30;

            private BoxView leftShape;
            private BoxView rightShape;

            public ItemSeparator()
            {
                IsClippedToBounds = true;
                WidthRequest = ShapeWidth;
                HeightRequest = ShapeHeight;
                Margin = new Thickness(0);
                Padding = new Thickness(0);
                ColumnSpacing = 0;
                RowSpacing = 0;
                // Added first, so this full rectangle in the right colour lies under the other
                // children in the same grid cell.
                Children.Add(new BoxView { WidthRequest = ShapeWidth }.Assign(out rightShape));
                // Clipped to the triangle (0,0), (15,15), (0,30), this box shows the left colour
                // as an arrow pointing into the next segment.
                Children.Add(new BoxView
                {
                    WidthRequest = ShapeWidth,
                    Clip = new PathGeometry
                    {
                        Figures =
                        {
                            new PathFigure
                            {
                                IsClosed = true,
                                StartPoint = new Point(0, 0),
                                Segments = new PathSegmentCollection
                                {
                                    new LineSegment(new Point(ShapeWidth, ShapeWidth)),
                                    new LineSegment(new Point(0, ShapeHeight))
                                }
                            }
                        }
                    }
                }.Assign(out leftShape));
                // Drawn last, this line traces the arrow's two slanted edges in the theme's
                // content background colour. It forms a 2-unit gap line between the segments.
                Children.Add(new Polyline
                {
                    StrokeThickness = 2,
                    StrokeLineJoin = PenLineJoin.Miter,
                    Stroke = new SolidColorBrush(PresentationTheme.CustomAppTheme.ContentBackgroundColor),
                    Points = new PointCollection
                    {
                        new Point(0, 0),
                        new Point(ShapeWidth, ShapeWidth),
                        new Point(0, ShapeHeight)
                    }
                });
            }

            public Color LeftColor
            {
                get => leftShape.Color;
                set => leftShape.Color = value;
            }

            public Color RightColor
            {
                get => rightShape.Color;
                set => rightShape.Color = value;
            }
        }

        public class ItemCommand : Command
        {
            /// <summary>
            /// The command parameter is ignored, and the captured item is passed to execute
            /// instead. A null execute makes the command do nothing.
            /// </summary>
            public ItemCommand(object item, Action<object> execute) : base(x => execute?.Invoke(item))
            {
            }
        }
    }
}
