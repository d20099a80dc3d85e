/*
 * Holds one push notification record whose type and subject type travel as strings, with typed
 * enum views built from them. Both typed views parse their string on first read and cache the
 * result, so a later change to TYPE or SUBJECT_TYPE made directly is not seen by a view that has
 * already been read.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using Newtonsoft.Json;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
	[Serializable]
	[ProtoContract]
	[JsonObject(MemberSerialization.OptOut)]
	[EndPoint("PushNotifications")]
	public class Notification : BusinessEntityBase, IVersionedEntity
	{
		[ProtoMember(1)]
		[MasterKey]
		public long NOTIFICATION_ID { get; set; }

		[ProtoMember(2)]
		public string TYPE { get; set; }

		[ProtoMember(3)]
		public DateTime DATE_CREATED_UTC { get; set; }

		[ProtoMember(4)]
		public DateTime DATE_UPDATED_UTC { get; set; }

		[ProtoMember(5)]
		public string MESSAGE { get; set; }

		[ProtoMember(6)]
		public long? SUBJECT_ID { get; set; }

		[ProtoMember(7)]
		public string SUBJECT_TYPE { get; set; }

		[ProtoMember(8)]
		public bool IS_READ { get; set; }

		public NotificationType NotificationType
		{
			get
			{
				if (!_notificationType.HasValue)
				{
					NotificationType updatedNotificationType;
					// The parse ignores case. A null, empty or unrecognised TYPE becomes Undefined
					// rather than throwing.
					if (!String.IsNullOrEmpty(this.TYPE) && Enum.TryParse<NotificationType>(this.TYPE, true, out updatedNotificationType))
					{
						_notificationType = updatedNotificationType;
					}
					else
					{
						_notificationType = NotificationType.Undefined;
					}
				}
				return this._notificationType.Value;
			}
			set
			{
				_notificationType = value;
				// This keeps the serialized TYPE string in step with the cached enum value.
				TYPE = _notificationType.ToString();
			}
		}

		private NotificationType? _notificationType;

		public Reference.ObjectType SubjectType
		{
			get
			{
				if (!_subjectType.HasValue)
				{
					// There is no setter, so this cache is filled only here.
					_subjectType = (this.SUBJECT_TYPE).ToObjectType();
				}
				return this._subjectType.Value;
			}
		}

		private Reference.ObjectType? _subjectType;
	}
}
