/*
 * Base for view models returned as search results. It holds the record ID and permission flags
 * that default to read-only or empty. Its helpers report created entities to the UI test agent,
 * and only during UI test runs.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;

namespace NorvoNo.ViewModels
{
	[Serializable]

	[JsonObject(MemberSerialization.OptOut)]
	public abstract class BaseViewModel : IFullItemQueryResult
	{
		[ColumnBinding("ID")]
		public virtual long ObjectID { get; set; }
		public virtual bool ContainsItemDetails(ISearchResult item)
		{
			// A search result matches on either the main ID or the secondary ID.
			return (item.ObjectID == this.ObjectID || item.ObjectID == this.SecondObjectID);
		}
		public long? SecondObjectID { get; set; }

		public virtual bool CanViewDetails
		{
			get { return true; }
		}

		public virtual bool IsEditable
		{
			get { return false; }
		}

		public virtual bool IsDeletable
		{
			get { return false; }
		}

		public virtual string PrivateDetailsError
		{
			get
			{
				return null;
			}
		}

		public ISearchQuery SearchQuery { get; set; }
		public string MatchedColumn { get; set; }
		public string MatchedValue { get; set; }
		public bool IsPlaceholder { get; set; }
		public bool IsLoadMore { get; set; }

		public virtual long? VersionNumber
		{
			get { return null; }
		}

		protected void Track<T>(T entity)
			where T : class, IBusinessEntity
		{
			// Does nothing outside UI test runs or for a null entity; the list overload tracks
			// each item.
			if (AlrivanServices.PlatformResolver.IsUITest && entity != null)
			{
				TrackEntity(entity);
			}
		}

		protected void Track<T>(List<T> list)
			where T : class, IBusinessEntity
		{
			if (AlrivanServices.PlatformResolver.IsUITest && list != null)
			{
				foreach (var entity in list)
				{
					TrackEntity(entity);
				}
			}
		}

		protected virtual void TrackEntity<T>(T entity)
			where T : class, IBusinessEntity
		{
			// Virtual, so derived classes can send tracked entities elsewhere.
			AlrivanServices.UITestAppAgent.TrackEntity(entity);
		}
	}
}
