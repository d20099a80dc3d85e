/*
 * Gets its own static callback list from CoreReceiver, passing a string to callbacks.
 */
namespace NorvoNo
{
	public class ServiceContainerRegistrationReceiver : CoreReceiver<ServiceContainerRegistrationReceiver, string>
	{
	}
}
