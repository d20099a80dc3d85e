/*
 * Builds the app's service container once per process: it registers the Android implementations,
 * starts crash reporting and App Center, configures the push notification presenter, restores the
 * saved login and starts the notification center. The receivers, sync adapter and worker shown
 * here call Initialize before doing anything else, and the lock with the isInitialized flag makes
 * every later call return at once. Some services are registered as ready instances created now,
 * others as factories that capture the context and build their object when resolved. Order
 * matters, because later steps read services registered earlier.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Essentials;

namespace NorvoNo.App.Crm.Droid
{
	public static class ServiceRegistration
	{
		/// <summary>
		/// Initializes the app.
		/// </summary>
		public static void Initialize(Context context)
		{
			// The flag is set before any registration runs, so a concurrent second caller waits on
			// the lock and then returns, and a later call never repeats the registrations even if
			// this one throws.
			lock (initLock) {
				if (isInitialized)
					return;
				
				isInitialized = true;

				CoreServiceRegistration.Register();

				// A single HttpClient backed by the Android network handler, with gzip and deflate
				// responses decompressed automatically.
				ServiceContainer.Register(new System.Net.Http.HttpClient(new Xamarin.Android.Net.AndroidClientHandler() { AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate }));
				ServiceContainer.Register(new DataRing(new InMemoryDataCache()));
				ServiceContainer.Register<IAPIRequestHandler>(new APIRequestHandler());
				ServiceContainer.Register<IRootAccessDetector>(new NorvoNo.Shared.Droid.RootAccessDetector(context));
				ServiceContainer.Register<ICrashReporter>(new NorvoNo.Shared.Droid.AppCenterCrashReporter(context));
				// Crash reporting starts right after its reporter is registered, so it is ready
				// for the setup that follows.
				AlrivanServices.CrashReporter.Initialize();
				ServiceContainer.Register<IPlatformResolver>(new NorvoNo.Shared.Droid.AndroidPlatformResolver(StandardApp.CRM));
				ServiceContainer.Register(CreateAppColorTheme());

				// One file cache instance is shared: the factory below returns this same object,
				// and NotificationStorage is built on it too.
				var fileCache = new NorvoNo.Shared.Droid.AndroidLocalDataFileCache();
				ServiceContainer.Register<LocalDataFileCache>(() => fileCache);

				ServiceContainer.Register<IPlatformDarkModeHandler>(new NorvoNo.Shared.Droid.AndroidDarkModeHandler());

				ServiceContainer.Register(new BackgroundActionQueueStorage());
				ServiceContainer.Register<IForegroundRunner>(new NorvoNo.Shared.Droid.ForegroundRunner(context));
				ServiceContainer.Register<IToastProvider>(new NorvoNo.Shared.Droid.ToastProvider());
				ServiceContainer.Register<NorvoNo.Presentation.IAlrivanImageProvider>(new NorvoNo.Shared.Droid.AndroidAlrivanImageProvider());
				// The lambda captures context, so the repository is created only when the factory
				// runs.
				ServiceContainer.Register<ISettingsRepository>(() => GetNewSettingsRepository(context));
				ServiceContainer.Register<IUserSettings>(() => new NorvoNo.ViewModels.UserSettingsViewModel());

				// PlatformResolver was registered above, which is why it can be queried here.
				if (AlrivanServices.PlatformResolver.IsUITest)
				{
					ServiceContainer.Register<NorvoNo.Testing.UITestAppAgent>(() => new NorvoNo.Shared.Droid.UITestAndroidAppAgent());
				}


				ServiceContainer.Register<DeviceUtilityProvider>(new NorvoNo.Shared.Droid.AndroidDeviceUtilityProvider());
				ServiceContainer.Register(() => { return new CustomFieldImageManager(); });

				// Read once and captured by both the store communicator and the resource provider
				// registrations.
				string packageName = AppInfo.PackageName;
				ServiceContainer.Register<IAppStoreCommunicator>(() => new NorvoNo.Shared.Droid.PlayStoreCommunicator(packageName));
				RegisterResourceProvider(context, packageName);
				ServiceContainer.Register<NorvoNo.Backgrounding.BackgroundActionQueue>(() => new NorvoNo.Backgrounding.BackgroundActionQueue());
				ServiceContainer.Register<IPendingFileAttachmentBroadcaster>(new NorvoNo.Shared.Droid.PendingFileAttachmentBroadcaster(context));
				ServiceContainer.Register(new PendingFileAttachmentsRegistry());
				ServiceContainer.Register<NorvoNo.Backgrounding.IBackgroundActionService>(() => new NorvoNo.Shared.Droid.AndroidBackgroundActionService()
					{
						NotificationIconResourceId = NorvoNo.Shared.Droid.Resource.Drawable.task_reminder_status,
						NotificationIconColor = AndroidX.Core.Content.ContextCompat.GetColor(context, NorvoNo.Shared.Droid.Resource.Color.alrivan_orange),
						MainActivityType = typeof(MainActivity),
					});
				ServiceContainer.Register<ICoreNotificationCenter>(() => new NorvoNo.Shared.Droid.AndroidCoreNotificationCenter(context));
				ServiceContainer.Register<NorvoNo.Glider.IAPICallScheduler>(() => new NorvoNo.Glider.DefaultAPICallScheduler());
				ServiceContainer.Register<IAppAnalytics>(() => new NorvoNo.Shared.Droid.FirebaseAppAnalytics());
				// Who-is-viewing: the API's host on its web socket path (ws for http, wss for https).
				ServiceContainer.Register(() => new WebSocket(new Uri("ws" + OperatingEnvironment.APIEndpoint.Substring(4) + "/WebSocket")));

				ServiceContainer.Register<NorvoNo.Notifications.PushRegistrationService>(() => new AndroidPushRegistrationService(context));
				ServiceContainer.Register<IViewUtilityProvider>(() => new NorvoNo.Shared.Droid.AndroidViewUtilityProvider());
				ServiceContainer.Register<IImageManipulator>(new NorvoNo.Shared.Droid.AndroidImageManipulator());
				ServiceContainer.Register<IFileCache>(() => new NorvoNo.Shared.Droid.AndroidSimpleFileCache());
				ServiceContainer.Register<IAppRatingProvider>(new NorvoNo.Shared.Droid.AppRatingProvider());

				ServiceContainer.Register<NorvoNo.Calendar.ICalendarProvider>(new NorvoNo.Shared.Droid.CalendarProvider(context));
				ServiceContainer.Register<NorvoNo.DeviceContact.IContactProvider>(new NorvoNo.Shared.Droid.ContactProvider(context));

				// App Center is initialized straight after registration, as crash reporting is.
				ServiceContainer.Register<IAppCenter>(new NorvoNo.Shared.Droid.AndroidAppCenter("<app-center-app-secret>"));
				AlrivanServices.AppCenter.Initialize();

				ServiceContainer.Register<IUserAnalyticsHandler>(new UserAnalyticsHandler());
				ServiceContainer.Register(new FileAttachmentUploader());
				ServiceContainer.Register<INotificationStorage>(() => new NotificationStorage(fileCache));

				// The presenter is fully configured with reminder snooze and done icons, colour,
				// undo layout and styled text conversion before it is registered, so anything
				// resolving it gets a ready instance.
				var pushNotificationPresenter = new AndroidPushNotificationPresenter(context, typeof(MainActivity), NorvoNo.Shared.Droid.Resource.Drawable.ic_launcher_bw);
				pushNotificationPresenter.ConfigureTaskReminders(NorvoNo.Shared.Droid.Resource.Drawable.task_reminder_snooze, NorvoNo.Shared.Droid.Resource.Drawable.task_reminder_done);
				pushNotificationPresenter.ConfigureIcons(AndroidX.Core.Content.ContextCompat.GetColor(context, NorvoNo.Shared.Droid.Resource.Color.standard_orange), NorvoNo.Shared.Droid.Resource.Drawable.task_reminder_status);
				pushNotificationPresenter.ConfigureUndoButton(NorvoNo.Shared.Droid.Resource.Layout.undo_notification, NorvoNo.Shared.Droid.Resource.Id.title_text, NorvoNo.Shared.Droid.Resource.Id.undo_button);
				// Styled text becomes an Android spannable built with the context the presenter
				// passes in.
				pushNotificationPresenter.StyledTextBuilder = (textContext, styledText) => NorvoNo.Shared.Droid.StyledTextExtensions.ToSpannable(styledText, textContext, null);
				ServiceContainer.Register<NorvoNo.Notifications.IPushNotificationPresenter>(pushNotificationPresenter);
				ServiceContainer.Register<IKeyboardHelper>(new NorvoNo.Shared.Droid.AndroidKeyboardHelper());
				ServiceContainer.Register<ICultureProvider>(new NorvoNo.Shared.Droid.AndroidCultureProvider(context));
				ServiceContainer.Register<IAnimationBasePath>(new NorvoNo.Shared.Droid.AndroidAnimationBasePath());

				NorvoNo.Utility.FeatureManager.SetFeatureExpiration(38, NorvoNo.Utility.Feature.AppRating, NorvoNo.Utility.BuildNumberCheck.AlwaysExpire, new System.DateTime(2015, 3, 20, 0, 0, 0, System.DateTimeKind.Utc), 30);

				// Runs only after IUserSettings and ISettingsRepository have been registered
				// above.
				AlrivanServices.UserSettings.TryLoginFromPreferences();

				// Started after the login attempt and after the presenter and notification storage
				// it may use are registered.
				NorvoNo.Notifications.PushNotificationCenter.Initialize();

				// These registrations follow the notification center start; nothing earlier in
				// this method resolves them.
				ServiceContainer.Register<IMediaPicker>(new NorvoNo.Shared.Droid.AndroidMediaPicker());
				ServiceContainer.Register<IPlatformBrowserService>(new NorvoNo.Shared.Droid.AndroidPlatformBrowserService());
				ServiceContainer.Register<NorvoNo.Shared.Droid.IIntentService>(new IntentService());
				ServiceContainer.Register<IAddressBookHandler>(new NorvoNo.Shared.Droid.AndroidAddressBookHandler());
				ServiceContainer.Register<ISystemSettingsLauncher>(new NorvoNo.Shared.Droid.SystemSettingsLauncher());
				ServiceContainer.Register<IAudioRecordingService>(new NorvoNo.Shared.Droid.AudioRecordingServiceProxy());
				ServiceContainer.Register<IFileAttachmentHandler>(new NorvoNo.Shared.Droid.AndroidFileAttachmentHandler());
				ServiceContainer.Register<INotificationsPermissionsHandler>(() => new NorvoNo.Shared.Droid.AndroidNotificationsPermissionHandler());
				ServiceContainer.Register<IRequestScheduleExactAlarm>(new NorvoNo.Shared.Droid.AndroidRequestScheduleExactAlarm());

				// Night mode is forced on when the app's dark mode is enabled; otherwise it
				// follows the system setting.
				AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = DarkModeHandler.DarkModeEnabled ? AndroidX.AppCompat.App.AppCompatDelegate.ModeNightYes : AndroidX.AppCompat.App.AppCompatDelegate.ModeNightFollowSystem;

			}
		}

		/// <summary>
		/// Fixed status bar and accent colours, registered above as a single instance.
		/// </summary>
		private static CustomAppPresentationTheme CreateAppColorTheme()
		{
			return new CustomAppPresentationTheme() {
				StatusBarColor = Xamarin.Forms.Color.FromRgba(230, 81, 0, 255),
				AccentColor = Xamarin.Forms.Color.FromRgba(255, 87, 34, 255)
			};
		}

		/// <summary>
		/// The custom resources factory resolves IResourceProvider from the container, so the
		/// provider is registered first here.
		/// </summary>
		public static void RegisterResourceProvider(Context context, string packageName)
		{
			ServiceContainer.Register<IResourceProvider>(() => new NorvoNo.Shared.Droid.AndroidResourceProvider(context, packageName));
			ServiceContainer.Register<ICustomResources>(() => new CustomResources(ServiceContainer.Resolve<IResourceProvider>(true)));
		}

		/// <summary>
		/// Creates a new repository each time the factory runs; under UI tests the volatile test
		/// keys are removed before it is returned.
		/// </summary>
		private static NorvoNo.Shared.Droid.AndroidSettingsRepository GetNewSettingsRepository(Context context)
		{
			var repository = new NorvoNo.Shared.Droid.AndroidSettingsRepository(context);
			if (AlrivanServices.PlatformResolver.IsUITest)
			{
				repository.RemoveUITestVolatileKeys();
			}
			return repository;
		}

		/// <summary>
		/// Read and written only inside Initialize while holding initLock.
		/// </summary>
		private static bool isInitialized = false;
		private static object initLock = new object();
	}
}
