/*
 * Applies to every Xamarin.Forms DatePicker on Android. The first time the renderer gets an
 * element, it removes the native control's background. It also sets margins and padding to zero on
 * both the control and the renderer, so the picker sits flush inside its Forms layout.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.DatePicker), typeof(NorvoNo.Shared.Droid.AlrivanDatePickerRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class AlrivanDatePickerRenderer : DatePickerRenderer
    {
        public AlrivanDatePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attach (no old element); a later element swap keeps the settings
            // already applied to the same native control.
            if (e.OldElement == null)
            {
                Control.Background = null;
                // Copying the existing parameters keeps the control's width and height while only
                // the margins are reset; the same instance is then given to both the renderer and
                // the control.
                var layoutParams = new MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = layoutParams;
                Control.LayoutParameters = layoutParams;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }
        }
    }
}
