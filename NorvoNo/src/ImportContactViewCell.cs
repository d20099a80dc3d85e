/*
 * Builds one list row for a contact that can be imported, with an avatar slot on the left and the
 * name above an optional organisation on the right. The avatar slot's content is bound to the
 * whole row item and built by OnConvertAvatar, which gives an image when raw avatar bytes exist
 * and a coloured initial-letter badge otherwise. The row background is gray while the item's
 * Selected is true and default otherwise.
 */
using System;
using System.IO;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.BL;

namespace NorvoNo {
    public class ImportContactViewCell : ViewCell {
        public ImportContactViewCell ()
        {
            this.FixIosListViewCellTapHighlight ();

            View = new StackLayout {
                Padding = 10,
                Orientation = StackOrientation.Horizontal,
                Children = {
                    new ContentView {
                        Padding = 0,
                        Margin = 0,
                        WidthRequest = FormThemes.AvatarSize,
                        HeightRequest = FormThemes.AvatarSize
                    }.Assign (out var content)
                    .Bind<ContentView, ImportContactItemViewModel, View> (ContentView.ContentProperty, ".", BindingMode.OneWay, OnConvertAvatar),
                        
                    new StackLayout {
                        Margin = 0,
                        Padding = 0,
                        Orientation = StackOrientation.Vertical,
                        VerticalOptions = LayoutOptions.Center,
                        Children = {
                            new Label {
                                VerticalOptions = LayoutOptions.Center,
                            }.Bind (Label.TextProperty, nameof (ImportContactItemViewModel.Name)),
                            new Label {
                                VerticalOptions = LayoutOptions.Center
                            }.Bind (Label.TextProperty, nameof (ImportContactItemViewModel.Organisation))
                            .Bind (VisualElement.IsVisibleProperty, nameof (ImportContactItemViewModel.Organisation), BindingMode.Default, (string x) => !String.IsNullOrEmpty (x))
                        }
                    }
                }
            }
            .Bind (VisualElement.BackgroundColorProperty, nameof(ImportContactItemViewModel.Selected), BindingMode.Default, (bool x) => x ? Color.Gray : Color.Default);
        }

        View OnConvertAvatar (ImportContactItemViewModel viewModel)
        {
            // The null-conditional also covers a null view model, which falls through to the
            // letter badge.
            if (viewModel?.RawAvatarBytes != null) {
                return new Image {
                    BackgroundColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = FormThemes.AvatarSize,
                    HeightRequest = FormThemes.AvatarSize,
                    Clip = FormThemes.ClipAvatar,
                    Source = ImageSource.FromStream (() => new MemoryStream (viewModel.RawAvatarBytes))
                }.Bind (Image.SourceProperty, nameof (ImportContactItemViewModel.RawAvatarBytes), BindingMode.OneWay, (byte[] x) => {
                    try {
                        return ImageSource.FromStream (() => new MemoryStream (x));
                    } catch (Exception) {
                        // If building the source throws, the image gets no source and shows only
                        // its background colour.
                        return null;
                    }
                });
            }
            // Fallback badge: for Name "Anna" the text is "A" and the background is
            // FormThemes.LetterColor('A'). A null Name passes null to both converters.
            return new Label {
                WidthRequest = FormThemes.AvatarSize,
                HeightRequest = FormThemes.AvatarSize,
                Clip = FormThemes.ClipAvatar,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
            }
            .Bind (Label.TextProperty, nameof (ImportContactItemViewModel.Name), BindingMode.Default, (string x) => x?.FirstOrDefault())
            .Bind (VisualElement.BackgroundColorProperty, nameof (ImportContactItemViewModel.Name), BindingMode.Default, (string x) => FormThemes.LetterColor (x?.FirstOrDefault()));
        }
    }
}
