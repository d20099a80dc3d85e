/*
 * Adds saving, ownership and visibility permissions to an entity view model. PerformSave copies
 * the permissions into the entity and fills in the owner and visible users if they are missing. It
 * then saves through SaveObject and resets change tracking, so IsModified is false right after a
 * save. Permissions are built from the entity when they are first read.
 */
using System;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;

namespace NorvoNo.ViewModels
{
	public abstract partial class BaseEntityWithRelatedViewModel<TEntity> : BaseEntityViewModel<TEntity>, IViewModelWithLink
		where TEntity : class, IFullSyncableEntity, IEntityId, new()
	{
		private PermissionsViewModel permissions;

		public abstract RelatedObject CurrentObject { get; }

		public BaseEntityWithRelatedViewModel()
		{
		}

		public bool FlaggedForSync { get; set; }

		public bool FlaggedForFullSync { get; set; }

		[JsonIgnore]
		public virtual bool NeedsSync
		{
			get { return false; }
		}

		protected SaveKind PerformSave()
		{
			TEntity newlySaved;
			return PerformSave(out newlySaved);
		}

		protected SaveKind PerformSave(out TEntity newlySaved)
		{
			MergeChanges();
			SetOwner();
			SetSecurableInfo();
			CheckForIdMismatch();
			// Decided before SaveObject, because saving assigns the ID that IsNew reads.
			var saveKind = IsNew ? SaveKind.Insert : SaveKind.Update;
			ObjectID = SaveObject(Object);
			newlySaved = Object;
			SetTeamIfSecurable(newlySaved as ISecurable);
			TrackIfNew(saveKind, newlySaved);
			// Runs last, so the snapshot includes the saved ID and team.
			ResetChangeTracking();
			return saveKind;
		}

		private void TrackIfNew<T>(SaveKind saveKind, T entity)
			where T : class, IBusinessEntity
		{
			// When uitesting, it's important to track the object IDs of newly created entities.
			if (AlrivanServices.PlatformResolver.IsUITest && saveKind == SaveKind.Insert)
			{
				Track(entity);
			}
		}

		private void CheckForIdMismatch()
		{
			// When an ID is set but EntityId is 0, this reports a warning with the entity's JSON,
			// which stays empty if serializing fails. The exception is thrown and caught locally,
			// and the save continues.
			if (Object.ID > 0 || ObjectID > 0)
			{
				if (Object.EntityId == 0)
				{
					// Sanity check to make sure we didn't screw up and use the wrong ID here.
					var objectJson = string.Empty;

					try
					{
						objectJson = Serializer.ObjectToJson(Object);
					}
					catch (Exception)
					{
					}

					try
					{
						throw new Exception("Unexpected ID mismatch.");
					}
					catch (Exception ex)
					{
						AlrivanServices.CrashReporter.ReportWarning(ex, "RecordJSON", objectJson);
					}
				}
			}
		}

		public void SetPermissionsToObject()
		{
			permissions = PermissionsViewModel.CreateFromSecurable(Object as ISecurable);
		}

		public PermissionsViewModel Permissions
		{
		    get
			{
				// Built from the entity on first read.
				if (permissions == null)
				    SetPermissionsToObject();
			    return permissions;
			}
			set { this.permissions = value; }
		}

		private void SetOwner()
		{
			var ownable = Object as IOwnable;
			// Only an unset owner, 0, is replaced with the current user.
			if (ownable != null && ownable.OWNER_USER_ID == 0)
			{
				ownable.OWNER_USER_ID = userViewModel.UserID;
			}
		}

		private void SetSecurableInfo()
		{
			if (Permissions != null && Permissions.VisibleUserIds == null)
			{
				// Defaults visibility to the current user's ID as a string when no visible users
				// are set.
				Permissions.VisibleUserIds = userViewModel.UserID.ToString();
			}
		}

		private void SetTeamIfSecurable(ISecurable newlySaved)
		{
			if (Object is ISecurable && newlySaved != null)
			{
				Permissions.VisibleTeamId = newlySaved.VISIBLE_TEAM_ID;
			}
		}

		public override void MergeChanges()
		{
			base.MergeChanges();
			var permittable = Object as ISecurable;
			if (permittable != null)
			{
				// Copies the permission settings into securable entities, so saving and hashing
				// see them.
				permittable.VISIBLE_TO = Permissions.VisibleTo;
				permittable.VISIBLE_TEAM_ID = Permissions.VisibleTeamId;
				permittable.VISIBLE_USER_IDS = Permissions.VisibleUserIds;
			}
		}

		public override bool IsEditable
		{
			// Entities that are not IAdvancedSecurable count as editable and deletable.
			get { return (Object as IAdvancedSecurable)?.CAN_EDIT ?? true; }
		}

		public override bool IsDeletable
		{
			get { return (Object as IAdvancedSecurable)?.CAN_DELETE ?? true; }
		}

		public RelatedObject LinkedRecord { get; set; }
	}
}
