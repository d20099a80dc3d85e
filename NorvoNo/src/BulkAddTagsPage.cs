/*
 * Lets the user enter tags for a set of records and saves them to all of those records at once.
 * The tag input's change event keeps the view model's tag list current and enables Done only when
 * at least one tag is present. Done calls the bulk-add-tags API under a retry dialog, and on
 * success it dismisses the page and completes the task from ApplyBulkAddTagsAsync with the request
 * result. Cleanup cancels that task if it is still pending and cleans up the tag editor.
 */
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.SAL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BulkAddTagsPage : CancelableContentPage, ICleanable
    {
        private BulkAddTagsViewModel viewModel;
        /// <summary>
        /// Handed out by ApplyBulkAddTagsAsync; it is nulled after a save, so later calls get a
        /// completed task with null.
        /// </summary>
        private TaskCompletionSource<RequestResult> addTagsTcs = new TaskCompletionSource<RequestResult>();

        private ToolbarItem doneToolbarItem;
        private TagsEditRenderItemView tagsEditRenderItemView;

        public BulkAddTagsPage(BulkAddTagsViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.SetSafeAreas();

            Title = ResourceName.Tags.ToLocalized();

            ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDoneTapped))
                                        .Assign(out doneToolbarItem));

            Content = new ScrollView
            {
                Content = new TagsEditRenderItemView(new EntityTagListDataSourceFactory(viewModel.FullObjectType))
                {
                    VerticalOptions = LayoutOptions.Start
                }
                .Assign(out tagsEditRenderItemView)
            };

            tagsEditRenderItemView.TagsInputView.TagsChanged += TagsInputView_TagsChanged;
        }

        public void Cleanup()
        {
            addTagsTcs?.TrySetCanceled();
            tagsEditRenderItemView.Cleanup();
        }

        private void TagsInputView_TagsChanged(System.Collections.Generic.IEnumerable<string> tags)
        {
            viewModel.AddTags = tags.ToList();
            // Example: removing the last tag gives a count of 0 and disables Done again; adding
            // one brings the count to 1 and enables it.
            doneToolbarItem.IsEnabled = tags.Count() >= 1;
        }

        private async void OnDoneTapped()
        {
            RequestResult requestResult = null;
            // Records a caught validation error, because that exception never leaves the callback
            // and so cannot affect the success flag.
            bool validationFailed = false;

            bool success = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavingPleaseWait.ToLocalized(), () =>
            {
                try
                {
                    requestResult = API.SaveBulkAddTags(AlrivanServices.UserSettings.ApiKey, viewModel.FullObjectType, viewModel.Ids, viewModel.AddTags);
                }

                catch (ValidationException ex)
                {
                    validationFailed = true;
                    ValidationResult validationMessage = ex.ValidationResults.FirstOrDefault();

                    if (validationMessage != null)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            AlrivanServices.DialogPresenter.Show(null, validationMessage.MESSAGE, null);
                        });
                    }
                }
            });

            // As on the links page, a validation failure does not count as success, so the page
            // stays open and the caller receives no result.
            if (success && !validationFailed)
            {
                // The field is cleared before the dismissal is awaited, so a Cleanup during it
                // cannot cancel the task that is about to receive the result.
                var tcs = addTagsTcs;
                addTagsTcs = null;

                await Navigation.DismissEditorPage();
                tcs?.TrySetResult(requestResult);
            }
        }

        public Task<RequestResult> ApplyBulkAddTagsAsync()
        {
            // After a successful save the field is null, so this returns an already completed task
            // holding null.
            return addTagsTcs?.Task ?? Task.FromResult<RequestResult>(null);
        }
    }
}
