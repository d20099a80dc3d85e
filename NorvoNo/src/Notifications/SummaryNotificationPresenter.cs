/*
 * Decides how scheduled notifications are shown: one by one, or folded into a single summary when
 * several are due at once. Callers run PrepareToPresent first to reset and seed the list, then
 * Register or Present for each model, then Present(bool) to show the result. Register hands each
 * notification to PushNotificationCenter. With grouping on, notifications are scheduled hidden and
 * are made visible, or folded into a summary, only in the final step. The current summary and the
 * highest tracked notification id are kept in the settings repository, so they outlast one
 * presenter instance.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Notifications
{
    class SummaryNotificationPresenter : IScheduledNotificationRegistry
    {
        /// <summary>
        /// Created by PrepareToPresent, which must run before Register, Present(model) or
        /// Present(bool).
        /// </summary>
        private List<NotificationModel> presentedList;

        public bool UseGrouping { get; set; }

        public void PrepareToPresent( IEnumerable<NotificationModel> all )
        {
            presentedList = new List<NotificationModel>();
            // With grouping, models already shown or scheduled to show are kept so they count
            // toward the summary; without grouping the list starts empty.
            if( UseGrouping )
                presentedList.AddRange( all.Where( x => x.IsPresented || ( x.IsScheduled && x.ShouldPresent ) ) );
        }

        public void Present( NotificationModel model )
        {
            // A model whose presenter id is already in the list is ignored.
            if( presentedList.FirstOrDefault( x => x.PresenterId == model.PresenterId ) == null )
                presentedList.Add( model );
        }

        public ScheduledNotification Register( NotificationModel model, PushNotification notification, bool shouldPresent = true )
        {
            model.PushNotification = notification;
            // Read notifications are scheduled but never presented.
            shouldPresent = shouldPresent && !model.Notification.IS_READ;

            // Only ungrouped notifications are scheduled to show on their own; grouped ones are
            // scheduled hidden and shown later by Present(bool). Every presented notification also
            // counts toward the badge.
            var displayOptions = shouldPresent && !UseGrouping
                ? PushNotificationCenter.NotificationDisplayFlags.Scheduled
                : PushNotificationCenter.NotificationDisplayFlags.None;

            if ( shouldPresent )
                displayOptions |= PushNotificationCenter.NotificationDisplayFlags.Badge;

            model.Scheduled = PushNotificationCenter.ScheduleNotification(
                model.Notification, model.PushNotification, displayOptions, shouldPresent );

            if( shouldPresent && UseGrouping )
                presentedList.Add( model );

            return model.Scheduled;
        }

        public void Present( bool suppressVibrationAndSound )
        {
            // Example: with three models due now, the three are hidden and replaced by one
            // summary. With one or none due, any summary is cancelled and every not-yet-presented
            // model in the list is made visible.
            var modelList = presentedList.Where( x => x.PushNotification.NeedToPresentNow ).ToList();
            if( modelList.Count > 1 )
            {
                TrackGroupedNotifications( modelList );
                foreach( var model in modelList )
                    PushNotificationCenter.SetNotificationVisible( model.Scheduled, false );

                var summary = BuildSummary( modelList );
                // Sound and vibration are turned off on the summary only, not on the hidden
                // individual notifications.
                if( suppressVibrationAndSound )
                    SuppressVibrationAndSound( summary );
                PresentSummary( summary );
            }
            else
            {
                CancelSummary();
                foreach( var model in presentedList )
                {
                    if( !model.IsPresented )
                    {
                        if( suppressVibrationAndSound )
                            SuppressVibrationAndSound( model.PushNotification );
                        PushNotificationCenter.SetNotificationVisible( model.Scheduled, true );
                    }
                }               
            }
        }

        private void SuppressVibrationAndSound( PushNotification notification )
        {
            notification.Vibrate = false;
            notification.PlaySound = false;

        }

        public void OnMarkedAllRead()
        {
            CancelSummary();
        }

        private void PresentSummary( PushNotification summary )
        {
            var current = CurrentSummary;
            // A summary identical to the stored one is not presented again, so an unchanged group
            // does not alert twice.
            if( current == null || !IsSameSummaryNotification( current, summary ) )
            {
                CurrentSummary = summary;
                Presenter.Present( summary );
            }
        }

        private void CancelSummary()
        {
            var current = CurrentSummary;
            if( current != null )
            {
                // The stored record is cleared as well, so the next PresentSummary shows a fresh
                // summary.
                Presenter.Cancel( current );
                CurrentSummary = null;
            }
        }

        /// <summary>
        /// Summaries count as the same when text, title and detail text match; fire date and other
        /// fields are not compared.
        /// </summary>
        private static bool IsSameSummaryNotification( PushNotification item1, PushNotification item2 )
                => item1 != null
                && item2 != null
                && item1.Text == item2.Text
                && item1.Title == item2.Title
                && item1.StyledDetailsText == item2.StyledDetailsText;

        private PushNotification BuildSummary( List<NotificationModel> modelList )
        {
            int total = modelList.Count;
            const int MaxLineCount = 5;

            var summary = new PushNotification
            {
                PresenterId = NotificationId.Summary,
                Title = string.Format( ResourceName.task_reminders_notification_title.ToLocalized(), total ),
                FireDate = DateTime.Now,
                DeepLink = DeepLinkResolver.NotificationListDeepLink,
                Tag = SummaryTag,
                Style = NotificationStyle.Summary,
                PlaySound = DeviceSettings.PLAY_SOUND,
                Vibrate = DeviceSettings.VIBRATE,
            };

            // At most five detail lines: up to five items are listed in full, otherwise the newest
            // four plus an ellipsis. Example: a total of 8 gives four items and "...", and a total
            // of 5 gives five items and no ellipsis.
            var maxItemsOnDetails = ( total <= MaxLineCount ) ? total : MaxLineCount - 1;
            var textItems = modelList
                .OrderByDescending( x => x.Notification.DATE_CREATED_UTC ).Take( maxItemsOnDetails )
                .Select( x => x.PushNotification.StyledText ?? x.PushNotification.Text.ToStyled( Presentation.TextStyle.NotificationDefault ) )
                .ToList();

            // The collapsed text joins the same items with commas; textItems never holds more than
            // five, so Take keeps them all.
            summary.Text = string.Join( ", ", textItems.Take( MaxLineCount ).Select( x => x.Text ) );

            var detailItems = new List<Presentation.StyledText>( textItems );
            if( maxItemsOnDetails < total )
                detailItems.Add( "...".ToStyled( Presentation.TextStyle.NotificationDefault ) );

            summary.StyledTextLines = detailItems.ToArray();

            return summary;
        }

        private const string SummaryTag = "Notification.Summary";
        private const int MaxIndividualNotifications = 1;

        private const int MaxLineCount = 5;
        private const string CurrentSummaryKey = "CurrentTaskReminderSummary";
        private const string LastTrackedNotificationIdKey = "LastTrackedNotificationId";

        internal long LastTrackedNotificationId
        {
            // Zero when nothing has been tracked yet.
            get => Settings.GetAsLong( LastTrackedNotificationIdKey ) ?? 0;
            set => Settings.PutAndSave( LastTrackedNotificationIdKey, value );
        }

        private static IPushNotificationPresenter Presenter => ServiceContainer.Resolve<IPushNotificationPresenter>();

        private static ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>();

        private static PushNotificationSettings NotificationSettings => ServiceContainer.Resolve<PushRegistrationService>().NotificationSettings;

        private static PushNotificationDeviceSettings DeviceSettings => ServiceContainer.Resolve<PushRegistrationService>().DeviceSettings;

        private static PushNotification CurrentSummary
        {
            // Kept in settings so the shown summary is remembered across presenter instances.
            get => Settings.GetAsObject<PushNotification>( CurrentSummaryKey );
            set => Settings.PutAndSaveObject( CurrentSummaryKey, value );
        }

        /// <summary>
        /// Clears only the stored record and does not cancel a summary already shown.
        /// </summary>
        internal static void Reset()
        {
            CurrentSummary = null;
        }

        private void TrackGroupedNotifications( IEnumerable<NotificationModel> groupedList )
        {
            var lastTrackedId = LastTrackedNotificationId;
            // Only notifications newer than the stored watermark are considered, so a group
            // presented repeatedly is tracked once per notification.
            var toTrack = groupedList.Where( x => x.Notification.NOTIFICATION_ID > lastTrackedId );
            if( toTrack.Any() )
            {
                foreach( var m in toTrack )
                {
                    // Models that are both scheduled and already presented are skipped and do not
                    // advance the watermark.
                    if( !m.IsScheduled || !m.IsPresented )
                    {
                        PushNotificationCenter.TrackNotification( m.PushNotification );
                        // Example: with watermark 10 and grouped ids 9, 11 and 12, ids 11 and 12
                        // are tracked and 12 is stored.
                        lastTrackedId = Math.Max( lastTrackedId, m.Notification.NOTIFICATION_ID );
                    }
                }
                LastTrackedNotificationId = lastTrackedId;
            }
        }
    }
}
