/*
 * A developer test panel: a scrolling column of tappable labels, each running one action such as
 * navigating to a details page by type and id, forcing the rating prompt, showing dialogs, syncing
 * or clearing push notifications, overriding contact import limits, switching environment, or
 * raising a crash. Every button is a bold label built by CreateButton with a tap Command. The
 * environment row is the one piece of shared state: the constructor creates the controller before
 * the layout, captures the label, then fills the label's text. Clearing all hacks and choosing an
 * environment both refresh that label, and each refresh also stops the web socket.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using CSharpForMarkup;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.Repositories;
using static NorvoNo.AlrivanServices;
using Xamarin.Forms;

namespace NorvoNo
{
    public class HackPanelPage :
        ContentPage,
        ICleanable
    {
        /// <summary>
        /// Created by SetupEnvironmentPicker before the layout is built; its EnvironmentName
        /// supplies the label text in UpdateEnvironmentPickerText, so it must exist before that
        /// method first runs.
        /// </summary>
        Presentation.EnvironmentPickerController environmentPicker;
        /// <summary>
        /// The environment row's label, captured through Assign during layout construction;
        /// UpdateEnvironmentPickerText writes its FormattedText, so it stays null until the layout
        /// initializer has run.
        /// </summary>
        Label environmentPickerView;

        /// <summary>
        /// Backs ShowWhatsNewCommand; no default is given, so it stays null until something binds
        /// or sets it, and then OnShowWhatsNewClicked does nothing.
        /// </summary>
        public static readonly BindableProperty ShowWhatsNewCommandProperty = BindableProperty.Create("ShowWhatsNewCommand", typeof(ICommand), typeof(HackPanelPage));

        public HackPanelPage()
        {
            this.SetSafeAreas();
            Title = "Hack Panel";
            SetupEnvironmentPicker();

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            var scrollView = new ScrollView();

            var stackLayout = new StackLayout
            {
                Padding = new Thickness(16),
                Children =
                {
                    CreateButton("Navigate to Details", async () =>
                    {
                        // Declared outside the dialog so the "done" handler can read the values
                        // entered after Assign fills these variables.
                        Entry navToObjectName;
                        Entry navToObjectId;
                        var dialogPage = new DialogPage
                        {
                            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,

                            Content = new StackLayout
                            {
                                VerticalOptions = LayoutOptions.Center,
                                Children =
                                {
                                    new Label{ Text = "Object Name"},
                                    new Entry{ Text = "task"}.Assign(out navToObjectName),
                                    new Label{ Text = "Object Id"},
                                    new Entry{ Keyboard = Keyboard.Numeric, Text = "103997637"}.Assign(out navToObjectId),
                                    CreateButton("done", async () =>
                                    {
                                        await DialogPresenter.DismissFormsPageDialogAsync();

                                        // The type is built from whatever name text was entered,
                                        // but navigation only happens when the id parses as a
                                        // long; for example "abc" closes the dialog and goes
                                        // nowhere.
                                        var objectType = new FullObjectType(navToObjectName.Text);
                                        if (long.TryParse(navToObjectId.Text, out var objectId))
                                        {
                                            await Navigation.NavigateToDetails(objectType, objectId);
                                        }
                                    })
                                }
                            }
                        };

                        await DialogPresenter.ShowFormsPageDialogAsync(dialogPage);
                    }),
                    CreateButton("Show Rating Prompt now", async () => 
                    {
                        var provider = ServiceContainer.Resolve<IAppRatingProvider>();
                        // Puts the last prompt 365 days back, clears feedback and flags a rating
                        // as needed, so the "if needed" check that follows sees a state that calls
                        // for a prompt.
                        provider.LastTimePrompted = DateTime.Today.AddDays(-365);
                        provider.FeedbackGiven = false;
                        provider.NeedsShowRating = true;

                        await AppRatingManager.ShowAppRatingPromptIfNeeded(Navigation);
                    }),
                    CreateButton("Show Call Log Dialog", async () =>
                    {
                        var page = new CallLogPage(new BL.CallLogData
                        {
                            EntityType = NorvoNo.Reference.ObjectType.Task,
                            EntityId = -1,
                            EntityName = "Alrivan",
                            PhoneNumber = "555-010-0199",
                            PhoneDescription = "Mobile",
                            DateCallInitializedUtc = DateTime.UtcNow,
                        });

                        await page.Show();
                    }),
                    CreateButton("Reset Show Rating Prompt", () => 
                    {
                        var provider = ServiceContainer.Resolve<IAppRatingProvider>();
                        // Unlike the button above, this only rewinds the date by 31 days and
                        // clears feedback, leaving NeedsShowRating as it was and showing nothing.
                        provider.LastTimePrompted = DateTime.Today.AddDays(-31);
                        provider.FeedbackGiven = false;
                    }),
                    CreateButton("Sync Notifications", async () =>
                    {
                        await Notifications.PushNotificationCenter.Sync();
                    }),
                    CreateButton("Alert user of disabled notifications", async () => 
                    {
                        ToastProvider.ShowToast("Alerting in 10 seconds");
                        // The 7 seconds awaited plus the 3 second Thread.Sleep add up to the 10
                        // seconds the toast announces; the sleep holds whichever thread the
                        // continuation resumes on.
                        await Task.Delay(TimeSpan.FromSeconds(7));
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(3));
                        PushNotificationPresenter.AlertUserOfDisabledNotifications();
                    }),
                    CreateButton("Clear Notifications", () =>
                    {
                        Notifications.PushNotificationCenter.Clear();
                    }),
                    CreateButton("Show PendingFileAttachmentBroadcaster Message", () =>
                    {
                        ServiceContainer.Resolve<IPendingFileAttachmentBroadcaster>().Broadcast("Tap to show Pending Attachments");
                    }),
                    CreateButton("Clear all hacks", OnClearAllHacksClicked),
                    CreateSeparator(),
                    CreateButton("Show What's New", OnShowWhatsNewClicked),
                    CreateButton("Show BCS Intro", OnShowBcsIntroClicked),
                    CreateSeparator(),
                    CreateButton(null, OnShowEnvironmentPicker).Assign(out environmentPickerView),
                    CreateSeparator(),
                    CreateButton("Mock Contact Import Limit", async () =>
                    {
                        Entry maxBatchSizeEntry;
                        Entry recordLimitEntry;

                        var dialogPage = new DialogPage
                        {
                            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,

                            Content = new StackLayout
                            {
                                Children =
                                {
                                    CreateButton("use defaults", async () =>
                                    {
                                        HackPanelSettings.UseMockImportLimit = false;
                                        await DialogPresenter.DismissFormsPageDialogAsync();
                                    }),
                                    new Label{ Text = "Max Batch Size"},
                                    new Entry{ Text = HackPanelSettings.MockImportLimit.MaxBatchSize.ToString(), Keyboard = Keyboard.Numeric}.Assign(out maxBatchSizeEntry),
                                    new Label{ Text = "Record Limit"},
                                    new Entry{ Text = HackPanelSettings.MockImportLimit.RecordLimit.ToString(), Keyboard = Keyboard.Numeric}.Assign(out recordLimitEntry),
                                    CreateButton("done", async () =>
                                    {
                                        // The mock limit is switched on even if neither field
                                        // parses; a field that fails to parse keeps its previous
                                        // value. For example, batch "abc" with record "500" leaves
                                        // MaxBatchSize unchanged and sets RecordLimit to 500.
                                        HackPanelSettings.UseMockImportLimit = true;

                                        if (int.TryParse(maxBatchSizeEntry.Text, out var batchSize))
                                            HackPanelSettings.MockImportLimit.MaxBatchSize = batchSize;

                                        if (int.TryParse(recordLimitEntry.Text, out var recordLimit))
                                            HackPanelSettings.MockImportLimit.RecordLimit = recordLimit;

                                        await DialogPresenter.DismissFormsPageDialogAsync();
                                    })
                                }
                            }
                        };

                        await DialogPresenter.ShowFormsPageDialogAsync(dialogPage);
                    }),
                    CreateButton("Crash the app", OnCrashTheApp),
                    CreateButton("Report a crash warning", OnSendACrashWarning)
                }
            };

            scrollView.Content = stackLayout;
            Content = scrollView;

            // Must come after the layout is built, since it writes to environmentPickerView, and
            // after SetupEnvironmentPicker, since it reads the controller. Running it here also
            // stops the web socket whenever the page is constructed.
            UpdateEnvironmentPickerText();
        }

        void SetupEnvironmentPicker()
        {
            environmentPicker = new Presentation.EnvironmentPickerController();
        }

        void OnCrashTheApp()
        {
            // The string starts with "foo ", so int.Parse throws a FormatException that nothing
            // catches.
            var id = int.Parse("foo " + Guid.NewGuid());
        }

        void OnSendACrashWarning()
        {
            try
            {
                // Throwing and catching gives the reported exception a real stack trace; the Guid
                // makes every warning message distinct.
                throw new RankException("some ex message");
            }
            catch (Exception ex)
            {
                CrashReporter.ReportWarning(ex, "This is your warning " + Guid.NewGuid());
            }
        }

        public ICommand ShowWhatsNewCommand
        {
            get { return (ICommand)GetValue(ShowWhatsNewCommandProperty); }
            set { SetValue(ShowWhatsNewCommandProperty, value); }
        }

        public void Cleanup()
        {
        }

        /// <summary>
        /// Resets the stored hack settings, then the picker, then redraws the label from the
        /// picker's new name.
        /// </summary>
        void OnClearAllHacksClicked()
        {
            HackPanelSettings.ResetAllHacks();
            environmentPicker.Reset();
            UpdateEnvironmentPickerText();
        }

        void OnShowWhatsNewClicked()
        {
            // Clears the stored version before invoking the command; with no command set, only the
            // clear happens.
            WhatsNewManager.LastShownVersion = string.Empty;
            ShowWhatsNewCommand?.Execute(null);
        }

        async void OnShowBcsIntroClicked()
        {
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new BusinessCardScannerIntroPage());
        }

        void UpdateEnvironmentPickerText()
        {
            var formattedString = new FormattedString();
            formattedString.Spans.Add(new Span { Text = "Environment Picker: " });
            // Only the environment name gets the primary text colour; the prefix keeps the label's
            // accent colour.
            formattedString.Spans.Add(new Span { Text = environmentPicker.EnvironmentName, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary });

            environmentPickerView.FormattedText = formattedString;
            // Runs on every refresh, including construction, clearing all hacks and the picker
            // callback.
            AlrivanServices.WebSocket?.Stop();
        }

        void OnShowEnvironmentPicker()
        {
            // Hands UpdateEnvironmentPickerText to the controller as its callback rather than
            // refreshing the label here.
            environmentPicker.PickEnvironment(UpdateEnvironmentPickerText);
        }

        /// <summary>
        /// Resolves to the shared presenter on each access; the unqualified DialogPresenter calls
        /// in the constructor's lambdas use this property.
        /// </summary>
        public IDialogPresenter DialogPresenter => AlrivanServices.DialogPresenter;

        /// <summary>
        /// Async lambdas passed here convert to Action, so the Command runs them without awaiting
        /// their tasks. Every caller supplies an action, which the Command constructor requires.
        /// </summary>
        Label CreateButton(string title, Action clickAction = null)
        {
            var label = new Label
            {
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(16),
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                Text = title
            };

            // Tap attaches the command to the label, which is what makes a plain label behave as a
            // button.
            return label.Tap(new Command(clickAction));
        }

        BoxView CreateSeparator()
        {
            // A full-width line whose height comes from FormThemes, used to split the button list
            // into groups.
            return new BoxView
            {
                Color = PresentationTheme.CustomAppTheme.SeparatorLineColor,
                HeightRequest = FormThemes.SeparatorHeight,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
        }
    }
}
