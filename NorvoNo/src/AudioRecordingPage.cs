/*
 * Builds a dialog that drives the audio recording service. It has a minimize button, a duration
 * label, a record toggle, a live amplitude view, a maximum-length note, a name entry and Cancel
 * and Save buttons. While the page is shown, the service is its binding context, so DurationText,
 * IsRecording and RecordingName come from it, and its amplitude events feed the amplitude view.
 * OnAppearing binds and subscribes, and OnDisappearing undoes the same steps in reverse order, so
 * the subscriptions last only while the page is visible. Minimize, Cancel and Save each tell the
 * service what to do and then dismiss the dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using NorvoNo.Reference;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

using CSharpForMarkup;
using static NorvoNo.LocalizationExtensions;

namespace NorvoNo
{
    public class AudioRecordingPage : DialogPage, IUseCallerNavigation
    {
        public AudioRecordingPage()
        {
            Title = ResourceName.AudioRecordingPageTitle.ToLocalized();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            // The scrolling part holds the header controls; the name entry and the button row sit
            // below it.
            Content = new StackLayout
            {
                Padding = 0,
                Margin = 0,
                Spacing = 0,
                Children =
                {
                    new ScrollView {
                        Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Padding = 0,
                            Margin = 0,
                            Spacing = 0,
                            Children =
                            {
                                new ContentView {
                                    BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Content = new ImageButton
                                    {
                                        BackgroundColor = Color.Transparent,
                                        Padding = 5,
                                        HorizontalOptions = LayoutOptions.End,
                                        VerticalOptions = LayoutOptions.Start,
                                        Source = SvgImageSource.FromSvgFile("close_fullscreen_black_24dp.svg", new Xamarin.Forms.Size(24, 24), true, null,
                                            PresentationTheme.CustomAppTheme.AccentColor),
                                        Command = new Command(OnMinimized)
                                    }
                                },
                                new Label
                                {
                                    BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Padding = new Thickness(10, 5),
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    TextColor = PresentationTheme.CustomAppTheme.SectionHeaderTextColor,
                                    FontSize = 26,
                                    HeightRequest = Device.RuntimePlatform == Device.iOS ? 36 : -1, //HACK FOR IOS BIND REMOVES HEIGHT SOMEHOW, IT IS THEN 30px HEIGHT AND CROPS DESCENDERS!
                                }
                                .Bind(Label.TextProperty, "DurationText"),
                                new ContentView {
                                    BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Content = new RecordButton
                                    {
                                        Command = new Command(OnToggleRecording)
                                    }
                                    .Bind(RecordButton.IsRecordingProperty, "IsRecording")
                                    .CenterH()
                                },
                                new ContentView {
                                    Padding = 10,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                                    Content = new AudioAmplitudeView().Assign(out audioAmplitudeView)
                                },
                                new Label
                                {
                                    Padding = 5,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
                                    TextColor = PresentationTheme.CustomAppTheme.SectionHeaderTextColor,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    Text = string.Format(ResourceName.AudioRecordingPageMaxLengthFormat.ToLocalized(), Constants.AudioRecordingMaximumLength)
                                }
                            }
                        }
                    },
                    new ContentView
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = 10,
                        Content = new Entry
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Placeholder = ResourceName.AudioRecordingPageTitlePlaceholder.ToLocalized()
                            }
                            .Bind(Entry.TextProperty, "RecordingName", BindingMode.TwoWay)
                    },
                    new StackLayout
                    {
                        Padding = 0,
                        Margin = 0,
                        Spacing = 0,
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            FormThemes.CreateDialogButton(ResourceName.DialogCancel.ToLocalized())
                                .FillExpandH()
                                .Bottom()
                                .Tap(new Command(OnCancel)),
                            FormThemes.CreateDialogButton(ResourceName.DialogSave.ToLocalized())
                                .FillExpandH()
                                .Bottom()
                                .Tap(new Command(OnSave)),
                        }
                    }
                },
            };
        }

        /// <summary>
        /// RecordingFullObjectType and RelatedObject are passed to StartRecording when recording
        /// begins.
        /// </summary>
        public FullObjectType RecordingFullObjectType { get; set; }
        public RelatedObject RelatedObject { get; set; }

        /// <summary>
        /// Resolved from the service container on every access, not kept in a field.
        /// </summary>
        IAudioRecordingService AudioRecordingService => ServiceContainer.Resolve<IAudioRecordingService>(false);

        /// <summary>
        /// The record button works as a toggle: it pauses while IsRecording is true and otherwise
        /// calls StartRecording.
        /// </summary>
        void OnToggleRecording()
        {
            if (AudioRecordingService.IsRecording)
                AudioRecordingService.PauseRecording();
            else
                AudioRecordingService.StartRecording(RecordingFullObjectType, RelatedObject);
        }

        /// <summary>
        /// Tells the service to minimize, then closes the dialog without cancelling or saving.
        /// </summary>
        private async void OnMinimized()
        {
            AudioRecordingService.Minimize();
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
        }

        async void OnCancel()
        {
            if (AudioRecordingService.IsRecording)
            {
                // The OK/Cancel dialog reports through callbacks, so a TaskCompletionSource turns
                // them into an answer that can be awaited; TrySetResult ignores a second callback.
                var tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
                // The Continue button gives true and goes on to discard; the Cancel button gives
                // false and leaves the page as it is.
                AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.AudioRecordingPageTitle.ToLocalized(), ResourceName.AudioRecordingPageCancelConfirmation.ToLocalized(), ResourceName.DialogContinue.ToLocalized(), ResourceName.DialogCancel.ToLocalized(), 
                    () => { tcs.TrySetResult(true); }, () => { tcs.TrySetResult(false); });
                var shouldCancel = await tcs.Task;
                if (!shouldCancel)
                    return;
            }

            // Reached without a prompt whenever IsRecording is false.
            AudioRecordingService.CancelRecording();
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
        }

        /// <summary>
        /// Set by the code that opens this page; OnSave navigates with it after the dialog is
        /// dismissed.
        /// </summary>
        public INavigation CallerNavigation { get; set; }
        async void OnSave()
        {
            // Saving returns the options that are later passed to NavigateToEdit.
            var navigateToEditOptions = await AudioRecordingService.SaveAudioNote();

            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

            //Do Navigation after Dismissing the Dialog
            var navigation = CallerNavigation;
            // With no caller navigation the save has already run, but no editor opens.
            if (navigation == null)
                return;
            navigation.NavigateToEdit(navigateToEditOptions);
        }

        protected override void OnAppearing()
        {
			base.OnAppearing();
            // The service becomes the binding source for the duration label, record button and
            // name entry.
            BindingContext = AudioRecordingService;
            AudioRecordingService.Bind();
            // Single levels and batches of levels both go to the amplitude view.
            AudioRecordingService.AmplitudeChanged += AudioRecordingService_AmplitudeChanged;
            AudioRecordingService.AmplitudesChanged += AudioRecordingService_AmplitudesChanged;
        }

        void AudioRecordingService_AmplitudeChanged(int level)
        {
            audioAmplitudeView.AddLevel(level);
        }

        void AudioRecordingService_AmplitudesChanged(IList<int> levels)
        {
            audioAmplitudeView.AddLevel(levels);
        }

        /// <summary>
        /// Assigned through Assign(out ...) in the constructor, before any amplitude event can
        /// arrive.
        /// </summary>
        AudioAmplitudeView audioAmplitudeView;

        /// <summary>
        /// Undoes OnAppearing in reverse order, so a hidden page gets no amplitude events and holds
        /// no binding to the service.
        /// </summary>
        protected override void OnDisappearing()
        {
			base.OnDisappearing();
            AudioRecordingService.AmplitudeChanged -= AudioRecordingService_AmplitudeChanged;
            AudioRecordingService.AmplitudesChanged -= AudioRecordingService_AmplitudesChanged;
            AudioRecordingService.Unbind();
            BindingContext = null;
        }
    }
}
