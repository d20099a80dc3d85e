/*
 * A full-size overlay that shows an indeterminate spinner in the app's accent color, centered on a
 * half-transparent tint of the content background. Every constructor runs the same setup, so the
 * view looks the same whether created in code or inflated from XML. Being clickable, it takes
 * touches, so views under it do not receive them while it is shown.
 */
using Android.Content;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Android.Content.Res;
using Android.Views;

namespace NorvoNo.Shared.Droid
{
    public class FullScreenCircularProgressBar : RelativeLayout
    {
        public FullScreenCircularProgressBar(Context context) : base(context)
        {
            Initialize();
        }

        public FullScreenCircularProgressBar(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FullScreenCircularProgressBar(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public FullScreenCircularProgressBar(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        void Initialize()
        {
            // The spinner is built in code; no layout resource is involved.
            var progressBar = new ProgressBar(this.Context)
            {
                Indeterminate = true
            };
            progressBar.IndeterminateTintList = global::Android.Content.Res.ColorStateList.ValueOf(PresentationTheme.CustomAppTheme.AccentColor.ToAndroid());
            // The background tint comes from the content background color passed through
            // FormThemes.WithTransparency.
            SetBackgroundColor(FormThemes.WithTransparency(PresentationTheme.CustomAppTheme.ContentBackgroundColor, 128).ToAndroid());
            SetGravity(GravityFlags.Center);
            // WrapContent in both directions, so the spinner keeps its natural size,
            // centered by the gravity set above.
            AddView(progressBar, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            Clickable = true;
        }
    }
}
