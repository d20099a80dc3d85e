/*
 * Turns home-screen shortcuts, app links and deep links into navigation on the signed-in main
 * page, and manages sign-in and sign-out through the root router. Each navigation request becomes
 * an Action passed to EnqueueOnAppearingAction. That method runs the action at once when the
 * authorized main page has a detail page, and otherwise parks it in a shared static queue. The
 * static helpers reach the app through Current, so the constructor must run before any of them.
 * Shortcuts are rebuilt from permissions and app type on start and when the permissions receiver
 * fires, and their ids must match the switch in the shortcut handler.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.ViewModels;

namespace NorvoNo
{
	public partial class AlrivanApplication : Application
	{
		/// <summary>
		/// Set by the constructor; the static navigation helpers read it, so they act on whichever
		/// instance was constructed last.
		/// </summary>
		public static AlrivanApplication Current { get; set; }
		/// <summary>
		/// Holds navigation actions requested before a signed-in page with a detail page existed; a
		/// ConcurrentQueue, so adding and handling need no extra locking.
		/// </summary>
		internal static ConcurrentQueue<Action> QueuedOnAppearingPages { get; private set; } = new ConcurrentQueue<Action>();
		/// <summary>
		/// Backing field for the lazily built DeepLinkResolver property.
		/// </summary>
		private static DeepLinkResolver deepLinkResolver;


		/// <summary>
		/// Null unless the router's root page is the signed-in main page, for example while the
		/// sign-in flow is shown.
		/// </summary>
		public AuthorizedMainPage AuthorizedMainPage
		{
			get
			{
				if (MainPage is AuthPageRouter authPageRouter && authPageRouter.RootPage is AuthorizedMainPage authorizedMainPage)
				{
					return authorizedMainPage;
				}
				return null;
			}
		}

		/// <summary>
		/// Counterpart of AuthorizedMainPage for the sign-in flow; it is null once the signed-in
		/// page is the root, so password-reset and auth links then reach no page.
		/// </summary>
		public SigninNavigationPage SigninNavigationPage
		{
			get
			{
				if (MainPage is AuthPageRouter authPageRouter && authPageRouter.RootPage is SigninNavigationPage signinNavigationPage)
				{
					return signinNavigationPage;
				}

				return null;
			}
		}

		public AlrivanApplication()
		{
			InitializeComponent();
			// Assigned before the router is created, so anything reached through Current during
			// router setup sees this instance.
			Current = this;
			MainPage = new AuthPageRouter();
			AppActions.OnAppAction += AppActions_OnAppAction;
			ModalPopped += AlrivanApplication_ModalPopped;
			RequestedThemeChanged += AlrivanApplication_RequestedThemeChanged;
		}

		private void AlrivanApplication_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
		{
			// The sender is a throwaway object, so subscribers can only match on the message name.
			Xamarin.Forms.MessagingCenter.Send(new object(), "Messaging_ThemeChanged");
		}

		private void AlrivanApplication_ModalPopped(object sender, ModalPoppedEventArgs e)
		{
			// Only modals implementing ICleanable get Cleanup when popped; others are left
			// untouched.
			if (e.Modal is ICleanable cleanable)
			{
				cleanable.Cleanup();
			}
		}

		private void AppActions_OnAppAction(object sender, AppActionEventArgs e)
		{
			// Ids here match those registered in UpdateAppActions; an unknown id does nothing.
			switch (e.AppAction.Id)
			{
				case "search":
					{
						EnqueueNavigateGlobalSearch();
						break;
					}
				case "newtask":
					{
						EnqueueNavigateCreateAction("Task");
						break;
					}
				case "newcontact":
					{
						EnqueueNavigateCreateAction("Contact");
						break;
					}
				case "newlead":
					{
						EnqueueNavigateCreateAction("Lead");
						break;
					}
				case "newticket":
					{
						EnqueueNavigateCreateAction("Ticket");
						break;
					}
				default:
					break;
			}
		}

		protected override void OnAppLinkRequestReceived(Uri uri)
		{
			base.OnAppLinkRequestReceived(uri);
			// The base call runs first, then the URI goes through the same routing as other deep
			// links.
			EnqueueNavigateDeepLink(uri);
		}

		/// <summary>
		/// async void, so callers cannot await logout; nothing happens unless MainPage is the
		/// AuthPageRouter.
		/// </summary>
		public async void LogOut()
		{
			if (MainPage is AuthPageRouter authPageRouter)
			{
				await authPageRouter.LogOut();
			}
		}

		public async void Login()
		{
			if (MainPage is AuthPageRouter authPageRouter)
			{
				await authPageRouter.Login();
			}
		}
		public static void EnqueueOnAppearingAction(Action action)
		{
			// A null action, or any request made with no saved login, is dropped rather than
			// queued for later.
			if (action != null && AlrivanServices.UserSettings.HasLoginSaved)
			{
				// Queues when either the signed-in page or its detail page is missing, so links
				// opened during startup wait instead of failing.
				if (Current.AuthorizedMainPage?.Detail == null)
				{
					QueuedOnAppearingPages.Enqueue(action);
				}
				else
				{
					action();
				}
			}
		}

		protected override void OnStart()
		{
			AlrivanServices.UserAnalytics.TrackAppActivate();
			// Registered so shortcuts are rebuilt when permissions change, then built once now for
			// the current state.
			CoreReceiver<PermissionsChangedReceiver, object>.RegisterAction(UpdateAppActionsSafe);
			UpdateAppActionsSafe();
		}

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
			// On resume, asks the signed-in page, if it is the root, to handle actions queued
			// earlier.
			AuthorizedMainPage?.HandleQueuedOnAppearingPages();
		}

		private void UpdateAppActionsSafe()
		{
			// No shortcuts are published without a saved login; the rebuild runs on the main
			// thread through InvokeOnMainThreadAsync, whose task is not awaited.
			if (AlrivanServices.UserSettings.HasLoginSaved)
			{
				Device.InvokeOnMainThreadAsync(UpdateAppActions);
			}
		}

		private void UpdateAppActions()
		{
			// Search is always offered; icons differ by platform, e.g. a contact shortcut gets
			// plus_menu on iOS and ic_contacts_grey elsewhere.
			List<AppAction> appActions = new List<AppAction>
			{
				new AppAction("search", ResourceName.Search.ToLocalized(), null, Device.RuntimePlatform == "iOS" ? "search_menu.png" : "btn_search_off")
			};

			if (PermissionsManager.CanCreateContacts)
			{
				appActions.Add(new AppAction("newcontact", ResourceName.NewContact.ToLocalized(), null, Device.RuntimePlatform == "iOS" ? "plus_menu" : "ic_contacts_grey"));
			}

			if (PermissionsManager.CanCreateTasks)
			{
				appActions.Add(new AppAction("newtask", ResourceName.NewTask.ToLocalized(), null, Device.RuntimePlatform == "iOS" ? "plus_menu" : "ic_tasks_grey"));
			}

			if (AlrivanServices.PlatformResolver.StandardApp == StandardApp.Crm)
			{
				UserSettingsViewModel userSettings = AlrivanServices.UserSettings;
				if (PermissionsManager.CanCreateLeads)
				{
					// A lead shortcut appears when signed out with lead permission, or when signed
					// in with the leads feature enabled.
					if (!userSettings.LoggedIn || userSettings.IsLeadsFeatureEnabled)
					{
						appActions.Add(new AppAction("newlead", ResourceName.NewLead.ToLocalized(), null, Device.RuntimePlatform == "iOS" ? "plus_menu" : "ic_leads_grey"));
					}
				}
			}

			// Tickets are offered only in the Service app and only with create permission on
			// Ticket.
			if (AlrivanServices.PlatformResolver.StandardApp == StandardApp.Service && PermissionsManager.CanCreate("Ticket"))
			{
				appActions.Add(new AppAction("newticket", ResourceName.NewTicket.ToLocalized(), null, Device.RuntimePlatform == "iOS" ? "plus_menu" : "ic_tickets_grey"));
			}

			try
			{
				// The returned task is not awaited; a FeatureNotSupportedException thrown by the
				// call is ignored, and the app carries on without shortcuts.
				AppActions.SetAsync(appActions.ToArray());
			}
			catch (FeatureNotSupportedException)
			{
			}
		}

		/// <summary>
		/// Built on first use and then reused; each callback maps a resolved link to an enqueue
		/// helper by object-type name, so link navigation passes through EnqueueOnAppearingAction.
		/// </summary>
		private static DeepLinkResolver DeepLinkResolver
		{
			get
			{
				if (deepLinkResolver == null)
				{
					deepLinkResolver = new DeepLinkResolver
					{
						TaskListAction = () =>
						{
							EnqueueNavigateListAction("Task");
						},
						TaskAction = id =>
						{
							EnqueueNavigateAction("Task", id);
						},
						TaskCreateAction = () =>
						{
							EnqueueNavigateCreateAction("Task");
						},
						TicketAction = id =>
						{
							// Tickets open by number rather than id, so they call the page
							// directly instead of going through EnqueueNavigateAction.
							EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.NavigateToTicketDetailsByNumber(id));
						},
						TicketCreateAction = () =>
						{
							EnqueueNavigateCreateAction("Ticket");
						},
						ContactListAction = () =>
						{
							EnqueueNavigateListAction("Contact");
						},
						ContactAction = id =>
						{
							EnqueueNavigateAction("Contact", id);
						},
						ContactCreateAction = () =>
						{
							EnqueueNavigateCreateAction("Contact");
						},
						OrganisationListAction = () =>
						{
							EnqueueNavigateListAction("Organisation");
						},
						OrganisationAction = id =>
						{
							EnqueueNavigateAction("Organisation", id);
						},
						LeadListAction = () =>
						{
							EnqueueNavigateListAction("Lead");
						},
						LeadAction = id =>
						{
							EnqueueNavigateAction("Lead", id);
						},
						LeadCreateAction = () =>
						{
							EnqueueNavigateCreateAction("Lead");
						},
						OpportunityListAction = () =>
						{
							EnqueueNavigateListAction("Opportunity");
						},
						OpportunityAction = id =>
						{
							EnqueueNavigateAction("Opportunity", id);
						},
						ProjectListAction = () =>
						{
							EnqueueNavigateListAction("Project");
						},
						ProjectAction = id =>
						{
							EnqueueNavigateAction("Project", id);
						},
						EventListAction = () =>
						{
							EnqueueNavigateListAction("Event");
						},
						EventAction = id =>
						{
							EnqueueNavigateAction("Event", id);
						},
						EmailListAction = () =>
						{
							EnqueueNavigateListAction("Email");
						},
						EmailAction = id =>
						{
							EnqueueNavigateAction("Email", id);
						},
						NoteAction = id =>
						{
							EnqueueNavigateAction("Note", id);
						},
						NotificationAction = null,
						NotificationUndoAction = null,
						NotificationListAction = () =>
						{
							EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.NavigateTo(new MainMenuEntry
							{
								Command = MainMenuCommand.Notifications,
							}));
						},
						NotificationSettingsAction = () =>
						{
							EnqueueOnAppearingAction(async () => await (Current?.AuthorizedMainPage?.NavigateToNotificationsSettings()));
						},
						SearchAction = () =>
						{
							EnqueueNavigateGlobalSearch();
						},
						AudioRecorder = () =>
						{
							// Opens the audio recorder from the detail page's navigation, doing
							// nothing if no detail page exists.
							EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.Detail?.Navigation.AddAudioRecording());
						},
						EntityListAction = objectName =>
						{
							EnqueueNavigateListAction(objectName);
						},
						EntityAction = (objectName, id) =>
						{
							EnqueueNavigateAction(objectName, id);
						},
						PendingFileAttachments = () =>
						{
							EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.ShowPendingFileAttachments());
						}
					};
				}

				return deepLinkResolver;
			}
		}

		/// <summary>
		/// Each helper wraps one main-page call in a lambda that reads Current again when it
		/// finally runs, so a queued action targets the page present at that time.
		/// </summary>
		private static void EnqueueNavigateGlobalSearch()
		{
			EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.NavigateTo(new MainMenuEntry
			{
				Command = MainMenuCommand.GlobalSearch,
			}));
		}

		private static void EnqueueNavigateListAction(string objectName)
		{
			EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.NavigateTo(new MainMenuEntry
			{
				ObjectName = objectName,
			}));
		}

		private static void EnqueueNavigateAction(string objectName, long id)
		{
			EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.NavigateToDetail(new FullObjectType(objectName), id));
		}

		private static void EnqueueNavigateCreateAction(string objectName)
		{
			// Same menu entry as the list helper, but with AddNew set.
			EnqueueOnAppearingAction(() => Current?.AuthorizedMainPage?.NavigateTo(new MainMenuEntry
			{
				ObjectName = objectName,
				AddNew = true,
			}));
		}

		public static void EnqueueNavigateDeepLink(Uri uri)
		{
			// The boolean from IsValidDeepLink is discarded; the call is made only for the
			// navigation it triggers.
			IsValidDeepLink(uri);
		}

		/// <summary>
		/// Tests the URI text in a fixed order, and the first matching kind wins. Returns true when
		/// a sign-in link is well-formed, even if no sign-in page receives it, or when the resolver
		/// reports success.
		/// </summary>
		public static bool IsValidDeepLink(Uri uri)
		{
			string alrivanDeepLinksUrlPrefix = AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrlPrefix();

			if (uri.AbsoluteUri.Contains("passwordreset", StringComparison.OrdinalIgnoreCase))
			{
				// The GUID must be the last '/'-separated piece, e.g. a URI ending in
				// /passwordreset/ and a GUID; a trailing slash leaves an empty last piece, the
				// parse fails and the method returns false.
				if (Guid.TryParse(uri.AbsoluteUri.Split(new[] { '/' }).LastOrDefault(), out Guid guid))
				{
					Current?.SigninNavigationPage?.PasswordReset(guid);
					return true;
				}
			}
			else if (uri.AbsoluteUri.Contains("authcomplete", StringComparison.OrdinalIgnoreCase))
			{
				// Exactly one '?' is required, and the text after it goes to the sign-in page as a
				// success result; with no '?' or a second '?' the length is not 2, so the method
				// returns false.
				string[] split = uri.AbsoluteUri.Split(new[] { '?' });
				if (split.Length == 2)
				{
					Current?.SigninNavigationPage?.CompleteAuthWithResult(true, split[1]);
					return true;
				}
			}
			else if (uri.AbsoluteUri.Contains("logingoogleappsfailed", StringComparison.OrdinalIgnoreCase) || uri.AbsoluteUri.Contains("loginoffice365failed", StringComparison.OrdinalIgnoreCase))
			{
				// A provider login failure passes its query the same way, but reports false.
				string[] split = uri.AbsoluteUri.Split(new[] { '?' });
				if (split.Length == 2)
				{
					Current?.SigninNavigationPage?.CompleteAuthWithResult(false, split[1]);
					return true;
				}
			}
			else if (AlrivanServices.UserSettings.CanHandleNotificationDeepLinks)
			{
				// Remaining links reach the resolver only when user settings allow notification
				// deep links, and it sees only AbsolutePath, without host or query.
				return DeepLinkResolver.ResolveUrlWithAction(uri.AbsolutePath);
			}

			return false;
		}
	}
}
