/*
 * Backs the milestone editor. It starts either from an existing milestone item or, for a new
 * milestone, from a project id with the current user as owner. CreateObject maps the edited values
 * into a Milestone. A MilestoneId of zero marks a new milestone.
 */
using NorvoNo.BL;
using System;

namespace NorvoNo
{
    public class MilestoneEditViewModel
    {
        public bool IsNew => MilestoneId == 0;
        public long ProjectId { get; set; }
        public long MilestoneId { get; set; }
        public string Title { get; set; }
        public string User { get; set; }
        public int UserId { get; set; }
        public DateTime? DueDate { get; set; }

        public bool MoveForward { get; set; }
        public bool MoveTasks { get; set; }
        public bool SkipWeekends { get; set; }

        public static MilestoneEditViewModel Create(MilestoneItem milestoneItem)
            => new MilestoneEditViewModel { MilestoneId = milestoneItem.RECORD_ID, User = milestoneItem.USER, UserId = milestoneItem.OWNER_USER_ID, Title = milestoneItem.TITLE, DueDate = milestoneItem.DATE_DUE };

        public static MilestoneEditViewModel Create(long projectId)
        {
            var u = AlrivanServices.UserSettings.User;
            return new MilestoneEditViewModel { ProjectId = projectId, User = u.FullName(), UserId = u.USER_ID };
        }

        public BL.Milestone CreateObject()
        {
            // A missing due date is sent as today's date with a midnight time.
            var m = new Milestone { PROJECT_ID = ProjectId, MILESTONE_ID = MilestoneId, TITLE = Title, DUE_DATE = DueDate ?? DateTime.Today, RESPONSIBLE_USER_ID = UserId, MOVE_FORWARD = MoveForward, MOVE_TASKS = MoveTasks, SKIP_WEEKENDS = SkipWeekends };
            return m;
        }
    }
}
