/*
 * Shows a task's title, due date and assignee, and writes edits back to an ActivitySetTask view
 * model. The constructor builds the grid, styles the picker's date label from DueDateEditable and
 * sends picked dates to OnDateTimeChanged. Load fills the user-or-team list and then sets
 * SelectedKey, because the key's display text can only be resolved once that list exists. A tap on
 * the assignee label, wired only when CanChangeResponsibleUser is true, opens a grouped selector.
 * The chosen key is copied into the view model's user and team ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Presentation;
using Xamarin.Forms;

namespace NorvoNo
{
	public class ActivitySetTaskView : ContentView
	{
		/// <summary>
		/// One-way bindable key with a null default and no change callback; only the SelectedKey
		/// setter below refreshes the assignee label.
		/// </summary>
		public static readonly BindableProperty SelectedKeyProperty = BindableProperty.Create(nameof(SelectedKey), typeof(UserOrTeamId), typeof(ActivitySetTaskView), null, propertyChanged: null, defaultBindingMode: BindingMode.OneWay, validateValue: null);

		/// <summary>
		/// Grouped user and team items; null until Load or the first tap builds it, and
		/// SelectedValue returns null while it is null.
		/// </summary>
		private List<ItemsHolder> userOrTeamListDataSource;
		private Label titleLabel;
		private Label dueDateLabel;
		private EditLabel userLabel;
		private AlrivanDateTimePicker alrivanDateTimePicker;

		public ActivitySetTaskView (ActivitySetTask viewModel)
		{
			this.ViewModel = viewModel;
			// The two star columns split the width 1:2, so a 300-wide view gives 100 to captions
			// and 200 to values. The assignee text is fetched by blocking on DataRing, and it is
			// null when no team or user matches the view model's id.
			this.Content = new Grid
			{
				Margin = new Thickness(0, 0, 0, 16),
				Padding = FormThemes.EditItemViewThickness,
				ColumnDefinitions = new DictColumns
				{
					{ 0, new GridLength(1, GridUnitType.Star) },
					{ 1, new GridLength(2, GridUnitType.Star) }
				},
				RowDefinitions = new DictRows(),
				Children =
				{
					new Label
					{
						Text = viewModel.TITLE,
						FontSize = 16,
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						MaxLines = 2,
						VerticalOptions = LayoutOptions.Center,
						LineBreakMode = LineBreakMode.TailTruncation
					}
					.Assign(out this.titleLabel)
					.Row(0).Col(0, 2),
					new Label
					{
						Text = ResourceName.TASK_DUE_DATE.ToLocalized(),
						FontSize = 16,
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						MaxLines = 2,
						VerticalOptions = LayoutOptions.Center
					}.Row(1).Col(0),
					new AlrivanDateTimePicker
					{
						IsTimeEditEnabled = false,
						AllowNullDate = true,
						MinimumDate = DateTime.UtcNow,
						ForceZeroPadding = true
					}
					.Assign(out this.alrivanDateTimePicker)
					.Col(1).Row(1),
					new Label
					{
						Text = ResourceName.ASSIGNED_TO.ToLocalized(),
						FontSize = 16,
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						MaxLines = 2,
						VerticalOptions = LayoutOptions.Center
					}.Row(2).Col(0),
					new EditLabel
					{
						BreaklineIsVisible = false,
						// A task given to a team shows the team.
						Text = viewModel.ASSIGNED_TEAM_ID.HasValue
							? AlrivanServices.DataRing.GetAll<TeamLite>(true).GetAwaiter().GetResult().Data.FirstOrDefault(x => x.TEAM_ID == viewModel.ASSIGNED_TEAM_ID)?.TEAM_NAME
							: AlrivanServices.DataRing.GetAll<UserLite>(true).GetAwaiter().GetResult().Data.FirstOrDefault(x => x.USER_ID == viewModel.RESPONSIBLE_USER_ID)?.NAME,
						FontSize = 16,
						TextColor = viewModel.CanChangeResponsibleUser ? PresentationTheme.CustomAppTheme.AccentColor : PresentationTheme.CustomAppTheme.TextColorPrimary,
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.End,
						HorizontalTextAlignment = TextAlignment.End,
						Command = viewModel.CanChangeResponsibleUser ? new Command(this.ShowUserOrTeamSelectionInput) : null,
						ForceZeroPadding = true
					}
					.Assign(out this.userLabel)
					.Row(2).Col(1)
				}
			};

			// DateLabel belongs to the picker, so it can only be styled after the picker exists;
			// it is enabled and accent-coloured only when DueDateEditable is true.
			this.alrivanDateTimePicker.DateLabel.BreaklineIsVisible = false;
			this.alrivanDateTimePicker.DateLabel.HorizontalTextAlignment = TextAlignment.End;
			this.alrivanDateTimePicker.DateLabel.IsEnabled = viewModel.DueDateEditable;
			this.alrivanDateTimePicker.DateLabel.TextColor = viewModel.DueDateEditable
				? PresentationTheme.CustomAppTheme.AccentColor
				: PresentationTheme.CustomAppTheme.TextColorPrimary;

			// Sets the first date text before the change behaviour is attached.
			this.UpdateDueDateValue();

			this.alrivanDateTimePicker.Behaviors.Add(new DateTimeChangedBehavior
			{
				Command = new Command<DateTime?>(this.OnDateTimeChanged)
			});
		}

		private void UpdateDueDateValue()
		{
			// When CAN_CHANGE_DUE_DATE is false this shows the unassigned text whatever DUE_DATE
			// holds.
			this.alrivanDateTimePicker.DateLabel.Text = this.ViewModel.CAN_CHANGE_DUE_DATE
				? this.DueDateValue
				: ResourceName.VALUE_UNASSIGNED.ToLocalized ();
		}

		/// <summary>
		/// A null date, allowed by AllowNullDate, clears DUE_DATE. The last line sets the text to
		/// DueDateValue, so after a pick the label shows the date or the no-due-date text whatever
		/// CAN_CHANGE_DUE_DATE holds.
		/// </summary>
		private void OnDateTimeChanged(DateTime? dateTime)
		{
			this.ViewModel.DUE_DATE = dateTime;
			this.UpdateDueDateValue();
			this.alrivanDateTimePicker.DateLabel.Text = this.DueDateValue;
		}

		/// <summary>
		/// A set DUE_DATE is formatted with ToEditDateString; a null one gives the localized
		/// no-due-date text.
		/// </summary>
		private string DueDateValue => this.ViewModel.DUE_DATE?.ToEditDateString () ?? ResourceName.TASKS_SET_NO_DUE_DATE.ToLocalized ();

		/// <summary>
		/// Copies both parts of the key, so a team key whose UserId is null also clears
		/// RESPONSIBLE_USER_ID.
		/// </summary>
		protected virtual void OnSelectionChanged(UserOrTeamId id)
		{
			this.ViewModel.RESPONSIBLE_USER_ID = id.UserId;
			this.ViewModel.ASSIGNED_TEAM_ID = id.TeamId;
		}

		public UserOrTeamId SelectedKey
		{
			get => (UserOrTeamId)this.GetValue(ActivitySetTaskView.SelectedKeyProperty);
			// Stores the key first so that SelectedValue resolves the new key, not the old one.
			set
			{
				this.SetValue(ActivitySetTaskView.SelectedKeyProperty, value);
				this.userLabel.Text = this.SelectedValue;
			}
		}

		/// <summary>
		/// Looks the key up among the grouped items; the result is null before the source exists or
		/// when no item matches.
		/// </summary>
		public string SelectedValue => this.userOrTeamListDataSource?.GetValueFromKey<UserOrTeamId, string>(new[] { this.SelectedKey });

		/// <summary>
		/// Must run before SelectedKey can show text.
		/// </summary>
		public void Load()
		{
			// A task with no responsible user falls back to the signed-in user.
			if (!this.ViewModel.RESPONSIBLE_USER_ID.HasValue)
			{
				this.ViewModel.RESPONSIBLE_USER_ID = AlrivanServices.UserSettings.User.USER_ID;
			}
			this.userOrTeamListDataSource = DataRing.CreateUserOrTeamDataRingListDataSourceFactory();
			// The key is built after the source so that the setter can resolve its display text; a
			// task given to a team is keyed by the team alone, as the list keys it.
			this.SelectedKey = new UserOrTeamId(this.ViewModel.ASSIGNED_TEAM_ID.HasValue ? null : this.ViewModel.RESPONSIBLE_USER_ID, this.ViewModel.ASSIGNED_TEAM_ID, null);
		}

		public ActivitySetTask ViewModel { get; private set; }

		/// <summary>
		/// If Load has not built the source, building it is retried behind a dialog. The selector
		/// opens only if a source exists afterwards.
		/// </summary>
		private async void ShowUserOrTeamSelectionInput()
		{
			if (this.userOrTeamListDataSource == null)
			{
				await AlrivanServices.DialogPresenter.ExecuteWithRetry(
					ResourceName.EMPTY_LIST.ToLocalized(),
					() => this.userOrTeamListDataSource = DataRing.CreateUserOrTeamDataRingListDataSourceFactory());
			}

			if (this.userOrTeamListDataSource != null)
			{
				await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<UserOrTeamId, string>>(
					ResourceName.EMPTY_LIST.ToLocalized(),
					this.OnAssignedToElementDialogValueSelected)
				{
					IsGroupingEnabled = true,
					GroupHeaderTemplate = new DataTemplate(typeof(SelectorHeaderCell)),
					ItemsSource = this.userOrTeamListDataSource,
					ItemTemplate = new DataTemplate(typeof(SelectorViewCell))
				});
			}
		}

		/// <summary>
		/// Updates the view model before SelectedKey refreshes the label, then closes the selector.
		/// </summary>
		private async void OnAssignedToElementDialogValueSelected(KeyValuePair<UserOrTeamId, string> kvp)
		{
			this.ViewModel.RESPONSIBLE_USER_ID = kvp.Key.UserId;
			this.ViewModel.ASSIGNED_TEAM_ID = kvp.Key.TeamId;
			this.SelectedKey = kvp.Key;
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
		}
	}
}
