/*
 * Lays out one activity row: a left-to-right flex row holding a title label, a value label, and a
 * two-column grid with an assignee label and a date label. CreateContentView builds every label
 * and keeps a reference to each through Assign(out ...). AssignedTo and ActivityDate then read and
 * write the text of those stored labels.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
	public class ActivityItemView : TitleValueImageMoreView
	{
		/// <summary>
		/// These stay null until CreateContentView has run and assigned them.
		/// </summary>
		Label assignedToLabel, activityDateLabel;

		public ActivityItemView()
		{
		}

		protected override View CreateContentView()
		{
			return new FlexLayout
			{
				FlowDirection = FlowDirection.LeftToRight,
				AlignContent = FlexAlignContent.Center,
				JustifyContent = FlexJustify.Center,
				Direction = FlexDirection.Row,
				Children =
				{
					new Label
					{
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						VerticalTextAlignment = TextAlignment.Center,
						LineBreakMode = LineBreakMode.TailTruncation
					}.FillH().Font(size: 14).Assign(out titleLabel),
					new Label
					{
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						LineBreakMode = LineBreakMode.TailTruncation
					}.FillH().Font(size: 14).Assign(out valueLabel),
					new Grid
					{
						Padding = new Thickness(0, 0, 10, 0),
						ColumnDefinitions = new Dictionary<int, GridLength>
						{
							{ 0, GridLength.Star },
							{ 1, GridLength.Auto }
						}.ToColumnDefinitions(),
						RowDefinitions = new Dictionary<int, GridLength>
						{
							{ 0, GridLength.Star }
						}.ToRowDefinitions(),
						Children =
						{
							new Label
							{
								TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
								LineBreakMode = LineBreakMode.TailTruncation,
								VerticalTextAlignment = TextAlignment.Start
							}.Font(size: 14).Assign(out assignedToLabel).Col(0,1),
							new Label
							{
								TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
								LineBreakMode = LineBreakMode.TailTruncation,
								VerticalTextAlignment = TextAlignment.End
							}.Font(size: 14).Assign(out activityDateLabel).Col(1,1)
						}
					}.FillH()
				}
			};
		}

		public string AssignedTo
		{
			// Returns null if the label has not been built yet.
			get
			{
				return assignedToLabel?.Text;
			}
			// A value set before the label exists is dropped, not stored for later.
			set
			{
				if (assignedToLabel != null)
				{
					assignedToLabel.Text = value;
				}
			}
		}

		public string ActivityDate
		{
			get
			{
				return activityDateLabel?.Text;
			}
			set
			{
				if (activityDateLabel != null)
				{
					activityDateLabel.Text = value;
				}
			}
		}
	}
}
