/*
 * Declares a receiver type built on CoreReceiver whose parameters carry an object type and an
 * object id.
 */
namespace NorvoNo.Notifications
{
	using Reference;
	
	public class NavigationRequestReceiver : CoreReceiver<NavigationRequestReceiver, NavigationRequestReceiver.Parameters>
	{
		public class Parameters
		{
			public ObjectType ObjectType
			{
				get; set;
			}
			public long ObjectId
			{
				get; set;
			}
		}
	}
}
