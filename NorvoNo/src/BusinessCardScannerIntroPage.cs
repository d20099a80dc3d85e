/*
 * Shows a one-time introduction dialog for the business card scanner and remembers in app settings
 * whether it has been acknowledged. Callers can check NeedsShowIntro before presenting the page
 * and await Dismissed to continue once it is gone. Tapping the OK area stores the "true" flag and
 * asks the dialog presenter to dismiss the page. OnDisappearing then completes the shared task
 * that Dismissed waits on.
 */
using System;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BusinessCardScannerIntroPage : DialogPage
    {
        /// <summary>
        /// Settings key holding the string "true" or "false"; NeedsShowIntro and
        /// SetDontShowIntroMessage must read and write the same key.
        /// </summary>
        const string BCSDontShowIntroMessage = "BCSDontShowIntroMessage";
        /// <summary>
        /// Created once per page instance and never reset, so after the first disappearance any
        /// later await of Dismissed returns at once.
        /// </summary>
        TaskCompletionSource<bool> dismissedTcs;

        public BusinessCardScannerIntroPage()
        {
            dismissedTcs = new TaskCompletionSource<bool>();
            // The title text key is reused for the heading label inside the scroll view below.
            Title = "DIALOG_SCAN_BUSINESS_CARD_INTRO_TITLE".ToLocalized();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            // Three stacked parts: a fixed top message, a scrollable image and text block, and a
            // bottom row whose FillAndExpand takes the remaining height so the bottom-aligned
            // button sits at the foot of the page.
            Content = new StackLayout
            {
                Padding = 0,
                Spacing = 0,
                Margin = 0,
                Children =
                {
                    new Label {
                        Padding = 10,
                        Text =  "DIALOG_SCAN_BUSINESS_CARD_INTRO_MESSAGE_1".ToLocalized(),
                        FontSize = 18,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        HorizontalOptions = LayoutOptions.Center,
                        HorizontalTextAlignment = TextAlignment.Center
                    },
                    new ScrollView {
                        Content = new StackLayout {
                            Children = {
                                new Image { Source = SvgImageSource.FromSvgFile("bcs_intro.svg", new Size(320, 200) ) },
                                new Label {
                                    Padding = 10,
                                    Text =  "DIALOG_SCAN_BUSINESS_CARD_INTRO_TITLE".ToLocalized(),
                                    FontSize = 18,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                },
                                new Label {
                                    Padding = 10,
                                    Text =  "DIALOG_SCAN_BUSINESS_CARD_INTRO_MESSAGE_2".ToLocalized(),
                                    FontSize = 18,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                },
                                new Label {
                                    Padding = 10,
                                    Text =  "DIALOG_SCAN_BUSINESS_CARD_INTRO_MESSAGE_3".ToLocalized(),
                                    FontSize = 18,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                    HorizontalOptions = LayoutOptions.Center,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    LineBreakMode = LineBreakMode.WordWrap
                                }
                            }
                        }
                    },
                    new StackLayout {
                        Padding = 0,
                        Margin = 0,
                        Spacing = 0,
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children = {
                            new ContentView { HorizontalOptions = LayoutOptions.FillAndExpand }
                                .Bottom()
                                .Content( FormThemes.CreateDialogButton("COMMON_OKAY".ToLocalized()) )
                                .Tap( new Command(OnOkay) )
                        }
                    }
                }
            };
        }

        public static bool NeedsShowIntro
        {
            get
            {
                var msg = AlrivanServices.Settings.Get(BCSDontShowIntroMessage);
                // Only a missing key or the exact string "false" returns true; "true" or any other
                // stored value hides the intro.
                return (msg == null || msg == "false");
            }
        }

        public static void SetDontShowIntroMessage(bool showInFuture)
        {
            // Passing true writes "true", which makes NeedsShowIntro return false from then on.
            AlrivanServices.Settings.PutAndSave(BCSDontShowIntroMessage, showInFuture ? "true" : "false", false, false);
        }

        async void OnOkay()
        {
            // The flag is saved before the dismissal is awaited, so it is already persisted even
            // if the dismissal throws.
            SetDontShowIntroMessage(true);
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
        }

        public async Task Dismissed()
        {
            await this.dismissedTcs.Task;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // TrySetResult is used because the page can disappear more than once; later calls
            // leave the completed task unchanged instead of throwing.
            this.dismissedTcs?.TrySetResult(true);
        }
    }


}
