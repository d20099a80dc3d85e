/*
 * Builds a modal, scrollable help page of tappable rows grouped under headers: feedback (search
 * help articles, plus email support for paid customers), getting started (review and suggestion
 * actions) and legal links, ending with a version label. Each row comes from CreateButton as an
 * icon, a localized title and an action, and CreateSeparator lines divide the rows. Link rows go
 * through NavigateToUrl, which uses the system launcher when it can open the address and falls
 * back to the in-app browser otherwise. Each time the page appears, a version check may swap the
 * download prompt under the version label for a new-version notice.
 */
using CSharpForMarkup;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class HelpAndFeedbackPage : ContentPage, ICleanable
    {
        /// <summary>
        /// Kept from the constructor and set to null in Cleanup.
        /// </summary>
        private IDialogPresenter dialogPresenter;

        /// <summary>
        /// Decides whether row icons are given as bare names (Android) or as .png file names (other
        /// platforms).
        /// </summary>
        bool IsAndroid => Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android;

        /// <summary>
        /// Kept after construction so the paid-customer email row can be inserted by index into the
        /// finished list.
        /// </summary>
        StackLayout stackLayout;
        /// <summary>
        /// Kept so OnAppearing can replace its text after the asynchronous version check returns.
        /// </summary>
        Label downloadLatestLabel;

        public HelpAndFeedbackPage (IDialogPresenter dialogPresenter)
        {
            this.SetSafeAreas ();
            this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            
            // The page is meant to be pushed modally; Done pops it off the modal stack.
            ToolbarItems.Add (FormThemes.DoneToolbarItem (
                new Command (() => Navigation.PopModalAsync ())));

            this.dialogPresenter = dialogPresenter;
            Title = ResourceName.TX_HELP_AND_FEEDBACK_TITLE.ToLocalized();

            Content = new ScrollView {
                Content = new StackLayout {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical,
                    Children = {
                        CreateHeader (ResourceName.TX_HELP_AND_FEEDBACK_FEEDBACK.ToLocalized ()),
                        CreateSeparator (),
                        CreateButton (IsAndroid ? "search" : "feedback_search.png",
                            ResourceName.TX_HELP_AND_FEEDBACK_SEARCH_HEADER,
                            AutomationIds.HelpAndFeedback_SearchHelp,
                            () => {
                                NavigateToUrl (CoreURLs.FeedbackSearchHelpArticles);
                            }),
                        CreateSeparator (),
                        CreateHeader (ResourceName.TX_HELP_AND_FEEDBACK_GETTING_STARTED.ToLocalized ()),
                        CreateSeparator (),
                        CreateButton (IsAndroid ? "review" : "feedback_review.png",
                            ResourceName.TX_HELP_AND_FEEDBACK_REVIEW_HEADER, AutomationIds.HelpAndFeedback_Review,
                            AppRatingManager.LaunchFeedback),
                        CreateSeparator(),
                        CreateButton (IsAndroid ? "suggestion" : "feedback_suggestion.png",
                            ResourceName.TX_HELP_AND_FEEDBACK_SUGGESTION_HEADER,
                            AutomationIds.HelpAndFeedback_Suggestions,
                            () => AppRatingManager.ShowFeedbackInputPage (Navigation, "Help and Feedback Screen")),
                        CreateSeparator (),
                        // legal
                        CreateHeader (ResourceName.TX_HELP_AND_FEEDBACK_LEGAL_HEADER.ToLocalized ()),
                        CreateSeparator (),
                        CreateButton ("terms",
                            ResourceName.TX_HELP_AND_FEEDBACK_TERMS_HEADER,
                            AutomationIds.HelpAndFeedback_TermsOfService,
                            () => {
                                NavigateToUrl("https://www.crmvendor.example/terms-of-service");
                            }),
                        CreateSeparator (),
                        CreateButton ("privacy",
                            ResourceName.TX_HELP_AND_FEEDBACK_PRIVACY_HEADER,
                            AutomationIds.HelpAndFeedback_PrivacyPolicy,
                            () => {
                                NavigateToUrl ("https://www.crmvendor.example/privacy-policy");
                            }),
                        CreateSeparator (),
                        CreateButton ("privacy",
                            ResourceName.TX_HELP_AND_FEEDBACK_GDPR_HEADER,
                            AutomationIds.HelpAndFeedback_GDPR,
                            () => {
                                NavigateToUrl ("https://www.crmvendor.example/gdpr");
                            }),
                        CreateSeparator (),
                        // version and build number
                        new StackLayout {
                            Children = {
                                new Label {
                                    // The localized template receives the full pretty version
                                    // string as its first argument.
                                    Text = string.Format (ResourceName.TX_HELP_AND_FEEDBACK_VERSION.ToLocalized (), AlrivanServices.PlatformResolver.VersionInfo.ToPrettyVersionFull(true)),
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                    AutomationId = AutomationIds.HelpAndFeedback_Version,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    FontSize = 10
                                },
                                new Label {
                                    Text = ResourceName.TX_COMMON_DOWNLOAD_LATEST.ToLocalized(),
                                    TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    FontSize = 10
                                }.Assign(out downloadLatestLabel),
                            }
                        }.Padding(5).Tap (new Command (AppRatingManager.LaunchFeedback)),
                    },
                }.Assign (out stackLayout),
            }.FillExpand ();

            if (AlrivanServices.UserSettings.IsPaidCustomer) {
                // The separator goes in first and the button is then inserted at the same index,
                // pushing the separator down. Children before this are header 0, separator 1,
                // search row 2, separator 3, getting-started header 4; afterwards the email row is
                // 4 and its separator 5. The email row therefore sits under search help in the
                // feedback section, and the getting-started header moves to 6.
                stackLayout.Children.Insert (4, CreateSeparator ());
                stackLayout.Children.Insert (4, CreateButton (IsAndroid ? "email" : "feedback_email.png",
                    ResourceName.TX_HELP_AND_FEEDBACK_EMAIL_HEADER, // send email
                    AutomationIds.HelpAndFeedback_Email,
                    () => SendEmail ("support@crmvendor.example")));
            }
        }

        #region ICleanable implementation

        public void Cleanup ()
        {
            // Drops the presenter reference when the page is cleaned up.
            dialogPresenter = null;
        }

        #endregion

        /// <summary>
        /// async void, so callers fire it from tap handlers without awaiting it. If the launcher
        /// reports it cannot open the address, it is opened in the browser instead.
        /// </summary>
        async void NavigateToUrl (string url)
        {
            if (await Launcher.CanOpenAsync (url))
                await Launcher.OpenAsync (url);
            else
                await Browser.OpenAsync (url);
        }

        async void SendEmail (string emailAddress)
        {
            // Composes an email to the given address through the navigation helper, tagged with
            // UserActionProvider.Other.
            await Navigation.ComposeEmail (UserActionProvider.Other, emailAddress);
        }

        Label CreateHeader (string text)
        {
            return new Label {
                Text = text,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
             }.MarginsForDetailView ();
        }

        /// <summary>
        /// A thin full-width line of SeparatorHeight; on Android it is indented 40 from the left,
        /// elsewhere it runs edge to edge.
        /// </summary>
        BoxView CreateSeparator ()
        {
            return new BoxView {
                Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
            }
            .Margins (left: Device.RuntimePlatform == Device.Android ? 40 : 0)
            .FillExpandH ()
            .Height (FormThemes.SeparatorHeight);
        }

        /// <summary>
        /// Lays out one row as a three-column grid: a 25 by 25 icon tinted with the accent colour
        /// in the Auto column 0, the localized title filling the Star column 1, and column 2 (Auto)
        /// left empty unless the iOS chevron is added.
        /// </summary>
        View CreateButton (string imageFile, ResourceName title, string automationId, Action clickHandler)
        {
            var button = new Grid {                
                ColumnDefinitions = new Dictionary<int, GridLength> {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Star },
                    { 2, GridLength.Auto },
                }.ToColumnDefinitions()
            };

            button.Children.Add (new Image { WidthRequest = 25, HeightRequest = 25, Source = TintedImageSource.FromFile (imageFile, PresentationTheme.CustomAppTheme.AccentColor) }
                .Row(0).Col(0));
            button.Children.Add (new Label {
                FontSize = 14,
                Text = title.ToLocalized (),
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
            }.Row(0).Col(1));
            // The whole padded grid is the tap target, so a tap anywhere on the row runs
            // clickHandler. Padding is 5 on iOS and 10 elsewhere.
            var returnView = button.Padding (Device.RuntimePlatform == Device.iOS ? 5 : 10).Tap (new Command (clickHandler));
            
            // Only iOS rows get a trailing chevron in column 2; on other platforms that column
            // stays empty and takes no width.
            if (Device.RuntimePlatform == Device.iOS) {
                returnView.Children.Add (new Image().Source (SvgImageSource.FromSvgFile ("chevron_right_black_24dp.svg", new Size (24, 24), false, tint: PresentationTheme.CustomAppTheme.TextColorSecondary)).Row (0).Col (2));
            }

            return returnView;
        }

        protected async override void OnAppearing ()
        {
            base.OnAppearing ();

            // A new VersionViewModel is created on every appearance, so the check runs again each
            // time the page is shown.
            var shouldShowDownloadMessage = await new VersionViewModel ().GetShowDownloadMessageAsync();
            // Only an explicit true changes the label; any other result leaves the text as it
            // already is.
            if(shouldShowDownloadMessage == true)
            {
                downloadLatestLabel.Text = ResourceName.TX_COMMON_NEW_VERSION_AVAILABLE.ToLocalized();
            }
        }
    }
}
