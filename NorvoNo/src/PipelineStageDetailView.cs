/*
 * Builds a stage header whose name label and count badge get their values only through bindings to
 * PipelineStageDetailViewModel property names, so nothing shows until a BindingContext with those
 * properties is set. The view keeps no state of its own.
 */
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using Color = Xamarin.Forms.Color;

namespace NorvoNo
{
	public class PipelineStageDetailView : StackLayout
	{
		/// <summary>
		/// Horizontal header showing the stage name and, next to it, a count badge.
		/// </summary>
		public PipelineStageDetailView()
		{
			// Zero spacing and padding leave the badge's 5-unit horizontal margin as the only gap
			// between name and badge.
			Orientation = StackOrientation.Horizontal;
			Spacing = 0;
			Padding = 0;
			Margin = 0;
			this.Children.Add(new Label
			{
				TextColor = Color.White,
				FontSize = 14,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
			}.Bind(Label.TextProperty, nameof(PipelineStageDetailViewModel.StageLabel)));

			// ActivitiesCount is bound twice: as the badge text and as the frame's visibility. A
			// count of 3 shows "3", while 0 or less hides the whole badge.
			this.Children.Add(
				new Frame
				{
					Padding = 0,
					Margin = new Thickness(5, 0),
					HasShadow = false,
					CornerRadius = 3,
					IsClippedToBounds = true,
					BackgroundColor = FormThemes.WithTransparency(Color.Gray, 128),
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Content = new Label
						{
							Padding = 0,
							Margin = 0,
							TextColor = Color.White,
							FontSize = 14,
							HorizontalTextAlignment = TextAlignment.Center,
							VerticalTextAlignment = TextAlignment.Center,
						}
						.Bind(Label.TextProperty, nameof(PipelineStageDetailViewModel.ActivitiesCount), BindingMode.Default, (int x) => x.ToString()),
				}
				.Bind(Frame.IsVisibleProperty, nameof(PipelineStageDetailViewModel.ActivitiesCount), BindingMode.Default, (int x) => x > 0));
		}
	}
}
