/*
 * Edit row for an image field, made of a title, a tappable value label with a progress spinner, a
 * delete button, help text, a required marker and an error message. Tapping an empty field picks a
 * file, shrinks it if it exceeds the size limit, caches it and hands it to the custom field image
 * manager; tapping a filled field opens the file. UpdateFileAttachment chooses among pending,
 * completed and empty states and mirrors the completed or empty state into the render item's first
 * field. While an upload is pending, the view listens to the pending-attachments registry and
 * drops that subscription once nothing is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Essentials;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class ImageEditView : EditRenderItemView, IErrorMessageView, IRequiredFieldView
    {
        /// <summary>
        /// Keys for the grid's row definitions and for placing children in rows.
        /// </summary>
        private enum Row
        {
            Title,
            Value,
        }

        private string objectName;
        private long objectId;
        private EntityRenderItem entityRenderItem;
        private FileAttachment fileAttachment;
        private PendingFileAttachmentViewModel pendingFileAttachment;
        private INavigation navigation;
        private Label titleView;
        private EditLabel valueView;
        private EditFieldHelpView editFieldHelpView;
        private EditFieldErrorView editFieldErrorView;
        private ActivityIndicator imageActivityIndicator;
        private ImageButton imageDeleteButton;
        private EditFieldRequiredIndicatorView editFieldRequiredView;

        public ImageEditView(string objectName, long objectId, EntityRenderItem entityRenderItem, INavigation navigation)
        {
            this.objectName = objectName;
            this.objectId = objectId;
            this.entityRenderItem = entityRenderItem;
            this.navigation = navigation;
            this.FileAttachmentHelper = new FileAttachmentHelper(true);
            
            // The first field carries the image value, so FIELDS must be non-empty or First
            // throws. Later code refers to the same element as FIELDS[0].
            var imageEntityField = entityRenderItem.FIELDS.First();

            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = new Dictionary<Row, GridLength>
                    {
                        { Row.Title, GridLength.Auto },
                        { Row.Value, GridLength.Auto },
                    }.ToRowDefinitions(),
                Children =
                {
                    new Label{ TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary}
                        .Margin(0)
                        .Font(FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out titleView)
                        .Row(Row.Title),
                    CreateValueRow(
                        new StackLayout{ 
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = 0,
                            Margin = 0,
                            Spacing = 5,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new ActivityIndicator
                                {
                                    Scale = FormThemes.ActivityIndicatorFieldScale,
                                    HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    IsRunning = true,
                                    Color = PresentationTheme.CustomAppTheme.AccentColor
                                }
                                .Assign(out imageActivityIndicator),
                                new EditLabel {
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                    PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                                    Command = new Command(OnValueClick),
                                }
                                .Margin(0)
                                .Font(16)
                                .FillExpandH()
                                .Assign(out valueView),
                            }
                        }
                        .Assign(out var valueViewContainer),
                        out editFieldHelpView,
                        out var rightView,
                        out editFieldRequiredView).Row(Row.Value),
                    new EditFieldErrorView
                    {
                        IsVisible = false
                    }
                        .CenterV()
                        .Right()
                        .Assign(out editFieldErrorView)
                },
            }
            .Padding(FormThemes.EditItemViewThickness)
            .FillExpandH();
            
            // Ties the container's height to the measured height of its last child, the EditLabel,
            // measured with unbounded width and the parent's height.
            RelativeLayout.SetHeightConstraint(valueViewContainer,  Constraint.RelativeToParent(p => valueViewContainer.Children.Last().Measure(double.PositiveInfinity,  p.Height).Request.Height));
            
            // On iOS the error view starts at the title row and spans both rows; elsewhere it sits
            // in the value row only.
            if (Device.RuntimePlatform == Device.iOS)
            {
                valueView.FontAttributes = FontAttributes.Bold;
                valueView.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }

            titleView.Text = entityRenderItem.RENDER_ITEM_LABEL;
            // The placeholder repeats the label, which is why UpdateFileAttachment hides the title
            // while the value is empty.
            valueView.Placeholder = entityRenderItem.RENDER_ITEM_LABEL;
            titleView.AutomationId = AutomationIds.EditDetails_CustomField_Image;
            editFieldHelpView.HelpText = entityRenderItem.FIELDS[0].FIELD_DEFINITION.HELP_TEXT;
            
            rightView.Children.Add(XamarinFormsMarkupExtensions.Assign(
                new ImageButton
                {
                    WidthRequest = 20,
                    HeightRequest = 20,
                    Command = new Command(OnDeleteImage),
                    Source = SvgImageSource.FromSvgIcon("close", new Size(20, 20), false, null, PresentationTheme.CustomAppTheme.TextColorSecondary)
                }, out imageDeleteButton));

            // The registry event is subscribed only when an upload is already pending for this
            // field at construction.
            pendingFileAttachment = PendingFileAttachmentsRegistry.GetPendingFileAttachment(objectName, objectId, entityRenderItem.RENDER_ITEM_ID);

            if (pendingFileAttachment != null)
            {
                PendingFileAttachmentsRegistry.AttachmentsChanged += OnPendingAttachmentsChanged;
            }

            // A stored value becomes a FileAttachment whose FILE_ID is the record id and whose
            // name is the field's string value. With no stored value fileAttachment stays null and
            // the field starts empty.
            if (imageEntityField.RECORD_VALUE != null)
            {
                this.fileAttachment = new FileAttachment
                {   
                    FILE_ID = imageEntityField.RECORD_VALUE.RECORD_ID,
                    FILE_NAME = imageEntityField.STRING_VALUE
                };
            }

            UpdateFileAttachment(fileAttachment);
        }

        public override void Cleanup()
        {
            base.Cleanup();

            navigation = null;

            // Removing a handler that was never added, or was already removed, has no effect, so
            // this runs in every state.
            PendingFileAttachmentsRegistry.AttachmentsChanged -= OnPendingAttachmentsChanged;
            FileAttachmentHelper?.Cleanup();
        }

        private void OnPendingAttachmentsChanged(object sender, EventArgs e)
        {
            pendingFileAttachment = PendingFileAttachmentsRegistry.GetPendingFileAttachment(objectName, objectId, entityRenderItem.RENDER_ITEM_ID);

            // Once nothing is pending, the handler unsubscribes itself and the view stops
            // following the registry.
            if(pendingFileAttachment == null)
            {
                PendingFileAttachmentsRegistry.AttachmentsChanged -= OnPendingAttachmentsChanged;
            }

            // The completed attachment replaces the current one even when the registry returns
            // null, which then renders the empty state.
            fileAttachment = PendingFileAttachmentsRegistry.GetCompletedFileAttachment(objectName, objectId, entityRenderItem.RENDER_ITEM_ID);

            // UI and entity-field updates are posted to the main thread.
            Device.BeginInvokeOnMainThread(() => UpdateFileAttachment(fileAttachment));
        }

        /// <summary>
        /// Resolved from the service container on each access rather than stored.
        /// </summary>
        private PendingFileAttachmentsRegistry PendingFileAttachmentsRegistry => ServiceContainer.Resolve<PendingFileAttachmentsRegistry>();

        public void UpdateFileAttachment(FileAttachment fileAttachment)
        {
            this.fileAttachment = fileAttachment;

            // Pending state shows the spinner, the delete button and the pending file name, and
            // leaves the entity field untouched until a completed attachment arrives.
            if (pendingFileAttachment != null)
            {
                imageActivityIndicator.IsVisible = true;
                imageDeleteButton.IsVisible = true;
                valueView.Text = pendingFileAttachment.FileName;
            }
            else if(fileAttachment != null)
            {
                imageActivityIndicator.IsVisible = false;
                imageDeleteButton.IsVisible = true;
                valueView.Text = fileAttachment.FILE_NAME;
                
                // Completed state writes the name and a record key typed by the FileAttachment
                // enum name into the field's string and record values.
                entityRenderItem.FIELDS[0].STRING_VALUE = fileAttachment.FILE_NAME;
                entityRenderItem.FIELDS[0].RECORD_VALUE = new CompositeRecordKey
                { 
                    RECORD_ID = fileAttachment.FILE_ID,
                    RECORD_TYPE = ObjectType.FileAttachment.ToString(),
                };
            }
            else
            {
                // Empty state hides both controls and clears the field's string and record values.
                imageActivityIndicator.IsVisible = false;
                imageDeleteButton.IsVisible = false;
                valueView.Text = null;

                entityRenderItem.FIELDS[0].STRING_VALUE = null;
                entityRenderItem.FIELDS[0].RECORD_VALUE = null;
            }

            // Opacity 0 hides the title while the placeholder shows the same label, and keeps its
            // space so the row does not change height when a value appears.
            titleView.Opacity = string.IsNullOrEmpty(valueView.Text) ? 0 : 1;

            this.InvalidateLayout();
        }

        public FileAttachmentHelper FileAttachmentHelper
        {
            get; 
            set;
        }
        
        private async void OnValueClick()
        {
            // Nothing attached and nothing uploading, so pick a new file.
            if (fileAttachment == null && pendingFileAttachment == null)
            {
                // Any exception from picking, resizing, caching or adding is caught, and the tap
                // ends with no change to the view.
                try
                {
                    var (result, fileBytes) = await FileAttachmentHelper.GetFileAttachment();

                    //no point trying to use the file attachment uploder if the image is over the default server max size of 5MB. this will throw a caught exception in the imagemanipulator if the bytes are too big
                    if(fileBytes.Length > Constants.MAX_IMAGE_FIELD_SIZE_BYTES)
                    {
                        // When shrinking fails, the tap ends after the toast and nothing is added.
                        // The size in the message is the literal 5MB, not derived from the
                        // constant.
                        try { fileBytes = AlrivanServices.ImageManipulator.AdjustFileBytesForMaxSize(fileBytes, Constants.MAX_IMAGE_FIELD_SIZE_BYTES); }
                        catch(ImageResizeException)
                        {
                            var toastMsg = string.Format(ResourceName.ImageExceedsMaximumFileSizeWithMaxSize.ToLocalized(), $"{5}MB");
                            AlrivanServices.ToastProvider.ShowToast(toastMsg);
                            return;
                        }
                    }

                    // The bytes are written to the file cache, and the cached path travels with
                    // the attachment, keyed by the render item id.
                    AlrivanServices.CustomFieldImageManager.AddCustomFieldImage(entityRenderItem.RENDER_ITEM_ID, new NorvoNo.BL.FileAttachment
                    {
                        FILE_NAME = result.FileName, 
                        CONTENT_TYPE = result.ContentType, 
                        CachedFilePath = AlrivanServices.FileCache.Cache(fileBytes, result.FileName)
                    });
                }
                catch (Exception)
                {
                }
            }
            else if (pendingFileAttachment == null)
            {
                // A file with a cached local copy opens from its bytes; the read runs inside
                // ExecuteWithRetry and navigation is posted to the main thread.
                if (!string.IsNullOrEmpty(fileAttachment.CachedFilePath))
                {
                    await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
                    {
                        var rawBytes = AlrivanServices.FileCache.ReadAll(fileAttachment.CachedFilePath);

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await navigation.NavigateToFile(rawBytes, fileAttachment.FILE_NAME, fileAttachment.CONTENT_TYPE);
                        });
                    });

                }
                else if (fileAttachment.FILE_ID != 0)
                {
                    // A stored file without a local copy opens by its id. A FILE_ID of 0 does
                    // nothing, and while an upload is pending a tap does nothing at all.
                    await navigation.NavigateToFile(fileAttachment.FILE_ID);
                }
            }
        }

        private void OnDeleteImage()
        {
            // Cancels the pending background upload by its action id, then removes any attached
            // image from the manager.
            if (pendingFileAttachment != null)
            {
                PendingFileAttachmentsRegistry.Cancel(pendingFileAttachment.BackgroundActionId);
                pendingFileAttachment = null;
            }

            if (fileAttachment != null)
            {
                AlrivanServices.CustomFieldImageManager.RemoveCustomFieldImage(entityRenderItem.RENDER_ITEM_ID);
                fileAttachment = null;
            }

            // Both branches leave fileAttachment null, and pendingFileAttachment is null too, so
            // this always renders the empty state and clears the entity field.
            UpdateFileAttachment(fileAttachment);
        }

        public EditLabel ValueView => valueView;

        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                // The error view is shown only for a non-empty message.
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                // Help view is shown only when there is help text.
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        public bool IsRequired
        {
            get => editFieldRequiredView.IsVisible;
            set
            {
                editFieldRequiredView.IsVisible = value;
                // The error margin is chosen by whether the required marker is shown.
                this.editFieldErrorView.Margin = FormThemes.EditRenderItemErrorMargin(value);
            }
        }
    }
}
