using System;

namespace NorvoNo.Reference
{
	public class UITestUserInfo
	{
		public UITestUserInfo(string apiKey, int userId, int organisationId, string name)
		{
			// Throws when apiKey is not a valid GUID string, so a bad value fails at construction.
			this.Guid = new Guid(apiKey);
			this.UserId = userId;
			this.InstanceId = organisationId;
			this.FullName = name;
		}

		public Guid Guid { get; private set; }

		public int UserId { get; private set; }

		public int InstanceId { get; private set; }

		public string FullName { get; private set; }
	}
}
