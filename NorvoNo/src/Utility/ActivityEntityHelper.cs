/*
 * Builds the "add activity" menu entries for a related record, each pairing a localized resource
 * name with an automation id and filtered by the user's permissions. Opportunities, organisations,
 * contacts and leads can offer Task, Event and the activity set; projects can offer only Task.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;

namespace NorvoNo.Utility
{
	public static class ActivityEntityHelper
	{
		public static List<AutomatableResourceName> GetAddActivityMenuOptions(NorvoNo.RelatedObject relatedObject)
		{
			List<AutomatableResourceName> options = new List<AutomatableResourceName>();

			switch (relatedObject.ObjectType)
			{
				case ObjectType.Opportunity:
				case ObjectType.Organisation:
				case ObjectType.Contact:
				case ObjectType.Lead:
					{
						AppendEditableOptions(options, ObjectType.Task, ObjectType.Event);
						AppendActivitySet(options);

						break;
					}
				case ObjectType.Project:
					{
						AppendEditableOptions(options, ObjectType.Task);

						break;
					}
				// Any other object type throws, so callers may only pass the five types handled
				// above.
				default:
					throw new NotImplementedException();
			}

			return options;
		}

		private static void AppendActivitySet(List<AutomatableResourceName> options)
		{
			// The activity set needs both create permissions, which are checked apart from the
			// per-type edit checks used for the single entries.
			if (PermissionsManager.CanCreateTasks && PermissionsManager.CanCreateEvents)
			{				
				options.Add(new AutomatableResourceName(ResourceName.ACTIVITY_SET, AutomationIds.ActivityAdd_ActivitySet));
			}
		}

		private static void AppendEditableOptions(List<AutomatableResourceName> options, params ObjectType[] objectTypes)
		{
			foreach (var objectType in objectTypes)
			{
				if (PermissionsManager.CanEdit(objectType))
					options.Add (GetAutomatableText (objectType));
			}
		}

		private static AutomatableResourceName GetAutomatableText(ObjectType objectType)
		{			
			switch(objectType)
			{
				case ObjectType.Event:
					return new AutomatableResourceName(ResourceName.EVENT, AutomationIds.ActivityAdd_Event);
				case ObjectType.Task:
					return new AutomatableResourceName(ResourceName.TASK, AutomationIds.ActivityAdd_Task);
			}

			// Only Task and Event have entries, so passing any other type to AppendEditableOptions
			// throws here.
			throw new NotImplementedException();
		}
	}
}
