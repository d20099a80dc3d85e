/*
 * Chainable extension methods for building Xamarin.Forms views in C#. Each method sets one thing,
 * such as a property, a binding, a grid cell, a gesture or children. It then returns the same
 * instance typed as itself, so calls can follow one another on any view. Overloads that take an
 * Enum use its integer value, so enum members can name grid rows and columns. All bindings end in
 * one overload that builds the Binding and turns a delegate into a converter. The only shared
 * state is the read-only table of default bindable properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using Xamarin.Forms;

namespace CSharpForMarkup {
    /// <summary>
    /// Fluent helpers: each sets what its name says on the element and returns the element, so
    /// views can be built, placed and bound in one expression.
    /// </summary>
    public static class XamarinFormsMarkupExtensions {
        /// <summary>
        /// Binding.SelfPath is ".", so a Bind without a path binds to the BindingContext object
        /// itself.
        /// </summary>
        const string bindingContextPath = Binding.SelfPath;

        /// <summary>
        /// Read by Bind(path) along the base-type chain. A type with no entry, on itself or on any
        /// base, cannot use that overload.
        /// </summary>
        static readonly Dictionary<Type, BindableProperty> defaultBindableProperties = new Dictionary<Type, BindableProperty> {
            [typeof(Label)] = Label.TextProperty,
        };

        /// <summary>
        /// Stores the element in a variable of its own or a base type and returns it as its own
        /// type.
        /// </summary>
        public static TElement Assign<TElement, TVariable>(this TElement element, out TVariable variable) where TElement : TVariable {
            // For example, new Label().Assign(out View v) stores the label in a View variable
            // while the chain goes on typed as a Label.
            variable = element;
            return element;
        }

        /// <summary>
        /// For `out var`; the unused optional parameter lets the overload above win where both fit.
        /// </summary>
        public static T Assign<T>(this T element, out T variable, bool _ = false) {
            variable = element;
            return element;
        }

        /// <summary>
        /// A null action is skipped, and the element is still returned.
        /// </summary>
        public static T Invoke<T>(this T element, Action<T> action) {
            action?.Invoke(element);
            return element;
        }

        public static T With<T>(this T element, Action<T> action) => element.Invoke(action);

        #region Bindings

        /// <summary>
        /// The converter is an IValueConverter or a delegate taking the source value and returning
        /// the target value.
        /// </summary>
        public static TBindable Bind<TBindable>(this TBindable bindable, BindableProperty targetProperty, string path = bindingContextPath, BindingMode mode = BindingMode.Default, object converter = null) where TBindable : BindableObject {
            // An IValueConverter is used as given. A Delegate is wrapped in a FuncConverter that
            // calls it through DynamicInvoke, so argument type mismatches show only at run time,
            // when the binding converts. Any other object, or null, gives a binding without a
            // converter.
            var valueConverter = converter as IValueConverter;
            if (converter is Delegate convert)
                valueConverter = new FuncConverter(value => convert.DynamicInvoke(value));
            bindable.SetBinding(targetProperty, new Binding(path, mode, valueConverter));
            return bindable;
        }

        /// <summary>
        /// The typed delegate goes to the first overload as its object converter; a null convert
        /// gives no converter.
        /// </summary>
        public static TBindable Bind<TBindable, TSource, TDest>(this TBindable bindable, BindableProperty targetProperty, string path = bindingContextPath, BindingMode mode = BindingMode.Default, Func<TSource, TDest> convert = null) where TBindable : BindableObject =>
            bindable.Bind(targetProperty, path, mode, convert == null ? null : new FuncConverter<TSource, TDest>(convert));

        /// <summary>
        /// Takes a required path so a lambda can be passed without naming the mode.
        /// </summary>
        public static TBindable Bind<TBindable, TSource, TDest>(this TBindable bindable, BindableProperty targetProperty, string path, Func<TSource, TDest> convert) where TBindable : BindableObject =>
            bindable.Bind(targetProperty, path, BindingMode.Default, convert);

        /// <summary>
        /// For a convert method whose types are not given.
        /// </summary>
        public static TBindable Bind<TBindable>(this TBindable bindable, BindableProperty targetProperty, string path, Delegate convert) where TBindable : BindableObject =>
            bindable.Bind(targetProperty, path, BindingMode.Default, (object)convert);

        /// <summary>
        /// Binds the default property of the element's type (for a Label its Text).
        /// </summary>
        public static TBindable Bind<TBindable>(this TBindable bindable, string path = bindingContextPath) where TBindable : BindableObject {
            // Walks from the runtime type up through its bases, so a Label subclass binds Text.
            // The first entry found wins.
            for (var type = bindable.GetType(); type != null; type = type.BaseType) {
                if (defaultBindableProperties.TryGetValue(type, out var property))
                    return bindable.Bind(property, path);
            }
            throw new ArgumentException($"No default bindable property is known for {bindable.GetType().Name}");
        }

        #endregion

        #region Grid placement

        /// <summary>
        /// The span is set on every call, so Row(r) resets an earlier span to 1.
        /// </summary>
        public static T Row<T>(this T view, int row, int span = 1) where T : BindableObject {
            Grid.SetRow(view, row);
            Grid.SetRowSpan(view, span);
            return view;
        }

        /// <summary>
        /// Convert.ToInt32 takes the enum member's underlying value, so a member whose value is 2
        /// puts the view in row 2.
        /// </summary>
        public static T Row<T>(this T view, Enum row, int span = 1) where T : BindableObject => view.Row(Convert.ToInt32(row), span);

        /// <summary>
        /// Spans from first to last, both included. A first of 1 and a last of 3 give Row(1, 3). A
        /// last before first gives a span of zero or less.
        /// </summary>
        public static T Row<T>(this T view, Enum first, Enum last) where T : BindableObject =>
            view.Row(Convert.ToInt32(first), Convert.ToInt32(last) - Convert.ToInt32(first) + 1);

        public static T RowSpan<T>(this T view, int span) where T : BindableObject {
            Grid.SetRowSpan(view, span);
            return view;
        }

        /// <summary>
        /// Like Row, this sets both the column and the span on every call; the defaults put the
        /// view in column 0 with a span of 1.
        /// </summary>
        public static T Col<T>(this T view, int startColumn = 0, int span = 1) where T : BindableObject {
            Grid.SetColumn(view, startColumn);
            Grid.SetColumnSpan(view, span);
            return view;
        }

        public static T Col<T>(this T view, Enum column, int span = 1) where T : BindableObject => view.Col(Convert.ToInt32(column), span);

        /// <summary>
        /// Sets the row, then the column; RowCol(1) means row 1, column 0, both spans 1.
        /// </summary>
        public static T RowCol<T>(this T view, int row, int column = 0, int rowSpan = 1, int colSpan = 1) where T : BindableObject =>
            view.Row(row, rowSpan).Col(column, colSpan);

        /// <summary>
        /// Only the row is an enum here; the column stays an int.
        /// </summary>
        public static T RowCol<T>(this T view, Enum row, int column, int rowSpan = 1, int colSpan = 1) where T : BindableObject =>
            view.RowCol(Convert.ToInt32(row), column, rowSpan, colSpan);

        #endregion

        #region Gestures

        public static T Tap<T>(this T view, ICommand command) where T : View {
            // Each call adds a new recognizer, so calling Tap twice leaves two tap recognizers on
            // the view.
            view.GestureRecognizers.Add(new TapGestureRecognizer { Command = command });
            return view;
        }

        public static T Tap<T>(this T view, Action action) where T : View => view.Tap(new Command(action));

        public static T Tap<T>(this T view, Action<object> action) where T : View => view.Tap(new Command(action));

        public static T TapGesture<T>(this T view, ICommand command) where T : View => view.Tap(command);

        /// <summary>
        /// Adds nothing when condition is false.
        /// </summary>
        public static T ConditionalTap<T>(this T view, bool condition, ICommand command) where T : View =>
            condition ? view.Tap(command) : view;

        public static T RemoveTap<T>(this T view) where T : View {
            // Runs backwards so RemoveAt does not shift items still to be checked. Every
            // TapGestureRecognizer is removed and other recognizers stay.
            for (int i = view.GestureRecognizers.Count - 1; i >= 0; i--) {
                if (view.GestureRecognizers[i] is TapGestureRecognizer)
                    view.GestureRecognizers.RemoveAt(i);
            }
            return view;
        }

        #endregion

        #region Layout options

        /// <summary>
        /// A null argument leaves that axis as it was, so the horizontal helpers never touch the
        /// vertical options and the reverse.
        /// </summary>
        static T Options<T>(this T view, LayoutOptions? horizontal, LayoutOptions? vertical) where T : View {
            if (horizontal.HasValue)
                view.HorizontalOptions = horizontal.Value;
            if (vertical.HasValue)
                view.VerticalOptions = vertical.Value;
            return view;
        }

        /// <summary>
        /// Left and Start set the same option, as do Right and End.
        /// </summary>
        public static T Left<T>(this T view) where T : View => view.Options(LayoutOptions.Start, null);
        public static T LeftExpand<T>(this T view) where T : View => view.Options(LayoutOptions.StartAndExpand, null);
        public static T Right<T>(this T view) where T : View => view.Options(LayoutOptions.End, null);
        public static T Start<T>(this T view) where T : View => view.Options(LayoutOptions.Start, null);
        public static T End<T>(this T view) where T : View => view.Options(LayoutOptions.End, null);
        public static T CenterH<T>(this T view) where T : View => view.Options(LayoutOptions.Center, null);
        public static T FillH<T>(this T view) where T : View => view.Options(LayoutOptions.Fill, null);
        public static T FillExpandH<T>(this T view) where T : View => view.Options(LayoutOptions.FillAndExpand, null);
        public static T Top<T>(this T view) where T : View => view.Options(null, LayoutOptions.Start);
        public static T Bottom<T>(this T view) where T : View => view.Options(null, LayoutOptions.End);
        public static T CenterV<T>(this T view) where T : View => view.Options(null, LayoutOptions.Center);
        public static T CenterExpandV<T>(this T view) where T : View => view.Options(null, LayoutOptions.CenterAndExpand);
        public static T FillExpandV<T>(this T view) where T : View => view.Options(null, LayoutOptions.FillAndExpand);
        /// <summary>
        /// Center, Fill and FillExpand set both axes at once.
        /// </summary>
        public static T Center<T>(this T view) where T : View => view.Options(LayoutOptions.Center, LayoutOptions.Center);
        public static T Fill<T>(this T view) where T : View => view.Options(LayoutOptions.Fill, LayoutOptions.Fill);
        public static T FillExpand<T>(this T view) where T : View => view.Options(LayoutOptions.FillAndExpand, LayoutOptions.FillAndExpand);
        /// <summary>
        /// Aliases that only forward to FillExpandH and CenterV.
        /// </summary>
        public static T HorizontalFillAndExpand<T>(this T view) where T : View => view.FillExpandH();
        public static T VerticalCenter<T>(this T view) where T : View => view.CenterV();

        #endregion

        #region Sizes and spacing

        public static T Margin<T>(this T view, Thickness margin) where T : View {
            view.Margin = margin;
            return view;
        }

        /// <summary>
        /// Thickness(horizontal, vertical) puts horizontal on left and right and vertical on top
        /// and bottom, so Margin(8, 4) gives 8, 4, 8, 4.
        /// </summary>
        public static T Margin<T>(this T view, double horizontal, double vertical) where T : View => view.Margin(new Thickness(horizontal, vertical));

        public static T Margin<T>(this T view, double left, double top, double right, double bottom) where T : View => view.Margin(new Thickness(left, top, right, bottom));

        /// <summary>
        /// Named arguments set single sides, so Margins(top: 8) gives 0, 8, 0, 0. Every call
        /// replaces all four sides.
        /// </summary>
        public static T Margins<T>(this T view, double left = 0, double top = 0, double right = 0, double bottom = 0) where T : View => view.Margin(left, top, right, bottom);

        public static T Padding<T>(this T layout, Thickness padding) where T : Layout {
            layout.Padding = padding;
            return layout;
        }

        /// <summary>
        /// Padding exists only on Layout types; the two values work as in Margin(horizontal,
        /// vertical).
        /// </summary>
        public static T Padding<T>(this T layout, double horizontal, double vertical) where T : Layout => layout.Padding(new Thickness(horizontal, vertical));

        public static T Paddings<T>(this T layout, double left = 0, double top = 0, double right = 0, double bottom = 0) where T : Layout =>
            layout.Padding(new Thickness(left, top, right, bottom));

        public static T Height<T>(this T element, double request) where T : VisualElement {
            element.HeightRequest = request;
            return element;
        }

        public static T Width<T>(this T element, double request) where T : VisualElement {
            element.WidthRequest = request;
            return element;
        }

        /// <summary>
        /// Sets WidthRequest, then HeightRequest.
        /// </summary>
        public static T Size<T>(this T element, double widthRequest, double heightRequest) where T : VisualElement => element.Width(widthRequest).Height(heightRequest);

        #endregion

        #region Text

        /// <summary>
        /// Sets only what is given: a size, and Bold and/or Italic (which replace the current
        /// attributes). Elements without font properties (web views) are left as they are.
        /// </summary>
        public static T Font<T>(this T element, double? size = null, bool bold = false, bool italic = false) where T : BindableObject {
            if (!(element is Xamarin.Forms.Internals.IFontElement))
                return element;
            if (size.HasValue)
                element.SetValue(Label.FontSizeProperty, size.Value);
            // When neither bold nor italic is set, the current attributes stay as they are. bold:
            // true with italic: true gives Bold | Italic, replacing any earlier value.
            if (bold || italic)
                element.SetValue(Label.FontAttributesProperty, (bold ? FontAttributes.Bold : FontAttributes.None) | (italic ? FontAttributes.Italic : FontAttributes.None));
            return element;
        }

        #endregion

        #region Children and content

        /// <summary>
        /// Appends after any existing children.
        /// </summary>
        public static T AddChild<T>(this T layout, View view) where T : Layout<View> {
            layout.Children.Add(view);
            return layout;
        }

        /// <summary>
        /// Null constraints are passed on as null to the RelativeLayout's Children.Add; the
        /// two-constraint overload below always passes null width and height.
        /// </summary>
        public static T AddChild<T>(this T layout, View view, Constraint xConstraint = null, Constraint yConstraint = null, Constraint width = null, Constraint height = null) where T : RelativeLayout {
            layout.Children.Add(view, xConstraint, yConstraint, width, height);
            return layout;
        }

        public static T AddChild<T>(this T layout, View view, Constraint constraintX, Constraint constraintY) where T : RelativeLayout =>
            layout.AddChild(view, constraintX, constraintY, null, null);

        /// <summary>
        /// A content view holds one child: it becomes the content.
        /// </summary>
        public static ContentView AddChild(this ContentView view, View child) => view.Content(child);

        /// <summary>
        /// Adds the children in argument order after any existing ones; no arguments adds nothing.
        /// </summary>
        public static T Children<T>(this T layout, params View[] children) where T : Layout<View> {
            foreach (var child in children)
                layout.Children.Add(child);
            return layout;
        }

        /// <summary>
        /// Replaces any existing content.
        /// </summary>
        public static T Content<T>(this T view, View content) where T : ContentView {
            view.Content = content;
            return view;
        }

        /// <summary>
        /// ScrollView is not a ContentView, so it needs its own overload.
        /// </summary>
        public static ScrollView Content(this ScrollView view, View content) {
            view.Content = content;
            return view;
        }

        #endregion

        #region Other properties

        public static T Command<T>(this T item, ICommand command) where T : MenuItem {
            item.Command = command;
            return item;
        }

        /// <summary>
        /// RefreshView is not a MenuItem, so it gets its own Command overload.
        /// </summary>
        public static RefreshView Command(this RefreshView view, ICommand command) {
            view.Command = command;
            return view;
        }

        public static T Text<T>(this T item, string text) where T : MenuItem {
            item.Text = text;
            return item;
        }

        public static T IconImageSource<T>(this T item, ImageSource source) where T : MenuItem {
            item.IconImageSource = source;
            return item;
        }

        public static T Source<T>(this T image, ImageSource source) where T : Image {
            image.Source = source;
            return image;
        }

        public static T Aspect<T>(this T image, Aspect aspect) where T : Image {
            image.Aspect = aspect;
            return image;
        }

        public static T Spacing<T>(this T layout, double spacing) where T : StackLayout {
            layout.Spacing = spacing;
            return layout;
        }

        public static T RowSpacing<T>(this T grid, double spacing) where T : Grid {
            grid.RowSpacing = spacing;
            return grid;
        }

        public static T ColumnSpacing<T>(this T grid, double spacing) where T : Grid {
            grid.ColumnSpacing = spacing;
            return grid;
        }

        /// <summary>
        /// Extension forms of DictRowHelpers, whose methods are called by simple name too.
        /// </summary>
        public static RowDefinitionCollection ToRowDefinitions<TEnum>(this Dictionary<TEnum, GridLength> dict) where TEnum : IConvertible => DictRowHelpers.ToRowDefinitions(dict);

        public static ColumnDefinitionCollection ToColumnDefinitions<TEnum>(this Dictionary<TEnum, GridLength> dict) where TEnum : IConvertible => DictRowHelpers.ToColumnDefinitions(dict);

        /// <summary>
        /// Replaces the grid's whole collection rather than adding to it.
        /// </summary>
        public static T RowDefinitions<T>(this T grid, RowDefinitionCollection definitions) where T : Grid {
            grid.RowDefinitions = definitions;
            return grid;
        }

        /// <summary>
        /// int keys meet the IConvertible constraint of ToRowDefinitions, so this goes through the
        /// same conversion as enum keys.
        /// </summary>
        public static T RowDefinitions<T>(this T grid, Dictionary<int, GridLength> heights) where T : Grid => grid.RowDefinitions(heights.ToRowDefinitions());

        public static T ColumnDefinitions<T>(this T grid, ColumnDefinitionCollection definitions) where T : Grid {
            grid.ColumnDefinitions = definitions;
            return grid;
        }

        public static T ColumnDefinitions<T>(this T grid, Dictionary<int, GridLength> widths) where T : Grid => grid.ColumnDefinitions(widths.ToColumnDefinitions());

        /// <summary>
        /// Sets MinimumHeightRequest, not HeightRequest.
        /// </summary>
        public static T MinHeight<T>(this T element, double request) where T : VisualElement {
            element.MinimumHeightRequest = request;
            return element;
        }

        public static T BackgroundColor<T>(this T element, Color color) where T : VisualElement {
            element.BackgroundColor = color;
            return element;
        }

        #endregion
    }
}
