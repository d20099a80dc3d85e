using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.Screens;
using NorvoNo.SAL.Managers;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

using Xamarin.Essentials;
using Xamarin.Forms;
using NorvoNo.Notifications;
using static NorvoNo.SAL.Managers.LoggingManager;
using OS = System.OperatingSystem;

namespace NorvoNo
{
    public class AuthorizedMainPage : FlyoutPage
	{
		bool initialized;

		public AuthorizedMainPage ()
		{
			NavigationPage.SetHasNavigationBar (this, false);
            Flyout = new NavigationDrawerPage {
                NavigateToCommand = new Command<MainMenuEntry> (NavigateTo)
            };
            Detail = CreateNavigationPage(new DashboardPage());
        }

	    protected override void OnAppearing()
	    {
	        base.OnAppearing();
	        if(!initialized)
            {
                initialized = true;
                if (WhatsNewManager.CheckWhatsNew())
                    ShowWhatsNew();
                ServiceContainer.Resolve<NorvoNo.Backgrounding.BackgroundActionQueue>(true).Continue();
                RegisterNotifications();
            }
            HandleQueuedOnAppearingPages();
        }

        public async void HandleQueuedOnAppearingPages()
        {
            while (AlrivanApplication.QueuedOnAppearingPages.Any())
            {
                Action action;
                if (AlrivanApplication.QueuedOnAppearingPages.TryDequeue(out action))
                    action?.Invoke();
            }

            await ActivationPromptManager.Trigger(Detail.Navigation);
        }


        void RegisterNotifications()
        {
            if (Device.RuntimePlatform == Device.Android 
                && DeviceInfo.Version.Major < 13
                )
            {
                var pushRegistration = AlrivanServices.PushRegistrationService;

                pushRegistration.IsEnabled = true;

                if (!pushRegistration.IsRegistered)
                    pushRegistration.Register();
            }
        }

        ThemedNavigationPage CreateNavigationPage(Page page)
        {
            return new ThemedNavigationPage(page)
            {
                Behaviors =
                {
                    new ReloadOptionsBehavior(),
                    new AuthValidationBehavior()
                }
            };
        }

        public async void NavigateTo (MainMenuEntry mainMenuEntry)
        {
            IsPresented = false;

            switch (mainMenuEntry.Command)
            {
                case MainMenuCommand.GlobalSearch:
                    Detail = CreateNavigationPage(new GlobalSearchPage());
                    break;
                case MainMenuCommand.Notifications:
                    Detail = CreateNavigationPage(new NotificationsPage());
                    break;
                case MainMenuCommand.Dashboards:
                    Detail = CreateNavigationPage(new DashboardPage());
                    break;
                case MainMenuCommand.Calendar:
                    Detail = CreateNavigationPage(new CalendarPage());
                    break;
                case MainMenuCommand.NewEntity:
                    await AddNewEntity(mainMenuEntry);
                    break;
                case MainMenuCommand.Feedback:
                    await Navigation.PushModalAsync(new ThemedNavigationPage(new HelpAndFeedbackPage(AlrivanServices.DialogPresenter)));
                    break;
                case MainMenuCommand.HackPanel:
#if CoreCLR || DEBUG || DEMO
                    await Detail.Navigation.PushAsync(new HackPanelPage { ShowWhatsNewCommand = new Command(ShowWhatsNew) });
#endif
                    break;
                case MainMenuCommand.Settings:
                    NavigateToSettings();
                    break;
                case MainMenuCommand.User:
                    {
                        var fullObjectType = new FullObjectType(ObjectType.User);
                        var id = AlrivanServices.UserSettings.User.CONTACT_ID;
                        Detail = CreateNavigationPage(new DetailsPage(fullObjectType, id));
                        break;
                    }
                default:
                    if (mainMenuEntry.AddNew)
                        await AddNewEntity(mainMenuEntry);
                    else
                    {
                        var fullObjectType = new FullObjectType(mainMenuEntry.ObjectName);
                        if (fullObjectType.ObjectType == ObjectType.Appointment)
                            Detail = CreateNavigationPage(new CalendarPage());
                        else
                        {
                            Debug.Assert(fullObjectType.ObjectType != ObjectType.CalendarSubscription, "Must go to CalendarSubscription list via Calendar page. (Absent on Phones).");
                            var listScreenViewModel = new ListScreenViewModel<ListHeader>(fullObjectType)
                            {
                                Title = fullObjectType.ToPluralLabel(),
                                DefaultListModel = new FlatListViewModel<ListHeader>(fullObjectType),
                                SearchListModel = new SearchListViewModel<ListHeader>(fullObjectType),
                                RecentlyViewedListModel = new SearchListViewModel<ListHeader>(fullObjectType),
                                DefaultFeatures = GetListScreenFeatures(fullObjectType),
                                NewEntityCaption = string.Format(ResourceName.MainMenuNewEntityFormat.ToLocalized(), fullObjectType.ToSingularLabel()),
                            };
                            Detail = CreateNavigationPage(new EntitiesPage(listScreenViewModel));
                        }
                    }
                    break;
            }
        }

        public void NavigateToDetail(FullObjectType fullObjectType, long id)
        {
            Detail.Navigation.PushAsync(new DetailsPage(fullObjectType, id));
        }

        public async void NavigateToTicketDetailsByNumber(long ticketNumber)
        {
            await Detail.Navigation.NavigateToTicketDetailsByNumber(ticketNumber);
        }

        public void ShowPendingFileAttachments()
        {
            Detail.Navigation.PushAsync(new PendingFileAttachmentsPage());
        }

        void NavigateToSettings()
        {
            var settingsPage = new SettingsPage();
            Detail = new ThemedNavigationPage(settingsPage);
        }

        public async Task NavigateToNotificationsSettings()
        {
            NavigateToSettings();
            await Detail.Navigation.PushAsync(new NotificationSettingsPage(), false);
        }

        public void ShowWhatsNew()
        {
            var summaries = WhatsNewManager.GetWhatsNewSummaries();
            Navigation.PushModalAsync(new WhatsNewPage(summaries).SetiOSModalPresentationStyle());
        }

        private ListScreenFeature GetListScreenFeatures(FullObjectType fullObjectType)
        {
            var features = ListScreenFeature.Filter | ListScreenFeature.NewViaPlusButton;
            if (fullObjectType.ObjectType == ObjectType.Product)
                features |= ListScreenFeature.CompactList;
            else if(string.Equals("Quotation", fullObjectType.ObjectName, StringComparison.OrdinalIgnoreCase))
                features &= ~ListScreenFeature.SingleLabelValueFocus;
            return features;
        }

        private async Task AddNewEntity(MainMenuEntry mainMenuEntry)
        {
            await Detail.Navigation.AddNewEntity(new FullObjectType(mainMenuEntry.ObjectName));
        }

        public async void ShowCallLoggingDialogIfNeeded()
	    {
	        await ShowDialogIfNeeded(Detail.Navigation);
	    }
	}
}
