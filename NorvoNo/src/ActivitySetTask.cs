/*
 * Serializable holder for a task template's title, dates, responsible user or team, and editing
 * flags.
 */
using System;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo
{
	[Serializable]
	public class ActivitySetTask
	{
		public ActivitySetTask()
		{
			// The responsible user defaults to the signed-in user from the current user settings.
			RESPONSIBLE_USER_ID = AlrivanServices.UserSettings.User.USER_ID;
		}

		public string TITLE { get; set; }
        public DateTime? DUE_DATE { get; set; }
        public DateTime? START_DATE { get; set; }
		public long? RESPONSIBLE_USER_ID { get; set; }
		public long? ASSIGNED_TEAM_ID { get; set; }
		public bool CanChangeResponsibleUser { get; set; }
		public bool CAN_CHANGE_DUE_DATE { get; set; }
		public bool ASSIGN_DUE_DATE_WHEN_APPLIED { get; set; }
		public bool DueDateEditable { get; set; }
	}
}
