/*
 * Supplies an intent that launches MainActivity from the application context.
 */
using Android.App;
using Android.Content;
using NorvoNo.Shared.Droid;

namespace NorvoNo.App.Crm.Droid
{
    public class IntentService : IIntentService
    {
        public Intent GetMainActivityIntent()
        {
            return new Intent(Application.Context, typeof(MainActivity));
        }
    }
}
