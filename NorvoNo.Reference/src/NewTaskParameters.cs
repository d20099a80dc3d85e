/*
 * Task creation parameters: the inherited name plus optional start and due dates.
 */
using System;

namespace NorvoNo.Reference
{
	public class NewTaskParameters : NewEntityParameters
	{
		public DateTime? StartDate { get; set; }
		public DateTime? DueDate { get; set; }
	}
}
