/*
 * A detail row that shows a caption above a wrapping row of recipient chips, one chip per email
 * recipient. Assigning EmailRecipients rebuilds the whole chip row from the new list, with each
 * chip showing the address and bound to its recipient object.
 */
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;
using CSharpForMarkup;
namespace NorvoNo
{
	public class TitleTicketCcBccView : EntityRenderItemView
	{
		readonly Label titleLabel;
		/// <summary>
		/// Wraps onto new lines, so a long Cc or Bcc list flows downward instead of being clipped.
		/// </summary>
		readonly FlexLayout valueLayout;
		public TitleTicketCcBccView()
		{
			var stack = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Children = {
					new Label {
						HorizontalOptions = LayoutOptions.Start,
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						AutomationId = AutomationIds.TextElement_Title
					}.Font(size:14).Assign(out titleLabel),
					new FlexLayout
					{
						Direction = FlexDirection.Row,
						FlowDirection = FlowDirection.LeftToRight,
						Wrap = FlexWrap.Wrap,
						AlignContent = FlexAlignContent.Start,
						AlignItems = FlexAlignItems.Center,
						JustifyContent = FlexJustify.Start
					}.Assign(out valueLayout),
				}
			};

			Content = stack.PaddingsForDetailView();
		}

		public string Title
		{
			get => titleLabel.Text;
			set => titleLabel.Text = value;
		}

		List<EmailRecipient> emailRecipients;
		public List<EmailRecipient> EmailRecipients
		{
			get => emailRecipients;
			set
			{
				emailRecipients = value;
				// Clearing first makes each assignment replace the chips rather than append to
				// them; the list must not be null because the loop enumerates it.
				valueLayout.Children.Clear();
				foreach (var item in emailRecipients)
				{
					valueLayout.Children.Add(new EmailRecipientView
					{
						Text = item.EMAIL,
						FontSize = 14,
						BindingContext = item,
						AutomationId = AutomationIds.TextElement_Value
					});
				}
			}
		}
	}
}
