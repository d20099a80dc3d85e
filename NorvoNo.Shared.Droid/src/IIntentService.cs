/*
 * Supplies the Intent used to start the app's main activity.
 */
using Android.Content;
namespace NorvoNo.Shared.Droid
{
    public interface IIntentService
    {
        Intent GetMainActivityIntent();
    }
}
