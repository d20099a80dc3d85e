/*
 * Base for analytics event tracking: subclasses supply Initialize and the dictionary-based
 * TrackEvent, while this class adds a single key/value TrackEvent overload and a helper that adds
 * shared user and installation properties to an event's property dictionary, capped at
 * MaxPropertiesCount entries.
 */
using System.Collections.Generic;
using NorvoNo.ViewModels;

namespace NorvoNo
{
	public abstract class AppCenterBase : IAppCenter
    {
        public const int MaxPropertyValueGroups = 10;
		private const bool EnableAppCenterInDebugMode = true;

		public const int MaxPropertiesCount = 20;
		public const int MaxUserIdLength = 256;

		public abstract void Initialize();
		public abstract void TrackEvent(string name, IDictionary<string, string> properties = null);

		protected bool IsEnabled => true;

		protected void SetDefaultProperties(IDictionary<string, string> properties)
		{
			if (properties == null)
				properties = new Dictionary<string, string>();

			var userSettings = AlrivanServices.UserSettings;
			// User may be null, in which case the UserId and UserEmail keys are still added, with
			// null values.
			this.AddPropertyIfRoom(properties, "UserId", userSettings.User?.USER_ID.ToString());
			this.AddPropertyIfRoom(properties, "InstallationId", AlrivanServices.Settings.InstallationId.ToString());
			this.AddPropertyIfRoom(properties, "UserEmail", userSettings.User?.EMAIL_ADDRESS);
			this.AddPropertyIfRoom(properties, "InstanceId", userSettings.InstanceID.ToString());
		}

		/// <summary>
		/// Adds only while the dictionary holds fewer than 20 entries; a Dictionary's Add throws if
		/// the key is already present.
		/// </summary>
		private void AddPropertyIfRoom(IDictionary<string, string> properties, string key, string value)
		{
			if (properties.Count < AppCenterBase.MaxPropertiesCount)
				properties.Add(key, value);
		}

        public void TrackEvent(string name, string key, string value)
        {
            // Wraps the single pair in a new dictionary and dispatches to the subclass's
            // TrackEvent.
            TrackEvent(name, new Dictionary<string, string>
            {
                [key] = value                
            });
        }
    }
}
