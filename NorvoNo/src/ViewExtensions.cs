using System;
using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// Fluent helpers for building the app's views in code; each returns the view it was given.
    /// </summary>
    public static class ViewExtensions
    {
        public static T PaddingsForDetailView<T>(this T layout) where T : Layout
        {
            layout.Padding = FormThemes.DetailViewThickness;
            return layout;
        }

        public static T MarginsForDetailView<T>(this T view) where T : View
        {
            view.Margin = FormThemes.DetailViewThickness;
            return view;
        }

        /// <summary>
        /// Adds a full-width separator line along the bottom edge of the layout.
        /// </summary>
        public static RelativeLayout AddSeparator(this RelativeLayout layout, Color color, out BoxView separator)
        {
            separator = new BoxView { Color = color };
            layout.Children.Add(separator,
                Constraint.Constant(0),
                Constraint.RelativeToParent(p => p.Height - FormThemes.SeparatorHeight),
                Constraint.RelativeToParent(p => p.Width),
                Constraint.Constant(FormThemes.SeparatorHeight));
            return layout;
        }

        public static T WithContent<T>(this T contentView, View content) where T : ContentView
        {
            contentView.Content = content;
            return contentView;
        }

        public static T AddBehavior<T>(this T element, Behavior behavior) where T : VisualElement
        {
            element.Behaviors.Add(behavior);
            return element;
        }

        public static T Apply<T>(this T item, Action<T> action)
        {
            action(item);
            return item;
        }
    }
}
