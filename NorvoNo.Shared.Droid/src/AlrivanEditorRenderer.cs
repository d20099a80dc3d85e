/*
 * Replaces the default Xamarin.Forms Editor renderer throughout the app. Each Editor's native text
 * field is built with the EditTextMaterial theme style, applied through a ContextThemeWrapper.
 */
using Android.Content;
using AndroidX.AppCompat.View;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Editor), typeof(NorvoNo.Shared.Droid.AlrivanEditorRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class AlrivanEditorRenderer : EditorRenderer
    {
        public AlrivanEditorRenderer(Context context) : base(context) { }

        protected override FormsEditText CreateNativeControl()
        {
            return new FormsEditText(new ContextThemeWrapper(Context, Resource.Style.EditTextMaterial));
        }
    }
}
