/*
 * Provides the email compose attachment list on top of the shared temp-file attachment view. It
 * adds an "add attachment" button, visible only in edit mode, and a hint label, visible only
 * outside edit mode, above the base layout. It creates EmailFileAttachment objects for picked
 * files. It also enforces a combined size limit, which is read from EmailCompose once at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
	public class SendEmailAttachmentView : TempFileAttachmentView<EmailFileAttachment>
	{
		private int fileAttachmentsLimitMb;

		public SendEmailAttachmentView(SendEmailPageViewModelBase viewModel, bool isEditMode)
			 : base(viewModel, isEditMode)
		{
			this.viewModel = viewModel;
			fileAttachmentsLimitMb = viewModel.EmailCompose.COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB;
			// The button and the label are inserted at indexes 0 and 1 so they come before the
			// content the base class has already added. On platforms other than iOS, the text is
			// padded with spaces; on iOS, the accent colour is applied instead.
			contentStackLayout.Children.Insert(0,new Button
			{
				Text = Device.RuntimePlatform == Device.iOS ? ResourceName.AddAttachment.ToLocalized() : $"   {ResourceName.AddAttachment.ToLocalized()}   ",
				Command = new Command(async () => await AsyncAddAttachment()),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				IsVisible = isEditMode,
				TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
			}.Assign(out Button button));

			contentStackLayout.Children.Insert(1,new Label
			{
				Text = ResourceName.YouCanAttachFilesBelow.ToLocalized(),
				TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
				FontSize = PresentationTheme.CustomAppTheme.FontSizeMicro,
				HorizontalOptions = LayoutOptions.Start,
				IsVisible = !isEditMode,
				Padding = new Thickness(0, 0, 0, 5),
			});

			if (Device.RuntimePlatform == Device.iOS)
				button.TextColor = PresentationTheme.CustomAppTheme.AccentColor;
		}
		
		protected override EmailFileAttachment CreateTempFileAttachment(string fileName, string contentType, byte[] fileBytes)
		{
			return new EmailFileAttachment(fileName, contentType, fileBytes);
		}

		protected override bool ExceedsAttachmentTotalSizeLimit(long newFileSize)
		{
			// Whole megabytes are compared using integer division. For example, 9,961,472 existing
			// bytes plus 1,048,576 new bytes gives 11,010,048, which divides to 10. With a limit
			// of 10, the file is accepted.
			return (viewModel.SelectedFileAttachments.Sum(x => x.FileSizeBytes) + newFileSize) / (1024 * 1024) > fileAttachmentsLimitMb;
		}
		
		protected override string ExceedsLimitMessage => string.Format(ResourceName.AttachmentTotalSizeLimitReached.ToLocalized(), fileAttachmentsLimitMb);

		protected override void OnDeleteFileAttachment(EmailFileAttachment remove)
		{
			// The base class handles the deletion first. The attachment is then also dropped from
			// the view model's InitialFileAttachments list.
			base.OnDeleteFileAttachment(remove);

			if (viewModel is SendEmailPageViewModelBase viewModelBase)
				viewModelBase.InitialFileAttachments.Remove(remove);
		}
	}
}
