/*
 * A WebView that holds bindable HTML and a dialog presenter, and records at construction whether
 * dark mode is ignored.
 */
using Xamarin.Forms;

using NorvoNo.Presentation;

namespace NorvoNo
{
	public class FroalaView : WebView
	{
		public static readonly BindableProperty HtmlProperty = BindableProperty.Create("HtmlProperty", typeof(string), typeof(FroalaView), default(string), BindingMode.TwoWay);
		public static readonly BindableProperty DialogPresenterProperty = BindableProperty.Create("DialogPresenterProperty", typeof(IDialogPresenter), typeof(FroalaView), default(IDialogPresenter), BindingMode.TwoWay);

        public FroalaView(bool ignoreDarkMode = false)
        {
			IgnoreDarkmode = ignoreDarkMode;
        }

        public string Html
		{
            get { return (string)GetValue(HtmlProperty); }
            set { SetValue(HtmlProperty, value); }
        }

		/// <summary>
		/// Get-only, so the dark-mode choice is fixed once the view is built.
		/// </summary>
		public bool IgnoreDarkmode { get; }
    }
}
