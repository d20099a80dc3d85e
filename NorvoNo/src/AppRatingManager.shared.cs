/*
 * Decides when to ask the user for an app rating and runs the dialog flow that follows. Business
 * events such as a won opportunity or a new note call SuggestNeedsShowRating, which checks the
 * throttle and stores a persisted flag plus a context label. Later, ShowAppRatingPromptIfNeeded
 * clears that flag and chains up to two yes/no dialogs. Each outcome posts an analytics action and
 * then opens the platform feedback path, opens a feedback editor page, or restarts the waiting
 * period. Initialize must run before CheckCanShowRatingPrompt, which reads LastTimePrompted.Value.
 */
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo
{
    public static class AppRatingManager
    {
        /// <summary>
        /// Compared with a strict greater-than, so a prompt last stamped on the 1st can pass again
        /// on the 16th (15 days) but not on the 15th (14 days).
        /// </summary>
        const int DaysBetweenPrompts = 14;

        /// <summary>
        /// Resolved from the container on every access rather than held in a field.
        /// </summary>
        static IAppRatingProvider AppRatingProvider => ServiceContainer.Resolve<IAppRatingProvider>();

        public static void Initialize()
        {
            // Seeds the timestamp only on first run, so the 14-day wait starts then instead of
            // allowing a prompt at once.
            if (!AppRatingProvider.LastTimePrompted.HasValue)
            {
                AppRatingProvider.LastTimePrompted = DateTime.Today;
            }
        }

        public static async Task<bool> ShowAppRatingPromptIfNeeded(INavigation navigation)
        {
            if (AppRatingProvider.NeedsShowRating)
            {
                // The persisted flag is cleared before the dialog is awaited, so the prompt is
                // consumed even if the flow is abandoned partway.
                AppRatingProvider.NeedsShowRating = false;
                await ShowFeedbackOptionsDialog(navigation);
                // True means the dialog flow ran, whatever the user chose.
                return true;
            }

            return false;
        }

        static void SuggestNeedsShowRating(string showFromDetails)
        {
            // CheckCanShowRatingPrompt also stamps LastTimePrompted when it returns true, so the
            // waiting period restarts when the prompt is suggested, not when it is shown.
            if (CheckCanShowRatingPrompt())
            {
                AppRatingProvider.NeedsShowRating = true;
                // Context label is carried into analytics actions and into the body of submitted
                // feedback.
                AppRatingProvider.ShowFromDetails = showFromDetails;
            }
        }

        public static bool CheckCanShowRatingPrompt()
        {
            // For the instance whose ID equals Constants.AlrivanTestInstanceId, outside UI tests,
            // a five-minute throttle on the full clock time replaces the day rule, and
            // FeedbackGiven is not consulted.
            if (AlrivanServices.UserSettings.InstanceID == Constants.AlrivanTestInstanceId
                && !AlrivanServices.PlatformResolver.IsUITest)
            {
                if ((DateTime.Now - AppRatingProvider.LastTimePrompted.Value).TotalMinutes > 5)
                {
                    AppRatingProvider.LastTimePrompted = DateTime.Now;
                    return true;
                }

                return false;
            }

            // Once a store rating is launched or a feedback message is sent, the normal path never
            // prompts again.
            if (AppRatingProvider.FeedbackGiven)
            {
                return false;
            }

            // DateTime.Today is midnight, so with stamps also taken from Today the difference is a
            // whole number of days.
            var timeSinceLastPrompt = DateTime.Today - AppRatingProvider.LastTimePrompted.Value;
            if (timeSinceLastPrompt.TotalDays > DaysBetweenPrompts)
            {
                AppRatingProvider.LastTimePrompted = DateTime.Today;
                return true;
            }

            return false;
        }

        private static void PostDeclinedFeedbackUserAnalyticsEvent()
        {
            AlrivanServices.UserAnalytics.PostAction(UserAction.FeedbackCanceled, AppRatingProvider.ShowFromDetails);
            AppRatingProvider.ShowFromDetails = string.Empty;
        }

        private static async Task ShowFeedbackOptionsDialog(INavigation navigation)
        {
            AlrivanServices.UserAnalytics.PostAction(UserAction.FeedbackPromptShownFirst, AppRatingProvider.ShowFromDetails);

            // The first question; true leads to the rating question and false to the feedback
            // question, while null is handled as a decline.
            var lovesTheApp = await ShowAppRatingDialog(AlrivanServices.DialogPresenter, ResourceName.alert_dlg_app_rating_title, ResourceName.yes, ResourceName.no);
            if (!lovesTheApp.HasValue)
            {
                PostDeclinedFeedbackUserAnalyticsEvent();
                return;
            }

            if (lovesTheApp.Value)
            {
                var willRate = await ShowAppRatingDialog(AlrivanServices.DialogPresenter, ResourceName.alert_dlg_loves_the_app_title, ResourceName.alert_dlg_loves_the_app_positive, ResourceName.alert_dlg_loves_the_app_negative);
                if (!willRate.HasValue)
                {
                    PostDeclinedFeedbackUserAnalyticsEvent();
                    return;
                }

                if (willRate.Value)
                {
                    // The context label is cleared once it has been reported for a rating;
                    // LaunchFeedback also marks FeedbackGiven.
                    AlrivanServices.UserAnalytics.PostAction(UserAction.FeedbackRateUs, AppRatingProvider.ShowFromDetails);
                    AppRatingProvider.ShowFromDetails = string.Empty;
                    LaunchFeedback();
                }
                else
                {
                    PostDeclinedFeedbackUserAnalyticsEvent();
                    // Declining to rate resets the stamp to today, so another prompt needs more
                    // than 14 further days.
                    UpdateLastTimePrompted();
                }
            }
            else
            {
                // Reuses the positive and negative labels of the rating question.
                var willSendFeedback = await ShowAppRatingDialog(AlrivanServices.DialogPresenter, ResourceName.alert_dlg_can_we_improve_title, ResourceName.alert_dlg_loves_the_app_positive, ResourceName.alert_dlg_loves_the_app_negative);
                if (!willSendFeedback.HasValue)
                {
                    PostDeclinedFeedbackUserAnalyticsEvent();
                    return;
                }

                if (willSendFeedback.Value)
                {
                    // Passes the context label as a string captured now; the editor page submits
                    // it later.
                    ShowFeedbackInputPage(navigation, AppRatingProvider.ShowFromDetails);
                }
                else
                {
                    // Only posts the declined action; LastTimePrompted keeps the stamp set when
                    // the prompt was suggested.
                    PostDeclinedFeedbackUserAnalyticsEvent();
                }
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and only start it. The page's Submit
        /// command reads the Editor through the variable that Assign(out editor) fills while the
        /// page is built.
        /// </summary>
        public static async void ShowFeedbackInputPage(INavigation navigation, string showFromDetails)
        {
            // Declared first so the Submit lambda can capture it; Assign sets it inside the
            // initializer before any tap can happen.
            Editor editor = null;
            var comment = new CancelableContentPage
            {
                Title = ResourceName.feedback.ToLocalized(),
                ToolbarItems = {
                    new ToolbarItem
                    {
                        Text = ResourceName.submit.ToLocalized(),
                        Command = new Command (async () =>
                        {
                            // A tap with empty text does nothing and leaves the page open.
                            if(string.IsNullOrEmpty(editor.Text))
                                return;

                            // SendFeedback reports failure by throwing, and the page is dismissed
                            // only when ExecuteWithRetry returns true.
                            if(await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.validate_and_submitting_alert.ToLocalized (), () => SendFeedback(editor.Text, showFromDetails)))
                                await navigation.DismissEditorPage();
                        })
                    }
                },
                BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Padding = 0,
                    Margin = 0,
                    Spacing = 0,
                    Children =
                    {
                        new ScrollView()
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Orientation = ScrollOrientation.Vertical,
                            Content = new Editor()
                            {
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Placeholder = ResourceName.tell_us_how_we_can_improve.ToLocalized(),
                                AutoSize = EditorAutoSizeOption.TextChanges
                            }
                            .Assign(out editor)
                        }
                    }
                }
            };

            await navigation.NavigateToEditorPage(comment);
        }

        static void SendFeedback(string body, string showFromDetails)
        {
            var feedback = AppRatingProvider.CreateFeedback();
            // For example, context "note saved" and body "Great" give "Context: note
            // saved\r\n\r\nGreat".
            feedback.BODY = "Context: " + showFromDetails + "\r\n\r\n" + body;

            var apiKey = ServiceContainer.Resolve<IUserSettings>().ApiKey;
            if (AlrivanAPI.PostFeedback(apiKey, feedback))
            {
                // A successful post stops all later rating prompts on the normal path.
                AppRatingProvider.FeedbackGiven = true;
                AlrivanServices.UserAnalytics.PostAction(UserAction.FeedbackEmailSent, showFromDetails);
            }
            else
            {
                // Throwing lets ExecuteWithRetry in ShowFeedbackInputPage see the failure;
                // FeedbackGiven stays unchanged.
                throw new InvalidOperationException("Feedback could not be posted.");
            }
        }

        public static void LaunchFeedback()
        {
            AppRatingProvider.LaunchFeedback();
            // Marked as given right after launching, whether or not the user completes a rating.
            AppRatingProvider.FeedbackGiven = true;
        }

        static void UpdateLastTimePrompted()
        {
            AppRatingProvider.LastTimePrompted = DateTime.Today;
        }

        public static void OnOpportunitySaved(bool isNew, string originalState, string currentState)
        {
            // Fires only on an edit that moves the state into WON, compared case-insensitively:
            // "Open" to "won" triggers, "Won" to "WON" does not. Both state strings must be
            // non-null.
            if (isNew == false
                && originalState.ToUpperInvariant() != "WON"
                && currentState.ToUpperInvariant() == "WON")
            {
                SuggestNeedsShowRating("opportunity won");
            }
        }

        public static void OnLeadConversion()
        {
            SuggestNeedsShowRating("lead converted");
        }

        public static void OnOpportunityConversion()
        {
            SuggestNeedsShowRating("opportunity converted");
        }

        public static void OnNoteSaved(bool isNew, bool isAudioNote)
        {
            // Only newly created notes count; the label tells audio notes from text notes.
            if (isNew)
                SuggestNeedsShowRating(isAudioNote ? "audio note saved" : "note saved");
        }

        /// <summary>
        /// Turns the callback-based OK/Cancel dialog into a task: OK gives true, Cancel gives
        /// false, and TrySetResult ignores any second callback. The task completes only when one of
        /// the callbacks runs.
        /// </summary>
        public static Task<bool?> ShowAppRatingDialog(IDialogPresenter dialogPresenter, ResourceName title, ResourceName positive, ResourceName negative)
        {
            var tcs = new TaskCompletionSource<bool?>();
            dialogPresenter.ShowOkCancel(null, title.ToLocalized(), positive.ToLocalized(), negative.ToLocalized(),
                    () => { tcs.TrySetResult(true); },
                    () => { tcs.TrySetResult(false); });
            return tcs.Task;
        }
    }
}
