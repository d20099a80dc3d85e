/*
 * Draws a placeholder row in the tertiary text colour: a circle for an avatar, with two bars
 * beside it that stand in for lines of text.
 */
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
	/// <summary>
	/// Placeholder for entity having avatar in it's appearence.
	/// See ListView template (CustomCellTemplate/CustomCellRecognizerTemplateSelector)
	/// </summary>
	public class AvatarEntityPlaceholderCell : ViewCell
	{
		/// <summary>
		/// The first column sizes itself to the circle and the second takes the rest. The circle
		/// spans both rows. The first bar is bottom-aligned in row 0 at a fixed width of 150, and
		/// the second is top-aligned in row 1 and stretches, so the two bars meet at the row
		/// boundary.
		/// </summary>
		public AvatarEntityPlaceholderCell()
		{
			//First create a grid for our cell.
			Grid itemGrid = new Grid()
			{
				Padding = FormThemes.ListItemPadding,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 0,
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					{ 0, GridLength.Auto },
					{ 1, GridLength.Star }
				}),
				Children =
					{
						new Xamarin.Forms.Shapes.Ellipse {
							// The width and height requests are equal and Aspect is Uniform, so
							// the ellipse stays circular; a zero stroke leaves only the fill.
							StrokeThickness =0,
							Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.TextColorTertiary),
							WidthRequest = FormThemes.AvatarSize,
							HeightRequest = FormThemes.AvatarSize,
							Aspect = Stretch.Uniform,
							Margin = new Thickness(5,0,15,0)
						}.RowCol(row : 0, column : 0, rowSpan : 2),

						new BoxView {
							Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
							VerticalOptions = LayoutOptions.End,
							HorizontalOptions = LayoutOptions.Start,
							WidthRequest = 150,
							HeightRequest= FormThemes.ListItemTitleSize
						}.RowCol(row : 0, column : 1),

						new BoxView {
							Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
							VerticalOptions = LayoutOptions.Start,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest= FormThemes.ListItemTitleSize

						}.RowCol(row : 1, column : 1)
					}
			};

			//then set the "View" property from the ViewCell.
			View = itemGrid;
		}
	}
}
