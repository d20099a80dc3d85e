/*
 * Accepts actions through Post for running on the foreground.
 */
using System;

namespace NorvoNo
{
	public interface IForegroundRunner
	{
		void Post(Action action);
	}
}
