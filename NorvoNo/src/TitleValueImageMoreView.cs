/*
 * A card row laid out with a RelativeLayout: a round 30x30 image frame on the left, a text column
 * in the middle and a more-options control on the right, with a bottom separator that starts
 * hidden. Title and Value have HTML stripped and are trimmed, and the value line hides itself when
 * the value is null or empty. Subclasses can replace the middle column by overriding
 * CreateContentView, which runs inside this constructor. The remaining properties forward to the
 * image, the separator and the more-options view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using CSharpForMarkup;
using System.Runtime.CompilerServices;
using NorvoNo.ViewModels;

namespace NorvoNo
{
	public class TitleValueImageMoreView : EntityRenderItemView
	{
		protected Label titleLabel;
		protected Label valueLabel;
		Image image;
		Frame imageResourceFrame;
	
		MoreOptionsView moreOptionsView;
		View tapArea;
		BoxView separator;

		public TitleValueImageMoreView()
		{
			HeightRequest = FormThemes.TitleCardHeight;

			var table = new RelativeLayout().FillExpandV()
											.Assign(out tapArea);

			var imageResource = new Frame
			{
				HasShadow = false,
				IsClippedToBounds = true,
				CornerRadius = 15,
				BackgroundColor = Color.LightGray,
				Content = new Image().Center().Assign(out image)
			}.Margin(0).Padding(0).Center().Width(30).Height(30);

			// The image frame sits at x 0 and y (parent height − 46) / 2; for example, a 66-high
			// parent puts it at 10.
			Content = table.AddChild(imageResource.Assign(out imageResourceFrame).MarginsForDetailView(),
				Constraint.Constant(0),
				Constraint.RelativeToParent(p =>
		   	{
			   	return (p.Height - 46) / 2;
			   }),
				null,
				null)
						  .AddChild(new MoreOptionsView().Assign(out moreOptionsView),
						  	Constraint.RelativeToParent(p =>
							{
								// Right-aligns the options control 10 units from the edge by its
								// measured width; for example, 300 wide with a 40-wide request
								// gives x 250.
								return p.Width - moreOptionsView.Measure(p.Width, p.Height).Request.Width - 10;
							}),
						  	Constraint.RelativeToParent(p =>
							{
						  		// Centres the options control vertically by its measured height.
						  		return (p.Height - moreOptionsView.Measure(p.Width, p.Height).Request.Height) / 2;
						  	}),
						 	null,
						  	null)
						  	.AddChild(CreateContentView().CenterV(),
						  	Constraint.RelativeToView(imageResourceFrame, (p, v) => v.X + v.Width + 10),
						  	null,
						  	Constraint.RelativeToParent(p =>
						  	{
						  		// The text column starts 10 past the image frame, and its width
						  		// leaves room for the image, the options and 20 of gaps; for
						  		// example, 300 − 30 − 40 − 20 = 210.
						  		return p.Width - imageResource.Width - moreOptionsView.Width - 20;
						  	}),
						  	Constraint.RelativeToParent(p =>
						  		{
						  		return p.Height;
						  	}
						  ))
						  .AddSeparator(PresentationTheme.CustomAppTheme.SeparatorLineColor, out separator);

			// Must follow AddSeparator, because ShowSeparator dereferences the separator field.
			ShowSeparator = false;

		}

		/// <summary>
		/// Runs during the base constructor, before any subclass constructor body; an override must
		/// still assign titleLabel and valueLabel, because Title and Value use them.
		/// </summary>
		protected virtual View CreateContentView()
		{
			return new FlexLayout
			{
				Direction = FlexDirection.Column,
				FlowDirection = FlowDirection.LeftToRight,
				AlignContent = FlexAlignContent.Center,
				JustifyContent = FlexJustify.Center,
				Children =
				{
					new Label{
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						VerticalTextAlignment = TextAlignment.Center,
						LineBreakMode = LineBreakMode.TailTruncation
					}.FillH().Font(size:14).Assign(out titleLabel),
					new Label{
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						LineBreakMode = LineBreakMode.TailTruncation
					}.FillH().Font(size:14).Assign(out valueLabel),
				}
			};
		}

		public string Title
		{
			get => titleLabel.Text;
			set
			{
				// Line breaks are kept, and only the outer whitespace is trimmed.
				titleLabel.Text = value?.StripHTML(removeLineBreaks: false)?.Trim();
				UpdateValueVisibility();
			}

		}

		public string Value
		{
			get => valueLabel.Text;
			set
			{
				valueLabel.Text = value?.StripHTML(removeLineBreaks: false)?.Trim();
				UpdateValueVisibility();
			}
		}
		/// <summary>
		/// With no value the title stands alone, so the centred column keeps it vertically centred.
		/// </summary>
		void UpdateValueVisibility()
		{
			if (string.IsNullOrEmpty(this.Value))
				this.valueLabel.IsVisible = false;
			else
				this.valueLabel.IsVisible = true;
		}

		public ImageSource ImageSource
		{
			get => image.Source;
			set => image.Source = value;
		}

		public bool ShowSeparator
		{
			get => separator.IsVisible;
			set => separator.IsVisible = value;
		}

		/// <summary>
		/// Exposes the whole layout so callers can attach a tap gesture to the card.
		/// </summary>
		public View TapArea => tapArea;

		public List<ActionOption> MoreOptions
		{
			get => moreOptionsView.MoreOptions;
			set => moreOptionsView.MoreOptions = value;
		}

		public ICommand MoreOptionSelectedCommand
		{
			get => moreOptionsView.MoreOptionSelectedCommand;
			set => moreOptionsView.MoreOptionSelectedCommand = value;
		}

		public bool MoreIsVisible
		{
			get => this.moreOptionsView.IsVisible;
			set => this.moreOptionsView.IsVisible = value;
		}
	}
}
