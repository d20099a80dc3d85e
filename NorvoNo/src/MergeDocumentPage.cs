/*
 * Lets the user pick a document template for one entity type and generates a merged document from
 * it. The first appearance shows a busy overlay, loads all templates on a worker thread, and then
 * either hides the picker behind a no-templates message or preselects the first template whose
 * related object matches. Done runs the merge call with retry and, on success, navigates away and
 * completes a TaskCompletionSource with the generated file. Callers wait on that source through
 * ApplyMergeDocumentAsync, and Cleanup cancels it if no result has been set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using CSharpForMarkup;
using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
	public class MergeDocumentPage : CancelableContentPage, ICleanable, IUseCallerNavigation
	{
		private MergeDocumentViewModel viewModel;

		private SelectionInputEditRenderItemView<long?, DocumentTemplate> documentTemplateElement;
		private Grid rootGrid;
		private bool isCleaningUp;
		/// <summary>
		/// Created in the constructor; completed by OnDone, cancelled by Cleanup, and null after a
		/// successful merge.
		/// </summary>
		private TaskCompletionSource<FileAttachment> mergeDocumentTcs;
		private Label noDocumentsMessageLabel;
        /// <summary>
        /// Keeps the template load to a single run, so a later appearance does not reload or
        /// override the selection.
        /// </summary>
        private bool isFirstAppearance;

        private View FullScreenActivityIndicator { get; set; }

		public MergeDocumentPage(MergeDocumentViewModel viewModel)
		{
            this.mergeDocumentTcs = new TaskCompletionSource<FileAttachment>();
            this.isFirstAppearance = true;
            this.SetSafeAreas();
			this.viewModel = viewModel;
			
            this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
			this.Title = "Merge Document".ToLocalized();

            this.ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDone)));

			this.documentTemplateElement = SelectionInputEditRenderItemView<long?, DocumentTemplate>.CreateDataRing<DocumentTemplate>("Document Template".ToLocalized(), this.viewModel.SelectedTemplateId,
				(items, x) => {
                // A null key clears the selection; the template id goes back to 0 rather than null
                // while the other selected fields are nulled or set to false.
                if (x != null)
                {
                    var selectedTemplate = items[x];
                    this.viewModel.SelectedTemplateId = selectedTemplate.TEMPLATE_ID;
                    this.viewModel.SelectedLookupTemplateId = selectedTemplate.LOOKUP_TEMPLATE_ID;
                    this.viewModel.SelectedIsLookupTemplate = selectedTemplate.IS_LOOKUP;
                    this.viewModel.SelectedTemplateText = selectedTemplate.TEMPLATE_NAME;
                }
                else
                {
                    this.viewModel.SelectedTemplateId = 0;
                    this.viewModel.SelectedLookupTemplateId = null;
                    this.viewModel.SelectedIsLookupTemplate = false;
                    this.viewModel.SelectedTemplateText = null;
                }
			}, x => string.Equals(x.Value.RELATED_OBJECT_NAME, viewModel.FullObjectType.ObjectName, System.StringComparison.OrdinalIgnoreCase));
            this.documentTemplateElement.Value = viewModel.SelectedTemplateText; // force text update
			this.documentTemplateElement.AutomationId = Reference.AutomationIds.MergeDocument_Template;

			this.Content = new Grid {
				Children = {
					new StackLayout {
						Children = {
							this.documentTemplateElement,
							new Label {
								TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
								Margin = FormThemes.DetailViewThickness,
								FontSize = 14,
								FontAttributes = FontAttributes.Bold,
								IsVisible = false,
								Text = "There are no {0} {1} document templates configured on your account."
									.ToLocalized()
									.XStringFormat(viewModel.FullObjectType.ToPluralLabel(), viewModel.FullObjectType.ToSingularLabel())
                            }.Assign(out this.noDocumentsMessageLabel)
						}
					}
				}
			}.Assign(out this.rootGrid);

			this.FullScreenActivityIndicator = new FullScreenActivityIndicatorView();
		}

        public Xamarin.Forms.INavigation CallerNavigation { get; set; }

		private async void OnDone()
		{
			// On failure nothing happens, so the page stays open and the source stays pending.
			var result = await Done();
			if (result.success)
			{
                // Remove the TCS and dereference so it can be GC'd.
                var tcs = this.mergeDocumentTcs;
                this.mergeDocumentTcs = null;

                if (this.viewModel.NavigateToAttachmentOnSuccess)
                    await this.Navigation.DismissAndNavigateMergeDocument(this, result.file.FILE_ID);
                else
                    await this.Navigation.DismissEditorPage();

                // Set only after navigation completes. Because the field is already null, a
                // Cleanup during that navigation cannot cancel this source first.
                tcs?.TrySetResult(result.file);
			}
		}
		
		public void Cleanup()
		{
            // TrySetCanceled leaves a source that is already completed unchanged, and the field is
            // null after a success.
            this.mergeDocumentTcs?.TrySetCanceled();
            this.isCleaningUp = true;
			this.documentTemplateElement?.Cleanup();
			this.documentTemplateElement = null;
		}

		private void ShowOverlayBusyIndicator()
		{
			if (this.isCleaningUp)
				return;

			Device.BeginInvokeOnMainThread(() => {
				// Added with no row or column, so it lands in cell 0,0 over the stack layout.
				this.rootGrid?.Children.Add(this.FullScreenActivityIndicator);
			});
		}

		protected void HideOverlayBusyIndiator()
		{
			if (this.isCleaningUp)
				return;
			
			Device.BeginInvokeOnMainThread(() => {
				this.rootGrid?.Children.Remove(this.FullScreenActivityIndicator);
			});
		}

		/// <summary>
		/// Should load data in task (for async operation) and continue on main thread (worker thread exit)
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();

            if (isFirstAppearance)
            {
                // Show busy
                this.ShowOverlayBusyIndicator();

                this.isFirstAppearance = false;
                await this.ExecuteLoadModel();
            }
		}

        public async Task ExecuteLoadModel()
        {
            // GetAll is blocked on inside Task.Run, so the page's thread is not blocked while
            // templates load.
            var loadTemplatesResult = await Task.Run(() => AlrivanServices.DataRing.GetAll<DocumentTemplate>(false).GetAwaiter().GetResult());
            // Hidden before the result is checked, so the overlay also goes away on failure.
            this.HideOverlayBusyIndiator();
            if (!loadTemplatesResult.Success || this.isCleaningUp)
                return;

            if (!loadTemplatesResult.Data.Any(x => string.Equals(x.RELATED_OBJECT_NAME, viewModel.FullObjectType.ObjectName, System.StringComparison.OrdinalIgnoreCase)))
            {
                // Swaps the picker for the message that names the plural and singular labels.
                this.documentTemplateElement.IsVisible = false;
                this.noDocumentsMessageLabel.IsVisible = true;
                return;
            }

            // Try to auto-pick the first valid template if one hasn't been pre-selected
            if (string.IsNullOrEmpty(viewModel.SelectedTemplateText))
            {
                var firstItem = loadTemplatesResult.Data.FirstOrDefault(x => string.Equals(x.RELATED_OBJECT_NAME, viewModel.FullObjectType.ObjectName, System.StringComparison.OrdinalIgnoreCase));
                if (firstItem != null)
                {
                    viewModel.SelectedIsLookupTemplate = firstItem.IS_LOOKUP;
                    viewModel.SelectedLookupTemplateId = firstItem.LOOKUP_TEMPLATE_ID;
                    viewModel.SelectedTemplateId = firstItem.TEMPLATE_ID;
                    viewModel.SelectedTemplateText = firstItem.TEMPLATE_NAME;

                    this.documentTemplateElement.SelectedKey = viewModel.SelectedTemplateId;
                    this.documentTemplateElement.Value = viewModel.SelectedTemplateText;
                }
            }
        }

		public async Task<(bool success, FileAttachment file)> Done()
		{
            FileAttachment result = null;
            // The result is filled inside the retried action; success comes from ExecuteWithRetry,
            // and the result stays null unless the API call returned.
            var success = await AlrivanServices.DialogPresenter.ExecuteWithRetry("Merging Document".ToLocalized(), () =>
			{
				result = NorvoNo.Glider.API.GenerateMergeDocument(AlrivanServices.UserSettings.ApiKey, viewModel.FullObjectType, viewModel.EntityId, viewModel.CreateObject());
			});
            return (success, result);
		}

        public Task<FileAttachment> ApplyMergeDocumentAsync()
        {
            // Once OnDone has cleared the source, this returns a task already completed with null.
            return this.mergeDocumentTcs?.Task ?? Task.FromResult<FileAttachment>(null);
        }
	}
}
