/*
 * Hosts a bulk add-link editor and copies its inputs (the selected target item, relationship, role
 * and details) into a BulkAddLinksViewModel as the user edits them. Tapping Done saves through the
 * view model under a retry dialog and shows the first validation message if validation fails. A
 * non-null result dismisses the page and completes the task handed out by ApplyBulkAddLinksAsync.
 * Cleanup cancels that task if it is still pending and detaches the item-selection handler.
 */
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BulkAddLinksPage : CancelableContentPage, ICleanable
    {
        private BulkAddLinkInputView addLinkView;
        /// <summary>
        /// Completed once with the save result, or cancelled in Cleanup; it is set to null after a
        /// successful save.
        /// </summary>
        private TaskCompletionSource<RequestResult> addLinksTcs = new TaskCompletionSource<RequestResult>();
        private readonly BulkAddLinksViewModel viewModel;

        private ToolbarItem doneToolbarItem;

        public BulkAddLinksPage(BulkAddLinksViewModel viewModel)
        {
            this.SetSafeAreas();

            this.viewModel = viewModel;

            Title = viewModel.Title;

            ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDoneTapped))
                                        .Assign(out doneToolbarItem));

            Content = new BulkAddLinkInputView(viewModel.FullObjectType)
                            .Assign(out addLinkView);

            addLinkView.ItemSelected += BulkAddLinkInputView_ItemSelected;

            // Relationship, role and details go straight to the view model without re-evaluating
            // the Done button; only item selection does that.
            addLinkView.RelationshipSelectionView.SelectionChanged += x => viewModel.AddLinkRelationship = x;
            addLinkView.RoleRenderItemView.ValueTextChanged += x => viewModel.AddLinkRole = x;
            addLinkView.DetailsRenderItemView.ValueTextChanged += x => viewModel.AddLinkDetails = x;

            UpdateToolbarItems();
        }

        public void Cleanup()
        {
            addLinksTcs?.TrySetCanceled();
            addLinkView.ItemSelected -= BulkAddLinkInputView_ItemSelected;
        }

        private void BulkAddLinkInputView_ItemSelected(ListHeader item)
        {
            viewModel.AddLinkObjectName = item.OBJECT_NAME;
            viewModel.AddLinkId = item.ID;
            viewModel.AddLinkName = item.TITLE?.STRING_VALUE;
            // Choosing a new target item clears any earlier relationship choice.
            viewModel.AddLinkRelationship = null;

            UpdateToolbarItems();
        }

        private void UpdateToolbarItems()
        {
            doneToolbarItem.IsEnabled = viewModel.CanSave;
        }

        private async void OnDoneTapped()
        {
            // Stays null if Save throws a validation error, which keeps the page open below.
            RequestResult requestResult = null;

            bool success = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavingPleaseWait.ToLocalized(), () =>
            {
                try
                {
                    requestResult = viewModel.Save();
                }

                catch (ValidationException ex)
                {
                    ValidationResult validationMessage = ex.ValidationResults.FirstOrDefault();

                    if (validationMessage != null)
                    {
                        // The dialog is shown through the main thread because UI must be touched
                        // there.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            AlrivanServices.DialogPresenter.Show(null, validationMessage.MESSAGE, null);
                        });
                    }
                }
            });

            if (success && requestResult != null)
            {
                // The field is cleared before the dismissal is awaited, so a Cleanup that runs
                // during the dismissal finds null and cannot cancel the task about to receive the
                // result.
                var tcs = addLinksTcs;
                addLinksTcs = null;

                await Navigation.DismissEditorPage();

                tcs?.TrySetResult(requestResult);
            }
        }

        public Task<RequestResult> ApplyBulkAddLinksAsync()
        {
            // Once the field has been nulled after a save, callers get an already completed task
            // holding null rather than the real result.
            return addLinksTcs?.Task ?? Task.FromResult<RequestResult>(null);
        }
    }
}
