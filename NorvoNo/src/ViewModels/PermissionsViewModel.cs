/*
 * Holds an entity's visibility mode (EVERYONE, OWNER, TEAM or INDIVIDUALS) with its team and user
 * ids, and turns them into display text and validation errors. CreateFromSecurable copies an
 * ISecurable's fields in. The VisibleTo and VisibleTeamId setters keep the team id and the cached
 * Team consistent with the mode. The resolved services are not serialized, so EnsureInitialized
 * re-resolves them lazily. Validate both checks and normalizes, clearing fields the chosen mode
 * doesn't use.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Reference;
using NorvoNo.Validation;
using Newtonsoft.Json;

namespace NorvoNo.ViewModels
{
	/// <summary>
	/// Opt-out serialization includes every public member unless it is marked to be ignored.
	/// </summary>
	[Serializable]
	[JsonObject(MemberSerialization.OptOut)]
	public class PermissionsViewModel
	{
		/// <remarks>
		/// Always call <see cref="EnsureInitialized"/> before accessing an instance of this field, in case the object was deserialized and the constructor was not called
		/// </remarks>
		[NonSerialized]
		protected ICustomResources customResources;
		[NonSerialized]
		protected IUserSettings userViewModel;

		public PermissionsViewModel()
		{
			EnsureInitialized();
		}

		/// <summary>
		/// Resolves each service only while its field is null. A deserialized instance, whose
		/// constructor didn't run, therefore gets its services on first use.
		/// </summary>
		public void EnsureInitialized()
		{
			if (customResources == null)
			{
				customResources = ServiceContainer.Resolve<ICustomResources>();
			}
			if (userViewModel == null)
			{
				userViewModel = ServiceContainer.Resolve<IUserSettings>();
			}
		}

		/// <summary>
		/// Returns null for a null entity. VisibleTo is assigned before VisibleTeamId, so the team
		/// id the setter clears is set again by the next assignment. The check after construction
		/// clears it once more.
		/// </summary>
		public static PermissionsViewModel CreateFromSecurable(ISecurable entity)
		{
			if (entity == null)
			{
				return null;
			}
			var permissions = new PermissionsViewModel()
				{
					VisibleTo = entity.VISIBLE_TO,
					VisibleTeamId = entity.VISIBLE_TEAM_ID,
					VisibleUserIds = entity.VISIBLE_USER_IDS
				};

			if (permissions.IsEveryone || permissions.IsOwner)
			{
				//These do not use teams so the Visible_Team_Id must be cleared or else the UI halts on loading this object
				permissions.VisibleTeamId = null;
			}

			return permissions;
		}

		private long? visibleTeamId;

		public long? VisibleTeamId
		{
			get { return visibleTeamId; }
			// A null team id also drops the cached Team, so VisibleTeamName returns null and the
			// display falls back to the mode text.
			set
			{
				EnsureInitialized();
				//Clearing the visibility team should clear the teams
				if (!value.HasValue)
				{
					team = null;
				}
				visibleTeamId = value;
			}
		}

		public string VisibleTeamName
		{
			get
			{
				if (team == null) return null;
				return team.TEAM_NAME;
			}
		}

		private string visibleUserIds;

		public string VisibleUserIds
		{
			get { return visibleUserIds; }
			set
			{
				visibleUserIds = value;
			}
		}

		private string visibleTo;

		public string VisibleTo
		{
			get { return visibleTo; }
			set
			{
				// Setting the mode to EVERYONE or OWNER in any letter case clears the team id
				// through VisibleTeamId, which also clears Team.
				visibleTo = value;
				if (visibleTo != null)
				{
					//These do not use teams so the Visible_Team_Id must be cleared or else the UI halts on loading this object
					if (IsEveryone || IsOwner)
					{
						VisibleTeamId = null;
					}
				}
			}
		}

		public bool TeamsAvailable => false;

		[NonSerialized]
		protected Team team;

		public Team Team
		{
			get { return team; }
			set { team = value; }
		}

		/// <summary>
		/// Shows the team name when a team is loaded. Otherwise it shows the localized label for
		/// the mode, looked up by the upper-cased value, or the raw value when no label exists.
		/// Individuals mode with a team id still set gives an empty string.
		/// </summary>
		public string DisplayValueForVisibleTo
		{
			get
			{
				EnsureInitialized();
				string result = "";
				if (!string.IsNullOrEmpty(VisibleTeamName))
				{
					result = VisibleTeamName;
				}
				else if (!IsVisibleToSelectUsers)
				{
					AutomatableResourceName option = null;
					if (VisibleTo != null) customResources.VisibleTo.TryGetValue(VisibleTo.ToUpperInvariant(), out option);
					result = option?.Text ?? VisibleTo;
				}
				// Never returns null; a null VisibleTo ends as an empty string.
				return result ?? "";
			}
		}

		public bool IsVisibleToSelectUsers
		{
			// True only in INDIVIDUALS mode while a team id is still set.
			get { return VisibleTeamId.HasValue && IsIndividuals; }
		}

		public IEnumerable<TeamMember> VisibleToTeamMembers => new List<TeamMember>();

		/// <summary>
		/// Mutates as it checks. EVERYONE and OWNER clear team and users, TEAM with a positive id
		/// clears users, and INDIVIDUALS with users listed clears the team. Null or unrecognized
		/// modes pass. At most one error is returned.
		/// </summary>
		public IEnumerable<ValidationError> Validate()
		{
			List<ValidationError> errors = new List<ValidationError>();
			var errorReason = string.Empty;
			var errorType = ValidationErrorType.None;

			if (VisibleTo != null)
			{
				var visibleTo = this.VisibleTo.ToUpperInvariant();
				switch (visibleTo)
				{
					case "EVERYONE":
					case "OWNER":
						VisibleTeamId = null;
						VisibleUserIds = string.Empty;
						break;
					case "TEAM":
						// Zero or negative ids count as no team, for example 0 gives the
						// team-required error.
						if (!VisibleTeamId.HasValue || VisibleTeamId.Value <= 0)
						{
							errorReason = ResourceName.Msg_VisibleTeamRequired.ToLocalized();
							errorType = ValidationErrorType.PermissionsIncorrectTeam;
						}
						else
						{
							VisibleUserIds = string.Empty;
						}
						break;
					case "INDIVIDUALS":
						if (string.IsNullOrEmpty(VisibleUserIds) || VisibleUserIds.Split(',').Length == 0)
						{
							// A team id that is still set lets individuals mode pass without
							// listed users.
							if (!VisibleTeamId.HasValue)
							{
								errorReason = ResourceName.Msg_VisibleUserLimitRequired.ToLocalized();
								errorType = ValidationErrorType.PermissionsIncorrectIndividual;
							}
						}
						else
						{
							VisibleTeamId = null;
						}
						break;
				}
			}

			if (!string.IsNullOrWhiteSpace(errorReason))
			{
				errors.Add(new ValidationError
					{
						Message = errorReason,
						ErrorType = errorType,
						PropertyName = ResourceName.Permissions.ToLocalized(),
						PropertyValue = errorReason
					});
			}

			return errors;
		}

		/// <summary>
		/// Reads the backing field with a case-insensitive match, so "individuals" counts the same
		/// as "INDIVIDUALS".
		/// </summary>
		public bool IsIndividuals
		{
			get { return visibleTo != null && visibleTo.Equals("INDIVIDUALS", StringComparison.InvariantCultureIgnoreCase); }
		}

		public bool IsEveryone
		{
			get { return visibleTo != null && visibleTo.Equals("EVERYONE", StringComparison.InvariantCultureIgnoreCase); }
		}

		public bool IsOwner
		{
			get { return visibleTo != null && visibleTo.Equals("OWNER", StringComparison.InvariantCultureIgnoreCase); }
		}
	}
}
