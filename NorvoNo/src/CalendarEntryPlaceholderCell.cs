/*
 * Draws a placeholder row for a calendar entry with three bars in the tertiary text colour: two
 * stacked in the left column and one in the top row of the right column. The 0.25*:0.75* column
 * split gives the same quarter to three-quarter proportions as the 1*:3* grid in
 * CalendarEntityCell.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
	/// <summary>
	/// Placeholder for calendar entity
	/// See ListView template (CustomCellTemplate/CustomCellRecognizerTemplateSelector)
	/// </summary>
	public class CalendarEntryPlaceholderCell : ViewCell
	{
		public CalendarEntryPlaceholderCell()
		{
			//First create a grid for our cell.
			Grid itemGrid = new Grid()
			{
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					{ 0, new GridLength(0.25, GridUnitType.Star)},
					{ 1, new GridLength(0.75, GridUnitType.Star) }
				}),
				Padding= FormThemes.ListItemPadding,
				Children =
					{
						new BoxView {
							// Each bar is top-aligned, stretches to its column's width and takes
							// its height from the list title font size.
							Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
							VerticalOptions = LayoutOptions.Start,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest= FormThemes.ListItemTitleSize
						}.RowCol(row : 0, column : 0),

						new BoxView {
							Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
							VerticalOptions = LayoutOptions.Start,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest= FormThemes.ListItemTitleSize
						}.RowCol(row : 1, column : 0),

						new BoxView {
							Color = PresentationTheme.CustomAppTheme.TextColorTertiary,
							VerticalOptions = LayoutOptions.Start,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest= FormThemes.ListItemTitleSize
						}.RowCol(row : 0, column : 1)
					}
			};

			//then set the "View" property from the ViewCell.
			View = itemGrid;
		}
	}
}
