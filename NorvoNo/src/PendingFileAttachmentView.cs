/*
 * Shows one pending file attachment as a 50-unit-high row. A 30x30 slot on the left holds either a
 * running activity indicator or a red "!" retry badge, two stacked labels show the file name and
 * status message, and a close icon sits at the right edge. Tapping the close icon asks the shared
 * attachments registry to cancel the view model's background action and blanks the row; tapping
 * the badge asks it to retry. The view registers itself with that registry on construction and
 * unregisters in Cleanup. Its public properties switch between spinner and badge, hide the close
 * icon and recolour the message for errors.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class PendingFileAttachmentView : ContentView, IPendingFileAttachmentView
    {
        readonly Label titleLabel;
        readonly Label valueLabel;
        readonly ActivityIndicator activityIndicator;
        readonly View cancelTapArea;
        readonly View retryTapArea;

        readonly ContentView retryTapContainer;

        PendingFileAttachmentViewModel viewModel;
        PendingFileAttachmentStatus status;
        bool enableRetry;

        public PendingFileAttachmentView(PendingFileAttachmentViewModel viewModel)
        {
            // The text stack fills the parent's full width and height, with 50 units of right
            // padding so text never runs under the close icon. The icon is placed at x = width -
            // 50 and y = (height - 40) / 2, where 40 is the 20-unit image plus its 10-unit margin
            // on each side; at the fixed height of 50 that gives y = 5, which centres it
            // vertically.
            Content = new RelativeLayout()
             .Height(50)
             .LeftExpand()
             .AddChild(
                new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        new RelativeLayout()
                         .Left()
                         .CenterV()
                         .Paddings(0, 0, 5, 0)
                         .Width(30)
                         .Height(30)
                         .AddChild(new ActivityIndicator
                        {
                            Color = PresentationTheme.CustomAppTheme.AccentColor,
                            IsRunning = true
                        }.Center().MarginsForDetailView().Assign(out activityIndicator)).AddChild(

                            new ContentView
                            {
                                Padding = 0,
                                Margin = 0
                            }.Assign(out retryTapContainer)
                        ),
                        new StackLayout
                        {
                            Spacing = 0,
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new Label
                                {
                                    TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                                    VerticalTextAlignment = TextAlignment.Center
                                }.Font(14).Assign(out titleLabel),
                                new Label().Font(14).Assign(out valueLabel)
                            }
                        }.Left()
                         .CenterV()
                    }
                }.Paddings(0, 0, 50, 0), null, null, Constraint.RelativeToParent(p => p.Width), Constraint.RelativeToParent(p => p.Height)

             ).AddChild(
                new ContentView
                {
                    Content = new Image
                    {
                        Source = SvgImageSource.FromSvgIcon("close", new Size(20, 20), false, null, PresentationTheme.CustomAppTheme.TextColorSecondary)
                    }.Width(20)
                     .Height(20)
                     .Margin(10)
                }
                 .Padding(0)
                 .Tap(new Command(() =>
                 {
                     if (ViewModel != null)
                     {
                         // Cancel is keyed by BackgroundActionId, and clearing Content then
                         // empties the whole row at once. The null check makes taps do nothing
                         // after Cleanup has cleared the view model.
                         AlrivanServices.PendingFileAttachmentsRegistry.Cancel(ViewModel.BackgroundActionId);
                         Content = null;
                     }
                 }))
                 .Assign(out cancelTapArea), 
                  Constraint.RelativeToParent(p => p.Width - 50), 
                  Constraint.RelativeToParent(p => (p.Height - 40) / 2)
             );

            // The ViewModel setter writes into titleLabel and valueLabel, so it can only run after
            // the Assign(out ...) calls above have filled those fields.
            ViewModel = viewModel;
         
            // This runs while retryTapArea is still null. It works only because a false value
            // never reads retryTapArea.Parent.
            EnableRetry = false;
            Status = PendingFileAttachmentStatus.Normal;

            // Registration is undone only by Cleanup, so whoever removes this view should call
            // Cleanup on it.
            AlrivanServices.PendingFileAttachmentsRegistry.Register(this);

            retryTapArea = CreateRetryTapArea();
        }

        /// <summary>
        /// A 20x20 frame with a corner radius of 10 (half its size) clipped to bounds renders as a
        /// red circle. It is built once and then attached to or detached from retryTapContainer as
        /// EnableRetry changes, rather than being rebuilt.
        /// </summary>
        Frame CreateRetryTapArea()
        {
            return new Frame
            {
                HasShadow = false,
                BackgroundColor = Color.Red,
                CornerRadius = 10,
                IsClippedToBounds = true,
                Content = new Label
                {
                    Text = "!",
                    TextColor = Color.White
                }.Center()
            }.Width(20)
                .Height(20)
                .Margin(10)
                .Padding(0)
                .Tap(new Command(() =>
                {
                    if (ViewModel != null)
                    {
                        AlrivanServices.PendingFileAttachmentsRegistry.Retry(ViewModel.BackgroundActionId);
                    }
                }));
        }

        /// <summary>
        /// Clearing the view model also blanks the title and message, because the setter writes
        /// null-propagated values into both labels; after this, both tap handlers skip their
        /// registry calls.
        /// </summary>
        public void Cleanup()
        {
            AlrivanServices.PendingFileAttachmentsRegistry.Unregister(this);
            ViewModel = null;
        }

        public PendingFileAttachmentViewModel ViewModel
        {
            get
            {
                return viewModel;
            }

            set
            {
                viewModel = value;
                // A null view model clears both labels instead of throwing.
                titleLabel.Text = value?.FileName;
                Message = value?.StatusMessage;
            }
        }

        public bool EnableIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Backed directly by the close area's visibility, so it reports whatever state that view
        /// currently has.
        /// </summary>
        public bool EnableCancel
        {
            get
            {
                return cancelTapArea.IsVisible;
            }
            set
            {
                cancelTapArea.IsVisible = value;
            }
        }

        /// <summary>
        /// The badge and the spinner share the left slot and are never shown together. True shows
        /// the badge and hides the indicator; false empties the container and shows the indicator
        /// again.
        /// </summary>
        public bool EnableRetry
        {
            get
            {
                return enableRetry;
            }
            set
            {
                enableRetry = value;

                // When enabled, the badge is attached only if it has no parent yet; when disabled,
                // the container is emptied.
                if (value)
                {
                    if (retryTapArea.Parent == null)
                    {
                        retryTapContainer.Content = retryTapArea;
                    }
                }
                else
                {
                    retryTapContainer.Content = null;
                }

                activityIndicator.IsVisible = !value;
            }
        }

        /// <summary>
        /// Only starts or stops the spinner's animation; whether the spinner is visible is decided
        /// by EnableRetry.
        /// </summary>
        public bool AnimateSpinner
        {
            get
            {
                return activityIndicator.IsRunning;
            }

            set
            {
                activityIndicator.IsRunning = value;
            }
        }

        public string Message
        {
            get
            {
                return valueLabel.Text;
            }

            set
            {
                valueLabel.Text = value;
            }
        }

        /// <summary>
        /// Changes only the message colour, never its text. Error paints it red, and every other
        /// status falls back to the theme's secondary text colour.
        /// </summary>
        public PendingFileAttachmentStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;

                if (value == PendingFileAttachmentStatus.Error)
                {
                    valueLabel.TextColor = Color.Red;
                }
                else
                {
                    valueLabel.TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                }
            }
        }
    }
}
