/*
 * Holds push-notification settings that are serialized with protobuf and exchanged with the
 * "PushRegistration" endpoints. PushRegistration pairs a device token and per-device sound and
 * vibrate options with the account-level PushNotificationSettings. HasEnabledNotifications is true
 * only when the master ENABLED switch is on and HasAnyEnabled finds at least one flag that counts
 * for the running app.
 */
using ProtoBuf;
using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using static NorvoNo.AlrivanServices;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
	[ProtoContract, Serializable]
	[EndPoint("PushRegistration/Settings")]
	public class PushNotificationSettings
	{
		[ProtoMember(1)] public bool ENABLED { get; set; }
		[ProtoMember(2)] public PushNotificationEnabledFlags ENABLED_FLAGS { get; set; }
		[ProtoMember(3)] public AutoFollowSettings AUTO_FOLLOW_SETTINGS { get; set; }

		[JsonIgnore]
		public bool HasEnabledNotifications
		{
			// Because && short-circuits, ENABLED_FLAGS is read only when ENABLED is true, so a
			// null ENABLED_FLAGS throws only in that case.
			get { return ENABLED && ENABLED_FLAGS.HasAnyEnabled; }
		}
	}

	[ProtoContract, Serializable]
    public class PushNotificationEnabledFlags
    {
		[ProtoMember(1)] public bool TASK_REMINDER { get; set; }
		[ProtoMember(2)] public bool TASK_ASSIGNMENT { get; set; }
		[ProtoMember(3)] public bool LEAD_ASSIGNMENT { get; set; }
		[ProtoMember(4)] public bool PROJECT_ASSIGNMENT { get; set; }
		[ProtoMember(5)] public bool OPPORTUNITY_ASSIGNMENT { get; set; }
		[ProtoMember(6)] public bool RECORD_UPDATED { get; set; }
		[ProtoMember(7)] public bool LINK_ADDED { get; set; }
		[ProtoMember(8)] public bool ITEM_ADDED_TO_QUEUE { get; set; }

		[JsonIgnore]
		public bool HasAnyEnabled
		{
			get
			{
				// Which flags count depends on the app: CRM skips ITEM_ADDED_TO_QUEUE, and Service
				// skips the lead, project and opportunity assignment flags. Any other app throws
				// NotImplementedException, which also reaches HasEnabledNotifications.
				switch (PlatformResolver.StandardApp)
				{
					case StandardApp.CRM:
						return TASK_REMINDER || TASK_ASSIGNMENT || LEAD_ASSIGNMENT ||
						       PROJECT_ASSIGNMENT || OPPORTUNITY_ASSIGNMENT || RECORD_UPDATED || LINK_ADDED;
					case StandardApp.Service:
						return TASK_REMINDER || TASK_ASSIGNMENT || RECORD_UPDATED || LINK_ADDED || ITEM_ADDED_TO_QUEUE;
					default:
						throw new NotImplementedException();
				}
			}
		}
	}


	[ProtoContract]
    public class PushNotificationDeviceSettings
    {
		[ProtoMember(2)] public bool VIBRATE { get; set; }
		[ProtoMember(3)] public bool PLAY_SOUND { get; set; }
    }

	
    /// <summary>
    /// Create/Update only.
    /// </summary>
	[ProtoContract]
    [EndPoint("PushRegistration")]
    public class PushRegistration : IBusinessEntity
    {
		[ProtoMember(1)] public Int64 REGISTRATION_ID { get; set; }
		[ProtoMember(2)] public string DEVICE_TOKEN { get; set; }
		[ProtoMember(3)] public PushNotificationDeviceSettings SETTINGS { get; set; }
		[ProtoMember(4)] public PushNotificationSettings PUSH_NOTIFICATION_SETTINGS { get; set; }

		/// <summary>
		/// Maps the generic IBusinessEntity key onto REGISTRATION_ID, so reading or writing ID
		/// changes the registration key.
		/// </summary>
		public long ID
		{
			get { return REGISTRATION_ID; }
			set { REGISTRATION_ID = value; }
		}
    }

	[ProtoContract]
    public class PushRegistrationNotificationTypeSettings
    {
		[ProtoMember(1)] public bool ENABLED { get; set; }
		[ProtoMember(2)] public bool VIBRATE { get; set; }
		[ProtoMember(3)] public bool PLAY_SOUND { get; set; }
    }
}
