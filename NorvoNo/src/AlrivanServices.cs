/*
 * Gives static, typed access to app services held in ServiceContainer. Every getter calls Resolve
 * on each access and keeps nothing, so callers get whatever the container holds at that moment.
 * The first access to any getter creates the shared DefaultServiceContainer and also publishes it
 * as ModelServiceContainer.Instance. Most getters use the default throwIfNotFound of true, and a
 * few pass false instead.
 */
using System.Net.Http;

using NorvoNo.Utility;
using NorvoNo.Backgrounding;
using NorvoNo.Testing;
using NorvoNo.Notifications;
using NorvoNo.Presentation;
using NorvoNo.ViewModels;

namespace NorvoNo
{
	/// <summary>
	/// Helper class for resolving common service dependencies
	/// </summary>
	public static class AlrivanServices
	{
		/// <summary>
		/// Nothing is cached here. Each read asks the container again, so which instance comes back
		/// depends on how the container handles that type's registration. Keep the result in a
		/// local if several calls must share one instance.
		/// </summary>
		public static IAppAnalytics AppAnalytics { get { return ServiceContainer.Resolve<IAppAnalytics>(); } }
		public static IAppCenter AppCenter { get { return ServiceContainer.Resolve<IAppCenter>(); } }
		public static IAPIRequestHandler APIRequestHandler {
			get { return ServiceContainer.Resolve<IAPIRequestHandler> (); }
		}
		public static IAppStoreCommunicator AppStoreCommunicator {
			get { return ServiceContainer.Resolve<IAppStoreCommunicator> (); }
		}
		/// <summary>
		/// Passes false for throwIfNotFound, unlike the default true used by most getters here, so
		/// a missing registration is not made to throw at this call. Callers must handle whatever
		/// the container returns for an unregistered type.
		/// </summary>
		public static IAsyncAPI AsyncAPI { get { return ServiceContainer.Resolve<IAsyncAPI> ( false ); } }
		public static BackgroundActionQueue BackgroundActionQueue {
			get { return ServiceContainer.Resolve<BackgroundActionQueue> (); }
		}
		public static BackgroundActionQueueStorage BackgroundActionQueueStorage {
			get { return ServiceContainer.Resolve<BackgroundActionQueueStorage> (); }
		}
		public static IBackgroundTaskProvider BackgroundTaskProvider {
			// Like AsyncAPI, DialogPresenter and WebSocket, this getter resolves with
			// throwIfNotFound set to false.
			get { return ServiceContainer.Resolve<IBackgroundTaskProvider> ( false ); }
		}
		public static ICrashReporter CrashReporter { get { return ServiceContainer.Resolve<ICrashReporter> (); } }
		public static CustomFieldImageManager CustomFieldImageManager {
			get { return ServiceContainer.Resolve<CustomFieldImageManager> (); }
		}
		public static ICustomResources CustomResources { get { return ServiceContainer.Resolve<ICustomResources> (); } }
		public static DataRing DataRing { get { return ServiceContainer.Resolve<DataRing> (); } }
		public static IDialogPresenter DialogPresenter { get { return ServiceContainer.Resolve<IDialogPresenter> ( false ); } }
		public static FileAttachmentUploader FileAttachmentUploader {
			get { return ServiceContainer.Resolve<FileAttachmentUploader> (); }
		}
		public static IFileCache FileCache { get { return ServiceContainer.Resolve<IFileCache> (); } }
		public static IForegroundRunner ForegroundRunner { get { return ServiceContainer.Resolve<IForegroundRunner> (); } }
		public static DeviceUtilityProvider DeviceUtilities { get { return ServiceContainer.Resolve<DeviceUtilityProvider> (); } }
		public static IHashGenerator HashGenerator { get { return ServiceContainer.Resolve<IHashGenerator> (); } }
		/// <summary>
		/// Returns the registered HttpClient rather than creating one, so its configuration comes
		/// from where it was registered.
		/// </summary>
		public static HttpClient HttpClient { get { return ServiceContainer.Resolve<HttpClient> (); } }
		public static IImageManipulator ImageManipulator { get { return ServiceContainer.Resolve<IImageManipulator> (); } }
		public static IAlrivanImageProvider Images { get { return ServiceContainer.Resolve<IAlrivanImageProvider> (); } }
		public static IKeyboardHelper KeyboardHelper { get { return ServiceContainer.Resolve<IKeyboardHelper> (); } }
		public static ICoreNotificationCenter NotificationCenter { get { return ServiceContainer.Resolve<ICoreNotificationCenter> (); } }
		public static PendingFileAttachmentsRegistry PendingFileAttachmentsRegistry {
			get { return ServiceContainer.Resolve<PendingFileAttachmentsRegistry> (); }
		}
		public static IPlatformResolver PlatformResolver { get { return ServiceContainer.Resolve<IPlatformResolver> (); } }
		public static IResourceProvider ResourceProvider { get { return ServiceContainer.Resolve<IResourceProvider> (); } }
		public static IPushNotificationPresenter PushNotificationPresenter {
			get { return ServiceContainer.Resolve<IPushNotificationPresenter> (); }
		}
		public static PushRegistrationService PushRegistrationService {
			get { return ServiceContainer.Resolve<PushRegistrationService> (); }
		}
		public static ISettingsRepository Settings { get { return ServiceContainer.Resolve<ISettingsRepository> (); } }
		public static IToastProvider ToastProvider { get { return ServiceContainer.Resolve<IToastProvider> (); } }
		public static UITestAppAgent UITestAppAgent { get { return ServiceContainer.Resolve<UITestAppAgent> (); } }
		public static IUserAnalyticsHandler UserAnalytics { get { return ServiceContainer.Resolve<IUserAnalyticsHandler> (); } }
		/// <summary>
		/// Resolves by the IUserSettings interface but casts to UserSettingsViewModel. If another
		/// implementation is registered, the explicit cast throws InvalidCastException, and a null
		/// result passes through as null.
		/// </summary>
		public static UserSettingsViewModel UserSettings { get { return (UserSettingsViewModel)ServiceContainer.Resolve<IUserSettings> (); } }
		public static IViewUtilityProvider ViewUtilities { get { return ServiceContainer.Resolve<IViewUtilityProvider> (); } }
		public static ICultureProvider CultureProvider { get { return ServiceContainer.Resolve<ICultureProvider> (); } }
		public static WebSocket WebSocket { get { return ServiceContainer.Resolve<WebSocket> (false); } }
	}
}
