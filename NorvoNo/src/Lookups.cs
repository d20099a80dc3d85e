using NorvoNo.BL;
using NorvoNo.Reference;
using System;
using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// Contains lookup values for the app.
    /// </summary>
    public static class Lookups
    {
        /// <summary>
        /// Contains all possible entity priorities
        /// </summary>
        public static readonly Dictionary<short, ResourceName> TaskPriority_Localizable =
            new Dictionary<short, ResourceName>
            {
                { 1, ResourceName.Low },
                { 2, ResourceName.Normal },
                { 3, ResourceName.High }
            };

        /// <summary>
        /// Contains all possible entity statuses
        /// </summary>
        public static readonly Dictionary<string, ResourceName> TaskStatus_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Not Started", ResourceName.NotStarted },
                { "In Progress", ResourceName.InProgress },
                { "Completed", ResourceName.Completed },
                { "Deferred", ResourceName.Deferred },
                { "Waiting", ResourceName.WaitingOnSomeoneElse }
            };

        /// <summary>
        /// Contains all possible statuses for a lead
        /// </summary>
        public static readonly Dictionary<string, ResourceName> LeadStatus_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Notcontacted", ResourceName.LeadStatusNotContacted },
                { "Attemptedcontact", ResourceName.LeadStatusAttemptedContact },
                { "Contacted", ResourceName.LeadStatusContacted },
                { "Disqualified", ResourceName.LeadStatusDisqualified },
                { "Converted", ResourceName.LeadStatusConverted },
                { "Open", ResourceName.LeadStatusTypeOpen },
                { "Closed", ResourceName.LeadStatusTypeClosed }
            };

        /// <summary>
        /// Contains a more rational simplification of the lead statuses available.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> LeadStatusSimplified_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Open", ResourceName.LeadStatusTypeOpen },
                { "Closed", ResourceName.LeadStatusTypeClosed },
                { "Converted", ResourceName.LeadStatusConverted }
            };

        /// <summary>
        /// Contains all possible sources for a lead.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> LeadSource_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Web", ResourceName.LeadSourceWeb },
                { "Phoneenquiry", ResourceName.LeadSourcePhoneEnquiry },
                { "Phoneinquiry", ResourceName.LeadSourcePhoneEnquiry },
                { "Partnerreferral", ResourceName.LeadSourcePartnerReferral },
                { "Purchasedlist", ResourceName.LeadSourcePurchasedList },
                { "Other", ResourceName.LeadSourceOther }
            };

        /// <summary>
        /// Contains all possible recurrences.
        /// </summary>
        public static readonly Dictionary<TaskRecurrence, ResourceName> TaskRecurrence_Localizable =
            new Dictionary<TaskRecurrence, ResourceName>
            {
                { TaskRecurrence.None, ResourceName.RecurrenceNone },
                { TaskRecurrence.Daily, ResourceName.RecurrenceEveryDay },
                { TaskRecurrence.Weekday, ResourceName.RecurrenceEveryWeekday },
                { TaskRecurrence.Weekly, ResourceName.RecurrenceEveryWeek },
                { TaskRecurrence.Biweekly, ResourceName.RecurrenceEvery2Weeks },
                { TaskRecurrence.Monthly, ResourceName.RecurrenceEveryMonth },
                { TaskRecurrence.Bimonthly, ResourceName.RecurrenceEvery2Months },
                { TaskRecurrence.Quarterly, ResourceName.RecurrenceEvery3Months },
                { TaskRecurrence.Sixmonthly, ResourceName.RecurrenceEvery6Months },
                { TaskRecurrence.Yearly, ResourceName.RecurrenceEveryYear }
            };

        /// <summary>
        /// Contains all possible task date groups.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> TaskDateGroup_Localizable =
            new Dictionary<string, ResourceName>
            {
            { "Overdue", ResourceName.Overdue },
            { "Today", ResourceName.Today },
            { "Tomorrow", ResourceName.Tomorrow },
            { "This Week", ResourceName.ThisWeek },
            { "Next Week", ResourceName.NextWeek },
            { "Later", ResourceName.Later },
            { "Completed This Week", ResourceName.CompletedThisWeek }
            };

        /// <summary>
        /// Lookup for possible inputs for <see cref="Task.PUBLICLY_VISIBLE"/>.
        /// </summary>
        public static readonly Dictionary<bool, ResourceName> TaskVisibility_Localizable =
            new Dictionary<bool, ResourceName>
            {
                { true, ResourceName.Public },
                { false, ResourceName.Private }
            };

        /// <summary>
        /// Contains all possible statuses for a project.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> ProjectStatus_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Not Started", ResourceName.NotStarted },
                { "In Progress", ResourceName.InProgress },
                { "Completed", ResourceName.Completed },
                { "Deferred", ResourceName.Deferred },
                { "Cancelled", ResourceName.Cancelled },
                { "Abandoned", ResourceName.Abandoned },
            };

        /// <summary>
        /// Contains all possible statuses for an opportunity.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> OpportunityState_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Open", ResourceName.Open },
                { "Won", ResourceName.Won },
                { "Lost", ResourceName.Lost },
                { "Suspended", ResourceName.Suspended },
                { "Abandoned", ResourceName.Abandoned }
            };

        /// <summary>
        /// Contains all possible bid types.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> BidType_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Fixed Bid", ResourceName.FixedBid },
                { "Per Year", ResourceName.PerYear },
                { "Per Month", ResourceName.PerMonth },
                { "Per Week", ResourceName.PerWeek },
                { "Per Day", ResourceName.PerDay },
                { "Per Hour", ResourceName.PerHour }
            };

        /// <summary>
        /// Contains all possible link types.
        /// </summary>
        public static readonly Dictionary<string, ResourceName> LinkType_Localizable =
            new Dictionary<string, ResourceName>
            {
                { "Contact", ResourceName.Contact },
                { "Organization", ResourceName.Organization },
                { "Opportunity", ResourceName.Opportunity },
                { "Project", ResourceName.Project }
            };

        /// <summary>
        /// Contains all possible relationship directions.
        /// </summary>
        public static readonly Dictionary<RelationshipDirection, ResourceName> RelationshipDirection_Localizable =
            new Dictionary<RelationshipDirection, ResourceName>
            {
                { RelationshipDirection.Forward, ResourceName.Forward },
                { RelationshipDirection.Reverse, ResourceName.Reverse }
            };

        /// <summary>
        /// Contains all possible options for adding contacts
        /// </summary>
        public static readonly Dictionary<int, ResourceName> AddContact_Localizable =
            new Dictionary<int, ResourceName>
            {
                { 1, ResourceName.AddNew },
                { 2, ResourceName.Import }
            };

        /// <summary>
        /// Contains all possible options for VISIBLE_TO field.
        /// </summary>
        public static readonly Dictionary<string, AutomatableResourceName> VisibleTo_Localizable =
            new Dictionary<string, AutomatableResourceName>
            {
                { "EVERYONE", new AutomatableResourceName(ResourceName.Everyone, AutomationIds.VisibleTo_Everyone) },
                { "OWNER", new AutomatableResourceName(ResourceName.Owner, AutomationIds.VisibleTo_Owner) },
                { "TEAM", new AutomatableResourceName(ResourceName.Team, AutomationIds.VisibleTo_Team) },
                { "INDIVIDUALS", new AutomatableResourceName(ResourceName.Individuals, AutomationIds.VisibleTo_Individuals) }
            };

        /// <summary>
        /// Contains all possible cloud providers as localized strings.
        /// </summary>
        public static readonly Dictionary<FileCloudProvider, ResourceName> CloudProvider_Localizable =
              new Dictionary<FileCloudProvider, ResourceName>
              {
                  { FileCloudProvider.Box , ResourceName.CloudProviderBox},
                  { FileCloudProvider.Dropbox , ResourceName.CloudProviderDropbox},
                  { FileCloudProvider.GoogleDrive , ResourceName.CloudProviderGoogleDrive},
                  { FileCloudProvider.OneDrive , ResourceName.CloudProviderOneDrive},
                  { FileCloudProvider.PandaDoc, ResourceName.CloudProviderPandaDoc }
              };
    }
}
