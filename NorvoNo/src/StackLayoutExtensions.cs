using Xamarin.Forms;

namespace NorvoNo
{
    public static class StackLayoutExtensions
    {
        /// <summary>
        /// Wraps around the Add method of Children. Added to support XAML added StackLayouts. See https://github.com/xamarin/xamarin-forms-samples/issues/277
        /// </summary>
        public static void Add(this StackLayout stackLayout, View view) => stackLayout.Children.Add(view);
    }
}
