/*
 * Chooses how each What's New summary item is shown in an items view and builds the views for its
 * variants. OnSelectTemplate records the ItemsView it serves and maps the item's Variant to one of
 * three templates created once in the constructor. Every variant view starts from the same image,
 * title and summary stack. The notifications view adds a button that either opens notification
 * settings or asks for permission and registers for push, with a spinner shown while registration
 * runs, plus optional exact-alarm and "not now" buttons. The learn-more view adds a tappable label
 * that opens the item's link.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using static NorvoNo.AlrivanServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
	public class WhatsNewDataTemplateSelector : DataTemplateSelector, ICleanable
	{
		private readonly DataTemplate defaultDataTemplate;
		private readonly DataTemplate notificationsDataTemplate;
		private readonly DataTemplate learnMoreDataTemplate;
		/// <summary>
		/// Updated on each template selection and read by NotificationsView to decide on the "not
		/// now" button; it stays null if no ItemsView container has been seen.
		/// </summary>
		private ItemsView containerItemsView;

		public WhatsNewDataTemplateSelector()
		{
			// Each template wraps a factory, so the template objects are shared but a new view is
			// built each time a template is used.
			defaultDataTemplate = new DataTemplate(new Func<object>(CreateWhatsNewSummaryView));
			notificationsDataTemplate = new DataTemplate(new Func<object>(NotificationsView));
			learnMoreDataTemplate = new DataTemplate(new Func<object>(LearnMoreView));
		}

		public void Cleanup(){}

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
            if (container is ItemsView itemsView)
            {
                containerItemsView = itemsView;
            }

			if (item is WhatsNewSummary whatsNewSummary)
            {
                switch (whatsNewSummary.Variant)
                {
                    case WhatsNewVariant.Notifications:
                        return notificationsDataTemplate;

					case WhatsNewVariant.LearnMore:
						return learnMoreDataTemplate;

                    // Any variant other than Notifications or LearnMore gets the plain summary
                    // view.
                    default:
                        return defaultDataTemplate;
                }
            }

            // Reached by any item that is not a WhatsNewSummary, including null.
            throw new NotImplementedException();
		}

		/// <summary>
		/// Builds the shared base stack: image, scrollable bold title and summary text, each bound
		/// by name to a WhatsNewSummary property of the binding context. The variant views append
		/// their own controls to this stack.
		/// </summary>
		private StackLayout CreateWhatsNewSummaryView()
		{
			StackLayout result = new StackLayout {Orientation = StackOrientation.Vertical,};
			result.VerticalOptions = LayoutOptions.CenterAndExpand;
			result.Children.Add(new Image().Bind(Image.SourceProperty, nameof(WhatsNewSummary.ImageSource)));
			result.Children.Add(new ScrollView
			{
				Content = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = 22,
					FontAttributes = FontAttributes.Bold,
					TextColor = Color.Black,
				}.Bind(Label.TextProperty, nameof(WhatsNewSummary.Title)),
			});
			result.Children.Add(new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.WordWrap,
				FontSize = 20,
				Padding = new Thickness(20, 20, 20, 5),
				TextColor = Color.Black,
			}.Bind(Label.TextProperty, nameof(WhatsNewSummary.Summary)));

			return result;
		}

		private View NotificationsView()
		{
			var registrationService = ServiceContainer.Resolve<PushRegistrationService>();
			// Declared before the controls exist so the button's command closure can reach them;
			// Assign fills each one as it is added, and only the exact-alarm button can stay null.
			Button enableButton = null;
			ActivityIndicator activityIndicator = null;
			Button allowScheduleExactAlarm = null;
			var result = CreateWhatsNewSummaryView();

			result.Children.Add(new Button
			{
				Text = GetEnableNotificationsButtonText(registrationService),
				TextColor = PresentationTheme.CustomAppTheme.AccentColor,
				HorizontalOptions = LayoutOptions.Center,
				FontSize = 20,
				FontAttributes = FontAttributes.Bold,
				Command = new Command(async () =>
				{
					var pushRegistrationService = ServiceContainer.Resolve<PushRegistrationService>();

					// When push can already be configured, or on Android below version 13, the
					// button closes the modal and opens notification settings instead of
					// registering.
					if (registrationService.CanConfigure || this.AlwaysConfigure)
                    {						
						await AlrivanApplication.Current.AuthorizedMainPage.Navigation.PopModalAsync();						
						await AlrivanApplication.Current.AuthorizedMainPage.NavigateToNotificationsSettings();
					}
                    else
                    {

						pushRegistrationService.IsEnabled = true;
						// If permission is not granted, the instructions dialog is shown and
						// registration is not started.
						var permissionStatus = await ServiceContainer.Resolve<INotificationsPermissionsHandler>().RequestPermissions();
						if (permissionStatus != PermissionStatus.Granted)
						{
							await this.HandleNoPermissions();
							return;
						}

						// Each settings object is read, edited and written back through its
						// setter, turning on notifications plus vibration and sound on the device.
						NorvoNo.BL.PushNotificationSettings ns = pushRegistrationService.NotificationSettings;
                        ns.ENABLED = true;
                        pushRegistrationService.NotificationSettings = ns;
						NorvoNo.BL.PushNotificationDeviceSettings ds = pushRegistrationService.DeviceSettings;
						ds.VIBRATE = true;
						ds.PLAY_SOUND = true;
						pushRegistrationService.DeviceSettings = ds;

						pushRegistrationService.IsEnabled = true;
						// The spinner replaces the button until the completion handler below
						// restores it.
						activityIndicator.IsVisible = true;
						enableButton.IsVisible = false;
						// Unsubscribes itself on its first call, so one registration attempt runs
						// it only once. The control updates are posted to the main thread; the
						// refreshed button text reflects CanConfigure, and the exact-alarm button
						// is revealed if it exists.
						void RegistrationComplete()
                        {
                            pushRegistrationService.RegistrationComplete -= RegistrationComplete;

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                enableButton.Text = GetEnableNotificationsButtonText(registrationService);
                                activityIndicator.IsVisible = false;
                                enableButton.IsVisible = true;
								if(allowScheduleExactAlarm != null)
								{
									allowScheduleExactAlarm.IsVisible = true;
								}
                            });

                            this.ShowRegistrationErrorsIfAny(pushRegistrationService);
                        }

                        // Subscribed before Register, so a completion raised during that call is
                        // still handled.
                        pushRegistrationService.RegistrationComplete += RegistrationComplete;

                        pushRegistrationService.Register();                     
					}

				}),
			}.Assign(out enableButton));

			result.Children.Add(new ActivityIndicator
			{
				Color = PresentationTheme.CustomAppTheme.AccentColor,
				IsVisible = false,
				IsRunning = true,
			}.Assign(out activityIndicator));

			// The exact-alarm button starts visible only when push is already configurable, and
			// becomes visible after registration completes.
			if(NeedsExactAlarmPermission)
			{
				result.Children.Add(new Button
				{
					Text = ResourceName.WhatsNewAllowScheduleExactAlarmCta.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.AccentColor,
					HorizontalOptions = LayoutOptions.Center,
					FontSize = 20,
					FontAttributes = FontAttributes.Bold,
					IsVisible = registrationService.CanConfigure,
					Command = new Command(this.RequestScheduleExactAlarm)
				}.Assign(out allowScheduleExactAlarm));
			}
			
			// The "not now" button is added only when the source holds exactly one item; if the
			// container or source is null, null == 1 is false and no button is added.
			if ((this.containerItemsView?.ItemsSource?.Cast<object>().Count() == 1))
			{
				result.Children.Add(new Button
				{
					AutomationId = AutomationIds.EnableNotifications_NotNow,
					Text = ResourceName.NotNow.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
					FontSize = 20,
					FontAttributes = FontAttributes.Bold,
					Command = new Command(() =>
					{
						// Dismissing marks this version as shown and logs the dismissal before the
						// modal is closed.
						WhatsNewManager.UpdateLastShownVersion();
						UserAnalytics.PostAction(UserAction.DismissedNotificationsMessage);
						result.Navigation.PopModalAsync();
					}),
				});
			}

			return result;
		}

		/// <summary>
		/// True only on Android with major version above 12: version 12 gives false, 13 gives true.
		/// </summary>
		private bool NeedsExactAlarmPermission => Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major > 12;
		/// <summary>
		/// The null-conditional skips Request when Resolve returns null.
		/// </summary>
		private void RequestScheduleExactAlarm() => ServiceContainer.Resolve<IRequestScheduleExactAlarm>(false)?.Request();


		/// <summary>
		/// On Android this is the opposite of the version check in NeedsExactAlarmPermission;
		/// versions 12 and below take the settings path.
		/// </summary>
		public bool AlwaysConfigure => DeviceInfo.Platform == DevicePlatform.Android && DeviceInfo.Version.Major < 13;

		


		/// <summary>
		/// Explains how to enable notifications after permission is refused. OK dismisses the
		/// dialog and calls Configure on the push service; Cancel only dismisses it.
		/// </summary>
		private async Task HandleNoPermissions()
		{
			var instructionsPage = new EnableSettingInstructionsPage
			{
				Header = ResourceName.NoWhatsNewNotificationsSettingsHeader.ToLocalized(),
				EnableInstructions = ResourceName.NoWhatsNewNotificationsSettingsText.ToLocalized(),
			};

			instructionsPage.OkTapped += async () =>
			{
				await DialogPresenter.DismissFormsPageDialogAsync();
				ServiceContainer.Resolve<PushRegistrationService>().Configure();
			};

			instructionsPage.CancelTapped += async () =>
			{
				await DialogPresenter.DismissFormsPageDialogAsync();
			};

			await DialogPresenter.ShowFormsPageDialogAsync(instructionsPage);
		}

		/// <summary>
		/// Offers to open app settings once push is registered or registering, as the button then
		/// opens the notification settings; otherwise offers to enable them.
		/// </summary>
		private static string GetEnableNotificationsButtonText(PushRegistrationService registrationService)
		{
            if (registrationService.CanConfigure)
            {
                return ResourceName.OpenAppSettings.ToLocalized().ToUpperInvariant();
            }

			return ResourceName.EnableNotifications.ToLocalized().ToUpperInvariant();
		}

		/// <summary>
		/// The error message is cleared before it is shown, so each message appears at most once.
		/// Under UI tests no dialog is shown, but the message is still cleared.
		/// </summary>
		private void ShowRegistrationErrorsIfAny(PushRegistrationService registrationService)
		{
			var message = registrationService.ErrorMessage;
            if (!string.IsNullOrEmpty(message))
            {
                registrationService.ErrorMessage = null;

                if (!PlatformResolver.IsUITest)
                {
                    DialogPresenter.Show(ResourceName.Error.ToLocalized(), message);
                }
            }
		}

        private View LearnMoreView()
        {
            // Declared before it is assigned so the tap closure can read its BindingContext, the
            // current WhatsNewSummary.
            StackLayout result = null;
			result = CreateWhatsNewSummaryView();

			result.Children.Add(new Label
			{
				Text = ResourceName.LearnMore.ToLocalized().ToUpperInvariant(),
				TextColor = PresentationTheme.CustomAppTheme.AccentColor,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				FontSize = 20,
				FontAttributes = FontAttributes.Bold,
			}
			.Tap(new Command(()=>
			{
				// Tapping does nothing unless the binding context is a WhatsNewSummary with a
				// non-null LearnMoreUrl.
				if (result?.BindingContext is WhatsNewSummary whatsNewSummary && whatsNewSummary.LearnMoreUrl != null)
				{
					Browser.OpenAsync(whatsNewSummary.LearnMoreUrl);
				}
			})));

			return result;
        }

		
	}
}
