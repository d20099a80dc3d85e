/*
 * Milestone creation parameters. The only constructor requires a name, a responsible user id and a
 * due date, and passes the name to the base.
 */
using System;

namespace NorvoNo.Reference
{
	public class NewMilestoneParameters : NewEntityParameters
	{
		public NewMilestoneParameters(string name, int responsibleUserId, DateTime dueDate) : base(name)
		{
			this.ResponsibleUserId = responsibleUserId;
			this.DueDate = dueDate;
		}

		public int ResponsibleUserId { get; set; }
		public DateTime DueDate { get; set; }
	}
}
