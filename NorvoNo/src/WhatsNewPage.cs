/*
 * Modal carousel that walks through what's-new summaries, one item per summary, with a row of page
 * dots beneath. Arrow buttons move the carousel position. Every position change recolours the dots
 * and decides which of the left arrow, right arrow and OK button are shown. Pressing OK records
 * the shown version, may post a notification-decline analytics action and pops the modal page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class WhatsNewPage : ContentPage, ICleanable
    {
        CarouselView carouselView;
        WhatsNewDataTemplateSelector whatsNewDataTemplateSelector;
		View leftIndicator;
		/// <summary>
		/// Holds one dot per summary, in order, and its count also bounds page navigation.
		/// </summary>
		List<Ellipse> dots;
		View rightIndicator;
        View okButton;
        /// <summary>
        /// Together with didEnableNotifications, decides whether dismissing posts the decline
        /// action.
        /// </summary>
        bool didRequestEnableNotifications;
        bool didEnableNotifications;

        public WhatsNewPage(IEnumerable<WhatsNewSummary> whatsNewSummaries)
        {
            this.SetSafeAreas();

            BackgroundColor = Color.White;
            dots = new List<Ellipse>();

            whatsNewDataTemplateSelector = new WhatsNewDataTemplateSelector();

            Content = new StackLayout
            {
                Padding = 0,
                Margin = 0,
                Orientation = StackOrientation.Vertical,
                Children = {
                    new Label { HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center, Text = "label_heading_whats_new_alrivan".ToLocalized(), FontSize = 18, FontAttributes = FontAttributes.Bold, Padding = FormThemes.DetailViewThickness, TextColor = Color.Black },
                    (carouselView = new CarouselView {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        PeekAreaInsets = 0,
                        Loop = false,
                        ItemTemplate = whatsNewDataTemplateSelector,
                        ItemsSource = whatsNewSummaries,
                    }),
                    CreatePageIndicatorView(whatsNewSummaries.Count()),
                }
            };

            // Called before the handler is attached, so the dots and buttons match the starting
            // position.
            UpdateIndicators();
            carouselView.PositionChanged += CarouselView_PositionChanged;
        }

        /// <summary>
        /// Every control shares cell (0,0). The dot row is centered and the left arrow sits at the
        /// start. The right arrow and OK button overlap at the end, and UpdateIndicators shows at
        /// most one of them.
        /// </summary>
        Grid CreatePageIndicatorView(int count)
        {
			var grid = new Grid
			{
				Children = {
                    (new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Orientation = StackOrientation.Horizontal,
                    }).RowCol(0, 0),
					(leftIndicator = new Button { Margin = new Thickness(10, 0), Text = "\uf104", FontFamily = Device.RuntimePlatform == "Android" ? System.IO.Path.Combine("fonts", "alrivan.ttf#alrivan") : "alrivan", HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, TextColor = PresentationTheme.CustomAppTheme.AccentColor, Command = new Command(DecrementPage) }).RowCol(0, 0),
					(rightIndicator = new Button { Margin = new Thickness(10, 0), Text = "\uf105", FontFamily = Device.RuntimePlatform == "Android" ? System.IO.Path.Combine("fonts", "alrivan.ttf#alrivan") : "alrivan", HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, TextColor = PresentationTheme.CustomAppTheme.AccentColor, Command = new Command(IncrementPage) }).RowCol(0, 0),
					(okButton = new Button { Margin = new Thickness(10, 0), Text = "button_ok".ToLocalized(), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = PresentationTheme.CustomAppTheme.AccentColor, Command = new Command(OnDismiss) }).RowCol(0,0),
				}
			};

			// count must equal the number of carousel items, since dot index i is treated as
			// carousel position i.
			for (int i = 0; i < count; i++)
			{
                var dot = new Ellipse
				{
					WidthRequest = 10,
					HeightRequest = 10,
					StrokeThickness = 0,
					Fill = new SolidColorBrush(NotSelectedDotColor),
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(2, 10)
				};

				((StackLayout)grid.Children[0]).Children.Add(dot);
				dots.Add(dot);
			}

            return grid;
        }

		void OnDismiss()
		{
            WhatsNewManager.UpdateLastShownVersion();
            // A decline is posted only when enabling notifications was requested and did not
            // succeed.
            if (didRequestEnableNotifications && !didEnableNotifications) AlrivanServices.UserAnalytics.PostAction(UserAction.EnableNotifications_OsPromptDecline);
            Navigation.PopModalAsync();
		}

		/// <summary>
		/// Keeps the position within 0 to dots.Count − 1. Setting Selected moves the carousel,
		/// whose PositionChanged event then updates the indicators.
		/// </summary>
		void DecrementPage(object obj)
		{
			if (Selected > 0)
			{
				Selected--;
			}
		}

		void IncrementPage(object obj)
		{
			if (Selected < dots.Count - 1)
			{
				Selected++;
			}
		}
        /// <summary>
        /// Detaches the position handler and cleans up the template selector once the page is
        /// discarded.
        /// </summary>
        public void Cleanup()
        {
            carouselView.PositionChanged -= CarouselView_PositionChanged;
            whatsNewDataTemplateSelector.Cleanup();
        }

        Color NotSelectedDotColor
        {
            get
            {
				return FormThemes.GrayLight;
			}
        }

        Color SelectedDotColor
        {
            get
            {
                return FormThemes.GrayDark;
            }
        }

		void CarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
		{
			UpdateIndicators();
		}

        /// <summary>
        /// Reads and writes the carousel position directly, so the value is a zero-based summary
        /// index.
        /// </summary>
        public int Selected
        {
            get
            {
                return carouselView.Position;
            }

            set
            {
                carouselView.Position = value;
            }
        }

		void UpdateIndicators()
		{
			int index = carouselView.Position;

			for (int dotIndex = 0; dotIndex < dots.Count; dotIndex++)
			{
				var isSelected = index == dotIndex;
				dots[dotIndex].Fill = new SolidColorBrush(isSelected ? SelectedDotColor : NotSelectedDotColor);
			}

			// Example with three summaries: at position 0 the left arrow is hidden, the right
			// arrow is shown and OK is hidden. At position 2 the left arrow shows, the right arrow
			// hides and OK appears.
			leftIndicator.IsVisible = index != 0;
            var showButtons = dots.Count > 1;
            var hideRightIndicator = index == dots.Count - 1;
            rightIndicator.IsVisible = showButtons && !hideRightIndicator;
            okButton.IsVisible = showButtons && hideRightIndicator;

            // With a single summary, showButtons is false, so the dots, the right arrow and the OK
            // button are hidden, and position 0 hides the left arrow too.
            dots.ForEach(x => x.IsVisible = showButtons);
		}
    }

}
