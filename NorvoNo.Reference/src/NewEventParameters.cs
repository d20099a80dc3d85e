/*
 * Creation parameters for an event: the inherited name plus an optional start date.
 */
using System;

namespace NorvoNo.Reference
{
	public class NewEventParameters : NewEntityParameters
	{
		public DateTime? StartDate { get; set; }
	}
}
