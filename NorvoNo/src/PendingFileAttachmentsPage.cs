/*
 * Lists the pending file attachments held by a registry taken from the service container, with one
 * view per attachment in a scrolling stack. The page listens for registry changes only while it is
 * visible. Every change and every appearance rebuilds the whole list.
 */
using System;

using CSharpForMarkup;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace NorvoNo
{
	public class PendingFileAttachmentsPage : ContentPage
	{
		#region Private fields

		private PendingFileAttachmentsRegistry viewModel;
		private StackLayout pendingFileAttachmentViewContainer;

		#endregion

		public PendingFileAttachmentsPage()
		{
			viewModel = ServiceContainer.Resolve<PendingFileAttachmentsRegistry>();
			this.SetSafeAreas();

			Title = "PENDING_FILE_ATTACHMENTS_SCREEN_TITLE".ToLocalized();
			BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
			
			// Content
			Content = new ScrollView
			{
				Content = new StackLayout().Assign(out pendingFileAttachmentViewContainer)
			};
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// The handler is attached here and removed in OnDisappearing, so a hidden page never
			// rebuilds and the registry does not keep calling it.
			viewModel.AttachmentsChanged += ViewModel_AttachmentsChanged;
			// Rebuilds on each appearance because changes made while the page was hidden were not
			// observed.
			UpdateViews();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			viewModel.AttachmentsChanged -= ViewModel_AttachmentsChanged;
		}

		#region Private methods

		/// <summary>
		/// The event may be raised off the UI thread, so the rebuild is posted to the main thread,
		/// where view changes must happen.
		/// </summary>
		private void ViewModel_AttachmentsChanged(object sender, EventArgs e)
			=> Device.BeginInvokeOnMainThread(() => UpdateViews());

		private void UpdateViews()
		{
			// Each old view is cleaned up before the container is cleared. Children that are not
			// PendingFileAttachmentView are skipped by the cast.
			foreach (var child in pendingFileAttachmentViewContainer.Children)
				(child as PendingFileAttachmentView)?.Cleanup();
			pendingFileAttachmentViewContainer.Children.Clear();

			foreach (var pendingFileAttachment in viewModel.GetPendingFileAttachments())
			{
				pendingFileAttachmentViewContainer.Children.Add(
					new PendingFileAttachmentView(pendingFileAttachment));
			}
		}

		#endregion
	}
}
