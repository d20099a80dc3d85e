/*
 * A ScrollView with a bindable IsLocked flag. The class only stores the flag and adds no scrolling
 * logic of its own.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class LockableScrollView : ScrollView
    {
        public static readonly BindableProperty IsLockedProperty = BindableProperty.Create(nameof(IsLocked), typeof(bool), typeof(LockableScrollView));

        public bool IsLocked
        {
            get => (bool)GetValue(IsLockedProperty);
            set => SetValue(IsLockedProperty, value);
        }
    }
}
