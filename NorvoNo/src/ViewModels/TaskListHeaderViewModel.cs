/*
 * Holds one task row for a list view. Attributed properties are bound to columns of the Task
 * table, and to the User and Team tables for the responsible person's names and the team name. The
 * other properties are plain settable values. The responsible name and the assigned-to text are
 * computed when read.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using System;

namespace NorvoNo.ViewModels
{
    [SourceTable(typeof(Task))]
    public class TaskListHeaderViewModel : BaseViewModel
    {
        /// <summary>
        /// A single cached Name is reused by ResponsibleName, and each read overwrites its fields.
        /// Any reference a caller kept earlier therefore shows the latest values.
        /// </summary>
        private Name responsibleName = new Name();

        public TaskListHeaderViewModel()
        {
        }

        [ColumnBinding("TITLE")]
        public string Title { get; set; }

        [ColumnBinding("PRIORITY")]
        public short? Priority { get; set; }

        [ColumnBinding("DUE_DATE")]
        public DateTime? DueDate { get; set; }

        [ColumnBinding("START_DATE")]
        public DateTime? StartDate { get; set; }

        [ColumnBinding("COMPLETED")]
        public bool Completed { get; set; }

        [ColumnBinding("RESPONSIBLE_USER_ID")]
        public int? ResponsibleUserId { get; set; }

        [ColumnBinding(TableType = typeof(User), BindToName = "FIRST_NAME")]
        public string ResponsibleFirstName { get; set; }

        [ColumnBinding(TableType = typeof(User), BindToName = "LAST_NAME")]
        public string ResponsibleLastName { get; set; }

        [ColumnBinding("ASSIGNED_TEAM_ID")]
        public long? AssignedTeamId { get; set; }

        [ColumnBinding(TableType = typeof(Team), BindToName = "TEAM_NAME")]
        public string AssignedTeamName { get; set; }

        public string AssignedToName { get; set; }

        public IName ResponsibleName
        {
            get
            {
                responsibleName.FIRST_NAME = this.ResponsibleFirstName;
                responsibleName.LAST_NAME = this.ResponsibleLastName;
                // Salutation is reset to empty on every read, so this name never carries one.
                responsibleName.SALUTATION = "";
                return responsibleName;
            }
        }

        public int Rank { get; set; }

        public string LinkName { get; set; }
        public string LinkType { get; set; }
        public long LinkedId { get; set; }

        /// <summary>
        /// Returns true only when the base check passes and the item is not the linked object. For
        /// example, with LinkedId 42, an item whose ObjectID is 42 gives false whatever the base
        /// returns.
        /// </summary>
        public override bool ContainsItemDetails(ISearchResult item)
        {
            return base.ContainsItemDetails(item) &&
                LinkedId != item.ObjectID;
        }

        public string AssignedTo
        {
            get
            {
                // A null AssignedToName becomes an empty string, so bindings never receive null.
                return this.AssignedToName ?? string.Empty;
            }
        }
    }
}
