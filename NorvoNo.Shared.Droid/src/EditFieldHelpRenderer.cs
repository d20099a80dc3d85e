/*
 * Shows an EditFieldHelpView as a help-icon TextView that opens the element's help text in a
 * dialog when clicked. OnElementChanged builds a themed TextView for each new element and hooks
 * its Click to ShowHelpText. The old control's handler is removed on element change and on
 * Dispose.
 */
using System;
using Android.Content;
using Android.Widget;
using NorvoNo;
using NorvoNo.Shared.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using AndroidX.AppCompat.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.EditFieldHelpView), typeof(NorvoNo.Shared.Droid.EditFieldHelpRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class EditFieldHelpRenderer : ViewRenderer<EditFieldHelpView, Android.Widget.TextView>
    {
        public EditFieldHelpRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
            {
                Control.Click -= ShowHelpText;
            }
            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<EditFieldHelpView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null && Control != null)
            {
                Control.Click -= ShowHelpText;
            }

            if (e.NewElement != null)
            {
                // ContextThemeWrapper applies the HelpIcon style to the new TextView, whatever the
                // activity's theme.
                var textView = new Android.Widget.TextView(new ContextThemeWrapper(Context, Resource.Style.HelpIcon));
                textView.SetupHelpIcon();
                textView.Click += ShowHelpText;
                SetNativeControl(textView);                
            }
        }

        private void ShowHelpText(object sender, EventArgs e)
        {
            // The dialog is shown only when the current activity's base context is a
            // FormsAppCompatActivity; otherwise the click does nothing. Title and HelpText are
            // read from the element at click time.
            var mainActivity = Xamarin.Essentials.Platform.CurrentActivity.GetBaseContext() as Xamarin.Forms.Platform.Android.FormsAppCompatActivity;
            if (mainActivity != null)
            {                
                AlrivanServices.DialogPresenter.Show(Element.Title, Element.HelpText, null);
            }
        }
    }
}
