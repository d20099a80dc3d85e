/*
 * Edits an assignment through three stacked inputs: a user-or-team selector, an owner-visible
 * switch and a unique-or-copy choice. Any change in the three inputs refreshes the visibility of
 * the last two and raises OnModified. Picking a user or team also resets the copy choice to
 * "unique". SetValues loads an existing assignment and shows the self label when the user is the
 * signed-in one.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Presentation;
using Xamarin.Forms;

namespace NorvoNo
{
	public class AssignmentEditRenderItemView : EditRenderItemView
	{
		private BooleanEditRenderItemView ownerVisibleInputElement;
		private SelectionInputEditRenderItemView<UserOrTeamId, string> userOrTeamSelectionInputElement;
		private SelectionInputEditRenderItemView<string,string> copyToTeamSelectionInput;

		/// <summary>
		/// Cleared in Cleanup, so handlers are not kept past the view's life.
		/// </summary>
		public event Action OnModified;

		public AssignmentEditRenderItemView()
		{
			this.CreateElements();

			this.Content = new StackLayout
			{
				Children = {
					this.userOrTeamSelectionInputElement,
					this.ownerVisibleInputElement,
					this.copyToTeamSelectionInput
				}
			};
		}

		/// <summary>
		/// Child cleanups use ?. because they run after the base cleanup and the fields may be
		/// null.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			this.OnModified = null;
			this.ownerVisibleInputElement?.Cleanup();
			this.copyToTeamSelectionInput?.Cleanup();
			this.userOrTeamSelectionInputElement?.Cleanup();
		}

		private void CreateElements()
		{
			// Starts from UserOrTeamId.Empty and gets its items from the shared user-or-team
			// factory.
			this.userOrTeamSelectionInputElement = new SelectionInputEditRenderItemView<UserOrTeamId, string>
			{
				SelectedKey = UserOrTeamId.Empty,
				ItemsSourceFactory = DataRing.CreateUserOrTeamDataRingListDataSourceFactory
			};
			this.userOrTeamSelectionInputElement.SelectionChanged += this.InnerUserOrTeamSelectionChanged;

			this.ownerVisibleInputElement = BooleanEditRenderItemView.Create(ResourceName.ASSIGNMENT_VISIBLE_TO_OWNER.ToLocalized(), false, this.InnerOwnerVisibleChanged, null, true);

			// The keys "unique" and "copy" are the strings CopyToTeam returns.
			var teamCopyList = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("unique", ResourceName.COPY_TO_TEAM_LABEL_UNIQUE.ToLocalized()),
				new KeyValuePair<string, string>("copy", ResourceName.COPY_TO_TEAM_LABEL_COPIES.ToLocalized())
			};
			this.copyToTeamSelectionInput = new SelectionInputEditRenderItemView<string,string>()
			{
				Title = ResourceName.COPY_TO_TEAM_LABEL.ToLocalized(),
				SelectedKey = "unique",
				ItemsSource = teamCopyList
			};
			this.copyToTeamSelectionInput.SelectionChanged += this.InnerCopyToTeamChanged;
		}

		private void InnerOwnerVisibleChanged(bool value)
		{
			this.UpdateChildVisiblity();
			this.OnModified?.Invoke();
		}

		private void InnerCopyToTeamChanged(string selection)
		{
			this.UpdateChildVisiblity();
			this.OnModified?.Invoke();
		}

		/// <summary>
		/// A new user or team discards any earlier copy choice.
		/// </summary>
		private void InnerUserOrTeamSelectionChanged(UserOrTeamId userOrTeamId)
		{
			this.UpdateChildVisiblity();
			this.copyToTeamSelectionInput.SelectedKey = "unique";
			this.OnModified?.Invoke();
		}

		public UserOrTeamId SelectedUserOrTeam => this.userOrTeamSelectionInputElement.SelectedKey;
		public string CopyToTeam => this.copyToTeamSelectionInput.SelectedKey;
		public string Title
		{
			get => this.userOrTeamSelectionInputElement.Title;
			set => this.userOrTeamSelectionInputElement.Title = value;
		}

		public string UserValue
		{
			get => this.userOrTeamSelectionInputElement.Value;

			set => this.userOrTeamSelectionInputElement.Value = value;
		}

		public bool OwnerVisible
		{
			get => this.ownerVisibleInputElement.IsChecked;
			set => this.ownerVisibleInputElement.IsChecked = value;
		}

		/// <summary>
		/// For userId 42 when the signed-in user is 42, the display text becomes the self label
		/// before the key is built. The copy choice is set only for team keys, defaulting to
		/// "unique" when copyToTeam is null; for user keys it keeps its current value.
		/// </summary>
		public void SetValues(string displayValue, long? userId, long? teamId, string copyToTeam)
		{
			if (userId.HasValue)
			{
				if (userId == AlrivanServices.UserSettings.User.USER_ID)
				{
					displayValue = ResourceName.SELF_USER_DETAIL_LABEL.ToLocalized();
				}
			}
			var key = new UserOrTeamId(userId, teamId, displayValue);
			this.userOrTeamSelectionInputElement.SelectedKey = key;
			this.userOrTeamSelectionInputElement.Value = displayValue;

			if (key.TeamId.HasValue)
			{
				this.copyToTeamSelectionInput.SelectedKey = copyToTeam ?? "unique";
			}

			this.UpdateChildVisiblity();
		}

		/// <summary>
		/// The owner switch shows only for a user other than the signed-in one: user 7 while signed
		/// in as 42 shows it, user 42 hides it, and a team key hides it. The copy choice shows only
		/// when a team is selected.
		/// </summary>
		private void UpdateChildVisiblity()
		{
			this.ownerVisibleInputElement.IsVisible = this.SelectedUserOrTeam.UserId.HasValue
				&& this.SelectedUserOrTeam.UserId != AlrivanServices.UserSettings.User.USER_ID;
			this.copyToTeamSelectionInput.IsVisible = this.SelectedUserOrTeam.TeamId.HasValue;
		}
	}
}
