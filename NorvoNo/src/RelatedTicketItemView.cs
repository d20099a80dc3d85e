/*
 * Builds one row of a related-ticket list with a ticket icon pinned left, a more-options control
 * pinned right, and a grid of ticket details filling the space between. The pieces sit in a
 * RelativeLayout whose constraints are worked out from the parent's size at layout time. The
 * construction code stores each label and sub-view in a field, and the public properties read and
 * write those views directly. The separator starts hidden, and TapArea hands out the whole layout
 * so callers can attach gestures to the row.
 */
using System.Collections.Generic;
using System.Windows.Input;
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.ViewModels;
using static NorvoNo.FormThemes;

namespace NorvoNo
{
	public class RelatedTicketItemView : EntityRenderItemView
	{
		Label ticketNumberLabel, subjectLabel, statusLabel, dateCreatedLabel;
		View statusView, tapArea;
		Image image;
		BoxView separator;
		Frame imageResourceFrame;
		MoreOptionsView moreOptionsView;

		public RelatedTicketItemView()
		{
			HeightRequest = FormThemes.TitleCardHeight;

			// The layout itself is stored as tapArea, so the tap target exposed by TapArea covers
			// the full row.
			var layout = new RelativeLayout().Assign(out tapArea).FillExpandV();

			var frame = new Frame
			{
				HasShadow = false,
				IsClippedToBounds = true,
				CornerRadius = 15,
				BackgroundColor = Color.LightGray,
				Content = new Image
				{
					Source = SvgImageSource.FromSvgIcon("ticket-account", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.ContentBackgroundColor),
				}.Center().Assign(out image)
			};

			// The chain runs in order: the first two AddChild calls assign imageResourceFrame and
			// moreOptionsView through Assign before the third call builds RelativeToView on
			// imageResourceFrame. For a parent 80 high, the icon's top is (80 - 46) / 2 = 17. For
			// a parent 360 wide with more-options measuring 24 wide, that control's x is 360 - 24
			// - 10 = 326. The content view takes the parent width minus the icon frame and
			// more-options widths and 20 more.
			Content = layout
				.AddChild(frame.Margin(0).Padding(0).Center().Width(30).Height(30).MarginsForDetailView().Assign(out imageResourceFrame),
					Constraint.Constant(0),
					Constraint.RelativeToParent(p => (p.Height - 46) / 2),
					null,
					null)
				.AddChild(new MoreOptionsView().Assign(out moreOptionsView),
					Constraint.RelativeToParent(p => p.Width - moreOptionsView.Measure(p.Width, p.Height).Request.Width - 10),
					Constraint.RelativeToParent(p => (p.Height - moreOptionsView.Measure(p.Width, p.Height).Request.Height) / 2),
					null,
					null)
				.AddChild(CreateContentView().CenterV(),
					Constraint.RelativeToView(imageResourceFrame, (p, v) => v.X + v.Width + 10),
					null,
					Constraint.RelativeToParent(p => p.Width - imageResourceFrame.Width - moreOptionsView.Width - 20),
					Constraint.RelativeToParent(p => p.Height))
				.AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator);

			// This must follow the Content assignment, because AddSeparator is what fills the
			// separator field that ShowSeparator writes.
			ShowSeparator = false;
		}

		/// <summary>
		/// The columns split the free width 1:4 between ticket number and subject, with an
		/// auto-sized third column. The date is in row 0 and the status badge in row 1 of that
		/// third column. The subject may wrap to two lines before it is truncated.
		/// </summary>
		View CreateContentView()
		{
			return new Grid
			{
				Margin = new Thickness(0, 0, 5, 0),
				RowDefinitions = new Dictionary<int, GridLength>
				{
					[0] = GridLength.Auto,
					[1] = GridLength.Auto
				}.ToRowDefinitions(),
				ColumnDefinitions = new Dictionary<int, GridLength>
				{
					[0] = GridLength.Star,
					[1] = new GridLength(4, GridUnitType.Star),
					[2] = GridLength.Auto,
				}.ToColumnDefinitions(),
				Children =
				{
					new Label
					{
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						VerticalTextAlignment = TextAlignment.Center,
						LineBreakMode = LineBreakMode.TailTruncation,
						FontSize = 14,
					}.RowCol(0, 0, 2)
						.Assign(out ticketNumberLabel),

					new Label
					{
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						VerticalTextAlignment = TextAlignment.Center,
						LineBreakMode = LineBreakMode.TailTruncation,
						FontSize = 14,
						MaxLines = 2,
					}.RowCol(0, 1, 2)
						.Assign(out subjectLabel),

					new Label
					{
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						VerticalTextAlignment = TextAlignment.Center,
						HorizontalTextAlignment = TextAlignment.End,
						LineBreakMode = LineBreakMode.TailTruncation,
						FontSize = 12,
					}.RowCol(0, 2)
						.Assign(out dateCreatedLabel),

					new Frame
					{
						VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End,
						Padding = 2,
						Margin = 0,
						HasShadow = false,
						CornerRadius = 4,
						IsClippedToBounds = true,
						Content = new Label
						{
							FontSize = 10, FontAttributes = FontAttributes.Bold,
							VerticalTextAlignment = TextAlignment.Center,
							HorizontalTextAlignment = TextAlignment.Center,
							VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Start,
							TextColor = Color.White,
						}.Font(14).Assign(out statusLabel)
					}.RowCol(1, 2).Assign(out statusView),
				}
			};
		}

		public bool ShowSeparator
		{
			get { return separator.IsVisible; }
			set { separator.IsVisible = value; }
		}

		public string TicketNumber
		{
			get { return ticketNumberLabel.Text; }
			set { ticketNumberLabel.Text = value; }
		}

		public string Subject
		{
			get { return subjectLabel.Text; }
			set { subjectLabel.Text = value; }
		}

		public string DateCreated
		{
			get { return dateCreatedLabel.Text; }
			set { dateCreatedLabel.Text = value; }
		}

		/// <summary>
		/// Setting a status also recolours the badge: the label's text colour and the surrounding
		/// frame's background both come from the theme helpers, given the same status string.
		/// </summary>
		public string Status
		{
			get { return statusLabel.Text; }
			set
			{
				statusLabel.Text = value;
				statusLabel.TextColor = TicketStatusTextColor(value);
				statusView.BackgroundColor = TicketStatusColor(value);
			}
		}

		public View TapArea => tapArea;

		/// <summary>
		/// These three properties pass straight through to the embedded MoreOptionsView, so
		/// options, command and visibility live on that control, not here.
		/// </summary>
		public List<ActionOption> MoreOptions { get { return moreOptionsView.MoreOptions; } set { moreOptionsView.MoreOptions = value; } }
		public ICommand MoreOptionSelectedCommand { get { return moreOptionsView.MoreOptionSelectedCommand; } set { moreOptionsView.MoreOptionSelectedCommand = value; } }
		public bool MoreIsVisible { get { return moreOptionsView.IsVisible; } set { moreOptionsView.IsVisible = value; } }
	}
}
