/*
 * Builds a collapsible section: a themed header bar holding a label and an arrow sits in one grid
 * row, and a content host sits in the row below. Tapping the header flips the state through
 * SetToggleState, which slides the content and rotates the arrow together. The content is slid up
 * by its own height to collapse, and hidden once that finishes; the header, added after the
 * content, draws over it while it moves.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
	public class ToggleStateView : ContentView
	{
		enum Row
		{
			Header,
			Content
		}

		private FlexLayout headerContainer;
		private Label headerLabel;
		private Image toggleArrowImage;
		private ContentView contentView;

		/// <summary>
		/// Stored before any animation runs, so callbacks and later taps always see the most
		/// recently requested state.
		/// </summary>
		private ToggleState toggleState;

		public ToggleStateView ()
		{
			base.Content = new Grid{
				RowDefinitions = DictRowHelpers.ToRowDefinitions<Row>(new Dictionary<Row, GridLength>{
					{Row.Header, GridLength.Star },
					{Row.Content, GridLength.Auto }
				}),
				RowSpacing = 0,
				IsClippedToBounds = true,
				Children = {
					new ContentView().Row(Row.Content).Assign(out contentView),
					new FlexLayout{
						BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Start,
						FlowDirection = FlowDirection.LeftToRight,
						Direction = FlexDirection.Row,
						Margin = 0,
						Padding = 5,
						AlignItems = FlexAlignItems.Center,
						JustifyContent = FlexJustify.Start,
						AlignContent = FlexAlignContent.Start,
						Children = {
							new Label{ TextColor = PresentationTheme.CustomAppTheme.SectionHeaderTextColor}.Left().CenterV()
								.Font(size: 14).Assign(out headerLabel),
							new Image{ Source = TintedImageSource.FromFile("ic_expand_collapse_arrow.png", PresentationTheme.CustomAppTheme.SectionHeaderTextColor) }
								.Left().CenterV().Width(15).Height(15).Assign(out toggleArrowImage)
						}
					}.Row(Row.Header).Assign(out headerContainer)
				}
			};

			// Gives the arrow a fixed flex basis of 30 next to the label.
			FlexLayout.SetBasis(toggleArrowImage, new FlexBasis(30f));

			headerContainer.Tap(new Command(OnHeaderTapped));
		}

		private void OnHeaderTapped()
		{
			// Any state other than Collapsed counts as open, so a tap collapses it.
			if (this.ToggleState == ToggleState.Collapsed)
				SetToggleState(ToggleState.Expanded, true);
			else
				SetToggleState(ToggleState.Collapsed, true);
		}

		public String Header
		{
			get { return headerLabel.Text; }
			set { headerLabel.Text = value; }
		}

		public View HeaderView
		{
			get { return headerContainer; }
		}

		public View Content
		{
			get { return contentView.Content; }
			set { contentView.Content = value; }
		}
		
		public ToggleState ToggleState {
			get{ 
				return toggleState;
			}
			set{
				// Assigning through the property changes state instantly: SetToggleState runs with
				// a duration of 0.
				SetToggleState(value,false);
			}
		}
		
		public void SetToggleState(ToggleState value,bool animate)
		{
			toggleState = value;
			
			if (toggleState == ToggleState.Expanded)
			{
				contentView.IsVisible = true;

				// Translation Animations
				var oldTranslation = contentView.TranslationY;
				var animation = new Animation();
				animation.Add(0, 1, new Animation(i => contentView.TranslationY = i, oldTranslation, 0));
				animation.Add(0, 1, new Animation(i => toggleArrowImage.Rotation = i, 180, 0));
				// Reusing the handle "ToggleState" on contentView replaces any running toggle
				// animation instead of stacking a second one.
				animation.Commit(contentView, "ToggleState", 16, (uint)(animate ? 250 : 0), null, null, null);
			}
			else
			{
				var animation = new Animation();
				// Moves the content up by its own height, e.g. 120 to -120, where it sits behind
				// the header row.
				animation.Add (0, 1, new Animation(i => contentView.TranslationY = i, 0,-contentView.Height));
				animation.Add(0, 1, new Animation(i => toggleArrowImage.Rotation = i, 0, 180));
				// Hides the content only if it is still collapsed, so an expand started during the
				// slide is not undone.
				animation.Commit(contentView, "ToggleState", 16, (uint)(animate ? 250 : 0), null, (i,fin) => { if (toggleState == ToggleState.Collapsed) contentView.IsVisible = false; }, null);
			}
		}
	}
}
