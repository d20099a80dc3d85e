/*
 * Lets the user review a captured business card photo before submitting it. The image lives as a
 * byte array that the rotate action replaces and that the review image re-reads through a stream
 * factory. Done writes the current bytes to the file cache and hands the cached path to
 * SubmitBusinessCardsPage, taking this page off the stack. Delete discards the bytes and goes back
 * to the camera through the caller's navigation. A rotating flag and the disabled Done button keep
 * the image from being submitted or rotated again while a rotation runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.Backgrounding;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BusinessCardScannerPhotoReviewPage : CancelableContentPage
    {
        byte[] imageBytes;
        double buttonImageSize;
        double buttonImagePadding;
        Image reviewImage;
        FullObjectType fullObjectType;
        /// <summary>
        /// Navigation of the page that opened the scanner, passed on to the submit page and used by
        /// Delete to reopen the camera after this page is dismissed.
        /// </summary>
        INavigation callerNavigation;
        ImageButton rotateButton;
        ActivityIndicator rotationBusyIndicator;
        ToolbarItem doneButton;
        bool rotating;

        public BusinessCardScannerPhotoReviewPage(byte[] imageBytes, FullObjectType fullObjectType, INavigation callerNavigation)
        {
            buttonImageSize = 40;
            buttonImagePadding = 10;

            this.imageBytes = imageBytes;
            this.fullObjectType = fullObjectType;
            this.callerNavigation = callerNavigation;

            NavigationPage.SetHasNavigationBar(this, true);
            Title = "DIALOG_BUSINESS_CARD_SCAN".ToLocalized();
            ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDone), false).Assign(out doneButton));
            this.SetSafeAreas();

            // Three rows (auto message, star image, auto buttons) over three equal columns; delete
            // and rotate sit in the outer columns of the last row, and the busy indicator shares
            // the rotate button's cell so the two swap visibility.
            Content = new Grid
            {
                RowDefinitions = new Dictionary<int, GridLength>()
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Star },
                    { 2, GridLength.Auto },
                }.ToRowDefinitions(),
                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    { 0, GridLength.Star },
                    { 1, GridLength.Star },
                    { 2, GridLength.Star },
                }.ToColumnDefinitions(),
                Padding = 0,
                Margin = 0,
                Children =
                {
                    new Label
                    {
                        Padding = 10,
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Text = "DIALOG_BUSINESS_CARD_MOVEISSUE_2".ToLocalized(),
                        HorizontalOptions = LayoutOptions.Center,
                        HorizontalTextAlignment = TextAlignment.Center,
                        LineBreakMode = LineBreakMode.WordWrap,
                        FontAttributes = FontAttributes.Bold,
                    }.RowCol(0, 0, 1, 3),

                    new ContentView {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = 50,
                        Content = new Image {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Source = ImageSource.FromStream(() => new MemoryStream(this.imageBytes))
                        }.Assign(out reviewImage)
                    }.RowCol(1, 0, 1, 3),

                    new ImageButton {
                        Source = SvgImageSource.FromSvgIcon("delete", new Size(buttonImageSize, buttonImageSize)),
                        Padding = buttonImagePadding,
                        Command = new Command(OnDelete),
                    }.RowCol(2, 0, 1, 1),

                    new ImageButton {
                        Source = SvgImageSource.FromSvgIcon("crop-rotate", new Size(buttonImageSize, buttonImageSize)),
                        Padding = buttonImagePadding,
                        Command = new Command(OnRotateImage),
                    }.Assign(out rotateButton).RowCol(2, 2, 1, 1),

                    new ActivityIndicator
                    {
                        Color = PresentationTheme.CustomAppTheme.AccentColor,
                        IsVisible = false,
                        IsRunning = true,
                        Scale = Device.RuntimePlatform == Device.Android ? 0.5 : 0.9,
                    }.Assign(out rotationBusyIndicator).RowCol(2, 2, 1, 1),
                }
            };
        }

        void OnDone()
        {
           // The formatted date plus the current tick count keeps file names distinct for saves
           // made within the same formatted date value.
           var fileStorageFilename=string.Format("Temp_BCS_{0}_{1}.jpeg", DateTime.Now.ToString(Constants.FilenameFriendlyDateFormat), DateTime.Now.Ticks);
           var cachedImage = AlrivanServices.FileCache.Cache(this.imageBytes, fileStorageFilename);
            Navigation.PushAsync(new SubmitBusinessCardsPage(new ViewModels.BizCardViewModel() {
                                     ObjectType= fullObjectType.ObjectType,
                                        Files = new List<string>() { cachedImage }
                                    })
            { CallerNavigation = callerNavigation});
            // Removing this page after the push leaves the submit page directly above the previous
            // page, so going back skips the review.
            Navigation.RemovePage(this);
        }

        async void OnRotateImage()
        {
            if (rotating)
                return;
            
            rotating = true;
            // Done stays disabled until the rotated bytes and new source are in place, so the
            // image cannot be cached before the rotation finishes.
            doneButton.IsEnabled = false;
            rotateButton.IsVisible = false;
            rotationBusyIndicator.IsVisible = true;
            ImageSource source = null;
            // Rotation runs on a worker thread; the new source is assigned to the image only after
            // the await returns on the caller's context.
            await Task.Run(() => {
                 this.imageBytes = AlrivanServices.ImageManipulator.Rotate(imageBytes);
                 source = ImageSource.FromStream(() => new MemoryStream(imageBytes));
            });
            reviewImage.Source = source ;
            rotationBusyIndicator.IsVisible = false;
            rotateButton.IsVisible = true;
            rotating = false;
            doneButton.IsEnabled = true;
        }

        async void OnDelete()
        {
            // The camera is opened through callerNavigation because this page's own navigation is
            // being dismissed first.
            imageBytes = null;
            reviewImage.Source = null;

            await Navigation.DismissEditorPage();          
            await callerNavigation.NavigateToBusinessCardCamera(fullObjectType);
        }

        Stream CreateImageStream()
        {
            // Wraps the current array without copying it, so the stream reflects the latest
            // rotation.
            return new MemoryStream(imageBytes);
        }

    }
}
