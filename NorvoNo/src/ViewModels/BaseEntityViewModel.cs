/*
 * Wraps one business entity for editing, loading and change tracking. The constructor creates an
 * empty entity and calls the virtual SetDefaults, so overrides of it run before a derived
 * constructor's body. Loading goes through FetchObject and SetObject, then OnObjectLoaded. A
 * change is detected by comparing a hash of the serialized entity with a snapshot taken by
 * ResetChangeTracking.
 */
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using System;

namespace NorvoNo.ViewModels
{
	[Serializable]

	[JsonObject(MemberSerialization.OptOut)]
	public abstract class BaseEntityViewModel<TEntity> : BaseViewModel, IViewModelWithEntity<TEntity>
		where TEntity : class, IBusinessEntity, new()
	{
		protected readonly UserSettingsViewModel userViewModel;

		public BaseEntityViewModel()
		{
			userViewModel = AlrivanServices.UserSettings;
			Object = new TEntity();
			SetDefaults();
		}

		public TEntity Object
		{
			// Backed by the explicit interface property, so the typed and untyped views share one
			// stored value.
			get { return (TEntity)((IViewModelWithEntity)this).Object; }
			set { ((IViewModelWithEntity)this).Object = value; }
		}

		object IViewModelWithEntity.Object { get; set; }

		[JsonIgnore]
		public override long? VersionNumber
		{
			// A non-versioned entity reports 0, and a missing entity reports null.
			get
			{
				if (Object is IVersionedEntity versioned)
				{
					return versioned.DATE_UPDATED_UTC.Truncate(TimeSpan.FromSeconds(1)).Ticks;
				}
				else if (Object != null)
				{
					return 0L;
				}

				return null;
			}
		}

		[JsonProperty]
		private int objectHashCode;

		[JsonIgnore]
		public bool IsNew
		{
			get { return ObjectID == 0L; }
		}

		[JsonIgnore]
		public bool IsModified
		{
			get
			{
				// Pending edits are merged into the entity first, so that the hash reflects them.
				MergeChanges();
				return objectHashCode != this.GetHashCode();
			}
		}

		public void ResetChangeTracking()
		{
			MergeChanges();
			// The snapshot field is serialized with the view model, so a restored instance keeps
			// its baseline.
			objectHashCode = GetHashCode();
		}

		public override int GetHashCode()
		{
			// Depends on content: instances with equal serialized entities hash alike, and the
			// value changes whenever the entity changes.
			return UtilityFunctions.GetHashCodeFromSerializedObject(SerializeObjectForChangeTracking());
		}
		
		protected virtual string SerializeObjectForChangeTracking()
		{
			return UtilityFunctions.SerializeForChangeTracking(Object);
		}

		public override long ObjectID
		{
			get
			{
				// The entity's own ID takes precedence over the stored one; the setter keeps the
				// two in step.
				if (Object != null)
					return Object.ID;
				else
					return base.ObjectID;
			}
			set
			{
				base.ObjectID = value;
				if (Object != null && Object.ID != value)
					Object.ID = value;
			}
		}

		public virtual bool LoadObject()
		{
			// With an ID of 0 nothing is fetched, and the empty entity counts as loaded. A missing
			// record or a throwing SetObject returns false and leaves IsObjectLoaded false; a
			// throw is also reported as a warning.
			if (ObjectID != 0)
			{
				TEntity obj = FetchObject(ObjectID);
				if (obj == null)
				{
					IsObjectLoaded = false;
					return false;
				}

				try
				{
					SetObject(obj);
				}
				catch (Exception ex)
				{
					AlrivanServices.CrashReporter.ReportWarning(ex);
					IsObjectLoaded = false;
					return false;
				}
			}

			OnObjectLoaded();
			return true;
		}

		protected virtual TEntity FetchObject(long id)
		{
			// Derived classes must override this, because LoadObject calls it for any non-zero ID.
			throw new NotImplementedException();
		}

		protected virtual long SaveObject(TEntity obj)
		{
			throw new NotImplementedException();
		}

		public virtual void LoadObject(TEntity obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			SetObject(obj);
			OnObjectLoaded();
		}

		protected bool CanReadDatabase
		{
			get { return !(AlrivanServices.PlatformResolver.IsExtension); }
		}

		public bool IsObjectLoaded { get; protected set; }

		public virtual void SetDefaults()
		{
			if (CanReadDatabase)
			{
				LoadCustomFieldsViewModel();
			}
		}

		protected virtual void OnObjectLoaded()
		{
			IsObjectLoaded = true;
			// Records whether the loaded entity had no ID yet.
			DidCreateNew = IsNew;
		}

		protected virtual void SetObject(TEntity obj)
		{
			Object = obj;
		}
		
		protected virtual void LoadCustomFieldsViewModel()
		{
		}
		
		public virtual void MergeChanges()
		{
		}

		public bool DidCreateNew { get; set; }
	}
}
