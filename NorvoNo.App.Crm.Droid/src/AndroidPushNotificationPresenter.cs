/*
 * Shows Android notifications built from PushNotification objects, or schedules them with
 * AlarmManager when they are not due yet. Present sends each notification either to
 * ScheduleToPresentLater, which puts the serialized notification into a broadcast PendingIntent
 * for AndroidNotificationAlarmReceiver, or to PresentNow. PresentNow starts from a default
 * builder, applies a fixed sequence of setters and posts the result under the notification's
 * PresenterId. The Configure methods fill optional resource ids and a colour that those setters
 * read later, so they have to run before any notification whose style needs them. Reminder
 * buttons, swipe-away and the undo button all broadcast to AndroidTaskReminderActionReceiver, with
 * a deep-link URI that names the PresenterId and the action.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Widget;
using AndroidX.Core.App;
using NorvoNo.Notifications;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.Shared.Droid;
using Newtonsoft.Json;
using Uri = Android.Net.Uri;

namespace NorvoNo.App.Crm.Droid
{
    public class AndroidPushNotificationPresenter : IPushNotificationPresenter
    {
        private readonly Context context;
        private readonly Type linkTargetActivityType;
        /// <summary>
        /// Small icon for every builder. SetIcon replaces it when ConfigureIcons has supplied a
        /// resource id.
        /// </summary>
        private readonly int defaultNotificationIcon;
        /// <summary>
        /// Both stay null until ConfigureTaskReminders runs. SetActionButtons reads .Value on them,
        /// so a TaskReminder-style notification shown before that call throws
        /// InvalidOperationException.
        /// </summary>
        private int? taskReminderSnoozeIconResourceId;
        private int? taskReminderDoneIconResourceId;
        /// <summary>
        /// When set, this colour tints the notification accent and is also painted over the
        /// large-icon bitmaps in GetBitmap.
        /// </summary>
        private int? smallIconColor;
        private int? smallIconResourceId;
        /// <summary>
        /// These stay 0 until ConfigureUndoButton runs. Only Undo-style notifications read them, to
        /// inflate and fill the RemoteViews.
        /// </summary>
        private int undoButtonContentLayoutId;
        private int undoButtonTextId;
        private int undoButtonId;
        /// <summary>
        /// Fixed id, so posting the disabled-notifications alert again replaces the earlier alert
        /// instead of adding a second one.
        /// </summary>
        private const int DisabledNotificationsAlertNotificationId = int.MinValue;

        public AndroidPushNotificationPresenter(Context context, Type linkTargetActivityType, int defaultNotificationIcon)
        {
            this.context = context;
            this.linkTargetActivityType = linkTargetActivityType;
            this.defaultNotificationIcon = defaultNotificationIcon;
        }

        public void ConfigureTaskReminders(int snoozeIconResourceId, int doneIconResourceId)
        {
            this.taskReminderSnoozeIconResourceId = snoozeIconResourceId;
            this.taskReminderDoneIconResourceId = doneIconResourceId;
        }

        public void ConfigureIcons(int smallIconColor, int smallIconResourceId)
        {
            this.smallIconColor = smallIconColor;
            this.smallIconResourceId = smallIconResourceId;
        }

        public void ConfigureUndoButton(int layoutId, int textId, int buttonId)
        {
            this.undoButtonContentLayoutId = layoutId;
            this.undoButtonTextId = textId;
            this.undoButtonId = buttonId;
        }

        /// <summary>
        /// Optional converter from StyledText to a spannable. When it is null, styled content falls
        /// back to its plain Text, and StyledTextLines are never used for the inbox style.
        /// </summary>
        public Func<Context, StyledText, Android.Text.SpannableStringBuilder> StyledTextBuilder { get; set; }

        /// <summary>
        /// Rebuilds the alarm PendingIntent from the same receiver class and data URI as when it
        /// was scheduled. AlarmManager matches intents without comparing extras, so leaving out the
        /// notification here still cancels the scheduled alarm. Then it removes any notification
        /// already on screen.
        /// </summary>
        public void Cancel(PushNotification pushNotification)
        {
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(GetNotificationAlarmIntent(pushNotification.PresenterId));

            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.Cancel(pushNotification.PresenterId);
        }

        /// <summary>
        /// Clears only notifications that are already posted; alarms scheduled through
        /// ScheduleToPresentLater still fire.
        /// </summary>
        public void CancelAll()
        {
            NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.CancelAll();
        }

        public void Present(PushNotification notification)
        {
            // Notifications that are not due yet go through AlarmManager and are not built at this
            // point.
            if (!notification.NeedToPresentNow)
            {
                ScheduleToPresentLater(notification);
            }
            else
            {
                PresentNow(notification);
            }
        }

        /// <summary>
        /// Tapping the notification opens linkTargetActivityType. A non-empty deep link adds the
        /// URI as data and sets ACTION_VIEW so the activity can route to it; without one, the app
        /// just opens.
        /// </summary>
        private NotificationCompat.Builder GetDefaultNotificationBuilder(string title, string deepLink)
        {
            var intent = new Intent(this.context, this.linkTargetActivityType);
            if (!string.IsNullOrEmpty(deepLink))
            {
                intent.SetData(Uri.Parse(deepLink));
                intent.SetAction(Intent.ActionView);
            }
            // OneShot lets the tap intent be sent only once. Mutable lets the system fill in the
            // intent when it is sent.
            var pendingIntent = PendingIntent.GetActivity(this.context, 0, intent, PendingIntentFlags.OneShot | PendingIntentFlags.Mutable);
            // The channel id is the runtime class name, so every notification from this presenter
            // uses the same channel.
            var notificationBuilder = new NotificationCompat.Builder(this.context, this.GetType().Name)
                .SetSmallIcon(this.defaultNotificationIcon)
                .SetContentTitle(title)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent);

            return notificationBuilder;
        }

        /// <summary>
        /// The order matters here. SetTextStyle runs after SetCustomContent and may add a style on
        /// top of the custom view. The delete intent reports a swipe-away as MarkRead for this
        /// PresenterId.
        /// </summary>
        private void PresentNow(PushNotification notification)
        {
            var builder = GetDefaultNotificationBuilder(notification.Title, notification.DeepLink);

            SetContentText(builder, notification);
            SetAppearance(builder, notification);
            SetIcon(builder, notification);
            SetActionButtons(builder, notification);
            SetCustomContent(builder, notification);
            SetTextStyle(builder, notification);
            SetTimeTrigger(builder, notification);
            builder.SetDeleteIntent(GetNotificationActionIntent(notification.PresenterId, NotificationAction.MarkRead));

            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(notification.PresenterId, builder.Build());

            PushNotificationCenter.TrackNotification(notification);
        }

        /// <summary>
        /// Posts a high-priority alert with no deep link, so tapping it just opens the target
        /// activity. Collapsed, it shows the second message; expanded, it shows the first through
        /// BigTextStyle. Sound and vibration follow the device settings from the registration
        /// service, not a PushNotification.
        /// </summary>
        public void AlertUserOfDisabledNotifications()
        {
            var builder = GetDefaultNotificationBuilder(ResourceName.DisabledNotificationsAlert.ToLocalized(), null);
            builder.SetPriority(NotificationCompat.PriorityHigh);
            var expandedMessage = ResourceName.DisabledNotificationsAlertMessage1.ToLocalized();
            var collapsedMessage = ResourceName.DisabledNotificationsAlertMessage2.ToLocalized();
            builder.SetStyle(new NotificationCompat.BigTextStyle(builder).BigText(expandedMessage));
            builder.SetContentText(collapsedMessage);

            var settings = AlrivanServices.PushRegistrationService.DeviceSettings;
            ConfigureBuilderSoundAndVibration(builder, settings.PLAY_SOUND, settings.VIBRATE);

            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(DisabledNotificationsAlertNotificationId, builder.Build());
        }

        /// <summary>
        /// Picks the collapsed text in this order: StyledText, then Text, then StyledDetailsText.
        /// Styled values go through StyledTextBuilder when one is set, and otherwise only their
        /// plain Text is used. Example: StyledText null and Text "Call back" gives "Call back". If
        /// all three are empty, no content text is set.
        /// </summary>
        private void SetContentText(NotificationCompat.Builder builder, PushNotification notification)
        {
            string text = string.Empty;
            if (notification.StyledText != null)
            {
                if (StyledTextBuilder != null)
                {
                    // The spannable is set directly and text stays empty, so the plain-text step
                    // at the end does not overwrite it.
                    builder.SetContentText(StyledTextBuilder(context, notification.StyledText));
                }
                else
                {
                    text = notification.StyledText.Text;
                }
            }
            else if (!string.IsNullOrEmpty(notification.Text))
            {
                text = notification.Text;
            }
            else if (notification.StyledDetailsText != null)
            {
                if (StyledTextBuilder != null)
                {
                    builder.SetContentText(StyledTextBuilder(context, notification.StyledDetailsText));
                }
                else
                {
                    text = notification.StyledDetailsText.Text;
                }
            }

            if (!string.IsNullOrEmpty(text))
            {
                builder.SetContentText(text);
            }
        }

        private void SetActionButtons(NotificationCompat.Builder builder, PushNotification notification)
        {
            // TaskReminder gets Snooze and Done buttons, TaskReminderWithoutSnooze gets only Done,
            // and every other style gets no buttons. Each button broadcasts its own action for
            // this PresenterId.
            switch (notification.Style)
            {
                case NotificationStyle.TaskReminder:
                    builder.AddAction(this.taskReminderSnoozeIconResourceId.Value, ResourceName.SnoozeReminder.ToLocalized(), GetNotificationActionIntent(notification.PresenterId, NotificationAction.SnoozeTaskReminder));
                    builder.AddAction(this.taskReminderDoneIconResourceId.Value, ResourceName.MarkTaskDone.ToLocalized(), GetNotificationActionIntent(notification.PresenterId, NotificationAction.MarkTaskDone));
                    break;
                case NotificationStyle.TaskReminderWithoutSnooze:
                    builder.AddAction(this.taskReminderDoneIconResourceId.Value, ResourceName.MarkTaskDone.ToLocalized(), GetNotificationActionIntent(notification.PresenterId, NotificationAction.MarkTaskDone));
                    break;
            }
        }

        private void SetCustomContent(NotificationCompat.Builder builder, PushNotification notification)
        {
            // Only the Undo style swaps the standard content for a custom layout. It shows the
            // plain Text, not StyledText, and its button broadcasts the shared undo deep link.
            if (notification.Style == NotificationStyle.Undo)
            {
                var intent = new Intent(this.context, typeof(AndroidTaskReminderActionReceiver));
                intent.SetData(Uri.Parse(DeepLinkResolver.NotificationUndoDeepLink));

                var view = new RemoteViews(this.context.PackageName, this.undoButtonContentLayoutId);
                view.SetTextViewText(this.undoButtonTextId, notification.Text);
                // Every undo intent has the same data and request code 0, so they all map to one
                // PendingIntent, which UpdateCurrent refreshes.
                view.SetOnClickPendingIntent(this.undoButtonId, PendingIntent.GetBroadcast(this.context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable));
                builder.SetContent(view);
            }
        }

        /// <summary>
        /// Uses InboxStyle when TextLines has more than one entry, or when StyledTextLines exists
        /// and a StyledTextBuilder is set. Inside that branch TextLines wins whenever it is
        /// non-null, even with a single entry. Otherwise it uses BigTextStyle when there are
        /// details or convertible styled text. If neither case applies, the builder keeps whatever
        /// style it already has.
        /// </summary>
        private void SetTextStyle(NotificationCompat.Builder builder, PushNotification notification)
        {
            if ((notification.TextLines != null && notification.TextLines.Length > 1) || (notification.StyledTextLines != null && StyledTextBuilder != null))
            {
                var inboxStyle = new NotificationCompat.InboxStyle();
                if (notification.TextLines != null)
                {
                    Array.ForEach(notification.TextLines, item => { inboxStyle.AddLine(item); });
                }
                else if (notification.StyledTextLines != null)
                {
                    Array.ForEach(notification.StyledTextLines, item => { inboxStyle.AddLine(StyledTextBuilder(context, item)); });
                }

                if (!string.IsNullOrEmpty(notification.SummaryText))
                {
                    inboxStyle.SetSummaryText(notification.SummaryText);
                }

                builder.SetStyle(inboxStyle);
            }
            else if (notification.StyledDetailsText != null || (notification.StyledText != null && StyledTextBuilder != null))
            {
                NotificationCompat.BigTextStyle bigTextStyle = new NotificationCompat.BigTextStyle();
                if (notification.StyledDetailsText != null)
                {
                    // The expanded text is the header (StyledText or Text), then a newline, then
                    // the details. Example: Text "Meeting" and details "Room 4" give
                    // "Meeting\nRoom 4". With no header, only the details appear, with no leading
                    // newline.
                    var builderText = new StyledTextBuilder();
                    if (notification.StyledText != null)
                    {
                        builderText.Append(notification.StyledText);
                    }
                    else if (!string.IsNullOrEmpty(notification.Text))
                    {
                        builderText.Append(notification.Text, TextStyle.NormalText);
                    }

                    if (!builderText.IsEmpty)
                    {
                        builderText.Append("\n", TextStyle.NormalText);
                    }

                    builderText.Append(notification.StyledDetailsText);

                    if (StyledTextBuilder != null)
                    {
                        // builderText.Text is the combined StyledText. Without a converter, only
                        // its plain string is used.
                        bigTextStyle.BigText(StyledTextBuilder(context, builderText.Text));
                    }
                    else
                    {
                        bigTextStyle.BigText(builderText.Text.Text);
                    }
                }
                else if (StyledTextBuilder != null)
                {
                    // Reached when there are no details, so the entry condition guarantees
                    // StyledText and the converter are both present.
                    bigTextStyle.BigText(StyledTextBuilder(context, notification.StyledText));
                }
                else
                {
                    bigTextStyle.BigText(notification.StyledText.Text);
                }

                builder.SetStyle(bigTextStyle);
            }
        }

        private void ConfigureBuilderSoundAndVibration(NotificationCompat.Builder builder, bool playSound, bool vibrate)
        {
            // A false flag leaves that setting off the builder entirely.
            if (playSound)
            {
                builder.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification));
            }

            if (vibrate)
            {
                // The vibrate time is in milliseconds (this is 0.5s of vibration followed by a 0.5s pause)
                builder.SetVibrate(new long[] { 500, 500 });
            }
        }

        private void SetAppearance(NotificationCompat.Builder builder, PushNotification notification)
        {
            // Sound and vibration come first, so the muting below can overwrite the vibration
            // pattern.
            this.ConfigureBuilderSoundAndVibration(builder, notification.PlaySound, notification.Vibrate);
            // Task reminders and undo prompts get high priority and the event category.
            if (notification.Style == NotificationStyle.TaskReminder || notification.Style == NotificationStyle.Undo)
            {
                builder.SetPriority(NotificationCompat.PriorityHigh);
                builder.SetCategory(NotificationCompat.CategoryEvent);

                // The single-zero pattern turns vibration off. Undo is always silenced this way,
                // even when Vibrate set the 500/500 pattern just before. A TaskReminder is
                // silenced only when both PlaySound and Vibrate are false.
                if (notification.Style == NotificationStyle.Undo || (!notification.PlaySound && !notification.Vibrate))
                {
                    // If the notification sttyle is Undo and there is not a vibrate config in builder, the notification is presented with the vibrate by default.
                    builder.SetVibrate(new long[] { 0 });
                }
            }
        }

        /// <summary>
        /// The accent colour and small icon are overridden only when ConfigureIcons has supplied
        /// them. The large icon is left out when no bitmap can be resolved.
        /// </summary>
        private void SetIcon(NotificationCompat.Builder builder, PushNotification notification)
        {
            if (this.smallIconColor != null)
            {
                builder.SetColor(this.smallIconColor.Value);
            }

            if (this.smallIconResourceId != null)
            {
                builder.SetSmallIcon(this.smallIconResourceId.Value);
            }

            Bitmap bitmap = GetBitmap(notification.Icon);
            if (bitmap != null)
            {
                builder.SetLargeIcon(bitmap);
            }
        }

        /// <summary>
        /// Maps each NotificationIcon to the matching object type's image. Any other value returns
        /// null, and the notification then has no large icon.
        /// </summary>
        private Bitmap GetBitmap(NotificationIcon notificationIcon)
        {
            switch (notificationIcon)
            {
                case NotificationIcon.Task:
                    return GetBitmap(new FullObjectType(ObjectType.Task));
                case NotificationIcon.Contact:
                    return GetBitmap(new FullObjectType(ObjectType.Contact));
                case NotificationIcon.Organisation:
                    return GetBitmap(new FullObjectType(ObjectType.Organisation));
                case NotificationIcon.Lead:
                    return GetBitmap(new FullObjectType(ObjectType.Lead));
                case NotificationIcon.Opportunity:
                    return GetBitmap(new FullObjectType(ObjectType.Opportunity));
                case NotificationIcon.Project:
                    return GetBitmap(new FullObjectType(ObjectType.Project));
                case NotificationIcon.Event:
                    return GetBitmap(new FullObjectType(ObjectType.Event));
                case NotificationIcon.Email:
                    return GetBitmap(new FullObjectType(ObjectType.Email));
                case NotificationIcon.Note:
                    return GetBitmap(new FullObjectType(ObjectType.Note));
                case NotificationIcon.Notification:
                    return GetBitmap(new FullObjectType(ObjectType.Notification));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Resolves the image for the object type through the images service. Only resources that
        /// resolve to a BitmapDrawable produce a bitmap; anything else returns null.
        /// </summary>
        private Bitmap GetBitmap(FullObjectType fullObjectType)
        {
            if (fullObjectType != null)
            {
                var resourceId = AlrivanServices.Images.FromFullObjectType(fullObjectType) as ImageResourceId;
                if (resourceId != null)
                {
                    var bitmapDrawable = resourceId.Resolve().Image as Android.Graphics.Drawables.BitmapDrawable;
                    if (bitmapDrawable != null)
                    {
                        if (this.smallIconColor != null)
                        {
                            // SrcAtop paints smallIconColor only over pixels that are already
                            // opaque, so the copy keeps the icon's shape and transparency.
                            var paint = new Paint();
                            paint.SetColorFilter(AndroidX.Core.Graphics.BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(smallIconColor.Value, AndroidX.Core.Graphics.BlendModeCompat.SrcAtop));
                            Bitmap originalBitmap = bitmapDrawable.Bitmap;
                            // Draws into a new ARGB_8888 bitmap of the same size, so the
                            // drawable's own bitmap is left unchanged.
                            Bitmap altered = Bitmap.CreateBitmap(originalBitmap.Width, originalBitmap.Height, Bitmap.Config.Argb8888);
                            var canvas = new Canvas(altered);
                            canvas.DrawBitmap(originalBitmap, 0, 0, paint);
                            return altered;
                        }
                        return bitmapDrawable.Bitmap;
                    }
                }
            }
            return null;
        }

        private void SetTimeTrigger(NotificationCompat.Builder builder, PushNotification notification)
        {
            // Shows FireDate as the notification timestamp, converted to UTC milliseconds since
            // the epoch, which is what Android expects.
            if (notification.FireDate != null)
            {
                builder.SetShowWhen(true);
                builder.SetWhen(notification.FireDate.Value.ToUniversalTime().GetJavaSystemTimeMs());
            }
        }

        private void ScheduleToPresentLater(PushNotification notification)
        {
            // The alarm intent carries the whole notification as JSON, so the receiver can rebuild
            // it when the alarm fires.
            PendingIntent intent = GetNotificationAlarmIntent(notification.PresenterId, notification);
            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);

            // FireDate must be set for any notification that is not due now; .Value throws on
            // null.
            long fireTime = notification.FireDate.Value.ToUniversalTime().GetJavaSystemTimeMs();
            // On Android 12 and later without exact-alarm permission, an inexact alarm is used
            // instead, so the notification may be shown somewhat later than FireDate.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.S && !alarmManager.CanScheduleExactAlarms())
            {
                alarmManager.SetAndAllowWhileIdle(AlarmType.RtcWakeup, fireTime, intent);
            }
            else
            {
                // RtcWakeup fires at wall-clock time and wakes the device if it is asleep.
                alarmManager.SetExact(AlarmType.RtcWakeup, fireTime, intent);
            }
        }

        /// <summary>
        /// Request code 0 is shared by every alarm, so the per-id data URI is what keeps each
        /// notification's PendingIntent separate. Example: id 42 gives the prefix followed by
        /// "notifications/42". UpdateCurrent replaces the extras, so rescheduling the same id swaps
        /// in the new payload.
        /// </summary>
        private PendingIntent GetNotificationAlarmIntent(int id, PushNotification notification = null)
        {
            var uriPrefix = AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrlPrefix();
            var intent = new Intent(context, typeof(AndroidNotificationAlarmReceiver));
            intent.SetData(Uri.Parse(string.Format("{0}notifications/{1}", uriPrefix, id)));
            if (notification != null)
            {
                intent.PutExtra("PushNotification", JsonConvert.SerializeObject(notification));
            }
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable);
        }

        /// <summary>
        /// The deep link encodes both presenterId and action, so each button of each notification
        /// gets its own PendingIntent even though all share request code 0.
        /// </summary>
        private PendingIntent GetNotificationActionIntent(int presenterId, NotificationAction action)
        {
            var intent = new Intent(context, typeof(AndroidTaskReminderActionReceiver));
            intent.SetData(Uri.Parse(DeepLinkResolver.NotificationActionDeepLink(presenterId, action)));
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable);
        }
    }
}
