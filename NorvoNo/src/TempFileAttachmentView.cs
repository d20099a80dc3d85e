/*
 * Shows a list of temporary file attachments held by a view model, one row per file with a label
 * and a delete button, and adds files that the user picks or that the caller supplies. Derived
 * classes decide how a file becomes an attachment object, where the size limit lies and what
 * message appears when it is passed. Every change goes to the view model's SelectedFileAttachments
 * list first. Reload then rebuilds all rows from that list, and FileAttachmentsChanged reports the
 * whole list to subscribers. Cleanup releases the picking helper and drops all subscribers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace NorvoNo
{
    public abstract class TempFileAttachmentView<TTempFileAttachment> : ContentView, ICleanable
        where TTempFileAttachment : TempFileAttachment
    {
        /// <summary>
        /// Raised with the full current list, not just the item that was added or removed.
        /// </summary>
        public event Action<IEnumerable<TTempFileAttachment>> FileAttachmentsChanged;
        protected StackLayout attachmentContainer;
        protected ISelectedFileAttachmentsViewModel<TTempFileAttachment> viewModel;
        /// <summary>
        /// Controls only whether each row's delete button is visible.
        /// </summary>
        private readonly bool isEditMode;
        /// <summary>
        /// Owned by this view; Cleanup releases it.
        /// </summary>
        private readonly FileAttachmentHelper fileAttachmentHelper;

        protected StackLayout contentStackLayout;
        protected abstract string ExceedsLimitMessage { get; }
        /// <summary>
        /// Called for both picked and caller-supplied files; AddFileAttachment treats a null return
        /// as nothing to add.
        /// </summary>
        protected abstract TTempFileAttachment CreateTempFileAttachment(string fileName, string contentType, byte[] fileBytes);
        /// <summary>
        /// Receives only the new file's size; the derived class decides how that size combines with
        /// files already selected.
        /// </summary>
        protected abstract bool ExceedsAttachmentTotalSizeLimit(long newFileSize);

        public TempFileAttachmentView(ISelectedFileAttachmentsViewModel<TTempFileAttachment> viewModel, bool isEditMode)
        {
            this.viewModel = viewModel;
            this.isEditMode = isEditMode;
            this.fileAttachmentHelper = new FileAttachmentHelper();
            
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = FormThemes.EditItemViewThickness,
                Children = {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    }.Assign(out attachmentContainer)
                }
                
            }.Assign(out contentStackLayout);

            // Builds rows for any attachments already in the view model when the view is
            // constructed.
            this.Reload();
        }

        public void Reload()
        {
            // Clearing first makes every call rebuild all rows, so after any add or removal each
            // delete button's stored index matches the list order again.
            attachmentContainer.Children.Clear();
            foreach (var attachment in viewModel.SelectedFileAttachments)
            {
                AddFileAttachmentView(attachment);
            }
        }

        public async Task<TTempFileAttachment> AsyncAddAttachment()
        {
            // Null here covers a cancelled pick, missing data and any exception swallowed by
            // PickAttachment.
            var attachment = await PickAttachment();
            if (attachment == null)
                return null;

            // The size check runs before the extension check, so an oversized file with a blocked
            // extension shows only the size message.
            if (ExceedsAttachmentTotalSizeLimit(attachment.FileSizeBytes))
            {
                AlrivanServices.DialogPresenter.Show(null, ExceedsLimitMessage);
                return null;
            }

            if (FileAttachmentHelper.IsFileExtensionBlocked(attachment.FileName))
            {
                // Only this dialog is marshalled to the main thread; the size dialog above is
                // shown directly.
                Device.BeginInvokeOnMainThread(() => {
                    AlrivanServices.DialogPresenter.Show(null, ResourceName.AppErrMsg_cant_upload_file_without_extension.ToLocalized());
                });
                return null;
            }
            viewModel.SelectedFileAttachments.Add(attachment);
            Reload();
            FileAttachmentsChanged?.Invoke(viewModel.SelectedFileAttachments);
            return attachment;
        }

        private async Task<TTempFileAttachment> PickAttachment()
        {
            try
            {
                // The helper returns the chosen file and its bytes; both must be non-null for an
                // attachment to be created.
                var (fileResult, data) = await fileAttachmentHelper.GetFileAttachment();
                if (fileResult != null && data != null)
                {
                   return CreateTempFileAttachment(fileResult.FileName, fileResult.ContentType, data);
                }
            }
            catch (Exception)
            {
            }
            // Any exception during picking or creation ends here as null, so callers see failure
            // the same way as cancellation.
            return null;
        }

        /// <summary>
        /// Adds a file the caller already holds. Passing false as the last argument lets a caller
        /// add several files and then raise the change event once through
        /// InvokeFileAttachmentsChanged. Only the size limit is checked here, not the file
        /// extension.
        /// </summary>
        public TTempFileAttachment AddFileAttachment(FileResult fileResult, byte[] data, bool shouldNotifyFileAttachmentsChanged = true)
        {
            var attachment = CreateTempFileAttachment(fileResult.FileName, fileResult.ContentType, data);
            if (attachment == null)
            {
                return null;
            }

            if (ExceedsAttachmentTotalSizeLimit(attachment.FileSizeBytes))
            {
                AlrivanServices.DialogPresenter.Show(null, ExceedsLimitMessage);
                return null;
            }
            viewModel.SelectedFileAttachments.Add(attachment);
            Reload();
            if (shouldNotifyFileAttachmentsChanged == true)
            {
               this.InvokeFileAttachmentsChanged();
            }
            return attachment;
        }

        public void InvokeFileAttachmentsChanged()
        {
            FileAttachmentsChanged?.Invoke(viewModel.SelectedFileAttachments);
        }

        private void AddFileAttachmentView(TTempFileAttachment emailFileAttachment)
        {
            // The index is captured when the row is built and used later by the delete command. It
            // matches the list because Reload rebuilds every row after each list change.
            var attachmentIndex = viewModel.SelectedFileAttachments.IndexOf(emailFileAttachment);
            attachmentContainer.Add(
                new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = {
                        new Label
                        {
                            // Row text comes from the attachment's ToString.
                            Text = emailFileAttachment.ToString(),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            FontSize = 14,
                            AutomationId = AutomationIds.SendEmail_FileAttachmentLabel
                        },
                        new Button
                        {
                            Text = ResourceName.Action_delete.ToLocalized(),
                            Command = new Command(() => DeleteFileAttachment(attachmentIndex)),
                            VerticalOptions = LayoutOptions.Center,
                            IsVisible = isEditMode
                        }
                    }
                }
            );
        }

        private void DeleteFileAttachment(int index)
        {
            // Removes the row at the same position as the list item; Reload below then rebuilds
            // all rows anyway.
            attachmentContainer.Children.RemoveAt(index);
            var remove = viewModel.SelectedFileAttachments[index];
            // The hook runs before the item leaves the list, so overrides can still find it in
            // SelectedFileAttachments.
            OnDeleteFileAttachment(remove);
            viewModel.SelectedFileAttachments.Remove(remove);
            Reload();
            FileAttachmentsChanged?.Invoke(viewModel.SelectedFileAttachments);
        }

        protected virtual void OnDeleteFileAttachment(TTempFileAttachment remove)
        {
        }

		public virtual void Cleanup()
		{
            fileAttachmentHelper.Cleanup();
            // Drops all subscribers so the view stops holding references to them.
            FileAttachmentsChanged = null;
		}
	}
}
