/*
 * Lays out one calendar entry in a RelativeLayout. Times go in the left quarter and title and
 * description in the rest, with a tinted highlight behind the right three quarters, the owner's
 * name pinned to the bottom-right corner and a separator line along the bottom. Title,
 * description, owner name and highlight come from bindings to CalendarEntryViewModel. The two time
 * labels and the separator's extent are set by hand in OnBindingContextChanged, because they come
 * from a method call and from the entry's position in its group.
 */
using CSharpForMarkup;
using System.Collections.Generic;
using NorvoNo.Presentation;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
	/// <summary>
	/// Calendar entry cell.
	/// This cell does not use XAML to avoid of any misunderstanding
	/// </summary>
	public class CalendarEntityCell : ViewCell
	{
		/// <summary>
		/// Time label whose text is set from GetTimeLabels in OnBindingContextChanged rather than
		/// through a binding; Assign(out) stores it here during construction.
		/// </summary>
		Label line1Label;
		Label line2Label;
		/// <summary>
		/// Kept so its x and width constraints can be replaced for each entry in
		/// OnBindingContextChanged; the constructor starts it at x 0 across the full width.
		/// </summary>
		BoxView separator;

		public CalendarEntityCell()
		{
			// The highlight box starts at a quarter of the width and spans the other three
			// quarters, matching the grid's 1*:3* columns: in a 400-wide row it sits at x 100 with
			// width 300. The owner label measures itself on every layout pass. If it measures 80
			// by 20 in a 400 by 60 row with a right padding of 15, it is placed at x 305, y 40.
			View = new RelativeLayout ()
				.AddChild (
					new BoxView ()
					.Bind<BoxView, PresetColor, Color> (BoxView.ColorProperty, nameof (CalendarEntryViewModel.HighlightColor), convert : ConvertHighlightColor),
					xConstraint : Constraint.RelativeToParent ((p) => p.Width/4),
					yConstraint : null,
					width : Constraint.RelativeToParent ((p) => p.Width/4 *3),
					height : Constraint.RelativeToParent ((p) => p.Height))

				.AddChild (
					new Grid {
						VerticalOptions = LayoutOptions.Center,
						Margin = FormThemes.ListItemPadding,
						RowSpacing = 0,
						ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>{
							{0,new GridLength(1,GridUnitType.Star)},
							{1,new GridLength(3,GridUnitType.Star)}
						}),
						Children = {

							new Label () { 
								FontAttributes = FontAttributes.Bold, 
								TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
								FontSize = FormThemes.ListItemTitleSize,
								LineBreakMode = LineBreakMode.TailTruncation
							}.RowCol (row: 0, column: 0)
							.Assign (out line1Label),
						
							new Label()
							{
								TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
								FontSize = FormThemes.ListItemTitleSize,
								LineBreakMode = LineBreakMode.TailTruncation
							}.RowCol(row : 1, column : 0)
							.Assign(out line2Label),

							new Label () { 
								FontAttributes = FontAttributes.Bold, 
								TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
								FontSize = FormThemes.ListItemTitleSize,
								LineBreakMode = LineBreakMode.TailTruncation
							}.RowCol (row: 0, column: 1)
							.Bind (Label.TextProperty, nameof (CalendarEntryViewModel.Title)), //LABEL

							new Label()
							{
								TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
								FontSize = FormThemes.ListItemTitleSize,
								LineBreakMode = LineBreakMode.TailTruncation
							}.RowCol(row : 1, column : 1)
							.Bind(Label.TextProperty, nameof (CalendarEntryViewModel.Description)) //LABEL2

						}
					},
					xConstraint: null,
					yConstraint: null,
					width: Constraint.RelativeToParent ((parent) => parent.Width),
					height: null)
				
				.AddChild (
					new Label {
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						FontSize = FormThemes.ListItemSubTitleSize
					}
					.Bind(Label.TextProperty, nameof(CalendarEntryViewModel.UserNameToDisplay)) //TERTIARY
					.Assign(out Label owner) //SET OWNER

				, xConstraint: Constraint.RelativeToParent((p) => p.Width - owner.Measure(p.Width, p.Height).Request.Width - FormThemes.ListItemPadding.Right)
				, yConstraint: Constraint.RelativeToParent((p) => p.Height - owner.Measure(p.Width, p.Height).Request.Height)
				, width: null
				, height: null)

				.AddChild (
					new BoxView {
						Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
					}
					.Assign(out separator) //SEPARATOR
					, xConstraint: null
					, yConstraint: Constraint.RelativeToParent((p) => p.Height - FormThemes.SeparatorHeight)
					, width: Constraint.RelativeToParent((p) => p.Width)
					, height: Constraint.Constant(FormThemes.SeparatorHeight));
		}

		/// <summary>
		/// Maps each of the ten highlight presets to its own fixed colour. Any other value falls
		/// through to Color.Default.
		/// </summary>
		Color ConvertHighlightColor (PresetColor presetColor)
		{
			switch (presetColor) 
			{
			case PresetColor.Highlight1:
				return Color.FromHex ("#1AF44336");
			case PresetColor.Highlight2:
				return Color.FromHex ("#1A9C27B0");
			case PresetColor.Highlight3:
				return Color.FromHex ("#1A3F51B5");
			case PresetColor.Highlight4:
				return Color.FromHex ("#1A2196F3");
			case PresetColor.Highlight5:
				return Color.FromHex ("#1A00BCD4");
			case PresetColor.Highlight6:
				return Color.FromHex ("#1A4CAF50");
			case PresetColor.Highlight7:
				return Color.FromHex ("#1ACDDC39");
			case PresetColor.Highlight8:
				return Color.FromHex ("#1AFF9800");
			case PresetColor.Highlight9:
				return Color.FromHex ("#1A607D8B");
			case PresetColor.Highlight10:
				return Color.FromHex ("#1A795548");
			default:
				return Xamarin.Forms.Color.Default;
			}
		}

		/// <summary>
		/// Runs whenever the cell receives a new context. If the context is not a
		/// CalendarEntryViewModel, including null, the time labels and separator keep whatever they
		/// held before.
		/// </summary>
		protected override void OnBindingContextChanged() 
		{
			// Keeps the base behaviour, which passes the new context on to the cell's view so the
			// bound labels and highlight refresh.
			base.OnBindingContextChanged ();

			if (BindingContext is CalendarEntryViewModel entryViewModel) 
			{
				// The mode is fixed to SameDayEntries, so this cell always asks for the labels
				// used for entries within a single day.
				entryViewModel.GetTimeLabels(CalendarEntryDisplayMode.SameDayEntries, out string label1, out string label2);

				line1Label.Text = label1;
				line2Label.Text = label2;

				// HasFlag finds Last even when it is combined with other position flags. The last
				// entry's separator runs the full width, and the others start at a quarter of the
				// width, under the title column. Both branches set both constraints, so nothing
				// from a previous context carries over.
				if (entryViewModel.GroupPosition.HasFlag (CalendarEntryViewModel.Position.Last)) 
				{
					RelativeLayout.SetXConstraint (separator, Constraint.Constant(0));
					RelativeLayout.SetWidthConstraint (separator, Constraint.RelativeToParent ((p) => p.Width));
				}
				else
				{
					RelativeLayout.SetXConstraint (separator, Constraint.RelativeToParent((p) => p.Width/4));
					RelativeLayout.SetWidthConstraint (separator, Constraint.RelativeToParent ((p) => p.Width/4 * 3));
				}
			}
		}
	}
}
