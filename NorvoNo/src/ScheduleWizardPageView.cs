/*
 * Shows a wizard page where the user picks an email schedule type and, for the date-based type, a
 * schedule date. Both choices are written straight into the view model's EmailSchedule. When the
 * user goes forward, viewModel.ScheduleSend runs on a background thread, and exceptions the
 * handler recognises are shown as a dialog. Load must run before either selection callback fires,
 * because CreateView is what assigns the date editor field those callbacks use.
 */
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.Utility;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
	public class ScheduleWizardPageView : WizardPageView
	{
		private LockableScrollView scrollView;
		private StackLayout contentView;
		private DateEditRenderItemView scheduleDateEditRenderItemView;
		private SendEmailPageViewModelBase viewModel;
		private BoxView richTextScrollSpacer;
		private bool isLoaded;

		public override string PageTitle
		{
			get { return ResourceName.ScheduleEmail.ToLocalized(); }
		}

		public override LockableScrollView ScrollView
		{
			get { return scrollView; }
		}

		protected override StackLayout ContentView
		{
			get { return contentView; }
		}

		public override BoxView RichTextScrollSpacer
		{
			get { return richTextScrollSpacer; }
		}

		public ScheduleWizardPageView(SendEmailPageViewModelBase viewModel)
		{
			this.viewModel = viewModel;

			Content = new LockableScrollView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
			}.Assign(out scrollView)
				  .Content = new StackLayout
				  {
					  HorizontalOptions = LayoutOptions.FillAndExpand
				  }.Assign(out contentView);

		}

		public override Task<bool> Load(bool requireReload = false)
		{
			// Repeat calls return without rebuilding. Passing requireReload rebuilds the page, and
			// CreateView clears the existing children first so the controls are not added twice.
			if (isLoaded && !requireReload)
				return Task.FromResult(true);

			CreateView();
			isLoaded = true;
			
			return Task.FromResult(true);
		}

		private void CreateView()
		{
			contentView.Children.Clear();

			contentView.Add(SelectionInputEditRenderItemView<EmailScheduleType, string>.Create<EmailScheduleType, string>(ResourceName.ChooseScheduleType.ToLocalized(),
				viewModel.EmailSchedule.EmailScheduleType, viewModel.EmailScheduleTypeOptions, ScheduleTypeSelected,
				AutomationIds.SendEmail_ScheduleTypeField));

			// When no date is stored, the editor shows the current UTC time. That value is only
			// written back to the view model if the editor reports a change through
			// ScheduleDateUpdated.
			var scheduleDate = viewModel.EmailSchedule.SCHEDULE_DATE_UTC ?? DateTime.UtcNow;

			contentView.Add(DateEditRenderItemView.CreateDate(ResourceName.ScheduleDate.ToLocalized(),
														  scheduleDate,
														  ScheduleDateUpdated,
														  true,
														  true,
														  true,
														  null,
														  AutomationIds.SendEmail_ScheduleDateField).Assign(out scheduleDateEditRenderItemView));

			// The initial visibility follows the same rule as ScheduleTypeSelected: the date field
			// appears only for ScheduleDate.
			scheduleDateEditRenderItemView.IsVisible = viewModel.EmailSchedule.EmailScheduleType == EmailScheduleType.ScheduleDate;

			contentView.Add(FormThemes.RichTextScrollSpacer().Assign(out richTextScrollSpacer));
		}

		private void ScheduleTypeSelected(EmailScheduleType value)
		{
			viewModel.EmailSchedule.EMAIL_SCHEDULE = value.ToString();

			if (value == EmailScheduleType.ScheduleDate)
			{
				scheduleDateEditRenderItemView.IsVisible = true;
			}
			else
			{
				scheduleDateEditRenderItemView.IsVisible = false;
				// Leaving the ScheduleDate type clears any stored date, so a non-date schedule
				// never keeps a date from an earlier choice.
				viewModel.EmailSchedule.SCHEDULE_DATE_UTC = null;
			}
		}

		private void ScheduleDateUpdated(DateTime? date)
		{
			viewModel.EmailSchedule.SCHEDULE_DATE_UTC = date;
		}

		public override async Task<bool> CommitForNext()
		{
			try
			{
				// ScheduleSend runs on the thread pool, so the catch block below may run off the
				// UI thread.
				await Task.Run(viewModel.ScheduleSend);
			}
			catch (Exception e)
			{
				// Recognised exceptions become a dialog, which is posted to the main thread, and
				// the method returns false. Any other exception is rethrown to the caller.
				if (ExceptionHandler.TryHandleException(e, out string title, out string message))
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						AlrivanServices.DialogPresenter.Show(title, message);
					});
					return false;
				}

				throw;
			}

			return true;
		}

		/// <summary>
		/// Going back commits nothing and always succeeds.
		/// </summary>
		public override Task<bool> CommitForPrevious()
		{
			return Task.FromResult(true);
		}

		public override void Cleanup()
		{
			base.Cleanup();
		}
	}
}
