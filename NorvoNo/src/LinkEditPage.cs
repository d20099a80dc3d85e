/*
 * Shows an editor for the link between a parent and a child related object, loading the edit model
 * in the background and then building the form from it. The constructor only places a busy
 * indicator. On first appearance, ExecuteLoadModel runs LoadModel on a task and replaces the grid
 * with either the validation label and scrolled form, or an error view with a retry button. Done
 * gathers the modified fields through the EditInfoProcessor and saves them under ExecuteWithRetry.
 * On success it broadcasts a screen-changed message. Cleanup detaches handlers and sets a flag
 * that later retries and busy-indicator calls check.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Linq;

using CSharpForMarkup;

using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo
{
    public class LinkEditPage : CancelableContentPage, ICleanable, IAnalyticsScreen
    {
		View fullScreenActivityIndicator;
		
		Button retryButton;

		EditInfoProcessor editInfoProcessor;

		Grid rootGrid;
		ScrollView scrollView;
		Label validationTopLabel;

        RelatedObject parentRelatedObject;
        RelatedObject childRelatedObject;
		long linkId;

		bool isCleaningUp;
		bool isFirstAppearance;

		public event Action ElementsLoaded;
		#region IAnalyticsScreen

		public string AnalyticsScreenName => "LinkEdit";

		#endregion
		
        public LinkEditPage(RelatedObject parentRelatedObject, RelatedObject childRelatedObject, long linkId = 0, Edit editModel = null)
        {
            this.SetSafeAreas();

            this.parentRelatedObject = parentRelatedObject;
            this.childRelatedObject = childRelatedObject;
            this.EditModel = editModel;
			this.linkId = linkId;
            // A link id of zero marks a new link; the title and the processor's "new" flag both
            // follow from it.
            this.IsNew = linkId == 0;
			isFirstAppearance = true;

			this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
			this.Title = this.IsNew ? "ADD_NEW_CONTACT".ToLocalized() : "EDIT_CONTACT_HEADER".ToLocalized();

			// The last argument is true only for a new link with no supplied model, so a model
			// passed in is treated as existing data.
			this.editInfoProcessor = new EditInfoProcessor(parentRelatedObject.ToFullObjectType(), parentRelatedObject.ObjectId, Navigation, this.IsNew && editModel == null);
			
			var rootGrid = new Grid()
				.Assign(out this.rootGrid).Children(
					new FullScreenActivityIndicatorView().Assign(out fullScreenActivityIndicator)
				);
			this.Content = rootGrid;
		}
		
		public void Cleanup()
		{
			isCleaningUp = true;

			this.ElementsLoaded = null;
			this.editInfoProcessor.Cleanup();

			if (this.retryButton != null) {
				this.retryButton.Clicked -= this.RetryButton_Clicked;
			}
		}
		
		public bool IsNew { get; private set; }
        public Edit EditModel { get; private set; }

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// Loading happens only once, so appearing again after a pushed page returns does not
			// rebuild the form.
			if (this.isFirstAppearance) {
				this.isFirstAppearance = false;
				await this.ExecuteLoadModel();
			}
		}
		
		private async Task ExecuteLoadModel()
		{
			// LoadModel makes a blocking API call, so it runs on a thread-pool task; the grid is
			// changed only after the await resumes.
			var isSuccessful = await Task.Run(this.LoadModel);
			// Clearing removes the busy indicator or an earlier error view before the result is
			// added.
			this.rootGrid.Children.Clear();
			if (isSuccessful) {
				this.rootGrid.Children.Add(
					new Label {
						IsVisible = false,
						TextColor = Color.Red,
						LineBreakMode = LineBreakMode.WordWrap
					}.Margins(10, 0, 0, 0)
					.Assign(out validationTopLabel));
				this.rootGrid.Children.Add(
					new ScrollView {
							Content = editInfoProcessor.CreateView(EditModel)
						}.Assign(out this.scrollView));

			this.ElementsLoaded?.Invoke();

				// The done item is added only after a successful load, because Done needs
				// validationTopLabel and scrollView to exist. The page is dismissed only when the
				// save reports success.
				this.ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(async () => {
                    if ((await Done()).Item1)
                        await Navigation.DismissEditorPage();
                }), false));
			} else {
				if (retryButton == null) {
					retryButton = new Button {
						BackgroundColor = Color.Transparent,
						TextColor = PresentationTheme.CustomAppTheme.AccentColor,
						Text = "TRY_AGAIN".ToLocalized()
					};
					retryButton.Clicked += this.RetryButton_Clicked;
				}
				this.rootGrid.Children.Add(
					new StackLayout {
						Children = {
							FormThemes.CreateOopsMessageView(),
							retryButton
						}
					});
			}
		}
		private bool LoadModel()
		{
			// A model given to the constructor, or kept from an earlier successful load, skips the
			// API call.
			if (this.EditModel != null) {
				return true;
			}
			try {
				this.EditModel = Glider.API.GetLinkEdit(
					AlrivanServices.UserSettings.ApiKey, 
					parentRelatedObject,
					childRelatedObject,
					linkId);
			} catch (System.Exception) {
				// Any failure becomes false, so ExecuteLoadModel shows the retry view instead of
				// throwing out of OnAppearing.
				return false;
			}

			return true;
		}
		
		private async void RetryButton_Clicked(object sender, EventArgs e)
		{
			// A click arriving after Cleanup is ignored.
			if (isCleaningUp) {
				return;
			}
			this.rootGrid.Children.Clear();
			this.ShowOverlayBusyIndicator();
			await ExecuteLoadModel();
		}
		
		public async Task<(bool, RelatedLink)> Done()
		{
			if (this.EditModel != null) {
				RelatedLink relatedLink = null;
				// Earlier validation messages are hidden before each new attempt.
				validationTopLabel.Text = null;
				validationTopLabel.IsVisible = false;

				void Execute()
				{
					try {
						var editFields = this.editInfoProcessor.GetModifiedEditFields(this.EditModel);

						// An existing link with no modified fields is not sent, and relatedLink
						// then stays null in the result.
						if (this.IsNew || editFields.Any()) {
							var modifiedEditFields = editFields.ToList();
							relatedLink = Glider.API.SaveLinkEdit(AlrivanServices.UserSettings.ApiKey,
								this.parentRelatedObject, this.childRelatedObject, this.linkId,
								modifiedEditFields
							);
							AlrivanServices.UserAnalytics.PostAction(UserAction.CONTACT_ORGANIZATION_LINK_CREATED,
								parentRelatedObject.ObjectType == Reference.ObjectType.Organisation
									? "organization"
									: parentRelatedObject.ObjectType.ToString().ToLower());
						}
					} catch (ValidationException validationException) {
						// Rendering is posted to the main thread. The rethrow lets the exception
						// reach ExecuteWithRetry instead of Execute completing normally.
						Device.BeginInvokeOnMainThread(() => {
							this.editInfoProcessor.RenderValidationExceptions(this.validationTopLabel,
								this.scrollView, validationException.ValidationResults);
						});
						throw;
					}
				}

				var ok = await AlrivanServices.DialogPresenter.ExecuteWithRetry("SAVING_RELATED_LINK".ToLocalized(), Execute);
				if (ok) {
					// Sends the parent object and the saved link under the screen-changed key, so
					// subscribers can refresh that parent.
					MessagingCenter.Send(ReloadOptions.Create(this.parentRelatedObject.ToFullObjectType(), this.parentRelatedObject.ObjectId, relatedLink), "Messaging_ScreenChanged");
				}
                return (ok, relatedLink);
			}
			// Without a model the form was never built, so nothing is saved.
			return (false, null);
		}

		/// <summary>
		/// The indicator added here is removed when ExecuteLoadModel next clears the grid.
		/// </summary>
		private void ShowOverlayBusyIndicator()
		{
			if (!isCleaningUp) {
				Device.BeginInvokeOnMainThread(() =>
				{
					this.rootGrid?.Children.Add(this.fullScreenActivityIndicator);
				});
			}
		}
    }
}
