/*
 * Posts a named notification with string key-value parameters.
 */
using System.Collections.Generic;

namespace NorvoNo
{
	public interface ICoreNotificationCenter
	{
		void Post(string name, Dictionary<string, string> parameters);
	}
}
