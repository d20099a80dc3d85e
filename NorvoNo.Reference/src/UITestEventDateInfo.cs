/*
 * Event start and end times, named as UTC, plus an all-day flag.
 */
using System;

namespace NorvoNo.Reference
{
	public class UITestEventDateInfo
	{
		public DateTime StartDateUtc { get; set; }
		public DateTime EndDateUtc { get; set; }
		public bool AllDay { get; set; }
	}
}
