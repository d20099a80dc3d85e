/*
 * Shows, replaces and removes the notification that leads to the pending file attachments screen.
 * Broadcast builds a view intent for the main activity with the pending-attachments deep link,
 * wraps it in a PendingIntent and posts it under a fixed notification id. Clear cancels that same
 * id.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using AndroidX.Core.App;
using NorvoNo.Reference;

namespace NorvoNo.Shared.Droid
{
    public class PendingFileAttachmentBroadcaster : IPendingFileAttachmentBroadcaster
    {
        private readonly Context applicationContext;

        public PendingFileAttachmentBroadcaster(Context applicationContext)
        {
            this.applicationContext = applicationContext;
        }

        public void Broadcast(string message)
        {
            var viewResult = ServiceContainer.Resolve<IIntentService>().GetMainActivityIntent();
            viewResult.SetAction(Intent.ActionView);

            string shortcutDeepLink = DeepLinkResolver.PendingFileAttachmentsDeepLink;
            viewResult.SetData(Android.Net.Uri.Parse(shortcutDeepLink));

            // Request code 0 together with UpdateCurrent means each broadcast updates the same
            // pending intent rather than creating a new one.
            var pendingIntent = PendingIntent.GetActivity(applicationContext, 0, viewResult, PendingIntentFlags.Mutable | PendingIntentFlags.UpdateCurrent);

            // The channel id is the class name, "PendingFileAttachmentBroadcaster".
            var builder = new NotificationCompat.Builder(applicationContext, GetType().Name)
                .SetContentTitle("PENDING_FILE_ATTACHMENTS_SCREEN_TITLE".ToLocalized())
                .SetSmallIcon(Resource.Drawable.ic_launcher_bw)
                .SetContentText(message)
                .SetContentIntent(pendingIntent);

            var notificationManager = (NotificationManager)applicationContext.GetSystemService(Context.NotificationService);
            // Every broadcast posts under this one id, so a new message replaces the previous
            // notification. Clear removes it by the same id.
            notificationManager.Notify(Resource.Id.background_action_notification, builder.Build());
        }

        public void Clear()
        {
            var notificationManager = (NotificationManager)applicationContext.GetSystemService(Context.NotificationService);
            notificationManager.Cancel(Resource.Id.background_action_notification);
        }
    }
}
