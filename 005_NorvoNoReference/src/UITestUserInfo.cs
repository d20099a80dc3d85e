using System;

namespace NorvoNo.Reference
{
	public class UITestUserInfo
	{
		public UITestUserInfo(string guid, int userId, int instanceId, string fullName)
		{
			// Throws when guid is not a valid GUID string, so a bad value fails at construction.
			this.Guid = new Guid(guid);
			this.UserId = userId;
			this.InstanceId = instanceId;
			this.FullName = fullName;
		}

		public Guid Guid { get; private set; }

		public int UserId { get; private set; }

		public int InstanceId { get; private set; }

		public string FullName { get; private set; }
	}
}
