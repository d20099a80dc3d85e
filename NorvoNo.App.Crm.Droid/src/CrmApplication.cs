/*
 * Performs process-wide setup when the Android application starts. It registers services, then
 * creates notification channels on Android 8 and later, initializes the what's-new and rating
 * managers, adds a sync lifecycle callback, subscribes to account-info changes to enable automatic
 * sync, and registers a time-zone-change receiver. The isInitialized guard turns repeat calls to
 * Initialize into no-ops.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using NorvoNo.Shared.Droid;
using Android.OS;

namespace NorvoNo.App.Crm.Droid
{
    [Application(Label = "Alrivan CRM", Theme = "@style/AppThemeDayNight", Icon = "@drawable/ic_launcher", RoundIcon = "@drawable/ic_launcher_round", HardwareAccelerated = true, Debuggable = false)]
    public class CrmApplication : BaseApplication
    {
        private bool isInitialized = false;
        /// <summary>
        /// Created with the application and registered at runtime in Initialize for the
        /// time-zone-changed broadcast.
        /// </summary>
        private TimeZoneChangedBroadcastReceiver timeZoneChangedReceiver = new TimeZoneChangedBroadcastReceiver();

        /// <summary>
        /// The JNI handle constructor lets the runtime create the managed peer for the Java
        /// application object.
        /// </summary>
        public CrmApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Initialize();
        }

        private void Initialize()
        {           
            if (isInitialized)
                return;

            isInitialized = true;

            ServiceRegistration.Initialize(this);
            CreateNotificationChannels();

            WhatsNewManager.Initialize();
            AppRatingManager.Initialize();
            RegisterActivityLifecycleCallbacks(new SyncActivityLifecycleCallback());
            // A signed-in session (sign-in, or the start with a saved login) gets the sync account,
            // with sync on for this edition's provider, so the sync adapter continues the queue.
            Xamarin.Forms.MessagingCenter.Subscribe<Tuple<NorvoNo.BL.AccountInfo, NorvoNo.BL.AccountInfo>>(this, Constants.Messaging_AccountInfoChanged, x =>
            {
                // A null second account in the tuple leaves the sync settings untouched.
                if (x.Item2 != null)
                    ContentResolver.SetSyncAutomatically(AuthenticatorService.CreateSyncAccount(this, GetString(Resource.String.app_name), Xamarin.Essentials.AppInfo.PackageName), StandardApp.CRM.ToServiceProviderIdentifier(), true);
            });
            RegisterReceiver(timeZoneChangedReceiver,  new IntentFilter(Intent.ActionTimezoneChanged));
        }

        private void CreateNotificationChannels()
        {
            // Notification channels exist only from API 26 (O); older versions skip this block.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var notificationChannels = new List<NotificationChannel>();
                // Each channel id is the simple type name of its class; a notification must use
                // exactly that string as its channel id to land in this channel.
                notificationChannels.Add(new NotificationChannel(typeof(AndroidBackgroundActionWorker).Name, "Background Actions", NotificationImportance.Low));
                notificationChannels.Add(new NotificationChannel(typeof(AndroidPushNotificationPresenter).Name, ResourceName.alrivan_notification_tag.ToLocalized(), NotificationImportance.High));
                notificationChannels.Add(new NotificationChannel(typeof(AudioRecordingService).Name, ResourceName.actived_audio_recording_notification_title.ToLocalized(), NotificationImportance.Low));
                notificationChannels.Add(new NotificationChannel(typeof(PendingFileAttachmentBroadcaster).Name, ResourceName.upload_failed_notifiction_title.ToLocalized(), NotificationImportance.Low));


                var notificationManager = (NotificationManager)GetSystemService(Java.Lang.Class.FromType(typeof(NotificationManager)));
                // Runs on every start; recreating an existing channel keeps its importance and can
                // only update its name.
                notificationManager.CreateNotificationChannels(notificationChannels);
            }
        }
    }
}
