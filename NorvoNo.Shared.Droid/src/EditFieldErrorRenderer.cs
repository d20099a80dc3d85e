/*
 * Shows an EditFieldErrorView as a focusable native TextView whose Android error indicator carries
 * the element's ErrorMessage. A tap on the Forms element is routed through an added
 * TapGestureRecognizer to RequestFocus on the TextView. ErrorMessage changes rerun
 * UpdateErrorMessage.
 */
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using NorvoNo;
using NorvoNo.Shared.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.EditFieldErrorView), typeof(NorvoNo.Shared.Droid.EditFieldErrorRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class EditFieldErrorRenderer : ViewRenderer<EditFieldErrorView, Android.Widget.TextView>
    {
        public EditFieldErrorRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                // Clears the element's whole GestureRecognizers collection, not only the
                // recognizer added in OnElementChanged.
                Element.GestureRecognizers.Clear();
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<EditFieldErrorView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                e.OldElement.GestureRecognizers.Clear();
            }

            if (e.NewElement != null)
            {
                // The TextView must be focusable in touch mode for the tap-to-focus command to
                // take effect.
                SetNativeControl(new TextView(Context)
                {
                    Focusable = true,
                    Clickable = true,
                    FocusableInTouchMode = true
                });

                e.NewElement.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() => Control.RequestFocus())
                });

                UpdateErrorMessage();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == EditFieldErrorView.ErrorMessageProperty.PropertyName)
            {
                UpdateErrorMessage();
            }
        }

        void UpdateErrorMessage()
        {
            if (Control != null)
            {
                // TextView.Error shows Android's error icon, and its message popup appears while
                // the view has focus; that is why taps move focus here.
                Control.Error = Element.ErrorMessage;
            }
        }
    }
}
