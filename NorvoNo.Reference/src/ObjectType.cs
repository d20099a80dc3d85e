/*
 * An enum of object kinds whose values are implicit, counting up by one in declared order.
 */
namespace NorvoNo.Reference
{
	/// <summary>
	/// NotAvailable is 0, so a default ObjectType value means no type.
	/// </summary>
	public enum ObjectType
	{
		NotAvailable,
		ActivitySet,
		Contact,
		Organisation,
		Opportunity,
		Project,
		Lead,
		Link,
		ContactLink,
		OrganisationLink,
		Email,
		EmailLink,
		Event,
		EventLink,
		Note,
		NoteLink,
		Task,
		TaskLink,
		Comment,
		User,
		Team,
		TeamMember,
		FileAttachment,
		CloudFileAttachment,
		GoogleDriveFileAttachment,
		Milestone,
		Entity,
		File,
		XeroDocument,
		/// <summary>
		/// All is 29 by position, so inserting a member above it shifts its value and every later
		/// one.
		/// </summary>
		All,
		Appointment,
		BusinessCard,
		Calendar,
		CalendarSubscription,
		DeviceEvent,
		Insights,
		List,
		ObjectDefinitionRecord,
		PendingFileAttachment,
		Process,
		Product,
		Quotation,
		Relationship,
		Workflow,
		Notification
	}
}
