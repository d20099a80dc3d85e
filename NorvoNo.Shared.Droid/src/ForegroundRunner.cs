/*
 * Sends actions to the main thread. The constructor binds a Handler to the context's main looper,
 * and Post queues each action onto that Handler.
 */
using System;
using Android.Content;
using Android.OS;

namespace NorvoNo.Shared.Droid
{
    public class ForegroundRunner : IForegroundRunner
    {
        private readonly Handler uiThread;

        public ForegroundRunner(Context context)
        {
            uiThread = new Handler(context.MainLooper);
        }

        public void Post(Action action)
        {
            uiThread.Post(action);
        }
    }
}
