/*
 * Builds the main settings screen as one scrolling column of headers, tappable text rows, switches
 * and separators, appended in order through the base class's AddElement and AddHeader. Initialize
 * does all the building. The constructor runs it once. A theme-change message received while the
 * page is visible clears the column and runs it again, so every row is recreated with the current
 * theme colours. The notification switches exist only on older Android, and their handlers read
 * both switches back and push the device settings to the registration service.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Notifications;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class SettingsPage : SettingsPageBase
    {
        /// <summary>
        /// Kept as fields because later handlers find their label and switch by child index, and
        /// they are reassigned on every rebuild. The vibrate and sound rows stay null whenever the
        /// sound-settings branch is skipped.
        /// </summary>
        StackLayout optionVibrateElement;
        StackLayout optionPlaySoundElement;
        StackLayout syncNowElement;
        StackLayout clearCacheElement;
        StackLayout referralElement;

        public SettingsPage()
        {
            Title = ResourceName.Settings.ToLocalized();

            var userSettingsViewModel = AlrivanServices.UserSettings;
            var registrationService = ServiceContainer.Resolve<PushRegistrationService>();
            var deviceSettings = registrationService.DeviceSettings;
            Initialize(userSettingsViewModel, registrationService, deviceSettings);
        }

        /// <summary>
        /// Must tolerate repeated calls, because ThemeMonitor_ThemeChanged clears the column and
        /// calls it again; it only appends views and reassigns fields.
        /// </summary>
        void Initialize(UserSettingsViewModel userSettingsViewModel, PushRegistrationService registrationService, PushNotificationDeviceSettings deviceSettings)
        {
            AddHeader(ResourceName.PREFERENCES.ToLocalized());

            AddSubScreen(ResourceName.NotifyMeWhen, ResourceName.SettingSubtitle_NotifyMeWhen, AutomationIds.Settings_Notifications_NotifyMeWhen, OnNotifyMeWhenAction);

            // True only on Android below major version 8. Elsewhere the two sound rows, and the
            // handlers that touch them, are never created.
            if (CanModifyNotificationSoundSettings)
            {               
                // Gates both switches, not just vibrate. Each switch starts on only when push is
                // enabled, notifications are enabled and its own stored flag is set. For example,
                // IsEnabled true, HasEnabledNotifications false and VIBRATE true shows vibrate
                // off.
                bool isVibrateAlertEnabled = registrationService.IsEnabled && registrationService.NotificationSettings.HasEnabledNotifications;
                optionVibrateElement = CreateBooleanInputElement(ResourceName.OptionVibrateAlert.ToLocalized(), isVibrateAlertEnabled && deviceSettings.VIBRATE, OnVibrateEnabled, AutomationIds.Settings_Notifications_Vibrate);
                AddElement(optionVibrateElement);

                optionPlaySoundElement = CreateBooleanInputElement(ResourceName.OptionSoundAlert.ToLocalized(), isVibrateAlertEnabled && deviceSettings.PLAY_SOUND, OnPlaySoundEnabled, AutomationIds.Settings_Notifications_Sound);
                AddElement(optionPlaySoundElement);

                // Greys out the label and switch of both rows when push or notifications are off,
                // so the stored flags can't be changed from here in that state.
                EnableNotificationElements();
            }
                        
            AddElement(CreateSeparator());

            AddHeader(ResourceName.AUTO_FOLLOW.ToLocalized());
            AddSubScreen(ResourceName.SETTINGS_AUTOFOLLOW_TITLE, ResourceName.SETTINGS_AUTOFOLLOW_SUBTITLE, AutomationIds.Settings_AutoFollow, OnAutoFollowAction);
            AddElement(CreateSeparator());

			// The logging section appears only for users with logging enabled.
			if (LoggingManager.EnabledThisUser)
			{
                AddHeader(ResourceName.LOGGING.ToLocalized());
                AddSubScreen(ResourceName.SETTINGS_LOGGING_TITLE, ResourceName.SETTINGS_LOGGING_SUBTITLE, AutomationIds.Settings_Logging, OnLoggingAction);
                AddElement(CreateSeparator());
            }

            AddHeader(ResourceName.APPEARANCE.ToLocalized());

            // The switch writes straight to DarkModeHandler.ForceDarkModeEnabled and gets no
            // automation id.
            var modeElement = CreateBooleanInputElement(ResourceName.OptionDarkModeInterface.ToLocalized(), DarkModeHandler.ForceDarkModeEnabled,
                    (x) => DarkModeHandler.ForceDarkModeEnabled = x,
                    null);

            AddElement(modeElement);

            AddElement(CreateSeparator());

            AddHeader(ResourceName.Account.ToLocalized());

            // Name and email always form two lines; a third line appears only when the account
            // instance or domain name is non-empty.
            var userInformationTexts = new List<string> { userSettingsViewModel.UserName, userSettingsViewModel.UserEmail };
            var accountInstanceOrDomainName = userSettingsViewModel.AccountInstanceOrDomainName;
            if (!string.IsNullOrEmpty(accountInstanceOrDomainName))
            {
                userInformationTexts.Add(accountInstanceOrDomainName);
            }
            var userNameElement = CreateTextGroupElement(userInformationTexts);
            userNameElement.Tap(new Command(OnAccountInfoAction));
            AddElement(userNameElement);

            // The description and a space use the default style, then the Add title uses the Link
            // style, which CreateStyledTextElement renders in the accent colour.
            var emailBccStyledText = new StyledTextBuilder()
                .Append(ResourceName.SettingFieldDescription_EmailBCC.ToLocalized())
                .Append(" ")
                .Append(ResourceName.SettingButtonTitle_Add.ToLocalized(), TextStyle.Link)
                .Text;
            var addEmailElement = CreateStyledTextElement(userSettingsViewModel.BCCEmail, emailBccStyledText, AutomationIds.Settings_Mailbox);
            // The lambda reads BCCEmail when the row is tapped, not when it is built.
            addEmailElement.Tap(new Command(() => OnAddContactAction(userSettingsViewModel.BCCEmail)));
            AddElement(addEmailElement);

            syncNowElement = CreateTextElement(ResourceName.SupportText_DownloadReferenceDataTitle.ToLocalized(), ResourceName.SupportText_DownloadReferenceDataTitleDescription.ToLocalized(), AutomationIds.Settings_DownloadReferenceDataNow);
            ((Label)((Layout<View>)syncNowElement).Children[0]).TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
            syncNowElement.Tap(new Command(OnSyncAction));
            AddElement(syncNowElement);

            clearCacheElement = CreateTextElement(ResourceName.SupportText_ClearCache.ToLocalized(), ResourceName.SupportText_ClearCacheDescription.ToLocalized(), AutomationIds.Settings_DownloadReferenceDataNow);
            clearCacheElement.Tap(new Command(async () =>
            {
                // The toast appears only when ExecuteWithRetry reports success for the cache
                // invalidation.
                if (await DialogPresenter.ExecuteWithRetry(ResourceName.SupportText_ClearCache.ToLocalized(), AlrivanServices.DataRing.InvalidateCache))
                {
                    AlrivanServices.ToastProvider.ShowToast(ResourceName.DialogMessage_CacheCleared.ToLocalized());
                }
            }));
            AddElement(clearCacheElement);

            // The null-conditional covers a missing REFERRAL. A non-empty URL means REFERRAL is
            // set, so the DISCOUNT_AMOUNT read below can dereference it directly.
            var referralUrl = AuthorizationService.AccountInfo.REFERRAL?.URL;
            if (!string.IsNullOrEmpty(referralUrl))
            {
                // Android frames the referral section with separators, while iOS closes it with a
                // blank header as spacing.
                if (IsAndroid)
                    AddElement(CreateSeparator());

                AddHeader(ResourceName.SettingSectionTitle_Referral.ToLocalized());
                var discountAmount = AuthorizationService.AccountInfo.REFERRAL.DISCOUNT_AMOUNT.ToMoney();
                // The localized body is a format string that receives the discount amount as
                // ToMoney formats it.
                string referralText = string.Format(ResourceName.SettingSubtitle_ReferralMessageBody.ToLocalized(), discountAmount);
                referralElement = CreateTextElement(ResourceName.ReferYourFriends.ToLocalized(), referralText, AutomationIds.Settings_ReferFriend);
                referralElement.Tap(new Command(OnReferFriendClicked));
                ((Label)((Layout<View>)referralElement).Children[0]).TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                AddElement(referralElement);

                if (IsAndroid)
                    AddElement(CreateSeparator());
                else
                    AddHeader(" ");
            }

            // The null value leaves the row's second label with no text.
            var logoutElement = CreateTextElement(ResourceName.Logout.ToLocalized(), null, AutomationIds.Settings_LogOut);
            logoutElement.Tap(new Command(OnLogout));
            AddElement(logoutElement);
            // The page ends with a blank header on iOS; on other platforms it ends with a
            // separator that has 10 units of top margin.
            if (IsIOS)
                AddHeader(" ");
            else
            {
                var secondSeparator = CreateSeparator();
                secondSeparator.Margin = new Thickness(0, 10, 0, 0);
                AddElement(secondSeparator);
            }

            // Re-applies the page background and, on iOS, the header backgrounds from the current
            // theme.
            UpdateColors();
        }

        /// <summary>
        /// Compares only the OS major version, so any 8.x or later release is excluded.
        /// </summary>
        private bool CanModifyNotificationSoundSettings => IsAndroid && Xamarin.Essentials.DeviceInfo.Version.Major < 8;

        /// <summary>
        /// The app-wide logout runs only when ExecuteWithRetry returns true for the user-settings
        /// logout; otherwise nothing further happens.
        /// </summary>
        async void OnLogout()
        {
            bool confirm = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.APPBAR_LOGOUT_TITLE.ToLocalized(), async () =>
                                {
                                    await AlrivanServices.UserSettings.LogoutAsync();
                                });
            if (confirm)
            {
                AlrivanApplication.Current.LogOut();
            }
        }

        void OnSyncAction()
        {
            // Does nothing without network access. The row's action is a full LoginSyncHandler
            // login inside the retry dialog, and that dialog's task isn't awaited, so the tap
            // handler returns at once.
            if (Xamarin.Essentials.Connectivity.NetworkAccess.HasNetworkAccess())
            {
                AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.RefDataMessage.ToLocalized(), async () =>
                    {
                        var loginHandler = new LoginSyncHandler(null, null);
                        await loginHandler.Login();
                    });
            }
        }

        void OnAddContactAction(string email)
        {
            // The ?. below turns a null resolve result into a silent no-op.
            var addressBookHandler = ServiceContainer.Resolve<IAddressBookHandler>(false);
            addressBookHandler?.AddEmail(email);
        }

        void OnAccountInfoAction()
        {
            // Each sub-screen handler pushes a fresh page onto the navigation stack without
            // awaiting the push.
            Navigation.PushAsync(new AccountInfoPage());
        }

        void OnLoggingAction()
        {
            Navigation.PushAsync(new LoggingSettingsPage());
        }

        void OnAutoFollowAction()
        {
            Navigation.PushAsync(new AutoFollowSettingsPage());
        }

        void OnNotifyMeWhenAction()
        {
            Navigation.PushAsync(new NotificationSettingsPage());
        }

        /// <summary>
        /// Builds a two-line row from the localized title and subtitle, wires the tap to the action
        /// and appends the row. Callers here ignore the returned view.
        /// </summary>
        View AddSubScreen(ResourceName title, ResourceName value, string automationId, Action action)
        {
            var element = CreateTextElement(title.ToLocalized(), value.ToLocalized(), automationId);
            element.Tap(new Command(action));
            AddElement(element);
            return element;
        }

        /// <summary>
        /// Both switch handlers ignore the new value and let UpdateSettings read both switches, so
        /// each change saves the pair together.
        /// </summary>
        void OnVibrateEnabled(bool isEnabled)
        {
            UpdateSettings();
        }

        void OnPlaySoundEnabled(bool isEnabled)
        {
            UpdateSettings();
        }

        /// <summary>
        /// Children[0] is the label and Children[1] the switch, as CreateBooleanInputElement builds
        /// them. This runs only inside the sound-settings branch, after both rows exist.
        /// </summary>
        void EnableNotificationElements()
        {
            var registrationService = ServiceContainer.Resolve<PushRegistrationService>();
            bool isEnabled = registrationService.IsEnabled && registrationService.NotificationSettings.HasEnabledNotifications;
            ((Layout<View>)optionVibrateElement).Children[0].IsEnabled = isEnabled;
            ((Layout<View>)optionVibrateElement).Children[1].IsEnabled = isEnabled;
            ((Layout<View>)optionPlaySoundElement).Children[0].IsEnabled = isEnabled;
            ((Layout<View>)optionPlaySoundElement).Children[1].IsEnabled = isEnabled;
        }

        /// <summary>
        /// Reads both switches, not only the one toggled, then assigns the settings back through
        /// the property. An unregistered device is switched on and registered, while a registered
        /// one has its registration updated.
        /// </summary>
        void UpdateSettings()
        {
            var registrationService = ServiceContainer.Resolve<PushRegistrationService>();
            var deviceSettings = registrationService.DeviceSettings;
            deviceSettings.VIBRATE = ((Switch)((Layout<View>)optionVibrateElement).Children[1]).IsToggled;
            deviceSettings.PLAY_SOUND = ((Switch)((Layout<View>)optionPlaySoundElement).Children[1]).IsToggled;
            registrationService.DeviceSettings = deviceSettings;

            if (!registrationService.IsRegistered)
            {
                registrationService.IsEnabled = true;
                registrationService.Register();
            }
            else
            {
                registrationService.UpdateRegistration();
            }
        }

        async void OnReferFriendClicked()
        {
            // The controller is given the referral row itself.
            var elementController = new ReferFriendElementController(referralElement);
            await elementController.Show();
        }

        /// <summary>
        /// Works like CreateTextElement, except that the second label is built from the styled
        /// text, with one span per range coloured by GetStyleTextColor. An empty range list leaves
        /// the label with no spans.
        /// </summary>
        StackLayout CreateStyledTextElement(string title, StyledText value, string automationId = null)
        {
            var element = new StackLayout { Children = { new Label { Text = title, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary } }, Spacing = 0 };
            element.Margin = 0;
            element.Padding = FormThemes.SettingsViewThickness;
            element.Children.Add(new Label().Assign(out var valueElement));
            var formattedString = new FormattedString();
            foreach (var rangeStyle in value.Ranges)
            {
                formattedString.Spans.Add(new Span { Text = rangeStyle.Text, TextColor = GetStyleTextColor(rangeStyle.Attributes.Style) });
            }
            valueElement.FormattedText = formattedString;
            return element;
        }

        /// <summary>
        /// Only Link gets the accent colour; every other style falls back to the secondary text
        /// colour.
        /// </summary>
        Color GetStyleTextColor(TextStyle textStyle)
        {
            switch (textStyle)
            {
                case TextStyle.Link:
                    return PresentationTheme.CustomAppTheme.AccentColor;

                default:
                    return PresentationTheme.CustomAppTheme.TextColorSecondary;
            }
        }

        /// <summary>
        /// Puts the title at Children[0] (size 16) and the value at Children[1] (size 14). Other
        /// handlers rely on that order.
        /// </summary>
        StackLayout CreateTextElement(string title, string value, string automationId = null)
        {
            var element = new StackLayout {
                Children = {
                    new Label () { Text = title, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, FontSize = 16 },
                    new Label () { Text = value, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, FontSize = 14 }
                },
                Spacing = 0
            };
            element.Margin = 0;
            element.Padding = FormThemes.SettingsViewThickness;
            element.AutomationId = automationId;
            return element;
        }
        
        /// <summary>
        /// Colour and height are read once at creation, so only a rebuild picks up a new theme.
        /// </summary>
        BoxView CreateSeparator()
        {
            var separator = new BoxView();
            separator.Color = PresentationTheme.CustomAppTheme.SeparatorLineColor;
            separator.HeightRequest = FormThemes.SeparatorHeight;
            return separator;
        }

        /// <summary>
        /// The subscription exists only while the page is shown and is removed in OnDisappearing,
        /// so a theme change made while the page is hidden triggers no rebuild.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<object>(this, "Messaging_ThemeChanged", ThemeMonitor_ThemeChanged);
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
        }

        /// <summary>
        /// The rebuild runs on the main thread because it clears and refills the visible layout. It
        /// resolves the services again rather than reusing the constructor's.
        /// </summary>
        void ThemeMonitor_ThemeChanged(object obj)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.stackLayout.Children.Clear();

                var userSettingsViewModel = AlrivanServices.UserSettings;
                var registrationService = ServiceContainer.Resolve<PushRegistrationService>();
                var deviceSettings = registrationService.DeviceSettings;
                Initialize(userSettingsViewModel, registrationService, deviceSettings);
            });
        }
    }
}
