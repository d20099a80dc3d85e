/*
 * Shows a refer-a-friend dialog built from the account's referral terms and handles its share
 * options: text message, email, system share and copying the link. Show builds the page, presents
 * it through the shared dialog presenter, then waits on a TaskCompletionSource. Closing, No, text
 * and email complete it, and so does sharing via other when a view was supplied. AutoShow decides
 * from account, payment status, a stored flag and install age whether to show the dialog
 * unprompted. Each share path records analytics and clears that stored flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using CSharpForMarkup;
using Xamarin.Essentials;
using Email = Xamarin.Essentials.Email;
using Xamarin.Forms;

namespace NorvoNo.Presentation
{
    public class ReferFriendElementController
    {
        private View referralElement;
        private bool closeWhenShareViaOther;
        /// <summary>
        /// This is completed with TrySetResult, so several handlers completing it never throw. It
        /// is single-use: after it is set, a later Show on the same instance returns as soon as the
        /// dialog is shown.
        /// </summary>
        private TaskCompletionSource<object> tcs;
        /// <summary>
        /// Settings key read with a default of true, so a fresh install counts as needing the
        /// automatic showing.
        /// </summary>
        private const string NeedToAutoShowKey = "Referral.NeedToAutoShow";
        private ContentView copyToClipboardView;
        /// <summary>
        /// Pending revert of the clipboard button's label; it is kept so a repeat tap can cancel
        /// the earlier revert.
        /// </summary>
        private DelayedAction updateTitleAction;

        public ReferFriendElementController(View referralElement)
        {
            this.referralElement = referralElement;
            // True only when a view was passed in. AutoShow passes null, so in that path sharing
            // via other leaves the dialog open.
            this.closeWhenShareViaOther = this.referralElement != null;
            this.tcs = new TaskCompletionSource<object>();
        }

        /// <summary>
        /// Returns false without showing anything when any check fails. For example, an install 6.5
        /// days old gives TotalDays 6.5, which is below 7, so it returns false.
        /// </summary>
        public static async Task<bool> AutoShow()
        {
            if (AuthorizationService.AccountInfo == null)
            {
                return false;
            }

            if (AlrivanServices.UserSettings.IsPaidCustomer)
            {
                return false;
            }

            if (Settings.GetAsBoolean(NeedToAutoShowKey, true) == false)
            {
                return false;
            }

            if ((DateTime.UtcNow - AlrivanServices.UserSettings.InstallationDateUTC).TotalDays < 7)
            {
                return false;
            }

            // The flag is cleared before the dialog opens, so even dismissing with No stops any
            // further automatic showing.
            Settings.PutAndSave(NeedToAutoShowKey, false);

            var controller = new ReferFriendElementController(null);
            // Returns true after Show finishes, including when Show returned early because no
            // referral was present.
            await controller.Show();
            return true;
        }

        /// <summary>
        /// The returned task completes once a button dismisses the dialog, which sets tcs.
        /// </summary>
        public async Task Show()
        {
            // With no account or no referral, this returns before any dialog is built; tcs stays
            // unset but is never awaited.
            var referral = AuthorizationService.AccountInfo?.REFERRAL;
            if (referral == null)
            {
                return;
            }

            // The format arguments are, in order: discount, credit threshold and credit amount.
            var text = string.Format(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendDescriptionFormat),
                referral.DISCOUNT_AMOUNT.ToMoney(),
                referral.CREDIT_THRESHOLD.ToMoney(),
                referral.CREDIT_AMOUNT.ToMoney());

            var dialogPage = new DialogPage
            {
                BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                Content = new Grid
                {
                    Padding = 10,
                    ColumnDefinitions = Columns.Define((0, GridLength.Star), (1, GridLength.Auto)),
                    RowDefinitions = Rows.Define((0, GridLength.Auto), (1, GridLength.Auto), (2, GridLength.Auto), (3, GridLength.Auto), (4, GridLength.Auto), (5, GridLength.Auto), (6, GridLength.Auto)),
                    Children =
                    {
                        FormThemes.CreateDialogTitle(LocalizationExtensions.ToLocalized(ResourceName.ReferAFriendShortForm)).Row(0).Col(0, 1),
                        new ImageButton
                        {
                            WidthRequest = 24,
                            HeightRequest = 24,
                            Source = SvgImageSource.FromSvgIcon("close", new Size(24, 24), false, null, PresentationTheme.CustomAppTheme.TextColorSecondary),
                            Command = new Command(async () =>
                            {
                                // The dialog is dismissed before tcs completes, so callers
                                // awaiting Show resume only after the dialog is gone.
                                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                                tcs.TrySetResult(null);
                            })
                        }.Row(0).Col(1, 1),
                        new Label
                        {
                            Text = text,
                            FontSize = 16
                        }.Row(1).Col(0, 2),
                        FormThemes.CreateBorderedDialogButton(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendMessage),
                            PresentationTheme.CustomAppTheme.AccentColor, PresentationTheme.CustomAppTheme.AccentColor, Color.Transparent).Row(2).Col(0, 2).Tap(new Command(OnReferViaText)),
                        FormThemes.CreateBorderedDialogButton(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendViaEmail),
                            PresentationTheme.CustomAppTheme.AccentColor, PresentationTheme.CustomAppTheme.AccentColor, Color.Transparent).Row(3).Col(0, 2).Tap(new Command(OnReferViaEmail)),
                        FormThemes.CreateBorderedDialogButton(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendViaOther),
                            PresentationTheme.CustomAppTheme.AccentColor, PresentationTheme.CustomAppTheme.AccentColor, Color.Transparent).Row(4).Col(0, 2).Tap(new Command(OnReferViaOther)),
                        FormThemes.CreateBorderedDialogButton(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendCopyToClipboard),
                            PresentationTheme.CustomAppTheme.AccentColor, PresentationTheme.CustomAppTheme.AccentColor, Color.Transparent).Row(5).Col(0, 2).Tap(new Command(OnReferCopyToClipboard)).Assign(out copyToClipboardView),
                        FormThemes.CreateBorderedDialogButton(LocalizationExtensions.ToLocalized(ResourceName.No), FormThemes.GrayDark, Color.Transparent, Color.Transparent).Row(6).Col(0, 2).Tap(new Command(async () =>
                        {
                            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                            tcs.TrySetResult(null);
                        }))
                    }
                }
            };
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(dialogPage);

            // Posted once the show call completes, before waiting on tcs.
            AlrivanServices.UserAnalytics.PostAction(UserAction.ReferFriend_Hidden);

            // This await lasts until some handler calls TrySetResult.
            await tcs.Task;
        }

        private async void OnReferViaText()
        {
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            // Completing tcs before composing lets Show's caller resume while the SMS composer is
            // opening.
            tcs.TrySetResult(null);

            try
            {
                await Sms.ComposeAsync(new SmsMessage {Body = this.MessageContent});
            }
            catch
            {
                // Reached on any exception from the composer; after the warning, tracking and
                // completion still run below.
                AlrivanServices.DialogPresenter.Show(LocalizationExtensions.ToLocalized(ResourceName.Warning),
                    LocalizationExtensions.ToLocalized(ResourceName.ReferFriendDeviceNotSupportedSmsLoopback), null);
            }

            TrackShared("text");
            OnReferralComplete();
        }

        private async void OnReferViaEmail()
        {
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            tcs.TrySetResult(null);

            try
            {
                await Email.ComposeAsync(this.MessageSubject, this.MessageContent);
            }
            catch (FeatureNotSupportedException)
            {
                // Only FeatureNotSupportedException is handled here; after the warning, the flow
                // continues to tracking and completion.
                AlrivanServices.DialogPresenter.Show(LocalizationExtensions.ToLocalized(ResourceName.Warning),
                    LocalizationExtensions.ToLocalized(ResourceName.ReferFriendDeviceNotSupportedEmail), null);
            }

            TrackShared("email");
            OnReferralComplete();
        }

        private async void OnReferViaOther()
        {
            // With no view supplied, the dialog stays open behind the share sheet and tcs is left
            // unset, so Show keeps waiting for another button.
            if (closeWhenShareViaOther)
            {
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                tcs.TrySetResult(null);
            }

            await Share.RequestAsync(this.MessageContent);

            TrackShared("other");
            OnReferralComplete();
        }

        private async void OnReferCopyToClipboard()
        {
            // Only the referral URL is copied, not the full message; the dialog stays open and tcs
            // is not set.
            await Clipboard.SetTextAsync(ReferralConfig.URL);

            // This depends on the bordered button being a ContentView that wraps a Frame, which
            // wraps a Label. If that shape differs, the text is still copied, but the label does
            // not change and there is no tracking or completion.
            if (copyToClipboardView?.Content is Frame borderView)
            {
                if (borderView.Content is Label label)
                {
                    label.Text = LocalizationExtensions.ToLocalized(ResourceName.ReferFriendCopiedToClipboard);

                    TrackShared("copied");
                    OnReferralComplete();

                    // Cancelling any earlier pending revert before scheduling a new one leaves
                    // only the latest tap's revert in place.
                    updateTitleAction ?.Cancel();
                    updateTitleAction = new DelayedAction(() => label.Text = LocalizationExtensions.ToLocalized(ResourceName.ReferFriendCopyToClipboard), 3000, true);
                    updateTitleAction.ExecuteWithDelay();
                }
            }
        }

        private void TrackShared(string method)
        {
            // The share method is one of "text", "email", "other" or "copied".
            AlrivanServices.UserAnalytics.PostAction(UserAction.ReferFriend_Shared, new Dictionary<UserActionPropertyKey, string>
            {
                [UserActionPropertyKey.ReferFriendShareMethod] = method
            });
        }

        private void OnReferralComplete()
        {
            // Clearing this flag makes AutoShow skip the dialog from now on.
            Settings.PutAndSave(NeedToAutoShowKey, false);
        }

        /// <summary>
        /// This dereferences AccountInfo without a null check; the handlers that use it run only
        /// from the dialog Show builds after it found a non-null referral.
        /// </summary>
        private Referral ReferralConfig => AuthorizationService.AccountInfo.REFERRAL;
        private string MessageSubject => string.Format(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendMessageSubject), 
            ReferralConfig.DISCOUNT_AMOUNT.ToMoney());
        private string MessageContent => string.Format(LocalizationExtensions.ToLocalized(ResourceName.ReferFriendMessageContent), 
            ReferralConfig.DISCOUNT_AMOUNT.ToMoney(), ReferralConfig.URL);

        /// <summary>
        /// Resolved from the service container on every access rather than cached.
        /// </summary>
        private static ISettingsRepository Settings => ServiceContainer.Resolve<ISettingsRepository>(true);
    }
}
