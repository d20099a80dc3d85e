/*
 * Declares an empty receiver type whose behavior all comes from CoreReceiver.
 */
namespace NorvoNo.Notifications
{
	public class SkipLoginReceiver : CoreReceiver<SkipLoginReceiver, object>
	{
    }
}
