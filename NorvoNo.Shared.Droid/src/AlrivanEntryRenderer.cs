using AndroidX.AppCompat.View;
using Android.Content;
using NorvoNo.Shared.Droid;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(NorvoNo.Shared.Droid.AlrivanEntryRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class AlrivanEntryRenderer : EntryRenderer
    {
        public AlrivanEntryRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Gives every Entry the EditTextMaterial style through the context, so appearance does not
        /// depend on the theme of the context the renderer receives.
        /// </summary>
        protected override Xamarin.Forms.Platform.Android.FormsEditText CreateNativeControl()
        {
            // Manually pass in resource style to the context to ensure
            // any sort of native context (including Activity context) behaves like we want.
            return new FormsEditText(new ContextThemeWrapper(Context, Resource.Style.EditTextMaterial));
        }
    }
}
