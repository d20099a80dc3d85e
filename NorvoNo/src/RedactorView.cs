/*
 * A WebView that holds an HTML string and a dialog presenter as bindable properties whose change
 * callbacks are empty, so it stores values without acting on them.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class RedactorView : WebView
    {
        public RedactorView()
        {
        }

        public static readonly BindableProperty HtmlProperty = BindableProperty.Create("HtmlProperty", typeof(string), typeof(RedactorView), null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
        {
        }, null, null, null);

        public string Html
        {
            get => (string)GetValue(HtmlProperty);
            set => SetValue(HtmlProperty, value);
        }

        /// <summary>
        /// No wrapper property is declared for this one, so it is reached only through GetValue and
        /// SetValue.
        /// </summary>
        public static readonly BindableProperty DialogPresenterProperty = BindableProperty.Create("DialogPresenterProperty", typeof(IDialogPresenter), typeof(RedactorView), null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
        {

        }, null, null, null);
    }
}
