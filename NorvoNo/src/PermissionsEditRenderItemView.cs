/*
 * A form row that shows a record's visibility setting and lets the user change it through chained
 * selector dialogs. Tapping the value loads teams once, adding a TEAM choice if any exist, and
 * then lists the visibility choices. TEAM and INDIVIDUALS open a second selector; other choices
 * apply at once. Every path writes into the shared PermissionsInfo, clears the fields of the other
 * modes and calls UpdateValue, which refreshes the label and raises PermissionsChanged and Edited.
 * The option list is filled only in Create, so a view built by the constructor alone has no
 * choices to show.
 */
using NorvoNo.BL;
using NorvoNo.Presentation;
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using System.Linq;
using CSharpForMarkup;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using IndexPath = System.Int32;

namespace NorvoNo
{
	public class PermissionsEditRenderItemView : EntityRenderItemView, IEditable, IErrorMessageView, ICleanable
	{

		Label titleView;
		EditLabel valueView;
		EditFieldHelpView editFieldHelpView;
		EditFieldErrorView editFieldErrorView;

		/// <summary>
		/// Key/label pairs whose keys are the VISIBLE_TO codes matched in UpdateValue. When teams
		/// exist, TEAM is inserted at index 2, giving the order EVERYONE, OWNER, TEAM, INDIVIDUALS.
		/// </summary>
		List<KeyValuePair<string, string>> simplePermissionsOptions;
		/// <summary>
		/// Holds the key chosen in the first dialog, because OnTeamSelected and
		/// OnUserSelectionConfirmed run after that dialog has closed.
		/// </summary>
		string currentSelection;
		/// <summary>
		/// Stays null until a load succeeds, so each tap retries the load until one does.
		/// </summary>
		Dictionary<long, TeamLite> teams;
		Dictionary<long, UserLite> users;
		/// <summary>
		/// Holds the ticked rows of the individuals dialog and is cleared and refilled each time
		/// that dialog opens.
		/// </summary>
		HashSet<ItemHolder<long>> pendingSelectedItems = new HashSet<ItemHolder<long>>();


		public event Action<PermissionsInfo> PermissionsChanged;
		public event Action<IEditable> Edited;

		public static PermissionsEditRenderItemView Create(string title, PermissionsInfo permissions, Action<PermissionsInfo> updateAction, string automationId = null)
		{
			// Permissions is assigned before updateAction is attached, so the UpdateValue run by
			// its setter does not report the initial value to the caller. Placeholder repeats the
			// title as the hint for an empty value.
			var view = new PermissionsEditRenderItemView { Title = title, Placeholder = title, Permissions = permissions, AutomationId = automationId };
			view.PermissionsChanged += updateAction;
			view.simplePermissionsOptions = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("EVERYONE", ResourceName.Activity_TaskList_VisibilityOptions_EveryOne.ToLocalized()),
				new KeyValuePair<string, string>("OWNER", ResourceName.Shared_OnlyMe.ToLocalized()),
				new KeyValuePair<string, string>("INDIVIDUALS", ResourceName.Editors_TaskEdit_IndividialsLabel.ToLocalized()),
			};
			return view;
		}

		public PermissionsEditRenderItemView()
		{
			this.Content = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions = DictRowHelpers.ToRowDefinitions<Row>(new Dictionary<Row, GridLength>()
				{
					{Row.Title, GridLength.Auto},
					{Row.Value, GridLength.Auto},
				}),

				Children =
				{
					new Label{TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary}
						.Margin(0)
						.FillExpandH() 
						.Font(FormThemes.EditTitleTextSize)
						.Assign(out titleView)
						.Row(Row.Title),

					new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						Spacing = 0,
						Children =
						{
							new EditLabel 
							{
								TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
								PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
								Command = new Command(OnClick)
							}
							.Margin(0)
							.FillExpandH() 
							.Font(16)
							.Assign(out valueView),
							
							new EditFieldHelpView
							{ 
								IsVisible = false 
							}
							.CenterV()
							.Assign(out editFieldHelpView)
							.Right(),
						}
					}
					.Row(Row.Value),

					new EditFieldErrorView
					{
						IsVisible = false,
					}
					.CenterV()
					.Assign(out editFieldErrorView)
					.Right()
				}
			}
			.FillExpandH()
			.Padding(FormThemes.EditItemViewThickness);

			// On iOS the error view spans from the title row across two rows; on other platforms
			// it sits in the value row.
			if (Device.RuntimePlatform == Device.iOS)
			{
				this.valueView.FontAttributes = FontAttributes.Bold;
				this.valueView.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;
				this.editFieldErrorView.Row(Row.Title, 2);
			}
			else
			{
				this.editFieldErrorView.Row(Row.Value);
			}

			this.valueView.TextChanged += OnValueTextChanged;
			// The title starts hidden and appears only once the value has text, so it acts as a
			// floating label over the placeholder.
			UpdateTitleViewOpacity(null);
		}

		void OnValueTextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateTitleViewOpacity(e.NewTextValue);
			// Any text change clears the error, including changes made by UpdateValue.
			ErrorMessage = null;
		}

		void UpdateTitleViewOpacity(string value)
		{
			// An empty or null value gives opacity 0, and text such as "A" gives 1.
			this.titleView.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;
		}

		enum Row { Title, Value }

		public string Title
		{
			get
			{
				return this.titleView.Text;
			}
			set
			{
				this.titleView.Text = value;
				this.editFieldHelpView.Title = value;
			}
		}

		public string Value
		{
			get
			{
				return this.valueView.Text;
			}
			set
			{
				this.valueView.Text = value;
			}
		}

		public string Placeholder
		{
			get
			{
				return this.valueView.Placeholder;
			}
			set
			{
				this.valueView.Placeholder = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this.editFieldErrorView.ErrorMessage;
			}
			set
			{
				// The error view is visible exactly when the message is non-empty.
				this.editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
				this.editFieldErrorView.ErrorMessage = value;
			}
		}

		public void Cleanup()
		{
			this.valueView.TextChanged -= OnValueTextChanged;
			this.Edited = null;
			this.PermissionsChanged = null;
		}

		async void OnClick()
		{
			// Teams are requested only while none are cached. If every retry fails, teams stays
			// null and the selector below is skipped.
			if (this.teams == null)
			{
				await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Shared_PrivacyTitle.ToLocalized(), () =>
				{
					var task = AlrivanServices.DataRing.GetAll<TeamLite>(true);
					task.GetAwaiter().GetResult();
					if (task.Result.Success)
					{
						this.teams = task.Result.Data.ToDictionary(x => x.TEAM_ID);
						// teams becomes non-null after the first successful load, so this insert
						// runs at most once per view and only when at least one team came back.
						if (this.teams.Any())
							simplePermissionsOptions.Insert(2, new KeyValuePair<string, string>("TEAM", ResourceName.Shared_Team.ToLocalized()));
					}
				});
			}
			if (this.teams != null)
			{
				// Preselects the option whose key equals VISIBLE_TO. With no match, FirstOrDefault
				// yields a default pair with a null key.
				await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<string, string>>(ResourceName.Shared_PrivacyTitle.ToLocalized(), OnPermissionsTypeSelected)
				{
					SelectedItem = simplePermissionsOptions.FirstOrDefault(x => x.Key == this.permissions.VISIBLE_TO),
					ItemsSource = simplePermissionsOptions,
					ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
				});
			}
		}


		async void OnPermissionsTypeSelected(KeyValuePair<string, string> selection)
		{
			currentSelection = selection.Key;

			// The first dialog is dismissed before any second dialog is shown.
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

			if (string.Equals(selection.Key, "TEAM", StringComparison.OrdinalIgnoreCase))
			{
				// A missing team id falls back to -1, so a team is preselected only if one has
				// that key.
				var selectedTeam = this.permissions.VISIBLE_TEAM_ID ?? -1;
				await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<long, TeamLite>>(ResourceName.Dialogs_SelectTeam_Title.ToLocalized(), OnTeamSelected)
				{
					CanSearch = true,
					WrapContentHeight = false,
					SelectedItem = teams.FirstOrDefault(x => x.Key == selectedTeam),
					ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
					ValueConverter = new SelectorViewCellValueConverter(),
					ItemsSource = teams,
				});
			}
			else if (string.Equals(selection.Key, "INDIVIDUALS", StringComparison.OrdinalIgnoreCase))
			{
				if (this.users == null)
				{
					await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.Dialogs_MarkComplete_Users.ToLocalized(), () =>
					{
						var task = AlrivanServices.DataRing.GetAll<UserLite>(true);
						task.GetAwaiter().GetResult();
						if (task.Result.Success)
							this.users = task.Result.Data.ToActiveUsers(null, null, false)
								.ToDictionary(x => x.USER_ID);
					});
				}

				if (this.users != null)
				{
					pendingSelectedItems.Clear();

					// VISIBLE_USER_IDS is the comma-separated string written by
					// OnUserSelectionConfirmed, parsed back into ids here.
					var selectedIds = permissions.VISIBLE_USER_IDS.ToLongList();
					// Rows are sorted by name. Rows that are already selected are seeded into
					// pendingSelectedItems, so confirming with no taps keeps the current users.
					var itemHolders = users.OrderBy(x => x.Value.NAME).Select(x =>
					{
						var isSelected = selectedIds.Contains(x.Value.USER_ID);
						var holder = new ItemHolder<long>
						{
							Item = x.Key,
							Label = x.Value.NAME,
							IsSelected = isSelected,
						};
						if (isSelected)
						{
							pendingSelectedItems.Add(holder);
						}
						return holder;
					}).ToList();

					// The variable is declared before it is assigned so the tap handler can reach
					// page.ListView.
					SelectorPage<ItemHolder<long>> page = null;
					page = new SelectorPage<ItemHolder<long>>(ResourceName.Dialogs_MarkComplete_Participants.ToLocalized(), x =>
					{
						if (x != null)
						{
							x.IsSelected = !x.IsSelected;
							if (x.IsSelected)
								pendingSelectedItems.Add(x);
							else
								pendingSelectedItems.Remove(x);
							// Clearing the list selection lets the same row be tapped again to
							// toggle it back.
							page.ListView.SelectedItem = null;
						}
					})
					{
						CanSearch = true,
						WrapContentHeight = false,
						ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
						ItemsSource = itemHolders,
						ShowOkButton = true,
						ValueConverter = new SelectorViewCellValueConverter(),
					};
					// Only the Ok button commits; leaving the dialog any other way changes nothing
					// in permissions.
					page.OkTapped += OnUserSelectionConfirmed;

					await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(page);
				}
			}
			else
			{
				// EVERYONE and OWNER carry no team or user data, so those fields are cleared to
				// leave only the chosen mode.
				this.permissions.VISIBLE_TO = selection.Key;
				this.permissions.VISIBLE_TEAM_ID = null;
				this.permissions.VISIBLE_TEAM_NAME = null;
				this.permissions.VISIBLE_USER_IDS = null;
				this.permissions.VISIBLE_USER_NAMES = null;
				UpdateValue();
			}
		}

		async void OnTeamSelected(KeyValuePair<long, TeamLite> item)
		{
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

			// For example, with currentSelection "TEAM" and a team keyed 7, VISIBLE_TEAM_ID
			// becomes 7 and the user fields are nulled.
			this.permissions.VISIBLE_TO = currentSelection;
			this.permissions.VISIBLE_TEAM_ID = item.Key;
			this.permissions.VISIBLE_TEAM_NAME = item.Value.TEAM_NAME;
			this.permissions.VISIBLE_USER_IDS = null;
			this.permissions.VISIBLE_USER_NAMES = null;
			UpdateValue();
		}

		async void OnUserSelectionConfirmed()
		{
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

			// The ids follow the set's enumeration order, not the name order shown in the dialog.
			var selectedIds = pendingSelectedItems.Select(x => x.Item).ToList();
			this.permissions.VISIBLE_TO = currentSelection;
			this.permissions.VISIBLE_TEAM_ID = null;
			this.permissions.VISIBLE_TEAM_NAME = null;
			this.permissions.VISIBLE_USER_IDS = selectedIds.ToCommaSeparatedString();
			// Every pending id came from a key of users, so each lookup here finds its user.
			this.permissions.VISIBLE_USER_NAMES = selectedIds.Select(x => users[x].NAME).ToList();
			UpdateValue();
		}

		public PermissionsInfo Permissions
		{
			get { return this.permissions; }
			set
			{
				this.permissions = value;
				// Assigning runs UpdateValue, which notifies any handlers already attached.
				UpdateValue();
			}
		}


		PermissionsInfo permissions;

		void UpdateValue()
		{
			// A null PermissionsInfo clears the label and raises Edited but not
			// PermissionsChanged.
			if (Permissions == null)
			{
				Value = null;
			}
			else
			{
				if (string.Equals(Permissions.VISIBLE_TO, "EVERYONE", StringComparison.OrdinalIgnoreCase))
				{
					Value = ResourceName.Activity_TaskList_VisibilityOptions_EveryOne.ToLocalized();
				}
				else if (string.Equals(Permissions.VISIBLE_TO, "OWNER", StringComparison.OrdinalIgnoreCase))
				{
					Value = ResourceName.Shared_OnlyMe.ToLocalized();
				}
				else if (string.Equals(Permissions.VISIBLE_TO, "INDIVIDUALS", StringComparison.OrdinalIgnoreCase))
				{
					// Joins the stored names, so ["A","B"] becomes "A, B"; null names give an
					// empty string.
					Value = string.Join(", ", Permissions.VISIBLE_USER_NAMES ?? Enumerable.Empty<string>());
				}
				else if (string.Equals(Permissions.VISIBLE_TO, "TEAM", StringComparison.OrdinalIgnoreCase))
				{
					Value = Permissions.VISIBLE_TEAM_NAME;
				}
				// This event fires for any non-null value, including a VISIBLE_TO code not matched
				// above, in which case Value keeps its previous text.
				this.PermissionsChanged?.Invoke(Permissions);
			}
			this.Edited?.Invoke(this);
		}
	}
}
