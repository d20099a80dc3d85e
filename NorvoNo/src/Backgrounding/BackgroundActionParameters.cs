/*
 * Parameters holding only the id of the action they belong to.
 */
namespace NorvoNo.Backgrounding
{
	public class BackgroundActionParameters : IBackgroundActionParameters
	{
		public BackgroundActionParameters ()
		{
		}

		public long ActionId { get; set; }
	}
}
